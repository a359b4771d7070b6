/*
 * Manages native Text buffers, each a null-terminated UTF-16 block from @new that AssignText
 * replaces with a copy and DestroyText frees, plus teardown for log streams held through a
 * GCHandle and indented echoing of a file through print_line.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

internal static partial class Module1
{
	internal static unsafe Text* blank = (Text*)@new((ulong)sizeof(Text));

	internal static unsafe FDOServer* server = (FDOServer*)@new((ulong)sizeof(FDOServer));

	internal static unsafe void AssignText(Text* a, Text* b)
	{
		string s = new string(b->p);
		// Room for one extra char: for "abc" that is 8 bytes, and since @new zeroes them, the
		// fourth char is the terminator that CopyTo leaves alone.
		char* p = (char*)@new((ulong)(s.Length + 1) * 2uL);
		s.CopyTo(new Span<char>(p, s.Length));
		delete(a->p);
		a->p = p;
	}

	internal static unsafe void DestroyText(Text* a)
	{
		delete(a->p);
		a->p = null;
	}

	internal static unsafe Responses.Response* ConstructResponse(Responses.Response* a)
	{
		*a = default(Responses.Response);
		return a;
	}

	internal static unsafe void DestroyRequest(Requests.Request* a)
	{
	}

	internal static unsafe void DestroyCommitRequest(Requests.Commit_Request* a)
	{
		DestroyRequest((Requests.Request*)a);
	}

	internal static unsafe void DestroyCallbackBase(Callback_Base* a)
	{
	}

	internal static unsafe void DestroySizedRecord40(SizedRecord40* a)
	{
	}

	internal static unsafe bool MapBaseFromNode(Base_Mapping* a, TD.TiXmlNode* node)
	{
		AssignText(&a->name, &node->value);
		// An empty node value gives false: a null p copies as "" and leaves only the terminator.
		return a->name.p[0] != '\0';
	}

	internal static unsafe void CloseStream(Log_Stream* a)
	{
		((Stream)a->stream.Target).Dispose();
		a->stream.Free();
	}

	internal static unsafe void print_line(char* line, bool flag)
	{
		Console.WriteLine(new string(line));
	}

	internal static unsafe void printf_file(char* file, ushort indent)
	{
		foreach (string line in File.ReadLines(new string(file)))
		{
			fixed (char* p = new string(' ', indent) + line)
			{
				print_line(p, false);
			}
		}
	}
}
