/*
 * Tests AutoWL wavelength calibration against the autowl sample host document and line list, which
 * are loaded into static documents; the xUnit collection keeps these tests from running in
 * parallel on them. Each test loads the documents through Open or NewCalibrator, runs SubWL, a
 * Calibrator, the correlation code or a utility, and compares the resulting polynomials with the
 * True table. Wavelength errors are turned into pixels by dividing by Pixel. NewCalibrator builds
 * a CalibrationContext from the spectrum MiddleMan returns for Storage, a device read from the
 * sample's Ini folder, and a backup of the stored polynomials unless the test passes one.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using AtomNET;
using AutoWL;
using Xunit;

namespace AtomSuite.Tests
{
    // AutoWL's calibration jobs on examples/AtomHost/samples/autowl.xml (made by make_autowl.py): three
    // crystals of 1024 diodes, whose true polynomials are TRUE and whose stored ones are off by 7.3
    // (group 0) and -4.6 (group 1) pixels; line list autowl.mnd.
    [Collection("HostDocument")]
    public unsafe class AutoWLCalibrationTests
    {
        /// <summary>
        /// One row of coefficients per crystal, in the order CoreUtility.Transform takes them,
        /// evaluated at the pixel within that crystal.
        /// </summary>
        private static readonly double[][] True = { new[] { 250.0, 0.0060, 1.5e-8 }, new[] { 256.3, 0.0061, 1e-8 }, new[] { 300.0, 0.0058, 2e-8 } };
        /// <summary>
        /// Close to c1 of every row of True, so a wavelength difference divided by it reads as
        /// pixels: a difference of 0.003 is half a pixel.
        /// </summary>
        private const double Pixel = 0.006;
        /// <summary>
        /// The same fixed handle is passed to every MiddleMan and AutoWLUtility call here and is
        /// never dereferenced in this file; it equals the probe ID that NewCalibrator asks for.
        /// </summary>
        private static readonly void* Storage = (void*)new IntPtr(11);

        /// <summary>
        /// CallerFilePath is filled in at compile time with this source file's path, so samples are
        /// found next to the tests folder whatever the working directory is.
        /// </summary>
        private static string Sample(string name, [CallerFilePath] string source = "")
            => Path.Combine(Path.GetDirectoryName(source), "..", "examples", "AtomHost", "samples", name);

        private static double TrueWL(int crystal, double p) => CoreUtility.Transform(p, True[crystal]);

        /// <summary>
        /// Both documents must be loaded before any MiddleMan, SubWL or Calibrator call reads them;
        /// the sample name picks the matching .xml and .mnd pair.
        /// </summary>
        private static void Open(string sample = "autowl")
        {
            HostDocument.Load(Sample(sample + ".xml"));
            LinesDocument.Load(Sample(sample + ".mnd"));
        }

        // Wavelength of pixel p of line i as the spectrum's polynomials give it (spe owns the buffer
        // GetWLCoeffs points into: it must live until the value is read)
        private static double SpeWL(TSPE_Net spe, int i, double p)
        {
            double wl = CoreUtility.Transform(i * spe.NumDiodesInLine + spe.GetWLShift(i) + p, spe.GetWLCoeffs(i), spe.WLPow + 1);
            GC.KeepAlive(spe);
            return wl;
        }

        private static void AssertTrue(Func<int, double, double> wl, int crystal, double tolerancePixels)
        {
            // The first, middle and last diode of a 1024-diode crystal; at each one the error in
            // pixels must lie within plus or minus the tolerance.
            foreach (double p in new[] { 0.0, 512, 1023 })
                Assert.InRange((wl(crystal, p) - TrueWL(crystal, p)) / Pixel, -tolerancePixels, tolerancePixels);
        }

        /// <summary>
        /// With function set, the autowl_isp sample and the function-device list are used, and only
        /// element 26 is calibrated; otherwise 26 and 29. The edit callback runs after the device
        /// is read and before the context is built.
        /// </summary>
        private static Calibrator NewCalibrator(CalibrationSettings settings, TWL_Net backup = null, bool function = false, Action<Device> edit = null)
        {
            Open(function ? "autowl_isp" : "autowl");
            var middleMan = new MiddleMan();
            TSPE_Net spe = middleMan.SPE_Get_ByDocumentStorage(Storage);
            string devices = Sample(Path.Combine("Ini", function ? "AutoWL.StandardFunctionDevices.xml" : "AutoWL.StandardDevices.xml"));
            Device device = function ? SerializationUtility.FromFileXml<FunctionDeviceCollection>(devices).Single(d => d.Name == "AutoWL sample, function")
                : SerializationUtility.FromFileXml<DeviceCollection>(devices).Single(d => d.Name == "AutoWL sample, 3 crystals");
            edit?.Invoke(device);
            int[] elements = function ? new[] { 26 } : new[] { 26, 29 };
            // Without a backup passed in, the spectrum's current polynomials become the backup.
            // The temp folder is created if missing and handed to the context as its last
            // argument.
            var context = new CalibrationContext(middleMan, backup ?? BackupOf(spe),
                new Spectrum { Header = middleMan.DATAITEM_GetProbeByID(11), Spe = spe }, device, settings, elements,
                Utility.GetStandardLines(middleMan, elements, false, false), Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "autowl-test")).FullName);
            return new Calibrator(context);
        }

        private static TWL_Net BackupOf(TSPE_Net spe)
        {
            // Flattens coefficients line by line, WLPow + 1 for each line: three lines at WLPow 2
            // give nine values. The shifts are all zero, and group indices come from the spectrum.
            var coeffs = Enumerable.Range(0, spe.NumLines).SelectMany(i => Enumerable.Range(0, spe.WLPow + 1).Select(k => spe.GetWLCoeffs(i)[k])).ToArray();
            var wl = new TWL_Net();
            wl.Init(spe.NumLines, spe.NumDiodesInLine, spe.WLPow, coeffs, new double[spe.NumLines], null,
                Enumerable.Range(0, spe.NumLines).Select(spe.GetGroupIndex).ToArray(), null, null);
            return wl;
        }

        /// <summary>
        /// Strips the common suffix, so SuccessAwCrystalState reads "Success".
        /// </summary>
        private static string[] States(Calibrator c) => c.Context.States.Select(s => s.State.GetType().Name.Replace("AwCrystalState", "")).ToArray();

        [Fact]
        public void SubWLFindsTheShiftOfEachGroupAndWritesThePolynomialsBack()
        {
            Open();
            Assert.True(Math.Abs(SpeWL(new MiddleMan().SPE_Get_ByDocumentStorage(Storage), 0, 0) - TrueWL(0, 0)) > 5 * Pixel);

            SubCalibrationResult result = AutoWLUtility.SubWL(null, Storage, new SubCalibrationSettings());

            Assert.Equal(SubCalibrationResult.ResultCode.Success, result.Code);
            // The first group's shift in the first iteration must sit within half a pixel of its
            // 7.3 offset.
            Assert.InRange(result.IterationResults[0][0].Shift, 6.8, 7.8);
            // Fetched again after SubWL, because the check must read the polynomials written back
            // into the document.
            TSPE_Net spe = new MiddleMan().SPE_Get_ByDocumentStorage(Storage);
            for (int i = 0; i < 3; i++) AssertTrue((c, p) => SpeWL(spe, c, p), i, 0.3);
        }

        [Fact]
        public void SubWLAutoStopReportsEveryGroupDoneWhenTheLastGroupWasDoneFirst()
        {
            // Cu's lines lie in group 1 only: on Cu only the last group is done, on Fe the first one
            Open();
            // Drops every Cu (29) line below 290 from the line list, then loads the edited list
            // from a temp file that is deleted once loaded.
            var mnd = XDocument.Load(Sample("autowl.mnd"));
            mnd.Descendants("element").Single(e => (string)e.Attribute("number") == "29").Elements("line")
                .Where(l => (double)l.Attribute("wl") < 290).Remove();
            string file = Path.GetTempFileName();
            mnd.Save(file);
            LinesDocument.Load(file);
            File.Delete(file);

            // Cu runs first and Fe second.
            SubCalibrationResult result = AutoWLUtility.SubWL(null, Storage, new SubCalibrationSettings { Elements = new[] { 29, 26 } });

            // The expected array gives iteration 1 (Fe) for group 0 and iteration 0 (Cu) for group
            // 1.
            Assert.Equal(new int?[] { 1, 0 }, result.BestIterationResultIndices);
            Assert.Equal(SubCalibrationResult.ResultCode.Success, result.Code);
        }

        [Fact]
        public void SubWLWithoutLinesOfTheElementFailsAndLeavesTheDocumentAlone()
        {
            Open();
            double before = SpeWL(new MiddleMan().SPE_Get_ByDocumentStorage(Storage), 0, 0);

            SubCalibrationResult result = AutoWLUtility.SubWL(null, Storage, new SubCalibrationSettings { Elements = new[] { 5 } });

            Assert.Equal(SubCalibrationResult.ResultCode.Unsuccess, result.Code);
            // Exact equality, because a failed run must not write any polynomial.
            Assert.Equal(before, SpeWL(new MiddleMan().SPE_Get_ByDocumentStorage(Storage), 0, 0));
        }

        [Fact]
        public void CalibrateFindsEveryCrystalRaisingItsEvents()
        {
            Calibrator calibrator = NewCalibrator(new CalibrationSettings());
            int completed = 0, updates = 0, charts1D = 0;
            var states = new System.Collections.Generic.List<string>();
            var charts2D = new System.Collections.Generic.List<string>();
            // Only crystal 1's state changes are recorded, by full type name, in the order they
            // happen.
            calibrator.Context.States[1].PropertyChanged += (s, e) => states.Add(calibrator.Context.States[1].State.GetType().Name);
            calibrator.CalibrationCompleted += (s, e) => completed++;
            calibrator.UpdateResult += r => updates++;
            calibrator.SaveChart1D += (name, x, y) => { Assert.Equal(x.Length, y.Length); charts1D++; };
            // The max passed with each 2D map must equal the largest cell of its grid.
            calibrator.SaveChart2D += (name, grid, min, max) => { Assert.Equal(max, grid.Cast<double>().Max()); charts2D.Add(name); };

            calibrator.Calibrate(CalibrationMode.CalibrateAll);

            Assert.Equal(new[] { "Success", "Success", "Success" }, States(calibrator));
            Assert.Equal(new[] { "SearchingAwCrystalState", "IdentificationAwCrystalState", "SuccessAwCrystalState" }, states);
            Assert.Equal(1, completed);
            Assert.Equal(5, updates); // begin, one a crystal, finish
            Assert.True(charts1D >= 6); // each crystal's median and c1 scans
            Assert.Equal(Enumerable.Range(0, 3).Select(calibrator.Context.GetLog2DFileName), charts2D); // one map a crystal
            for (int i = 0; i < 3; i++)
                AssertTrue((c, p) => CoreUtility.Transform(p, calibrator.Context.Result.SafetyGetResult(c).Coeffs), i, 0.5);

            // a collection made of these states counts them and follows their changes
            var copy = new AwCrystalStateContextCollection(calibrator.Context.States);
            Assert.Equal(3, copy.ValidCrystalsLength);
            Assert.Equal(3, copy.CheckedCrystalsLength);
            copy[2].State = new CanceledAwCrystalState(copy[2]);
            Assert.Equal(2, copy.ValidCrystalsLength);
        }

        [Fact]
        public void CalibrateForAFunctionDeviceFindsEveryCrystal()
        {
            // its five crystals in two groups: each crystal is searched once
            Calibrator calibrator = NewCalibrator(new CalibrationSettings(), null, true, d => d.Groups = new[] { 3, 2 }.Select(n => new CrystalGroupInfo
                { CrystalsLength = n, PixelsPerCrystal = d.Groups[0].PixelsPerCrystal, MinWavelength = d.Groups[0].MinWavelength, MaxWavelength = d.Groups[0].MaxWavelength }).ToArray());
            int completed = 0;
            var searched = new int[5];
            calibrator.CalibrationCompleted += (s, e) => completed++;
            for (int i = 0; i < 5; i++)
            {
                AwCrystalStateContext state = calibrator.Context.States[i];
                // A copy of i for each crystal, so each handler counts into its own slot and not
                // into the loop's final value.
                int k = i;
                state.PropertyChanged += (s, e) => { if (state.State is SearchingAwCrystalState) searched[k]++; };
            }

            calibrator.Calibrate(CalibrationMode.CalibrateAll);

            Assert.Equal(Enumerable.Repeat("Success", 5), States(calibrator));
            Assert.Equal(Enumerable.Repeat(1, 5), searched);
            Assert.Equal(1, completed);
            // the stored polynomials are the true ones off by 6 pixels; the search steps by several pixels
            TSPE_Net spe = calibrator.Context.Spectrum.Spe;
            // The error is divided by the local pixel width, taken as the wavelength step between
            // p + 6 and p + 7 of the spectrum, so it reads as pixels measured against the stored
            // polynomial moved by 6.
            for (int i = 0; i < 5; i++)
                foreach (double p in new[] { 0.0, 1290, 2579 })
                    Assert.InRange((CoreUtility.Transform(p, calibrator.Context.Result.SafetyGetResult(i).Coeffs) - SpeWL(spe, i, p + 6))
                        / (SpeWL(spe, i, p + 7) - SpeWL(spe, i, p + 6)), -3, 3);

            // a crystal stopped is cancelled, not left a result
            calibrator.IspStopCrystalCalibration(4);
            Assert.Equal("Canceled", States(calibrator)[4]);
            Assert.False(calibrator.Context.Result.IsValid(4));
        }

        [Fact]
        public void StopForAllCancelsEveryCrystalAndStopForCrystalOnlyTheCurrentOne()
        {
            Calibrator all = NewCalibrator(new CalibrationSettings());
            // The stop is requested from inside an UpdateResult handler while crystal 0 is being
            // computed.
            all.UpdateResult += r => { if (all.ComputingCrystal == 0) all.StopForAll(); };
            all.Calibrate(CalibrationMode.CalibrateAll);
            Assert.Equal(new[] { "Canceled", "Canceled", "Canceled" }, States(all));

            // stopped while crystal 0 scans (after its first chart, the median): its scan ends there
            foreach (Action<Calibrator> stop in new Action<Calibrator>[] { c => c.StopForCrystal(), c => c.StopSearchingForCrystal() })
            {
                Calibrator one = NewCalibrator(new CalibrationSettings());
                int completed = 0, charts0 = 0;
                one.CalibrationCompleted += (s, e) => completed++;
                // The pre-increment test makes stop run only once, on crystal 0's first 1D chart;
                // charts0 still counts every later chart of crystal 0.
                one.SaveChart1D += (name, x, y) => { if (one.ComputingCrystal == 0 && ++charts0 == 1) stop(one); };
                one.Calibrate(CalibrationMode.CalibrateAll);
                Assert.Equal(new[] { "Canceled", "Success", "Success" }, States(one));
                // A count of exactly one shows that crystal 0 saved no chart after the stop, while
                // the other crystals still ran and the completion event fired once.
                Assert.Equal(1, charts0);
                Assert.Equal(1, completed);
            }
        }

        [Fact]
        public void CrystalsWithFewPeaksAreNotSearched()
        {
            Calibrator calibrator = NewCalibrator(new CalibrationSettings { MinPeaksNumberPerCrystal = 25 });
            // Precondition: the sample's peak counts fall on both sides of the threshold of 25, so
            // the threshold alone decides which crystals are searched.
            Assert.True(calibrator.Context.Crystals[0].Peaks.Length >= 25 && calibrator.Context.Crystals[1].Peaks.Length < 25);

            calibrator.Calibrate(CalibrationMode.CalibrateAll);

            Assert.Equal(new[] { "Success", "FewPeaks", "FewPeaks" }, States(calibrator));
        }

        [Fact]
        public void SavedWavelengthFileHoldsTheResultItsPointsAndSeedsTheNextCalibration()
        {
            Calibrator calibrator = NewCalibrator(new CalibrationSettings());
            calibrator.Calibrate(CalibrationMode.CalibrateAll);
            // Captured before anything in the context is changed, since the later steps mutate the
            // same result object.
            CrystalResult[] results = Enumerable.Range(0, 3).Select(calibrator.Context.Result.SafetyGetResult).ToArray();
            string file = Path.GetTempFileName();
            try
            {
                calibrator.Context.Result.Save(file);
                TWL_Net wl = TWL_Net.LoadFile(file);

                for (int i = 0; i < 3; i++)
                    foreach (double p in new[] { 0.0, 700 })
                        Assert.Equal(CoreUtility.Transform(p, results[i].Coeffs), wl.GetWaveLength(i, p), 6);
                Assert.All(wl.GetInfo().Crystals, c => Assert.Equal(TWL_Net.WLQuality.Auto, c.Quality));
                // the peaks matched to lines: each at its line's true pixel
                TWLPoint[] points = wl.GetPoints();
                Assert.True(points.Length > 40);
                // Every standard line of Fe and Cu; each saved point's wavelength must equal one
                // of them exactly.
                double[] lines = new[] { 26, 29 }.SelectMany(e => new MiddleMan().MND_GetLinesCollectionForCorrelationAnalysis(e)).Select(l => l.WL).ToArray();
                Assert.All(points, pt =>
                {
                    Assert.Contains(pt.WaveLength, lines);
                    Assert.InRange((TrueWL(pt.CrystalIndex, pt.Pixel) - pt.WaveLength) / Pixel, -0.6, 0.6);
                });

                // a stored Auto result seeds the next run's states with the same polynomials
                Calibrator next = NewCalibrator(new CalibrationSettings(), wl);
                Assert.Equal(new[] { "AlreadySuccess", "AlreadySuccess", "AlreadySuccess" }, States(next));
                for (int i = 0; i < 3; i++)
                    Assert.Equal(CoreUtility.Transform(300, results[i].Coeffs), CoreUtility.Transform(300, next.Context.Result.SafetyGetResult(i).Coeffs), 6);
                // Resetting for CalibrateAll turns every AlreadySuccess state back to Unstarted.
                next.Context.Result.UpdateBeforeCalibration(CalibrationMode.CalibrateAll);
                Assert.Equal(new[] { "Unstarted", "Unstarted", "Unstarted" }, States(next));

                // crystal 1, the last of group 0, unchecked: only it is spread from its neighbour;
                // crystal 2 (group 1), left with no peaks, keeps its result and has no points
                ((ComputedAwCrystalState)calibrator.Context.States[1].State).IsChecked = false;
                calibrator.Context.Crystals[2].Peaks = new CrystalPeaks(0);
                calibrator.Context.Result.Save(file);
                wl = TWL_Net.LoadFile(file);
                foreach (double p in new[] { 0.0, 700 })
                    Assert.Equal(CoreUtility.Transform(p, results[2].Coeffs), wl.GetWaveLength(2, p), 6);
                Assert.DoesNotContain(wl.GetPoints(), pt => pt.CrystalIndex == 2);
            }
            finally
            {
                // Runs even when an assertion fails, so the temp file never stays behind.
                File.Delete(file);
            }
        }

        [Fact]
        public void CorrelationAnalysisPeaksAtTheSpectrumsShift()
        {
            Open();
            var middleMan = new MiddleMan();
            TSPE_Net spe = middleMan.SPE_Get_ByDocumentStorage(Storage);
            // The peaks are found with the default peak-filtering settings.
            var processor = new CorrelationAnalysisProcessor(middleMan, spe, Utility.FindPeaks(middleMan, Storage, new CalibrationSettings().PeakFilteringSettings));

            CorrelationAnalysisResult result = processor.Correlate(26);

            int max = Array.IndexOf(result.Values, result.Values.Max());
            // The shift is read off as From plus the index of the maximum times Delta, and must
            // land near group 0's offset of 7.3.
            Assert.InRange(result.From + max * result.Delta, 7.0, 7.6);
            // Element 5 has no lines to correlate, and Correlate throws.
            Assert.Throws<InvalidOperationException>(() => processor.Correlate(5));
        }

        [Fact]
        public void PolynomialShiftsAndPeakTransformsAgree()
        {
            double[] coeffs = { 250, 0.006, 1e-8, 200, 0.005, 2e-8 };
            double[] shifted = (double[])coeffs.Clone();
            Utility.ShiftCoeffs(shifted, 2, 2, new[] { 10.0, -3.5 }, true);
            Assert.Equal(CoreUtility.Transform(110, new[] { 250, 0.006, 1e-8 }), CoreUtility.Transform(100, shifted.Take(3).ToArray()), 9);
            Assert.Equal(CoreUtility.Transform(96.5, new[] { 200, 0.005, 2e-8 }), CoreUtility.Transform(100, shifted.Skip(3).ToArray()), 9);
            Utility.ShiftCoeffs(shifted, 2, 2, new[] { 10.0, -3.5 }, false);
            for (int i = 0; i < coeffs.Length; i++) Assert.Equal(coeffs[i], shifted[i], 9);

            // Each peak coordinate is offset by 1024 before the polynomial is applied, so 12.5 is
            // evaluated at 1036.5.
            double[] wl = CoreUtility.TransformPeaks(new[] { 0.0, 12.5 }, new[] { 250, 0.006, 1e-8 }, 1024);
            Assert.Equal(CoreUtility.Transform(1036.5, new[] { 250, 0.006, 1e-8 }), wl[1], 9);
            // Equals the mean slope over 0 to 1024, which for a quadratic is c1 + c2 · 1024 =
            // 0.006 + 0.00001024.
            Assert.Equal(0.006 + 1e-8 * 1024, Utility.ComputePixelSize(0, 1024, new[] { 250, 0.006, 1e-8 }), 9);
        }

        [Fact]
        public void ElementPeaksSelectionsKeepToTheRangeGiven()
        {
            var peaks = new ElementPeaks(new[] { 1.0, 2, 3, 4 }, new[] { 5.0, 6, 7, 8 }, new[] { 26, 26, 26, 26 });
            // The last two arguments confine both selections to the entries at indices 1 and 2. A
            // limit of 5 peaks, or a threshold of 0 percent, still yields only coords 2 and 3.
            Assert.Equal(new[] { 2.0, 3 }, peaks.SelectByMaxNumberOfPeaks(5, 1, 2).Coords);
            Assert.Equal(new[] { 2.0, 3 }, peaks.SelectWhereValuePercentageFromMaximumGreaterThanOrEqualTo(0, 1, 2).Coords);

            // Selections on an empty set return empty results instead of throwing.
            ElementPeaks empty = peaks.CreateEmpty();
            Assert.Empty(empty.SelectByMaxNumberOfPeaks(3).Coords);
            Assert.Empty(empty.SelectWhereValuePercentageFromMaximumGreaterThanOrEqualTo(50).Coords);
            Assert.Empty(empty.SelectWhereValueGreaterThanOrEqualTo(1).Coords);
        }

        [Fact]
        public void CorrelationPeakFindsTheMaximumItsWidthAndSNR()
        {
            // 81 points from -20 to 20 in steps of 0.5. The Gaussian of height 10 is centred at 3,
            // which lies on the grid, plus 0.2 of noise at even integer x.
            var coords = Enumerable.Range(0, 81).Select(i => i * 0.5 - 20).ToArray();
            var peak = new CorrelationPeak(new Function(coords, coords.Select(x => Math.Exp(-(x - 3) * (x - 3)) * 10 + (x % 2 == 0 ? 0.2 : 0)).ToArray()));
            Assert.Equal(3, peak.Center);
            Assert.InRange(peak.Width, 0.5, 2);
            Assert.True(peak.SNR > 5);
            // A flat function has no peak above its background, so its SNR is 0.
            Assert.Equal(0, new CorrelationPeak(new Function(coords, coords.Select(x => 1.0).ToArray())).SNR);
        }
    }
}
