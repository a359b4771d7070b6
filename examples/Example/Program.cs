/*
 * Copies managed strings into native Text values, stores two properties in a Property_Set and
 * reads one back, sends a line and a temporary file to the message log, then asks the shared
 * server for a model response and prints two request types.
 */
using System;
using System.IO;

internal static unsafe class Program
{
	private static Text* NewText(string s)
	{
		// The Text block comes zeroed, so its p starts null and AssignText frees nothing before
		// copying; the result owns its own buffer, independent of the pinned string.
		Text* t = (Text*)Module1.@new((ulong)sizeof(Text));
		fixed (char* p = s)
		{
			Text source;
			source.p = p;
			Module1.AssignText(t, &source);
		}
		return t;
	}

	private static void Main()
	{
		Property_Set* set = (Property_Set*)Module1.@new((ulong)sizeof(Property_Set));
		Module1.SetProperty(set, NewText("layer"), NewText("roads"));
		Module1.SetProperty(set, NewText("colour"), NewText("red"));
		Console.WriteLine("layer = " + new string(Module1.MapEntry((std.map*)set, NewText("layer"))->p));
		fixed (char* line = "FDO server started")
		{
			Module1.message_log_add_line(line);
		}
		string file = Path.Combine(Path.GetTempPath(), "fdo_example.log");
		File.WriteAllLines(file, new[] { "request: GetCapabilities", "response: 200" });
		fixed (char* path = file)
		{
			Module1.message_log_add_file(path, 4);
		}
		FDOServer* server = Module1.GetServer();
		Console.WriteLine("server: " + (server != null ? "present" : "null"));
		Responses.Response* response = Module1.CreateResponseForModel(server, NewText("site"));
		Console.WriteLine("response for model: " + (response != null ? "created" : "null"));
		Console.WriteLine("WFS capabilities request type: " + Module1.GetWfsCapabilitiesRequestType(null));
		Console.WriteLine("WMS map request type: " + Module1.GetWmsMapRequestType(null));
	}
}
