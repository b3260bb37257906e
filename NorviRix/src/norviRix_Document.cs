// The generated classes of the status monitor's configuration file that norviRix.cs does not hold:
// the document class norviRix2 (root member norviRix3), norviRixType, applicationType, optionType,
// printerModelType and installedPrintersType, and EnumeratorBase, in the style of norviRix.cs and
// bound through the tables in norviRix_TypeInfo.cs. The runtime is the Altova stand-in (stubs/Altova).

namespace norviRix
{
	public partial class norviRix2 : Altova.Xml.TypeBase
	{
		/// <summary>
		/// Accessor for the root element. It is assigned once by instantiateMembers in the
		/// constructor and holds no node itself, so it always reflects the current tree.
		/// </summary>
		public norviRix2.MemberElement_norviRix3 norviRix3;
		/// <summary>
		/// Builds a new ComplexType around this type's entry in the shared binder table on every
		/// read. Because it is static and declared new, TypeBase.StaticInfo still names the base's
		/// own value.
		/// </summary>
		public static new Altova.Xml.Meta.ComplexType StaticInfo { // StaticInfo_Getter
			get {
				return new Altova.Xml.Meta.ComplexType(norviRix_TypeInfo.binder.Types[norviRix_TypeInfo._altova_ti_altova_norviRix2]);
			}
		}
		/// <summary>
		/// Wraps the given node and then binds the member accessors. This body reads nothing from
		/// the tree, so a node of the wrong shape only shows up once a member is used.
		/// </summary>
		public norviRix2(System.Xml.XmlNode init) : base(init) {
			instantiateMembers();
		}
		void instantiateMembers() {
			// The index constant picks this document's root member out of the shared binder table.
			// An index belonging to another type would make the accessor address the wrong
			// element.
			norviRix3 = new norviRix2.MemberElement_norviRix3(this, norviRix_TypeInfo.binder.Members[norviRix_TypeInfo._altova_mi_altova_norviRix2_altova_norviRix3]);
		}
		/// <summary>
		/// Reads and parses the whole configuration file; a missing file or malformed XML throws.
		/// </summary>
		public static norviRix2 LoadFromFile(string fileName)
		{
			// The loaded document node becomes Node, and SaveToFile later casts it back to
			// XmlDocument.
			return new norviRix2(Altova.Xml.XmlTreeOperations.LoadDocument(fileName));
		}
		/// <summary>
		/// Writes the whole document as UTF-8, indented when prettyPrint is set.
		/// </summary>
		public void SaveToFile(string fileName, bool prettyPrint)
		{
			// The cast holds only for a norviRix2 built on a whole XmlDocument, as LoadFromFile
			// does. One built from any other node throws InvalidCastException here.
			Altova.Xml.XmlTreeOperations.SaveDocument((System.Xml.XmlDocument)Node, fileName, prettyPrint);
		}
		/// <summary>
		/// A live view of the root elements under owner. It keeps only the owner and the member
		/// info, so every property and call below queries the XML tree again.
		/// </summary>
		public class MemberElement_norviRix3 : System.Collections.IEnumerable
		{
			Altova.Xml.TypeBase owner;
			Altova.TypeInfo.MemberInfo info;
			public MemberElement_norviRix3(Altova.Xml.TypeBase owner, Altova.TypeInfo.MemberInfo info)
			{
				this.owner = owner;
				this.info = info;
			}

			/// <summary>
			/// Same as At; it wraps whatever node owner.GetElementAt returns for that position.
			/// </summary>
			public norviRix.norviRixType this[int i]
			{
				get
				{
					return this.At(i);
				}
			}

