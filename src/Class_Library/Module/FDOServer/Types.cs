/*
 * Declares the module's unmanaged value types so they can live in @new memory and be reached
 * through pointers. Text wraps a null-terminated UTF-16 buffer, and several structs hold a Text,
 * Log_Stream, std.map or std.list as their only field, so a pointer to the outer struct can be
 * cast to that field's type. Most structs have no fields; a few fix their size with StructLayout
 * so sizeof matches the block allocated for them.
 */
using System.Runtime.InteropServices;

internal unsafe struct Text
{
	/// <summary>
	/// Owned buffer; null reads as an empty string through new string.
	/// </summary>
	internal char* p;
}

internal struct Queued_Request
{
	internal Text text;
}

internal struct Log_Stream
{
	/// <summary>
	/// An unmanaged struct can't hold a Stream reference, so the stream is kept alive and reached
	/// through this handle until CloseStream frees it.
	/// </summary>
	internal GCHandle stream;
}

internal struct Message_Log_Messages
{
	internal Log_Stream stream;
}

internal struct Error_Log_Messages
{
	internal Log_Stream stream;
}

internal struct Property_Set
{
	/// <summary>
	/// Sole field at offset zero, which is what lets callers pass a Property_Set* as a std.map*.
	/// </summary>
	internal std.map map;
}

internal struct Base_Mapping
{
	internal Text name;
}

internal struct Property_Mapping
{
	internal Base_Mapping mapping;
}

internal struct Attribute_Mapping
{
}

internal struct Vertex_Attribute_Mapping
{
}

internal struct Segment_Attribute_Mapping
{
}

internal enum Attribute_Mapping_Status
{
	Not_Supported
}

internal enum Attribute_Mapping_Type
{
	Attribute,
	Property,
	Vertex_Attribute,
	Segment_Attribute
}

internal enum Connection_State
{
	Disconnected
}

internal struct Colour
{
}

internal struct Attributes
{
}

internal struct Uid
{
}

internal struct Date_Time
{
}

internal struct Time
{
}

internal struct Connection
{
}

internal struct FDO_Connection
{
}

internal struct WFS_Connection
{
}

internal struct WMS_Connection
{
}

internal struct FDOServer
{
}

internal struct Callback_Base
{
}

/// <summary>
/// Without Size an empty struct has sizeof 1; this fixes it at 52 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 52)]
internal struct Callback
{
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
internal struct SizedRecord40
{
}

internal struct String_Super
{
}

internal struct Point_3d
{
}

internal struct Line_3d
{
}

internal struct Arc_3d
{
}

internal struct Point_6d
{
}

namespace Responses
{
	[StructLayout(LayoutKind.Sequential, Size = 56)]
	internal struct Response
	{
	}
}

namespace GeometryOperands
{
	internal struct Box
	{
	}

	internal struct Polygon
	{
	}
}

namespace Requests
{
	internal enum Request_Type
	{
		Aggregates,
		Capabilities,
		Create_Feature,
		Create_Schema,
		Delete_Feature,
		Delete_From_Feature,
		Delete_Schema,
		Feature,
		Insert_Into_Feature,
		Property,
		Schema,
		SQL,
		Update_Feature,
		WMS_Capabilities,
		WMS_Clean_Image,
		WMS_Map
	}

	internal struct String_Attribute
	{
		internal Text text;
	}

	internal unsafe struct Auto_Delete_Model
	{
		internal Element* model;
	}

	internal struct Feature_Item
	{
		internal std.list list;
	}

	internal struct Request
	{
	}

	internal struct Commit_Request
	{
	}

	internal struct Aggregates_Request
	{
	}

	internal struct Capabilities_Request
	{
	}

	internal struct Create_Feature_Request
	{
	}

	internal struct Create_Schema_Request
	{
	}

	internal struct Delete_Feature_Request
	{
	}

	internal struct Delete_From_Feature_Request
	{
	}

	internal struct Delete_Schema_Request
	{
	}

	internal struct Feature_Request
	{
	}

	internal struct Insert_Into_Feature_Request
	{
	}

	internal struct Property_Request
	{
	}

	internal struct Schema_Request
	{
	}

	internal struct SQL_Request
	{
	}

	internal struct Update_Feature_Request
	{
	}

	internal struct WMS_Capabilities_Request
	{
	}

	internal struct WMS_Clean_Image_Request
	{
	}

	internal struct WMS_Map_Request
	{
	}
}

namespace Requests.WFS
{
	internal struct WFS_Capabilities_Request
	{
	}

	internal struct WFS_Feature_Request
	{
	}

	internal struct WFS_Schema_Request
	{
	}
}
