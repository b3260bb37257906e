// XML data binding of the printer model configuration that RipConfigParser reads and writes, in
// the generated style of 008's norviRix.cs, with only the members RipConfigParser uses; the tables
// are in PrinterModel_TypeInfo.cs and the runtime is the Altova stand-in (stubs/Altova).
// XML names are the member names; a member whose name ends in "2" (value2, default2, type2) is the
// XML name without the "2". Elements are unqualified. The shape:
//
// <printer>
//   <model name="Norvi CX1 Card Printer">
//     <properties>
//       <category name="Card">
//         <prop name="InputHopper">
//           <value type="xs_string" default_value="FirstAvailable">FirstAvailable</value>
//           <valid_values><value>FirstAvailable</value><value>...</value></valid_values>
//         </prop>
//         <prop name="Width"><value type="xs_int" min="..." max="..." default_value="...">...</value></prop>
//       </category>
//     </properties>
//     <media>
//       <ribbon_types>
//         <ribbon name="YMCKO" device_id="1" part_number="..." oem_part_number="..." grade="...">
//           <panel color="Yellow" device_id="1" composition="DyeSub" />
//           <panel color="Black" device_id="4" composition="Resin"><option>Split</option></panel>
//         </ribbon>
//       </ribbon_types>
//       <card_sizes>
//         <size name="CR-80">
//           <page_area width="85600" length="53980" />
//           <imageable_area left="0" top="0" right="85600" bottom="53980" />
//         </size>
//       </card_sizes>
//       <film_types>
//         <film name="Clear" device_id="1"><default desc="..." name="Temperature" value="..." /></film>
//       </film_types>
//       <card_types>
//         <card name="..."><default desc="Flattener" name="DwellTime" value="..." /></card>
//       </card_types>
//     </media>
//   </model>
// </printer>
//
// value@type is one of xs_string, xs_bool, xs_double, xs_int, xs_unsignedInt; min, max and
// default_value are optional, and so are properties, media, each list under media and valid_values.
// page_area and imageable_area hold integers (microns); every other attribute is a string. A
// film's default@desc names a card type, a card's names a category (Flattener, ImageTransfer).

namespace PrinterModel
{
	public partial class PrinterModel2 : Altova.Xml.TypeBase
	{
		/// <summary>
		/// Accessor for the document's root printer element. Like every member field in these
		/// classes, it reads the XML each time it is used and caches nothing.
		/// </summary>
		public PrinterModel2.MemberElement_printer printer;
		/// <summary>
		/// The node must be the XmlDocument itself, because SaveToString casts Node to XmlDocument
		/// and the printer lookup starts from this node.
		/// </summary>
		public PrinterModel2(System.Xml.XmlNode init) : base(init) {
			instantiateMembers();
		}
		/// <summary>
		/// Binds each member field to its entry in PrinterModel_TypeInfo.binder.Members. The
		/// constructor calls it, so the fields are ready before any caller receives the object.
		/// </summary>
		void instantiateMembers() {
			printer = new PrinterModel2.MemberElement_printer(this, PrinterModel_TypeInfo.binder.Members[PrinterModel_TypeInfo._altova_mi_altova_PrinterModel2_altova_printer]);
		}
		/// <summary>
		/// Parses a whole configuration document; malformed XML throws.
		/// </summary>
		public static PrinterModel2 LoadFromString(string xml)
		{
			// The returned object and every wrapper reached from it read this one tree. A typical
			// path is LoadFromString(xml).printer.First.model.First.properties.First, with an
			// Exists check at each optional level.
			return new PrinterModel2(Altova.Xml.XmlTreeOperations.LoadXml(xml));
		}
		/// <summary>
		/// The whole document as text, without an XML declaration, indented when prettyPrint is set.
		/// </summary>
		public string SaveToString(bool prettyPrint)
		{
			// Text written through stringType.Value goes into the same nodes, so it shows in the
			// saved string. The cast throws InvalidCastException if this object wraps a node other
			// than a document.
			return Altova.Xml.XmlTreeOperations.SaveXml((System.Xml.XmlDocument)Node, prettyPrint);
		}
		/// <summary>
		/// Collection-style view of the printer children. First, Exists and enumeration each query
		/// the owner's node afresh, so the view follows later changes to the tree.
		/// </summary>
		public class MemberElement_printer : System.Collections.IEnumerable
		{
			Altova.Xml.TypeBase owner;
			Altova.TypeInfo.MemberInfo info;
			/// <summary>
			/// owner supplies the node to search and info selects which child to match. Both are
			/// fixed for the accessor's lifetime, and no XML is touched until a member is read.
			/// </summary>
			public MemberElement_printer(Altova.Xml.TypeBase owner, Altova.TypeInfo.MemberInfo info)
			{
				this.owner = owner;
				this.info = info;
			}

			/// <summary>
			/// Wraps the first matching child without testing that one exists. When the element may
			/// be missing, check Exists first, because this getter adds no guard of its own.
			/// </summary>
			public PrinterModel.printerType First
			{
				get
				{
					return new PrinterModel.printerType(owner.GetElementFirst(info));
				}
			}
			/// <summary>
			/// Zero matching children gives false, and one or more gives true.
			/// </summary>
			public bool Exists
			{
				get
				{
					return owner.CountElement(info) > 0;
				}
			}

