// Stand-in for the MSXML2 COM library (Microsoft XML DOM), which is not here: its node, node list,
// element and document interfaces with the members the plug-in and its example call, done over
// System.Xml. One wrapper object per System.Xml node, so the same node is always the same object.
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml;

namespace MSXML2
{
    /// <summary>
    /// Interfaces modelled on MSXML's node, element, node list and document, implemented over
    /// System.Xml by DOMNode, DOMNodeList and DOMDocument; queries go to System.Xml's XPath, and
    /// load and save take only a path or URL string.
    /// </summary>
    public interface IXMLDOMNode
    {
        string nodeName { get; }
        string text { get; set; }
        IXMLDOMNode parentNode { get; }
        IXMLDOMNode nextSibling { get; }
        IXMLDOMDocument ownerDocument { get; }
        IXMLDOMNode selectSingleNode(string queryString);
        IXMLDOMNodeList selectNodes(string queryString);
        IXMLDOMNode appendChild(IXMLDOMNode newChild);
        IXMLDOMNode insertBefore(IXMLDOMNode newChild, object refChild);
        IXMLDOMNode removeChild(IXMLDOMNode childNode);
        IXMLDOMNode cloneNode(bool deep);
    }

    public interface IXMLDOMElement : IXMLDOMNode
    {
        object getAttribute(string name);
        void setAttribute(string name, object value);
        void removeAttribute(string name);
    }

    public interface IXMLDOMNodeList : IEnumerable
    {
        int length { get; }
        IXMLDOMNode this[int index] { get; }
    }

    public interface IXMLDOMDocument : IXMLDOMNode
    {
        bool load(object xmlSource);
        void save(object destination);
        IXMLDOMElement createElement(string tagName);
    }

    /// <summary>A node of the DOM: wraps one System.Xml node.</summary>
    public class DOMNode : IXMLDOMElement
    {
        private static readonly ConditionalWeakTable<XmlNode, DOMNode> wrappers = new ConditionalWeakTable<XmlNode, DOMNode>();

        /// <summary>The System.Xml node behind this one.</summary>
        public XmlNode Node { get; protected set; }

        protected DOMNode() { }

        private DOMNode(XmlNode node) { Node = node; }

        /// <summary>The wrapper of a System.Xml node (null for null).</summary>
        public static DOMNode Wrap(XmlNode node)
        {
            if (node == null) return null;
            return wrappers.GetValue(node, n => n is XmlDocument ? new DOMDocument((XmlDocument)n) : new DOMNode(n));
        }

        protected static void Register(DOMNode wrapper) { wrappers.Add(wrapper.Node, wrapper); }

        private static XmlNode Unwrap(object node) { return node == null ? null : ((DOMNode)node).Node; }

        public string nodeName => Node.Name;
        public string text
        {
            get => Node.InnerText;
            set
            {
                // An element set to "" keeps no text node, so it is written as <name />.
                if (value.Length == 0 && Node is XmlElement element) element.IsEmpty = true;
                else Node.InnerText = value;
            }
        }
        public IXMLDOMNode parentNode => Wrap(Node.ParentNode);
        public IXMLDOMNode nextSibling => Wrap(Node.NextSibling);
        public IXMLDOMDocument ownerDocument => (IXMLDOMDocument)Wrap(Node.OwnerDocument);

        public IXMLDOMNode selectSingleNode(string queryString) => Wrap(Node.SelectSingleNode(queryString));
        public IXMLDOMNodeList selectNodes(string queryString) => new DOMNodeList(Node.SelectNodes(queryString));

        public IXMLDOMNode appendChild(IXMLDOMNode newChild) => Wrap(Node.AppendChild(Adopt(newChild)));

        public IXMLDOMNode insertBefore(IXMLDOMNode newChild, object refChild)
            => Wrap(Node.InsertBefore(Adopt(newChild), Unwrap(refChild)));

        public IXMLDOMNode removeChild(IXMLDOMNode childNode) => Wrap(Node.RemoveChild(Unwrap(childNode)));
        public IXMLDOMNode cloneNode(bool deep) => Wrap(Node.CloneNode(deep));

        /// <summary>
        /// A missing attribute, or a node with no attribute collection, gives null here; MSXML's
        /// getAttribute gives a VT_NULL variant, which COM interop hands back as DBNull.Value.
        /// </summary>
        public object getAttribute(string name)
        {
            XmlAttribute attr = Node.Attributes?[name];
            return attr?.Value;
        }

        public void setAttribute(string name, object value) => ((XmlElement)Node).SetAttribute(name, value?.ToString());
        public void removeAttribute(string name) => ((XmlElement)Node).RemoveAttribute(name);

        // MSXML moves a node of another document into this one on insertion; System.Xml wants it imported.
        private XmlNode Adopt(IXMLDOMNode child)
        {
            XmlNode node = Unwrap(child);
            XmlDocument doc = Node as XmlDocument ?? Node.OwnerDocument;
            if (node.OwnerDocument != doc)
            {
                node.ParentNode?.RemoveChild(node);
                node = doc.ImportNode(node, true);
            }
            return node;
        }
    }

    public class DOMNodeList : IXMLDOMNodeList
    {
        private readonly List<XmlNode> nodes = new List<XmlNode>();

        public DOMNodeList(XmlNodeList list)
        {
            foreach (XmlNode n in list) nodes.Add(n);
        }

        public int length => nodes.Count;
        public IXMLDOMNode this[int index] => index >= 0 && index < nodes.Count ? DOMNode.Wrap(nodes[index]) : null;

        public IEnumerator GetEnumerator()
        {
            foreach (XmlNode n in nodes) yield return DOMNode.Wrap(n);
        }
    }

    /// <summary>The DOM document (the DOMDocument co-class).</summary>
    public class DOMDocument : DOMNode, IXMLDOMDocument
    {
        public DOMDocument()
        {
            Node = new XmlDocument();
            Register(this);
        }

        internal DOMDocument(XmlDocument doc) { Node = doc; }

        private XmlDocument Doc => (XmlDocument)Node;

        /// <summary>
        /// The source is read through ToString as a file path or URL, so a stream does not load as
        /// it does in MSXML; only XML and I/O errors give false here, and other failures throw.
        /// </summary>
        public bool load(object xmlSource)
        {
            try { Doc.Load(xmlSource.ToString()); return true; }
            catch (XmlException) { return false; }
            catch (System.IO.IOException) { return false; }
        }

        public void save(object destination) => Doc.Save(destination.ToString());

        public IXMLDOMElement createElement(string tagName) => (IXMLDOMElement)Wrap(Doc.CreateElement(tagName));
    }
}
