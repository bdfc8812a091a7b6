using System;
using System.IO;
using System.Windows.Forms;
using AtomNET;
using NET_AlloyBase;

namespace AtomHost
{
    /// <summary>
    /// The alloy database plug-in: loads the database file into the parser, creates the control and
    /// its AlloyBaseServer, hands them over the way the host does and asks the control (ATOM_Event
    /// code 49) whether the window may close.
    /// </summary>
    internal static class AlloyBaseExample
    {
        private const uint OnCloseQuerySaveEvent = 49;

        public static int Run(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: AtomHost alloybase FILE");
                return 2;
            }
            var parser = new CParserXML();
            if (!parser.Load(Path.GetFullPath(args[1])))
            {
                Console.Error.WriteLine("cannot load the alloy database " + args[1]);
                return 1;
            }

            var control = new MyUserControl();
            control.m_pMiddleMan = new MiddleMan();
            control.sExePath = AppDomain.CurrentDomain.BaseDirectory;
            control.m_pParserXML = parser;
            control.m_pAlloyBaseServer = new AlloyBaseServer(parser);
            control.Dock = DockStyle.Fill;

            var form = new Form { ClientSize = control.Size };
            // The control keeps its title (alloy count, unsaved-changes mark) in its Text.
            control.TextChanged += delegate { form.Text = control.Text; };
            form.Controls.Add(control);
            form.FormClosing += (sender, e) => e.Cancel = !MayClose(control);
            Application.Run(form);
            return 0;
        }

        private static unsafe bool MayClose(MyUserControl control)
        {
            int answer = 1;
            control.ATOM_Event(OnCloseQuerySaveEvent, (IntPtr)(&answer));
            return answer != 0;
        }
    }
}