			/// <summary>
			/// A foreach over this yields printerType objects, because the raw node enumerator from
			/// GetElements is wrapped in the typed Enumerator.
			/// </summary>
			public System.Collections.IEnumerator GetEnumerator()
			{
			    return new PrinterModel.printerType.Enumerator(Altova.Xml.XmlTreeOperations.GetElements(owner.Node, info).GetEnumerator());
			}
		} // printer

	}

}
namespace PrinterModel
{
	public partial class printerType : Altova.Xml.TypeBase
	{
		/// <summary>
		/// Accessor for the model children of this printer element. It is used mainly through
		/// First, since the shape has one model per printer.
		/// </summary>
		public printerType.MemberElement_model model;
		/// <summary>
		/// Takes the printer element node. MemberElement_printer.First and Enumerator.Current both
		/// build instances this way.
		/// </summary>
		public printerType(System.Xml.XmlNode init) : base(init) {
			instantiateMembers();
		}
		void instantiateMembers() {
			model = new printerType.MemberElement_model(this, PrinterModel_TypeInfo.binder.Members[PrinterModel_TypeInfo._altova_mi_altova_printerType_altova_model]);
		}
		/// <summary>
		/// Turns each node from the inner enumerator into a new printerType. Two reads of Current
		/// therefore give distinct objects over the same node.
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
					return new printerType((System.Xml.XmlNode)InnerCurrent);
				}
			}
		} // Enumerator

		public class MemberElement_model : System.Collections.IEnumerable
		{
			Altova.Xml.TypeBase owner;
			Altova.TypeInfo.MemberInfo info;
			public MemberElement_model(Altova.Xml.TypeBase owner, Altova.TypeInfo.MemberInfo info)
			{
				this.owner = owner;
				this.info = info;
			}

			/// <summary>
			/// A new modelType, with its member fields rebound, is built on each read of First.
			/// Holding the result in a local avoids that work in loops.
			/// </summary>
			public PrinterModel.modelType First
			{
				get
				{
					return new PrinterModel.modelType(owner.GetElementFirst(info));
				}
			}
			public bool Exists
			{
				get
				{
					// Counts model children under the printer node owned by this accessor, not
					// under the document.
					return owner.CountElement(info) > 0;
				}
			}

			/// <summary>
			/// Yields one modelType for each node that GetElements returns for this printer.
			/// </summary>
			public System.Collections.IEnumerator GetEnumerator()
			{
			    return new PrinterModel.modelType.Enumerator(Altova.Xml.XmlTreeOperations.GetElements(owner.Node, info).GetEnumerator());
			}
		} // model

	}

}
namespace PrinterModel
{
	public partial class modelType : Altova.Xml.TypeBase
	{
		/// <summary>
		/// The model's name attribute, read as a string.
		/// </summary>
		public modelType.MemberAttribute_name name;
		/// <summary>
		/// properties and media are optional, so test Exists on each before reading First.
		/// </summary>
		public modelType.MemberElement_properties properties;
		public modelType.MemberElement_media media;
		public modelType(System.Xml.XmlNode init) : base(init) {
			instantiateMembers();
		}
		/// <summary>
		/// The order of these three bindings has no effect, because each accessor constructor only
		/// stores owner and info.
		/// </summary>
		void instantiateMembers() {
			name = new modelType.MemberAttribute_name(this, PrinterModel_TypeInfo.binder.Members[PrinterModel_TypeInfo._altova_mi_altova_modelType_altova_name]);
			properties = new modelType.MemberElement_properties(this, PrinterModel_TypeInfo.binder.Members[PrinterModel_TypeInfo._altova_mi_altova_modelType_altova_properties]);
			media = new modelType.MemberElement_media(this, PrinterModel_TypeInfo.binder.Members[PrinterModel_TypeInfo._altova_mi_altova_modelType_altova_media]);
		}
		/// <summary>
		/// Lets the model accessor be enumerated as typed modelType objects rather than raw XmlNode
		/// values.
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
					return new modelType((System.Xml.XmlNode)InnerCurrent);
				}
			}
		} // Enumerator

		/// <summary>
		/// Holds no value itself and reads the attribute from owner.Node each time Value is used,
		/// so it reflects the current tree.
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
				    // FindAttribute locates the attribute on the owner's node and CastToString
				    // converts it. CastToString decides what a missing attribute yields, so test
				    // Exists() first when the attribute may be absent.
				    return Altova.Xml.XmlTreeOperations.CastToString(Altova.Xml.XmlTreeOperations.FindAttribute(owner.Node, info), info);
				}
			}
			/// <summary>
			/// Exists() is a method here, while element accessors expose Exists as a property. It
			/// uses GetAttribute rather than FindAttribute and is true when that returns a non-null
			/// node.
			/// </summary>
			public bool Exists()
			{
				return owner.GetAttribute(info) != null;
			}
		} // name

		public class MemberElement_properties : System.Collections.IEnumerable
		{
			Altova.Xml.TypeBase owner;
			Altova.TypeInfo.MemberInfo info;
			public MemberElement_properties(Altova.Xml.TypeBase owner, Altova.TypeInfo.MemberInfo info)
			{
				this.owner = owner;
				this.info = info;
			}

			/// <summary>
			/// Returns a propertiesType over the first properties child. Any later properties
			/// elements can be reached only by enumerating.
			/// </summary>
			public PrinterModel.propertiesType First
			{
				get
				{
					return new PrinterModel.propertiesType(owner.GetElementFirst(info));
				}
			}
			public bool Exists
			{
				get
				{
					// False for a model written without a properties block. In that case the model
					// defines no settings.
					return owner.CountElement(info) > 0;
				}
			}

			public System.Collections.IEnumerator GetEnumerator()
			{
			    // Yields one propertiesType for each properties child node.
			    return new PrinterModel.propertiesType.Enumerator(Altova.Xml.XmlTreeOperations.GetElements(owner.Node, info).GetEnumerator());
			}
		} // properties

		public class MemberElement_media : System.Collections.IEnumerable
		{
			Altova.Xml.TypeBase owner;
			Altova.TypeInfo.MemberInfo info;
			public MemberElement_media(Altova.Xml.TypeBase owner, Altova.TypeInfo.MemberInfo info)
			{
				this.owner = owner;
				this.info = info;
			}

			public PrinterModel.mediaType First
			{
				get
				{
					// Wraps the first media child. Guard with Exists, because media is optional
					// under the model.
					return new PrinterModel.mediaType(owner.GetElementFirst(info));
				}
			}
			public bool Exists
			{
				get
				{
					return owner.CountElement(info) > 0;
				}
			}

			public System.Collections.IEnumerator GetEnumerator()
			{
			    // Yields one mediaType for each media child node.
			    return new PrinterModel.mediaType.Enumerator(Altova.Xml.XmlTreeOperations.GetElements(owner.Node, info).GetEnumerator());
			}
		} // media

	}

}
namespace PrinterModel
{
	public partial class propertiesType : Altova.Xml.TypeBase
	{
		/// <summary>
		/// Categories group the prop elements, so finding a property by name means walking every
		/// category and then its props.
		/// </summary>
		public propertiesType.MemberElement_category category;
		public propertiesType(System.Xml.XmlNode init) : base(init) {
			instantiateMembers();
		}
		void instantiateMembers() {
			// Binds the single category accessor. propertiesType has no attributes.
			category = new propertiesType.MemberElement_category(this, PrinterModel_TypeInfo.binder.Members[PrinterModel_TypeInfo._altova_mi_altova_propertiesType_altova_category]);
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
					// Each enumerated properties element becomes its own propertiesType, built
					// around that node.
					return new propertiesType((System.Xml.XmlNode)InnerCurrent);
				}
			}
		} // Enumerator

		public class MemberElement_category : System.Collections.IEnumerable
		{
			Altova.Xml.TypeBase owner;
			Altova.TypeInfo.MemberInfo info;
			public MemberElement_category(Altova.Xml.TypeBase owner, Altova.TypeInfo.MemberInfo info)
			{
				this.owner = owner;
				this.info = info;
			}

			public PrinterModel.categoryType First
			{
				get
				{
					// Only the first category. Use enumeration when a property may live in any
					// category.
					return new PrinterModel.categoryType(owner.GetElementFirst(info));
				}
			}
			public bool Exists
			{
				get
				{
					return owner.CountElement(info) > 0;
				}
			}

			public System.Collections.IEnumerator GetEnumerator()
			{
			    // Yields categoryType objects, one for each category node under this properties
			    // element.
			    return new PrinterModel.categoryType.Enumerator(Altova.Xml.XmlTreeOperations.GetElements(owner.Node, info).GetEnumerator());
			}
		} // category

	}

}
namespace PrinterModel
{
	public partial class categoryType : Altova.Xml.TypeBase
	{
		/// <summary>
		/// Category label such as Card. Categories are told apart by this attribute, not by element
		/// name.
		/// </summary>
		public categoryType.MemberAttribute_name name;
		/// <summary>
		/// The settings in this category; each prop is a name paired with a value element.
		/// </summary>
		public categoryType.MemberElement_prop prop;
		public categoryType(System.Xml.XmlNode init) : base(init) {
			instantiateMembers();
		}
		void instantiateMembers() {
			// Binds the name attribute and the prop list to their binder entries for categoryType.
			name = new categoryType.MemberAttribute_name(this, PrinterModel_TypeInfo.binder.Members[PrinterModel_TypeInfo._altova_mi_altova_categoryType_altova_name]);
			prop = new categoryType.MemberElement_prop(this, PrinterModel_TypeInfo.binder.Members[PrinterModel_TypeInfo._altova_mi_altova_categoryType_altova_prop]);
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
					return new categoryType((System.Xml.XmlNode)InnerCurrent);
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
				    // Reads the category's name attribute on each call. Compare it with a category
				    // label when only one category is wanted.
				    return Altova.Xml.XmlTreeOperations.CastToString(Altova.Xml.XmlTreeOperations.FindAttribute(owner.Node, info), info);
				}
			}
			public bool Exists()
			{
				return owner.GetAttribute(info) != null;
			}
		} // name

		public class MemberElement_prop : System.Collections.IEnumerable
		{
			Altova.Xml.TypeBase owner;
			Altova.TypeInfo.MemberInfo info;
			public MemberElement_prop(Altova.Xml.TypeBase owner, Altova.TypeInfo.MemberInfo info)
			{
				this.owner = owner;
				this.info = info;
			}

			public PrinterModel.propType First
			{
				get
				{
					// The first prop in document text only. Looking up a named setting needs
					// enumeration with a name comparison.
					return new PrinterModel.propType(owner.GetElementFirst(info));
				}
			}
			public bool Exists
			{
				get
				{
					return owner.CountElement(info) > 0;
				}
			}

			public System.Collections.IEnumerator GetEnumerator()
			{
			    // Yields propType objects. Read name.Value on each to find a setting, for example
			    // InputHopper.
			    return new PrinterModel.propType.Enumerator(Altova.Xml.XmlTreeOperations.GetElements(owner.Node, info).GetEnumerator());
			}
		} // prop

	}

}
namespace PrinterModel
{
	public partial class propType : Altova.Xml.TypeBase
	{
		/// <summary>
		/// The setting's identifier, such as InputHopper. It ties the value below to a property
		/// name.
		/// </summary>
		public propType.MemberAttribute_name name;
		/// <summary>
		/// Binds the prop's current value element. Its text is the setting, and its attributes
		/// carry the type, bounds and default.
		/// </summary>
		public propType.MemberElement_value2 value2;
		/// <summary>
		/// The optional list of allowed values. When its Exists is false there is no list to check
		/// a value against.
		/// </summary>
		public propType.MemberElement_valid_values valid_values;
		public propType(System.Xml.XmlNode init) : base(init) {
			instantiateMembers();
		}
		void instantiateMembers() {
			// Binds name, value2 and valid_values in turn. Each accessor only stores owner and
			// info, so the order does not matter.
			name = new propType.MemberAttribute_name(this, PrinterModel_TypeInfo.binder.Members[PrinterModel_TypeInfo._altova_mi_altova_propType_altova_name]);
			value2 = new propType.MemberElement_value2(this, PrinterModel_TypeInfo.binder.Members[PrinterModel_TypeInfo._altova_mi_altova_propType_altova_value2]);
			valid_values = new propType.MemberElement_valid_values(this, PrinterModel_TypeInfo.binder.Members[PrinterModel_TypeInfo._altova_mi_altova_propType_altova_valid_values]);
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
					return new propType((System.Xml.XmlNode)InnerCurrent);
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
			}
			public bool Exists()
			{
				return owner.GetAttribute(info) != null;
			}
		} // name

