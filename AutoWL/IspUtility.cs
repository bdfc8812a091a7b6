/*
 * Calibrates a per-crystal polynomial by brute-force search. Candidate coefficient sets are made
 * by shifting and scaling a base polynomial, or by sweeping one or two of its coefficients. For
 * each candidate, the crystal's peaks are mapped through it and correlated against the standard
 * peaks, and the candidate with the highest correlation maximum wins. CalibrateFirstCrystal runs a
 * scale sweep followed by three ever-narrower two-coefficient grids. CalibrateCrystalIsp fits a
 * polynomial to a window of a function, finds a shift-scale ridge with a one-dimensional search,
 * then scans a tilted band along it. Results leave through Calibrator callbacks, grids through
 * Save1D/Save2D, progress through CrystalProgressChanged, and Stop sets a flag every scan loop
 * polls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using NumericalMethods.DhbFunctionEvaluation;
using NumericalMethods.Approximation;

namespace AutoWL
{
    internal sealed partial class IspUtility
    {
        /// <summary>
        /// Per-row offsets that InitCoeffs adds to the multiples of 2580; there is one entry per
        /// row of AtomCoeffs.
        /// </summary>
        private static double[] shifts;
        private static double[] coeffs0;
        private static double[] coeffs1;
        private static double[] coeffs2;
        private static double[] coeffs3;
        private static double[] coeffs4;

        /// <summary>
        /// Holds the five raw coefficient sets in the order coeffs0..coeffs4, each with six entries
        /// (degree 5); the rows are the same array objects as the private fields.
        /// </summary>
        public static double[][] AtomCoeffs;
        /// <summary>
        /// Translated counterparts of AtomCoeffs, built by InitCoeffs; the static constructor fills
        /// this before any member of the class is first used.
        /// </summary>
        public static double[][] Coeffs = null;
        /// <summary>
        /// Scratch buffer reused by every Correlate call. Its length fixes the lag range (see
        /// Correlate), and being static it is shared by all instances.
        /// </summary>
        private static double[] s_correlationResult = new double[30000];

        static IspUtility()
        {
            shifts = new double[] {0.0,61.35817790289042,120.03709310232063,174.31470882769662,228.6044124378136 };
            coeffs0 = new double[] { 214.66431016867205,0.005692479956174712,3.045785486726357E-07,3.8592444188154704E-12,3.097008338457828E-15,-4.311655177055009E-20 };
            coeffs1 = new double[] { 215.55885837315168,0.004619245473946247,7.859036075550532E-07,-9.400728948766423E-11,1.1916138268146261E-14,-3.480154333693487E-19 };
            coeffs2 = new double[] { 195.19171285604872,0.02151576904633488,-4.825136090583219E-06,8.403976515555188E-10,-6.621567532756675E-14,2.274341807877001E-18 };
            coeffs3 = new double[] { -382.93343735496165,0.33341187699832975,-7.176058296705772E-05,7.975437243602808E-09,-4.4323304370322523E-13,1.0147829914716232E-17 };         
            coeffs4 = new double[] { -2146.0068962488367,1.1722290124959729,-0.00023007723883930676,2.2797464529055764E-08,-1.1316565064742355E-12,2.2836094627942677E-17 };

            AtomCoeffs = new double[][]{ coeffs0, coeffs1, coeffs2, coeffs3, coeffs4 };

            // InitCoeffs reads coeffs0..coeffs4 and shifts, so it must run after they are
            // assigned.
            InitCoeffs();
        }

        private static void InitCoeffs()
        {
            double[] cc0 = new double[coeffs0.Length];
            double[] cc1 = new double[coeffs0.Length];
            double[] cc2 = new double[coeffs0.Length];
            double[] cc3 = new double[coeffs0.Length];
            double[] cc4 = new double[coeffs0.Length];

            // Each set goes to Polynom.LinearTrans with degree 5, scale 1 and a shift of k * 2580
            // plus shifts[k]; for row 1 that shift is 2580 + 61.358... = 2641.358.... Every
            // destination is sized from coeffs0, so all sets must have the same length.
            Polynom.LinearTrans(cc0, coeffs0, 5, 0.0 + shifts[0], 1);
            Polynom.LinearTrans(cc1, coeffs1, 5, 2580.0 + shifts[1], 1);
            Polynom.LinearTrans(cc2, coeffs2, 5, 5160.0 + shifts[2], 1);
            Polynom.LinearTrans(cc3, coeffs3, 5, 7740.0 + shifts[3], 1);
            Polynom.LinearTrans(cc4, coeffs4, 5, 10320.0 + shifts[4], 1);

            Coeffs = new double[][] { cc0, cc1, cc2, cc3, cc4 };
        }

        /// <summary>
        /// Left bracketing index of threshold; clamping and ties follow GetNearestPoints.
        /// </summary>
        public static int GetNearestLeftPoint(double[] values, double threshold)
        {
            double floatIndex;
            int leftIndex, rightIndex;
            GetNearestPoints(out floatIndex, out leftIndex, out rightIndex, values, threshold);
            return leftIndex;
        }

        /// <summary>
        /// Right bracketing index of threshold; clamping and ties follow GetNearestPoints.
        /// </summary>
        public static int GetNearestRightPoint(double[] values, double threshold)
        {
            double floatIndex;
            int leftIndex, rightIndex;
            GetNearestPoints(out floatIndex, out leftIndex, out rightIndex, values, threshold);
            return rightIndex;
        }

        /// <summary>
        /// Fractional position of threshold as produced by GetNearestPoints; used by the fitting
        /// helpers together with InterpolateValue.
        /// </summary>
        public static double GetNearestFloatPoint(double[] values, double threshold)
        {
            double floatIndex;
            int leftIndex, rightIndex;
            GetNearestPoints(out floatIndex, out leftIndex, out rightIndex, values, threshold);
            return floatIndex;
        }

        /// <summary>
        /// Brackets threshold between two samples of values, which the boundary checks and the x1
        /// &lt;= threshold &lt;= x2 test treat as ascending. A threshold at or below the first
        /// sample clamps all three outputs to 0, and one at or above the last sample clamps them to
        /// the last index; a one-element array always takes one of these branches. An empty array
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public static void GetNearestPoints(out double floatIndex, out int leftIndex, out int rightIndex, double[] values, double threshold)
        {
            if (values.Length == 0)
            {
                throw new ArgumentOutOfRangeException();
            }

            floatIndex = 0.0;
            leftIndex = 0;
            rightIndex = 0;

            if (threshold <= values[0])
            {
                floatIndex = 0.0;
                leftIndex = 0;
                rightIndex = 0;
                return;
            }
            else if(threshold >= values[values.Length - 1])
            {
                floatIndex = values.Length - 1;
                leftIndex = values.Length - 1;
                rightIndex = values.Length - 1;
                return;
            }

            double x1 = values[0];
            // The loop never breaks, so the last interval containing threshold wins: for [0, 10,
            // 20] with threshold 10 both pairs match and the result is left 1, right 2. If no pair
            // matches, the zero defaults set above remain.
            for (int i = 1; i < values.Length; i++)
            {
                double x2 = values[i];
                if ((x1 <= threshold) && (threshold <= x2))
                {
                    floatIndex = i + (threshold - x1) / (x2 - x1);
                    leftIndex = i - 1;
                    rightIndex = i;
                }
                x1 = x2;
            }
        }

        /// <summary>
        /// Linearly interpolates between the samples at the floor and ceiling of floatIndex; an
        /// integral index returns that sample unchanged. There is no clamping, so an index outside
        /// 0..Length-1 throws from the array access. Example: values [2, 6] with floatIndex 0.25
        /// gives 2 + 0.25 * 4 = 3.
        /// </summary>
        public static double InterpolateValue(double[] values, double floatIndex)
        {
            double result = 0;
            int iLeft = (int)Math.Floor(floatIndex);
            int iRight = (int)Math.Ceiling(floatIndex);

            double vLeft = values[iLeft];
            double vRight = values[iRight];

            if (iLeft == iRight)
            {
                result = vLeft;
            }
            else
            {
                double dd = floatIndex - Math.Floor(floatIndex);
                // Here iRight - iLeft is always 1, so this is the fractional part times the
                // difference between the two samples.
                double add = dd * (vRight - vLeft) / (iRight - iLeft);

                result = vLeft + add;
            }

            return result;
        }

        /// <summary>
        /// True treats left and right as positions in function.Coords, false as positions in
        /// function.Values; both paths end in FitPolynomialByPoints over a window of sample
        /// indices.
        /// </summary>
        public static double[] FitPolynomial(int pow, Function function, double left, double right, double leftShiftCoords, double rightShiftCoords, bool byCoordsOrValues)
        {
            double[] result = byCoordsOrValues ?
                FitPolynomialByCoords(pow, function, left, right, leftShiftCoords, rightShiftCoords) : FitPolynomialByValues(pow, function, left, right, leftShiftCoords, rightShiftCoords);
            return result;
        }

        /// <summary>
        /// Locating left and right and interpolating them back clamps them to the coordinate span.
        /// The offsets are then added in coordinate units, and the widened window is snapped
        /// outward to sample indices: the left bound to its lower neighbour, the right bound to its
        /// upper one.
        /// </summary>
        public static double[] FitPolynomialByCoords(int pow, Function function, double left, double right, double leftShiftCoords, double rightShiftCoords)
        {
            double fiLeft = GetNearestFloatPoint(function.Coords, left);
            double fiRight = GetNearestFloatPoint(function.Coords, right);

            double leftInterp = leftShiftCoords + InterpolateValue(function.Coords, fiLeft);
            double rightInterp = rightShiftCoords + InterpolateValue(function.Coords, fiRight);

            int leftPoint = GetNearestLeftPoint(function.Coords, leftInterp);
            int rightPoint = GetNearestRightPoint(function.Coords, rightInterp);

            double[] result = FitPolynomialByPoints(pow, function, leftPoint, rightPoint);

            return result;
        }

        /// <summary>
        /// Works like FitPolynomialByCoords, except that left and right are searched in
        /// function.Values, which must then ascend. The fractional index found there becomes a
        /// coordinate by interpolating function.Coords before the offsets apply.
        /// </summary>
        public static double[] FitPolynomialByValues(int pow, Function function, double left, double right, double leftShiftCoords, double rightShiftCoords)
        {
            double fiLeft = GetNearestFloatPoint(function.Values, left);
            double fiRight = GetNearestFloatPoint(function.Values, right);

            double leftInterp = leftShiftCoords + InterpolateValue(function.Coords, fiLeft);
            double rightInterp = rightShiftCoords + InterpolateValue(function.Coords, fiRight);

            int leftPoint = GetNearestLeftPoint(function.Coords, leftInterp);
            int rightPoint = GetNearestRightPoint(function.Coords, rightInterp);

            double[] result = FitPolynomialByPoints(pow, function, leftPoint, rightPoint);

            return result;
        }

        /// <summary>
        /// Fits a least-squares polynomial of degree pow over samples left..right inclusive; both
        /// indices must be valid for Coords and Values. The pow + 1 coefficients read through the
        /// fitted function's indexer are passed to Polynom.LinearTrans with shift Coords[left] and
        /// scale 1, and that result is returned.
        /// </summary>
        public static double[] FitPolynomialByPoints(int pow, Function function, int left, int right)
        {
            PolynomialLeastSquareFit fit = new PolynomialLeastSquareFit(pow);

            for (int i = left; i <= right; i++)
            {
                fit.AccumulatePoint(function.Coords[i], function.Values[i]);
            }

            PolynomialFunction pfun = fit.Evaluate();

            double[] resultTemp = new double[pow + 1];

            for (int i = 0; i < resultTemp.Length; i++)
            {
                resultTemp[i] = pfun[i];
            }

            double shiftLeft = function.Coords[left];
            double[] result = new double[pow + 1];
            Polynom.LinearTrans(result, resultTemp, pow, shiftLeft, 1.0);
            return result;
        }
    }

    internal sealed partial class IspUtility
    {
        /// <summary>
        /// Raised with a target file name and the x and y arrays to plot; nothing is produced
        /// unless a handler is attached.
        /// </summary>
        public event SaveChart1DEventHandler Save1D;
        private void OnSave1D(string fileName, double[] xArray, double[] yArray)
        {
            // Copying the delegate to a local before the null test keeps an unsubscribe on another
            // thread, between the test and the call, from causing a NullReferenceException.
            SaveChart1DEventHandler handler = Save1D;
            if (handler != null)
            {
                handler.Invoke(fileName, xArray, yArray);
            }
        }

        /// <summary>
        /// Carries a correlation grid together with the min and max found by the scan that produced
        /// it.
        /// </summary>
        public event SaveChart2DEventHandler Save2D;
        private void OnSave2D(string fileName, double[,] grid, double min, double max)
        {
            SaveChart2DEventHandler handler = Save2D;
            if (handler != null)
            {
                handler.Invoke(fileName, grid, min, max);
            }
        }

        /// <summary>
        /// Raised from the CurCrystalProgessCompleted setter with the crystal index, completed
        /// units and total length.
        /// </summary>
        public event CrystalProgressChangedEventHandler CrystalProgressChanged;
        private void OnCrystalProgressChanged(CrystalProgressChangedEventArgs e)
        {
            CrystalProgressChangedEventHandler handler = CrystalProgressChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Backing field for CurCrystalProgessCompleted; the setter's change test decides whether
        /// an event fires.
        /// </summary>
        private int _curCrystalProgessCompleted;

        public int CurCrystalIndex
        {
            get;
            set;
        }
        /// <summary>
        /// Amount each inner scan iteration adds to CurCrystalProgessCompleted; callers set it
        /// before each scan stage.
        /// </summary>
        public int CurCrystalProgessIncrement
        {
            get;
            set;
        }
        /// <summary>
        /// Total units expected for the current crystal. It is only reported in the event and does
        /// not cap Completed.
        /// </summary>
        public int CurCrystalProgessLength
        {
            get;
            set;
        }
        public int CurCrystalProgessCompleted
        {
            get
            {
                return _curCrystalProgessCompleted;
            }
            // Raises CrystalProgressChanged only when the value changes, so resetting to 0 when it
            // is already 0, or adding an increment of 0, raises nothing. The event reads
            // CurCrystalIndex and CurCrystalProgessLength at that moment, which is why callers set
            // those two before resetting this to 0.
            set
            {
                if (_curCrystalProgessCompleted != value)
                {
                    _curCrystalProgessCompleted = value;
                    var e = new CrystalProgressChangedEventArgs(CurCrystalIndex, CurCrystalProgessCompleted, CurCrystalProgessLength);
                    OnCrystalProgressChanged(e);
                }
            }
        }
    }

    internal sealed partial class IspUtility
    {
        /// <summary>
        /// _needStop starts false, and only this constructor clears it, so after Stop every later
        /// scan on the same instance returns at its first check.
        /// </summary>
        public IspUtility(Calibrator calibrator)
        {
            _calibrator = calibrator;
            _needStop = false;
        }

        /// <summary>
        /// Builds x positions for a 1D plot by passing 0, n - 1 and n to CoreUtility.ComputeXList,
        /// where n is the array length.
        /// </summary>
        public static double[] CreateShiftScaleXs(double[] corrMaximums)
        {
            return CoreUtility.ComputeXList(0, corrMaximums.Length - 1, corrMaximums.Length);
        }

        /// <summary>
        /// For a grid, n is the column count, which is the scale axis of the shift-scale grids and
        /// the pow2 axis of Scan2CN; this matches the length of CreateShiftScaleYs.
        /// </summary>
        public static double[] CreateShiftScaleXs(double[,] corrMaximums)
        {
            return CoreUtility.ComputeXList(0, corrMaximums.GetLength(1) - 1, corrMaximums.GetLength(1));
        }

        /// <summary>
        /// Collapses a grid to its per-column maxima; see Get1DFrom2D.
        /// </summary>
        public static double[] CreateShiftScaleYs(double[,] corrMaximums)
        {
            return Get1DFrom2D(corrMaximums);
        }

        /// <summary>
        /// The next window starts where the current one ends (from + length = curCrystalTo) and
        /// ends 2.5 lengths past curCrystalFrom, so it is 1.5 lengths long. Example: from 100 to
        /// 200 gives a next window of 200 to 350.
        /// </summary>
        public static double GetNextCrystalCoordFrom(double curCrystalFrom, double curCrystalTo)
        {
            double length = curCrystalTo - curCrystalFrom;
            double result = curCrystalFrom + length;
            return result;
        }

        public static double GetNextCrystalCoordTo(double curCrystalFrom, double curCrystalTo)
        {
            double length = curCrystalTo - curCrystalFrom;
            double result = curCrystalFrom + 2.5 * length;
            return result;
        }

        /// <summary>
        /// Computes the same numbers as GetNextCrystalCoordFrom and GetNextCrystalCoordTo.
        /// </summary>
        public static double GetNextCrystalValueFrom(double curCrystalFrom, double curCrystalTo)
        {
            double length = curCrystalTo - curCrystalFrom;
            double result = curCrystalFrom + length;
            return result;
        }

        public static double GetNextCrystalValueTo(double curCrystalFrom, double curCrystalTo)
        {
            double length = curCrystalTo - curCrystalFrom;
            double result = curCrystalFrom + 2.5 * length;
            return result;
        }

        /// <summary>
        /// Steps integer positions i from 0 to the last coordinate of wlFunction and picks the i
        /// where the difference of CoreUtility.Transform(..., wlCoeffs) between i + dx and i is
        /// closest to dy; the first such i wins on ties. xFrom is that position and xTo = xFrom +
        /// dx. Empty Coords makes Enumerable.Last throw InvalidOperationException. A last
        /// coordinate below 0 skips the loop and yields the range 0 to dx.
        /// </summary>
        public static void ComputeRange(out double xFrom, out double xTo, Function wlFunction, double[] wlCoeffs, double dx, double dy)
        {
            double x = 0.0;
            double delta = double.MaxValue;

            double curLeft = 0;
            double curRight = Enumerable.Last(wlFunction.Coords);
            double step = 1;
            for (double i = curLeft; i <= curRight; i += step)
            {
                double yActual = CoreUtility.Transform(i + dx, wlCoeffs) - CoreUtility.Transform(i, wlCoeffs);
                double deltaCur = Math.Abs(dy - yActual);
                if (delta > deltaCur)
                {
                    delta = deltaCur;
                    x = i;
                }
            }
            xFrom = x;
            xTo = x + dx;
        }

        /// <summary>
        /// For each column, returns the largest value over all rows; for a [shift, scale] grid this
        /// is the best correlation at each scale regardless of shift. With zero rows every entry
        /// stays double.MinValue.
        /// </summary>
        public static double[] Get1DFrom2D(double[,] input)
        {
            int rows = input.GetLength(0);
            int columns = input.GetLength(1);

            double[] result = new double[columns];

            for (int c = 0; c < columns; c++)
            {
                double maxValue = double.MinValue;
                for (int r = 0; r < rows; r++)
                {
                    double value = input[r, c];
                    if (maxValue < value)
                    {
                        maxValue = value;
                    }
                }
                result[c] = maxValue;
            }

            return result;
        }

        /// <summary>
        /// Returns the index that splits the mass above a baseline into two equal halves, within a
        /// window centred on the largest value. The window extends halfWidth to each side, limited
        /// by the nearer array end, so a maximum at either end gives a zero-width window and
        /// returns maxIndex itself. Ties for the maximum keep the first index.
        /// </summary>
        public static int ComputeCentreOfMass(double[] values)
        {
            int maxIndex = 0;
            double maxValue = double.MinValue;
            double minValue = double.MaxValue;
            double midValue = 0;
            for (int i = 0; i < values.Length; i++)
            {
                double value = values[i];
                midValue += value;
                if (minValue > value)
                {
                    minValue = value;
                }
                if (maxValue < value)
                {
                    maxValue = value;
                    maxIndex = i;
                }
            }
            // The mean is computed and then replaced by the minimum, so mass is measured above the
            // smallest sample.
            midValue /= values.Length;
            midValue = minValue; //OK - исследовал

            int halfWidth = Math.Min(maxIndex, (values.Length - 1) - maxIndex); //разность в значениях упоминалась в статье
            int from = maxIndex - halfWidth;
            int to = maxIndex + halfWidth;

            int indexFrom = from;
            int indexTo = to;

            double massFrom = 0;
            double massTo = 0;
            // Two pointers walk inward, each step advancing the side with less accumulated mass,
            // or both when the sides are equal, until they meet. Example: [0, 1, 4, 1, 0] gives
            // maxIndex 2, window 0..4 and baseline 0; the equal sides take 0 and 0, then 1 and 1,
            // and the pointers meet at index 2.
            while (indexFrom < indexTo)
            {
                if (massFrom < massTo)
                {
                    massFrom += values[indexFrom++] - midValue;
                }
                else if (massFrom > massTo)
                {
                    massTo += values[indexTo--] - midValue;
                }
                else
                {
                    massFrom += values[indexFrom++] - midValue;
                    massTo += values[indexTo--] - midValue;
                }
            }
            return indexFrom;
        }

        /// <summary>
        /// Only sets the flag. Scans return at their next poll, and the calibration methods check
        /// the flag after each scan to skip saving and the success callback.
        /// </summary>
        public void Stop()
        {
            _needStop = true;
        }

        /// <summary>
        /// Runs a coarse-to-fine search from roughCoeffs. First a 2000-step scale sweep from 0.85
        /// to 1.15 at a single shift of 0. Then three Scan2CN grids over coefficients 1 and 2,
        /// centred on the previous best, with half-widths 2e-4/4e-8, 4e-5/8e-9 and 1e-5/1.5e-9 and
        /// 32, 32 and 64 steps per axis. Each stage's best coefficients feed the next; the final
        /// ones go to IspSuccessCrystal unless Stop was requested, in which case the method returns
        /// without reporting.
        /// </summary>
        public void CalibrateFirstCrystal(out double[] maxCoeffs, out double[,] corrMaximums, out double corrShift, out double min, out double max, int crystalIndex, double[] roughCoeffs)
        {
            CurCrystalIndex = crystalIndex;
            // 8144 = 2000 + 32*32 + 32*32 + 64*64: one unit per correlation evaluated, at
            // increment 1.
            CurCrystalProgessLength = 8144;
            CurCrystalProgessCompleted = 0;

            CurCrystalProgessIncrement = 1;

            // With shiftCount 1 only i = 0 runs, so the shift is always 0 and the 10 passed as
            // shiftTo has no effect; the grid is 1 x 2000.
            ScanShiftScale(out maxCoeffs, out corrMaximums, out corrShift, out min, out max, roughCoeffs, _calibrator.Context.StandardPeaks, _calibrator.Context.Crystals[crystalIndex], 0.0, 0.0, 10, 1, 0.0, 0.85, 1.15, 2000);
            if (_needStop)
            {
                return;
            }

            OnSave2D(Path.Combine(_calibrator.CurLogDirectory, "shift-scale-2d.jpg"), corrMaximums, min, max);
            OnSave1D(Path.Combine(_calibrator.CurLogDirectory, "shift-scale-1d.jpg"), CreateShiftScaleXs(corrMaximums), CreateShiftScaleYs(corrMaximums));
            CurCrystalProgessIncrement = 1;

            double maxPow1, maxPow2;

            // maxCoeffs is both the out target and the input. The input array reference and the
            // range centres are read before Scan2CN assigns a new array to maxCoeffs, so each scan
            // starts from the previous result.
            Scan2CN(out maxCoeffs, out corrMaximums, out corrShift, out min, out max, out maxPow1, out maxPow2, maxCoeffs, _calibrator.Context.StandardPeaks, _calibrator.Context.Crystals[crystalIndex], 1, new SymmetricCountedRange(maxCoeffs[1], 2e-4, 32), 2, new SymmetricCountedRange(maxCoeffs[2], 4e-8, 32));
            if (_needStop)
            {
                return;
            }

            OnSave2D(Path.Combine(_calibrator.CurLogDirectory, "cs-1-c1-c2.jpg"), corrMaximums, min, max);

            Scan2CN(out maxCoeffs, out corrMaximums, out corrShift, out min, out max, out maxPow1, out maxPow2, maxCoeffs, _calibrator.Context.StandardPeaks, _calibrator.Context.Crystals[crystalIndex], 1, new SymmetricCountedRange(maxCoeffs[1], 4e-5, 32), 2, new SymmetricCountedRange(maxCoeffs[2], 8e-9, 32));
            OnSave2D(Path.Combine(_calibrator.CurLogDirectory, "cs-2-c1-c2.jpg"), corrMaximums, min, max);
            if (_needStop)
            {
                return;
            }

            Scan2CN(out maxCoeffs, out corrMaximums, out corrShift, out min, out max, out maxPow1, out maxPow2, maxCoeffs, _calibrator.Context.StandardPeaks, _calibrator.Context.Crystals[crystalIndex], 1, new SymmetricCountedRange(maxCoeffs[1], 1e-5, 64), 2, new SymmetricCountedRange(maxCoeffs[2], 1.5e-9, 64));
            if (_needStop)
            {
                return;
            }

            OnSave2D(Path.Combine(_calibrator.CurLogDirectory, "cs-3-c1-c2.jpg"), corrMaximums, min, max);

            if (_needStop)
            {
                return;
            }

            _calibrator.IspSuccessCrystal(crystalIndex, maxCoeffs);
        }

        /// <summary>
        /// Fits a polynomial of degree IspCalibrationSettings.Pow to the chosen window of
        /// wlFunction, widened on the left by GapPixels. FirstIterationScan then finds a best
        /// shift, scale and scale-per-shift slope, and a band of the shift-scale plane, tilted by
        /// that slope, is scanned around that point. Fewer than three accepted peaks, including a
        /// stop during the first scan, is reported as IspNotFoundCrystal; a stop during the band
        /// scan returns without any report.
        /// </summary>
        public void CalibrateCrystalIsp(out double[] maxCoeffs, int crystalIndex, Function wlFunction, double minCoordOrValue, double maxCoordOrValue, double pixelsShift, bool byCoordsOrValues)
        {
            CurCrystalIndex = crystalIndex;
            double[] fittedCoeffs = FitPolynomial(IspCalibrationSettings.Pow, wlFunction, minCoordOrValue, maxCoordOrValue, IspCalibrationSettings.GapPixels, 0.0, byCoordsOrValues);
            double[] crystalCoeffs = new double[fittedCoeffs.Length];
            // The fitted polynomial passes through Polynom.LinearTrans with shift 0 and scale 1
            // into a separate array, which is the base for every later shift-scale transform.
            Polynom.LinearTrans(crystalCoeffs, fittedCoeffs, fittedCoeffs.Length - 1, 0.0, 1.0);

            // The progress total is the size of the rough 1D search plus the size of the 2D band.
            CurCrystalProgessLength = IspCalibrationSettings.SearchPeakShiftRange.Count * IspCalibrationSettings.SearchPeakScaleRoughRange.Count + IspCalibrationSettings.Search2DShiftRange.Count * IspCalibrationSettings.Search2DScaleRange.Count;
            CurCrystalProgessCompleted = 0;

            double[,] corrMaximums;
            double corrShift;
            double shift;
            double scale;
            double scaleShiftRatio;
            double min;
            double max;
            bool success = FirstIterationScan(out maxCoeffs, out shift, out scale, out scaleShiftRatio, crystalIndex, crystalCoeffs);
            if (!success)
            {
                _calibrator.IspNotFoundCrystal(crystalIndex);
                return;
            }

            CurCrystalProgessIncrement = IspCalibrationSettings.Search2DIncrement;

            // The shift axis is relative: zeroShift is the found shift, and the grid spans
            // ±HalfWidth around it. Each column's scale window is centred on the found scale and
            // moved by (shift - found shift) * scaleShiftRatio, so the band follows the ridge.
            ScanShiftScale2(out maxCoeffs, out corrMaximums, out corrShift, out min, out max, out shift, out scale, crystalCoeffs, _calibrator.Context.StandardPeaks, _calibrator.Context.Crystals[crystalIndex], shift, -IspCalibrationSettings.Search2DShiftRange.HalfWidth, IspCalibrationSettings.Search2DShiftRange.HalfWidth, IspCalibrationSettings.Search2DShiftRange.Count, 0, scale - IspCalibrationSettings.Search2DScaleRange.HalfWidth, scale + IspCalibrationSettings.Search2DScaleRange.HalfWidth, IspCalibrationSettings.Search2DScaleRange.Count, scaleShiftRatio);
            if (_needStop)
            {
                return;
            }

            OnSave2D(Path.Combine(_calibrator.CurLogDirectory, "shift-scale-2d-2.jpg"), corrMaximums, min, max);
            OnSave1D(Path.Combine(_calibrator.CurLogDirectory, "shift-scale-1d-2.jpg"), CreateShiftScaleXs(corrMaximums), CreateShiftScaleYs(corrMaximums));

            _calibrator.IspSuccessCrystal(crystalIndex, maxCoeffs);
        }

        /// <summary>
        /// Supplies the standard peaks, the crystal list, the log directory and the success and
        /// not-found callbacks.
        /// </summary>
        private Calibrator _calibrator;
        /// <summary>
        /// Polled by every scan loop; see the constructor and Stop.
        /// </summary>
        private bool _needStop;

        /// <summary>
        /// A correlation curve counts as a peak only when its SNR exceeds SearchPeakMinSnr and its
        /// width is below SearchPeakMaxWidthScale; both bounds are strict.
        /// </summary>
        private bool FirstIterationValidateCorrPeak(CorrelationPeak corrPeak)
        {
            bool result = (corrPeak.SNR > IspCalibrationSettings.SearchPeakMinSnr) && (corrPeak.Width < IspCalibrationSettings.SearchPeakMaxWidthScale);
            return result;
        }

        /// <summary>
        /// Returns the middle index for odd lengths and the lower of the two middle indices for
        /// even ones: 5 gives 2, 4 gives 1, 1 gives 0. Zero returns 0 and a negative length throws.
        /// </summary>
        private static int ComputeCenterIndex(int length)
        {
            if (length < 0)
            {
                throw new ArgumentOutOfRangeException("length");
            }

            if (length == 0)
            {
                return 0;
            }

            if (length % 2 == 1)
            {
                return length >> 1;
            }
            else
            {
                return (length >> 1) - 1;
            }
        }

        /// <summary>
        /// Walks every shift in SearchPeakShiftRange, starting at the centre index and wrapping
        /// round: for 5 shifts the order is 2, 3, 4, 0, 1. At each shift it sweeps scale around a
        /// predicted value, turns the per-scale maxima into a curve, and keeps the shift only if
        /// that curve holds a valid peak. Accepted shifts yield (shift, scale) pairs, from which
        /// the best pair and a scale-per-shift slope are derived. Returns true when more than two
        /// shifts were accepted.
        /// </summary>
        private bool FirstIterationScan(out double[] maxCoeffs, out double maxShift, out double maxScale, out double scaleShiftRatio, int crystalIndex, double[] crystalCoeffs)
        {
            maxCoeffs = null;
            maxShift = 0;
            maxScale = 0;
            scaleShiftRatio = 0;

            double[] localCoeffs;
            double[,] corrMaximums;
            double corrShift;
            double shift;
            double scale;
            double min;
            double max;

            int centerIndex = ComputeCenterIndex(IspCalibrationSettings.SearchPeakShiftRange.Count);

            double lastMax = double.MinValue;
            // Until a peak is accepted, the prediction uses scale 1 at the range centre with slope
            // 0, and the outputs fall back to crystalCoeffs and these values.
            double[] lastMaxCoeffs = crystalCoeffs;
            double lastMaxShift = IspCalibrationSettings.SearchPeakShiftRange.Center;
            double lastMaxScale = 1;
            double lastScaleShiftRatio = 0;

            List<KeyValuePair<double, double>> peakKeyValuePairs = new List<KeyValuePair<double, double>>();

            for (int i = 0; i < IspCalibrationSettings.SearchPeakShiftRange.Count; i++)
            {
                int index = (i + centerIndex) % IspCalibrationSettings.SearchPeakShiftRange.Count;
                double currentShift = IspCalibrationSettings.SearchPeakShiftRange[index];

                // Predicts the scale at this shift from the best point and slope so far; for
                // example, best (10, 1.02) with slope 0.001 predicts 1.025 at shift 15.
                double currentScale = lastMaxScale + (currentShift - lastMaxShift) * lastScaleShiftRatio;
                SymmetricCountedRange scaleRange = null;
                // Once two peaks are recorded, the precision scale window and its progress
                // increment replace the rough ones.
                if (peakKeyValuePairs.Count >= 2)
                {
                    scaleRange = IspCalibrationSettings.SearchPeakScalePrecisionRange;
                    CurCrystalProgessIncrement = IspCalibrationSettings.SearchPrecisionIncrement;
                }
                else
                {
                    scaleRange = IspCalibrationSettings.SearchPeakScaleRoughRange;
                    CurCrystalProgessIncrement = IspCalibrationSettings.SearchRoughIncrement;
                }

                // This is a one-column scan: shiftCount 1 with zeroShift 0 puts every sample at
                // exactly currentShift, and a slope of 0 keeps the scale window fixed.
                ScanShiftScale2(out localCoeffs, out corrMaximums, out corrShift, out min, out max, out shift, out scale, crystalCoeffs, _calibrator.Context.StandardPeaks, _calibrator.Context.Crystals[crystalIndex], 0, currentShift, 0.0, 1, 0, currentScale - scaleRange.HalfWidth, currentScale + scaleRange.HalfWidth, scaleRange.Count, 0.0);
                if (_needStop)
                {
                    return false;
                }
                // x is rebuilt as the actual scale values, so the peak's position and width are in
                // scale units rather than indices.
                double[] x = CoreUtility.ComputeXList(currentScale - scaleRange.HalfWidth, currentScale + scaleRange.HalfWidth, scaleRange.Count);
                double[] y = CreateShiftScaleYs(corrMaximums);

                Function curve = new Function(x, y);
                CorrelationPeak corrPeak = new CorrelationPeak(curve);

                string fileName = null;
                if (!FirstIterationValidateCorrPeak(corrPeak))
                {
                    fileName = Path.Combine(_calibrator.CurLogDirectory, string.Format("search-{0:D4}-nopeak.jpg", i));
                }
                else
                {
                    fileName = Path.Combine(_calibrator.CurLogDirectory, string.Format("search-{0:D4}-peak.jpg", i));

                    // Among accepted shifts, the overall correlation maximum alone decides which
                    // becomes the best; the first of equal maxima is kept.
                    if (lastMax < max)
                    {
                        lastMax = max;
                        lastMaxCoeffs = localCoeffs;
                        lastMaxShift = shift;
                        lastMaxScale = scale;
                    }

                    peakKeyValuePairs.Add(new KeyValuePair<double, double>(shift, scale));

                    // The slope is the mean of (best scale - scale) / (best shift - shift) over
                    // recorded pairs whose shift differs from the best shift, recomputed after
                    // every accepted peak. Example: best (10, 1.02) with others (0, 1.00) and (20,
                    // 1.03) gives (0.002 + 0.001) / 2 = 0.0015.
                    lastScaleShiftRatio = 0;

                    if (peakKeyValuePairs.Count > 1)
                    {
                        int lsrCount = 0;
                        foreach (KeyValuePair<double, double> item in peakKeyValuePairs)
                        {
                            if (lastMaxShift != item.Key)
                            {
                                lastScaleShiftRatio += (lastMaxScale - item.Value) / (lastMaxShift - item.Key);
                                lsrCount++;
                            }
                        }
                        lastScaleShiftRatio /= lsrCount;
                    }
                }
                // Every shift's curve is saved, named by loop step i rather than range index, with
                // a peak or nopeak suffix.
                OnSave1D(fileName, x, y);
            }
            maxCoeffs = lastMaxCoeffs;
            maxShift = lastMaxShift;
            maxScale = lastMaxScale;
            scaleShiftRatio = lastScaleShiftRatio;
            bool result = peakKeyValuePairs.Count > 2;
            return result;
        }

        /// <summary>
        /// Refines coefficients 1 through 5 in turn, each by ScanCN over ±rangeScale *
        /// bigRange[pow] around its current value, feeding each result into the next; the
        /// coefficient array therefore needs at least six entries. Each sweep's curve is saved per
        /// iteration and coefficient, and crystalIndex must lie in 0..4.
        /// </summary>
        private void ScanAllCN(out double[] maxCoeffs, int iteration, int crystalIndex, Peaks standardPeaks, Crystal[] crystals, double[] initialCoeffs, int numPoints, double rangeScale, double correlationDeltaPixels)
        {
            if ((0 > crystalIndex) || (crystalIndex >= 5))
            {
                throw new ArgumentOutOfRangeException("crystalIndex");
            }

            maxCoeffs = initialCoeffs;

            double corrShift, min, max;
            double[] corrMaximums;
            // Holds one half-width per coefficient, from c1 to c5, each multiplied by rangeScale.
            double[] bigRange = new double[] { 1e-4, 7.5e-8, 5e-11, 2.0000000000000003e-14, 1e-17 };
            for (int pow = 0; pow < 5; pow++)
            {
                if (_needStop)
                {
                    return;
                }

                int index = pow + 1;

                ScanCN(out maxCoeffs, out corrMaximums, out corrShift, out min, out max, maxCoeffs, standardPeaks, crystals[crystalIndex], rangeScale * bigRange[pow], numPoints, index, correlationDeltaPixels);
                OnSave1D(Path.Combine(_calibrator.CurLogDirectory, string.Format("iteration-{0:D2}-c{1}.jpg", iteration, index)), CreateShiftScaleXs(corrMaximums), corrMaximums);
            }
        }

        /// <summary>
        /// Evaluates a shift-by-scale grid. For each candidate, the base polynomial is passed to
        /// Polynom.LinearTrans with that shift and scale, the crystal's peaks are mapped through
        /// the result, and they are correlated with the standard peaks at half the pixel size.
        /// corrMaximums[shiftIndex, scaleIndex] holds each maximum. The method returns the best
        /// candidate's coefficients, with the correlation lag added to the constant term, together
        /// with its shift and scale.
        /// </summary>
        private void ScanShiftScale2(out double[] maxCoeffs, out double[,] corrMaximums, out double maxCorrShift, out double min, out double max, out double maxShift, out double maxScale, double[] coeffs, Peaks standardPeaks, Crystal crystal, double zeroShift, double shiftFrom, double shiftTo, int shiftCount, double zeroScale, double scaleFrom, double scaleTo, int scaleCount, double scaleShiftRatio)
        {
            maxCoeffs = new double[coeffs.Length];
            corrMaximums = new double[shiftCount, scaleCount];

            maxCorrShift = 0;
            min = double.MaxValue;
            max = double.MinValue;

            maxShift = 0;
            maxScale = 0;

            double shiftStep = CoreUtility.ComputeStep(shiftFrom, shiftTo, shiftCount);
            double scaleStep = CoreUtility.ComputeStep(scaleFrom, scaleTo, scaleCount);

            double[] localCoeffs = new double[coeffs.Length];
            double shift;
            double scale;
            double corrShift;
            double currentMax;

            Peaks sparsePeaks = new Peaks(crystal.Peaks.Length);
            // Visiting starts at the column whose shift offset is nearest zero and wraps round,
            // while results are stored at their true index. Example: shiftFrom -4, step 1 and
            // count 9 give shiftIndex 4, so offsets run 0..4 and then -4..-1.
            int shiftIndex = (shiftStep == 0) ? 0 : (int)Math.Round(-shiftFrom / shiftStep);
            for (int i = 0; i < shiftCount; i++)
            {
                int index = (i + shiftIndex) % shiftCount;
                shift = zeroShift + shiftFrom + index * shiftStep;
                for (int k = 0; k < scaleCount; k++)
                {
                    if (_needStop)
                    {
                        return;
                    }

                    // The scale window slides with the shift by scaleShiftRatio: with ratio 0 the
                    // grid is rectangular, and otherwise it is a sheared band.
                    scale = zeroScale + scaleFrom + (shift - zeroShift) * scaleShiftRatio + k * scaleStep;

                    Polynom.LinearTrans(localCoeffs, coeffs, (coeffs.Length - 1), shift, scale);
                    CoreUtility.TransformPeaks(sparsePeaks.Coords, crystal.Peaks.Coords, localCoeffs, 0.0);
                    // The pixel size comes from the unmodified coeffs, so it is the same for every
                    // candidate in this scan.
                    double pixelSize = Utility.ComputePixelSize(0, crystal.GroupInfo.PixelsPerCrystal, coeffs);

                    Correlate(out currentMax, out corrShift, standardPeaks, sparsePeaks, pixelSize * 0.5);
                    corrMaximums[index, k] = currentMax;
                    if (min > currentMax)
                    {
                        min = currentMax;
                    }
                    // Strict comparison keeps the first of equal maxima in visiting order, which
                    // here starts near zero offset.
                    if (max < currentMax)
                    {
                        max = currentMax;
                        Array.Copy(localCoeffs, maxCoeffs, localCoeffs.Length);
                        // The lag that best aligned the peaks is folded into the constant
                        // coefficient, so maxCoeffs already includes it.
                        maxCoeffs[0] += corrShift;
                        maxCorrShift = corrShift;

                        maxShift = shift;
                        maxScale = scale;
                    }

                    CurCrystalProgessCompleted += CurCrystalProgessIncrement;
                }
            }
        }

        /// <summary>
        /// Performs the same grid evaluation as ScanShiftScale2, but without shear or a start
        /// offset. Scale is the outer loop, shifts run in order, the correlation step is the full
        /// pixel size, and the best shift and scale are not returned.
        /// </summary>
        private void ScanShiftScale(out double[] maxCoeffs, out double[,] corrMaximums, out double maxCorrShift, out double min, out double max, double[] coeffs, Peaks standardPeaks, Crystal crystal, double zeroShift, double shiftFrom, double shiftTo, int shiftCount, double zeroScale, double scaleFrom, double scaleTo, int scaleCount)
        {
            maxCoeffs = new double[coeffs.Length];
            corrMaximums = new double[shiftCount, scaleCount];

            maxCorrShift = 0;
            min = double.MaxValue;
            max = double.MinValue;
            double shiftStep = CoreUtility.ComputeStep(shiftFrom, shiftTo, shiftCount);
            double scaleStep = CoreUtility.ComputeStep(scaleFrom, scaleTo, scaleCount);

            double[] localCoeffs = new double[coeffs.Length];
            double shift;
            double scale;
            double corrShift;
            double currentMax;

            Peaks sparsePeaks = new Peaks(crystal.Peaks.Length);
            for (int k = 0; k < scaleCount; k++)
            {
                scale = zeroScale + scaleFrom + k * scaleStep;
                for (int i = 0; i < shiftCount; i++)
                {
                    if (_needStop)
                    {
                        return;
                    }

                    shift = zeroShift + shiftFrom + i * shiftStep;
                    Polynom.LinearTrans(localCoeffs, coeffs, (coeffs.Length - 1), shift, scale);
                    CoreUtility.TransformPeaks(sparsePeaks.Coords, crystal.Peaks.Coords, localCoeffs, 0.0);

                    double pixelSize = Utility.ComputePixelSize(0, crystal.GroupInfo.PixelsPerCrystal, coeffs);

                    Correlate(out currentMax, out corrShift, standardPeaks, sparsePeaks, pixelSize);

                    corrMaximums[i, k] = currentMax;

                    if (currentMax < min)
                    {
                        min = currentMax;
                    }

                    if (currentMax > max)
                    {
                        max = currentMax;
                        Array.Copy(localCoeffs, maxCoeffs, localCoeffs.Length);
                        maxCoeffs[0] += corrShift;
                        maxCorrShift = corrShift;
                    }

                    CurCrystalProgessCompleted += CurCrystalProgessIncrement;
                }
            }
        }

        /// <summary>
        /// Grid search over two coefficient indices, pow1 and pow2, with the other coefficients
        /// held at their values in coeffs and no shift or scale applied. The pow1 axis is fixed,
        /// but for each pow1 column the pow2 window is re-centred on the best pow2 of the column
        /// visited before. corrMaximums[pow1Index, i2] is therefore indexed by position within that
        /// column's window, not by an absolute pow2 value.
        /// </summary>
        private void Scan2CN(out double[] maxCoeffs, out double[,] corrMaximums, out double maxCorrShift, out double min, out double max, out double maxPow1, out double maxPow2, double[] coeffs, Peaks standardPeaks, Crystal crystal, int pow1, SymmetricCountedRange pow1Range, int pow2, SymmetricCountedRange pow2Range)
        {
            maxCoeffs = new double[coeffs.Length];
            corrMaximums = new double[pow1Range.Count, pow2Range.Count];

            maxCorrShift = 0;
            min = double.MaxValue;
            max = double.MinValue;

            maxPow1 = 0;
            maxPow2 = 0;

            SymmetricCountedRange scr1 = pow1Range.Copy();
            SymmetricCountedRange scr2 = pow2Range.Copy();

            double peakPow2 = pow2Range.Center;

            double localMax;

            double[] localCoeffs = coeffs.ToArray();

            double currentPow1;
            double currentPow2;
            double currentMax;
            double corrShift;

            Peaks sparsePeaks = new Peaks(crystal.Peaks.Length);
            // Columns are visited from the centre down to 0, then from centre + 1 upward: for 32
            // columns the order is 15, 14, ..., 0, 16, ..., 31.
            int centerIndex = ComputeCenterIndex(pow1Range.Count);

            double lastPeak2Center = double.MinValue;
            for (int i1 = 0; i1 < pow1Range.Count; i1++)
            {
                int pow1Index = centerIndex - i1;
                if (pow1Index < 0)
                {
                    pow1Index = i1;
                }

                currentPow1 = scr1[pow1Index];
                // The two neighbours of the centre column (14 and 16 for 32 columns) restart from
                // the centre column's best pow2, since 16 is visited right after column 0; every
                // other column follows the previous column's best.
                if (Math.Abs(pow1Index - centerIndex) == 1)
                {
                    scr2.Move(lastPeak2Center);
                }
                else
                {
                    scr2.Move(peakPow2);
                }

                // localMax is reset for each column, so peakPow2 always ends as the best pow2 of
                // the column just scanned.
                localMax = double.MinValue;
                for (int i2 = 0; i2 < pow2Range.Count; i2++)
                {
                    if (_needStop)
                    {
                        return;
                    }

                    currentPow2 = scr2[i2];

                    localCoeffs[pow1] = currentPow1;
                    localCoeffs[pow2] = currentPow2;

                    CoreUtility.TransformPeaks(sparsePeaks.Coords, crystal.Peaks.Coords, localCoeffs, 0.0);
                    // The pixel size comes from the input coeffs, not the candidate, so it is
                    // constant across the grid.
                    double pixelSize = Utility.ComputePixelSize(0, crystal.GroupInfo.PixelsPerCrystal, coeffs);
                    Correlate(out currentMax, out corrShift, standardPeaks, sparsePeaks, 0.5 * pixelSize);

                    corrMaximums[pow1Index, i2] = currentMax;

                    if (min > currentMax)
                    {
                        min = currentMax;
                    }

                    if (max < currentMax)
                    {
                        max = currentMax;
                        Array.Copy(localCoeffs, maxCoeffs, localCoeffs.Length);
                        maxCoeffs[0] += corrShift;
                        maxCorrShift = corrShift;

                        maxPow1 = currentPow1;
                        maxPow2 = currentPow2;
                    }

                    if (localMax < currentMax)
                    {
                        localMax = currentMax;
                        peakPow2 = currentPow2;

                        if (pow1Index == centerIndex)
                        {
                            lastPeak2Center = currentPow2;
                        }
                    }

                    CurCrystalProgessCompleted += CurCrystalProgessIncrement;
                }
            }
        }

        /// <summary>
        /// One-dimensional sweep of coefficient pow over cNumPoints values, starting at coeffs[pow]
        /// - cPlusMinus with step 2 * cPlusMinus / cNumPoints, so it stops one step short of the
        /// upper bound. Example: coefficient 1.0, ±0.1 and 4 points give 0.9, 0.95, 1.0, 1.05. The
        /// correlation step is the pixel size times correlationDeltaPixels, and the best
        /// coefficients carry the lag in their constant term.
        /// </summary>
        private void ScanCN(out double[] maxCoeffs, out double[] corrMaximums, out double maxCorrShift, out double min, out double max, double[] coeffs, Peaks standardPeaks, Crystal crystal, double cPlusMinus, int cNumPoints, int pow, double correlationDeltaPixels)
        {
            maxCoeffs = new double[coeffs.Length];
            corrMaximums = new double[cNumPoints];

            maxCorrShift = 0;
            min = double.MaxValue;
            max = double.MinValue;

            double cFrom = coeffs[pow] - cPlusMinus;
            double cTo = coeffs[pow] + cPlusMinus;
            double cStep = (cTo - cFrom) / cNumPoints;
            double[] localCoeffs = coeffs.ToArray();
            double[] localCoeffs2 = new double[coeffs.Length];
            double currentMax;
            double corrShift;
            Peaks sparsePeaks = new Peaks(crystal.Peaks.Length);
            for (int i = 0; i < cNumPoints; i++)
            {
                if (_needStop)
                {
                    return;
                }

                double newCoefficient = cFrom + i * cStep;
                localCoeffs[pow] = newCoefficient;
                // The sweep writes into localCoeffs and passes a fresh copy to TransformPeaks;
                // that copy is what gets saved as the best result.
                Array.Copy(localCoeffs, localCoeffs2, localCoeffs.Length);
                CoreUtility.TransformPeaks(sparsePeaks.Coords, crystal.Peaks.Coords, localCoeffs2, 0.0);
                double pixelSize = Utility.ComputePixelSize(0, crystal.GroupInfo.PixelsPerCrystal, coeffs);
                Correlate(out currentMax, out corrShift, standardPeaks, sparsePeaks, pixelSize * correlationDeltaPixels);
                corrMaximums[i] = currentMax;
                if (currentMax < min)
                {
                    min = currentMax;
                }
                if (currentMax > max)
                {
                    max = currentMax;
                    Array.Copy(localCoeffs2, maxCoeffs, localCoeffs2.Length);
                    maxCoeffs[0] += corrShift;
                    maxCorrShift = corrShift;
                }

                CurCrystalProgessCompleted += CurCrystalProgessIncrement;
            }
        }

        /// <summary>
        /// Fills the shared buffer through CorrelationUtility.Correlate with step correlationDelta
        /// and a maximum lag of half the buffer length times the step, then returns the largest
        /// entry and its lag. Index i maps to lag i * correlationDelta - maxCorrSize, so index
        /// 15000 of 30000 is lag 0, and with a step of 0.5 lags span -7500 to 7499.5. The first of
        /// equal maxima wins.
        /// </summary>
        private static void Correlate(out double maxValue, out double maxShift, Peaks standardPeaks, Peaks samplePeaks, double correlationDelta)
        {
            double maxCorrSize = 0.5 * s_correlationResult.Length * correlationDelta;
            CorrelationUtility.Correlate(s_correlationResult, standardPeaks.Coords, samplePeaks.Coords, correlationDelta, maxCorrSize);

            maxValue = double.MinValue;
            maxShift = 0;
            for (int i = 0; i < s_correlationResult.Length; i++)
            {
                double value = s_correlationResult[i];
                if (maxValue < value)
                {
                    maxValue = value;
                    maxShift = i * correlationDelta - maxCorrSize;
                }
            }
        }
    }
}
