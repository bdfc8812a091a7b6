using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RichControlLibrary
{
    /// <summary>
    /// The text selection members of the prompt controls, beside IControl.
    /// </summary>
    public interface ITextControl
    {
        void Select(int emStart, int emLength);
        void SelectAll();
    }
}