		public class MemberElement_value2 : System.Collections.IEnumerable
		{
			Altova.Xml.TypeBase owner;
			Altova.TypeInfo.MemberInfo info;
			public MemberElement_value2(Altova.Xml.TypeBase owner, Altova.TypeInfo.MemberInfo info)
			{
				this.owner = owner;
				this.info = info;
			}

			public PrinterModel.valueType First
			{
				get
				{
					// The usual read path is prop.value2.First.Value, which gives the element
					// text, for example FirstAvailable.
					return new PrinterModel.valueType(owner.GetElementFirst(info));
				}
			}
			public bool Exists
			{
				get
				{
					// False for a prop written without a value element, in which case value2.First
					// has nothing to wrap.
					return owner.CountElement(info) > 0;
				}
			}

			public System.Collections.IEnumerator GetEnumerator()
			{
			    return new PrinterModel.valueType.Enumerator(Altova.Xml.XmlTreeOperations.GetElements(owner.Node, info).GetEnumerator());
			}
		} // value2

		public class MemberElement_valid_values : System.Collections.IEnumerable
		{
			Altova.Xml.TypeBase owner;
			Altova.TypeInfo.MemberInfo info;
			public MemberElement_valid_values(Altova.Xml.TypeBase owner, Altova.TypeInfo.MemberInfo info)
			{
				this.owner = owner;
				this.info = info;
			}

			public PrinterModel.valid_valuesType First
			{
				get
				{
					// Wraps the first valid_values block. Its value2 members hold the individual
					// choices.
					return new PrinterModel.valid_valuesType(owner.GetElementFirst(info));
				}
			}
			public bool Exists
			{
				get
				{
					return owner.CountElement(info) > 0;
				}
			}

