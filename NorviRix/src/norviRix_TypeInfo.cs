/*
 * Describes an XML vocabulary to the Altova.TypeInfo runtime as three static tables that refer to
 * each other only by integer position: namespaces, types and members. Each namespace entry names a
 * half-open slice of the types array. Each type entry names its namespace, its base type and a
 * half-open slice of the members array, and each member entry names the type that owns it and the
 * type of its value. The readonly int fields hold those positions, and one shared InfoBinder
 * instance hands the three arrays to the runtime. Since every link is a bare index, the fields and
 * the order of the array entries must always change together.
 */
using System;

namespace norviRix
{
/// <summary>
/// All state is static; the empty constructor adds nothing, so every table and index is reached
/// through the class itself rather than through an instance.
/// </summary>
public class norviRix_TypeInfo
{
public norviRix_TypeInfo()
{
}
/// <summary>
/// _altova_ni and _altova_ni_xs are positions in the namespaces array. Entry 0 is the namespace
/// with the empty URI that holds the local types, and entry 1 is the XML Schema namespace. Every
/// TypeInfo entry passes one of the two as its second argument, so reordering the namespaces array
/// means swapping these values as well.
/// </summary>
public static readonly int _altova_ni = 0;
public static readonly int _altova_ni_xs = 1;
/// <summary>
/// _altova_tif and _altova_til bound the local namespace's slice of the types array as a half-open
/// range: first index 0, end 12, so indices 0 through 11 are the twelve local entries. The first
/// namespace entry receives this pair.
/// </summary>
public static readonly int _altova_tif = 0;
/// <summary>
/// The root element's type shares index 0 with the namespace start. The types array therefore has
/// to begin with the "norviRix" entry.
/// </summary>
public static readonly int _altova_ti_altova_norviRix2 = _altova_tif;
/// <summary>
/// Indices 1 to 11 must match the order of the local entries in the types array one for one,
/// because the array has no keys. Inserting a type in the middle shifts every later index,
/// including all of the xs ones: a new local type placed after levelType would turn _altova_til
/// into 13 and move ENTITIES from 12 to 13.
/// </summary>
public static readonly int _altova_ti_altova_norviRixType = 1;
/// <summary>
/// applicationType through optionType3 all name anyType (24) as their base and pass no facets and
/// no formatter. There are three separate option entries, at 3, 5 and 8, and the option member of
/// application, printerModel and printer each points at a different one. Each of the three has its
/// own name and value attributes.
/// </summary>
public static readonly int _altova_ti_altova_applicationType = 2;
public static readonly int _altova_ti_altova_optionType = 3;
/// <summary>
/// printerModelType is the richest local type. Its members are a name attribute, repeated option
/// children typed optionType2, at most one installedPrinters child and repeated deviceEvent
/// children.
/// </summary>
public static readonly int _altova_ti_altova_printerModelType = 4;
public static readonly int _altova_ti_altova_optionType2 = 5;
public static readonly int _altova_ti_altova_installedPrintersType = 6;
/// <summary>
/// printerType's name attribute is typed xs:anySimpleType (23), while every other name attribute in
/// the members table uses xs:string (51).
/// </summary>
public static readonly int _altova_ti_altova_printerType = 7;
public static readonly int _altova_ti_altova_optionType3 = 8;
/// <summary>
/// Entry 9 is the only local type whose base is the xs stringType entry (58) rather than anyType
/// (24). It owns five members: one with an empty local name typed xs:string, plus the deviceID,
/// stringID, category and level attributes.
/// </summary>
public static readonly int _altova_ti_altova_deviceEventType = 9;
/// <summary>
/// Entries 10 and 11 restrict xs:string (51) with enumeration facets and own no members. They are
/// the value types of deviceEvent's category and level attributes, so those two attributes accept
/// only the listed words.
/// </summary>
public static readonly int _altova_ti_altova_categoryType = 10;
public static readonly int _altova_ti_altova_levelType = 11;
/// <summary>
/// _altova_til is the exclusive end of the local range, and it is reused as the first xs index. The
/// two namespace slices therefore sit next to each other with no gap: 0..11 is local and 12..58 is
/// xs.
/// </summary>
public static readonly int _altova_til = 12;
public static readonly int _altova_tif_xs = _altova_til;
/// <summary>
/// Each xs value must equal the position of the matching entry in the types array. The entries from
/// ENTITIES to unsignedShort follow ordinal name order, with upper-case names first, and stringType
/// comes after them at 58.
/// </summary>
public static readonly int _altova_ti_xs_altova_ENTITIES = _altova_tif_xs;
public static readonly int _altova_ti_xs_altova_ENTITY = 13;
public static readonly int _altova_ti_xs_altova_ID = 14;
public static readonly int _altova_ti_xs_altova_IDREF = 15;
/// <summary>
/// ENTITIES, IDREFS and NMTOKENS name anySimpleType directly as their base. Each carries a
/// whitespace collapse facet and a minLength facet of 1. That minLength facet is the only FacetInfo
/// in the table whose last argument is 1 rather than 0.
/// </summary>
public static readonly int _altova_ti_xs_altova_IDREFS = 16;
/// <summary>
/// NCName is Name (21) narrowed by a pattern that removes the colon from both the start-character
/// class and the name-character class. ID, IDREF and ENTITY all name NCName (17) as their base.
/// </summary>
public static readonly int _altova_ti_xs_altova_NCName = 17;
public static readonly int _altova_ti_xs_altova_NMTOKEN = 18;
public static readonly int _altova_ti_xs_altova_NMTOKENS = 19;
public static readonly int _altova_ti_xs_altova_NOTATION = 20;
public static readonly int _altova_ti_xs_altova_Name = 21;
public static readonly int _altova_ti_xs_altova_QName = 22;
/// <summary>
/// anySimpleType (23) and anyType (24) are the roots that most entries point back to. Every local
/// complex type except deviceEventType derives from 24, and the xs primitives such as boolean, date
/// and hexBinary derive from 23. Both of these entries pass the literal 0 as their own base index.
/// </summary>
public static readonly int _altova_ti_xs_altova_anySimpleType = 23;
public static readonly int _altova_ti_xs_altova_anyType = 24;
public static readonly int _altova_ti_xs_altova_anyURI = 25;
public static readonly int _altova_ti_xs_altova_base64Binary = 26;
public static readonly int _altova_ti_xs_altova_boolean = 27;
/// <summary>
/// byte (28) names short (50) as its base, short names int (41), int names long (44), long names
/// integer (42), and integer names decimal (31). Each step adds a tighter minInclusive/maxInclusive
/// pair, from -128..127 for byte up to the 64-bit bounds for long.
/// </summary>
public static readonly int _altova_ti_xs_altova_byte2 = 28;
public static readonly int _altova_ti_xs_altova_date = 29;
public static readonly int _altova_ti_xs_altova_dateTime = 30;
/// <summary>
/// decimal and integer use DecimalFormatter. The fixed-width types byte, short, int, long and the
/// unsigned family use IntegerFormatter instead, while negativeInteger, nonNegativeInteger,
/// nonPositiveInteger and positiveInteger stay on DecimalFormatter.
/// </summary>
public static readonly int _altova_ti_xs_altova_decimal2 = 31;
/// <summary>
/// float (34) and double (32) share DoubleFormatter and differ only in name and index in this
/// table.
/// </summary>
public static readonly int _altova_ti_xs_altova_double2 = 32;
public static readonly int _altova_ti_xs_altova_duration = 33;
public static readonly int _altova_ti_xs_altova_float2 = 34;
public static readonly int _altova_ti_xs_altova_gDay = 35;
public static readonly int _altova_ti_xs_altova_gMonth = 36;
public static readonly int _altova_ti_xs_altova_gMonthDay = 37;
public static readonly int _altova_ti_xs_altova_gYear = 38;
public static readonly int _altova_ti_xs_altova_gYearMonth = 39;
public static readonly int _altova_ti_xs_altova_hexBinary = 40;
/// <summary>
/// deviceEventType's deviceID attribute takes this entry as its type. The int entry's own facets
/// bound it to -2147483648..2147483647, and it names long (44) as its base.
/// </summary>
public static readonly int _altova_ti_xs_altova_int2 = 41;
/// <summary>
/// integer narrows decimal with fractionDigits 0 and an optional-sign digits pattern. It is the
/// base of long, nonNegativeInteger and nonPositiveInteger.
/// </summary>
public static readonly int _altova_ti_xs_altova_integer = 42;
public static readonly int _altova_ti_xs_altova_language = 43;
public static readonly int _altova_ti_xs_altova_long2 = 44;
public static readonly int _altova_ti_xs_altova_negativeInteger = 45;
public static readonly int _altova_ti_xs_altova_nonNegativeInteger = 46;
public static readonly int _altova_ti_xs_altova_nonPositiveInteger = 47;
/// <summary>
/// string (51) preserves whitespace, normalizedString (48) replaces it and token (53) collapses it,
/// and each of these names the previous one as its base. Name (21), NMTOKEN (18) and language (43)
/// in turn sit on top of token.
/// </summary>
public static readonly int _altova_ti_xs_altova_normalizedString = 48;
public static readonly int _altova_ti_xs_altova_positiveInteger = 49;
public static readonly int _altova_ti_xs_altova_short2 = 50;
public static readonly int _altova_ti_xs_altova_string2 = 51;
public static readonly int _altova_ti_xs_altova_time = 52;
public static readonly int _altova_ti_xs_altova_token = 53;
/// <summary>
/// The unsigned chain runs unsignedByte (54) to unsignedShort (57) to unsignedInt (55) to
/// unsignedLong (56) to nonNegativeInteger (46) to integer (42). Each of these entries carries a
/// single maxInclusive facet, for example 255 for unsignedByte.
/// </summary>
public static readonly int _altova_ti_xs_altova_unsignedByte = 54;
public static readonly int _altova_ti_xs_altova_unsignedInt = 55;
public static readonly int _altova_ti_xs_altova_unsignedLong = 56;
public static readonly int _altova_ti_xs_altova_unsignedShort = 57;
/// <summary>
/// Entry 58 has an empty local name and owns one unnamed member typed xs:string. Its only user in
/// this table is deviceEventType, which names it as its base.
/// </summary>
public static readonly int _altova_ti_xs_altova_stringType = 58;
/// <summary>
/// _altova_til_xs is the exclusive end of the xs slice. Its value, 59, equals the length of the
/// types array, so adding an xs entry means raising it.
/// </summary>
public static readonly int _altova_til_xs = 59;
/// <summary>
/// Member ranges follow the same half-open scheme. For each type, mif is its first index into the
/// members array and mil is the exclusive end, while an _mi_ field names one particular member.
/// norviRix2's slice is 0..1 and holds only the norviRix element member.
/// </summary>
public static readonly int _altova_mif_altova_norviRix2 = 0;
public static readonly int _altova_mi_altova_norviRix2_altova_norviRix3 = _altova_mif_altova_norviRix2;
public static readonly int _altova_mil_altova_norviRix2 = 1;
/// <summary>
/// Each type's mif is defined as the previous type's mil, so the slices tile the members array with
/// no gaps or overlaps. These are static readonly fields rather than constants, so C# runs their
/// initializers in textual order, and a field that reads another one must stay below it. If this
/// line moved above _altova_mil_altova_norviRix2, it would read 0 instead of 1.
/// </summary>
public static readonly int _altova_mif_altova_norviRixType = _altova_mil_altova_norviRix2;
public static readonly int _altova_mi_altova_norviRixType_altova_version = _altova_mif_altova_norviRixType;
/// <summary>
/// norviRixType owns members 1 to 3: the version attribute, application and printerModel. Its end
/// is therefore the literal 4. Such literals must be recounted by hand: one more member here would
/// make this end 5 and push every later literal up by one.
/// </summary>
public static readonly int _altova_mi_altova_norviRixType_altova_application = 2;
public static readonly int _altova_mi_altova_norviRixType_altova_printerModel = 3;
public static readonly int _altova_mil_altova_norviRixType = 4;
public static readonly int _altova_mif_altova_applicationType = _altova_mil_altova_norviRixType;
public static readonly int _altova_mi_altova_applicationType_altova_option = _altova_mif_altova_applicationType;
public static readonly int _altova_mil_altova_applicationType = 5;
public static readonly int _altova_mif_altova_optionType = _altova_mil_altova_applicationType;
public static readonly int _altova_mi_altova_optionType_altova_name = _altova_mif_altova_optionType;
/// <summary>
/// optionType owns members 5 and 6, its name and value attributes, so its end is 7. That end
/// becomes printerModelType's first index.
/// </summary>
public static readonly int _altova_mi_altova_optionType_altova_value2 = 6;
public static readonly int _altova_mil_altova_optionType = 7;
public static readonly int _altova_mif_altova_printerModelType = _altova_mil_altova_optionType;
public static readonly int _altova_mi_altova_printerModelType_altova_name = _altova_mif_altova_printerModelType;
/// <summary>
/// printerModelType spans members 7 to 10, so its end is 11. optionType2 then takes 11 and 12.
/// </summary>
public static readonly int _altova_mi_altova_printerModelType_altova_option = 8;
public static readonly int _altova_mi_altova_printerModelType_altova_installedPrinters = 9;
public static readonly int _altova_mi_altova_printerModelType_altova_deviceEvent = 10;
public static readonly int _altova_mil_altova_printerModelType = 11;
public static readonly int _altova_mif_altova_optionType2 = _altova_mil_altova_printerModelType;
public static readonly int _altova_mi_altova_optionType2_altova_name = _altova_mif_altova_optionType2;
public static readonly int _altova_mi_altova_optionType2_altova_value2 = 12;
public static readonly int _altova_mil_altova_optionType2 = 13;
/// <summary>
/// installedPrintersType owns a single member, printer at 13, so its slice is 13..14. printerType
/// follows with name at 14 and option at 15.
/// </summary>
public static readonly int _altova_mif_altova_installedPrintersType = _altova_mil_altova_optionType2;
public static readonly int _altova_mi_altova_installedPrintersType_altova_printer = _altova_mif_altova_installedPrintersType;
public static readonly int _altova_mil_altova_installedPrintersType = 14;
public static readonly int _altova_mif_altova_printerType = _altova_mil_altova_installedPrintersType;
public static readonly int _altova_mi_altova_printerType_altova_name = _altova_mif_altova_printerType;
public static readonly int _altova_mi_altova_printerType_altova_option = 15;
public static readonly int _altova_mil_altova_printerType = 16;
public static readonly int _altova_mif_altova_optionType3 = _altova_mil_altova_printerType;
public static readonly int _altova_mi_altova_optionType3_altova_name = _altova_mif_altova_optionType3;
public static readonly int _altova_mi_altova_optionType3_altova_value2 = 17;
public static readonly int _altova_mil_altova_optionType3 = 18;
/// <summary>
/// deviceEventType's slice is 18..23. Its unnamed member comes first at 18, followed by deviceID,
/// stringID, category and level at 19 to 22.
/// </summary>
public static readonly int _altova_mif_altova_deviceEventType = _altova_mil_altova_optionType3;
public static readonly int _altova_mi_altova_deviceEventType_altova_unnamed = _altova_mif_altova_deviceEventType;
public static readonly int _altova_mi_altova_deviceEventType_altova_deviceID = 19;
public static readonly int _altova_mi_altova_deviceEventType_altova_stringID = 20;
public static readonly int _altova_mi_altova_deviceEventType_altova_category = 21;
public static readonly int _altova_mi_altova_deviceEventType_altova_level = 22;
public static readonly int _altova_mil_altova_deviceEventType = 23;
/// <summary>
/// categoryType and levelType own no members, so each mil is set equal to its mif and both slices
/// are empty at 23. The xs types below repeat this pattern, and 23 is carried forward unchanged
/// through anySimpleType.
/// </summary>
public static readonly int _altova_mif_altova_categoryType = _altova_mil_altova_deviceEventType;
public static readonly int _altova_mil_altova_categoryType = _altova_mif_altova_categoryType;
public static readonly int _altova_mif_altova_levelType = _altova_mil_altova_categoryType;
public static readonly int _altova_mil_altova_levelType = _altova_mif_altova_levelType;
/// <summary>
/// Each xs simple type starts where the previous one ended. ENTITIES therefore begins at
/// levelType's end, and its empty slice keeps the same value for ENTITY.
/// </summary>
public static readonly int _altova_mif_xs_altova_ENTITIES = _altova_mil_altova_levelType;
public static readonly int _altova_mil_xs_altova_ENTITIES = _altova_mif_xs_altova_ENTITIES;
public static readonly int _altova_mif_xs_altova_ENTITY = _altova_mil_xs_altova_ENTITIES;
public static readonly int _altova_mil_xs_altova_ENTITY = _altova_mif_xs_altova_ENTITY;
public static readonly int _altova_mif_xs_altova_ID = _altova_mil_xs_altova_ENTITY;
public static readonly int _altova_mil_xs_altova_ID = _altova_mif_xs_altova_ID;
public static readonly int _altova_mif_xs_altova_IDREF = _altova_mil_xs_altova_ID;
public static readonly int _altova_mil_xs_altova_IDREF = _altova_mif_xs_altova_IDREF;
public static readonly int _altova_mif_xs_altova_IDREFS = _altova_mil_xs_altova_IDREF;
public static readonly int _altova_mil_xs_altova_IDREFS = _altova_mif_xs_altova_IDREFS;
public static readonly int _altova_mif_xs_altova_NCName = _altova_mil_xs_altova_IDREFS;
public static readonly int _altova_mil_xs_altova_NCName = _altova_mif_xs_altova_NCName;
public static readonly int _altova_mif_xs_altova_NMTOKEN = _altova_mil_xs_altova_NCName;
public static readonly int _altova_mil_xs_altova_NMTOKEN = _altova_mif_xs_altova_NMTOKEN;
public static readonly int _altova_mif_xs_altova_NMTOKENS = _altova_mil_xs_altova_NMTOKEN;
public static readonly int _altova_mil_xs_altova_NMTOKENS = _altova_mif_xs_altova_NMTOKENS;
public static readonly int _altova_mif_xs_altova_NOTATION = _altova_mil_xs_altova_NMTOKENS;
public static readonly int _altova_mil_xs_altova_NOTATION = _altova_mif_xs_altova_NOTATION;
public static readonly int _altova_mif_xs_altova_Name = _altova_mil_xs_altova_NOTATION;
public static readonly int _altova_mil_xs_altova_Name = _altova_mif_xs_altova_Name;
public static readonly int _altova_mif_xs_altova_QName = _altova_mil_xs_altova_Name;
public static readonly int _altova_mil_xs_altova_QName = _altova_mif_xs_altova_QName;
public static readonly int _altova_mif_xs_altova_anySimpleType = _altova_mil_xs_altova_QName;
public static readonly int _altova_mil_xs_altova_anySimpleType = _altova_mif_xs_altova_anySimpleType;
/// <summary>
/// anyType is one of only two xs entries that own a member. Its unnamed member sits at 23, so its
/// end is the literal 24.
/// </summary>
public static readonly int _altova_mif_xs_altova_anyType = _altova_mil_xs_altova_anySimpleType;
public static readonly int _altova_mi_xs_altova_anyType_altova_unnamed = _altova_mif_xs_altova_anyType;
public static readonly int _altova_mil_xs_altova_anyType = 24;
/// <summary>
/// Every entry from anyURI through unsignedShort has an empty slice at 24. stringType therefore
/// starts at 24 as well.
/// </summary>
public static readonly int _altova_mif_xs_altova_anyURI = _altova_mil_xs_altova_anyType;
public static readonly int _altova_mil_xs_altova_anyURI = _altova_mif_xs_altova_anyURI;
public static readonly int _altova_mif_xs_altova_base64Binary = _altova_mil_xs_altova_anyURI;
public static readonly int _altova_mil_xs_altova_base64Binary = _altova_mif_xs_altova_base64Binary;
public static readonly int _altova_mif_xs_altova_boolean = _altova_mil_xs_altova_base64Binary;
public static readonly int _altova_mil_xs_altova_boolean = _altova_mif_xs_altova_boolean;
public static readonly int _altova_mif_xs_altova_byte2 = _altova_mil_xs_altova_boolean;
public static readonly int _altova_mil_xs_altova_byte2 = _altova_mif_xs_altova_byte2;
public static readonly int _altova_mif_xs_altova_date = _altova_mil_xs_altova_byte2;
public static readonly int _altova_mil_xs_altova_date = _altova_mif_xs_altova_date;
public static readonly int _altova_mif_xs_altova_dateTime = _altova_mil_xs_altova_date;
public static readonly int _altova_mil_xs_altova_dateTime = _altova_mif_xs_altova_dateTime;
public static readonly int _altova_mif_xs_altova_decimal2 = _altova_mil_xs_altova_dateTime;
public static readonly int _altova_mil_xs_altova_decimal2 = _altova_mif_xs_altova_decimal2;
public static readonly int _altova_mif_xs_altova_double2 = _altova_mil_xs_altova_decimal2;
public static readonly int _altova_mil_xs_altova_double2 = _altova_mif_xs_altova_double2;
public static readonly int _altova_mif_xs_altova_duration = _altova_mil_xs_altova_double2;
public static readonly int _altova_mil_xs_altova_duration = _altova_mif_xs_altova_duration;
public static readonly int _altova_mif_xs_altova_float2 = _altova_mil_xs_altova_duration;
public static readonly int _altova_mil_xs_altova_float2 = _altova_mif_xs_altova_float2;
public static readonly int _altova_mif_xs_altova_gDay = _altova_mil_xs_altova_float2;
public static readonly int _altova_mil_xs_altova_gDay = _altova_mif_xs_altova_gDay;
public static readonly int _altova_mif_xs_altova_gMonth = _altova_mil_xs_altova_gDay;
public static readonly int _altova_mil_xs_altova_gMonth = _altova_mif_xs_altova_gMonth;
public static readonly int _altova_mif_xs_altova_gMonthDay = _altova_mil_xs_altova_gMonth;
public static readonly int _altova_mil_xs_altova_gMonthDay = _altova_mif_xs_altova_gMonthDay;
public static readonly int _altova_mif_xs_altova_gYear = _altova_mil_xs_altova_gMonthDay;
public static readonly int _altova_mil_xs_altova_gYear = _altova_mif_xs_altova_gYear;
public static readonly int _altova_mif_xs_altova_gYearMonth = _altova_mil_xs_altova_gYear;
public static readonly int _altova_mil_xs_altova_gYearMonth = _altova_mif_xs_altova_gYearMonth;
public static readonly int _altova_mif_xs_altova_hexBinary = _altova_mil_xs_altova_gYearMonth;
public static readonly int _altova_mil_xs_altova_hexBinary = _altova_mif_xs_altova_hexBinary;
public static readonly int _altova_mif_xs_altova_int2 = _altova_mil_xs_altova_hexBinary;
public static readonly int _altova_mil_xs_altova_int2 = _altova_mif_xs_altova_int2;
public static readonly int _altova_mif_xs_altova_integer = _altova_mil_xs_altova_int2;
public static readonly int _altova_mil_xs_altova_integer = _altova_mif_xs_altova_integer;
public static readonly int _altova_mif_xs_altova_language = _altova_mil_xs_altova_integer;
public static readonly int _altova_mil_xs_altova_language = _altova_mif_xs_altova_language;
public static readonly int _altova_mif_xs_altova_long2 = _altova_mil_xs_altova_language;
public static readonly int _altova_mil_xs_altova_long2 = _altova_mif_xs_altova_long2;
public static readonly int _altova_mif_xs_altova_negativeInteger = _altova_mil_xs_altova_long2;
public static readonly int _altova_mil_xs_altova_negativeInteger = _altova_mif_xs_altova_negativeInteger;
public static readonly int _altova_mif_xs_altova_nonNegativeInteger = _altova_mil_xs_altova_negativeInteger;
public static readonly int _altova_mil_xs_altova_nonNegativeInteger = _altova_mif_xs_altova_nonNegativeInteger;
public static readonly int _altova_mif_xs_altova_nonPositiveInteger = _altova_mil_xs_altova_nonNegativeInteger;
public static readonly int _altova_mil_xs_altova_nonPositiveInteger = _altova_mif_xs_altova_nonPositiveInteger;
public static readonly int _altova_mif_xs_altova_normalizedString = _altova_mil_xs_altova_nonPositiveInteger;
public static readonly int _altova_mil_xs_altova_normalizedString = _altova_mif_xs_altova_normalizedString;
public static readonly int _altova_mif_xs_altova_positiveInteger = _altova_mil_xs_altova_normalizedString;
public static readonly int _altova_mil_xs_altova_positiveInteger = _altova_mif_xs_altova_positiveInteger;
public static readonly int _altova_mif_xs_altova_short2 = _altova_mil_xs_altova_positiveInteger;
public static readonly int _altova_mil_xs_altova_short2 = _altova_mif_xs_altova_short2;
public static readonly int _altova_mif_xs_altova_string2 = _altova_mil_xs_altova_short2;
public static readonly int _altova_mil_xs_altova_string2 = _altova_mif_xs_altova_string2;
public static readonly int _altova_mif_xs_altova_time = _altova_mil_xs_altova_string2;
public static readonly int _altova_mil_xs_altova_time = _altova_mif_xs_altova_time;
public static readonly int _altova_mif_xs_altova_token = _altova_mil_xs_altova_time;
public static readonly int _altova_mil_xs_altova_token = _altova_mif_xs_altova_token;
public static readonly int _altova_mif_xs_altova_unsignedByte = _altova_mil_xs_altova_token;
public static readonly int _altova_mil_xs_altova_unsignedByte = _altova_mif_xs_altova_unsignedByte;
public static readonly int _altova_mif_xs_altova_unsignedInt = _altova_mil_xs_altova_unsignedByte;
public static readonly int _altova_mil_xs_altova_unsignedInt = _altova_mif_xs_altova_unsignedInt;
public static readonly int _altova_mif_xs_altova_unsignedLong = _altova_mil_xs_altova_unsignedInt;
public static readonly int _altova_mil_xs_altova_unsignedLong = _altova_mif_xs_altova_unsignedLong;
public static readonly int _altova_mif_xs_altova_unsignedShort = _altova_mil_xs_altova_unsignedLong;
public static readonly int _altova_mil_xs_altova_unsignedShort = _altova_mif_xs_altova_unsignedShort;
/// <summary>
/// stringType owns the last member, at 24. Its end, 25, equals the length of the members array, so
/// any member added after it would require raising this value.
/// </summary>
public static readonly int _altova_mif_xs_altova_stringType = _altova_mil_xs_altova_unsignedShort;
public static readonly int _altova_mi_xs_altova_stringType_altova_unnamed = _altova_mif_xs_altova_stringType;
public static readonly int _altova_mil_xs_altova_stringType = 25;
/// <summary>
/// This one InfoBinder instance is passed to every namespace, type and member entry. It is declared
/// above the three arrays because static field initializers run in textual order. If it were
/// declared below them, it would still be null when their constructors received it.
/// </summary>
public static Altova.TypeInfo.InfoBinderInterface binder = new InfoBinder();
/// <summary>
/// Implements the runtime's binder interface by returning the outer class's static arrays. It keeps
/// no state of its own, so every instance exposes the same three tables.
/// </summary>
public class InfoBinder : Altova.TypeInfo.InfoBinderInterface
{
/// <summary>
/// Each property reads the static field at the moment of the call and does not copy it. A call made
/// while the outer class is still initializing, before that array has been assigned, would
/// therefore return null.
/// </summary>
public Altova.TypeInfo.NamespaceInfo[] Namespaces
{
get { return namespaces; }
}
public Altova.TypeInfo.TypeInfo[] Types
{
get { return types; }
}
public Altova.TypeInfo.MemberInfo[] Members
{
get { return members; }
}
public InfoBinder() { }

} // class InfoBinder
/// <summary>
/// The order of the entries fixes the namespace indices. Position 0 must be the empty-URI
/// namespace, because the local types pass _altova_ni (0), and position 1 the XML Schema namespace
/// with prefix xs, for _altova_ni_xs. The last two arguments give each namespace's half-open slice
/// of the types array: 0..12 and 12..59.
/// </summary>
public static Altova.TypeInfo.NamespaceInfo[] namespaces = new Altova.TypeInfo.NamespaceInfo[] {
new Altova.TypeInfo.NamespaceInfo( binder, 
"", "", _altova_tif, _altova_til), 
new Altova.TypeInfo.NamespaceInfo( binder, 
"http://www.w3.org/2001/XMLSchema", "xs", _altova_tif_xs, _altova_til_xs)
};
/// <summary>
/// Each entry takes the binder, a namespace index, a local name, a base type index, a member slice,
/// an optional facet array and a whitespace mode. The entries from deviceEventType onward also pass
/// a formatter object. Only the root has a local name among the local entries. categoryType admits
/// Error, Status, Password and Other, and levelType admits Error, Warning, Information and Other,
/// both through facetCheck_string_enumeration. The xs facets pass a null check delegate.
/// </summary>
public static Altova.TypeInfo.TypeInfo[] types = new Altova.TypeInfo.TypeInfo[] {
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni, 
"norviRix", 0, _altova_mif_altova_norviRix2, _altova_mil_altova_norviRix2, null, Altova.TypeInfo.WhitespaceType.Unknown ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni, 
"", 
_altova_ti_xs_altova_anyType, _altova_mif_altova_norviRixType, _altova_mil_altova_norviRixType, null, Altova.TypeInfo.WhitespaceType.Unknown ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni, 
"", 
_altova_ti_xs_altova_anyType, _altova_mif_altova_applicationType, _altova_mil_altova_applicationType, null, Altova.TypeInfo.WhitespaceType.Unknown ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni, 
"", 
_altova_ti_xs_altova_anyType, _altova_mif_altova_optionType, _altova_mil_altova_optionType, null, Altova.TypeInfo.WhitespaceType.Unknown ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni, 
"", 
_altova_ti_xs_altova_anyType, _altova_mif_altova_printerModelType, _altova_mil_altova_printerModelType, null, Altova.TypeInfo.WhitespaceType.Unknown ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni, 
"", 
_altova_ti_xs_altova_anyType, _altova_mif_altova_optionType2, _altova_mil_altova_optionType2, null, Altova.TypeInfo.WhitespaceType.Unknown ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni, 
"", 
_altova_ti_xs_altova_anyType, _altova_mif_altova_installedPrintersType, _altova_mil_altova_installedPrintersType, null, Altova.TypeInfo.WhitespaceType.Unknown ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni, 
"", 
_altova_ti_xs_altova_anyType, _altova_mif_altova_printerType, _altova_mil_altova_printerType, null, Altova.TypeInfo.WhitespaceType.Unknown ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni, 
"", 
_altova_ti_xs_altova_anyType, _altova_mif_altova_optionType3, _altova_mil_altova_optionType3, null, Altova.TypeInfo.WhitespaceType.Unknown ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni, 
"", 
_altova_ti_xs_altova_stringType, _altova_mif_altova_deviceEventType, _altova_mil_altova_deviceEventType, null, Altova.TypeInfo.WhitespaceType.Unknown, Altova.Xml.Xs.AnySimpleTypeFormatter ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni, 
"", 
_altova_ti_xs_altova_string2, _altova_mif_altova_categoryType, _altova_mil_altova_categoryType, 
new Altova.TypeInfo.FacetInfo[] {
new Altova.TypeInfo.FacetInfo( Altova.Xml.XsValidation.facetCheck_string_enumeration, "enumeration", "Error", 0), 
new Altova.TypeInfo.FacetInfo( Altova.Xml.XsValidation.facetCheck_string_enumeration, "enumeration", "Status", 0), 
new Altova.TypeInfo.FacetInfo( Altova.Xml.XsValidation.facetCheck_string_enumeration, "enumeration", "Password", 0), 
new Altova.TypeInfo.FacetInfo( Altova.Xml.XsValidation.facetCheck_string_enumeration, "enumeration", "Other", 0)
}
, Altova.TypeInfo.WhitespaceType.Unknown, Altova.Xml.Xs.AnySimpleTypeFormatter ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni, 
"", 
_altova_ti_xs_altova_string2, _altova_mif_altova_levelType, _altova_mil_altova_levelType, 
new Altova.TypeInfo.FacetInfo[] {
new Altova.TypeInfo.FacetInfo( Altova.Xml.XsValidation.facetCheck_string_enumeration, "enumeration", "Error", 0), 
new Altova.TypeInfo.FacetInfo( Altova.Xml.XsValidation.facetCheck_string_enumeration, "enumeration", "Warning", 0), 
new Altova.TypeInfo.FacetInfo( Altova.Xml.XsValidation.facetCheck_string_enumeration, "enumeration", "Information", 0), 
new Altova.TypeInfo.FacetInfo( Altova.Xml.XsValidation.facetCheck_string_enumeration, "enumeration", "Other", 0)
}
, Altova.TypeInfo.WhitespaceType.Unknown, Altova.Xml.Xs.AnySimpleTypeFormatter ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni_xs, 
"ENTITIES", 
_altova_ti_xs_altova_anySimpleType, _altova_mif_xs_altova_ENTITIES, _altova_mil_xs_altova_ENTITIES, 
new Altova.TypeInfo.FacetInfo[] {
new Altova.TypeInfo.FacetInfo( null, "whitespace", "collapse", 0), 
new Altova.TypeInfo.FacetInfo( null, "minLength", "1", 1)
}
, Altova.TypeInfo.WhitespaceType.Collapse, Altova.Xml.Xs.AnySimpleTypeFormatter ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni_xs, 
"ENTITY", 
_altova_ti_xs_altova_NCName, _altova_mif_xs_altova_ENTITY, _altova_mil_xs_altova_ENTITY, null, Altova.TypeInfo.WhitespaceType.Unknown, Altova.Xml.Xs.AnySimpleTypeFormatter ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni_xs, 
"ID", 
_altova_ti_xs_altova_NCName, _altova_mif_xs_altova_ID, _altova_mil_xs_altova_ID, null, Altova.TypeInfo.WhitespaceType.Unknown, Altova.Xml.Xs.AnySimpleTypeFormatter ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni_xs, 
"IDREF", 
_altova_ti_xs_altova_NCName, _altova_mif_xs_altova_IDREF, _altova_mil_xs_altova_IDREF, null, Altova.TypeInfo.WhitespaceType.Unknown, Altova.Xml.Xs.AnySimpleTypeFormatter ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni_xs, 
"IDREFS", 
_altova_ti_xs_altova_anySimpleType, _altova_mif_xs_altova_IDREFS, _altova_mil_xs_altova_IDREFS, 
new Altova.TypeInfo.FacetInfo[] {
new Altova.TypeInfo.FacetInfo( null, "whitespace", "collapse", 0), 
new Altova.TypeInfo.FacetInfo( null, "minLength", "1", 1)
}
, Altova.TypeInfo.WhitespaceType.Collapse, Altova.Xml.Xs.AnySimpleTypeFormatter ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni_xs, 
"NCName", 
_altova_ti_xs_altova_Name, _altova_mif_xs_altova_NCName, _altova_mil_xs_altova_NCName, 
new Altova.TypeInfo.FacetInfo[] {
new Altova.TypeInfo.FacetInfo( null, "pattern", "[\\i-[:]][\\c-[:]]*", 0)
}
, Altova.TypeInfo.WhitespaceType.Unknown, Altova.Xml.Xs.AnySimpleTypeFormatter ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni_xs, 
"NMTOKEN", 
_altova_ti_xs_altova_token, _altova_mif_xs_altova_NMTOKEN, _altova_mil_xs_altova_NMTOKEN, 
new Altova.TypeInfo.FacetInfo[] {
new Altova.TypeInfo.FacetInfo( null, "pattern", "\\c+", 0)
}
, Altova.TypeInfo.WhitespaceType.Unknown, Altova.Xml.Xs.AnySimpleTypeFormatter ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni_xs, 
"NMTOKENS", 
_altova_ti_xs_altova_anySimpleType, _altova_mif_xs_altova_NMTOKENS, _altova_mil_xs_altova_NMTOKENS, 
new Altova.TypeInfo.FacetInfo[] {
new Altova.TypeInfo.FacetInfo( null, "whitespace", "collapse", 0), 
new Altova.TypeInfo.FacetInfo( null, "minLength", "1", 1), 
new Altova.TypeInfo.FacetInfo( null, "pattern", "\\c+", 0), 
new Altova.TypeInfo.FacetInfo( null, "pattern", "\\c+", 0)
}
, Altova.TypeInfo.WhitespaceType.Collapse, Altova.Xml.Xs.AnySimpleTypeFormatter ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni_xs, 
"NOTATION", 
_altova_ti_xs_altova_anySimpleType, _altova_mif_xs_altova_NOTATION, _altova_mil_xs_altova_NOTATION, 
new Altova.TypeInfo.FacetInfo[] {
new Altova.TypeInfo.FacetInfo( null, "whitespace", "collapse", 0)
}
, Altova.TypeInfo.WhitespaceType.Collapse, Altova.Xml.Xs.AnySimpleTypeFormatter ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni_xs, 
"Name", 
_altova_ti_xs_altova_token, _altova_mif_xs_altova_Name, _altova_mil_xs_altova_Name, 
new Altova.TypeInfo.FacetInfo[] {
new Altova.TypeInfo.FacetInfo( null, "pattern", "\\i\\c*", 0)
}
, Altova.TypeInfo.WhitespaceType.Unknown, Altova.Xml.Xs.AnySimpleTypeFormatter ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni_xs, 
"QName", 
_altova_ti_xs_altova_anySimpleType, _altova_mif_xs_altova_QName, _altova_mil_xs_altova_QName, 
new Altova.TypeInfo.FacetInfo[] {
new Altova.TypeInfo.FacetInfo( null, "whitespace", "collapse", 0)
}
, Altova.TypeInfo.WhitespaceType.Collapse, Altova.Xml.Xs.AnySimpleTypeFormatter ), 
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
"anyURI", 
_altova_ti_xs_altova_anySimpleType, _altova_mif_xs_altova_anyURI, _altova_mil_xs_altova_anyURI, 
new Altova.TypeInfo.FacetInfo[] {
new Altova.TypeInfo.FacetInfo( null, "whitespace", "collapse", 0)
}
, Altova.TypeInfo.WhitespaceType.Collapse, Altova.Xml.Xs.AnySimpleTypeFormatter ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni_xs, 
"base64Binary", 
_altova_ti_xs_altova_anySimpleType, _altova_mif_xs_altova_base64Binary, _altova_mil_xs_altova_base64Binary, 
new Altova.TypeInfo.FacetInfo[] {
new Altova.TypeInfo.FacetInfo( null, "whitespace", "collapse", 0)
}
, Altova.TypeInfo.WhitespaceType.Collapse, Altova.Xml.Xs.AnySimpleTypeFormatter ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni_xs, 
"boolean", 
_altova_ti_xs_altova_anySimpleType, _altova_mif_xs_altova_boolean, _altova_mil_xs_altova_boolean, 
new Altova.TypeInfo.FacetInfo[] {
new Altova.TypeInfo.FacetInfo( null, "whitespace", "collapse", 0)
}
, Altova.TypeInfo.WhitespaceType.Collapse, Altova.Xml.Xs.AnySimpleTypeFormatter ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni_xs, 
"byte", 
_altova_ti_xs_altova_short2, _altova_mif_xs_altova_byte2, _altova_mil_xs_altova_byte2, 
new Altova.TypeInfo.FacetInfo[] {
new Altova.TypeInfo.FacetInfo( null, "minInclusive", "-128", 0), 
new Altova.TypeInfo.FacetInfo( null, "maxInclusive", "127", 0)
}
, Altova.TypeInfo.WhitespaceType.Unknown, Altova.Xml.Xs.IntegerFormatter ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni_xs, 
"date", 
_altova_ti_xs_altova_anySimpleType, _altova_mif_xs_altova_date, _altova_mil_xs_altova_date, 
new Altova.TypeInfo.FacetInfo[] {
new Altova.TypeInfo.FacetInfo( null, "whitespace", "collapse", 0)
}
, Altova.TypeInfo.WhitespaceType.Collapse, Altova.Xml.Xs.DateFormatter ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni_xs, 
"dateTime", 
_altova_ti_xs_altova_anySimpleType, _altova_mif_xs_altova_dateTime, _altova_mil_xs_altova_dateTime, 
new Altova.TypeInfo.FacetInfo[] {
new Altova.TypeInfo.FacetInfo( null, "whitespace", "collapse", 0)
}
, Altova.TypeInfo.WhitespaceType.Collapse, Altova.Xml.Xs.DateTimeFormatter ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni_xs, 
"decimal", 
_altova_ti_xs_altova_anySimpleType, _altova_mif_xs_altova_decimal2, _altova_mil_xs_altova_decimal2, 
new Altova.TypeInfo.FacetInfo[] {
new Altova.TypeInfo.FacetInfo( null, "whitespace", "collapse", 0)
}
, Altova.TypeInfo.WhitespaceType.Collapse, Altova.Xml.Xs.DecimalFormatter ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni_xs, 
"double", 
_altova_ti_xs_altova_anySimpleType, _altova_mif_xs_altova_double2, _altova_mil_xs_altova_double2, 
new Altova.TypeInfo.FacetInfo[] {
new Altova.TypeInfo.FacetInfo( null, "whitespace", "collapse", 0)
}
, Altova.TypeInfo.WhitespaceType.Collapse, Altova.Xml.Xs.DoubleFormatter ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni_xs, 
"duration", 
_altova_ti_xs_altova_anySimpleType, _altova_mif_xs_altova_duration, _altova_mil_xs_altova_duration, 
new Altova.TypeInfo.FacetInfo[] {
new Altova.TypeInfo.FacetInfo( null, "whitespace", "collapse", 0)
}
, Altova.TypeInfo.WhitespaceType.Collapse, Altova.Xml.Xs.DurationFormatter ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni_xs, 
"float", 
_altova_ti_xs_altova_anySimpleType, _altova_mif_xs_altova_float2, _altova_mil_xs_altova_float2, 
new Altova.TypeInfo.FacetInfo[] {
new Altova.TypeInfo.FacetInfo( null, "whitespace", "collapse", 0)
}
, Altova.TypeInfo.WhitespaceType.Collapse, Altova.Xml.Xs.DoubleFormatter ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni_xs, 
"gDay", 
_altova_ti_xs_altova_anySimpleType, _altova_mif_xs_altova_gDay, _altova_mil_xs_altova_gDay, 
new Altova.TypeInfo.FacetInfo[] {
new Altova.TypeInfo.FacetInfo( null, "whitespace", "collapse", 0)
}
, Altova.TypeInfo.WhitespaceType.Collapse, Altova.Xml.Xs.GDayFormatter ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni_xs, 
"gMonth", 
_altova_ti_xs_altova_anySimpleType, _altova_mif_xs_altova_gMonth, _altova_mil_xs_altova_gMonth, 
new Altova.TypeInfo.FacetInfo[] {
new Altova.TypeInfo.FacetInfo( null, "whitespace", "collapse", 0)
}
, Altova.TypeInfo.WhitespaceType.Collapse, Altova.Xml.Xs.GMonthFormatter ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni_xs, 
"gMonthDay", 
_altova_ti_xs_altova_anySimpleType, _altova_mif_xs_altova_gMonthDay, _altova_mil_xs_altova_gMonthDay, 
new Altova.TypeInfo.FacetInfo[] {
new Altova.TypeInfo.FacetInfo( null, "whitespace", "collapse", 0)
}
, Altova.TypeInfo.WhitespaceType.Collapse, Altova.Xml.Xs.GMonthDayFormatter ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni_xs, 
"gYear", 
_altova_ti_xs_altova_anySimpleType, _altova_mif_xs_altova_gYear, _altova_mil_xs_altova_gYear, 
new Altova.TypeInfo.FacetInfo[] {
new Altova.TypeInfo.FacetInfo( null, "whitespace", "collapse", 0)
}
, Altova.TypeInfo.WhitespaceType.Collapse, Altova.Xml.Xs.GYearFormatter ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni_xs, 
"gYearMonth", 
_altova_ti_xs_altova_anySimpleType, _altova_mif_xs_altova_gYearMonth, _altova_mil_xs_altova_gYearMonth, 
new Altova.TypeInfo.FacetInfo[] {
new Altova.TypeInfo.FacetInfo( null, "whitespace", "collapse", 0)
}
, Altova.TypeInfo.WhitespaceType.Collapse, Altova.Xml.Xs.GYearMonthFormatter ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni_xs, 
"hexBinary", 
_altova_ti_xs_altova_anySimpleType, _altova_mif_xs_altova_hexBinary, _altova_mil_xs_altova_hexBinary, 
new Altova.TypeInfo.FacetInfo[] {
new Altova.TypeInfo.FacetInfo( null, "whitespace", "collapse", 0)
}
, Altova.TypeInfo.WhitespaceType.Collapse, Altova.Xml.Xs.HexBinaryFormatter ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni_xs, 
"int", 
_altova_ti_xs_altova_long2, _altova_mif_xs_altova_int2, _altova_mil_xs_altova_int2, 
new Altova.TypeInfo.FacetInfo[] {
new Altova.TypeInfo.FacetInfo( null, "minInclusive", "-2147483648", 0), 
new Altova.TypeInfo.FacetInfo( null, "maxInclusive", "2147483647", 0)
}
, Altova.TypeInfo.WhitespaceType.Unknown, Altova.Xml.Xs.IntegerFormatter ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni_xs, 
"integer", 
_altova_ti_xs_altova_decimal2, _altova_mif_xs_altova_integer, _altova_mil_xs_altova_integer, 
new Altova.TypeInfo.FacetInfo[] {
new Altova.TypeInfo.FacetInfo( null, "fractionDigits", "0", 0), 
new Altova.TypeInfo.FacetInfo( null, "pattern", "[\\-+]?[0-9]+", 0)
}
, Altova.TypeInfo.WhitespaceType.Unknown, Altova.Xml.Xs.DecimalFormatter ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni_xs, 
"language", 
_altova_ti_xs_altova_token, _altova_mif_xs_altova_language, _altova_mil_xs_altova_language, 
new Altova.TypeInfo.FacetInfo[] {
new Altova.TypeInfo.FacetInfo( null, "pattern", "[a-zA-Z]{1,8}(-[a-zA-Z0-9]{1,8})*", 0)
}
, Altova.TypeInfo.WhitespaceType.Unknown, Altova.Xml.Xs.AnySimpleTypeFormatter ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni_xs, 
"long", 
_altova_ti_xs_altova_integer, _altova_mif_xs_altova_long2, _altova_mil_xs_altova_long2, 
new Altova.TypeInfo.FacetInfo[] {
new Altova.TypeInfo.FacetInfo( null, "minInclusive", "-9223372036854775808", 0), 
new Altova.TypeInfo.FacetInfo( null, "maxInclusive", "9223372036854775807", 0)
}
, Altova.TypeInfo.WhitespaceType.Unknown, Altova.Xml.Xs.IntegerFormatter ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni_xs, 
"negativeInteger", 
_altova_ti_xs_altova_nonPositiveInteger, _altova_mif_xs_altova_negativeInteger, _altova_mil_xs_altova_negativeInteger, 
new Altova.TypeInfo.FacetInfo[] {
new Altova.TypeInfo.FacetInfo( null, "maxInclusive", "-1", 0)
}
, Altova.TypeInfo.WhitespaceType.Unknown, Altova.Xml.Xs.DecimalFormatter ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni_xs, 
"nonNegativeInteger", 
_altova_ti_xs_altova_integer, _altova_mif_xs_altova_nonNegativeInteger, _altova_mil_xs_altova_nonNegativeInteger, 
new Altova.TypeInfo.FacetInfo[] {
new Altova.TypeInfo.FacetInfo( null, "minInclusive", "0", 0)
}
, Altova.TypeInfo.WhitespaceType.Unknown, Altova.Xml.Xs.DecimalFormatter ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni_xs, 
"nonPositiveInteger", 
_altova_ti_xs_altova_integer, _altova_mif_xs_altova_nonPositiveInteger, _altova_mil_xs_altova_nonPositiveInteger, 
new Altova.TypeInfo.FacetInfo[] {
new Altova.TypeInfo.FacetInfo( null, "maxInclusive", "0", 0)
}
, Altova.TypeInfo.WhitespaceType.Unknown, Altova.Xml.Xs.DecimalFormatter ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni_xs, 
"normalizedString", 
_altova_ti_xs_altova_string2, _altova_mif_xs_altova_normalizedString, _altova_mil_xs_altova_normalizedString, 
new Altova.TypeInfo.FacetInfo[] {
new Altova.TypeInfo.FacetInfo( null, "whitespace", "replace", 0)
}
, Altova.TypeInfo.WhitespaceType.Replace, Altova.Xml.Xs.AnySimpleTypeFormatter ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni_xs, 
"positiveInteger", 
_altova_ti_xs_altova_nonNegativeInteger, _altova_mif_xs_altova_positiveInteger, _altova_mil_xs_altova_positiveInteger, 
new Altova.TypeInfo.FacetInfo[] {
new Altova.TypeInfo.FacetInfo( null, "minInclusive", "1", 0)
}
, Altova.TypeInfo.WhitespaceType.Unknown, Altova.Xml.Xs.DecimalFormatter ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni_xs, 
"short", 
_altova_ti_xs_altova_int2, _altova_mif_xs_altova_short2, _altova_mil_xs_altova_short2, 
new Altova.TypeInfo.FacetInfo[] {
new Altova.TypeInfo.FacetInfo( null, "minInclusive", "-32768", 0), 
new Altova.TypeInfo.FacetInfo( null, "maxInclusive", "32767", 0)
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
"time", 
_altova_ti_xs_altova_anySimpleType, _altova_mif_xs_altova_time, _altova_mil_xs_altova_time, 
new Altova.TypeInfo.FacetInfo[] {
new Altova.TypeInfo.FacetInfo( null, "whitespace", "collapse", 0)
}
, Altova.TypeInfo.WhitespaceType.Collapse, Altova.Xml.Xs.TimeFormatter ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni_xs, 
"token", 
_altova_ti_xs_altova_normalizedString, _altova_mif_xs_altova_token, _altova_mil_xs_altova_token, 
new Altova.TypeInfo.FacetInfo[] {
new Altova.TypeInfo.FacetInfo( null, "whitespace", "collapse", 0)
}
, Altova.TypeInfo.WhitespaceType.Collapse, Altova.Xml.Xs.AnySimpleTypeFormatter ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni_xs, 
"unsignedByte", 
_altova_ti_xs_altova_unsignedShort, _altova_mif_xs_altova_unsignedByte, _altova_mil_xs_altova_unsignedByte, 
new Altova.TypeInfo.FacetInfo[] {
new Altova.TypeInfo.FacetInfo( null, "maxInclusive", "255", 0)
}
, Altova.TypeInfo.WhitespaceType.Unknown, Altova.Xml.Xs.IntegerFormatter ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni_xs, 
"unsignedInt", 
_altova_ti_xs_altova_unsignedLong, _altova_mif_xs_altova_unsignedInt, _altova_mil_xs_altova_unsignedInt, 
new Altova.TypeInfo.FacetInfo[] {
new Altova.TypeInfo.FacetInfo( null, "maxInclusive", "4294967295", 0)
}
, Altova.TypeInfo.WhitespaceType.Unknown, Altova.Xml.Xs.IntegerFormatter ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni_xs, 
"unsignedLong", 
_altova_ti_xs_altova_nonNegativeInteger, _altova_mif_xs_altova_unsignedLong, _altova_mil_xs_altova_unsignedLong, 
new Altova.TypeInfo.FacetInfo[] {
new Altova.TypeInfo.FacetInfo( null, "maxInclusive", "18446744073709551615", 0)
}
, Altova.TypeInfo.WhitespaceType.Unknown, Altova.Xml.Xs.IntegerFormatter ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni_xs, 
"unsignedShort", 
_altova_ti_xs_altova_unsignedInt, _altova_mif_xs_altova_unsignedShort, _altova_mil_xs_altova_unsignedShort, 
new Altova.TypeInfo.FacetInfo[] {
new Altova.TypeInfo.FacetInfo( null, "maxInclusive", "65535", 0)
}
, Altova.TypeInfo.WhitespaceType.Unknown, Altova.Xml.Xs.IntegerFormatter ), 
new Altova.TypeInfo.TypeInfo( binder, 
_altova_ni_xs, 
"", 
0, _altova_mif_xs_altova_stringType, _altova_mil_xs_altova_stringType, null, Altova.TypeInfo.WhitespaceType.Unknown, Altova.Xml.Xs.AnySimpleTypeFormatter )
};
/// <summary>
/// Each entry takes the binder, an empty namespace URI, a local name, the owning type's index, the
/// value type's index, flags, and two occurrence numbers. Every entry must lie inside its owner's
/// mif..mil slice, so the array is grouped by owner in type order. The pairs are 1,1 for attributes
/// other than anyType's, 0,1 for the norviRix, application and installedPrinters children, and 0,-1
/// for printerModel, option, printer, deviceEvent and anyType's member.
/// </summary>
public static Altova.TypeInfo.MemberInfo[] members = new Altova.TypeInfo.MemberInfo[] {
new Altova.TypeInfo.MemberInfo( binder, 
"", "norviRix", _altova_ti_altova_norviRix2, _altova_ti_altova_norviRixType, Altova.TypeInfo.MemberFlags.None, 0, 1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "version", _altova_ti_altova_norviRixType, _altova_ti_xs_altova_string2, Altova.TypeInfo.MemberFlags.IsAttribute, 1, 1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "application", _altova_ti_altova_norviRixType, _altova_ti_altova_applicationType, Altova.TypeInfo.MemberFlags.None, 0, 1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "printerModel", _altova_ti_altova_norviRixType, _altova_ti_altova_printerModelType, Altova.TypeInfo.MemberFlags.None, 0, -1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "option", _altova_ti_altova_applicationType, _altova_ti_altova_optionType, Altova.TypeInfo.MemberFlags.None, 0, -1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "name", _altova_ti_altova_optionType, _altova_ti_xs_altova_string2, Altova.TypeInfo.MemberFlags.IsAttribute, 1, 1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "value", _altova_ti_altova_optionType, _altova_ti_xs_altova_string2, Altova.TypeInfo.MemberFlags.IsAttribute, 1, 1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "name", _altova_ti_altova_printerModelType, _altova_ti_xs_altova_string2, Altova.TypeInfo.MemberFlags.IsAttribute, 1, 1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "option", _altova_ti_altova_printerModelType, _altova_ti_altova_optionType2, Altova.TypeInfo.MemberFlags.None, 0, -1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "installedPrinters", _altova_ti_altova_printerModelType, _altova_ti_altova_installedPrintersType, Altova.TypeInfo.MemberFlags.None, 0, 1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "deviceEvent", _altova_ti_altova_printerModelType, _altova_ti_altova_deviceEventType, Altova.TypeInfo.MemberFlags.None, 0, -1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "name", _altova_ti_altova_optionType2, _altova_ti_xs_altova_string2, Altova.TypeInfo.MemberFlags.IsAttribute, 1, 1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "value", _altova_ti_altova_optionType2, _altova_ti_xs_altova_string2, Altova.TypeInfo.MemberFlags.IsAttribute, 1, 1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "printer", _altova_ti_altova_installedPrintersType, _altova_ti_altova_printerType, Altova.TypeInfo.MemberFlags.None, 0, -1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "name", _altova_ti_altova_printerType, _altova_ti_xs_altova_anySimpleType, Altova.TypeInfo.MemberFlags.IsAttribute, 1, 1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "option", _altova_ti_altova_printerType, _altova_ti_altova_optionType3, Altova.TypeInfo.MemberFlags.None, 0, -1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "name", _altova_ti_altova_optionType3, _altova_ti_xs_altova_string2, Altova.TypeInfo.MemberFlags.IsAttribute, 1, 1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "value", _altova_ti_altova_optionType3, _altova_ti_xs_altova_string2, Altova.TypeInfo.MemberFlags.IsAttribute, 1, 1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "", _altova_ti_altova_deviceEventType, _altova_ti_xs_altova_string2, Altova.TypeInfo.MemberFlags.IsAttribute, 1, 1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "deviceID", _altova_ti_altova_deviceEventType, _altova_ti_xs_altova_int2, Altova.TypeInfo.MemberFlags.IsAttribute, 1, 1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "stringID", _altova_ti_altova_deviceEventType, _altova_ti_xs_altova_string2, Altova.TypeInfo.MemberFlags.IsAttribute, 1, 1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "category", _altova_ti_altova_deviceEventType, _altova_ti_altova_categoryType, Altova.TypeInfo.MemberFlags.IsAttribute, 1, 1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "level", _altova_ti_altova_deviceEventType, _altova_ti_altova_levelType, Altova.TypeInfo.MemberFlags.IsAttribute, 1, 1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "", _altova_ti_xs_altova_anyType, _altova_ti_xs_altova_anySimpleType, Altova.TypeInfo.MemberFlags.IsAttribute, 0, -1), 
new Altova.TypeInfo.MemberInfo( binder, 
"", "", _altova_ti_xs_altova_stringType, _altova_ti_xs_altova_string2, Altova.TypeInfo.MemberFlags.IsAttribute, 1, 1)
};
} // class norviRix_TypeInfo
} // namespace norviRix
