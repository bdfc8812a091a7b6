using System.Windows.Forms;
using System.Xml.Serialization;


namespace NET_LinesBase
{
    public delegate void UpdatePreviewFunction();
}
