// Stand-in for the Altova XML data-binding runtime, namespace Altova.Xml.Meta: the descriptions of
// a type or member that the generated StaticInfo and Info getters return. Only the constructors
// the generated code calls, each keeping what it describes.
namespace Altova.Xml.Meta
{
	public class ComplexType
	{
		public readonly Altova.TypeInfo.TypeInfo Info;

		public ComplexType(Altova.TypeInfo.TypeInfo info)
		{
			Info = info;
		}
	}

	public class SimpleType
	{
		public readonly Altova.TypeInfo.TypeInfo Info;

		public SimpleType(Altova.TypeInfo.TypeInfo info)
		{
			Info = info;
		}
	}

	public class Attribute
	{
		public readonly Altova.TypeInfo.MemberInfo Info;

		public Attribute(Altova.TypeInfo.MemberInfo info)
		{
			Info = info;
		}
	}

	public class Element
	{
		public readonly Altova.TypeInfo.MemberInfo Info;

		public Element(Altova.TypeInfo.MemberInfo info)
		{
			Info = info;
		}
	}
}
