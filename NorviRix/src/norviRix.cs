/*
 * Wraps XML nodes in typed classes that read and write attributes and child elements directly on
 * the underlying System.Xml node. Each wrapper takes an XmlNode in its constructor and then builds
 * one accessor object per member. Each accessor holds the wrapper as owner and a MemberInfo looked
 * up by index in norviRix_TypeInfo.binder.Members, and it goes through owner.Node on every call.
 * printerType exposes its repeated option children as optionType3 wrappers. deviceEventType adds
 * four attributes to the string-content type, and two of them map onto the categoryType and
 * levelType enumerations by position in the attribute type's facet list. The nested Enumerator
 * classes turn a raw node enumerator into a sequence of freshly built wrappers.
 */
namespace norviRix
{
	public partial class optionType2 : Altova.Xml.TypeBase
	{
		/// <summary>
		/// Accessor for the name attribute. It is assigned by instantiateMembers during
		/// construction and reads the attribute from this object's node each time it is used.
		/// </summary>
		public optionType2.MemberAttribute_name name;
		public optionType2.MemberAttribute_value2 value2;
		/// <summary>
		/// Builds a new ComplexType metadata object on every get from the binder's type table. The
		/// `new` modifier hides the base StaticInfo, so the result depends on the static type the
		/// property is reached through.
		/// </summary>
		public static new Altova.Xml.Meta.ComplexType StaticInfo { // StaticInfo_Getter
			get {
				return new Altova.Xml.Meta.ComplexType(norviRix_TypeInfo.binder.Types[norviRix_TypeInfo._altova_ti_altova_optionType2]);
			}
		}
		/// <summary>
		/// The base constructor stores the node before instantiateMembers runs, so the node is
		/// already in place when the accessors are bound to this instance.
		/// </summary>
		public optionType2(System.Xml.XmlNode init) : base(init) {
			instantiateMembers();
		}
		void instantiateMembers() {
			name = new optionType2.MemberAttribute_name(this, norviRix_TypeInfo.binder.Members[norviRix_TypeInfo._altova_mi_altova_optionType2_altova_name]);
			value2 = new optionType2.MemberAttribute_value2(this, norviRix_TypeInfo.binder.Members[norviRix_TypeInfo._altova_mi_altova_optionType2_altova_value2]);
		}
		/// <summary>
		/// Adapts a plain node enumerator so that foreach over a node list yields optionType2
		/// wrappers instead of raw XmlNode objects.
		/// </summary>
		internal class Enumerator : EnumeratorBase, System.Collections.IEnumerator
		{
			public Enumerator(System.Collections.IEnumerator inner) : base(inner)
			{
			}
			public override object Current
			{
				get
				{
					// Each read of Current builds a new wrapper, so two reads at the same position
					// give distinct objects over the same node. The cast throws if the inner
					// enumerator yields anything other than an XmlNode.
					return new optionType2((System.Xml.XmlNode)InnerCurrent);
				}
			}
		} // Enumerator

		/// <summary>
		/// Holds only the owner wrapper and the member metadata and caches no value, so every read
		/// and write reflects the current state of the owner's node.
		/// </summary>
		public class MemberAttribute_name
		{
			Altova.Xml.TypeBase owner;
			Altova.TypeInfo.MemberInfo info;

			public MemberAttribute_name(Altova.Xml.TypeBase owner, Altova.TypeInfo.MemberInfo info)
			{
				this.owner = owner;
				this.info = info;
			}

			public string Value
			{
				get
				{
				    // FindAttribute locates the attribute described by info on the owner's node,
				    // and CastToString converts it using the same metadata.
				    return Altova.Xml.XmlTreeOperations.CastToString(Altova.Xml.XmlTreeOperations.FindAttribute(owner.Node, info), info);
				}
				set
				{
				    // Writes through SetValue on the owner's node, using info to identify the
				    // attribute.
				    Altova.Xml.XmlTreeOperations.SetValue(owner.Node, info, value);
				}
			}
			/// <summary>
			/// Presence is decided solely by whether owner.GetAttribute returns null for this
			/// member.
			/// </summary>
			public bool Exists()
			{
				return owner.GetAttribute(info) != null;
			}
			public void Remove()
			{
				owner.RemoveAttribute(info);
			}