			public System.Collections.IEnumerator GetEnumerator()
			{
			    // Yields one valid_valuesType for each valid_values block under this prop.
			    return new PrinterModel.valid_valuesType.Enumerator(Altova.Xml.XmlTreeOperations.GetElements(owner.Node, info).GetEnumerator());
			}
		} // valid_values

	}

}
namespace PrinterModel
{
	public partial class valueType : PrinterModel.xs.stringType
	{
		/// <summary>
		/// Holds the value@type text, such as xs_int. Callers decide from it how to parse Value,
		/// min and max.
		/// </summary>
		public valueType.MemberAttribute_type2 type2;
		/// <summary>
		/// min and max come back as strings even for numeric types. An xs_int prop with min "1" and
		/// max "10" needs parsing before comparing, and either may be absent.
		/// </summary>
		public valueType.MemberAttribute_min min;
		public valueType.MemberAttribute_max max;
		/// <summary>
		/// The default attribute text, kept apart from the element's own text, which is the current
		/// value read through the inherited Value.
		/// </summary>
		public valueType.MemberAttribute_default_value default_value;
		/// <summary>
		/// The stringType constructor runs first and calls its own private instantiateMembers. This
		/// constructor then calls the one here to bind the four attributes.
		/// </summary>
		public valueType(System.Xml.XmlNode init) : base(init) {
			instantiateMembers();
		}
		void instantiateMembers() {
			// Binds the four attributes of a value element to their binder entries.
			type2 = new valueType.MemberAttribute_type2(this, PrinterModel_TypeInfo.binder.Members[PrinterModel_TypeInfo._altova_mi_altova_valueType_altova_type2]);
			min = new valueType.MemberAttribute_min(this, PrinterModel_TypeInfo.binder.Members[PrinterModel_TypeInfo._altova_mi_altova_valueType_altova_min]);
			max = new valueType.MemberAttribute_max(this, PrinterModel_TypeInfo.binder.Members[PrinterModel_TypeInfo._altova_mi_altova_valueType_altova_max]);
			default_value = new valueType.MemberAttribute_default_value(this, PrinterModel_TypeInfo.binder.Members[PrinterModel_TypeInfo._altova_mi_altova_valueType_altova_default_value]);
		}
		/// <summary>
		/// Used by both propType.value2 and valid_valuesType.value2, so an entry from either list
		/// is the same wrapper type.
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
					return new valueType((System.Xml.XmlNode)InnerCurrent);
				}
			}
		} // Enumerator

		public class MemberAttribute_type2
		{
			Altova.Xml.TypeBase owner;
			Altova.TypeInfo.MemberInfo info;

			public MemberAttribute_type2(Altova.Xml.TypeBase owner, Altova.TypeInfo.MemberInfo info)
			{
				this.owner = owner;
				this.info = info;
			}

			public string Value
			{
				get
				{
				    // Returns the type name as text. It is not checked against the five listed
				    // types here.
				    return Altova.Xml.XmlTreeOperations.CastToString(Altova.Xml.XmlTreeOperations.FindAttribute(owner.Node, info), info);
				}
			}
			public bool Exists()
			{
				// False when a value element omits its type attribute.
				return owner.GetAttribute(info) != null;
			}
		} // type2

		public class MemberAttribute_min
		{
			Altova.Xml.TypeBase owner;
			Altova.TypeInfo.MemberInfo info;

			public MemberAttribute_min(Altova.Xml.TypeBase owner, Altova.TypeInfo.MemberInfo info)
			{
				this.owner = owner;
				this.info = info;
			}

			public string Value
			{
				get
				{
				    // The bound as written, for example "0". No numeric conversion happens here.
				    return Altova.Xml.XmlTreeOperations.CastToString(Altova.Xml.XmlTreeOperations.FindAttribute(owner.Node, info), info);
				}
			}
			public bool Exists()
			{
				// Lets callers skip the lower-bound check when min is absent.
				return owner.GetAttribute(info) != null;
			}
		} // min

		public class MemberAttribute_max
		{
			Altova.Xml.TypeBase owner;
			Altova.TypeInfo.MemberInfo info;

			public MemberAttribute_max(Altova.Xml.TypeBase owner, Altova.TypeInfo.MemberInfo info)
			{
				this.owner = owner;
				this.info = info;
			}

			public string Value
			{
				get
				{
				    // The upper bound as written. For xs_double a decimal such as "1.5" is
				    // possible, so parse according to type2.
				    return Altova.Xml.XmlTreeOperations.CastToString(Altova.Xml.XmlTreeOperations.FindAttribute(owner.Node, info), info);
				}
			}
			public bool Exists()
			{
				return owner.GetAttribute(info) != null;
			}
		} // max

		public class MemberAttribute_default_value
		{
			Altova.Xml.TypeBase owner;
			Altova.TypeInfo.MemberInfo info;

			public MemberAttribute_default_value(Altova.Xml.TypeBase owner, Altova.TypeInfo.MemberInfo info)
			{
				this.owner = owner;
				this.info = info;
			}

			public string Value
			{
				get
				{
				    // The default text, for example FirstAvailable, which can be written back
				    // through the inherited Value to restore a setting.
				    return Altova.Xml.XmlTreeOperations.CastToString(Altova.Xml.XmlTreeOperations.FindAttribute(owner.Node, info), info);
				}
			}
			public bool Exists()
			{
				return owner.GetAttribute(info) != null;
			}
		} // default_value

	}

}
namespace PrinterModel
{
	public partial class valid_valuesType : Altova.Xml.TypeBase
	{
		/// <summary>
		/// Each child value element's text is one allowed choice. Enumerate it to list them all.
		/// </summary>
		public valid_valuesType.MemberElement_value2 value2;
		public valid_valuesType(System.Xml.XmlNode init) : base(init) {
			instantiateMembers();
		}
		void instantiateMembers() {
			// Binds the list of value elements inside valid_values.
			value2 = new valid_valuesType.MemberElement_value2(this, PrinterModel_TypeInfo.binder.Members[PrinterModel_TypeInfo._altova_mi_altova_valid_valuesType_altova_value2]);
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
					return new valid_valuesType((System.Xml.XmlNode)InnerCurrent);
				}
			}
		} // Enumerator

		public class MemberElement_value2 : System.Collections.IEnumerable
		{
			Altova.Xml.TypeBase owner;
			Altova.TypeInfo.MemberInfo info;
			public MemberElement_value2(Altova.Xml.TypeBase owner, Altova.TypeInfo.MemberInfo info)
			{
				this.owner = owner;
				this.info = info;
			}

			/// <summary>
			/// Gives only the first allowed choice, which need not be the default. The default is
			/// default_value on the prop's own value element.
			/// </summary>
			public PrinterModel.valueType First
			{
				get
				{
					return new PrinterModel.valueType(owner.GetElementFirst(info));
				}
			}
			public bool Exists
			{
				get
				{
					return owner.CountElement(info) > 0;
				}
			}

			public System.Collections.IEnumerator GetEnumerator()
			{
			    // Yields valueType objects. Read Value on each to get the choice text, for example
			    // FirstAvailable.
			    return new PrinterModel.valueType.Enumerator(Altova.Xml.XmlTreeOperations.GetElements(owner.Node, info).GetEnumerator());
			}
		} // value2

	}

}
namespace PrinterModel
{
	public partial class mediaType : Altova.Xml.TypeBase
	{
		/// <summary>
		/// All four lists are optional, so each needs an Exists check before First.
		/// </summary>
		public mediaType.MemberElement_ribbon_types ribbon_types;
		public mediaType.MemberElement_card_sizes card_sizes;
		public mediaType.MemberElement_film_types film_types;
		public mediaType.MemberElement_card_types card_types;
		public mediaType(System.Xml.XmlNode init) : base(init) {
			instantiateMembers();
		}
		/// <summary>
		/// Binds ribbon, card size, film and card type lists in turn. The order does not matter
		/// because each accessor only stores owner and info.
		/// </summary>
		void instantiateMembers() {
			ribbon_types = new mediaType.MemberElement_ribbon_types(this, PrinterModel_TypeInfo.binder.Members[PrinterModel_TypeInfo._altova_mi_altova_mediaType_altova_ribbon_types]);
			card_sizes = new mediaType.MemberElement_card_sizes(this, PrinterModel_TypeInfo.binder.Members[PrinterModel_TypeInfo._altova_mi_altova_mediaType_altova_card_sizes]);
			film_types = new mediaType.MemberElement_film_types(this, PrinterModel_TypeInfo.binder.Members[PrinterModel_TypeInfo._altova_mi_altova_mediaType_altova_film_types]);
			card_types = new mediaType.MemberElement_card_types(this, PrinterModel_TypeInfo.binder.Members[PrinterModel_TypeInfo._altova_mi_altova_mediaType_altova_card_types]);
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
					return new mediaType((System.Xml.XmlNode)InnerCurrent);
				}
			}
		} // Enumerator

		public class MemberElement_ribbon_types : System.Collections.IEnumerable
		{
			Altova.Xml.TypeBase owner;
			Altova.TypeInfo.MemberInfo info;
			public MemberElement_ribbon_types(Altova.Xml.TypeBase owner, Altova.TypeInfo.MemberInfo info)
			{
				this.owner = owner;
				this.info = info;
			}

			public PrinterModel.ribbon_typesType First
			{
				get
				{
					// Wraps the first ribbon_types block. The individual ribbons are under its
					// ribbon member.
					return new PrinterModel.ribbon_typesType(owner.GetElementFirst(info));
				}
			}
			public bool Exists
			{
				get
				{
					return owner.CountElement(info) > 0;
				}
			}

			public System.Collections.IEnumerator GetEnumerator()
			{
			    // Yields one ribbon_typesType for each ribbon_types block.
			    return new PrinterModel.ribbon_typesType.Enumerator(Altova.Xml.XmlTreeOperations.GetElements(owner.Node, info).GetEnumerator());
			}
		} // ribbon_types

		public class MemberElement_card_sizes : System.Collections.IEnumerable
		{
			Altova.Xml.TypeBase owner;
			Altova.TypeInfo.MemberInfo info;
			public MemberElement_card_sizes(Altova.Xml.TypeBase owner, Altova.TypeInfo.MemberInfo info)
			{
				this.owner = owner;
				this.info = info;
			}

			public PrinterModel.card_sizesType First
			{
				get
				{
					// Wraps the first card_sizes block, whose size members each describe one card
					// format.
					return new PrinterModel.card_sizesType(owner.GetElementFirst(info));
				}
			}
			public bool Exists
			{
				get
				{
					return owner.CountElement(info) > 0;
				}
			}

			public System.Collections.IEnumerator GetEnumerator()
			{
			    // Yields one card_sizesType for each card_sizes block.
			    return new PrinterModel.card_sizesType.Enumerator(Altova.Xml.XmlTreeOperations.GetElements(owner.Node, info).GetEnumerator());
			}
		} // card_sizes

		public class MemberElement_film_types : System.Collections.IEnumerable
		{
			Altova.Xml.TypeBase owner;
			Altova.TypeInfo.MemberInfo info;
			public MemberElement_film_types(Altova.Xml.TypeBase owner, Altova.TypeInfo.MemberInfo info)
			{
				this.owner = owner;
				this.info = info;
			}

			public PrinterModel.film_typesType First
			{
				get
				{
					// Wraps the first film_types block. Guard with Exists, since a model may
					// define no films.
					return new PrinterModel.film_typesType(owner.GetElementFirst(info));
				}
			}
			public bool Exists
			{
				get
				{
					return owner.CountElement(info) > 0;
				}
			}

			public System.Collections.IEnumerator GetEnumerator()
			{
			    // Yields one film_typesType for each film_types block.
			    return new PrinterModel.film_typesType.Enumerator(Altova.Xml.XmlTreeOperations.GetElements(owner.Node, info).GetEnumerator());
			}
		} // film_types

		public class MemberElement_card_types : System.Collections.IEnumerable
		{
			Altova.Xml.TypeBase owner;
			Altova.TypeInfo.MemberInfo info;
			public MemberElement_card_types(Altova.Xml.TypeBase owner, Altova.TypeInfo.MemberInfo info)
			{
				this.owner = owner;
				this.info = info;
			}

			public PrinterModel.card_typesType First
			{
				get
				{
					// Wraps the first card_types block, whose cards hold per-card default
					// settings.
					return new PrinterModel.card_typesType(owner.GetElementFirst(info));
				}
			}
			public bool Exists
			{
				get
				{
					return owner.CountElement(info) > 0;
				}
			}

			public System.Collections.IEnumerator GetEnumerator()
			{
			    // Yields one card_typesType for each card_types block.
			    return new PrinterModel.card_typesType.Enumerator(Altova.Xml.XmlTreeOperations.GetElements(owner.Node, info).GetEnumerator());
			}
		} // card_types

	}

}
namespace PrinterModel
{
	public partial class ribbon_typesType : Altova.Xml.TypeBase
	{
		/// <summary>
		/// The ribbons this model supports. Each one lists its panels in turn.
		/// </summary>
		public ribbon_typesType.MemberElement_ribbon ribbon;
		public ribbon_typesType(System.Xml.XmlNode init) : base(init) {
			instantiateMembers();
		}
		void instantiateMembers() {
			ribbon = new ribbon_typesType.MemberElement_ribbon(this, PrinterModel_TypeInfo.binder.Members[PrinterModel_TypeInfo._altova_mi_altova_ribbon_typesType_altova_ribbon]);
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
					return new ribbon_typesType((System.Xml.XmlNode)InnerCurrent);
				}
			}
		} // Enumerator

		public class MemberElement_ribbon : System.Collections.IEnumerable
		{
			Altova.Xml.TypeBase owner;
			Altova.TypeInfo.MemberInfo info;
			public MemberElement_ribbon(Altova.Xml.TypeBase owner, Altova.TypeInfo.MemberInfo info)
			{
				this.owner = owner;
				this.info = info;
			}

			public PrinterModel.ribbonType First
			{
				get
				{
					// Only the first ribbon. Selecting a particular ribbon needs enumeration and a
					// comparison on name or device_id.
					return new PrinterModel.ribbonType(owner.GetElementFirst(info));
				}
			}
			public bool Exists
			{
				get
				{
					return owner.CountElement(info) > 0;
				}
			}

			public System.Collections.IEnumerator GetEnumerator()
			{
			    // Yields ribbonType objects. To match a numeric ribbon id, format the int and
			    // compare it with device_id.Value, for example "1".
			    return new PrinterModel.ribbonType.Enumerator(Altova.Xml.XmlTreeOperations.GetElements(owner.Node, info).GetEnumerator());
			}
		} // ribbon

	}

}
namespace PrinterModel
{
	public partial class ribbonType : Altova.Xml.TypeBase
	{
		/// <summary>
		/// Ribbon label such as YMCKO.
		/// </summary>
		public ribbonType.MemberAttribute_name name;
		/// <summary>
		/// device_id is read as a string, not a number, so parse it before any numeric comparison.
		/// </summary>
		public ribbonType.MemberAttribute_device_id device_id;
		/// <summary>
		/// Part number text. The attribute is optional on a ribbon, so check Exists() before
		/// relying on it.
		/// </summary>
		public ribbonType.MemberAttribute_part_number part_number;
		public ribbonType.MemberAttribute_oem_part_number oem_part_number;
		/// <summary>
		/// Grade text for the ribbon, a plain string with no conversion.
		/// </summary>
		public ribbonType.MemberAttribute_grade grade;
		/// <summary>
		/// The ribbon's panels, one element for each colour.
		/// </summary>
		public ribbonType.MemberElement_panel panel;
		public ribbonType(System.Xml.XmlNode init) : base(init) {
			instantiateMembers();
		}
		void instantiateMembers() {
			name = new ribbonType.MemberAttribute_name(this, PrinterModel_TypeInfo.binder.Members[PrinterModel_TypeInfo._altova_mi_altova_ribbonType_altova_name]);
			device_id = new ribbonType.MemberAttribute_device_id(this, PrinterModel_TypeInfo.binder.Members[PrinterModel_TypeInfo._altova_mi_altova_ribbonType_altova_device_id]);
			part_number = new ribbonType.MemberAttribute_part_number(this, PrinterModel_TypeInfo.binder.Members[PrinterModel_TypeInfo._altova_mi_altova_ribbonType_altova_part_number]);
			oem_part_number = new ribbonType.MemberAttribute_oem_part_number(this, PrinterModel_TypeInfo.binder.Members[PrinterModel_TypeInfo._altova_mi_altova_ribbonType_altova_oem_part_number]);
			grade = new ribbonType.MemberAttribute_grade(this, PrinterModel_TypeInfo.binder.Members[PrinterModel_TypeInfo._altova_mi_altova_ribbonType_altova_grade]);
			// Binds five attributes and the panel list for a ribbon element.
			panel = new ribbonType.MemberElement_panel(this, PrinterModel_TypeInfo.binder.Members[PrinterModel_TypeInfo._altova_mi_altova_ribbonType_altova_panel]);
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
					return new ribbonType((System.Xml.XmlNode)InnerCurrent);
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
			}
			public bool Exists()
			{
				return owner.GetAttribute(info) != null;
			}
		} // name

