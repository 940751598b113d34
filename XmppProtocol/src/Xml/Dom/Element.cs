using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Xml;

namespace agsXMPP.Xml.Dom
{
    /// <summary>
    /// An XML element: tag name, namespace, attributes in the order they were set, text and child
    /// elements. A null Namespace means the parent's.
    /// </summary>
    public class Element
    {
        private string m_TagName;
        private string m_Namespace;
        private string m_Value;
        private OrderedDictionary m_Attributes = new OrderedDictionary();
        private List<Element> m_ChildNodes = new List<Element>();

        public Element()
        {
        }

        public Element(string tagName)
        {
            m_TagName = tagName;
        }

        public string TagName
        {
            get { return m_TagName; }
            set { m_TagName = value; }
        }

        public string Namespace
        {
            get { return m_Namespace; }
            set { m_Namespace = value; }
        }

        /// <summary>
        /// the text of the element
        /// </summary>
        public string Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }

        #region << Attributes >>
        /// <summary>
        /// the attribute's value, or null when it is missing
        /// </summary>
        public string GetAttribute(string name)
        {
            return (string)m_Attributes[name];
        }

        /// <summary>
        /// a null value removes the attribute
        /// </summary>
        public void SetAttribute(string name, string value)
        {
            if (value == null)
                RemoveAttribute(name);
            else
                m_Attributes[name] = value;
        }

        public void SetAttribute(string name, int value)
        {
            SetAttribute(name, value.ToString());
        }

        public bool HasAttribute(string name)
        {
            return m_Attributes.Contains(name);
        }

        public void RemoveAttribute(string name)
        {
            m_Attributes.Remove(name);
        }

        /// <summary>
        /// the attribute parsed as a member of enumType, ignoring case; -1 of that type when it is
        /// missing or no member
        /// </summary>
        public object GetAttributeEnum(string name, Type enumType)
        {
            string value = GetAttribute(name);
            try
            {
                return Enum.Parse(enumType, value, true);
            }
            catch (Exception)
            {
                return Enum.ToObject(enumType, -1);
            }
        }
        #endregion

        #region << Child elements >>
        public void AddChild(Element e)
        {
            m_ChildNodes.Add(e);
        }

        /// <summary>
        /// the text of the first child with this tag name, or null
        /// </summary>
        public string GetTag(string tagName)
        {
            Element e = FindTag(tagName);
            return e == null ? null : e.Value;
        }

        /// <summary>
        /// adds an empty child with this tag name, unless there is one
        /// </summary>
        public void SetTag(string tagName)
        {
            if (FindTag(tagName) == null)
                AddChild(new Element(tagName));
        }

        /// <summary>
        /// sets the text of the first child with this tag name, adding it when there is none
        /// </summary>
        public void SetTag(string tagName, string text)
        {
            SetTag(tagName);
            FindTag(tagName).Value = text;
        }

        public bool HasTag(string tagName)
        {
            return FindTag(tagName) != null;
        }

        public bool HasTag(Type type)
        {
            return SelectSingleElement(type) != null;
        }

        /// <summary>
        /// removes the first child with this tag name
        /// </summary>
        public bool RemoveTag(string tagName)
        {
            return m_ChildNodes.Remove(FindTag(tagName));
        }

        /// <summary>
        /// removes the first child of this type
        /// </summary>
        public bool RemoveTag(Type type)
        {
            return m_ChildNodes.Remove(SelectSingleElement(type));
        }

        /// <summary>
        /// the first child of this type (or of a type derived from it), or null
        /// </summary>
        public Element SelectSingleElement(Type type)
        {
            return m_ChildNodes.Find(e => type.IsInstanceOfType(e));
        }

        /// <summary>
        /// the children of this type (or of a type derived from it), in document order
        /// </summary>
        public ElementList SelectElements(Type type)
        {
            ElementList list = new ElementList();
            list.AddRange(m_ChildNodes.FindAll(e => type.IsInstanceOfType(e)));
            return list;
        }

        private Element FindTag(string tagName)
        {
            return m_ChildNodes.Find(e => e.TagName == tagName);
        }
        #endregion

        /// <summary>
        /// the element as XML, with xmlns wherever its namespace differs from its parent's
        /// </summary>
        public override string ToString()
        {
            StringWriter text = new StringWriter();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.OmitXmlDeclaration = true;
            using (XmlWriter writer = XmlWriter.Create(text, settings))
            {
                WriteTo(writer, "");
            }
            return text.ToString();
        }

        private void WriteTo(XmlWriter writer, string parentNamespace)
        {
            string ns = m_Namespace ?? parentNamespace;
            writer.WriteStartElement(m_TagName, ns);
            foreach (DictionaryEntry attribute in m_Attributes)
            {
                writer.WriteAttributeString((string)attribute.Key, (string)attribute.Value);
            }
            if (m_Value != null)
                writer.WriteString(m_Value);
            foreach (Element child in m_ChildNodes)
            {
                child.WriteTo(writer, ns);
            }
            writer.WriteEndElement();
        }
    }
}
