/*
 * Drives Module1 through raw pointers under xUnit: each test builds native values with @new and
 * NewText, calls the module and checks the strings, pointers or enum values it gives back. The
 * first test redirects Console output for the whole process to capture the logs, and GetServer is
 * shared static state across tests.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Xunit;

public unsafe class Module1Tests
{
	private static Text* NewText(string s)
	{
		Text* t = (Text*)Module1.@new((ulong)sizeof(Text));
		fixed (char* p = s)
		{
			Text source;
			source.p = p;
			Module1.AssignText(t, &source);
		}
		return t;
	}

	[Fact]
	public void LogsWriteLinesAndFilesAndCloseTheirStream()
	{
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		string file = Path.GetTempFileName();
		File.WriteAllLines(file, new[] { "first", "second" });
		fixed (char* line = "message")
		{
			Module1.message_log_add_line(line);
		}
		fixed (char* line = "error")
		{
			Module1.error_log_add_line(line);
		}
		fixed (char* path = file)
		{
			Module1.message_log_add_file(path, 2);
		}
		File.Delete(file);
		// Error lines share the console output with message lines, file lines gain two spaces of
		// indent, and the trailing "" comes from the newline ending the last line.
		Assert.Equal(new[] { "message", "error", "  first", "  second", "" }, output.ToString().Split(Environment.NewLine));
		MemoryStream stream = new MemoryStream();
		Message_Log_Messages log = default;
		// ReleaseMessageLog is expected to dispose the stream, which makes CanRead false, and to
		// free this handle.
		log.stream.stream = GCHandle.Alloc(stream);
		Module1.ReleaseMessageLog(&log);
		Assert.False(stream.CanRead);
		Assert.False(log.stream.stream.IsAllocated);
	}

	[Fact]
	public void SetPropertyStoresAndReplacesByKey()
	{
		Property_Set set = default;
		Module1.SetProperty(&set, NewText("name"), NewText("road"));
		Module1.SetProperty(&set, NewText("width"), NewText("4"));
		// Same key again: the value is replaced, so name reads rail while width stays 4.
		Module1.SetProperty(&set, NewText("name"), NewText("rail"));
		// MapEntry adds a blank entry for an absent key, so reads here use only keys already set.
		Assert.Equal("rail", new string(Module1.MapEntry((std.map*)&set, NewText("name"))->p));
		Assert.Equal("4", new string(Module1.MapEntry((std.map*)&set, NewText("width"))->p));
	}

	[Fact]
	public void ReleaseTextEmptiesAndSetResponseTextBlanks()
	{
		Text* text = NewText("kept");
		Module1.ReleaseText(text);
		Assert.True(text->p == null);
		text = NewText("old");
		Module1.SetResponseText(null, text);
		Assert.Equal("", new string(text->p));
	}

	[Fact]
	public void RequestsGiveTheirTypesAndParse()
	{
		Assert.Equal(Requests.Request_Type.Capabilities, Module1.GetWfsCapabilitiesRequestType(null));
		Assert.Equal(Requests.Request_Type.Feature, Module1.GetWfsFeatureRequestType(null));
		Assert.Equal(Requests.Request_Type.Schema, Module1.GetWfsSchemaRequestType(null));
		Assert.Equal(Requests.Request_Type.SQL, Module1.GetSqlRequestType(null));
		Assert.Equal(Requests.Request_Type.WMS_Map, Module1.GetWmsMapRequestType(null));
		Assert.True(Module1.ParseWfsSchemaRequest(null, null));
	}

	[Fact]
	public void ResponsesAreNewAndZeroed()
	{
		Responses.Response* model = Module1.CreateResponseForModel(Module1.GetServer(), NewText("site"));
		Responses.Response* commit = Module1.CreateCommitResponse(null);
		// Each call is expected to allocate a fresh block.
		Assert.True(model != null && commit != null && model != commit);
		// 56 is the fixed size of Response.
		Assert.Equal(new byte[56], new Span<byte>(model, 56).ToArray());
		Assert.Equal(new byte[56], new Span<byte>(commit, 56).ToArray());
	}

	[Fact]
	public void PropertyMappingTakesTheNodeValue()
	{
		Property_Mapping mapping = default;
		TD.TiXmlNode node = default;
		// Copies the Text struct, so node.value shares the buffer pointer of the allocated Text.
		node.value = *NewText("height");
		Assert.True(Module1.MapPropertyFromNode(&mapping, &node));
		Assert.Equal("height", new string(mapping.mapping.name.p));
		// A default value has a null p, which copies as an empty name and makes the mapping fail.
		node.value = default;
		Assert.False(Module1.MapPropertyFromNode(&mapping, &node));
		Assert.Equal(Attribute_Mapping_Type.Property, Module1.GetPropertyMappingType(null));
		Assert.Equal(Attribute_Mapping_Type.Vertex_Attribute, Module1.GetVertexMappingType(null));
		double value = 1;
		// The cast holds because Property_Mapping's first field is its Base_Mapping.
		Assert.Equal(Attribute_Mapping_Status.Not_Supported, Module1.ConvertMappingValue((Base_Mapping*)&mapping, &value));
	}

	[Fact]
	public void ConnectionStates()
	{
		Assert.Equal(Connection_State.Disconnected, Module1.GetWfsConnectionState(null));
		Assert.Equal(Connection_State.Disconnected, Module1.GetWmsConnectionState(null));
		Assert.True(Module1.IsWfsConnectionReady(null));
		Assert.False(Module1.IsWmsConnectionFailed(null));
	}

	[Fact]
	public void GetServerGivesOneServer()
	{
		Assert.True(Module1.GetServer() != null);
		// The same pointer on every call shows one shared server.
		Assert.True(Module1.GetServer() == Module1.GetServer());
	}

	[Fact]
	public void GeometryOperandsParse()
	{
		Assert.True(Module1.ParseBoxXml(null, null));
		Assert.True(Module1.ParsePolygonXml(null, null));
		Assert.True(Module1.ReadPolygonStream(null, null));
	}

	[Fact]
	public void ReleaseFeatureItemFreesItsNodes()
	{
		Requests.Feature_Item item = default;
		// Two zeroed nodes linked head to next, whose key and value buffers are null.
		item.list.head = (std.node*)Module1.@new((ulong)sizeof(std.node));
		item.list.head->next = (std.node*)Module1.@new((ulong)sizeof(std.node));
		Module1.ReleaseFeatureItem(&item);
		Assert.True(item.list.head == null);
	}
}