		public class MemberAttribute_device_id
		{
			Altova.Xml.TypeBase owner;
			Altova.TypeInfo.MemberInfo info;

			public MemberAttribute_device_id(Altova.Xml.TypeBase owner, Altova.TypeInfo.MemberInfo info)
			{
				this.owner = owner;
				this.info = info;
			}

			public string Value
			{
				get
				{
				    // Returns the id text unchanged. Leading zeros or spaces in the XML would
				    // reach a string comparison as written.
				    return Altova.Xml.XmlTreeOperations.CastToString(Altova.Xml.XmlTreeOperations.FindAttribute(owner.Node, info), info);
				}
			}
			public bool Exists()
			{
				return owner.GetAttribute(info) != null;
			}
		} // device_id

		public class MemberAttribute_part_number
		{
			Altova.Xml.TypeBase owner;
			Altova.TypeInfo.MemberInfo info;

			public MemberAttribute_part_number(Altova.Xml.TypeBase owner, Altova.TypeInfo.MemberInfo info)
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
			}
			public bool Exists()
			{
				return owner.GetAttribute(info) != null;
			}
		} // part_number

		public class MemberAttribute_oem_part_number
		{
			Altova.Xml.TypeBase owner;
			Altova.TypeInfo.MemberInfo info;

			public MemberAttribute_oem_part_number(Altova.Xml.TypeBase owner, Altova.TypeInfo.MemberInfo info)
			{
				this.owner = owner;
				this.info = info;
			}

			public string Value
			{
				get
				{
				    // Reads the OEM part number on each call, like the other string attributes.
				    return Altova.Xml.XmlTreeOperations.CastToString(Altova.Xml.XmlTreeOperations.FindAttribute(owner.Node, info), info);
				}
			}
			public bool Exists()
			{
				return owner.GetAttribute(info) != null;
			}
		} // oem_part_number

		public class MemberAttribute_grade
		{
			Altova.Xml.TypeBase owner;
			Altova.TypeInfo.MemberInfo info;

			public MemberAttribute_grade(Altova.Xml.TypeBase owner, Altova.TypeInfo.MemberInfo info)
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
			}
			public bool Exists()
			{
				return owner.GetAttribute(info) != null;
			}
		} // grade

		public class MemberElement_panel : System.Collections.IEnumerable
		{
			Altova.Xml.TypeBase owner;
			Altova.TypeInfo.MemberInfo info;
			public MemberElement_panel(Altova.Xml.TypeBase owner, Altova.TypeInfo.MemberInfo info)
			{
				this.owner = owner;
				this.info = info;
			}

			public PrinterModel.panelType First
			{
				get
				{
					// Only the first panel. Walking every panel of a ribbon needs enumeration.
					return new PrinterModel.panelType(owner.GetElementFirst(info));
				}
			}
			public bool Exists
			{
				get
				{
					return owner.CountElement(info) > 0;
				}
			}

			public System.Collections.IEnumerator GetEnumerator()
			{
			    // Yields panelType objects for this ribbon.
			    return new PrinterModel.panelType.Enumerator(Altova.Xml.XmlTreeOperations.GetElements(owner.Node, info).GetEnumerator());
			}
		} // panel

	}

}
namespace PrinterModel
{
	public partial class panelType : Altova.Xml.TypeBase
	{
		/// <summary>
		/// Panel colour such as Yellow or Black.
		/// </summary>
		public panelType.MemberAttribute_color color;
		/// <summary>
		/// Panel id as text, a separate attribute from the ribbon's own device_id.
		/// </summary>
		public panelType.MemberAttribute_device_id device_id;
		/// <summary>
		/// Composition text such as DyeSub or Resin, which tells the panels of one ribbon apart by
		/// material.
		/// </summary>
		public panelType.MemberAttribute_composition composition;
		/// <summary>
		/// Optional flags on a panel, each an element whose text is the option, for example Split.
		/// </summary>
		public panelType.MemberElement_option option;
		public panelType(System.Xml.XmlNode init) : base(init) {
			instantiateMembers();
		}
		void instantiateMembers() {
			color = new panelType.MemberAttribute_color(this, PrinterModel_TypeInfo.binder.Members[PrinterModel_TypeInfo._altova_mi_altova_panelType_altova_color]);
			device_id = new panelType.MemberAttribute_device_id(this, PrinterModel_TypeInfo.binder.Members[PrinterModel_TypeInfo._altova_mi_altova_panelType_altova_device_id]);
			composition = new panelType.MemberAttribute_composition(this, PrinterModel_TypeInfo.binder.Members[PrinterModel_TypeInfo._altova_mi_altova_panelType_altova_composition]);
			// Binds color, device_id, composition and the option list.
			option = new panelType.MemberElement_option(this, PrinterModel_TypeInfo.binder.Members[PrinterModel_TypeInfo._altova_mi_altova_panelType_altova_option]);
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
					return new panelType((System.Xml.XmlNode)InnerCurrent);
				}
			}
		} // Enumerator

		public class MemberAttribute_color
		{
			Altova.Xml.TypeBase owner;
			Altova.TypeInfo.MemberInfo info;

			public MemberAttribute_color(Altova.Xml.TypeBase owner, Altova.TypeInfo.MemberInfo info)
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
			}
			public bool Exists()
			{
				return owner.GetAttribute(info) != null;
			}
		} // color

		public class MemberAttribute_device_id
		{
			Altova.Xml.TypeBase owner;
			Altova.TypeInfo.MemberInfo info;

			public MemberAttribute_device_id(Altova.Xml.TypeBase owner, Altova.TypeInfo.MemberInfo info)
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
			}
			public bool Exists()
			{
				return owner.GetAttribute(info) != null;
			}
		} // device_id

		public class MemberAttribute_composition
		{
			Altova.Xml.TypeBase owner;
			Altova.TypeInfo.MemberInfo info;

			public MemberAttribute_composition(Altova.Xml.TypeBase owner, Altova.TypeInfo.MemberInfo info)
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
			}
			public bool Exists()
			{
				return owner.GetAttribute(info) != null;
			}
		} // composition

		public class MemberElement_option : System.Collections.IEnumerable
		{
			Altova.Xml.TypeBase owner;
			Altova.TypeInfo.MemberInfo info;
			public MemberElement_option(Altova.Xml.TypeBase owner, Altova.TypeInfo.MemberInfo info)
			{
				this.owner = owner;
				this.info = info;
			}

			public PrinterModel.optionType First
			{
				get
				{
					// Only the first option. A panel can carry several, so test for a given flag
					// by enumerating.
					return new PrinterModel.optionType(owner.GetElementFirst(info));
				}
			}
			public bool Exists
			{
				get
				{
					return owner.CountElement(info) > 0;
				}
			}

			public System.Collections.IEnumerator GetEnumerator()
			{
			    // Yields optionType objects. Compare Value on each with the flag wanted.
			    return new PrinterModel.optionType.Enumerator(Altova.Xml.XmlTreeOperations.GetElements(owner.Node, info).GetEnumerator());
			}
		} // option

	}

}
namespace PrinterModel
{
	public partial class optionType : PrinterModel.xs.stringType
	{
		/// <summary>
		/// Has no attributes. Its text, such as Split, is read through the inherited
		/// stringType.Value.
		/// </summary>
		public optionType(System.Xml.XmlNode init) : base(init) {
			instantiateMembers();
		}
		/// <summary>
		/// Empty, because the element's only data is its text, handled by stringType.
		/// </summary>
		void instantiateMembers() {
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

	}

}
namespace PrinterModel
{
	public partial class card_sizesType : Altova.Xml.TypeBase
	{
		/// <summary>
		/// The card formats this model knows, each a size element with a name and two areas.
		/// </summary>
		public card_sizesType.MemberElement_size size;
		public card_sizesType(System.Xml.XmlNode init) : base(init) {
			instantiateMembers();
		}
		void instantiateMembers() {
			size = new card_sizesType.MemberElement_size(this, PrinterModel_TypeInfo.binder.Members[PrinterModel_TypeInfo._altova_mi_altova_card_sizesType_altova_size]);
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
					return new card_sizesType((System.Xml.XmlNode)InnerCurrent);
				}
			}
		} // Enumerator

