/*
 * Drives wavelength calibration over a set of crystal groups, giving each crystal a polynomial
 * that maps pixel coordinates to wavelength, and reports progress through per-crystal state
 * objects and events. Calibrate walks every group and picks one of two paths by device type. The
 * function-device path hands each crystal to IspUtility, and every crystal after index 0 takes its
 * search range from the previous crystal's success result. The peak-correlation path sweeps C2/C1
 * candidates with a PeakCorrelator and then refines the best one in a 2D scan. Both paths poll the
 * shared _stopMode, which the public Stop methods set, and write results, error functions and
 * two-row shifts into the shared CalibrationContext.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;
using System.Windows;

namespace AutoWL
{
    /// <summary>
    /// Represents the class which contains all calibration logic.
    /// </summary>
    public class Calibrator
    {
        /// <summary>
        /// Shared with the caller. Crystals, results and log paths are read from it and written
        /// into it throughout calibration, and ScanCrystal replaces two-row entries of its Crystals
        /// list with merged crystals.
        /// </summary>
        private CalibrationContext _context;

        #region SearchingSettings properties

        /// <summary>
        /// Replaced by a new PeakCorrelator each time InitScanerAndComputeMedian runs and never
        /// cleared, so stop requests and GetCurrentScanStatus act on the most recently created
        /// scanner.
        /// </summary>
        private BaseCorrelator _scaner;

        #endregion

        /// <summary>
        /// Passed with ErrorStep to the ErrorComputer built in the constructor.
        /// </summary>
        private const int ErrorHalfCount = 10;
        /// <summary>
        /// Also used in ScanCrystal as the sampling step of the two-row shift correlation and as
        /// the pixel threshold for marking peaks seen in both rows.
        /// </summary>
        private const double ErrorStep = 0.1;
        private ErrorComputer _errorComputer;

        #region CalibrationContext properties

        /// <summary>
        /// Gets the current calibration context,
        /// </summary>
        public CalibrationContext Context { get { return _context; } }

        #endregion

        /// <summary>
        /// Fraction of a crystal's peak count used in SetCrystalResult: a result is a success only
        /// when the summed error function exceeds both this fraction of the peaks and the
        /// configured minimum.
        /// </summary>
        private const double ErrorCoolMaximumNumPeaksPart = 0.3;

        /// <summary>
        /// Gets or sets the index of the crystal that is currently computing.
        /// </summary>
        /// <remarks>
        /// Value is null if there is no any computing crystal.
        /// </remarks>
        public int? ComputingCrystal;

        /// <summary>
        /// Set to the current crystal's log folder before that crystal is calibrated; every chart
        /// file name built during correlation scanning is combined with it.
        /// </summary>
        private string _curLogDirectory;

        /// <summary>
        /// Gets the directory path of the current computing crystal.
        /// </summary>
        public string CurLogDirectory { get { return _curLogDirectory; } }

        /// <summary>
        /// Occurs when calibration is completed.
        /// </summary>
        public event EventHandler CalibrationCompleted;
        /// <summary>
        /// The delegate is copied to a local first, so an unsubscribe on another thread between the
        /// null check and the call cannot cause a NullReferenceException. The other raisers below
        /// follow the same pattern.
        /// </summary>
        private void OnCalibrationCompleted(EventArgs e)
        {
            EventHandler handler = CalibrationCompleted;
            if (handler != null)
                handler(this, e);
        }
        /// <summary>
        /// Occurs when drawing is completed.
        /// </summary>
        public event EventHandler FinishDrawing;
        private void OnFinishDrawing(EventArgs e)
        {
            EventHandler handler = FinishDrawing;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Occurs when calibration result is changed.
        /// </summary>
        public event UpdateResultEventHandler UpdateResult;
        protected virtual void OnUpdateResult(CalibrationResult result)
        {
            UpdateResultEventHandler handler = UpdateResult;
            if (handler != null)
                handler(result);
        }

        /// <summary>
        /// Occurs when a chart with one axis is drawn.
        /// </summary>
        public event SaveChart1DEventHandler SaveChart1D;
        /// <summary>
        /// Raised with paths under _curLogDirectory for median and per-C2 C1 scans, and forwarded
        /// from IspUtility.Save1D while the function-device path runs.
        /// </summary>
        protected virtual void OnSaveChart1D(string fileName, double[] xArray, double[] yArray)
        {
            SaveChart1DEventHandler handler = SaveChart1D;
            if (handler != null)
                handler(fileName, xArray, yArray);
        }

        /// <summary>
        /// Occurs then a chart with two axises is drawn.
        /// </summary>
        public event SaveChart2DEventHandler SaveChart2D;
        protected virtual void OnSaveChart2D(string fileName, double[,] grid, double min, double max)
        {
            SaveChart2DEventHandler handler = SaveChart2D;
            if (handler != null)
                handler(fileName, grid, min, max);
        }
        /// <summary>
        /// Sets how far a stop request reaches. ForAll cancels the current crystal and every later
        /// one in the run. ForCrystal cancels only the current crystal; ScanCrystal then resets it
        /// to null so the next crystal proceeds.
        /// </summary>
        private enum StopMode
        {
            ForAll,
            ForCrystal
        }
        /// <summary>
        /// Null while no stop is pending. The public Stop methods write it; only ScanCrystal (for
        /// ForCrystal) and OnFinishCalibration clear it.
        /// </summary>
        private StopMode? _stopMode;

        /// <summary>
        /// Initializes a new instance of the Calibrator type.
        /// </summary>
        /// <param name="context">The context with all data that are needed for calibration.</param>
        public Calibrator(CalibrationContext context)
        {
            _context = context;
            _errorComputer = new ErrorComputer(ErrorStep, ErrorHalfCount);
        }

        /// <summary>
        /// Assigned by CalibrateIsp before any crystal on that path is calibrated; before the first
        /// such call both properties return null.
        /// </summary>
        public FunctionDevice IspDevice { get { return _ispDevice; } }
        public double[] IspCoeffs { get { return _ispCoeffs; } }

        /// <summary>
        /// Marks the crystal as searching; IspChangedCrystalProgress requires this state to be in
        /// place first.
        /// </summary>
        private void IspStartCrystalCalibration(int crystalIndex)
        {
            var crystalState = _context.Result.CrystalContextCollection[crystalIndex];
            crystalState.State = new SearchingAwCrystalState(crystalState);
        }
        /// <summary>
        /// Receives normalized progress relayed from IspUtility's CrystalProgressChanged event. A
        /// crystal that is no longer searching makes it throw InvalidOperationException, so
        /// progress reported after a crystal has finished or been canceled is not silently ignored.
        /// </summary>
        private void IspChangedCrystalProgress(int crystalIndex, double completed)
        {
            var crystalState = _context.Result.CrystalContextCollection[crystalIndex];

            var state = crystalState.State as SearchingAwCrystalState;
            if(state == null)
            {
                throw new InvalidOperationException();
            }

            state.Completed = completed;
        }

        public void IspStopCrystalCalibration(int crystalIndex)
        {
            var crystalState = _context.Result.CrystalContextCollection[crystalIndex];
            crystalState.State = new CanceledAwCrystalState(crystalState);
        }
        /// <summary>
        /// Wraps the raw coefficients in a CrystalResult for the crystal at that index. No 2D scan
        /// result or error function exists on this path, so both are passed as null.
        /// </summary>
        public void IspSuccessCrystal(int crystalIndex, double[] coeffs)
        {
            var crystal = _context.Crystals[crystalIndex];
            var crystalState = _context.Result.CrystalContextCollection[crystalIndex];
            var result = new CrystalResult(coeffs, crystal);
            crystalState.State = new SuccessAwCrystalState(crystalState, result, null, null);
        }
        public void IspNotFoundCrystal(int crystalIndex)
        {
            var crystalState = _context.Result.CrystalContextCollection[crystalIndex];
            crystalState.State = new CorrelationPeakIsNotFoundAwCrystalState(crystalState);
        }
        public void IspCancelCrystal(int crystalIndex)
        {
            var crystalState = _context.Result.CrystalContextCollection[crystalIndex];
            crystalState.State = new CanceledAwCrystalState(crystalState);
        }

        /// <summary>
        /// Calibrates one crystal on the function-device path. An index below 1 starts from
        /// IspUtility's first rough coefficient set. Every later crystal needs the previous global
        /// index to hold a success result, whose coefficients bound the search range; otherwise a
        /// stop for all crystals is requested. This method itself sets only the searching state
        /// and, when a stop is pending, the canceled state.
        /// </summary>
        private void IspCalibrateCrystal(int crystalIndex, bool byCoordsOrValues)
        {
            IspStartCrystalCalibration(crystalIndex);
            var crystal = _context.Crystals[crystalIndex];

            _curLogDirectory = PrepareAndGetCrystalDir(crystalIndex);

            double[] coeffs = null;
            if (crystalIndex < 1)
            {
                var roughCoeffs = IspUtility.Coeffs[0];
                double[,] result;
                double maximum;
                double minCorrelationWl;
                double maxCorrelationWl;
                // Only the coefficients are used; the correlation grid, its maximum and the
                // wavelength bounds returned alongside are discarded.
                _isp.CalibrateFirstCrystal(out coeffs, out result, out maximum, out minCorrelationWl, out maxCorrelationWl, crystalIndex, roughCoeffs);
            }
            else
            {
                // The neighbour is looked up as crystalIndex - 1 in the global collection, not by
                // position within the group.
                var prevCrystalState = _context.Result.CrystalContextCollection[crystalIndex - 1];
                if (!(prevCrystalState.State is SuccessAwCrystalState))
                {
                    // A predecessor without a success state leaves no coefficients to derive a
                    // range from. Calibration of all remaining crystals is therefore stopped, and
                    // this crystal is canceled below.
                    StopForAll();
                }
                else
                {
                    var successState = (SuccessAwCrystalState)prevCrystalState.State;
                    var prevCoeffs = successState.Result.Coeffs;
                    double begin = double.NaN;
                    double end = double.NaN;

                    // true derives the range from the fitted device polynomial and the previous
                    // crystal's pixel span, expressed through Utility.ComputePolynomDy. false maps
                    // the previous crystal's first and last pixels (0 and PixelsPerCrystal - 1)
                    // through its coefficients and lets IspUtility place the next crystal relative
                    // to those values.
                    if (byCoordsOrValues)
                    {
                        IspUtility.ComputeRange(out begin, out end,
                            _ispDevice.Function, _ispCoeffs,
                            crystal.GroupInfo.PixelsPerCrystal,
                            Utility.ComputePolynomDy(prevCoeffs, crystal.GroupInfo.PixelsPerCrystal));
                    }
                    else
                    {
                        var x1 = CoreUtility.Transform(0.0, prevCoeffs);
                        var x2 = CoreUtility.Transform(crystal.GroupInfo.PixelsPerCrystal - 1, prevCoeffs);

                        begin = IspUtility.GetNextCrystalValueFrom(x1, x2);
                        end = IspUtility.GetNextCrystalValueTo(x1, x2);
                    }

                    _isp.CalibrateCrystalIsp(out coeffs, crystalIndex, _ispDevice.Function,
                        begin, end, 0, byCoordsOrValues);
                }
            }

            // A pending stop, whether requested during CalibrateCrystalIsp or by the StopForAll
            // above, replaces the crystal's state with canceled. _stopMode is not reset on this
            // path, so every later crystal in the run also ends canceled until
            // OnFinishCalibration.
            if (_stopMode != null)
            {
                IspCancelCrystal(crystalIndex);
            }
        }

        /// <summary>
        /// Runs the function-device path for one group. It creates a fresh IspUtility, relays its
        /// chart and progress events, and fits _ispCoeffs with IspCalibrationSettings.Pow over the
        /// device function from its first to its last value. It then calibrates the crystals in the
        /// given order, detaches the handlers and drops the IspUtility so that Stop calls no longer
        /// reach it.
        /// </summary>
        private void CalibrateIsp(int[] group)
        {
            _isp = new IspUtility(this);
            _isp.Save1D += new SaveChart1DEventHandler(OnSaveChart1D);
            _isp.Save2D += new SaveChart2DEventHandler(OnSaveChart2D);
            _isp.CrystalProgressChanged += IspCrystalProgressChanged;

            // Throws InvalidCastException unless the device is a FunctionDevice; Calibrate takes
            // this path only after checking the device type.
            _ispDevice = (FunctionDevice)_context.Device;
            _ispCoeffs = IspUtility.FitPolynomialByValues(IspCalibrationSettings.Pow, _ispDevice.Function, _ispDevice.Function.Values.First(), _ispDevice.Function.Values.Last(), 0, 0);

            foreach (int crystalIndex in group)
                IspCalibrateCrystal(crystalIndex, false);

            // Removing a newly created delegate works because delegate equality compares target
            // and method, so these lines detach the handlers added above.
            _isp.Save1D -= new SaveChart1DEventHandler(OnSaveChart1D);
            _isp.Save2D -= new SaveChart2DEventHandler(OnSaveChart2D);
            _isp.CrystalProgressChanged -= IspCrystalProgressChanged;
            _isp = null;
        }

        
        /// <summary>
        /// Non-null only while CalibrateIsp is running; the Stop methods copy it to a local before
        /// calling Stop.
        /// </summary>
        IspUtility _isp;
        FunctionDevice _ispDevice;
        double[] _ispCoeffs;
        private void IspCrystalProgressChanged(object sender, CrystalProgressChangedEventArgs e)
        {
            IspChangedCrystalProgress(e.CrystalIndex, e.ProgressCompletedNormalized);
        }


        /// <summary>
        /// The stop mode is set before the scanner and IspUtility are signalled, so any loop that
        /// sees the interruption also sees ForAll when it checks _stopMode.
        /// </summary>
        public void StopForAll()
        {
            _stopMode = StopMode.ForAll;
            StopForCrystalInternal();
        }
        public void StopForCrystal()
        {
            _stopMode = StopMode.ForCrystal;
            StopForCrystalInternal();
        }

        /// <summary>
        /// Reaches as far as StopForCrystal, but asks the scanner to stop only its 1D scan (Stop1D)
        /// rather than any scan; IspUtility is stopped either way.
        /// </summary>
        public void StopSearchingForCrystal()
        {
            _stopMode = StopMode.ForCrystal;
            StopSearchingForCrystalInternal();
        }

        /// <summary>
        /// Each field is copied to a local before the null check. A concurrent reset of the field,
        /// as CalibrateIsp does with _isp, therefore cannot turn the call into a
        /// NullReferenceException.
        /// </summary>
        private void StopForCrystalInternal()
        {
            var scaner = _scaner;
            if(scaner != null)
                scaner.StopAny();

            var isp = _isp;
            if (isp != null)
                isp.Stop();
        }

        private void StopSearchingForCrystalInternal()
        {
            var scaner = _scaner;
            if (scaner != null)
                scaner.Stop1D();

            var isp = _isp;
            if(isp != null)
                isp.Stop();
        }
        /// <summary>
        /// Publishes the index of the crystal in progress before raising UpdateResult, so handlers
        /// already see the new index.
        /// </summary>
        private void OnBeginCalibrateCrystal(int crystalGlobalIndex)
        {
            ComputingCrystal = crystalGlobalIndex;

            OnUpdateResult(_context.Result);
        }
        private void OnBeginCalibration()
        {
            OnUpdateResult(_context.Result);
        }
        /// <summary>
        /// Clears the stop request and the computing index before notifying, so a calibration
        /// started from a CalibrationCompleted handler does not begin with a stale stop.
        /// </summary>
        private void OnFinishCalibration()
        {
            _stopMode = null;
            ComputingCrystal = null;

            OnUpdateResult(_context.Result);
            OnCalibrationCompleted(EventArgs.Empty);
        }

        /// <summary>
        /// Accepts the mode as an object. Anything that is not a boxed CalibrationMode, null
        /// included, throws InvalidCastException.
        /// </summary>
        public void Calibrate(object mode)
        {
            if (!(mode is CalibrationMode))
                throw new InvalidCastException();
            Calibrate((CalibrationMode)mode);
        }
        /// <summary>
        /// Runs synchronously through every group in GroupsIndices and raises CalibrationCompleted
        /// at the end. An exception from any crystal skips OnFinishCalibration, so _stopMode and
        /// ComputingCrystal keep their values.
        /// </summary>
        public void Calibrate(CalibrationMode mode)
        {
            OnBeginCalibration();

            // Lets the result prepare per-crystal states for the chosen mode; the correlation path
            // calibrates only crystals left in UnstartedAwCrystalState.
            _context.Result.UpdateBeforeCalibration(mode);

            foreach (var group in _context.GroupsIndices)
            {
                // The same context device is tested for every group, so all groups take the same
                // path.
                if (_context.Device is FunctionDevice)
                {
                    CalibrateIsp(group);
                }
                else
                {
                    CalibrateCrystalCollection(group, true);
                }
            }

            OnFinishCalibration();
        }

        /// <summary>
        /// Creates a new PeakCorrelator limited to the wavelength window [min, max] and computes
        /// medians over the 100-sample C1 range. Returns false when no median is available, which
        /// makes ScanFirstIteration return null and ScanCrystal mark the crystal as not found;
        /// otherwise the median curve is saved as a chart.
        /// </summary>
        private bool InitScanerAndComputeMedian(int crystalGlobalIndex, double min, double max, string medianId)
        {
            var crystal = _context.Crystals[crystalGlobalIndex];


            _scaner = new PeakCorrelator(_context.StandardPeaks, crystal.Peaks,
                min, max, _context.Settings.DeltaLambda);

            var c1range = CreateMedianC1Range(crystal);
            var medians = _scaner.ComputeMedian(c1range.From, c1range.To, c1range.Count, 0.0);
            if (medians == null)
            {
                return false;
            }
            OnSaveChart1D(Path.Combine(_curLogDirectory, string.Format("median_{0}.jpg", medianId)),
                CoreUtility.ComputeXList(c1range.From, c1range.To, c1range.Count),
                medians);

            return true;
        }

        /// <returns>Returns null if calibration is not started.</returns>
        public ScanStatus GetCurrentScanStatus()
        {
            // After calibration the last scanner stays assigned, so its final status is still
            // returned.
            if (_scaner != null)
            {
                return _scaner.GetCurrentScanStatus();
            }

            return null;
        }


        /// <summary>
        /// Chooses the wavelength window in which to search for a crystal, using the nearest valid
        /// results before and after it in the group. A neighbouring result (IsNeighbours) pins the
        /// near edge just past its own edge plus a gap, and the far edge then extends 1.5 times
        /// that neighbour's length. A valid result that is not a neighbour bounds only its own
        /// side. With no result at all, the group's computing limits are used.
        /// </summary>
        private ScanEstimation EstimateRange(Crystal crystal)
        {
            var result = default(ScanEstimation);
            var before = _context.GetBeforeValidResultInGroupByGlobalIndex(crystal.GlobalIndex);
            var after = _context.GetAfterValidResultInGroupByGlobalIndex(crystal.GlobalIndex);

            var hasBefore = before != null && crystal.IsNeighbours(before.Crystal);
            var hasAfter = after != null && crystal.IsNeighbours(after.Crystal);

            // Each gap is converted to wavelength with that result's own coefficients, so the
            // results before and after may give different widths for the same pixel gap.
            var gap4ComputingInLambdaFromBefore = before == null ? (double?)null 
                : ComputeGap4ComputingInWavelength(crystal.GroupInfo.Gap, before.Coeffs);
            var gap4ComputingInLambdaFromAfter = after == null ? (double?)null
                : ComputeGap4ComputingInWavelength(crystal.GroupInfo.Gap, after.Coeffs);

            if (hasBefore)
            {
                // Example: before.MaxLambda 500, gap 2 and before.Length 40 give Begin 502 and,
                // without an after neighbour, End 502 + 1.5 * 40 = 562.
                result.Begin = before.MaxLambda + gap4ComputingInLambdaFromBefore.Value;
            }
            else if(hasAfter)
            {
                result.Begin = after.MinLambda
                    - gap4ComputingInLambdaFromAfter.Value 
                    - 1.5 * after.Length;
            }
            else
            {
                if (before != null)
                {
                    result.Begin = before.MaxLambda + gap4ComputingInLambdaFromBefore.Value;
                }
                else
                {
                    result.Begin = crystal.GroupInfo.MinWavelength4Computing;
                }
            }


            if (hasAfter)
            {
                result.End = after.MinLambda
                    - gap4ComputingInLambdaFromAfter.Value;
            }
            else if (hasBefore)
            {
                result.End = before.MaxLambda + gap4ComputingInLambdaFromBefore.Value
                    + before.Length * 1.5;
            }
            else
            {
                if(after != null)
                {
                    result.End = after.MinLambda
                    - gap4ComputingInLambdaFromAfter.Value;
                }
                else
                {
                    result.End = crystal.GroupInfo.MaxWavelength4Computing;
                }
            }

            if (hasBefore)
            {
                result.SplineScanArea = CopySplineInfo(before);
            }
            else if (hasAfter)
            {
                result.SplineScanArea = CopySplineInfo(after); 
            }

            return result;
        }

        /// <summary>
        /// Builds a FlexScanArea from a three-coefficient result, taking C1 and C2 and setting the
        /// C1/C2 ratio to zero. coeffs[0] is not copied, and any other coefficient count throws
        /// InvalidOperationException.
        /// </summary>
        public FlexScanArea CopySplineInfo(CrystalResult from)
        {
            var coeffs = from.Coeffs;
            if (coeffs.Length != 3)
            {
                throw new InvalidOperationException();
            }
            var result = new FlexScanArea();
            result.C1C2Ratio = 0;
            result.C1 = coeffs[1];
            result.C2 = coeffs[2];
            return result;
        }

        /// <summary>
        /// Calibrates one group's crystals in scan order. On the first iteration the whole group
        /// forms one window, ordered by Utility.ReorderCrystalGroupForCalibration; otherwise only
        /// runs of unresolved crystals next to a valid result are revisited. Only crystals still
        /// unstarted are calibrated. Once a ForAll stop is pending, every remaining crystal in the
        /// windows is marked canceled instead.
        /// </summary>
        private void CalibrateCrystalCollection(int[] groupIndices, bool isFirstIteration)
        {
            var group = new Crystal[groupIndices.Length];
            for (int i = 0; i < group.Length; i++)
            {
                group[i] = _context.Crystals[groupIndices[i]];
            }
            List<List<Crystal>> twoSplineCrystals = null;

            if (isFirstIteration)
            {
                var reorderedCrystals = Utility.ReorderCrystalGroupForCalibration(group);
                twoSplineCrystals = new List<List<Crystal>>();
                twoSplineCrystals.Add(new List<Crystal>(reorderedCrystals));
            }
            else
            {
                twoSplineCrystals = GetNotresolvedGroups(group);
            }

            foreach (var twoSplineWindow in twoSplineCrystals)
            {
                foreach (var crystal in twoSplineWindow)
                {
                    var crystalState = _context.Result.CrystalContextCollection[crystal.GlobalIndex];
                    if (_stopMode == StopMode.ForAll)
                    {
                        crystalState.State = new CanceledAwCrystalState(crystalState);
                        continue;
                    }
                    if (crystalState.State is UnstartedAwCrystalState)
                    {
                        // The log folder must be current before CalibrateCrystal, because every
                        // chart saved during its scans is placed there.
                        _curLogDirectory = PrepareAndGetCrystalDir(crystal.GlobalIndex);
                        CalibrateCrystal(crystal.GlobalIndex);
                    }
                }
            }

        }

        /// <summary>
        /// Splits the group into runs of consecutive crystals without a valid result; each run is
        /// closed by a resolved crystal or by the group's last crystal. A run keeps scan order when
        /// a valid result exists before it, is reversed when one exists only after it (so the
        /// crystal nearest that result comes first), and is dropped otherwise. Example: validity
        /// [yes, no, no, yes, no], with the last crystal last in its group, yields windows [1, 2]
        /// and [4], both in order.
        /// </summary>
        private List<List<Crystal>> GetNotresolvedGroups(Crystal[] group)
        {
            var twoSplineCrystals = new List<List<Crystal>>();


            List<Crystal> curWindow = null;
            CrystalResult before = null, after = null;
            for (int i = 0; i < group.Length; i++)
            {
                var curCrystal = group[i];
                var curCrystalGlobalIndex = curCrystal.GlobalIndex;

                var isCurrentResolved = _context.Result.IsValid(curCrystalGlobalIndex);
                
                if (!isCurrentResolved)
                {
                    if (curWindow == null)
                    {
                        curWindow = new List<Crystal>();
                        // The neighbouring valid results are looked up once, from the run's first
                        // crystal.
                        before = _context.GetBeforeValidResultInGroupByGlobalIndex(curCrystalGlobalIndex);
                        after = _context.GetAfterValidResultInGroupByGlobalIndex(curCrystalGlobalIndex);
                    }

                    curWindow.Add(curCrystal);

                    if (curCrystal.IsLastInGroup())
                    {
                        if (before != null)
                        {
                            twoSplineCrystals.Add(curWindow);
                        }
                        else
                        {
                            if (after != null)
                            {
                                curWindow.Reverse();
                                twoSplineCrystals.Add(curWindow);
                            }
                        }

                        curWindow = null;
                        before = null;
                        after = null;
                    }
                }
                else
                {
                    if (curWindow != null)
                    {
                        if (before != null)
                        {
                            twoSplineCrystals.Add(curWindow);
                        }
                        else
                        {
                            if (after != null)
                            {
                                curWindow.Reverse();
                                twoSplineCrystals.Add(curWindow);
                            }
                        }

                        curWindow = null;
                        before = null;
                        after = null;
                    }
                }
            }
            return twoSplineCrystals;
        }

        /// <summary>
        /// Records a result only when the scan produced one; for canceled and not-found outcomes,
        /// ScanCrystal has already set the crystal's state.
        /// </summary>
        private void CalibrateCrystal(int crystalGlobalIndex)
        {
            OnBeginCalibrateCrystal(crystalGlobalIndex);

            var scanResult = ScanCrystal(crystalGlobalIndex);
            if (scanResult != null)
            {
                SetCrystalResult(crystalGlobalIndex, scanResult);
            }
        }


        /// <summary>
        /// Combines two rows of peaks into one crystal, moving each row by its shift so both share
        /// one pixel axis. Second-row peaks left of the first row's first peak come first, then all
        /// first-row peaks, then second-row peaks right of its last one; second-row peaks inside
        /// that span are dropped. The two-pointer match expects both coordinate arrays in ascending
        /// order, and an empty first row throws from First(). The identity fields come from the
        /// first crystal.
        /// </summary>
        private static Crystal MergeCrystals(Crystal firstCrystal, Crystal secondCrystal, double firstCrystalShift, double secondCrystalShift, 
            double bothPointThresholdPixels)
        {
            var x = new List<double>();
            var y = new List<double>();
            var flags = new List<CrystalPeakFlags>();

            var minPixels = firstCrystalShift + firstCrystal.Peaks.Coords.First();
            var maxPixels = firstCrystalShift + firstCrystal.Peaks.Coords.Last();
            for (int i = 0; i < secondCrystal.Peaks.Length; i++)
            {
                var pixels = secondCrystal.Peaks.Coords[i] + secondCrystalShift;
                if (pixels < minPixels)
                {
                    x.Add(pixels);
                    y.Add(secondCrystal.Peaks.Values[i]);
                    flags.Add(secondCrystal.Peaks.Flags[i]);
                }
            }


            var firstFlags = firstCrystal.Peaks.Flags.ToArray();
            int a = 0, b = 0;
            // Example with threshold 0.1: a shifted first row [10, 20, 30] and a second row [5,
            // 20.05, 35] flag only the peak at 20 as TwoRowBoth, and the merged coordinates become
            // [5, 10, 20, 30, 35].
            while (a < firstCrystal.Peaks.Length && b < secondCrystal.Peaks.Length)
            {
                var pixelsA = firstCrystalShift + firstCrystal.Peaks.Coords[a];
                var pixelsB = secondCrystalShift + secondCrystal.Peaks.Coords[b];
                if (Math.Abs(pixelsA - pixelsB) < bothPointThresholdPixels)
                {
                    firstFlags[a] |= CrystalPeakFlags.TwoRowBoth;
                    a++;
                    b++;
                }
                else if (pixelsA < pixelsB)
                {

                    a++;
                }
                else
                {
                    b++;
                }
            }

            x.AddRange(firstCrystal.Peaks.Coords.Select(item => item + firstCrystalShift));
            y.AddRange(firstCrystal.Peaks.Values);
            flags.AddRange(firstFlags);

            for (int i = 0; i < secondCrystal.Peaks.Length; i++)
            {
                var pixels = secondCrystal.Peaks.Coords[i] + secondCrystalShift;
                if (pixels > maxPixels)
                {
                    x.Add(pixels);
                    y.Add(secondCrystal.Peaks.Values[i]);
                    flags.Add(secondCrystal.Peaks.Flags[i]);
                }
            }

            var peaks = new CrystalPeaks(x.ToArray(), y.ToArray(), flags.ToArray());
            var result = new Crystal(firstCrystal.GroupIndex, firstCrystal.GroupInfo, peaks, firstCrystal.GlobalIndex, firstCrystal.LocalIndex, firstCrystal.StartPixel);
            return result;
        }

        /// <summary>
        /// Runs the two-stage correlation search for one crystal, moving its state from searching
        /// to identification. It returns the 2D scan result, or null after marking the crystal
        /// canceled or not found. Two-row groups are merged first, and the merged crystal replaces
        /// the context entry, so later lookups and SetCrystalResult see the merged peaks.
        /// </summary>
        private ScanResult2D ScanCrystal(int crystalGlobalIndex)
        {
            

            if (_context.GetGroupInfo(crystalGlobalIndex).IsTwoRow)
            {
                var crystal1 = _context.TwoRowCrystals1[crystalGlobalIndex];
                var crystal2 = _context.TwoRowCrystals2[crystalGlobalIndex];
                // The shift is sampled from -200 to 200 pixels at the 0.1 ErrorStep, which gives
                // (200 - (-200)) / 0.1 = 4000 correlation slots.
                var correlation = new double[4000];
                var coords1 = crystal1.Peaks.Coords;
                var coords2 = crystal2.Peaks.Coords;
                const int from = -200;
                const int to = 200;

                CorrelationUtility.Correlate(CorrelationMode.Peak9, correlation,
                    coords1, coords2, ErrorStep, to);
                // Maps the best slot back to a shift; for example, index 2150 gives -200 + 0.1 *
                // 2150 = 15. A positive shift moves the second row towards larger coordinates;
                // otherwise the first row is moved by the absolute value.
                var shift = from + ErrorStep * Utility.ComputeMaxIndex(correlation);

                var merged = shift > 0 ?
                        MergeCrystals(crystal1, crystal2, 0, shift, ErrorStep)
                        : MergeCrystals(crystal1, crystal2, Math.Abs(shift), 0, ErrorStep);

                _context.Result.TwoRowShifts[crystalGlobalIndex] = shift;
                _context.Crystals[crystalGlobalIndex] = merged;
            }

            var crystal = _context.Crystals[crystalGlobalIndex];

            var crystalState = _context.Result.CrystalContextCollection[crystalGlobalIndex];
            crystalState.State = new SearchingAwCrystalState(crystalState);

            var scanArea = ScanFirstIteration(crystalGlobalIndex);

            // A ForCrystal stop is consumed here, so the next crystal is scanned normally; ForAll
            // stays set, and CalibrateCrystalCollection cancels the rest.
            if (_stopMode != null)
            {
                if (_stopMode == StopMode.ForCrystal)
                {
                    _stopMode = null;
                }

                crystalState.State = new CanceledAwCrystalState(crystalState);
                return null;
            }

            // Null covers a failed median computation, a C1 scan that returned nothing, and a pass
            // in which no C2 value produced a peak.
            if (scanArea == null)
            {
                crystalState.State = new CorrelationPeakIsNotFoundAwCrystalState(crystalState);
                return null;
            }

            crystalState.State = new IdentificationAwCrystalState(crystalState);
            var lastResult = ScanIteration2(scanArea.Value);

            if (_stopMode != null)
            {
                if (_stopMode == StopMode.ForCrystal)
                {
                    _stopMode = null;
                }

                crystalState.State = new CanceledAwCrystalState(crystalState);

                return null;
            }

            // When no stop is pending, a null result from ScanWithC1C2Ratio is treated as an error
            // rather than as a not-found outcome.
            if (lastResult == null)
            {
                throw new InvalidOperationException();
            }

            OnFinishDrawing(EventArgs.Empty);

            lastResult.MaximumSpline.C0 = SpecifyC0(crystal, lastResult.MaximumSpline);

            return lastResult;
        }

        /// <summary>
        /// Turns the best spline into a result and grades it. The crystal's peaks are mapped to
        /// wavelength with the result's coefficients and compared with the standard peaks, and all
        /// left and right error-function values are summed. Example: MinPeaksNumberPerCrystal 5 and
        /// 40 peaks set the bar at max(5, 0.3 * 40) = 12, so a sum of 15 is a success and a sum of
        /// 12 is a bad result.
        /// </summary>
        private void SetCrystalResult(int crystalGlobalIndex, ScanResult2D scanResult)
        {
            var crystal = _context.Crystals[crystalGlobalIndex];
            var crystalState = _context.Result.CrystalContextCollection[crystalGlobalIndex];
            
            var result = new CrystalResult(scanResult.MaximumSpline, crystal);


            var errorFunction = _errorComputer.ComputeErrorFunction(_context.StandardPeaks,
                new CrystalPeaks(
                    CoreUtility.TransformPeaks(result.Crystal.Peaks.Coords, result.Coeffs, 0.0),
                    result.Crystal.Peaks.Values, result.Crystal.Peaks.Flags), result.PixelSize);
            double numberOfswitchedPeaks = 0;
            foreach (double y in errorFunction.Left.Values)
            {
                numberOfswitchedPeaks += y;
            }

            foreach (double y in errorFunction.Right.Values)
            {
                numberOfswitchedPeaks += y;
            }

            if (numberOfswitchedPeaks > Math.Max(_context.Settings.MinPeaksNumberPerCrystal, ErrorCoolMaximumNumPeaksPart * crystal.Peaks.Length))
            {
                crystalState.State = new SuccessAwCrystalState(crystalState, result, scanResult, errorFunction);
            }
            else
            {
                crystalState.State = new BadResultAwCrystalState(crystalState, result, scanResult, errorFunction);
            }

            // The error function and the 2D chart are stored for both success and bad results.
            _context.Result.ErrorFunctions[crystal.GlobalIndex] = errorFunction;
            OnSaveChart2D(_context.GetLog2DFileName(crystal.GlobalIndex), scanResult.Maximums, scanResult.MinimumValue, scanResult.MaximumValue);
        }

        /// <summary>
        /// Covers every C1 allowed by the device's dispersion limits. crystalLength cancels against
        /// PixelsPerCrystal, so From is PixelSize * MinBackwardLinearDispersion4Computing and To is
        /// the same product with the maximum. The sample count follows from
        /// First1DIterationDeltaC1.
        /// </summary>
        private CountedRange CreateRoughC1Range(Crystal crystal, double c2)
        {
            var c1range = default(CountedRange);
            var crystalLength = _context.Device.PixelSize * crystal.GroupInfo.PixelsPerCrystal;

            c1range.From = crystalLength * _context.Device.MinBackwardLinearDispersion4Computing / crystal.GroupInfo.PixelsPerCrystal;
            c1range.To = crystalLength * _context.Device.MaxBackwardLinearDispersion4Computing / crystal.GroupInfo.PixelsPerCrystal;
            c1range.Count = CoreUtility.ComputeNumberOfCounts(c1range.From, c1range.To,
                _context.Settings.First1DIterationDeltaC1);
            return c1range;
        }

        /// <summary>
        /// Uses the same bounds as the rough range but always 100 samples, which is also the grid
        /// the median chart is drawn on.
        /// </summary>
        private CountedRange CreateMedianC1Range(Crystal crystal)
        {
            var c1range = default(CountedRange);
            var crystalLength = _context.Device.PixelSize * crystal.GroupInfo.PixelsPerCrystal;

            c1range.From = crystalLength * _context.Device.MinBackwardLinearDispersion4Computing / crystal.GroupInfo.PixelsPerCrystal;
            c1range.To = crystalLength * _context.Device.MaxBackwardLinearDispersion4Computing / crystal.GroupInfo.PixelsPerCrystal;
            c1range.Count = 100;
            return c1range;
        }

        /// <summary>
        /// Centres a window of width c1Width on roughC1; roughC1 0.09 and width 0.02 give [0.08,
        /// 0.10], sampled at First1DIterationDeltaC1.
        /// </summary>
        private CountedRange CreateC1Range(double roughC1, double c1Width)
        {
            var c1range = default(CountedRange);
            c1range.From = roughC1 - c1Width / 2;
            c1range.To = roughC1 + c1Width / 2;
            c1range.Count = CoreUtility.ComputeNumberOfCounts(c1range.From, c1range.To,
                _context.Settings.First1DIterationDeltaC1);
            return c1range;
        }


        /// <summary>
        /// Runs one 1D C1 scan at a fixed C2 and saves its maxima as a chart named after id and
        /// whether a peak was found, e.g. 0003_peak.jpg for the fourth C2 value. A null scanner
        /// result is passed back, which ends the first iteration.
        /// </summary>
        private ScanResult1D ScanC1(double roughC1, CountedRange c1Range, double c2, string id)
        {
            ScanResult1D scanResult = _scaner.ScanC1(_context.Settings.First1DIterationPeakFactor, roughC1, c1Range.From, c1Range.To, c1Range.Count, c2);
            if (scanResult == null)
                return null;

            var fileName = string.Format(scanResult.HasPeak ? "{0}_peak.jpg" : "{0}_nopeak.jpg",
             id);
            OnSaveChart1D(Path.Combine(_curLogDirectory, fileName),
                CoreUtility.ComputeXList(c1Range.From, c1Range.To, c1Range.Count),
                scanResult.Maximums);


            return scanResult;
        }

        private static double GetRoughC1(double c1, double dc2, double c1c2Ratio)
        {
            return c1 + dc2 * c1c2Ratio;
        }

        /// <summary>
        /// Solves length = c1 * (x2 - x1) + c2 * (x2² - x1²) for c1, with x1 = 0 and x2 =
        /// pixelsNumber. Example: 1000 pixels, length 100 and newC2 0.00001 give (100 - 10) / 1000
        /// = 0.09.
        /// </summary>
        private static double ComputeRoughC1ByLength2(double newC2, double pixelsNumber, double length)
        {
            var x1 = 0.0;
            var x2 = x1 + pixelsNumber;
            return (length - newC2 * (x2 * x2 - x1 * x1)) / (x2 - x1);
        }
        /// <summary>
        /// Predicts the C1 that keeps the span from pixel 0 to pixelsNumber, measured with a found
        /// spline's C1 and C2, unchanged after C2 becomes newC2.
        /// </summary>
        private static double ComputeRoughC1(double newC2, double pixelsNumber, double c1, double c2)
        {
            var lengthOld = CoreUtility.Transform(pixelsNumber, new Spline3(0, c1, c2))
                - CoreUtility.Transform(0.0, new Spline3(0, c1, c2));
            return ComputeRoughC1ByLength2(newC2, pixelsNumber, lengthOld);
        }

        /// <summary>
        /// Gives the slope of the predicted C1 against C2 at a fixed span. Both calls share the
        /// same length, so the difference reduces to -pixelsNumber² / pixelsNumber, e.g. -1024 for
        /// 1024 pixels, whatever c1 and c2 are.
        /// </summary>
        private static double ComputeRoughC1C2Ratio(double pixelsNumber, double c1, double c2)
        {
            var rc1_0 = ComputeRoughC1(0, pixelsNumber, c1, c2);
            var rc1_1 = ComputeRoughC1(1, pixelsNumber, c1, c2);
            return ((rc1_1 - rc1_0) / 1.0);
        }

        /// <summary>
        /// Returns 1 + 2 * c2HalfCount values, starting with c2 and then stepping outward in
        /// alternating directions. Example: c2 0, half width 1 and half count 2 give dc2 0.5 and
        /// [0, -0.5, 0.5, -1, 1]. With a half count of 0 the loop never runs and only [c2] is
        /// returned.
        /// </summary>
        private double[] CreateC2Array(double c2, double c2HalfWidth, int c2HalfCount)
        {
            var c2Array = new double[1 + 2 * c2HalfCount];

            var dc2 = c2HalfWidth / c2HalfCount;

            int index = 0;
            c2Array[index++] = c2;
            for (int j = 0; j < c2HalfCount; j++)
            {
                c2Array[index++] = c2 - dc2 * (j + 1);
                c2Array[index++] = c2 + dc2 * (j + 1);
            }
            return c2Array;
        }

        /// <summary>
        /// First stage of the correlation search: sweeps the C2 candidates, runs a C1 scan at each,
        /// and keeps the spline whose maximum is largest relative to that scan's rough median.
        /// Until a peak is found, each C2 scans the full dispersion range starting from its median.
        /// Afterwards, C1 is predicted from the best spline so that the crystal span stays the
        /// same, and only a narrow window around that prediction is scanned. Returns the spline's
        /// C1, C2 and C1/C2 slope, or null.
        /// </summary>
        private FlexScanArea? ScanFirstIteration(int crystalGlobalIndex)
        {
            var precisionIterationHasDataInWindow = false;
            var maximumRelativeC1 = double.MinValue;
            Spline3? maximumSpline = null;
            var crystal = _context.Crystals[crystalGlobalIndex];
            var groupInfo = crystal.GroupInfo;


            ScanResult1D scanResult = null;
            int peakScansNumber = 0;
            // maximumSpline is still null here, so the C2 candidates are centred on 0.
            var c2 = maximumSpline == null ? 0.0 : maximumSpline.Value.C2;
            var c2Array = CreateC2Array(c2, _context.Settings.First1DIterationHalfWidthC2,
                _context.Settings.First1DIterationHalfCountC2);


            var range = EstimateRange(crystal);

            // The first scanner is limited to the window from EstimateRange; it is rebuilt below
            // if a found peak narrows that window.
            if (!InitScanerAndComputeMedian(crystalGlobalIndex, range.Begin, range.End, "median_initial"))
            {
                return null;
            }

            for (int i = 0; i < c2Array.Length; i++)
            {
                var curC2 = c2Array[i];
                double roughC1;
                CountedRange c1Range;
                if (maximumSpline == null)
                {
                    c1Range = CreateRoughC1Range(crystal, curC2);

                    roughC1 = c1Range.GetMedian();
                }
                else
                {
                    roughC1 = ComputeRoughC1(curC2, crystal.GroupInfo.PixelsPerCrystal,
                        maximumSpline.Value.C1, maximumSpline.Value.C2);

                    if (!precisionIterationHasDataInWindow)
                    {
                        c1Range = CreateRoughC1Range(crystal, curC2);
                    }
                    else
                    {
                        c1Range = CreateC1Range(roughC1, _context.Settings.First1DIterationPrecisionC1Width);
                    }
                }

                scanResult = ScanC1(roughC1, c1Range, curC2, string.Format("{0:D4}", i));
                if (scanResult == null)
                {
                    return null;
                }
                if (scanResult.HasPeak)
                {
                    // The score is MaximumValue / RoughMedian; any finite first score beats the
                    // initial double.MinValue.
                    if (maximumRelativeC1 < scanResult.MaximumValue / scanResult.RoughMedian)
                    {
                        maximumRelativeC1 = scanResult.MaximumValue / scanResult.RoughMedian;
                        maximumSpline = scanResult.MaximumSpline;
                    }

                    precisionIterationHasDataInWindow = true;
                    peakScansNumber++;

                    var isMedianDirty = false;

                    // An edge equal to the group's computing limit is treated as unbounded and
                    // narrowed to the found crystal's span plus half its length, clamped to that
                    // limit. Example: MinLambda 400, Length 40 and a group minimum of 350 move
                    // Begin to 380.
                    if (range.Begin == groupInfo.MinWavelength4Computing)
                    {
                        var crystalResult = new CrystalResult(scanResult.MaximumSpline, crystal);
                        range.Begin = Math.Max(groupInfo.MinWavelength4Computing, 
                            crystalResult.MinLambda - (crystalResult.Length * 0.50));

                        isMedianDirty = true;
                    }
                    if (range.End == groupInfo.MaxWavelength4Computing)
                    {
                        var crystalResult = new CrystalResult(scanResult.MaximumSpline, crystal);
                        range.End = Math.Min(groupInfo.MaxWavelength4Computing,
                            crystalResult.MaxLambda + (crystalResult.Length * 0.50));

                        isMedianDirty = true;
                    }

                    // Changing the window requires a new scanner and a fresh median, so the
                    // following C2 scans run against the narrowed window.
                    if (isMedianDirty)
                    {
                        if (!InitScanerAndComputeMedian(crystalGlobalIndex, range.Begin, range.End, 
                            string.Format("median_{0:D4}", i)))
                        {
                            return null;
                        }
                    }
                }

                // The cast relies on ScanCrystal having set SearchingAwCrystalState; any other
                // state throws InvalidCastException. Progress is (i + 1) / count, so 3 of 5 C2
                // values gives 0.6.
                var scanState = (SearchingAwCrystalState)_context.Result.CrystalContextCollection[crystalGlobalIndex].State;
                scanState.Completed = ((1.0 * (i + 1)) / c2Array.Length );
            }



            FlexScanArea? result = null;
            if (maximumSpline != null)
            {
                var spline = maximumSpline.Value;
                result = new FlexScanArea(spline.C1, spline.C2,
                    ComputeRoughC1C2Ratio(crystal.GroupInfo.PixelsPerCrystal,
                    spline.C1, spline.C2));
            }

            return result;
        }

        /// <summary>
        /// Second stage: a 2D scan over C2 within IterationC2Width around the first stage's C2. The
        /// area with its C1 and C1/C2 ratio is passed to the scanner together with the
        /// IterationC1Width band and the NumPow2 sample settings.
        /// </summary>
        private ScanResult2D ScanIteration2(FlexScanArea scanArea)
        {
            var result = _scaner.ScanWithC1C2Ratio(scanArea,
                _context.Settings.IterationC1Width, _context.Settings.IterationC1NumPow2,
                scanArea.C2 - _context.Settings.IterationC2Width / 2.0,
                scanArea.C2 + _context.Settings.IterationC2Width / 2.0,
                _context.Settings.IterationC2NumPow2);
            return result;
        }


        private double SpecifyC0(Crystal crystal, Spline3 spline)
        {
            return spline.C0;
        }

        /// <summary>
        /// Returns the absolute path of LogDirectory/crystal_NNNN for the index, e.g. crystal_0007
        /// for 7, creating the folder when it does not exist.
        /// </summary>
        private string PrepareAndGetCrystalDir(int crystalIndex)
        {
            System.IO.DirectoryInfo info;
            string path = string.Format("crystal_{0:D4}", (object)crystalIndex);
            path = System.IO.Path.Combine(this._context.LogDirectory, path);
            if (!System.IO.Directory.Exists(path))
            {
                info = System.IO.Directory.CreateDirectory(path);
            }
            else
            {
                info = new System.IO.DirectoryInfo(path);
            }

            return info.FullName;
        }


        /// <summary>
        /// Wavelength span covered by gapInPixels - 50 pixels, measured from pixel 0 under the
        /// neighbour's coefficients; EstimateRange adds it beyond that neighbour's edge.
        /// </summary>
        private static double ComputeGap4ComputingInWavelength(double gapInPixels, double[] coeffs)
        {
            var result =  CoreUtility.Transform(gapInPixels - 50, coeffs) - CoreUtility.Transform(0, coeffs);
            return result;
        }
    }
}
