// Stand-in for the Altova XML data-binding runtime, classes Altova.Xml.Xs (the value formatters of
// the XML Schema built-in types, named in the generated type tables) and Altova.Xml.XsValidation
// (the facet checks named there). Only the members the generated code uses.
using System.Globalization;
using System.Xml;

namespace Altova.Xml
{
	/// <summary>
	/// Writes a value in the lexical form of an XML Schema simple type; date and time kinds differ
	/// only by their pattern.
	/// </summary>
	public class ValueFormatter
	{
		string dateTimePattern;

		public ValueFormatter(string dateTimePattern)
		{
			this.dateTimePattern = dateTimePattern;
		}

		public string Format(object value)
		{
			if (value is System.DateTime)
				return ((System.DateTime)value).ToString(dateTimePattern ?? "yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
			if (value is System.TimeSpan)
				return XmlConvert.ToString((System.TimeSpan)value);
			if (value is byte[])
				return System.BitConverter.ToString((byte[])value).Replace("-", "");
			if (value is double)
				return XmlConvert.ToString((double)value);
			if (value is bool)
				return XmlConvert.ToString((bool)value);
			return System.Convert.ToString(value, CultureInfo.InvariantCulture);
		}
	}

	public static class Xs
	{
		public static readonly ValueFormatter AnySimpleTypeFormatter = new ValueFormatter(null);
		public static readonly ValueFormatter IntegerFormatter = new ValueFormatter(null);
		public static readonly ValueFormatter DecimalFormatter = new ValueFormatter(null);
		public static readonly ValueFormatter DoubleFormatter = new ValueFormatter(null);
		public static readonly ValueFormatter DurationFormatter = new ValueFormatter(null);
		public static readonly ValueFormatter HexBinaryFormatter = new ValueFormatter(null);
		public static readonly ValueFormatter DateTimeFormatter = new ValueFormatter("yyyy-MM-ddTHH:mm:ss");
		public static readonly ValueFormatter DateFormatter = new ValueFormatter("yyyy-MM-dd");
		public static readonly ValueFormatter TimeFormatter = new ValueFormatter("HH:mm:ss");
		public static readonly ValueFormatter GYearMonthFormatter = new ValueFormatter("yyyy-MM");
		public static readonly ValueFormatter GYearFormatter = new ValueFormatter("yyyy");
		public static readonly ValueFormatter GMonthDayFormatter = new ValueFormatter("--MM-dd");
		public static readonly ValueFormatter GMonthFormatter = new ValueFormatter("--MM");
		public static readonly ValueFormatter GDayFormatter = new ValueFormatter("---dd");
	}

	public static class XsValidation
	{
		/// <summary>
		/// An enumeration facet accepts exactly its own literal.
		/// </summary>
		public static readonly Altova.TypeInfo.FacetCheck facetCheck_string_enumeration = delegate(string value, Altova.TypeInfo.FacetInfo facet)
		{
			return value == facet.stringValue;
		};
	}
}
