// Stand-in for the C++ runtime and standard library: operator new and delete, std::map<Text, Text>, std::list, std::istream.
using System.Runtime.InteropServices;

internal static partial class Module1
{
	internal static unsafe void* @new(ulong size)
	{
		// Zeroes the block, unlike C++ operator new, which leaves it uninitialized.
		return NativeMemory.AllocZeroed((nuint)size);
	}

	internal static unsafe void delete(void* p)
	{
		NativeMemory.Free(p);
	}

	internal static unsafe Text* MapEntry(std.map* a, Text* key)
	{
		string k = new string(key->p);
		std.node** n = &a->head;
		while (*n != null && new string((*n)->key.p) != k)
		{
			n = &(*n)->next;
		}
		if (*n == null)
		{
			*n = (std.node*)@new((ulong)sizeof(std.node));
			AssignText(&(*n)->key, key);
		}
		return &(*n)->value;
	}

	internal static unsafe void DestroyList(std.list* a)
	{
		while (a->head != null)
		{
			std.node* next = a->head->next;
			delete(a->head);
			a->head = next;
		}
	}
}

namespace std
{
	internal unsafe struct node
	{
		internal node* next;
		internal Text key;
		internal Text value;
	}

	internal unsafe struct map
	{
		internal node* head;
	}

	internal unsafe struct list
	{
		internal node* head;
	}

	internal struct istream
	{
	}
}
