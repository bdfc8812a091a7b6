using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AtomNET;

namespace AtomHost
{
    /// <summary>
    /// `linesbase FILE [DOCUMENT.xml]`: loads the lines database (.mnd) and the document with the
    /// current spectrum (samples/lines_spectrum.xml when none is given) into the AtomNET stand-in and
    /// shows the lines database plug-in; hands the host's messages on to it (ATOM_Event) and asks it
    /// before closing (code 49).
    /// </summary>
    internal static class LinesBaseExample
    {
        public static unsafe int Run(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: AtomHost linesbase FILE.mnd [DOCUMENT.xml]");
                return 2;
            }
            LinesDocument.Load(args[1]);
            HostDocument.Load(args.Length > 2 ? args[2] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "samples", "lines_spectrum.xml"));

            var control = new NET_LinesBase.MyUserControl();
            control.sExePath = AppDomain.CurrentDomain.BaseDirectory;
            control.Dock = DockStyle.Fill;

            Action<uint, IntPtr> onMessage = (code, pv) => control.ATOM_Event(code, pv);
            LinesDocument.Message += onMessage;

            var form = new Form { Text = "База спектральных линий - " + args[1], ClientSize = new Size(760, 600) };
            form.Controls.Add(control);
            form.Shown += delegate { control.ATOM_Event((uint)Atom64MsgCode.AME_AFTER_SHOW, IntPtr.Zero); };
            form.FormClosing += (s, e) =>
            {
                int mayClose = 1;
                control.ATOM_Event((uint)Atom64MsgCode.AME_PARAM_MND_COUNT, new IntPtr(&mayClose));
                e.Cancel = mayClose == 0;
            };
            form.FormClosed += delegate
            {
                control.ATOM_OnDestroy();
                control.ATOM_PluginUnload();
                LinesDocument.Message -= onMessage;
            };
            Application.Run(form);
            return 0;
        }
    }
}