			/// <summary>
			/// Wraps the member metadata in a new Meta.Attribute object on every get.
			/// </summary>
			public Altova.Xml.Meta.Attribute Info
			{
				get
				{
					return new Altova.Xml.Meta.Attribute(info);
				}
			}
		} // name

		/// <summary>
		/// Same shape as MemberAttribute_name. It differs only in the MemberInfo that
		/// instantiateMembers passes in, so it targets a different attribute.
		/// </summary>
		public class MemberAttribute_value2
		{
			Altova.Xml.TypeBase owner;
			Altova.TypeInfo.MemberInfo info;

			public MemberAttribute_value2(Altova.Xml.TypeBase owner, Altova.TypeInfo.MemberInfo info)
			{
				this.owner = owner;
				this.info = info;
			}

			public string Value
			{
				get
				{
				    return Altova.Xml.XmlTreeOperations.CastToString(Altova.Xml.XmlTreeOperations.FindAttribute(owner.Node, info), info);
				}
				set
				{
				    Altova.Xml.XmlTreeOperations.SetValue(owner.Node, info, value);
				}
			}
			public bool Exists()
			{
				return owner.GetAttribute(info) != null;
			}
			public void Remove()
			{
				owner.RemoveAttribute(info);
			}

			public Altova.Xml.Meta.Attribute Info
			{
				get
				{
					return new Altova.Xml.Meta.Attribute(info);
				}
			}
		} // value2

	}

}
namespace norviRix
{
	public partial class printerType : Altova.Xml.TypeBase
	{
		public printerType.MemberAttribute_name name;
		/// <summary>
		/// Accessor for the repeated option child elements. Items come back as optionType3
		/// wrappers.
		/// </summary>
		public printerType.MemberElement_option option;
		public static new Altova.Xml.Meta.ComplexType StaticInfo { // StaticInfo_Getter
			get {
				return new Altova.Xml.Meta.ComplexType(norviRix_TypeInfo.binder.Types[norviRix_TypeInfo._altova_ti_altova_printerType]);
			}
		}
		public printerType(System.Xml.XmlNode init) : base(init) {
			instantiateMembers();
		}
		void instantiateMembers() {
			name = new printerType.MemberAttribute_name(this, norviRix_TypeInfo.binder.Members[norviRix_TypeInfo._altova_mi_altova_printerType_altova_name]);
			option = new printerType.MemberElement_option(this, norviRix_TypeInfo.binder.Members[norviRix_TypeInfo._altova_mi_altova_printerType_altova_option]);
		}
		internal class Enumerator : EnumeratorBase, System.Collections.IEnumerator
		{
			public Enumerator(System.Collections.IEnumerator inner) : base(inner)
			{
			}
			public override object Current
			{
				get
				{
					return new printerType((System.Xml.XmlNode)InnerCurrent);
				}
			}
		} // Enumerator

		public class MemberAttribute_name
		{
			Altova.Xml.TypeBase owner;
			Altova.TypeInfo.MemberInfo info;

			public MemberAttribute_name(Altova.Xml.TypeBase owner, Altova.TypeInfo.MemberInfo info)
			{
				this.owner = owner;
				this.info = info;
			}

			public string Value
			{
				get
				{
				    return Altova.Xml.XmlTreeOperations.CastToString(Altova.Xml.XmlTreeOperations.FindAttribute(owner.Node, info), info);
				}
				set
				{
				    Altova.Xml.XmlTreeOperations.SetValue(owner.Node, info, value);
				}
			}
			public bool Exists()
			{
				return owner.GetAttribute(info) != null;
			}
			public void Remove()
			{
				owner.RemoveAttribute(info);
			}

