using System;
using MSXML2;

namespace NET_AlloyBase
{
    // Helpers over the parser's document. The last flag of each says what to do when the node or
    // attribute is not there: true throws, false returns null / false.
    public static class NativeHelpers
    {
        // Last id given to a tree item (folder or alloy); see MyUserControl.GetNewNodeID
        public static int NodeIdCounter;

        // 1 for an alloy, 2 for a folder, 0 when the XPath finds neither
        public static int GetItemType(ParserXML parser, string xpath)
        {
            IXMLDOMNode node = ((CParserXML)parser).root.selectSingleNode(xpath);
            if (node == null)
            {
                return 0;
            }
            switch (node.nodeName)
            {
                case "alloy": return 1;
                case "folder": return 2;
                default: return 0;
            }
        }

        // The node the XPath selects from the document's root
        public static bool SelectNode(ParserXML parser, out IXMLDOMNode node, string xpath, bool bThrow)
        {
            node = ((CParserXML)parser).root.selectSingleNode(xpath);
            return Found(node != null, bThrow, "no node " + xpath);
        }

        // The value of an attribute of node (bXPath false), or the text of the element that the
        // XPath name selects from node (bXPath true); null when there is none.
        public static string GetNodeValue(ParserXML parser, IXMLDOMNode node, string name, bool bXPath, bool bThrow)
        {
            string value;
            if (bXPath)
            {
                IXMLDOMNode found = node.selectSingleNode(name);
                value = found == null ? null : found.text;
            }
            else
            {
                value = (string)((IXMLDOMElement)node).getAttribute(name);
            }
            Found(value != null, bThrow, "no value " + name + " in " + node.nodeName);
            return value;
        }

        // Adds an attribute that node does not have yet
        public static bool AddAttribute(ParserXML parser, IXMLDOMNode node, string name, string value, bool bThrow)
        {
            IXMLDOMElement element = (IXMLDOMElement)node;
            if (!Found(element.getAttribute(name) == null, bThrow, "attribute " + name + " exists in " + node.nodeName))
            {
                return false;
            }
            element.setAttribute(name, value);
            return true;
        }

        // Sets an attribute that node has
        public static bool SetAttribute(ParserXML parser, IXMLDOMNode node, string name, string value, bool bThrow)
        {
            IXMLDOMElement element = (IXMLDOMElement)node;
            if (!Found(element.getAttribute(name) != null, bThrow, "no attribute " + name + " in " + node.nodeName))
            {
                return false;
            }
            element.setAttribute(name, value);
            return true;
        }

        private static bool Found(bool ok, bool bThrow, string message)
        {
            if (!ok && bThrow)
            {
                throw new Exception("ParserXML: " + message);
            }
            return ok;
        }
    }
}
