/*
 * Three commands share Open, which loads the document and, when present, the .mnd line list beside
 * it, then returns the first measured parallel's ID as the storage handle. SubWL runs the
 * sub-calibration and prints each group's best iteration and every line's coefficients before and
 * after. Calibrate finds a device by name, builds a CalibrationContext around a copy of the
 * spectrum's wavelength polynomials and runs the Calibrator with handlers that print to the
 * console. Correlate finds peaks and prints one element's correlation curve. Each command returns
 * 1 when Open returns 0.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using AtomNET;
using AutoWL;

namespace AtomHost
{
    /// <summary>
    /// AutoWL's wavelength calibration run the way the host runs it, on the spectrum of the current
    /// probe's first measured parallel of the document FILE (the line list: FILE with extension .mnd
    /// beside it): `subwl FILE`, `calibrate FILE DEVICE [RESULT.wl]`, `correlate FILE ELEMENT`.
    /// samples/autowl.xml (made by samples/make_autowl.py) is such a document.
    /// </summary>
    internal static class CalibrationExample
    {
        /// <summary>
        /// Coefficients are printed with the invariant culture, so the decimal separator is a point
        /// whatever the system locale.
        /// </summary>
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        // Loads the document and its line list; the storage pointer the host would hand AutoWL
        // (the parallel's ID), or 0 when there is no measured parallel
        internal static int Open(string file)
        {
            HostDocument.Load(file);
            // The line list is optional; without the .mnd file only the document is loaded.
            string mnd = Path.ChangeExtension(file, ".mnd");
            if (File.Exists(mnd)) LinesDocument.Load(mnd);
            var middleMan = new MiddleMan();
            TProbe parallel = middleMan.DATAITEM_GetParallelsOfProbeID(middleMan.TABLE_Get_CurrentProbeID())
                .FirstOrDefault(p => middleMan.SPE_Get_FromTable(p.ID, p.ParentID) != null);
            if (parallel == null) Console.Error.WriteLine("The current probe has no measured parallel.");
            // 0 serves as the no-parallel result, and every caller checks for it before going on.
            return parallel == null ? 0 : parallel.ID;
        }

        public static unsafe int SubWL(string file)
        {
            int storage = Open(file);
            if (storage == 0) return 1;
            void* pStorage = (void*)new IntPtr(storage);
            // The spectrum is fetched before SubWL and again after it, so each line's coefficients
            // can be compared. SubWL gets null as its first argument and the storage pointer as
            // its second.
            TSPE_Net before = new MiddleMan().SPE_Get_ByDocumentStorage(pStorage);
            SubCalibrationResult result = AutoWLUtility.SubWL(null, pStorage);
            TSPE_Net after = new MiddleMan().SPE_Get_ByDocumentStorage(pStorage);
            Console.WriteLine("result: {0}", result.Code);
            for (int g = 0; g < result.IterationResults.Length; g++)
            {
                // Each group has its own iteration list. A null best index means no iteration was
                // found for that group.
                int? best = result.BestIterationResultIndices[g];
                if (best == null)
                {
                    Console.WriteLine("group {0}: not found", g);
                    continue;
                }
                var it = result.IterationResults[g][best.Value];
                Console.WriteLine("group {0}: element {1}, shift {2:0.###} pixels, scale {3:0.######}, SNR {4:0.0}, width {5:0.0}",
                    g, it.ElementNumber, it.Shift, it.Scale, it.Peak.SNR, it.Peak.Width);
            }
            for (int i = 0; i < after.NumLines; i++)
            {
                Console.WriteLine("line {0} (group {1}): before {2}", i, after.GetGroupIndex(i), Coeffs(before.GetWLCoeffs(i), before.WLPow));
                Console.WriteLine("                 after  {0}", Coeffs(after.GetWLCoeffs(i), after.WLPow));
            }
            GC.KeepAlive(before); // they own the buffers GetWLCoeffs points into
            GC.KeepAlive(after);
            // Only the Unsuccess code counts as failure; every other result code exits with 0.
            return result.Code == SubCalibrationResult.ResultCode.Unsuccess ? 1 : 0;
        }

        // Calibrates the spectrum for the device named (standard, standard function or user device),
        // printing each crystal's state and coefficients; with RESULT writes the wavelength file
        public static unsafe int Calibrate(string file, string deviceName, string resultFile)
        {
            int storage = Open(file);
            if (storage == 0) return 1;
            var middleMan = new MiddleMan();
            // Cast<Device> gives the three differently typed lists a common element type so that
            // Concat can join them. The first device with the given name wins, searching standard
            // devices first, then standard function devices, then user devices.
            Device device = DeviceManager.LoadStandardDevices().Cast<Device>()
                .Concat(DeviceManager.LoadStandardFunctionDevices()).Concat(DeviceManager.LoadUserDevices())
                .FirstOrDefault(d => d.Name == deviceName);
            if (device == null)
            {
                Console.Error.WriteLine("No such device: " + deviceName);
                return 1;
            }
            TSPE_Net spe = middleMan.SPE_Get_ByDocumentStorage((void*)new IntPtr(storage));
            var spectrum = new Spectrum { Header = middleMan.DATAITEM_GetProbeByID(storage), Spe = spe };
            CalibrationSettings settings = AutoWLConstants.CalibrationSettings;
            // Only elements with at least one line for correlation analysis take part. The
            // null-conditional operator makes a missing collection count as empty.
            int[] elements = middleMan.ELEM_GetAllElements().Select(e => e.Number)
                .Where(n => middleMan.MND_GetLinesCollectionForCorrelationAnalysis(n)?.Count > 0).ToArray();
            ElementPeaks standardPeaks = Utility.GetStandardLines(middleMan, elements, false, false);
            // The log folder is cleared first, and CreateLogDirectory is then given the same path
            // for this run's logs.
            Utility.PrepareClearDirectory(Pathes.WLLog);
            var context = new CalibrationContext(middleMan, CreateWLBackup(spe), spectrum, device, settings, elements,
                standardPeaks, Utility.CreateLogDirectory(Pathes.WLLog));
            var calibrator = new Calibrator(context);
            int charts = 0;
            // The handlers are attached before Calibrate runs, so every crystal state change
            // during the run is printed.
            foreach (AwCrystalStateContext s in context.States)
                s.PropertyChanged += (sender, e) => Console.WriteLine("  crystal {0}: {1}", s.Crystal.GlobalIndex, s.State.GetType().Name);
            calibrator.UpdateResult += result =>
            {
                if (calibrator.ComputingCrystal != null) Console.WriteLine("computing crystal {0}", calibrator.ComputingCrystal);
            };
            // Chart data is only counted here, not saved, and the total is printed when
            // calibration completes.
            calibrator.SaveChart1D += (name, x, y) => charts++;
            calibrator.SaveChart2D += (name, grid, min, max) => charts++;
            calibrator.CalibrationCompleted += (sender, e) => Console.WriteLine("calibration completed ({0} charts)", charts);
            calibrator.Calibrate(CalibrationMode.CalibrateAll);
            for (int i = 0; i < context.Crystals.Length; i++)
            {
                var state = context.States[i].State;
                // SafetyGetResult can return null for a crystal without a result; then only the
                // state name is printed.
                CrystalResult r = context.Result.SafetyGetResult(i);
                Console.WriteLine("crystal {0} (group {1}, {2} peaks): {3}{4}", i, context.Crystals[i].GroupIndex,
                    context.Crystals[i].Peaks.Length, state.GetType().Name,
                    r == null ? "" : string.Format(", {0:0.####}-{1:0.####} nm, coeffs {2}", r.MinLambda, r.MaxLambda,
                        string.Join(" ", r.Coeffs.Select(c => c.ToString("G9", Inv)))));
            }
            if (resultFile != null)
            {
                context.Result.Save(resultFile);
                // Reading the saved file back through TWL_Net shows what was actually written, as
                // crystal and point counts.
                TWL_Net wl = TWL_Net.LoadFile(resultFile);
                Console.WriteLine("saved {0}: {1} crystals, {2} points", resultFile, wl.NumCrystals, wl.GetPoints().Length);
            }
            return 0;
        }

        // The spectrum's wavelength polynomials as the host's wavelength file (no info block yet)
        internal static unsafe TWL_Net CreateWLBackup(TSPE_Net spe)
        {
            int pow = spe.WLPow;
            var coeffs = new double[spe.NumLines * (pow + 1)];
            for (int i = 0; i < spe.NumLines; i++)
                for (int k = 0; k <= pow; k++) coeffs[i * (pow + 1) + k] = spe.GetWLCoeffs(i)[k];
            var wl = new TWL_Net();
            // Per-line shifts and group indices are copied from the spectrum, and the remaining
            // arguments are passed as null.
            wl.Init(spe.NumLines, spe.NumDiodesInLine, pow, coeffs, Enumerable.Range(0, spe.NumLines).Select(spe.GetWLShift).ToArray(),
                null, Enumerable.Range(0, spe.NumLines).Select(spe.GetGroupIndex).ToArray(), null, null);
            return wl;
        }

        // The correlation of the element's lines with the spectrum's peaks over -10..10 pixels
        public static unsafe int Correlate(string file, int element)
        {
            int storage = Open(file);
            if (storage == 0) return 1;
            var middleMan = new MiddleMan();
            void* pStorage = (void*)new IntPtr(storage);
            TSPE_Net spe = middleMan.SPE_Get_ByDocumentStorage(pStorage);
            Peaks peaks = Utility.FindPeaks(middleMan, pStorage, AutoWLConstants.CalibrationSettings.PeakFilteringSettings);
            CorrelationAnalysisResult result = new CorrelationAnalysisProcessor(middleMan, spe, peaks).Correlate(element);
            // max is the index of the first highest correlation value, and it scales the bars
            // below.
            int max = Array.IndexOf(result.Values, result.Values.Max());
            Console.WriteLine("element {0}: {1} peaks; correlation from {2} to {3} pixels by {4}", element, peaks.Length, result.From, result.To, result.Delta);
            // Every fifth shift is printed, at From + i * Delta pixels, with a bar of up to 50 '#'
            // characters: a value half the maximum draws 25.
            for (int i = 0; i < result.Values.Length; i += 5)
                Console.WriteLine("{0,6:0.0} {1,7:0.0} {2}", result.From + i * result.Delta, result.Values[i], new string('#', (int)(result.Values[i] / result.Values[max] * 50)));
            Console.WriteLine("maximum {0:0.0} at {1:0.0} pixels", result.Values[max], result.From + max * result.Delta);
            return 0;
        }

        private static unsafe string Coeffs(double* c, int pow)
        {
            // Reads pow + 1 doubles from c, lowest index first. The caller must keep the owning
            // TSPE_Net alive while this runs.
            return string.Join(" ", Enumerable.Range(0, pow + 1).Select(k => c[k].ToString("G9", Inv)));
        }
    }
}
