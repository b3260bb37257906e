// Stand-in for the Altova XML data-binding runtime, namespace Altova.TypeInfo: the schema tables
// (namespaces, types, members, facets) that the generated *_TypeInfo.cs files build and that the
// generated classes hand to Altova.Xml. Only the members the generated code uses.
namespace Altova.TypeInfo
{
	public enum WhitespaceType
	{
		Unknown,
		Preserve,
		Replace,
		Collapse,
	}

	[System.Flags]
	public enum MemberFlags
	{
		None = 0,
		IsAttribute = 1,
	}

	/// <summary>
	/// The three tables of one generated binding. Infos keep the binder and look their related
	/// entries up through it, so the tables may be filled in any order.
	/// </summary>
	public interface InfoBinderInterface
	{
		NamespaceInfo[] Namespaces { get; }
		TypeInfo[] Types { get; }
		MemberInfo[] Members { get; }
	}

	/// <summary>
	/// Checks a value against one facet; Altova.Xml.XsValidation holds the checks.
	/// </summary>
	public delegate bool FacetCheck(string value, FacetInfo facet);

	public class FacetInfo
	{
		public FacetCheck check;
		public string facetName;
		public string stringValue;
		public int intValue;

		public FacetInfo(FacetCheck check, string facetName, string stringValue, int intValue)
		{
			this.check = check;
			this.facetName = facetName;
			this.stringValue = stringValue;
			this.intValue = intValue;
		}
	}

	public class NamespaceInfo
	{
		public InfoBinderInterface binder;
		public string namespaceURI;
		public string prefix;
		public int typeFirst;
		public int typeLast;

		public NamespaceInfo(InfoBinderInterface binder, string namespaceURI, string prefix, int typeFirst, int typeLast)
		{
			this.binder = binder;
			this.namespaceURI = namespaceURI;
			this.prefix = prefix;
			this.typeFirst = typeFirst;
			this.typeLast = typeLast;
		}
	}

	public class TypeInfo
	{
		public InfoBinderInterface binder;
		public int namespaceIndex;
		public string localName;
		public int baseTypeIndex;
		public int memberFirst;
		public int memberLast;
		public FacetInfo[] facets;
		public WhitespaceType whitespace;
		public Altova.Xml.ValueFormatter formatter;

		public TypeInfo(InfoBinderInterface binder, int namespaceIndex, string localName, int baseTypeIndex, int memberFirst, int memberLast, FacetInfo[] facets, WhitespaceType whitespace)
			: this(binder, namespaceIndex, localName, baseTypeIndex, memberFirst, memberLast, facets, whitespace, null)
		{
		}

		public TypeInfo(InfoBinderInterface binder, int namespaceIndex, string localName, int baseTypeIndex, int memberFirst, int memberLast, FacetInfo[] facets, WhitespaceType whitespace, Altova.Xml.ValueFormatter formatter)
		{
			this.binder = binder;
			this.namespaceIndex = namespaceIndex;
			this.localName = localName;
			this.baseTypeIndex = baseTypeIndex;
			this.memberFirst = memberFirst;
			this.memberLast = memberLast;
			this.facets = facets;
			this.whitespace = whitespace;
			this.formatter = formatter;
		}
	}

	/// <summary>
	/// One attribute, child element or (with an empty local name) the text content of a type.
	/// </summary>
	public class MemberInfo
	{
		public InfoBinderInterface binder;
		public string namespaceURI;
		public string localName;
		public int containingTypeIndex;
		public int dataTypeIndex;
		public MemberFlags flags;
		public int minOccurs;
		public int maxOccurs;

		public MemberInfo(InfoBinderInterface binder, string namespaceURI, string localName, int containingTypeIndex, int dataTypeIndex, MemberFlags flags, int minOccurs, int maxOccurs)
		{
			this.binder = binder;
			this.namespaceURI = namespaceURI;
			this.localName = localName;
			this.containingTypeIndex = containingTypeIndex;
			this.dataTypeIndex = dataTypeIndex;
			this.flags = flags;
			this.minOccurs = minOccurs;
			this.maxOccurs = maxOccurs;
		}

		public TypeInfo DataType
		{
			get { return binder.Types[dataTypeIndex]; }
		}
	}
}