			public Altova.Xml.Meta.Attribute Info
			{
				get
				{
					return new Altova.Xml.Meta.Attribute(info);
				}
			}
		} // name

		/// <summary>
		/// Collection view over the owner's option children. Every member re-queries the owner's
		/// node, so counts and positions follow the live tree, and every item access returns a new
		/// optionType3 wrapper.
		/// </summary>
		public class MemberElement_option : System.Collections.IEnumerable
		{
			Altova.Xml.TypeBase owner;
			Altova.TypeInfo.MemberInfo info;
			public MemberElement_option(Altova.Xml.TypeBase owner, Altova.TypeInfo.MemberInfo info)
			{
				this.owner = owner;
				this.info = info;
			}

			/// <summary>
			/// The indexer simply delegates to At, so both share the same behaviour for any index.
			/// </summary>
			public norviRix.optionType3 this[int i]
			{
				get
				{
					return this.At(i);
				}
			}

			/// <summary>
			/// Passes the index straight to GetElementAt and wraps whatever node comes back.
			/// </summary>
			public norviRix.optionType3 At(int index)
			{
				return new norviRix.optionType3(owner.GetElementAt(info, index));
			}
			public norviRix.optionType3 First
			{
				get
				{
					return new norviRix.optionType3(owner.GetElementFirst(info));
				}
			}
			public norviRix.optionType3 Last
			{
				get
				{
					return new norviRix.optionType3(owner.GetElementLast(info));
				}
			}
			/// <summary>
			/// Creates the element through the owner's CreateElement and returns a wrapper over the
			/// resulting node, ready for its attributes to be set.
			/// </summary>
			public norviRix.optionType3 Append()
			{
				return new norviRix.optionType3(owner.CreateElement(info));
			}
			/// <summary>
			/// Defined as Count &gt; 0, so checking existence performs a full count of matching
			/// children.
			/// </summary>
			public bool Exists
			{
				get
				{
					return Count > 0;
				}
			}
			public int Count
			{
				get
				{
					return owner.CountElement(info);
				}
			}
			/// <summary>
			/// Remove hands only info to RemoveElement, while RemoveAt also passes a position to
			/// RemoveElementAt.
			/// </summary>
			public void Remove()
			{
				owner.RemoveElement(info);
			}
			public void RemoveAt(int index)
			{
				owner.RemoveElementAt(info, index);
			}

			public System.Collections.IEnumerator GetEnumerator()
			{
			    // GetElements collects the matching nodes from the owner's node. Wrapping them in
			    // optionType3.Enumerator makes foreach yield optionType3 items, matching the type
			    // returned by At, First and Last.
			    return new norviRix.optionType3.Enumerator(Altova.Xml.XmlTreeOperations.GetElements(owner.Node, info).GetEnumerator());
			}
			public Altova.Xml.Meta.Element Info
			{
				get
				{
					return new Altova.Xml.Meta.Element(info);
				}
			}
		} // option
	}

}
namespace norviRix
{
	public partial class optionType3 : Altova.Xml.TypeBase
	{
		/// <summary>
		/// Same layout as optionType2, but bound to optionType3's own entries in the binder tables.
		/// </summary>
		public optionType3.MemberAttribute_name name;
		public optionType3.MemberAttribute_value2 value2;
		public static new Altova.Xml.Meta.ComplexType StaticInfo { // StaticInfo_Getter
			get {
				return new Altova.Xml.Meta.ComplexType(norviRix_TypeInfo.binder.Types[norviRix_TypeInfo._altova_ti_altova_optionType3]);
			}
		}
		public optionType3(System.Xml.XmlNode init) : base(init) {
			instantiateMembers();
		}
		void instantiateMembers() {
			name = new optionType3.MemberAttribute_name(this, norviRix_TypeInfo.binder.Members[norviRix_TypeInfo._altova_mi_altova_optionType3_altova_name]);
			value2 = new optionType3.MemberAttribute_value2(this, norviRix_TypeInfo.binder.Members[norviRix_TypeInfo._altova_mi_altova_optionType3_altova_value2]);
		}
		internal class Enumerator : EnumeratorBase, System.Collections.IEnumerator
		{
			public Enumerator(System.Collections.IEnumerator inner) : base(inner)
			{
			}
			public override object Current
			{
				get
				{
					return new optionType3((System.Xml.XmlNode)InnerCurrent);
				}
			}
		} // Enumerator