		public class MemberElement_size : System.Collections.IEnumerable
		{
			Altova.Xml.TypeBase owner;
			Altova.TypeInfo.MemberInfo info;
			public MemberElement_size(Altova.Xml.TypeBase owner, Altova.TypeInfo.MemberInfo info)
			{
				this.owner = owner;
				this.info = info;
			}

			public PrinterModel.sizeType First
			{
				get
				{
					// Only the first size. Choosing a card by name needs enumeration.
					return new PrinterModel.sizeType(owner.GetElementFirst(info));
				}
			}
			public bool Exists
			{
				get
				{
					return owner.CountElement(info) > 0;
				}
			}

			public System.Collections.IEnumerator GetEnumerator()
			{
			    // Yields sizeType objects. Compare name.Value with a card name such as CR-80.
			    return new PrinterModel.sizeType.Enumerator(Altova.Xml.XmlTreeOperations.GetElements(owner.Node, info).GetEnumerator());
			}
		} // size

	}

}
namespace PrinterModel
{
	public partial class sizeType : Altova.Xml.TypeBase
	{
		/// <summary>
		/// Card format label such as CR-80.
		/// </summary>
		public sizeType.MemberAttribute_name name;
		/// <summary>
		/// The whole card's width and length.
		/// </summary>
		public sizeType.MemberElement_page_area page_area;
		/// <summary>
		/// The part of the card that can be printed, given as four edges.
		/// </summary>
		public sizeType.MemberElement_imageable_area imageable_area;
		public sizeType(System.Xml.XmlNode init) : base(init) {
			instantiateMembers();
		}
		void instantiateMembers() {
			name = new sizeType.MemberAttribute_name(this, PrinterModel_TypeInfo.binder.Members[PrinterModel_TypeInfo._altova_mi_altova_sizeType_altova_name]);
			// Binds the name and the two area elements of a size.
			page_area = new sizeType.MemberElement_page_area(this, PrinterModel_TypeInfo.binder.Members[PrinterModel_TypeInfo._altova_mi_altova_sizeType_altova_page_area]);
			imageable_area = new sizeType.MemberElement_imageable_area(this, PrinterModel_TypeInfo.binder.Members[PrinterModel_TypeInfo._altova_mi_altova_sizeType_altova_imageable_area]);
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
					return new sizeType((System.Xml.XmlNode)InnerCurrent);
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
			}
			public bool Exists()
			{
				return owner.GetAttribute(info) != null;
			}
		} // name

		public class MemberElement_page_area : System.Collections.IEnumerable
		{
			Altova.Xml.TypeBase owner;
			Altova.TypeInfo.MemberInfo info;
			public MemberElement_page_area(Altova.Xml.TypeBase owner, Altova.TypeInfo.MemberInfo info)
			{
				this.owner = owner;
				this.info = info;
			}

			public PrinterModel.page_areaType First
			{
				get
				{
					// Wraps the first page_area. One is expected per size.
					return new PrinterModel.page_areaType(owner.GetElementFirst(info));
				}
			}
			public bool Exists
			{
				get
				{
					return owner.CountElement(info) > 0;
				}
			}

			public System.Collections.IEnumerator GetEnumerator()
			{
			    return new PrinterModel.page_areaType.Enumerator(Altova.Xml.XmlTreeOperations.GetElements(owner.Node, info).GetEnumerator());
			}
		} // page_area

		public class MemberElement_imageable_area : System.Collections.IEnumerable
		{
			Altova.Xml.TypeBase owner;
			Altova.TypeInfo.MemberInfo info;
			public MemberElement_imageable_area(Altova.Xml.TypeBase owner, Altova.TypeInfo.MemberInfo info)
			{
				this.owner = owner;
				this.info = info;
			}

			public PrinterModel.imageable_areaType First
			{
				get
				{
					// Wraps the first imageable_area of the size.
					return new PrinterModel.imageable_areaType(owner.GetElementFirst(info));
				}
			}
			public bool Exists
			{
				get
				{
					return owner.CountElement(info) > 0;
				}
			}

