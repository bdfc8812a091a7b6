// Stand-in for the host program's element dialog (behind ELEM_UserSelectElement_Dialog): a button an
// element in atomic number order, those with lines in the lines database in bold, the current one
// pressed. A click chooses the element (OK); closing the dialog cancels.
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AtomNET
{
    internal class ElementDialog : Form
    {
        public int Selected;

        public ElementDialog(TElementCollection elements, int current)
        {
            Text = "Выбор элемента";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(18 * 36 + 8, 6 * 30 + 8);
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, Padding = new Padding(4) };
            foreach (TElement e in elements.OrderBy(x => x.Number))
            {
                Button b = new Button { Text = e.ShortName, Size = new Size(34, 28), Margin = new Padding(1), Tag = e.Number };
                if (LinesDocument.LinesOf(e.Number, false)?.Count > 0) b.Font = new Font(b.Font, FontStyle.Bold);
                if (e.Number == current) b.BackColor = SystemColors.Highlight;
                b.Click += (s, a) => { Selected = (int)((Button)s).Tag; DialogResult = DialogResult.OK; };
                panel.Controls.Add(b);
            }
            Controls.Add(panel);
        }
    }
}
