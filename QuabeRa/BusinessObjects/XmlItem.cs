using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace QuabeRa.BusinessObjects
{
    /// <summary>An XML document (e.g. an application model) to load, edit and write back.</summary>
    public class XmlItem : IDisposable
    {
        private XmlDocument document;

        /// <summary>The document element, after LoadXmlString.</summary>
        public XmlNode Root { get; private set; }

        public void LoadXmlString(string xml)
        {
            document = new XmlDocument();
            document.LoadXml(xml);
            Root = new XmlNode(document.DocumentElement);
        }

        /// <summary>The document as a string.</summary>
        public string Save()
        {
            return document.OuterXml;
        }

        public void Dispose()
        {
            document = null;
            Root = null;
        }
    }

    /// <summary>An element of an XmlItem.</summary>
    public class XmlNode
    {
        private readonly XmlElement element;

        internal XmlNode(XmlElement element)
        {
            this.element = element;
        }

        /// <summary>The element's name.</summary>
        public string Tag
        {
            get { return element.Name; }
        }

        /// <summary>A new list of the child elements, so the caller may remove children while walking it.</summary>
        public List<XmlNode> GetChildNodes()
        {
            return element.ChildNodes.OfType<XmlElement>().Select(e => new XmlNode(e)).ToList();
        }

        public void RemoveChild(XmlNode node)
        {
            element.RemoveChild(node.element);
        }
    }
}
