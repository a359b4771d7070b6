/*
 * Module1 gathers hooks that the FDO server's native-style objects use: release routines, type
 * tags, status checks, parsers, log writers and response factories, most taking a raw pointer to
 * the object as their first argument. Release routines reinterpret an object as a base or member
 * type (Log_Stream, Text, Request, Commit_Request, std.list) and pass it to a shared destroyer,
 * while several release nothing. Type getters return a fixed Request_Type or
 * Attribute_Mapping_Type, which lets a caller dispatch on the concrete kind. Response factories
 * allocate raw memory with @new, construct it in place, and free the block if construction throws.
 * Connection, parse and mapping checks answer with constants and do not read their arguments.
 */
using System.Runtime.InteropServices;

internal static partial class Module1
{
	/// <summary>
	/// Releasing a Colour does nothing; the pointer is neither read nor freed, and the same holds
	/// for the other empty Release methods below.
	/// </summary>
	internal static unsafe void ReleaseColour(Colour* a)
	{
	}

	internal static unsafe void ReleaseMessageLog(Message_Log_Messages* a)
	{
		// Reinterprets the message log as a Log_Stream, so it relies on the stream sitting at the
		// start of the object; the error log is closed the same way.
		CloseStream((Log_Stream*)a);
	}

	internal static unsafe void ReleaseErrorLog(Error_Log_Messages* a)
	{
		CloseStream((Log_Stream*)a);
	}

	internal static unsafe void ReleaseBaseMapping(Base_Mapping* a)
	{
	}