			/// <summary>
			/// Nothing is cached, so after an Append or RemoveAt the same index can return a
			/// different node than it did before.
			/// </summary>
			public norviRix.norviRixType At(int index)
			{
				return new norviRix.norviRixType(owner.GetElementAt(info, index));
			}
			/// <summary>
			/// First and Last each build a new wrapper on every read, so two reads give two
			/// distinct objects over the same node.
			/// </summary>
			public norviRix.norviRixType First
			{
				get
				{
					return new norviRix.norviRixType(owner.GetElementFirst(info));
				}
			}
			public norviRix.norviRixType Last
			{
				get
				{
					return new norviRix.norviRixType(owner.GetElementLast(info));
				}
			}
			/// <summary>
			/// Creates a new root element through owner.CreateElement and returns a wrapper on it.
			/// Each call adds one more element; none is reused.
			/// </summary>
			public norviRix.norviRixType Append()
			{
				return new norviRix.norviRixType(owner.CreateElement(info));
			}
			/// <summary>
			/// Defined by Count, so it costs a full count of matching elements rather than a single
			/// lookup.
			/// </summary>
			public bool Exists
			{
				get
				{
					return Count > 0;
				}
			}
			/// <summary>
			/// Recounted on every read. A loop such as for (i = 0; i &lt; Count; i++) over three
			/// elements calls CountElement four times: three passes plus the final failing test.
			/// </summary>
			public int Count
			{
				get
				{
					return owner.CountElement(info);
				}
			}
			/// <summary>
			/// Remove takes no index and leaves the choice of element to owner.RemoveElement, while
			/// RemoveAt names the position.
			/// </summary>
			public void Remove()
			{
				owner.RemoveElement(info);
			}
			public void RemoveAt(int index)
			{
				owner.RemoveElementAt(info, index);
			}

