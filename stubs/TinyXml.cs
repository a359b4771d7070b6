// Stand-in for TinyXML (TD) and irrXML (irr.io): a node holds its value; the rest is passed on unread.
namespace TD
{
	internal struct TiXmlNode
	{
		internal Text value;
	}

	internal struct TiXmlElement
	{
	}
}

namespace irr.io
{
	internal struct IrrXMLReader
	{
	}
}
