/*
 * Describes one XML document shape as three static tables of namespaces, types and members, linked
 * only by the integer indices held in the static readonly int fields. Every table entry is built
 * with the one shared binder, and InfoBinder returns those same three arrays through
 * Altova.TypeInfo.InfoBinderInterface. A consumer holding the binder can therefore go from a
 * namespace to its slice of types, from a type to its slice of members, and from a member to the
 * type that describes its value. Static field initializers set all of this up, and C# runs them in
 * textual order, so the index fields must come first, then binder, then the arrays.
 */
using System;

namespace PrinterModel
{
/// <summary>
/// Index tables that describe the printer model configuration's schema to the Altova runtime, laid
/// out like norviRix_TypeInfo in the status monitor: the types array is indexed by the _altova_ti_
/// constants, the members array by the _altova_mi_ constants, and each type owns the half-open
/// member range from its _altova_mif_ value up to its _altova_mil_ value. Only the XML Schema
/// built-in types the schema refers to are listed.
/// </summary>
public class PrinterModel_TypeInfo
{
/// <summary>
/// Instances carry no state of their own; every table and index lives in a static field, so the
/// tables are the same whether or not an instance exists.
/// </summary>
public PrinterModel_TypeInfo()
{
}
/// <summary>
/// Index into namespaces. Every TypeInfo entry's first argument after binder is either this value
/// or _altova_ni_xs, and that choice must agree with the namespace slice the entry sits in.
/// </summary>
public static readonly int _altova_ni = 0;
/// <summary>
/// Selects namespaces[1], the XML Schema entry, which owns the five built-in types at the end of
/// types.
/// </summary>
public static readonly int _altova_ni_xs = 1;
/// <summary>
/// Local types take types[0] to types[21]; the root element's type reuses this start index, so
/// PrinterModel must stay the first entry of types.
/// </summary>
public static readonly int _altova_tif = 0;
public static readonly int _altova_ti_altova_PrinterModel2 = _altova_tif;
/// <summary>
/// Indices 1 to 21 must follow the order of the entries in types below. _altova_til is a plain
/// literal and is not computed from the count, so inserting a type means renumbering every later
/// constant here and both xs boundaries.
/// </summary>
public static readonly int _altova_ti_altova_printerType = 1;
public static readonly int _altova_ti_altova_modelType = 2;
public static readonly int _altova_ti_altova_propertiesType = 3;
public static readonly int _altova_ti_altova_categoryType = 4;
/// <summary>
/// propType is shared by every prop member; its three members at 8, 9 and 10 are name, value2 and
/// valid_values.
/// </summary>
public static readonly int _altova_ti_altova_propType = 5;
/// <summary>
/// valueType is the target of three members: propType's value, valid_valuesType's value, and
/// indirectly every value listed under valid_values.
/// </summary>
public static readonly int _altova_ti_altova_valueType = 6;
public static readonly int _altova_ti_altova_valid_valuesType = 7;
public static readonly int _altova_ti_altova_mediaType = 8;
public static readonly int _altova_ti_altova_ribbon_typesType = 9;
public static readonly int _altova_ti_altova_ribbonType = 10;
public static readonly int _altova_ti_altova_panelType = 11;
public static readonly int _altova_ti_altova_optionType = 12;
public static readonly int _altova_ti_altova_card_sizesType = 13;
public static readonly int _altova_ti_altova_sizeType = 14;
public static readonly int _altova_ti_altova_page_areaType = 15;
public static readonly int _altova_ti_altova_imageable_areaType = 16;
public static readonly int _altova_ti_altova_film_typesType = 17;
public static readonly int _altova_ti_altova_filmType = 18;
public static readonly int _altova_ti_altova_defaultType = 19;
public static readonly int _altova_ti_altova_card_typesType = 20;
public static readonly int _altova_ti_altova_cardType = 21;
/// <summary>
/// One past the last local type, and also the first xs index, so the unnamed namespace entry covers
/// the half-open slice [0, 22).
/// </summary>
public static readonly int _altova_til = 22;
public static readonly int _altova_tif_xs = _altova_til;
/// <summary>
/// The five xs entries take indices 22 to 26 in this order: anySimpleType, anyType, int2, string2,
/// stringType. The tail of types must keep the same order.
/// </summary>
public static readonly int _altova_ti_xs_altova_anySimpleType = _altova_tif_xs;
public static readonly int _altova_ti_xs_altova_anyType = 23;
/// <summary>
/// The int2 entry is the only one with facets bounding its range, minInclusive -2147483648 and
/// maxInclusive 2147483647, which match Int32.MinValue and Int32.MaxValue. It is also the only
/// entry given IntegerFormatter.
/// </summary>
public static readonly int _altova_ti_xs_altova_int2 = 24;
/// <summary>
/// The string2 entry is the only one with WhitespaceType.Preserve, matching its own whitespace
/// facet of preserve. Almost every attribute member points here.
/// </summary>
public static readonly int _altova_ti_xs_altova_string2 = 25;
public static readonly int _altova_ti_xs_altova_stringType = 26;
/// <summary>
/// 27 equals the length of types (22 local plus 5 xs entries); the xs namespace entry's slice ends
/// here.
/// </summary>
public static readonly int _altova_til_xs = 27;
/// <summary>
/// Member ranges are chained: each type's _mif_ field is assigned the previous type's _mil_ field,
/// so the ranges are contiguous and never overlap. The root owns [0, 1), which holds only member 0,
/// printer.
/// </summary>
public static readonly int _altova_mif_altova_PrinterModel2 = 0;
public static readonly int _altova_mi_altova_PrinterModel2_altova_printer = _altova_mif_altova_PrinterModel2;
public static readonly int _altova_mil_altova_PrinterModel2 = 1;
public static readonly int _altova_mif_altova_printerType = _altova_mil_altova_PrinterModel2;
public static readonly int _altova_mi_altova_printerType_altova_model = _altova_mif_altova_printerType;
public static readonly int _altova_mil_altova_printerType = 2;
/// <summary>
/// modelType owns [2, 5): name at 2, properties at 3 and media at 4. In every type here the first
/// member index is taken from the _mif_ field and the later ones are literals.
/// </summary>
public static readonly int _altova_mif_altova_modelType = _altova_mil_altova_printerType;
public static readonly int _altova_mi_altova_modelType_altova_name = _altova_mif_altova_modelType;
public static readonly int _altova_mi_altova_modelType_altova_properties = 3;
public static readonly int _altova_mi_altova_modelType_altova_media = 4;
public static readonly int _altova_mil_altova_modelType = 5;
/// <summary>
/// propertiesType owns the single member category at 5, so its range is [5, 6).
/// </summary>
public static readonly int _altova_mif_altova_propertiesType = _altova_mil_altova_modelType;
public static readonly int _altova_mi_altova_propertiesType_altova_category = _altova_mif_altova_propertiesType;
public static readonly int _altova_mil_altova_propertiesType = 6;
/// <summary>
/// categoryType owns [6, 8): the name attribute, then prop at 7.
/// </summary>
public static readonly int _altova_mif_altova_categoryType = _altova_mil_altova_propertiesType;
public static readonly int _altova_mi_altova_categoryType_altova_name = _altova_mif_altova_categoryType;
public static readonly int _altova_mi_altova_categoryType_altova_prop = 7;
public static readonly int _altova_mil_altova_categoryType = 8;
public static readonly int _altova_mif_altova_propType = _altova_mil_altova_categoryType;
public static readonly int _altova_mi_altova_propType_altova_name = _altova_mif_altova_propType;
public static readonly int _altova_mi_altova_propType_altova_value2 = 9;
public static readonly int _altova_mi_altova_propType_altova_valid_values = 10;
public static readonly int _altova_mil_altova_propType = 11;
/// <summary>
/// valueType's range [11, 16) starts with member 11, which has an empty name in members. The
/// attributes type, min, max and default_value follow it.
/// </summary>
public static readonly int _altova_mif_altova_valueType = _altova_mil_altova_propType;
public static readonly int _altova_mi_altova_valueType_altova_unnamed = _altova_mif_altova_valueType;
public static readonly int _altova_mi_altova_valueType_altova_type2 = 12;
public static readonly int _altova_mi_altova_valueType_altova_min = 13;
public static readonly int _altova_mi_altova_valueType_altova_max = 14;
public static readonly int _altova_mi_altova_valueType_altova_default_value = 15;
public static readonly int _altova_mil_altova_valueType = 16;
public static readonly int _altova_mif_altova_valid_valuesType = _altova_mil_altova_valueType;
/// <summary>
/// The member constant value2 reappears under valid_valuesType; like propType's value2, its entry
/// in members points at valueType, so the two places share one type description.
/// </summary>
public static readonly int _altova_mi_altova_valid_valuesType_altova_value2 = _altova_mif_altova_valid_valuesType;
public static readonly int _altova_mil_altova_valid_valuesType = 17;
public static readonly int _altova_mif_altova_mediaType = _altova_mil_altova_valid_valuesType;
/// <summary>
/// mediaType owns [17, 21) with four children: ribbon_types, card_sizes, film_types and card_types,
/// each pointing at its own list type.
/// </summary>
public static readonly int _altova_mi_altova_mediaType_altova_ribbon_types = _altova_mif_altova_mediaType;
public static readonly int _altova_mi_altova_mediaType_altova_card_sizes = 18;
public static readonly int _altova_mi_altova_mediaType_altova_film_types = 19;
public static readonly int _altova_mi_altova_mediaType_altova_card_types = 20;
public static readonly int _altova_mil_altova_mediaType = 21;
public static readonly int _altova_mif_altova_ribbon_typesType = _altova_mil_altova_mediaType;
/// <summary>
/// Each list type owns a single member: ribbon_typesType [21, 22) holds ribbon, card_sizesType [33,
/// 34) holds size, film_typesType [43, 44) holds film, and card_typesType [50, 51) holds card.
/// </summary>
public static readonly int _altova_mi_altova_ribbon_typesType_altova_ribbon = _altova_mif_altova_ribbon_typesType;
public static readonly int _altova_mil_altova_ribbon_typesType = 22;
public static readonly int _altova_mif_altova_ribbonType = _altova_mil_altova_ribbon_typesType;
/// <summary>
/// ribbonType has the widest range, [22, 28): five attributes from name to grade, then panel at 27.
/// </summary>
public static readonly int _altova_mi_altova_ribbonType_altova_name = _altova_mif_altova_ribbonType;
public static readonly int _altova_mi_altova_ribbonType_altova_device_id = 23;
public static readonly int _altova_mi_altova_ribbonType_altova_part_number = 24;
public static readonly int _altova_mi_altova_ribbonType_altova_oem_part_number = 25;
public static readonly int _altova_mi_altova_ribbonType_altova_grade = 26;
public static readonly int _altova_mi_altova_ribbonType_altova_panel = 27;
public static readonly int _altova_mil_altova_ribbonType = 28;
public static readonly int _altova_mif_altova_panelType = _altova_mil_altova_ribbonType;
/// <summary>
/// panelType owns [28, 32): the color, device_id and composition attributes, then option at 31.
/// device_id also appears under ribbonType and filmType, each as a separate member index.
/// </summary>
public static readonly int _altova_mi_altova_panelType_altova_color = _altova_mif_altova_panelType;
public static readonly int _altova_mi_altova_panelType_altova_device_id = 29;
public static readonly int _altova_mi_altova_panelType_altova_composition = 30;
public static readonly int _altova_mi_altova_panelType_altova_option = 31;
public static readonly int _altova_mil_altova_panelType = 32;
public static readonly int _altova_mif_altova_optionType = _altova_mil_altova_panelType;
/// <summary>
/// optionType owns only [32, 33), a single member with an empty name. It is one of the two local
/// types whose entry in types names xs stringType and passes AnySimpleTypeFormatter.
/// </summary>
public static readonly int _altova_mi_altova_optionType_altova_unnamed = _altova_mif_altova_optionType;
public static readonly int _altova_mil_altova_optionType = 33;
public static readonly int _altova_mif_altova_card_sizesType = _altova_mil_altova_optionType;
public static readonly int _altova_mi_altova_card_sizesType_altova_size = _altova_mif_altova_card_sizesType;
public static readonly int _altova_mil_altova_card_sizesType = 34;
public static readonly int _altova_mif_altova_sizeType = _altova_mil_altova_card_sizesType;
/// <summary>
/// sizeType owns [34, 37): the name attribute, then page_area and imageable_area, two non-attribute
/// members whose last two integers in members are both 1.
/// </summary>
public static readonly int _altova_mi_altova_sizeType_altova_name = _altova_mif_altova_sizeType;
public static readonly int _altova_mi_altova_sizeType_altova_page_area = 35;
public static readonly int _altova_mi_altova_sizeType_altova_imageable_area = 36;
public static readonly int _altova_mil_altova_sizeType = 37;
public static readonly int _altova_mif_altova_page_areaType = _altova_mil_altova_sizeType;
/// <summary>
/// page_areaType owns [37, 39) and imageable_areaType owns [39, 43). All six of these members point
/// at the xs int2 entry, and they are the only members that do.
/// </summary>
public static readonly int _altova_mi_altova_page_areaType_altova_width = _altova_mif_altova_page_areaType;
public static readonly int _altova_mi_altova_page_areaType_altova_length = 38;
public static readonly int _altova_mil_altova_page_areaType = 39;
public static readonly int _altova_mif_altova_imageable_areaType = _altova_mil_altova_page_areaType;
public static readonly int _altova_mi_altova_imageable_areaType_altova_left = _altova_mif_altova_imageable_areaType;
public static readonly int _altova_mi_altova_imageable_areaType_altova_top = 40;
public static readonly int _altova_mi_altova_imageable_areaType_altova_right = 41;
public static readonly int _altova_mi_altova_imageable_areaType_altova_bottom = 42;
public static readonly int _altova_mil_altova_imageable_areaType = 43;
public static readonly int _altova_mif_altova_film_typesType = _altova_mil_altova_imageable_areaType;
public static readonly int _altova_mi_altova_film_typesType_altova_film = _altova_mif_altova_film_typesType;
public static readonly int _altova_mil_altova_film_typesType = 44;
public static readonly int _altova_mif_altova_filmType = _altova_mil_altova_film_typesType;
/// <summary>
/// filmType owns [44, 47): name, device_id, then default2 at 46.
/// </summary>
public static readonly int _altova_mi_altova_filmType_altova_name = _altova_mif_altova_filmType;
public static readonly int _altova_mi_altova_filmType_altova_device_id = 45;
/// <summary>
/// Both filmType's default2 (46) and cardType's default2 (52) point at defaultType (index 19), so
/// one description serves both parents.
/// </summary>
public static readonly int _altova_mi_altova_filmType_altova_default2 = 46;
public static readonly int _altova_mil_altova_filmType = 47;
public static readonly int _altova_mif_altova_defaultType = _altova_mil_altova_filmType;
/// <summary>
/// defaultType owns [47, 50): the desc, name and value attributes. In members its value is an xs
/// string2 attribute, unlike propType's value, which points at valueType.
/// </summary>
public static readonly int _altova_mi_altova_defaultType_altova_desc = _altova_mif_altova_defaultType;
public static readonly int _altova_mi_altova_defaultType_altova_name = 48;
public static readonly int _altova_mi_altova_defaultType_altova_value2 = 49;
public static readonly int _altova_mil_altova_defaultType = 50;
public static readonly int _altova_mif_altova_card_typesType = _altova_mil_altova_defaultType;
public static readonly int _altova_mi_altova_card_typesType_altova_card = _altova_mif_altova_card_typesType;
public static readonly int _altova_mil_altova_card_typesType = 51;
public static readonly int _altova_mif_altova_cardType = _altova_mil_altova_card_typesType;
/// <summary>
/// cardType owns [51, 53): the name attribute, then default2 at 52.
/// </summary>
public static readonly int _altova_mi_altova_cardType_altova_name = _altova_mif_altova_cardType;
public static readonly int _altova_mi_altova_cardType_altova_default2 = 52;
public static readonly int _altova_mil_altova_cardType = 53;
/// <summary>
/// The built-ins anySimpleType, anyType, int2 and string2 get empty ranges: each of their _mif_ and
/// _mil_ pairs is 53, so a loop from first to last visits nothing.
/// </summary>
public static readonly int _altova_mif_xs_altova_anySimpleType = _altova_mil_altova_cardType;
public static readonly int _altova_mil_xs_altova_anySimpleType = _altova_mif_xs_altova_anySimpleType;
public static readonly int _altova_mif_xs_altova_anyType = _altova_mil_xs_altova_anySimpleType;
public static readonly int _altova_mil_xs_altova_anyType = _altova_mif_xs_altova_anyType;
public static readonly int _altova_mif_xs_altova_int2 = _altova_mil_xs_altova_anyType;
public static readonly int _altova_mil_xs_altova_int2 = _altova_mif_xs_altova_int2;
public static readonly int _altova_mif_xs_altova_string2 = _altova_mil_xs_altova_int2;
public static readonly int _altova_mil_xs_altova_string2 = _altova_mif_xs_altova_string2;
public static readonly int _altova_mif_xs_altova_stringType = _altova_mil_xs_altova_string2;
/// <summary>
/// xs stringType is the only xs entry with a member. Its range [53, 54) holds one unnamed string2
/// member, the last entry of members.
/// </summary>
public static readonly int _altova_mi_xs_altova_stringType_altova_unnamed = _altova_mif_xs_altova_stringType;
/// <summary>
/// 54 equals the length of members, whose indices run from 0 to 53.
/// </summary>
public static readonly int _altova_mil_xs_altova_stringType = 54;
/// <summary>
/// This must stay above namespaces, types and members, because their initializers pass binder into
/// every entry. Static fields are initialized in textual order, so a binder declared after them
/// would still be null when the entries were built.
/// </summary>
public static Altova.TypeInfo.InfoBinderInterface binder = new InfoBinder();
/// <summary>
/// Gives Altova.TypeInfo access to the outer class's static arrays. The getters return the arrays
/// themselves, so binder and any other InfoBinder instance see the very same tables.
/// </summary>
public class InfoBinder : Altova.TypeInfo.InfoBinderInterface
{
/// <summary>
/// Two entries: [0] for the unnamed namespace and [1] for xs.
/// </summary>
public Altova.TypeInfo.NamespaceInfo[] Namespaces
{
get { return namespaces; }
}
/// <summary>
/// Indexed by the _altova_ti_ constants, from 0 to 26.
/// </summary>
public Altova.TypeInfo.TypeInfo[] Types
{
get { return types; }
}
/// <summary>
/// Indexed by the _altova_mi_ constants, from 0 to 53.
/// </summary>
public Altova.TypeInfo.MemberInfo[] Members
{
get { return members; }
}
/// <summary>
/// Nothing to initialize here; all data lives in static fields of the outer class.
/// </summary>
public InfoBinder() { }

} // class InfoBinder
/// <summary>
/// Each entry gives a namespace URI and prefix plus the half-open slice of types it owns. The first
/// has an empty URI and prefix and covers [0, 22); the second pairs the XML Schema namespace URI
/// with the prefix xs and covers [22, 27).
/// </summary>
public static Altova.TypeInfo.NamespaceInfo[] namespaces = new Altova.TypeInfo.NamespaceInfo[] {
new Altova.TypeInfo.NamespaceInfo( binder, 
"", "", _altova_tif, _altova_til), 
new Altova.TypeInfo.NamespaceInfo( binder, 
"http://www.w3.org/2001/XMLSchema", "xs", _altova_tif_xs, _altova_til_xs)
};
/// <summary>
/// Entries must appear in the exact order of the _altova_ti_ constants, because those indices are
/// the only way the other tables refer to a type. After the namespace index and name, each entry
/// takes another type index, its member range, an optional facet array, a whitespace setting and,
/// for some entries, a formatter. Among local types only the root has a name. Most local entries
/// name anyType next; valueType and optionType name xs stringType instead.
/// </summary>
public static Altova.TypeInfo.TypeInfo[] types = new Altova.TypeInfo.TypeInfo[] {
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni, 
"PrinterModel", 
0, _altova_mif_altova_PrinterModel2, _altova_mil_altova_PrinterModel2, null, Altova.TypeInfo.WhitespaceType.Unknown ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni, 
"", 
_altova_ti_xs_altova_anyType, _altova_mif_altova_printerType, _altova_mil_altova_printerType, null, Altova.TypeInfo.WhitespaceType.Unknown ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni, 
"", 
_altova_ti_xs_altova_anyType, _altova_mif_altova_modelType, _altova_mil_altova_modelType, null, Altova.TypeInfo.WhitespaceType.Unknown ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni, 
"", 
_altova_ti_xs_altova_anyType, _altova_mif_altova_propertiesType, _altova_mil_altova_propertiesType, null, Altova.TypeInfo.WhitespaceType.Unknown ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni, 
"", 
_altova_ti_xs_altova_anyType, _altova_mif_altova_categoryType, _altova_mil_altova_categoryType, null, Altova.TypeInfo.WhitespaceType.Unknown ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni, 
"", 
_altova_ti_xs_altova_anyType, _altova_mif_altova_propType, _altova_mil_altova_propType, null, Altova.TypeInfo.WhitespaceType.Unknown ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni, 
"", 
_altova_ti_xs_altova_stringType, _altova_mif_altova_valueType, _altova_mil_altova_valueType, null, Altova.TypeInfo.WhitespaceType.Unknown, Altova.Xml.Xs.AnySimpleTypeFormatter ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni, 
"", 
_altova_ti_xs_altova_anyType, _altova_mif_altova_valid_valuesType, _altova_mil_altova_valid_valuesType, null, Altova.TypeInfo.WhitespaceType.Unknown ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni, 
"", 
_altova_ti_xs_altova_anyType, _altova_mif_altova_mediaType, _altova_mil_altova_mediaType, null, Altova.TypeInfo.WhitespaceType.Unknown ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni, 
"", 
_altova_ti_xs_altova_anyType, _altova_mif_altova_ribbon_typesType, _altova_mil_altova_ribbon_typesType, null, Altova.TypeInfo.WhitespaceType.Unknown ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni, 
"", 
_altova_ti_xs_altova_anyType, _altova_mif_altova_ribbonType, _altova_mil_altova_ribbonType, null, Altova.TypeInfo.WhitespaceType.Unknown ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni, 
"", 
_altova_ti_xs_altova_anyType, _altova_mif_altova_panelType, _altova_mil_altova_panelType, null, Altova.TypeInfo.WhitespaceType.Unknown ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni, 
"", 
_altova_ti_xs_altova_stringType, _altova_mif_altova_optionType, _altova_mil_altova_optionType, null, Altova.TypeInfo.WhitespaceType.Unknown, Altova.Xml.Xs.AnySimpleTypeFormatter ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni, 
"", 
_altova_ti_xs_altova_anyType, _altova_mif_altova_card_sizesType, _altova_mil_altova_card_sizesType, null, Altova.TypeInfo.WhitespaceType.Unknown ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni, 
"", 
_altova_ti_xs_altova_anyType, _altova_mif_altova_sizeType, _altova_mil_altova_sizeType, null, Altova.TypeInfo.WhitespaceType.Unknown ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni, 
"", 
_altova_ti_xs_altova_anyType, _altova_mif_altova_page_areaType, _altova_mil_altova_page_areaType, null, Altova.TypeInfo.WhitespaceType.Unknown ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni, 
"", 
_altova_ti_xs_altova_anyType, _altova_mif_altova_imageable_areaType, _altova_mil_altova_imageable_areaType, null, Altova.TypeInfo.WhitespaceType.Unknown ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni, 
"", 
_altova_ti_xs_altova_anyType, _altova_mif_altova_film_typesType, _altova_mil_altova_film_typesType, null, Altova.TypeInfo.WhitespaceType.Unknown ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni, 
"", 
_altova_ti_xs_altova_anyType, _altova_mif_altova_filmType, _altova_mil_altova_filmType, null, Altova.TypeInfo.WhitespaceType.Unknown ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni, 
"", 
_altova_ti_xs_altova_anyType, _altova_mif_altova_defaultType, _altova_mil_altova_defaultType, null, Altova.TypeInfo.WhitespaceType.Unknown ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni, 
"", 
_altova_ti_xs_altova_anyType, _altova_mif_altova_card_typesType, _altova_mil_altova_card_typesType, null, Altova.TypeInfo.WhitespaceType.Unknown ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni, 
"", 
_altova_ti_xs_altova_anyType, _altova_mif_altova_cardType, _altova_mil_altova_cardType, null, Altova.TypeInfo.WhitespaceType.Unknown ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni_xs, 
"anySimpleType", 
0, _altova_mif_xs_altova_anySimpleType, _altova_mil_xs_altova_anySimpleType, null, Altova.TypeInfo.WhitespaceType.Unknown, Altova.Xml.Xs.AnySimpleTypeFormatter ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni_xs, 
"anyType", 
0, _altova_mif_xs_altova_anyType, _altova_mil_xs_altova_anyType, null, Altova.TypeInfo.WhitespaceType.Unknown, Altova.Xml.Xs.AnySimpleTypeFormatter ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni_xs, 
"int", 
0, _altova_mif_xs_altova_int2, _altova_mil_xs_altova_int2,
new Altova.TypeInfo.FacetInfo[] {
new Altova.TypeInfo.FacetInfo( null, "minInclusive", "-2147483648", 0), 
new Altova.TypeInfo.FacetInfo( null, "maxInclusive", "2147483647", 0)
}
, Altova.TypeInfo.WhitespaceType.Unknown, Altova.Xml.Xs.IntegerFormatter ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni_xs, 
"string", 
_altova_ti_xs_altova_anySimpleType, _altova_mif_xs_altova_string2, _altova_mil_xs_altova_string2,
new Altova.TypeInfo.FacetInfo[] {
new Altova.TypeInfo.FacetInfo( null, "whitespace", "preserve", 0)
}
, Altova.TypeInfo.WhitespaceType.Preserve, Altova.Xml.Xs.AnySimpleTypeFormatter ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni_xs, 
"", 
0, _altova_mif_xs_altova_stringType, _altova_mil_xs_altova_stringType, null, Altova.TypeInfo.WhitespaceType.Unknown, Altova.Xml.Xs.AnySimpleTypeFormatter )
};
/// <summary>
/// Each entry gives a namespace (empty in every entry), a local name, its owner type index, the
/// index of the type describing its value, flags, and two more integers. A member's position must
/// lie inside its owner's range; for example, members 2 to 4 name modelType as owner and fall
/// within [2, 5). The name "name" appears eight times under different owners, so lookups must be
/// scoped by owner range, not by name alone. Every IsAttribute entry points at string2 or int2, and
/// -1 appears only on entries flagged None.
/// </summary>
public static Altova.TypeInfo.MemberInfo[] members = new Altova.TypeInfo.MemberInfo[] {
new Altova.TypeInfo.MemberInfo( binder, 
"", "printer", _altova_ti_altova_PrinterModel2, _altova_ti_altova_printerType, Altova.TypeInfo.MemberFlags.None, 0, 1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "model", _altova_ti_altova_printerType, _altova_ti_altova_modelType, Altova.TypeInfo.MemberFlags.None, 0, -1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "name", _altova_ti_altova_modelType, _altova_ti_xs_altova_string2, Altova.TypeInfo.MemberFlags.IsAttribute, 1, 1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "properties", _altova_ti_altova_modelType, _altova_ti_altova_propertiesType, Altova.TypeInfo.MemberFlags.None, 0, 1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "media", _altova_ti_altova_modelType, _altova_ti_altova_mediaType, Altova.TypeInfo.MemberFlags.None, 0, 1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "category", _altova_ti_altova_propertiesType, _altova_ti_altova_categoryType, Altova.TypeInfo.MemberFlags.None, 0, -1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "name", _altova_ti_altova_categoryType, _altova_ti_xs_altova_string2, Altova.TypeInfo.MemberFlags.IsAttribute, 1, 1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "prop", _altova_ti_altova_categoryType, _altova_ti_altova_propType, Altova.TypeInfo.MemberFlags.None, 0, -1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "name", _altova_ti_altova_propType, _altova_ti_xs_altova_string2, Altova.TypeInfo.MemberFlags.IsAttribute, 1, 1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "value", _altova_ti_altova_propType, _altova_ti_altova_valueType, Altova.TypeInfo.MemberFlags.None, 1, 1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "valid_values", _altova_ti_altova_propType, _altova_ti_altova_valid_valuesType, Altova.TypeInfo.MemberFlags.None, 0, 1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "", _altova_ti_altova_valueType, _altova_ti_xs_altova_string2, Altova.TypeInfo.MemberFlags.IsAttribute, 1, 1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "type", _altova_ti_altova_valueType, _altova_ti_xs_altova_string2, Altova.TypeInfo.MemberFlags.IsAttribute, 0, 1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "min", _altova_ti_altova_valueType, _altova_ti_xs_altova_string2, Altova.TypeInfo.MemberFlags.IsAttribute, 0, 1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "max", _altova_ti_altova_valueType, _altova_ti_xs_altova_string2, Altova.TypeInfo.MemberFlags.IsAttribute, 0, 1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "default_value", _altova_ti_altova_valueType, _altova_ti_xs_altova_string2, Altova.TypeInfo.MemberFlags.IsAttribute, 0, 1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "value", _altova_ti_altova_valid_valuesType, _altova_ti_altova_valueType, Altova.TypeInfo.MemberFlags.None, 0, -1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "ribbon_types", _altova_ti_altova_mediaType, _altova_ti_altova_ribbon_typesType, Altova.TypeInfo.MemberFlags.None, 0, 1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "card_sizes", _altova_ti_altova_mediaType, _altova_ti_altova_card_sizesType, Altova.TypeInfo.MemberFlags.None, 0, 1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "film_types", _altova_ti_altova_mediaType, _altova_ti_altova_film_typesType, Altova.TypeInfo.MemberFlags.None, 0, 1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "card_types", _altova_ti_altova_mediaType, _altova_ti_altova_card_typesType, Altova.TypeInfo.MemberFlags.None, 0, 1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "ribbon", _altova_ti_altova_ribbon_typesType, _altova_ti_altova_ribbonType, Altova.TypeInfo.MemberFlags.None, 0, -1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "name", _altova_ti_altova_ribbonType, _altova_ti_xs_altova_string2, Altova.TypeInfo.MemberFlags.IsAttribute, 1, 1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "device_id", _altova_ti_altova_ribbonType, _altova_ti_xs_altova_string2, Altova.TypeInfo.MemberFlags.IsAttribute, 1, 1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "part_number", _altova_ti_altova_ribbonType, _altova_ti_xs_altova_string2, Altova.TypeInfo.MemberFlags.IsAttribute, 0, 1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "oem_part_number", _altova_ti_altova_ribbonType, _altova_ti_xs_altova_string2, Altova.TypeInfo.MemberFlags.IsAttribute, 0, 1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "grade", _altova_ti_altova_ribbonType, _altova_ti_xs_altova_string2, Altova.TypeInfo.MemberFlags.IsAttribute, 0, 1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "panel", _altova_ti_altova_ribbonType, _altova_ti_altova_panelType, Altova.TypeInfo.MemberFlags.None, 0, -1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "color", _altova_ti_altova_panelType, _altova_ti_xs_altova_string2, Altova.TypeInfo.MemberFlags.IsAttribute, 1, 1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "device_id", _altova_ti_altova_panelType, _altova_ti_xs_altova_string2, Altova.TypeInfo.MemberFlags.IsAttribute, 1, 1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "composition", _altova_ti_altova_panelType, _altova_ti_xs_altova_string2, Altova.TypeInfo.MemberFlags.IsAttribute, 1, 1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "option", _altova_ti_altova_panelType, _altova_ti_altova_optionType, Altova.TypeInfo.MemberFlags.None, 0, -1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "", _altova_ti_altova_optionType, _altova_ti_xs_altova_string2, Altova.TypeInfo.MemberFlags.IsAttribute, 1, 1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "size", _altova_ti_altova_card_sizesType, _altova_ti_altova_sizeType, Altova.TypeInfo.MemberFlags.None, 0, -1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "name", _altova_ti_altova_sizeType, _altova_ti_xs_altova_string2, Altova.TypeInfo.MemberFlags.IsAttribute, 1, 1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "page_area", _altova_ti_altova_sizeType, _altova_ti_altova_page_areaType, Altova.TypeInfo.MemberFlags.None, 1, 1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "imageable_area", _altova_ti_altova_sizeType, _altova_ti_altova_imageable_areaType, Altova.TypeInfo.MemberFlags.None, 1, 1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "width", _altova_ti_altova_page_areaType, _altova_ti_xs_altova_int2, Altova.TypeInfo.MemberFlags.IsAttribute, 1, 1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "length", _altova_ti_altova_page_areaType, _altova_ti_xs_altova_int2, Altova.TypeInfo.MemberFlags.IsAttribute, 1, 1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "left", _altova_ti_altova_imageable_areaType, _altova_ti_xs_altova_int2, Altova.TypeInfo.MemberFlags.IsAttribute, 1, 1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "top", _altova_ti_altova_imageable_areaType, _altova_ti_xs_altova_int2, Altova.TypeInfo.MemberFlags.IsAttribute, 1, 1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "right", _altova_ti_altova_imageable_areaType, _altova_ti_xs_altova_int2, Altova.TypeInfo.MemberFlags.IsAttribute, 1, 1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "bottom", _altova_ti_altova_imageable_areaType, _altova_ti_xs_altova_int2, Altova.TypeInfo.MemberFlags.IsAttribute, 1, 1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "film", _altova_ti_altova_film_typesType, _altova_ti_altova_filmType, Altova.TypeInfo.MemberFlags.None, 0, -1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "name", _altova_ti_altova_filmType, _altova_ti_xs_altova_string2, Altova.TypeInfo.MemberFlags.IsAttribute, 1, 1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "device_id", _altova_ti_altova_filmType, _altova_ti_xs_altova_string2, Altova.TypeInfo.MemberFlags.IsAttribute, 1, 1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "default", _altova_ti_altova_filmType, _altova_ti_altova_defaultType, Altova.TypeInfo.MemberFlags.None, 0, -1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "desc", _altova_ti_altova_defaultType, _altova_ti_xs_altova_string2, Altova.TypeInfo.MemberFlags.IsAttribute, 1, 1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "name", _altova_ti_altova_defaultType, _altova_ti_xs_altova_string2, Altova.TypeInfo.MemberFlags.IsAttribute, 1, 1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "value", _altova_ti_altova_defaultType, _altova_ti_xs_altova_string2, Altova.TypeInfo.MemberFlags.IsAttribute, 1, 1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "card", _altova_ti_altova_card_typesType, _altova_ti_altova_cardType, Altova.TypeInfo.MemberFlags.None, 0, -1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "name", _altova_ti_altova_cardType, _altova_ti_xs_altova_string2, Altova.TypeInfo.MemberFlags.IsAttribute, 1, 1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "default", _altova_ti_altova_cardType, _altova_ti_altova_defaultType, Altova.TypeInfo.MemberFlags.None, 0, -1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "", _altova_ti_xs_altova_stringType, _altova_ti_xs_altova_string2, Altova.TypeInfo.MemberFlags.IsAttribute, 1, 1)
};
} // class PrinterModel_TypeInfo
} // namespace PrinterModel
