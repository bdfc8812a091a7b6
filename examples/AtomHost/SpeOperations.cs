using System;
using System.Drawing;
using System.Windows.Forms;
using AtomNET;

namespace AtomHost
{
    /// <summary>
    /// `speoperations FILE`: loads the document into the AtomNET stand-in and shows the spectrum
    /// operations plug-in beside the host's table; sends it the host's codes (ATOM_Event) after each
    /// change to the table, and ATOM_FormClosing, ATOM_OnDestroy, ATOM_PluginUnload on close.
    /// </summary>
    internal static class SpeOperationsExample
    {
        public static int Run(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: AtomHost speoperations DOCUMENT.xml");
                return 2;
            }
            HostDocument.Load(args[1]);

            var control = new AtomSpeOperations.MyUserControl();
            control.m_pMiddleMan = new MiddleMan();
            control.sExePath = AppDomain.CurrentDomain.BaseDirectory;
            control.Dock = DockStyle.Fill;

            Action<uint> onTable = code => { if (control.m_bFormLoaded) control.ATOM_Event(code, IntPtr.Zero); };
            HostDocument.TableEvent += onTable;

            Form form = SampleOrderTable.HostWindow("Операции со спектрами - " + args[1], new Size(1000, 640), 480, control, control.ATOM_FormClosing);
            form.FormClosed += delegate
            {
                HostDocument.TableEvent -= onTable;
                control.ATOM_OnDestroy();
                control.ATOM_PluginUnload();
            };
            Application.Run(form);
            return 0;
        }
    }
}
