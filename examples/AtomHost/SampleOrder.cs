using System;
using System.Drawing;
using System.Windows.Forms;
using AtomNET;

namespace AtomHost
{
    /// <summary>
    /// `sampleorder FILE`: loads the document into the AtomNET stand-in and shows the sample order
    /// plug-in beside the host's table; tells the plug-in when the current probe or the table changes.
    /// </summary>
    internal static class SampleOrderExample
    {
        public static int Run(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: AtomHost sampleorder DOCUMENT.xml");
                return 2;
            }
            HostDocument.Load(args[1]);

            var control = new AtomSampleOrder.MyUserControl();
            control.m_pMiddleMan = new MiddleMan();
            control.sExePath = AppDomain.CurrentDomain.BaseDirectory;
            control.Dock = DockStyle.Fill;

            EventHandler onProbe = delegate { if (control.m_bRefillOnProbeChanged) control.OnCurrentProbeChange(); };
            Action<uint> onTable = delegate { if (control.m_bFormLoaded) control.SampleList_ReFill(); };
            HostDocument.CurrentProbeChanged += onProbe;
            HostDocument.TableEvent += onTable;

            Form form = SampleOrderTable.HostWindow("Порядок проб - " + args[1], new Size(900, 600), 430, control, control.ATOM_FormClosing);
            form.FormClosed += delegate
            {
                HostDocument.CurrentProbeChanged -= onProbe;
                HostDocument.TableEvent -= onTable;
            };
            Application.Run(form);
            return 0;
        }
    }
}