		public class MemberAttribute_name
		{
			Altova.Xml.TypeBase owner;
			Altova.TypeInfo.MemberInfo info;

			public MemberAttribute_name(Altova.Xml.TypeBase owner, Altova.TypeInfo.MemberInfo info)
			{
				this.owner = owner;
				this.info = info;
			}

			public string Value
			{
				get
				{
				    return Altova.Xml.XmlTreeOperations.CastToString(Altova.Xml.XmlTreeOperations.FindAttribute(owner.Node, info), info);
				}
				set
				{
				    Altova.Xml.XmlTreeOperations.SetValue(owner.Node, info, value);
				}
			}
			public bool Exists()
			{
				return owner.GetAttribute(info) != null;
			}
			public void Remove()
			{
				owner.RemoveAttribute(info);
			}

			public Altova.Xml.Meta.Attribute Info
			{
				get
				{
					return new Altova.Xml.Meta.Attribute(info);
				}
			}
		} // name

		public class MemberAttribute_value2
		{
			Altova.Xml.TypeBase owner;
			Altova.TypeInfo.MemberInfo info;

			public MemberAttribute_value2(Altova.Xml.TypeBase owner, Altova.TypeInfo.MemberInfo info)
			{
				this.owner = owner;
				this.info = info;
			}

			public string Value
			{
				get
				{
				    return Altova.Xml.XmlTreeOperations.CastToString(Altova.Xml.XmlTreeOperations.FindAttribute(owner.Node, info), info);
				}
				set
				{
				    Altova.Xml.XmlTreeOperations.SetValue(owner.Node, info, value);
				}
			}
			public bool Exists()
			{
				return owner.GetAttribute(info) != null;
			}
			public void Remove()
			{
				owner.RemoveAttribute(info);
			}

