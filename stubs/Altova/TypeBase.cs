// Stand-in for the Altova XML data-binding runtime, class Altova.Xml.TypeBase: the base of every
// generated class. It wraps one node of a System.Xml document and reads and changes that node's
// attributes and child elements in place. Only the members the generated code uses.
using System.Collections.Generic;
using System.Xml;

namespace Altova.Xml
{
	public class TypeBase
	{
		XmlNode node;

		public TypeBase(XmlNode node)
		{
			this.node = node;
		}

		public XmlNode Node
		{
			get { return node; }
		}

		/// <summary>
		/// The attribute node of the member, or null when the element does not carry it.
		/// </summary>
		public XmlNode GetAttribute(Altova.TypeInfo.MemberInfo info)
		{
			return XmlTreeOperations.FindAttribute(node, info);
		}

		public void RemoveAttribute(Altova.TypeInfo.MemberInfo info)
		{
			XmlAttribute attribute = (XmlAttribute)XmlTreeOperations.FindAttribute(node, info);
			if (attribute != null)
				((XmlElement)node).Attributes.Remove(attribute);
		}

		/// <summary>
		/// The index-th child element of the member; throws when there are not that many.
		/// </summary>
		public XmlNode GetElementAt(Altova.TypeInfo.MemberInfo info, int index)
		{
			List<XmlNode> elements = XmlTreeOperations.GetElements(node, info);
			if (index < 0 || index >= elements.Count)
				throw new System.InvalidOperationException("Element '" + info.localName + "' not found at index " + index + ".");
			return elements[index];
		}

		public XmlNode GetElementFirst(Altova.TypeInfo.MemberInfo info)
		{
			return GetElementAt(info, 0);
		}

		public XmlNode GetElementLast(Altova.TypeInfo.MemberInfo info)
		{
			return GetElementAt(info, CountElement(info) - 1);
		}

		/// <summary>
		/// Adds a new, empty child element of the member after the last one it already has (at the
		/// end when it has none) and returns it.
		/// </summary>
		public XmlNode CreateElement(Altova.TypeInfo.MemberInfo info)
		{
			XmlDocument document = node as XmlDocument ?? node.OwnerDocument;
			XmlElement element = document.CreateElement(info.localName, info.namespaceURI);
			List<XmlNode> elements = XmlTreeOperations.GetElements(node, info);
			if (elements.Count > 0)
				node.InsertAfter(element, elements[elements.Count - 1]);
			else
				node.AppendChild(element);
			return element;
		}

		public int CountElement(Altova.TypeInfo.MemberInfo info)
		{
			return XmlTreeOperations.GetElements(node, info).Count;
		}

		/// <summary>
		/// Removes every child element of the member.
		/// </summary>
		public void RemoveElement(Altova.TypeInfo.MemberInfo info)
		{
			foreach (XmlNode element in XmlTreeOperations.GetElements(node, info))
				node.RemoveChild(element);
		}

		public void RemoveElementAt(Altova.TypeInfo.MemberInfo info, int index)
		{
			node.RemoveChild(GetElementAt(info, index));
		}

		/// <summary>
		/// The index, from first up to but not including end, of the facet of the member's type
		/// that accepts the value; -1 when none does (also for a missing value).
		/// </summary>
		public static int GetEnumerationIndex(Altova.TypeInfo.MemberInfo info, string value, int first, int end)
		{
			Altova.TypeInfo.FacetInfo[] facets = info.DataType.facets;
			for (int i = first; i < end; i++)
			{
				if (facets[i].check(value, facets[i]))
					return i;
			}
			return -1;
		}
	}
}
