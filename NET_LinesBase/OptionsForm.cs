/*
 * Dialog for ticking which intensity columns the lines grid shows, with each change previewed at
 * once. The constructor builds the controls and hooks three handlers. Shown copies every item's
 * check into m_bBackup. Each ItemCheck posts the preview callback so that it runs after the check
 * has changed. FormClosing writes the copy back unless the dialog ended with OK. The form adds no
 * items itself, and checkedListBox_Int is public.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NET_LinesBase
{
    // Options of the lines database: which intensity columns the lines grid shows. Every check is shown
    // in the grid at once (through the update-preview callback); Cancel puts the checks back.
    public class OptionsForm : Form
    {
        /// <summary>
        /// Public, so items and their checks are read and written from outside the form.
        /// </summary>
        public CheckedListBox checkedListBox_Int;
        private Button buttonOK;
        private Button buttonCancel;
        /// <summary>
        /// May be null, in which case checks change with no preview.
        /// </summary>
        private readonly UpdatePreviewFunction m_fnUpdatePreview;
        /// <summary>
        /// Check state of item i at the moment the form was shown; null until Shown has run.
        /// </summary>
        private bool[] m_bBackup;

        public OptionsForm(UpdatePreviewFunction fnUpdatePreview)
        {
            m_fnUpdatePreview = fnUpdatePreview;

            Text = "Опции: база спектральных линий";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(300, 260);

            Label label = new Label { Text = "Показывать интенсивности:", Location = new Point(8, 8), AutoSize = true };
            // CheckOnClick lets a single click toggle an item, and each toggle raises ItemCheck.
            checkedListBox_Int = new CheckedListBox { Location = new Point(8, 28), Size = new Size(284, 190), CheckOnClick = true };
            checkedListBox_Int.ItemCheck += checkedListBox_Int_ItemCheck;
            // A button's DialogResult sets the form's DialogResult and closes it; FormClosing
            // reads that value to choose between keeping and restoring.
            buttonOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(136, 226), Size = new Size(75, 26) };
            buttonCancel = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel, Location = new Point(217, 226), Size = new Size(75, 26) };
            Controls.AddRange(new Control[] { label, checkedListBox_Int, buttonOK, buttonCancel });
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            Shown += OptionsForm_Shown;
            FormClosing += OptionsForm_FormClosing;
        }

        private void OptionsForm_Shown(object sender, EventArgs e)
        {
            // The length is fixed at Shown, so items added afterwards have no backup entry.
            m_bBackup = new bool[checkedListBox_Int.Items.Count];
            for (int i = 0; i < m_bBackup.Length; ++i)
            {
                m_bBackup[i] = checkedListBox_Int.GetItemChecked(i);
            }
        }

        // ItemCheck comes before the check changes: the grid is updated once it has
        private void checkedListBox_Int_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // BeginInvoke needs a window handle, so checks set before the handle exists (such as
            // while the list is filled) trigger no preview.
            if (m_fnUpdatePreview != null && IsHandleCreated)
            {
                // Posting defers the callback until ItemCheck has returned and the new state is
                // stored.
                BeginInvoke(new MethodInvoker(() => m_fnUpdatePreview()));
            }
        }

        // Cancel, as the close box, puts the checks back
        private void OptionsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // OK keeps the current checks; a null backup means the form was never shown, so there
            // is nothing to restore.
            if (DialogResult == DialogResult.OK || m_bBackup == null) return;
            // Bounded by both lengths: with 5 saved states and 4 items, only items 0 to 3 are
            // restored.
            for (int i = 0; i < m_bBackup.Length && i < checkedListBox_Int.Items.Count; ++i)
            {
                // A restore that changes an item raises ItemCheck again, so the grid preview
                // returns to the saved columns too.
                checkedListBox_Int.SetItemChecked(i, m_bBackup[i]);
            }
        }
    }
}