			public Altova.Xml.Meta.Attribute Info
			{
				get
				{
					return new Altova.Xml.Meta.Attribute(info);
				}
			}
		} // value2

	}

}
namespace norviRix.xs
{
	public partial class stringType : Altova.Xml.TypeBase
	{
		/// <summary>
		/// Wrapper for an element whose value is its own text content rather than attributes or
		/// children.
		/// </summary>
		public static new Altova.Xml.Meta.ComplexType StaticInfo { // StaticInfo_Getter
			get {
				return new Altova.Xml.Meta.ComplexType(norviRix_TypeInfo.binder.Types[norviRix_TypeInfo._altova_ti_xs_altova_stringType]);
			}
		}
		public stringType(System.Xml.XmlNode init) : base(init) {
			instantiateMembers();
		}
		/// <summary>
		/// Intentionally empty because this type has no attribute or element accessors. Its content
		/// is reached through Value.
		/// </summary>
		void instantiateMembers() {
		}
		public string Value
		{
			get
			{
				// Looks up the unnamed member metadata on each access and casts the wrapper's own
				// node content, not an attribute, to a string.
				Altova.TypeInfo.MemberInfo info = norviRix_TypeInfo.binder.Members[norviRix_TypeInfo._altova_mi_xs_altova_stringType_altova_unnamed];
			    return Altova.Xml.XmlTreeOperations.CastToString(Node, info);
			}
			set
			{
				// The setter resolves the same unnamed member so that reads and writes use
				// identical conversion metadata.
				Altova.TypeInfo.MemberInfo info = norviRix_TypeInfo.binder.Members[norviRix_TypeInfo._altova_mi_xs_altova_stringType_altova_unnamed];
			    Altova.Xml.XmlTreeOperations.SetValue(Node, info, value);
			}
		}
		/// <summary>
		/// Writes an xsi:type attribute in the XML Schema instance namespace, with the qualified
		/// name string in the XML Schema namespace as its value.
		/// </summary>
		public void SetXsiType()
		{
			Altova.Xml.XmlTreeOperations.SetAttribute(
				Node,
				"xsi:type",
				"http://www.w3.org/2001/XMLSchema-instance",
				new System.Xml.XmlQualifiedName("string", "http://www.w3.org/2001/XMLSchema"));
		}
		internal class Enumerator : EnumeratorBase, System.Collections.IEnumerator
		{
			public Enumerator(System.Collections.IEnumerator inner) : base(inner)
			{
			}
			public override object Current
			{
				get
				{
					return new norviRix.xs.stringType((System.Xml.XmlNode)InnerCurrent);
				}
			}
		} // Enumerator

	}

}
namespace norviRix
{
	public partial class deviceEventType : norviRix.xs.stringType
	{
		/// <summary>
		/// Four attribute accessors layered over the inherited string content. deviceID is typed as
		/// int, while the others are strings, two of which also offer enumeration views.
		/// </summary>
		public deviceEventType.MemberAttribute_deviceID deviceID;
		public deviceEventType.MemberAttribute_stringID stringID;
		public deviceEventType.MemberAttribute_category category;
		public deviceEventType.MemberAttribute_level level;
		public static new Altova.Xml.Meta.ComplexType StaticInfo { // StaticInfo_Getter
			get {
				return new Altova.Xml.Meta.ComplexType(norviRix_TypeInfo.binder.Types[norviRix_TypeInfo._altova_ti_altova_deviceEventType]);
			}
		}
		public deviceEventType(System.Xml.XmlNode init) : base(init) {
			instantiateMembers();
		}
		void instantiateMembers() {
			deviceID = new deviceEventType.MemberAttribute_deviceID(this, norviRix_TypeInfo.binder.Members[norviRix_TypeInfo._altova_mi_altova_deviceEventType_altova_deviceID]);
			stringID = new deviceEventType.MemberAttribute_stringID(this, norviRix_TypeInfo.binder.Members[norviRix_TypeInfo._altova_mi_altova_deviceEventType_altova_stringID]);
			category = new deviceEventType.MemberAttribute_category(this, norviRix_TypeInfo.binder.Members[norviRix_TypeInfo._altova_mi_altova_deviceEventType_altova_category]);
			level = new deviceEventType.MemberAttribute_level(this, norviRix_TypeInfo.binder.Members[norviRix_TypeInfo._altova_mi_altova_deviceEventType_altova_level]);
		}
		/// <summary>
		/// Hides the base SetXsiType with `new` and writes the same xs:string type name, so the
		/// result is the same whichever version is called.
		/// </summary>
		public new void SetXsiType()
		{
			Altova.Xml.XmlTreeOperations.SetAttribute(
				Node,
				"xsi:type",
				"http://www.w3.org/2001/XMLSchema-instance",
				new System.Xml.XmlQualifiedName("string", "http://www.w3.org/2001/XMLSchema"));
		}
		internal class Enumerator : EnumeratorBase, System.Collections.IEnumerator
		{
			public Enumerator(System.Collections.IEnumerator inner) : base(inner)
			{
			}
			public override object Current
			{
				get
				{
					// Produces deviceEventType wrappers rather than the base stringType, so
					// enumerated items expose the four attribute accessors.
					return new deviceEventType((System.Xml.XmlNode)InnerCurrent);
				}
			}
		} // Enumerator

		public class MemberAttribute_deviceID
		{
			Altova.Xml.TypeBase owner;
			Altova.TypeInfo.MemberInfo info;