			/// <summary>
			/// Wraps the element enumerator from GetElements so that foreach yields norviRixType
			/// objects, each built when Current is read.
			/// </summary>
			public System.Collections.IEnumerator GetEnumerator()
			{
			    return new norviRix.norviRixType.Enumerator(Altova.Xml.XmlTreeOperations.GetElements(owner.Node, info).GetEnumerator());
			}
			/// <summary>
			/// Returns new metadata built from the stored MemberInfo each time; no document node is
			/// involved.
			/// </summary>
			public Altova.Xml.Meta.Element Info
			{
				get
				{
					return new Altova.Xml.Meta.Element(info);
				}
			}
		} // norviRix3

	}

}
namespace norviRix
{
	public partial class norviRixType : Altova.Xml.TypeBase
	{
		/// <summary>
		/// The version attribute accessor plus the application and printerModel element accessors,
		/// all bound in instantiateMembers.
		/// </summary>
		public norviRixType.MemberAttribute_version version;
		public norviRixType.MemberElement_application application;
		public norviRixType.MemberElement_printerModel printerModel;
		public static new Altova.Xml.Meta.ComplexType StaticInfo { // StaticInfo_Getter
			get {
				return new Altova.Xml.Meta.ComplexType(norviRix_TypeInfo.binder.Types[norviRix_TypeInfo._altova_ti_altova_norviRixType]);
			}
		}
		public norviRixType(System.Xml.XmlNode init) : base(init) {
			instantiateMembers();
		}
		void instantiateMembers() {
			// Binds version, then application, then printerModel, each to this type's own member
			// index. None of them touches owner.Node until it is used.
			version = new norviRixType.MemberAttribute_version(this, norviRix_TypeInfo.binder.Members[norviRix_TypeInfo._altova_mi_altova_norviRixType_altova_version]);
			application = new norviRixType.MemberElement_application(this, norviRix_TypeInfo.binder.Members[norviRix_TypeInfo._altova_mi_altova_norviRixType_altova_application]);
			printerModel = new norviRixType.MemberElement_printerModel(this, norviRix_TypeInfo.binder.Members[norviRix_TypeInfo._altova_mi_altova_norviRixType_altova_printerModel]);
		}
		/// <summary>
		/// Lets foreach over a member accessor yield typed wrappers. MoveNext and Reset come from
		/// EnumeratorBase; only Current is overridden.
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
					// Each read of Current makes a new wrapper. The cast throws
					// InvalidCastException if the inner enumerator yields something that is not an
					// XmlNode.
					return new norviRixType((System.Xml.XmlNode)InnerCurrent);
				}
			}
		} // Enumerator

		/// <summary>
		/// Unlike the element accessors, an attribute accessor exposes a single string value and
		/// tests presence with an Exists method rather than a property.
		/// </summary>
		public class MemberAttribute_version
		{
			Altova.Xml.TypeBase owner;
			Altova.TypeInfo.MemberInfo info;

			public MemberAttribute_version(Altova.Xml.TypeBase owner, Altova.TypeInfo.MemberInfo info)
			{
				this.owner = owner;
				this.info = info;
			}

			public string Value
			{
				get
				{
				    // Looks up the attribute on owner.Node with FindAttribute and converts the
				    // result with CastToString, passing the same member info to both.
				    return Altova.Xml.XmlTreeOperations.CastToString(Altova.Xml.XmlTreeOperations.FindAttribute(owner.Node, info), info);
				}
				set
				{
				    // Writes straight to owner.Node through SetValue. Nothing is cached, so the
				    // next get reads the tree again.
				    Altova.Xml.XmlTreeOperations.SetValue(owner.Node, info, value);
				}
			}
			public bool Exists()
			{
				// Presence is tested with owner.GetAttribute, not with FindAttribute as the Value
				// getter does, and only a null result counts as absent.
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
		} // version

		/// <summary>
		/// Same live-view pattern as MemberElement_norviRix3, but yields applicationType wrappers
		/// for the application children of a norviRixType.
		/// </summary>
		public class MemberElement_application : System.Collections.IEnumerable
		{
			Altova.Xml.TypeBase owner;
			Altova.TypeInfo.MemberInfo info;
			public MemberElement_application(Altova.Xml.TypeBase owner, Altova.TypeInfo.MemberInfo info)
			{
				this.owner = owner;
				this.info = info;
			}

			public norviRix.applicationType this[int i]
			{
				get
				{
					// The indexer and At both build a fresh applicationType, so two wrappers for
					// one index share only the underlying node, not any object state.
					return this.At(i);
				}
			}

			public norviRix.applicationType At(int index)
			{
				return new norviRix.applicationType(owner.GetElementAt(info, index));
			}
			public norviRix.applicationType First
			{
				get
				{
					return new norviRix.applicationType(owner.GetElementFirst(info));
				}
			}
			public norviRix.applicationType Last
			{
				get
				{
					return new norviRix.applicationType(owner.GetElementLast(info));
				}
			}
			public norviRix.applicationType Append()
			{
				// Each call adds another application element; calling it twice leaves two elements
				// in the tree.
				return new norviRix.applicationType(owner.CreateElement(info));
			}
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
			    return new norviRix.applicationType.Enumerator(Altova.Xml.XmlTreeOperations.GetElements(owner.Node, info).GetEnumerator());
			}
			public Altova.Xml.Meta.Element Info
			{
				get
				{
					return new Altova.Xml.Meta.Element(info);
				}
			}
		} // application

		/// <summary>
		/// Accessor for the printerModel children; it offers the same calls as application but
		/// returns printerModelType wrappers.
		/// </summary>
		public class MemberElement_printerModel : System.Collections.IEnumerable
		{
			Altova.Xml.TypeBase owner;
			Altova.TypeInfo.MemberInfo info;
			public MemberElement_printerModel(Altova.Xml.TypeBase owner, Altova.TypeInfo.MemberInfo info)
			{
				this.owner = owner;
				this.info = info;
			}

			public norviRix.printerModelType this[int i]
			{
				get
				{
					return this.At(i);
				}
			}

			public norviRix.printerModelType At(int index)
			{
				return new norviRix.printerModelType(owner.GetElementAt(info, index));
			}
			public norviRix.printerModelType First
			{
				get
				{
					return new norviRix.printerModelType(owner.GetElementFirst(info));
				}
			}
			public norviRix.printerModelType Last
			{
				get
				{
					return new norviRix.printerModelType(owner.GetElementLast(info));
				}
			}
			public norviRix.printerModelType Append()
			{
				return new norviRix.printerModelType(owner.CreateElement(info));
			}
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
			    return new norviRix.printerModelType.Enumerator(Altova.Xml.XmlTreeOperations.GetElements(owner.Node, info).GetEnumerator());
			}
			public Altova.Xml.Meta.Element Info
			{
				get
				{
					return new Altova.Xml.Meta.Element(info);
				}
			}
		} // printerModel

	}

}
namespace norviRix
{
	public partial class applicationType : Altova.Xml.TypeBase
	{
		/// <summary>
		/// The only member of applicationType: the option child elements, typed optionType.
		/// </summary>
		public applicationType.MemberElement_option option;
		public static new Altova.Xml.Meta.ComplexType StaticInfo { // StaticInfo_Getter
			get {
				return new Altova.Xml.Meta.ComplexType(norviRix_TypeInfo.binder.Types[norviRix_TypeInfo._altova_ti_altova_applicationType]);
			}
		}
		public applicationType(System.Xml.XmlNode init) : base(init) {
			instantiateMembers();
		}
		void instantiateMembers() {
			option = new applicationType.MemberElement_option(this, norviRix_TypeInfo.binder.Members[norviRix_TypeInfo._altova_mi_altova_applicationType_altova_option]);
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
					return new applicationType((System.Xml.XmlNode)InnerCurrent);
				}
			}
		} // Enumerator

		/// <summary>
		/// Yields optionType wrappers, which carry name and value2 attributes. The option member of
		/// printerModelType uses optionType2 instead, so the two option lists hold different
		/// wrapper types.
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

			public norviRix.optionType this[int i]
			{
				get
				{
					return this.At(i);
				}
			}

			public norviRix.optionType At(int index)
			{
				return new norviRix.optionType(owner.GetElementAt(info, index));
			}
			public norviRix.optionType First
			{
				get
				{
					return new norviRix.optionType(owner.GetElementFirst(info));
				}
			}
			public norviRix.optionType Last
			{
				get
				{
					return new norviRix.optionType(owner.GetElementLast(info));
				}
			}
			public norviRix.optionType Append()
			{
				// Adds an option element under this application element and returns its wrapper;
				// the new element's attributes are whatever CreateElement leaves on it.
				return new norviRix.optionType(owner.CreateElement(info));
			}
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
			    return new norviRix.optionType.Enumerator(Altova.Xml.XmlTreeOperations.GetElements(owner.Node, info).GetEnumerator());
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
	public partial class optionType : Altova.Xml.TypeBase
	{
		/// <summary>
		/// Both members are attribute accessors bound in instantiateMembers, and reading either
		/// Value goes to the tree each time.
		/// </summary>
		public optionType.MemberAttribute_name name;
		public optionType.MemberAttribute_value2 value2;
		public static new Altova.Xml.Meta.ComplexType StaticInfo { // StaticInfo_Getter
			get {
				return new Altova.Xml.Meta.ComplexType(norviRix_TypeInfo.binder.Types[norviRix_TypeInfo._altova_ti_altova_optionType]);
			}
		}
		public optionType(System.Xml.XmlNode init) : base(init) {
			instantiateMembers();
		}
		void instantiateMembers() {
			name = new optionType.MemberAttribute_name(this, norviRix_TypeInfo.binder.Members[norviRix_TypeInfo._altova_mi_altova_optionType_altova_name]);
			value2 = new optionType.MemberAttribute_value2(this, norviRix_TypeInfo.binder.Members[norviRix_TypeInfo._altova_mi_altova_optionType_altova_value2]);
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
					return new optionType((System.Xml.XmlNode)InnerCurrent);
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
				// Tells a missing name apart from one that reads back through Value; check it
				// before relying on Value.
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
				    // Sets value2 on this option's own node, owner.Node, and leaves sibling
				    // options untouched.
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
	public partial class printerModelType : Altova.Xml.TypeBase
	{
		/// <summary>
		/// A name attribute plus three element lists: option (typed optionType2), installedPrinters
		/// and deviceEvent.
		/// </summary>
		public printerModelType.MemberAttribute_name name;
		public printerModelType.MemberElement_option option;
		public printerModelType.MemberElement_installedPrinters installedPrinters;
		public printerModelType.MemberElement_deviceEvent deviceEvent;
		public static new Altova.Xml.Meta.ComplexType StaticInfo { // StaticInfo_Getter
			get {
				return new Altova.Xml.Meta.ComplexType(norviRix_TypeInfo.binder.Types[norviRix_TypeInfo._altova_ti_altova_printerModelType]);
			}
		}
		public printerModelType(System.Xml.XmlNode init) : base(init) {
			instantiateMembers();
		}
		void instantiateMembers() {
			// The four accessors are bound in declaration order, each to this type's own member
			// index. None touches the tree until it is used.
			name = new printerModelType.MemberAttribute_name(this, norviRix_TypeInfo.binder.Members[norviRix_TypeInfo._altova_mi_altova_printerModelType_altova_name]);
			option = new printerModelType.MemberElement_option(this, norviRix_TypeInfo.binder.Members[norviRix_TypeInfo._altova_mi_altova_printerModelType_altova_option]);
			installedPrinters = new printerModelType.MemberElement_installedPrinters(this, norviRix_TypeInfo.binder.Members[norviRix_TypeInfo._altova_mi_altova_printerModelType_altova_installedPrinters]);
			deviceEvent = new printerModelType.MemberElement_deviceEvent(this, norviRix_TypeInfo.binder.Members[norviRix_TypeInfo._altova_mi_altova_printerModelType_altova_deviceEvent]);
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
					return new printerModelType((System.Xml.XmlNode)InnerCurrent);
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
		/// Unlike applicationType.MemberElement_option, this accessor wraps its nodes as
		/// optionType2.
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

			public norviRix.optionType2 this[int i]
			{
				get
				{
					return this.At(i);
				}
			}

			public norviRix.optionType2 At(int index)
			{
				return new norviRix.optionType2(owner.GetElementAt(info, index));
			}
			public norviRix.optionType2 First
			{
				get
				{
					return new norviRix.optionType2(owner.GetElementFirst(info));
				}
			}
			public norviRix.optionType2 Last
			{
				get
				{
					return new norviRix.optionType2(owner.GetElementLast(info));
				}
			}
			public norviRix.optionType2 Append()
			{
				return new norviRix.optionType2(owner.CreateElement(info));
			}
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
					// Counts only the option children of this printerModel, because the lookup
					// starts from owner.Node.
					return owner.CountElement(info);
				}
			}
			public void Remove()
			{
				owner.RemoveElement(info);
			}
			/// <summary>
			/// Passes the index straight to owner.RemoveElementAt; the accessor does no range test
			/// of its own.
			/// </summary>
			public void RemoveAt(int index)
			{
				owner.RemoveElementAt(info, index);
			}

			public System.Collections.IEnumerator GetEnumerator()
			{
			    return new norviRix.optionType2.Enumerator(Altova.Xml.XmlTreeOperations.GetElements(owner.Node, info).GetEnumerator());
			}
			public Altova.Xml.Meta.Element Info
			{
				get
				{
					return new Altova.Xml.Meta.Element(info);
				}
			}
		} // option

		/// <summary>
		/// Accessor for the installedPrinters children. Each of them in turn exposes its own
		/// printer list through installedPrintersType.
		/// </summary>
		public class MemberElement_installedPrinters : System.Collections.IEnumerable
		{
			Altova.Xml.TypeBase owner;
			Altova.TypeInfo.MemberInfo info;
			public MemberElement_installedPrinters(Altova.Xml.TypeBase owner, Altova.TypeInfo.MemberInfo info)
			{
				this.owner = owner;
				this.info = info;
			}

			public norviRix.installedPrintersType this[int i]
			{
				get
				{
					return this.At(i);
				}
			}

			public norviRix.installedPrintersType At(int index)
			{
				return new norviRix.installedPrintersType(owner.GetElementAt(info, index));
			}
			public norviRix.installedPrintersType First
			{
				get
				{
					return new norviRix.installedPrintersType(owner.GetElementFirst(info));
				}
			}
			public norviRix.installedPrintersType Last
			{
				get
				{
					return new norviRix.installedPrintersType(owner.GetElementLast(info));
				}
			}
			public norviRix.installedPrintersType Append()
			{
				// Appends an installedPrinters element to this model only. Its printer list starts
				// with whatever CreateElement leaves in it.
				return new norviRix.installedPrintersType(owner.CreateElement(info));
			}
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
			    return new norviRix.installedPrintersType.Enumerator(Altova.Xml.XmlTreeOperations.GetElements(owner.Node, info).GetEnumerator());
			}
			public Altova.Xml.Meta.Element Info
			{
				get
				{
					return new Altova.Xml.Meta.Element(info);
				}
			}
		} // installedPrinters

		/// <summary>
		/// Accessor for the deviceEvent children, which are wrapped as deviceEventType and
		/// enumerated through deviceEventType.Enumerator.
		/// </summary>
		public class MemberElement_deviceEvent : System.Collections.IEnumerable
		{
			Altova.Xml.TypeBase owner;
			Altova.TypeInfo.MemberInfo info;
			public MemberElement_deviceEvent(Altova.Xml.TypeBase owner, Altova.TypeInfo.MemberInfo info)
			{
				this.owner = owner;
				this.info = info;
			}

			public norviRix.deviceEventType this[int i]
			{
				get
				{
					return this.At(i);
				}
			}

			public norviRix.deviceEventType At(int index)
			{
				return new norviRix.deviceEventType(owner.GetElementAt(info, index));
			}
			public norviRix.deviceEventType First
			{
				get
				{
					return new norviRix.deviceEventType(owner.GetElementFirst(info));
				}
			}
			public norviRix.deviceEventType Last
			{
				get
				{
					return new norviRix.deviceEventType(owner.GetElementLast(info));
				}
			}
			public norviRix.deviceEventType Append()
			{
				return new norviRix.deviceEventType(owner.CreateElement(info));
			}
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
			    return new norviRix.deviceEventType.Enumerator(Altova.Xml.XmlTreeOperations.GetElements(owner.Node, info).GetEnumerator());
			}
			public Altova.Xml.Meta.Element Info
			{
				get
				{
					return new Altova.Xml.Meta.Element(info);
				}
			}
		} // deviceEvent

	}

}
namespace norviRix
{
	public partial class installedPrintersType : Altova.Xml.TypeBase
	{
		/// <summary>
		/// The only member of installedPrintersType: the printer elements under this
		/// installedPrinters element, wrapped as printerType.
		/// </summary>
		public installedPrintersType.MemberElement_printer printer;
		public static new Altova.Xml.Meta.ComplexType StaticInfo { // StaticInfo_Getter
			get {
				return new Altova.Xml.Meta.ComplexType(norviRix_TypeInfo.binder.Types[norviRix_TypeInfo._altova_ti_altova_installedPrintersType]);
			}
		}
		public installedPrintersType(System.Xml.XmlNode init) : base(init) {
			instantiateMembers();
		}
		/// <summary>
		/// Binds the printer accessor to this element, so two installedPrinters elements give two
		/// independent printer lists.
		/// </summary>
		void instantiateMembers() {
			printer = new installedPrintersType.MemberElement_printer(this, norviRix_TypeInfo.binder.Members[norviRix_TypeInfo._altova_mi_altova_installedPrintersType_altova_printer]);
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
					return new installedPrintersType((System.Xml.XmlNode)InnerCurrent);
				}
			}
		} // Enumerator

		public class MemberElement_printer : System.Collections.IEnumerable
		{
			Altova.Xml.TypeBase owner;
			Altova.TypeInfo.MemberInfo info;
			public MemberElement_printer(Altova.Xml.TypeBase owner, Altova.TypeInfo.MemberInfo info)
			{
				this.owner = owner;
				this.info = info;
			}

			public norviRix.printerType this[int i]
			{
				get
				{
					return this.At(i);
				}
			}

			public norviRix.printerType At(int index)
			{
				return new norviRix.printerType(owner.GetElementAt(info, index));
			}
			public norviRix.printerType First
			{
				get
				{
					return new norviRix.printerType(owner.GetElementFirst(info));
				}
			}
			public norviRix.printerType Last
			{
				get
				{
					return new norviRix.printerType(owner.GetElementLast(info));
				}
			}
			public norviRix.printerType Append()
			{
				// Adds one printer element under this installedPrinters element and returns a
				// printerType over it.
				return new norviRix.printerType(owner.CreateElement(info));
			}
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
			public void Remove()
			{
				owner.RemoveElement(info);
			}
			public void RemoveAt(int index)
			{
				owner.RemoveElementAt(info, index);
			}

			/// <summary>
			/// The lookup starts from owner.Node, so each installedPrinters element enumerates only
			/// its own printers, not every printer in the document.
			/// </summary>
			public System.Collections.IEnumerator GetEnumerator()
			{
			    return new norviRix.printerType.Enumerator(Altova.Xml.XmlTreeOperations.GetElements(owner.Node, info).GetEnumerator());
			}
			public Altova.Xml.Meta.Element Info
			{
				get
				{
					return new Altova.Xml.Meta.Element(info);
				}
			}
		} // printer

	}

}
namespace norviRix
{
	/// <summary>
	/// Base of the generated Enumerator classes: steps through the matching child nodes, and each
	/// subclass wraps the current node in its own type.
	/// </summary>
	public abstract class EnumeratorBase : System.Collections.IEnumerator
	{
		/// <summary>
		/// The runtime's enumerator over the matching nodes; every IEnumerator call is forwarded to
		/// it.
		/// </summary>
		System.Collections.IEnumerator inner;

		protected EnumeratorBase(System.Collections.IEnumerator inner)
		{
			this.inner = inner;
		}

		/// <summary>
		/// The raw node under the cursor, which each subclass wraps in its own type.
		/// </summary>
		protected object InnerCurrent
		{
			get
			{
				return inner.Current;
			}
		}

		/// <summary>
		/// Abstract so that each nested Enumerator can return its own wrapper type while the
		/// stepping logic stays here.
		/// </summary>
		public abstract object Current
		{
			get;
		}

		public bool MoveNext()
		{
			// Per IEnumerator, MoveNext must return true before Current is read. The result is the
			// inner enumerator's own, returned unchanged.
			return inner.MoveNext();
		}

		public void Reset()
		{
			// Rewinds the inner enumerator. Whether that succeeds is up to the inner enumerator,
			// since this class keeps no position of its own.
			inner.Reset();
		}
	}

}
