using System.Windows.Forms;

namespace AtomMediaVisualizer
{
    // The plug-in's Windows Forms control, hosted by the native CWinFormsControl (Module1.GetUserControl).
    public class MyUserControl : UserControl
    {
    }
}

// CWin32Window.cs imports this namespace; nothing it uses lives there.
namespace Atom.Vis
{
}