			public MemberAttribute_deviceID(Altova.Xml.TypeBase owner, Altova.TypeInfo.MemberInfo info)
			{
				this.owner = owner;
				this.info = info;
			}

			/// <summary>
			/// Unlike the other attributes, this value is converted with CastToInt and written from
			/// an int.
			/// </summary>
			public int Value
			{
				get
				{
				    return Altova.Xml.XmlTreeOperations.CastToInt(Altova.Xml.XmlTreeOperations.FindAttribute(owner.Node, info), info);
				}
				set
				{
				    Altova.Xml.XmlTreeOperations.SetValue(owner.Node, info, value);
				}
			}
			public bool Exists()
			{
				return owner.GetAttribute(info) != null;
			}
			public void Remove()
			{
				owner.RemoveAttribute(info);
			}

			public Altova.Xml.Meta.Attribute Info
			{
				get
				{
					return new Altova.Xml.Meta.Attribute(info);
				}
			}
		} // deviceID

		public class MemberAttribute_stringID
		{
			Altova.Xml.TypeBase owner;
			Altova.TypeInfo.MemberInfo info;

			public MemberAttribute_stringID(Altova.Xml.TypeBase owner, Altova.TypeInfo.MemberInfo info)
			{
				this.owner = owner;
				this.info = info;
			}

			public string Value
			{
				get
				{
				    return Altova.Xml.XmlTreeOperations.CastToString(Altova.Xml.XmlTreeOperations.FindAttribute(owner.Node, info), info);
				}
				set
				{
				    Altova.Xml.XmlTreeOperations.SetValue(owner.Node, info, value);
				}
			}
			public bool Exists()
			{
				return owner.GetAttribute(info) != null;
			}
			public void Remove()
			{
				owner.RemoveAttribute(info);
			}

			public Altova.Xml.Meta.Attribute Info
			{
				get
				{
					return new Altova.Xml.Meta.Attribute(info);
				}
			}
		} // stringID

		public class MemberAttribute_category
		{
			Altova.Xml.TypeBase owner;
			Altova.TypeInfo.MemberInfo info;

			public MemberAttribute_category(Altova.Xml.TypeBase owner, Altova.TypeInfo.MemberInfo info)
			{
				this.owner = owner;
				this.info = info;
			}

			public string Value
			{
				get
				{
				    return Altova.Xml.XmlTreeOperations.CastToString(Altova.Xml.XmlTreeOperations.FindAttribute(owner.Node, info), info);
				}
				set
				{
				    Altova.Xml.XmlTreeOperations.SetValue(owner.Node, info, value);
				}
			}
			public bool Exists()
			{
				return owner.GetAttribute(info) != null;
			}
			public void Remove()
			{
				owner.RemoveAttribute(info);
			}

			public Altova.Xml.Meta.Attribute Info
			{
				get
				{
					return new Altova.Xml.Meta.Attribute(info);
				}
			}
			/// <summary>
			/// The getter reads the attribute as a string and asks GetEnumerationIndex for its
			/// position among facets 0 to 4, then casts that number straight to EnumValues. The
			/// enum order must therefore match the facet order.
			/// </summary>
			public norviRix.categoryType.EnumValues EnumerationValue
			{
				get
				{
				    return (norviRix.categoryType.EnumValues)Altova.Xml.TypeBase.GetEnumerationIndex(info, Altova.Xml.XmlTreeOperations.CastToString(Altova.Xml.XmlTreeOperations.FindAttribute(owner.Node, info), info), 0, 4);
				}
				// Only positions 0 to 3 pass the range check; Invalid (-1) or any cast value of 4
				// or more throws IndexOutOfRangeException before anything is written. For example,
				// ePassword is 2, so facets[2].stringValue is written as the attribute text.
				set
				{
				    if (value >= 0 && value < (norviRix.categoryType.EnumValues)4)
				        Altova.Xml.XmlTreeOperations.SetValue(owner.Node, info, info.DataType.facets[(int)value].stringValue);
				    else
				        throw new System.IndexOutOfRangeException();
				}
			}
		} // category

