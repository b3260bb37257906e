// Stand-in for the Altova XML data-binding runtime, class Altova.Xml.XmlTreeOperations: the static
// helpers the generated classes call to find, read and write attributes, text content and child
// elements of a System.Xml node, and to load and save a whole document. Only what the generated
// code uses.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace Altova.Xml
{
	public static class XmlTreeOperations
	{
		public static XmlNode FindAttribute(XmlNode node, Altova.TypeInfo.MemberInfo info)
		{
			XmlElement element = node as XmlElement;
			return element == null ? null : element.GetAttributeNode(info.localName, info.namespaceURI);
		}

		/// <summary>
		/// The child elements of the member, in document order, as a list that stays valid while
		/// the document is changed.
		/// </summary>
		public static List<XmlNode> GetElements(XmlNode node, Altova.TypeInfo.MemberInfo info)
		{
			List<XmlNode> elements = new List<XmlNode>();
			foreach (XmlNode child in node.ChildNodes)
			{
				if (child.NodeType == XmlNodeType.Element && child.LocalName == info.localName && child.NamespaceURI == info.namespaceURI)
					elements.Add(child);
			}
			return elements;
		}

		/// <summary>
		/// The text of an attribute node, or of an element for its unnamed (text content) member;
		/// null for a missing node.
		/// </summary>
		public static string CastToString(XmlNode node, Altova.TypeInfo.MemberInfo info)
		{
			return node == null ? null : node.InnerText;
		}

		public static int CastToInt(XmlNode node, Altova.TypeInfo.MemberInfo info)
		{
			if (node == null)
				throw new System.InvalidOperationException("Value '" + info.localName + "' is missing.");
			return XmlConvert.ToInt32(node.InnerText);
		}

		/// <summary>
		/// Sets the member's attribute on the element, creating it if needed, or, for the unnamed
		/// member, the element's text content.
		/// </summary>
		public static void SetValue(XmlNode node, Altova.TypeInfo.MemberInfo info, string value)
		{
			if (info.localName.Length == 0)
				node.InnerText = value;
			else
				((XmlElement)node).SetAttribute(info.localName, info.namespaceURI, value);
		}

		public static void SetValue(XmlNode node, Altova.TypeInfo.MemberInfo info, int value)
		{
			ValueFormatter formatter = info.DataType.formatter ?? Xs.AnySimpleTypeFormatter;
			SetValue(node, info, formatter.Format(value));
		}

		/// <summary>
		/// Sets an attribute whose value is a qualified name (xsi:type), declaring a prefix for the
		/// name's namespace on the element when none is in scope.
		/// </summary>
		public static void SetAttribute(XmlNode node, string qualifiedName, string namespaceURI, XmlQualifiedName value)
		{
			XmlElement element = (XmlElement)node;
			string prefix = element.GetPrefixOfNamespace(value.Namespace);
			if (prefix.Length == 0 && value.Namespace.Length != 0)
			{
				prefix = "xs";
				element.SetAttribute("xmlns:" + prefix, value.Namespace);
			}
			XmlAttribute attribute = element.OwnerDocument.CreateAttribute(qualifiedName, namespaceURI);
			attribute.Value = prefix.Length == 0 ? value.Name : prefix + ":" + value.Name;
			element.SetAttributeNode(attribute);
		}

		public static XmlDocument LoadDocument(string filename)
		{
			XmlDocument document = new XmlDocument();
			document.Load(filename);
			return document;
		}

		public static XmlDocument LoadXml(string xml)
		{
			XmlDocument document = new XmlDocument();
			document.LoadXml(xml);
			return document;
		}

		/// <summary>
		/// Writes the document as UTF-8 (no byte order mark); when prettyPrint is set, indented and
		/// ending with a line break.
		/// </summary>
		public static void SaveDocument(XmlDocument document, string filename, bool prettyPrint)
		{
			using (StreamWriter file = new StreamWriter(filename, false, new UTF8Encoding(false)))
			{
				using (XmlWriter writer = XmlWriter.Create(file, WriterSettings(prettyPrint)))
				{
					document.Save(writer);
				}
				if (prettyPrint)
					file.Write("\n");
			}
		}

		/// <summary>
		/// The document as a string, without the XML declaration.
		/// </summary>
		public static string SaveXml(XmlDocument document, bool prettyPrint)
		{
			XmlWriterSettings settings = WriterSettings(prettyPrint);
			settings.OmitXmlDeclaration = true;
			StringWriter text = new StringWriter(CultureInfo.InvariantCulture);
			using (XmlWriter writer = XmlWriter.Create(text, settings))
			{
				foreach (XmlNode child in document.ChildNodes)
				{
					if (child.NodeType != XmlNodeType.XmlDeclaration)
						child.WriteTo(writer);
				}
			}
			return text.ToString();
		}

		static XmlWriterSettings WriterSettings(bool prettyPrint)
		{
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = prettyPrint;
			settings.NewLineChars = "\n";
			return settings;
		}
	}
}
