using MSXML2;

namespace NET_AlloyBase
{
    // The XML parser the host hands to the plug-in: it holds the alloy database document.
    public abstract class ParserXML
    {
        // The file the document was loaded from and is saved to
        public string FileName { get; protected set; }

        public abstract bool Load(string fileName);

        public abstract void Save();
    }

    // The parser over an XML DOM document; root is the document node, so absolute XPaths
    // (/catalog/...) work from it.
    public class CParserXML : ParserXML
    {
        public IXMLDOMNode root;

        public CParserXML()
        {
            root = new DOMDocument();
        }

        public override bool Load(string fileName)
        {
            IXMLDOMDocument doc = new DOMDocument();
            if (!doc.load(fileName))
            {
                return false;
            }
            root = doc;
            FileName = fileName;
            return true;
        }

        public override void Save()
        {
            ((IXMLDOMDocument)root).save(FileName);
        }
    }
}