		public class MemberAttribute_level
		{
			Altova.Xml.TypeBase owner;
			Altova.TypeInfo.MemberInfo info;

			public MemberAttribute_level(Altova.Xml.TypeBase owner, Altova.TypeInfo.MemberInfo info)
			{
				this.owner = owner;
				this.info = info;
			}

			public string Value
			{
				get
				{
				    return Altova.Xml.XmlTreeOperations.CastToString(Altova.Xml.XmlTreeOperations.FindAttribute(owner.Node, info), info);
				}
				set
				{
				    Altova.Xml.XmlTreeOperations.SetValue(owner.Node, info, value);
				}
			}
			public bool Exists()
			{
				return owner.GetAttribute(info) != null;
			}
			public void Remove()
			{
				owner.RemoveAttribute(info);
			}

			public Altova.Xml.Meta.Attribute Info
			{
				get
				{
					return new Altova.Xml.Meta.Attribute(info);
				}
			}
			/// <summary>
			/// Same scheme as category, but mapped onto levelType.EnumValues. For example,
			/// eInformation is 2, so the setter writes facets[2].stringValue and the getter maps
			/// that text back to 2.
			/// </summary>
			public norviRix.levelType.EnumValues EnumerationValue
			{
				get
				{
				    return (norviRix.levelType.EnumValues)Altova.Xml.TypeBase.GetEnumerationIndex(info, Altova.Xml.XmlTreeOperations.CastToString(Altova.Xml.XmlTreeOperations.FindAttribute(owner.Node, info), info), 0, 4);
				}
				set
				{
				    if (value >= 0 && value < (norviRix.levelType.EnumValues)4)
				        Altova.Xml.XmlTreeOperations.SetValue(owner.Node, info, info.DataType.facets[(int)value].stringValue);
				    else
				        throw new System.IndexOutOfRangeException();
				}
			}
		} // level
	}

}
namespace norviRix
{
	public partial class categoryType : Altova.Xml.TypeBase
	{
		/// <summary>
		/// Returns SimpleType metadata rather than ComplexType, because this type only describes an
		/// attribute's value space.
		/// </summary>
		public static new Altova.Xml.Meta.SimpleType StaticInfo { // StaticInfo_Getter
			get {
				return new Altova.Xml.Meta.SimpleType(norviRix_TypeInfo.binder.Types[norviRix_TypeInfo._altova_ti_altova_categoryType]);
			}
		}
		public categoryType(System.Xml.XmlNode init) : base(init) {
			instantiateMembers();
		}
		void instantiateMembers() {
		}
		/// <summary>
		/// The first four members take the values 0 to 3, which are the facet positions used by the
		/// category accessor. Invalid is fixed at -1, outside the range the setter accepts.
		/// </summary>
		public enum EnumValues
		{
			eError,
			eStatus,
			ePassword,
			eOther,
			Invalid = -1,
		} // EnumValues
	}

}
namespace norviRix
{
	public partial class levelType : Altova.Xml.TypeBase
	{
		public static new Altova.Xml.Meta.SimpleType StaticInfo { // StaticInfo_Getter
			get {
				return new Altova.Xml.Meta.SimpleType(norviRix_TypeInfo.binder.Types[norviRix_TypeInfo._altova_ti_altova_levelType]);
			}
		}
		public levelType(System.Xml.XmlNode init) : base(init) {
			instantiateMembers();
		}
		void instantiateMembers() {
		}
		/// <summary>
		/// The members take the values 0 to 3, matching the facet positions used by the level
		/// accessor. Invalid = -1 is rejected by that accessor's setter.
		/// </summary>
		public enum EnumValues
		{
			eError,
			eWarning,
			eInformation,
			eOther,
			Invalid = -1,
		} // EnumValues
	}

}
