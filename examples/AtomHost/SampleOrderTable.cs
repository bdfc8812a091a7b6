using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AtomNET;

namespace AtomHost
{
    /// <summary>
    /// The host's table beside a plug-in (sampleorder, speoperations): the document's probes and
    /// parallels; selecting rows makes the first one current and selects them all, as the host's table
    /// does. It follows the document when a plug-in changes it.
    /// </summary>
    internal sealed class SampleOrderTable : ListBox
    {
        private bool m_bFilling;

        public SampleOrderTable()
        {
            SelectionMode = SelectionMode.MultiExtended;
            IntegralHeight = false;
            Font = new Font(FontFamily.GenericMonospace, 9F);
            HostDocument.TableEvent += OnTableEvent;
            HostDocument.CurrentProbeChanged += OnCurrentProbeChanged;
            Fill();
        }

        protected override void Dispose(bool disposing)
        {
            HostDocument.TableEvent -= OnTableEvent;
            HostDocument.CurrentProbeChanged -= OnCurrentProbeChanged;
            base.Dispose(disposing);
        }

        // The host's window: this table on the left, the plug-in on the right; mayClose is the plug-in's
        // ATOM_FormClosing
        public static Form HostWindow(string title, Size size, int splitterDistance, Control plugin, Func<bool> mayClose)
        {
            var form = new Form { Text = title, ClientSize = size };
            var split = new SplitContainer { Dock = DockStyle.Fill };
            split.Panel1.Controls.Add(new SampleOrderTable { Dock = DockStyle.Fill });
            split.Panel2.Controls.Add(plugin);
            form.Controls.Add(split);
            split.SplitterDistance = splitterDistance;
            form.FormClosing += (s, e) => e.Cancel = !mayClose();
            return form;
        }

        private void OnTableEvent(uint code) => Fill();

        private void OnCurrentProbeChanged(object sender, EventArgs e) => Fill();

        // One row an item: a probe's name (* current), a parallel's frames, mean and filters
        private static string Row(TProbe p)
        {
            if (p.ParentID == -1)
                return (p.ID == HostDocument.CurrentProbeID ? "* " : "  ") + p.Name;
            TSPE_Net spe = new MiddleMan().SPE_Get_FromTable(p.ID, p.ParentID);
            if (!spe.IsInit())
                return "      " + p.Name + "  (не измерена)";
            double mean = Enumerable.Range(0, spe.NumSPE).SelectMany(k => spe.m_Values[k]).Average();
            return string.Format("      {0}  кадров {1}, среднее {2:0.###}  {3}", p.Name, spe.NumSPE, mean,
                spe.m_Filters == eFilter.None ? "" : spe.m_Filters.ToString());
        }

        private void Fill()
        {
            m_bFilling = true;
            BeginUpdate();
            Items.Clear();
            foreach (TProbe p in HostDocument.Items)
            {
                int i = Items.Add(Row(p));
                if (HostDocument.Selection.Contains(p.ID))
                    SetSelected(i, true);
            }
            EndUpdate();
            m_bFilling = false;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (m_bFilling || SelectedIndices.Count == 0)
                return;
            int[] ids = SelectedIndices.Cast<int>().Select(i => HostDocument.Items[i].ID).ToArray();
            m_bFilling = true;
            HostDocument.SetCurrentItem(ids[0]);
            m_bFilling = false;
            HostDocument.Select(ids);
        }
    }
}