			public System.Collections.IEnumerator GetEnumerator()
			{
			    return new PrinterModel.imageable_areaType.Enumerator(Altova.Xml.XmlTreeOperations.GetElements(owner.Node, info).GetEnumerator());
			}
		} // imageable_area

	}

}
namespace PrinterModel
{
	public partial class page_areaType : Altova.Xml.TypeBase
	{
		/// <summary>
		/// Width in microns as an int. 85600 means 85.6 mm, so divide by 1000 to get millimetres.
		/// </summary>
		public page_areaType.MemberAttribute_width width;
		/// <summary>
		/// Length in microns. 53980 means 53.98 mm.
		/// </summary>
		public page_areaType.MemberAttribute_length length;
		public page_areaType(System.Xml.XmlNode init) : base(init) {
			instantiateMembers();
		}
		void instantiateMembers() {
			// Binds width and length, the two integer attributes of page_area.
			width = new page_areaType.MemberAttribute_width(this, PrinterModel_TypeInfo.binder.Members[PrinterModel_TypeInfo._altova_mi_altova_page_areaType_altova_width]);
			length = new page_areaType.MemberAttribute_length(this, PrinterModel_TypeInfo.binder.Members[PrinterModel_TypeInfo._altova_mi_altova_page_areaType_altova_length]);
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
					return new page_areaType((System.Xml.XmlNode)InnerCurrent);
				}
			}
		} // Enumerator

		public class MemberAttribute_width
		{
			Altova.Xml.TypeBase owner;
			Altova.TypeInfo.MemberInfo info;

			public MemberAttribute_width(Altova.Xml.TypeBase owner, Altova.TypeInfo.MemberInfo info)
			{
				this.owner = owner;
				this.info = info;
			}

			public int Value
			{
				get
				{
				    // CastToInt turns the attribute text into an int, so callers get a number
				    // without parsing.
				    return Altova.Xml.XmlTreeOperations.CastToInt(Altova.Xml.XmlTreeOperations.FindAttribute(owner.Node, info), info);
				}
			}
			public bool Exists()
			{
				return owner.GetAttribute(info) != null;
			}
		} // width

		public class MemberAttribute_length
		{
			Altova.Xml.TypeBase owner;
			Altova.TypeInfo.MemberInfo info;

			public MemberAttribute_length(Altova.Xml.TypeBase owner, Altova.TypeInfo.MemberInfo info)
			{
				this.owner = owner;
				this.info = info;
			}

			public int Value
			{
				get
				{
				    // Length as an int in microns, converted the same way as width.
				    return Altova.Xml.XmlTreeOperations.CastToInt(Altova.Xml.XmlTreeOperations.FindAttribute(owner.Node, info), info);
				}
			}
			public bool Exists()
			{
				return owner.GetAttribute(info) != null;
			}
		} // length

	}

}
namespace PrinterModel
{
	public partial class imageable_areaType : Altova.Xml.TypeBase
	{
		/// <summary>
		/// In the sample shape right and bottom equal the page width and length, so these are edge
		/// positions and the printable width is right minus left. For example, 85600 minus 0 gives
		/// 85600 microns.
		/// </summary>
		public imageable_areaType.MemberAttribute_left left;
		public imageable_areaType.MemberAttribute_top top;
		public imageable_areaType.MemberAttribute_right right;
		public imageable_areaType.MemberAttribute_bottom bottom;
		public imageable_areaType(System.Xml.XmlNode init) : base(init) {
			instantiateMembers();
		}
		void instantiateMembers() {
			// Binds the four integer edge attributes.
			left = new imageable_areaType.MemberAttribute_left(this, PrinterModel_TypeInfo.binder.Members[PrinterModel_TypeInfo._altova_mi_altova_imageable_areaType_altova_left]);
			top = new imageable_areaType.MemberAttribute_top(this, PrinterModel_TypeInfo.binder.Members[PrinterModel_TypeInfo._altova_mi_altova_imageable_areaType_altova_top]);
			right = new imageable_areaType.MemberAttribute_right(this, PrinterModel_TypeInfo.binder.Members[PrinterModel_TypeInfo._altova_mi_altova_imageable_areaType_altova_right]);
			bottom = new imageable_areaType.MemberAttribute_bottom(this, PrinterModel_TypeInfo.binder.Members[PrinterModel_TypeInfo._altova_mi_altova_imageable_areaType_altova_bottom]);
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
					return new imageable_areaType((System.Xml.XmlNode)InnerCurrent);
				}
			}
		} // Enumerator

		public class MemberAttribute_left
		{
			Altova.Xml.TypeBase owner;
			Altova.TypeInfo.MemberInfo info;

			public MemberAttribute_left(Altova.Xml.TypeBase owner, Altova.TypeInfo.MemberInfo info)
			{
				this.owner = owner;
				this.info = info;
			}

			public int Value
			{
				get
				{
				    // Left edge in microns. 0 places the printable area at the card's left side.
				    return Altova.Xml.XmlTreeOperations.CastToInt(Altova.Xml.XmlTreeOperations.FindAttribute(owner.Node, info), info);
				}
			}
			public bool Exists()
			{
				return owner.GetAttribute(info) != null;
			}
		} // left

		public class MemberAttribute_top
		{
			Altova.Xml.TypeBase owner;
			Altova.TypeInfo.MemberInfo info;

			public MemberAttribute_top(Altova.Xml.TypeBase owner, Altova.TypeInfo.MemberInfo info)
			{
				this.owner = owner;
				this.info = info;
			}

			public int Value
			{
				get
				{
				    // Top edge in microns, measured the same way as left.
				    return Altova.Xml.XmlTreeOperations.CastToInt(Altova.Xml.XmlTreeOperations.FindAttribute(owner.Node, info), info);
				}
			}
			public bool Exists()
			{
				return owner.GetAttribute(info) != null;
			}
		} // top

		public class MemberAttribute_right
		{
			Altova.Xml.TypeBase owner;
			Altova.TypeInfo.MemberInfo info;

			public MemberAttribute_right(Altova.Xml.TypeBase owner, Altova.TypeInfo.MemberInfo info)
			{
				this.owner = owner;
				this.info = info;
			}

			public int Value
			{
				get
				{
				    // Right edge in microns. Subtract left from it to get the width.
				    return Altova.Xml.XmlTreeOperations.CastToInt(Altova.Xml.XmlTreeOperations.FindAttribute(owner.Node, info), info);
				}
			}
			public bool Exists()
			{
				return owner.GetAttribute(info) != null;
			}
		} // right

		public class MemberAttribute_bottom
		{
			Altova.Xml.TypeBase owner;
			Altova.TypeInfo.MemberInfo info;

			public MemberAttribute_bottom(Altova.Xml.TypeBase owner, Altova.TypeInfo.MemberInfo info)
			{
				this.owner = owner;
				this.info = info;
			}

			public int Value
			{
				get
				{
				    // Bottom edge in microns. Subtract top from it to get the height.
				    return Altova.Xml.XmlTreeOperations.CastToInt(Altova.Xml.XmlTreeOperations.FindAttribute(owner.Node, info), info);
				}
			}
			public bool Exists()
			{
				return owner.GetAttribute(info) != null;
			}
		} // bottom

	}

}
namespace PrinterModel
{
	public partial class film_typesType : Altova.Xml.TypeBase
	{
		/// <summary>
		/// The film types this model supports, each with its own defaults.
		/// </summary>
		public film_typesType.MemberElement_film film;
		public film_typesType(System.Xml.XmlNode init) : base(init) {
			instantiateMembers();
		}
		void instantiateMembers() {
			film = new film_typesType.MemberElement_film(this, PrinterModel_TypeInfo.binder.Members[PrinterModel_TypeInfo._altova_mi_altova_film_typesType_altova_film]);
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
					return new film_typesType((System.Xml.XmlNode)InnerCurrent);
				}
			}
		} // Enumerator

		public class MemberElement_film : System.Collections.IEnumerable
		{
			Altova.Xml.TypeBase owner;
			Altova.TypeInfo.MemberInfo info;
			public MemberElement_film(Altova.Xml.TypeBase owner, Altova.TypeInfo.MemberInfo info)
			{
				this.owner = owner;
				this.info = info;
			}

			public PrinterModel.filmType First
			{
				get
				{
					// Only the first film. Picking a film by name or id needs enumeration.
					return new PrinterModel.filmType(owner.GetElementFirst(info));
				}
			}
			public bool Exists
			{
				get
				{
					return owner.CountElement(info) > 0;
				}
			}

			public System.Collections.IEnumerator GetEnumerator()
			{
			    // Yields filmType objects for this film_types block.
			    return new PrinterModel.filmType.Enumerator(Altova.Xml.XmlTreeOperations.GetElements(owner.Node, info).GetEnumerator());
			}
		} // film

	}

}
namespace PrinterModel
{
	public partial class filmType : Altova.Xml.TypeBase
	{
		/// <summary>
		/// Film label such as Clear.
		/// </summary>
		public filmType.MemberAttribute_name name;
		/// <summary>
		/// Film id as text, not converted to a number.
		/// </summary>
		public filmType.MemberAttribute_device_id device_id;
		/// <summary>
		/// The film's default settings, each a desc, name and value triple.
		/// </summary>
		public filmType.MemberElement_default2 default2;
		public filmType(System.Xml.XmlNode init) : base(init) {
			instantiateMembers();
		}
		void instantiateMembers() {
			name = new filmType.MemberAttribute_name(this, PrinterModel_TypeInfo.binder.Members[PrinterModel_TypeInfo._altova_mi_altova_filmType_altova_name]);
			device_id = new filmType.MemberAttribute_device_id(this, PrinterModel_TypeInfo.binder.Members[PrinterModel_TypeInfo._altova_mi_altova_filmType_altova_device_id]);
			// Binds name, device_id and the list of defaults.
			default2 = new filmType.MemberElement_default2(this, PrinterModel_TypeInfo.binder.Members[PrinterModel_TypeInfo._altova_mi_altova_filmType_altova_default2]);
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
					return new filmType((System.Xml.XmlNode)InnerCurrent);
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
			}
			public bool Exists()
			{
				return owner.GetAttribute(info) != null;
			}
		} // name

		public class MemberAttribute_device_id
		{
			Altova.Xml.TypeBase owner;
			Altova.TypeInfo.MemberInfo info;

