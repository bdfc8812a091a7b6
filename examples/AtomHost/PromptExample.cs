using System.Drawing;
using System.Windows.Forms;
using RichControlLibrary;

namespace AtomHost
{
    /// <summary>
    /// The control library's example: a TextBoxPrompt and a ComboBoxPrompt showing their prompts.
    /// </summary>
    internal static class PromptExample
    {
        public static int Run()
        {
            var form = new Form { Text = "RichControlLibrary", ClientSize = new Size(320, 115) };
            var text = new TextBoxPrompt { PromptText = "Sample name", Location = new Point(10, 10), Width = 300, TabIndex = 1 };
            var combo = new ComboBoxPrompt { PromptText = "Choose a device", Location = new Point(10, 45), Width = 300, TabIndex = 2 };
            combo.Items.AddRange(new object[] { "Device A", "Device B" });
            form.Controls.Add(text);
            form.Controls.Add(combo);
            // The button takes the focus first, so both boxes show their prompts.
            var close = new Button { Text = "Close", TabIndex = 0, Location = new Point(235, 80) };
            close.Click += delegate { form.Close(); };
            form.Controls.Add(close);
            Application.Run(form);
            return 0;
        }
    }
}
