/*
 * Dispatches on the first argument to one example command and returns that command's result as the
 * process exit code. An empty or unknown command prints the usage line and returns 2, the same
 * code the commands use for bad usage.
 */
using System;
using System.Windows.Forms;

namespace AtomHost
{
    /// <summary>
    /// Starts what the first argument names, the way the host program does.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// WinForms and WPF windows need the main thread to run in a single-threaded apartment.
        /// </summary>
        [STAThread]
        private static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            string what = args.Length > 0 ? args[0] : "";
            switch (what)
            {
                case "prompt": return PromptExample.Run();
                case "alloybase": return AlloyBaseExample.Run(args);
                case "alloyquery": return AlloyQueryExample.Run(args);
                case "periodictable": return PeriodicTableExample.Run(args);
                case "sampleorder": return SampleOrderExample.Run(args);
                case "speoperations": return SpeOperationsExample.Run(args);
                case "devices": return AutoWLExample.Devices();
                // A missing optional trailing argument becomes null, which the commands read as
                // "not given".
                case "badspectrum": return AutoWLExample.BadSpectrum(args[1], args.Length > 2 ? args[2] : null);
                case "subwl": return CalibrationExample.SubWL(args[1]);
                case "calibrate": return CalibrationExample.Calibrate(args[1], args[2], args.Length > 3 ? args[3] : null);
                case "linesbase": return LinesBaseExample.Run(args);
                // The element is given as its atomic number, and int.Parse throws on text that is
                // not an integer.
                case "correlate": return CalibrationExample.Correlate(args[1], int.Parse(args[2]));
                default:
                    Console.Error.WriteLine("usage: AtomHost prompt | alloybase FILE | alloyquery FILE ALLOY ELEMENT | periodictable [NUMBERS] | sampleorder FILE | speoperations FILE | devices | badspectrum FILE [DEVICE] | subwl FILE | calibrate FILE DEVICE [RESULT.wl] | correlate FILE ELEMENT | linesbase FILE [DOCUMENT]");
                    return 2;
            }
        }
    }
}