			public MemberAttribute_device_id(Altova.Xml.TypeBase owner, Altova.TypeInfo.MemberInfo info)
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
			}
			public bool Exists()
			{
				return owner.GetAttribute(info) != null;
			}
		} // device_id

		public class MemberElement_default2 : System.Collections.IEnumerable
		{
			Altova.Xml.TypeBase owner;
			Altova.TypeInfo.MemberInfo info;
			public MemberElement_default2(Altova.Xml.TypeBase owner, Altova.TypeInfo.MemberInfo info)
			{
				this.owner = owner;
				this.info = info;
			}

			public PrinterModel.defaultType First
			{
				get
				{
					// Only the first default. Other settings of the film need enumeration.
					return new PrinterModel.defaultType(owner.GetElementFirst(info));
				}
			}
			public bool Exists
			{
				get
				{
					return owner.CountElement(info) > 0;
				}
			}

			public System.Collections.IEnumerator GetEnumerator()
			{
			    // Yields defaultType objects. To find a setting for one card type, match both desc
			    // and name, for example name Temperature.
			    return new PrinterModel.defaultType.Enumerator(Altova.Xml.XmlTreeOperations.GetElements(owner.Node, info).GetEnumerator());
			}
		} // default2

	}

}
namespace PrinterModel
{
	public partial class defaultType : Altova.Xml.TypeBase
	{
		/// <summary>
		/// The desc attribute, which scopes the default to a card type or category as the header
		/// describes.
		/// </summary>
		public defaultType.MemberAttribute_desc desc;
		/// <summary>
		/// The name of the setting, such as Temperature or DwellTime.
		/// </summary>
		public defaultType.MemberAttribute_name name;
		/// <summary>
		/// The default's value, kept as text even when it holds a number, so parse it before use.
		/// </summary>
		public defaultType.MemberAttribute_value2 value2;
		public defaultType(System.Xml.XmlNode init) : base(init) {
			instantiateMembers();
		}
		void instantiateMembers() {
			// Binds desc, name and value2 for a default element.
			desc = new defaultType.MemberAttribute_desc(this, PrinterModel_TypeInfo.binder.Members[PrinterModel_TypeInfo._altova_mi_altova_defaultType_altova_desc]);
			name = new defaultType.MemberAttribute_name(this, PrinterModel_TypeInfo.binder.Members[PrinterModel_TypeInfo._altova_mi_altova_defaultType_altova_name]);
			value2 = new defaultType.MemberAttribute_value2(this, PrinterModel_TypeInfo.binder.Members[PrinterModel_TypeInfo._altova_mi_altova_defaultType_altova_value2]);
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
					return new defaultType((System.Xml.XmlNode)InnerCurrent);
				}
			}
		} // Enumerator

		public class MemberAttribute_desc
		{
			Altova.Xml.TypeBase owner;
			Altova.TypeInfo.MemberInfo info;

			public MemberAttribute_desc(Altova.Xml.TypeBase owner, Altova.TypeInfo.MemberInfo info)
			{
				this.owner = owner;
				this.info = info;
			}

			public string Value
			{
				get
				{
				    // Returns desc as written. Use it as a match key together with name.
				    return Altova.Xml.XmlTreeOperations.CastToString(Altova.Xml.XmlTreeOperations.FindAttribute(owner.Node, info), info);
				}
			}
			public bool Exists()
			{
				return owner.GetAttribute(info) != null;
			}
		} // desc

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
			}
			public bool Exists()
			{
				return owner.GetAttribute(info) != null;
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
				    // Reads the value attribute as text, with no conversion.
				    return Altova.Xml.XmlTreeOperations.CastToString(Altova.Xml.XmlTreeOperations.FindAttribute(owner.Node, info), info);
				}
			}
			public bool Exists()
			{
				return owner.GetAttribute(info) != null;
			}
		} // value2

	}

}
namespace PrinterModel
{
	public partial class card_typesType : Altova.Xml.TypeBase
	{
		/// <summary>
		/// The card types this model defines, each carrying its own defaults.
		/// </summary>
		public card_typesType.MemberElement_card card;
		public card_typesType(System.Xml.XmlNode init) : base(init) {
			instantiateMembers();
		}
		void instantiateMembers() {
			card = new card_typesType.MemberElement_card(this, PrinterModel_TypeInfo.binder.Members[PrinterModel_TypeInfo._altova_mi_altova_card_typesType_altova_card]);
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
					return new card_typesType((System.Xml.XmlNode)InnerCurrent);
				}
			}
		} // Enumerator

		public class MemberElement_card : System.Collections.IEnumerable
		{
			Altova.Xml.TypeBase owner;
			Altova.TypeInfo.MemberInfo info;
			public MemberElement_card(Altova.Xml.TypeBase owner, Altova.TypeInfo.MemberInfo info)
			{
				this.owner = owner;
				this.info = info;
			}

			public PrinterModel.cardType First
			{
				get
				{
					// Only the first card type. Picking one by name needs enumeration.
					return new PrinterModel.cardType(owner.GetElementFirst(info));
				}
			}
			public bool Exists
			{
				get
				{
					return owner.CountElement(info) > 0;
				}
			}

			public System.Collections.IEnumerator GetEnumerator()
			{
			    // Yields cardType objects. Compare name.Value to select one.
			    return new PrinterModel.cardType.Enumerator(Altova.Xml.XmlTreeOperations.GetElements(owner.Node, info).GetEnumerator());
			}
		} // card

	}

}
namespace PrinterModel
{
	public partial class cardType : Altova.Xml.TypeBase
	{
		/// <summary>
		/// The card type's label, matched against a film default's desc to link the two.
		/// </summary>
		public cardType.MemberAttribute_name name;
		/// <summary>
		/// The card's defaults, for example desc Flattener with name DwellTime.
		/// </summary>
		public cardType.MemberElement_default2 default2;
		public cardType(System.Xml.XmlNode init) : base(init) {
			instantiateMembers();
		}
		void instantiateMembers() {
			name = new cardType.MemberAttribute_name(this, PrinterModel_TypeInfo.binder.Members[PrinterModel_TypeInfo._altova_mi_altova_cardType_altova_name]);
			// Binds the card name and its list of defaults.
			default2 = new cardType.MemberElement_default2(this, PrinterModel_TypeInfo.binder.Members[PrinterModel_TypeInfo._altova_mi_altova_cardType_altova_default2]);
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
					return new cardType((System.Xml.XmlNode)InnerCurrent);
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
			}
			public bool Exists()
			{
				return owner.GetAttribute(info) != null;
			}
		} // name

		public class MemberElement_default2 : System.Collections.IEnumerable
		{
			Altova.Xml.TypeBase owner;
			Altova.TypeInfo.MemberInfo info;
			public MemberElement_default2(Altova.Xml.TypeBase owner, Altova.TypeInfo.MemberInfo info)
			{
				this.owner = owner;
				this.info = info;
			}

			public PrinterModel.defaultType First
			{
				get
				{
					// Only the first default of the card. Settings from other categories need
					// enumeration.
					return new PrinterModel.defaultType(owner.GetElementFirst(info));
				}
			}
			public bool Exists
			{
				get
				{
					return owner.CountElement(info) > 0;
				}
			}

			public System.Collections.IEnumerator GetEnumerator()
			{
			    // Yields defaultType objects. The same type serves film and card defaults.
			    return new PrinterModel.defaultType.Enumerator(Altova.Xml.XmlTreeOperations.GetElements(owner.Node, info).GetEnumerator());
			}
		} // default2

	}

}
namespace PrinterModel.xs
{
	public partial class stringType : Altova.Xml.TypeBase
	{
		/// <summary>
		/// Base for elements whose data is their own text. valueType and optionType build on it.
		/// </summary>
		public stringType(System.Xml.XmlNode init) : base(init) {
			instantiateMembers();
		}
		/// <summary>
		/// Binds nothing, because the node's text is reached through Value rather than a member
		/// field.
		/// </summary>
		void instantiateMembers() {
		}
		/// <summary>
		/// The only setter in these classes. Reads and writes use the same unnamed binder entry,
		/// and the writes change the loaded document that SaveToString emits.
		/// </summary>
		public string Value
		{
			get
			{
				// The unnamed entry stands for the node's own text, not a child or attribute, so
				// CastToString is given Node itself.
				Altova.TypeInfo.MemberInfo info = PrinterModel_TypeInfo.binder.Members[PrinterModel_TypeInfo._altova_mi_xs_altova_stringType_altova_unnamed];
			    return Altova.Xml.XmlTreeOperations.CastToString(Node, info);
			}
			set
			{
				Altova.TypeInfo.MemberInfo info = PrinterModel_TypeInfo.binder.Members[PrinterModel_TypeInfo._altova_mi_xs_altova_stringType_altova_unnamed];
			    // Writes the text of this node. For example, setting a prop's value2.First.Value
			    // to FirstAvailable changes that element in the tree.
			    Altova.Xml.XmlTreeOperations.SetValue(Node, info, value);
			}
		}
		/// <summary>
		/// Yields plain stringType wrappers for enumerations over text-only elements.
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
					return new PrinterModel.xs.stringType((System.Xml.XmlNode)InnerCurrent);
				}
			}
		} // Enumerator

	}

}
namespace PrinterModel
{
	/// <summary>
	/// Base of the generated Enumerator classes: steps through the matching child nodes, and each
	/// subclass wraps the current node in its own type.
	/// </summary>
	public abstract class EnumeratorBase : System.Collections.IEnumerator
	{
		/// <summary>
		/// The node enumerator being wrapped. All movement is delegated to it, so nothing is
		/// buffered here.
		/// </summary>
		System.Collections.IEnumerator inner;

		protected EnumeratorBase(System.Collections.IEnumerator inner)
		{
			this.inner = inner;
		}

		/// <summary>
		/// The raw object under the cursor. Subclasses cast it to XmlNode, so the inner sequence
		/// must yield nodes or the cast throws.
		/// </summary>
		protected object InnerCurrent
		{
			get
			{
				return inner.Current;
			}
		}

		/// <summary>
		/// Each subclass builds a new wrapper on every read, so reading Current twice gives two
		/// objects over one node.
		/// </summary>
		public abstract object Current
		{
			get;
		}

		/// <summary>
		/// Returns false once the inner enumerator is past its last node, ending the foreach.
		/// </summary>
		public bool MoveNext()
		{
			return inner.MoveNext();
		}

		/// <summary>
		/// Passes Reset through, so it works only if the inner enumerator supports resetting.
		/// </summary>
		public void Reset()
		{
			inner.Reset();
		}
	}

}