	/// <summary>
	/// U1 marshals the bool as a single byte for native callers; every bool-returning method here
	/// uses it.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CanMapBase(Base_Mapping* a)
	{
		// Reports false for any mapping, so callers never treat a base mapping as mappable.
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TryMapElement(Base_Mapping* a, Element* elem)
	{
		// Accepts every element without inspecting it or the mapping.
		return true;
	}

	/// <summary>
	/// Every ConvertMappingValue overload, and ConvertMappingHot, returns Not_Supported and never
	/// writes through value, so callers must check the status before reading *value.
	/// </summary>
	internal static unsafe Attribute_Mapping_Status ConvertMappingValue(Base_Mapping* a, double* value)
	{
		return Attribute_Mapping_Status.Not_Supported;
	}

	internal static unsafe Attribute_Mapping_Status ConvertMappingValue(Base_Mapping* a, long* value)
	{
		return Attribute_Mapping_Status.Not_Supported;
	}

	internal static unsafe Attribute_Mapping_Status ConvertMappingValue(Base_Mapping* a, int* value)
	{
		return Attribute_Mapping_Status.Not_Supported;
	}

	internal static unsafe Attribute_Mapping_Status ConvertMappingHot(Base_Mapping* a, int* value)
	{
		return Attribute_Mapping_Status.Not_Supported;
	}

	internal static unsafe Attribute_Mapping_Status ConvertMappingValue(Base_Mapping* a, char* value)
	{
		return Attribute_Mapping_Status.Not_Supported;
	}

	internal static unsafe Attribute_Mapping_Status ConvertMappingValue(Base_Mapping* a, Colour* value)
	{
		return Attribute_Mapping_Status.Not_Supported;
	}

	internal static unsafe Attribute_Mapping_Status ConvertMappingValue(Base_Mapping* a, Text* value)
	{
		return Attribute_Mapping_Status.Not_Supported;
	}

	internal static unsafe Attribute_Mapping_Status ConvertMappingValue(Base_Mapping* a, Attributes* value)
	{
		return Attribute_Mapping_Status.Not_Supported;
	}

	internal static unsafe Attribute_Mapping_Status ConvertMappingValue(Base_Mapping* a, Uid* value)
	{
		return Attribute_Mapping_Status.Not_Supported;
	}

	internal static unsafe Attribute_Mapping_Status ConvertMappingValue(Base_Mapping* a, Date_Time* value)
	{
		return Attribute_Mapping_Status.Not_Supported;
	}

	internal static unsafe Attribute_Mapping_Status ConvertMappingValue(Base_Mapping* a, Time* value)
	{
		return Attribute_Mapping_Status.Not_Supported;
	}

	/// <summary>
	/// Each mapping kind reports a fixed tag: Attribute, Property, Vertex_Attribute or
	/// Segment_Attribute, whatever the pointer holds.
	/// </summary>
	internal static unsafe Attribute_Mapping_Type GetAttributeMappingType(Attribute_Mapping* a)
	{
		return Attribute_Mapping_Type.Attribute;
	}

	internal static unsafe void ReleaseAttributeMapping(Attribute_Mapping* a)
	{
	}

	internal static unsafe Attribute_Mapping_Type GetPropertyMappingType(Property_Mapping* a)
	{
		return Attribute_Mapping_Type.Property;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool MapPropertyFromNode(Property_Mapping* a, TD.TiXmlNode* node)
	{
		// Casts to Base_Mapping and reuses the base node parser, relying on Property_Mapping
		// beginning with a Base_Mapping.
		return MapBaseFromNode((Base_Mapping*)a, node);
	}

	internal static unsafe Attribute_Mapping_Type GetVertexMappingType(Vertex_Attribute_Mapping* a)
	{
		return Attribute_Mapping_Type.Vertex_Attribute;
	}

	internal static unsafe Attribute_Mapping_Type GetSegmentMappingType(Segment_Attribute_Mapping* a)
	{
		return Attribute_Mapping_Type.Segment_Attribute;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsConnectionOpen(Connection* a)
	{
		// A generic Connection always reports open, while an FDO_Connection below always reports
		// not open.
		return true;
	}

	internal static unsafe void ReleaseText(Text* a)
	{
		// Text is torn down through DestroyText; the same routine serves queued requests and
		// string attributes below.
		DestroyText(a);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsFdoConnectionOpen(FDO_Connection* a)
	{
		return false;
	}

	internal static unsafe FDOServer* GetServer()
	{
		// Returns the module-wide server pointer, the same one on every call until server is
		// reassigned.
		return server;
	}

	internal static unsafe Responses.Response* CreateResponseForModel(FDOServer* a, Text* model)
	{
		// The results of ProjectContains and IsProjectLoaded are discarded, so the response is
		// built whether or not the model belongs to the loaded project.
		ProjectContains(current_project, model);
		IsProjectLoaded(current_project, 0);
		// Raw allocation sized for one Response; construction runs as a separate step so a failure
		// inside it can be cleaned up.
		Responses.Response* ptr = (Responses.Response*)@new((ulong)sizeof(Responses.Response));
		// Becomes true only once ConstructResponse has returned or the null path is taken.
		bool flag = false;
		Responses.Response* result;
		try
		{
			if (ptr != null)
			{
				result = ConstructResponse(ptr);
			}
			else
			{
				// A null allocation gives a null response instead of an exception, so callers must
				// test the result.
				result = null;
			}
			flag = true;
		}
		finally
		{
			// Reached only when ConstructResponse threw: allocation succeeds, constructor throws,
			// flag stays false, delete(ptr) frees the unconstructed block and the exception
			// continues outward.
			if (!flag)
			{
				delete(ptr);
			}
		}
		return result;
	}

	internal static unsafe void ReleaseCallback(Callback* a)
	{
		// Relies on Callback beginning with a Callback_Base so the base destroyer can release it.
		DestroyCallbackBase((Callback_Base*)a);
	}

	internal static unsafe void ReleasePoint3d(Point_3d* a)
	{
	}

	internal static unsafe void message_log_add_line(char* line)
	{
		// Message and error lines both go through print_line with false, so the two logs write
		// lines identically.
		print_line(line, false);
	}

	internal static unsafe void message_log_add_file(char* file, ushort indent)
	{
		// The file name and indent are forwarded unchanged to printf_file; error_log_add_file does
		// the same.
		printf_file(file, indent);
	}

	internal static unsafe void error_log_add_line(char* line)
	{
		print_line(line, false);
	}

	internal static unsafe void error_log_add_file(char* file, ushort indent)
	{
		printf_file(file, indent);
	}

	internal static unsafe void SetProperty(Property_Set* a, Text* key, Text* val)
	{
		// Treats the Property_Set as a std.map, obtains the entry for key through MapEntry and
		// assigns val to it with AssignText.
		AssignText(MapEntry((std.map*)a, key), val);
	}

	internal static unsafe void ReleaseQueuedRequest(Queued_Request* a)
	{
		DestroyText((Text*)a);
	}

	internal static unsafe void ReleaseLine3d(Line_3d* a)
	{
	}

	internal static unsafe void ReleaseArc3d(Arc_3d* a)
	{
	}

	internal static unsafe void ReleasePoint6d(Point_6d* a)
	{
	}

	internal static unsafe void ReleaseOo(SizedRecord40* a)
	{
		// Forwards to DestroySizedRecord40 for the 40-byte record.
		DestroySizedRecord40(a);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsWfsConnectionReady(WFS_Connection* a)
	{
		// WFS ready, active and alive always answer true, failed answers false, yet the state
		// getter reports Disconnected, so callers mixing flags and state see differing answers.
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsWfsConnectionActive(WFS_Connection* a)
	{
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsWfsConnectionAlive(WFS_Connection* a)
	{
		return true;
	}

	internal static unsafe Connection_State GetWfsConnectionState(WFS_Connection* a)
	{
		return Connection_State.Disconnected;
	}

	internal static unsafe void ReleaseWfsConnection(WFS_Connection* a)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsWfsConnectionFailed(WFS_Connection* a)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsWmsConnectionClosed(WMS_Connection* a)
	{
		// WMS follows the same pattern: ready is true, closed and failed are false, and the state
		// is Disconnected.
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsWmsConnectionReady(WMS_Connection* a)
	{
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsWmsConnectionFailed(WMS_Connection* a)
	{
		return false;
	}

	internal static unsafe Connection_State GetWmsConnectionState(WMS_Connection* a)
	{
		return Connection_State.Disconnected;
	}

	internal static unsafe void ReleaseWmsConnection(WMS_Connection* a)
	{
	}

	internal static unsafe Requests.Request_Type GetAggregatesRequestType(Requests.Aggregates_Request* a)
	{
		// Request type getters each return one fixed Request_Type so a dispatcher can switch on
		// the request's kind.
		return Requests.Request_Type.Aggregates;
	}

	internal static unsafe void ReleaseStringAttribute(Requests.String_Attribute* a)
	{
		DestroyText((Text*)a);
	}

	internal static unsafe void ReleaseCapabilitiesRequest(Requests.Capabilities_Request* a)
	{
		// Capabilities, property, schema and WFS capabilities or schema requests are all released
		// through the base Request destroyer, relying on each starting with a Request.
		DestroyRequest((Requests.Request*)a);
	}

	internal static unsafe Requests.Request_Type GetCapabilitiesRequestType(Requests.Capabilities_Request* a)
	{
		return Requests.Request_Type.Capabilities;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ParseCapabilitiesRequest(Requests.Capabilities_Request* a, TD.TiXmlElement* request_elem)
	{
		// The capabilities, property, schema, WMS and WFS parsers return true for any element, so
		// parsing never rejects a request.
		return true;
	}

	internal static unsafe void ReleaseAutoDeleteModel(Requests.Auto_Delete_Model* a)
	{
		// Reads the first pointer-sized field of the holder as its model.
		Element* model = *(Element**)a;
		// An empty holder is skipped so ProjectContainsElement never receives null.
		if (model != null)
		{
			ProjectContainsElement(current_project, model);
		}
	}

	internal static unsafe void ReleaseFeatureItem(Requests.Feature_Item* a)
	{
		// A Feature_Item is released as a std.list, so it must begin with that list.
		DestroyList((std.list*)a);
	}

	internal static unsafe Responses.Response* CreateCommitResponse(Requests.Commit_Request* a)
	{
		// Same allocate, construct, free-on-throw sequence as CreateResponseForModel, without the
		// project checks.
		Responses.Response* ptr = (Responses.Response*)@new((ulong)sizeof(Responses.Response));
		bool flag = false;
		Responses.Response* result;
		try
		{
			if (ptr != null)
			{
				result = ConstructResponse(ptr);
			}
			else
			{
				result = null;
			}
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				delete(ptr);
			}
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsCommitRequestValid(Requests.Commit_Request* a)
	{
		// Any commit request is reported valid without inspection.
		return true;
	}

	internal static unsafe Requests.Request_Type GetCreateFeatureRequestType(Requests.Create_Feature_Request* a)
	{
		return Requests.Request_Type.Create_Feature;
	}

	internal static unsafe Requests.Request_Type GetCreateSchemaRequestType(Requests.Create_Schema_Request* a)
	{
		return Requests.Request_Type.Create_Schema;
	}

	internal static unsafe Requests.Request_Type GetDeleteFeatureRequestType(Requests.Delete_Feature_Request* a)
	{
		return Requests.Request_Type.Delete_Feature;
	}

	internal static unsafe void ReleaseDeleteFromFeatureRequest(Requests.Delete_From_Feature_Request* a)
	{
		// Delete-from, insert-into and update requests are released through the Commit_Request
		// destroyer, relying on each starting with a Commit_Request.
		DestroyCommitRequest((Requests.Commit_Request*)a);
	}

	internal static unsafe Requests.Request_Type GetDeleteFromFeatureRequestType(Requests.Delete_From_Feature_Request* a)
	{
		return Requests.Request_Type.Delete_From_Feature;
	}

	internal static unsafe Requests.Request_Type GetDeleteSchemaRequestType(Requests.Delete_Schema_Request* a)
	{
		return Requests.Request_Type.Delete_Schema;
	}

	internal static unsafe Requests.Request_Type GetFeatureRequestType(Requests.Feature_Request* a)
	{
		return Requests.Request_Type.Feature;
	}

	internal static unsafe void ReleaseInsertIntoFeatureRequest(Requests.Insert_Into_Feature_Request* a)
	{
		DestroyCommitRequest((Requests.Commit_Request*)a);
	}

	internal static unsafe Requests.Request_Type GetInsertIntoFeatureRequestType(Requests.Insert_Into_Feature_Request* a)
	{
		return Requests.Request_Type.Insert_Into_Feature;
	}

	internal static unsafe void ReleasePropertyRequest(Requests.Property_Request* a)
	{
		DestroyRequest((Requests.Request*)a);
	}

	internal static unsafe Requests.Request_Type GetPropertyRequestType(Requests.Property_Request* a)
	{
		return Requests.Request_Type.Property;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ParsePropertyRequest(Requests.Property_Request* a, TD.TiXmlElement* request_elem)
	{
		return true;
	}

	internal static unsafe void ReleaseSchemaRequest(Requests.Schema_Request* a)
	{
		DestroyRequest((Requests.Request*)a);
	}

	internal static unsafe Requests.Request_Type GetSchemaRequestType(Requests.Schema_Request* a)
	{
		return Requests.Request_Type.Schema;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ParseSchemaRequest(Requests.Schema_Request* a, TD.TiXmlElement* elem)
	{
		return true;
	}

	internal static unsafe Requests.Request_Type GetSqlRequestType(Requests.SQL_Request* a)
	{
		return Requests.Request_Type.SQL;
	}

	internal static unsafe void ReleaseUpdateFeatureRequest(Requests.Update_Feature_Request* a)
	{
		DestroyCommitRequest((Requests.Commit_Request*)a);
	}

	internal static unsafe Requests.Request_Type GetUpdateFeatureRequestType(Requests.Update_Feature_Request* a)
	{
		return Requests.Request_Type.Update_Feature;
	}

	internal static unsafe Requests.Request_Type GetWmsCapabilitiesRequestType(Requests.WMS_Capabilities_Request* a)
	{
		return Requests.Request_Type.WMS_Capabilities;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ParseWmsCapabilitiesRequest(Requests.WMS_Capabilities_Request* a, TD.TiXmlElement* elem)
	{
		return true;
	}

	internal static unsafe Requests.Request_Type GetWmsCleanImageRequestType(Requests.WMS_Clean_Image_Request* a)
	{
		return Requests.Request_Type.WMS_Clean_Image;
	}

	internal static unsafe Requests.Request_Type GetWmsMapRequestType(Requests.WMS_Map_Request* a)
	{
		return Requests.Request_Type.WMS_Map;
	}

	internal static unsafe void ReleaseWfsCapabilitiesRequest(Requests.WFS.WFS_Capabilities_Request* a)
	{
		DestroyRequest((Requests.Request*)a);
	}

	internal static unsafe Requests.Request_Type GetWfsCapabilitiesRequestType(Requests.WFS.WFS_Capabilities_Request* a)
	{
		// WFS capabilities reports the generic Capabilities tag, as WFS feature and schema
		// requests report Feature and Schema, so dispatch on type alone cannot tell WFS requests
		// from the general ones.
		return Requests.Request_Type.Capabilities;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ParseWfsCapabilitiesRequest(Requests.WFS.WFS_Capabilities_Request* a, TD.TiXmlElement* elem)
	{
		return true;
	}

	internal static unsafe Requests.Request_Type GetWfsFeatureRequestType(Requests.WFS.WFS_Feature_Request* a)
	{
		return Requests.Request_Type.Feature;
	}

	internal static unsafe void ReleaseWfsSchemaRequest(Requests.WFS.WFS_Schema_Request* a)
	{
		DestroyRequest((Requests.Request*)a);
	}

	internal static unsafe Requests.Request_Type GetWfsSchemaRequestType(Requests.WFS.WFS_Schema_Request* a)
	{
		return Requests.Request_Type.Schema;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ParseWfsSchemaRequest(Requests.WFS.WFS_Schema_Request* a, TD.TiXmlElement* elem)
	{
		return true;
	}

	internal static unsafe void SetResponseText(Responses.Response* a, Text* str)
	{
		// Assigns the shared blank text into str.
		AssignText(str, blank);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ParseBoxXml(GeometryOperands.Box* a, irr.io.IrrXMLReader* xml)
	{
		// Box and polygon XML parsing returns true without advancing the reader.
		return true;
	}

	/// <summary>
	/// Writes nothing to box_string, so whatever the caller placed there stays unchanged.
	/// </summary>
	internal static unsafe void FormatBoxString(GeometryOperands.Box* a, String_Super** box_string, [MarshalAs(UnmanagedType.U1)] bool closed_st, Text* prop_name)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ParsePolygonXml(GeometryOperands.Polygon* a, irr.io.IrrXMLReader* xml)
	{
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ReadPolygonStream(GeometryOperands.Polygon* a, std.istream* @is)
	{
		// Returns true without reading from the stream, so its position is left where it was.
		return true;
	}
}
