using System;
using System.Windows.Forms;

namespace AtomHost
{
    /// <summary>
    /// Starts what the first argument names, the way the host program does.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            string what = args.Length > 0 ? args[0] : "";
            switch (what)
            {
                case "prompt": return PromptExample.Run();
                default:
                    Console.Error.WriteLine("usage: AtomHost prompt");
                    return 2;
            }
        }
    }
}
