/*
 * Static helpers for a wavelength calibration workflow. Detected peaks are cut into per-crystal
 * sets by pixel range (GetCrystals) and thinned per sector (FilterCrystals). Reference lines are
 * gathered and thinned (GetStandardLines, FilterSortedStandardPeaks, FilterLines), and CreateWL
 * combines peaks and polynomial coefficients into a TWL_Net with per-crystal shifts and
 * calibration points. Every coefficient array here is a run of consecutive blocks of pow + 1
 * values, one block per crystal in crystal order; ShiftCoeffs, ComputeShifts and
 * ComputeCalibrationPoints all walk it with a pointer that moves by pow + 1. The file also has
 * peak-search wrappers around MiddleMan, directory helpers and a save dialog for calibration
 * results.
 */
using System;
using System.IO;
using System.Text;
using System.Linq;
using System.Collections.Generic;
using AtomNET;
using AutoWL.Properties;

namespace AutoWL
{
    public static class Utility
    {
        /// <summary>
        /// Returns only the index from ComputeMaxIndexValue, so an empty array gives 0 and ties
        /// give the first of the equal maxima.
        /// </summary>
        public static int ComputeMaxIndex(double[] array)
        {
            int maxIndex;
            double maxValue;
            ComputeMaxIndexValue(array, out maxIndex, out maxValue);
            return maxIndex;
        }

        /// <summary>
        /// A single linear scan that uses a strict "&lt;", so the first of several equal maxima
        /// wins: {1, 3, 3} gives index 1, value 3. An empty array leaves index 0 and value
        /// double.MinValue. NaN entries never replace the current maximum, because any comparison
        /// with NaN is false.
        /// </summary>
        public static void ComputeMaxIndexValue(double[] array, out int maxIndex, out double maxValue)
        {
            int newMaxIndex = 0;
            double newMaxValue = double.MinValue;
            for (int i = 0; i < array.Length; ++i)
            {
                var value = array[i];
                if(newMaxValue < value)
                {
                    newMaxValue = value;
                    newMaxIndex = i;
                }
            }
            maxIndex = newMaxIndex;
            maxValue = newMaxValue;
        }

        /// <summary>
        /// Throws on a null or empty list. Every group is compared with the first group's
        /// PixelsPerCrystal, so a single group always yields true.
        /// </summary>
        public static bool IsConstantPixelsPerCrystal(IList<CrystalGroupInfo> groups)
        {
            if (groups == null) throw new ArgumentNullException("groups");
            if (groups.Count <= 0) throw new ArgumentOutOfRangeException("groups.Length", "Should be greater than 0.");

            int groupsCount = groups.Count;
            int firstPixelsPerCrystal = groups[0].PixelsPerCrystal;
            for(int i=1; i<groupsCount; ++i)
            {
                if(groups[i].PixelsPerCrystal != firstPixelsPerCrystal)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Formats with the pixel counts and the "(x2)" two-row markers both shown.
        /// </summary>
        public static string GetGroupsInfo(IList<CrystalGroupInfo> groups)
        {
            return GetGroupsInfo(groups, true, true);
        }

        /// <summary>
        /// Builds a text summary of crystal groups, and an empty list gives an empty string. Groups
        /// that are two-row get a "(x2) " prefix when showTwoRow is set. With groups of 10 and 12
        /// crystals at 512 pixels, where the first is two-row, the shared-pixel branch yields
        /// "((x2) 10 + 12) x 512". Groups of 10 × 512 and 12 × 256 yield "(10 x 512) + (12 x 256)".
        /// A single group of 10 × 512 yields "10 x 512".
        /// </summary>
        public static string GetGroupsInfo(IList<CrystalGroupInfo> groups, bool showPixelsPerCrystal, bool showTwoRow)
        {
            if (groups == null) throw new ArgumentNullException("groups");

            if (groups.Count == 0) return string.Empty;

            int lastIndex = groups.Count - 1;
            int groupsCount = groups.Count;

            var builder = new System.Text.StringBuilder();
            if(groupsCount == 1)
            {
                var group = groups[0];
                if (showTwoRow && group.IsTwoRow)
                {
                    builder.AppendFormat("{0} ", "(x2)");
                }
                if (showPixelsPerCrystal)
                {
                    builder.AppendFormat("{0} x {1}", group.CrystalsLength, group.PixelsPerCrystal);
                }
                else
                {
                    builder.Append(group.CrystalsLength);
                }
            }
            else if(Utility.IsConstantPixelsPerCrystal(groups))
            {
                // All groups share one pixel count, so that count is written once after the
                // parenthesised sum of crystal counts.
                int pixelsPerCrystal = groups[0].PixelsPerCrystal;

                if (showPixelsPerCrystal)
                {
                    builder.Append("(");
                }
                for (int i = 0; i < groupsCount; ++i)
                {
                    var group = groups[i];
                    if (showTwoRow && group.IsTwoRow)
                    {
                        builder.AppendFormat("{0} ", "(x2)");
                    }
                    builder.Append(group.CrystalsLength);
                    if (i != lastIndex)
                    {
                        builder.Append(" + ");
                    }
                }
                if (showPixelsPerCrystal)
                {
                    builder.AppendFormat(") x {0}", pixelsPerCrystal);
                }
            }
            else
            {
                // Pixel counts differ, so each group gets its own "(crystals x pixels)" term,
                // joined by " + ".
                for(int i = 0; i < groupsCount; ++i)
                {
                    var group = groups[i];
                    if (showTwoRow && group.IsTwoRow)
                    {
                        builder.AppendFormat("{0} ", "(x2)");
                    }
                    if (showPixelsPerCrystal)
                    {
                        builder.AppendFormat("({0} x {1})", group.CrystalsLength, group.PixelsPerCrystal);
                    }
                    else
                    {
                        builder.Append(group.CrystalsLength);
                    }
                    if (i != lastIndex)
                    {
                        builder.Append(" + ");
                    }
                }
            }

            return builder.ToString();
        }

        /// <summary>
        /// Matches the device's groups with the given groups pairwise, by position. Only the
        /// counts, CrystalsLength and PixelsPerCrystal are compared; IsTwoRow and the wavelength
        /// limits play no part.
        /// </summary>
        public static bool ValidateDeviceGroups(Device device, TSPE_Net spe, CrystalGroupInfo[] speGroups)
        {
            int groupsLength = device.Groups.Length;
            if(groupsLength != speGroups.Length) return false;

            for(int i=0; i<groupsLength; ++i)
            {
                var deviceGroup = device.Groups[i];
                var speGroup = speGroups[i];
                if(deviceGroup.CrystalsLength != speGroup.CrystalsLength ||
                    deviceGroup.PixelsPerCrystal != speGroup.PixelsPerCrystal)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Expects peaks sorted by ascending coordinate. It cuts them into consecutive groups,
        /// starting from the first coordinate, with windows sectorLengthWL wide. In each group it
        /// keeps peaks whose value is at or above the threshold from
        /// ComputeThresholdByMaxNumberOfPeaks, taken in coordinate order and capped at
        /// maxPeaksPerSector. Fewer than two peaks are returned as a clone.
        /// </summary>
        public static ElementPeaks FilterSortedStandardPeaks(ElementPeaks standardPeaks, int maxPeaksPerSector,
            double sectorLengthWL)
        {
            if (standardPeaks.Length < 2)
                return standardPeaks.Clone();

            var coordsList = new List<double>(standardPeaks.Length);
            var valuesList = new List<double>(standardPeaks.Length);
            var elemsList = new List<int>(standardPeaks.Length);

            double minStartWL = standardPeaks.Coords[0];
            double startWL = minStartWL;
            double endWL = startWL + sectorLengthWL;
            int group = 0;
            int groupStartIndex = 0;
            for (int i = 1; i < standardPeaks.Length; ++i)
            {
                double wl = standardPeaks.Coords[i];

                // A group closes on the peak that reaches the window end, and that peak opens the
                // next group. It also closes on the last peak, which is then included. For coords
                // 0, 1, 3, 4, 9 with a sector of 2, the groups are {0,1}, {3} and {4,9}, because
                // the window moves by one sector per closed group.
                int groupEndIndex;
                if (i == standardPeaks.Length - 1)
                    groupEndIndex = i;
                else if (wl < endWL)
                    continue;
                else
                    groupEndIndex = i - 1;

                double threshold = standardPeaks.ComputeThresholdByMaxNumberOfPeaks(maxPeaksPerSector, groupStartIndex, groupEndIndex);
                int addingCount = 0;
                for(int j = groupStartIndex; j <= groupEndIndex; ++j)
                {
                    double value = standardPeaks.Values[j];
                    if (value >= threshold)
                    {
                        coordsList.Add(standardPeaks.Coords[j]);
                        valuesList.Add(value);
                        elemsList.Add(standardPeaks.Elems[j]);
                        addingCount++;
                        // The cap also applies when several values tie at the threshold, so later
                        // tied peaks in the sector are dropped.
                        if (addingCount == maxPeaksPerSector) break;
                    }
                }

                groupStartIndex = i;
                group++;
                startWL = minStartWL + group * sectorLengthWL;
                endWL = startWL + sectorLengthWL;
            }

            return new ElementPeaks(coordsList.ToArray(), valuesList.ToArray(), elemsList.ToArray());
        }

        /// <summary>
        /// Deletes each subdirectory recursively and ignores any that cannot be deleted. Files that
        /// sit directly in the directory are left in place. The directory is then created if it is
        /// missing.
        /// </summary>
        public static void PrepareClearDirectory(string path)
        {
            if(Directory.Exists(path))
            {
                var subDirectories = Directory.GetDirectories(path);
                foreach(var subDirectory in subDirectories)
                {
                    try
                    {
                        Directory.Delete(subDirectory, true);
                    }
                    catch
                    {}
                }
            }
            Directory.CreateDirectory(path);
        }

        /// <summary>
        /// Names the folder from local time as year, month, day, an underscore, hours, minutes,
        /// seconds, an underscore, then milliseconds padded to four digits. A second call in the
        /// same millisecond on the same base throws, because the path already exists.
        /// </summary>
        public static string CreateLogDirectory(string baseDirectory)
        {
            var now = DateTime.Now;
            string directoryName = string.Format("{0:D4}{1:D2}{2:D2}_{3:D2}{4:D2}{5:D2}_{6:D4}",
                now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second, now.Millisecond);
            string path = Path.Combine(baseDirectory, directoryName);
            if(Directory.Exists(path))
                throw new ApplicationException("Directory already exists.");
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// The range for each crystal runs from shift + StartPixel up to that plus
        /// PixelsPerCrystal. For example, shift 2.5, StartPixel 512 and 512 pixels give (514.5,
        /// 1026.5).
        /// </summary>
        public static TWLMinMax[] ComputeMinMaxes(Crystal[] crystals, double[] shifts)
        {
            if(crystals == null) throw new ArgumentNullException("crystals");
            if (shifts == null) throw new ArgumentNullException("shifts");

            if (crystals.Length != shifts.Length)
            {
                throw new ArgumentOutOfRangeException("shifts", "Length of shift array should be same as length of crystal array.");
            }

            int crystalsLength = crystals.Length;
            var minMaxes = new TWLMinMax[crystalsLength];
            for(int i=0; i<crystalsLength; ++i)
            {
                var crystal = crystals[i];
                double shift = shifts[i];
                var minMax = new TWLMinMax(shift + crystal.StartPixel,
                    shift + crystal.StartPixel + crystal.GroupInfo.PixelsPerCrystal);
                minMaxes[i] = minMax;
            }
            return minMaxes;
        }

        /// <summary>
        /// Rewrites coeffs in place, one pow + 1 block per crystal, through Polynom.LinearTrans
        /// with that crystal's shift and a scale of 1.0. The shift is negated when plusOrMinus is
        /// false. coeffs needs at least crystalsLength blocks, and shifts needs at least
        /// crystalsLength entries.
        /// </summary>
        public static unsafe void ShiftCoeffs(double[] coeffs, int crystalsLength, int pow, double[] shifts, bool plusOrMinus)
        {
            var buf = new double[pow + 1];

            fixed (double* pBuf = buf, pCoeffsFst = coeffs)
            {
                double* pCoeffs = pCoeffsFst;
                for (int i = 0; i < crystalsLength; ++i)
                {
                    double shift = shifts[i];

                    if (!plusOrMinus)
                        shift = -shift;

                    // The result is written into buf rather than over the source block, then
                    // copied back before the pointer moves on.
                    Polynom.LinearTrans(pBuf, pCoeffs, pow, shift, 1.0);
                    for (int j = 0; j <= pow; ++j)
                    {
                        pCoeffs[j] = pBuf[j];
                    }
                    // Moves to the next crystal's block; the block layout is what ties shifts[i]
                    // to crystal i.
                    pCoeffs += pow + 1;
                }
            }
        }

        /// <summary>
        /// Checks the inputs, then builds the TWL_Net. The caller's coeffs array is changed in
        /// place by the two ShiftCoeffs passes. PixelsPerCrystal for the whole result comes from
        /// the first crystal only. When info is null, SetInfo is not called.
        /// </summary>
        public static TWL_Net CreateWL(TWL_Net.WLInfo info, 
            ElementPeaks standardPeaks, Crystal[] crystals, double[] twoRowShifts, double[] coeffs, int pow,
            bool?[] crystalPointsModes, TWLPoint[] oldPoints)
        {
            if (crystals == null) throw new ArgumentNullException("crystals");
            if (crystals.Length == 0) throw new ArgumentException("Length should be greater than 0.", "crystals");

            if (pow < 0)
            {
                throw new ArgumentOutOfRangeException("pow", "Should be greater than or equal to 0.");
            }

            if (coeffs == null) throw new ArgumentNullException("coeffs");
            if (coeffs.Length != (pow + 1) * crystals.Length)
            {
                throw new ArgumentException("Length should be equal to (pow + 1) * (number of crystals).");
            }

            var wl = new TWL_Net();
            if (info != null)
            {
                wl.SetInfo(info);
            }
            var crystal = crystals[0];
            // The calibration points and the shifts are both computed from coeffs before the
            // ShiftCoeffs passes below rewrite it. Moving these calls after those passes would
            // evaluate different polynomials.
            var points = ComputeCalibrationPoints(AutoWLConstants.WLPoints_ErrorStepPixels, AutoWLConstants.WLPoints_ErrorHalfCount, standardPeaks, crystals, coeffs, pow, crystalPointsModes,
                oldPoints);
            var zeroShifts = crystals.Select(c => (double)c.StartPixel).ToArray();
            var shifts = ComputeShifts(crystals, coeffs, pow, true);
            // Both passes run with plusOrMinus false, so each block is transformed by -StartPixel
            // and then by -shift.
            ShiftCoeffs(coeffs, crystals.Length, pow, zeroShifts, false);
            ShiftCoeffs(coeffs, crystals.Length, pow, shifts, false);

            // The min/max ranges are built from the same shifts that are passed to Init, so the
            // two stay consistent.
            wl.Init(crystals.Length, crystal.GroupInfo.PixelsPerCrystal, pow, coeffs, shifts, twoRowShifts,
                CreateGroupIndices(crystals), ComputeMinMaxes(crystals, shifts), points);
            return wl;
        }

        /// <summary>
        /// Measured from x = 0.
        /// </summary>
        public static double ComputePolynomDy(double[] coeffs, double dx)
        {
            return ComputePolynomDy(coeffs, 0.0, dx);
        }

        /// <summary>
        /// The difference between CoreUtility.Transform at x0 + dx and at x0.
        /// </summary>
        public static double ComputePolynomDy(double[] coeffs, double x0, double dx)
        {
            double y1 = CoreUtility.Transform(x0, coeffs);
            double y2 = CoreUtility.Transform(x0 + dx, coeffs);
            return y2 - y1;
        }

        /// <summary>
        /// The average transformed change per pixel over the span. If Transform gives 100 at
        /// startPixel 0 and 356 at 512, the result is (356 − 100) / 512 = 0.5. A pixelsLength of 0
        /// divides by zero and gives infinity or NaN.
        /// </summary>
        public static unsafe double ComputePixelSize(double startPixel, double pixelsLength, double* pCoeffs, int coeffsLength)
        {
            return (CoreUtility.Transform(startPixel + pixelsLength, pCoeffs, coeffsLength) -
                CoreUtility.Transform(startPixel, pCoeffs, coeffsLength)) / pixelsLength;
        }

        /// <summary>
        /// Pins the managed array and passes its full length as the coefficient count.
        /// </summary>
        public static unsafe double ComputePixelSize(double startPixel, double pixelsLength, double[] coeffs)
        {
            fixed(double* pCoeffs = coeffs)
            {
                return ComputePixelSize(startPixel, pixelsLength, pCoeffs, coeffs.Length);
            }
        }

        /// <summary>
        /// Copies each crystal's GroupIndex, keeping crystal order.
        /// </summary>
        public static int[] CreateGroupIndices(Crystal[] crystals)
        {
            var indices = new int[crystals.Length];
            for(int i=0; i<crystals.Length; ++i)
            {
                indices[i] = crystals[i].GroupIndex;
            }
            return indices;
        }

        /// <summary>
        /// Builds a cumulative shift per crystal, with the first crystal at 0. Each later crystal
        /// adds the gap between the previous crystal's last-pixel value and its own first-pixel
        /// value, in units of pixels. When firstPixelIsZero is set, each block is evaluated in
        /// local pixels 0..PixelsPerCrystal−1; otherwise it is evaluated from StartPixel. coeffs
        /// must be non-empty, because &amp;coeffs[0] throws on an empty array.
        /// </summary>
        public static unsafe double[] ComputeShifts(Crystal[] crystals, double[] coeffs, int pow, bool firstPixelIsZero)
        {
            double[] shifts = new double[crystals.Length];
            fixed(double* pCoeffsFst = &coeffs[0])
            {
                var pCoeff = pCoeffsFst;
                double shift = 0.0;
                double f0 = double.NaN;
                double w0 = double.NaN;
                for(int i = 0; i < crystals.Length; ++i)
                {
                    var crystal = crystals[i];
                    if(i == 0)
                    {
                        shift = 0.0;
                    }
                    else
                    {
                        double xf1 = firstPixelIsZero ? 0 : crystal.StartPixel;
                        double f1 = CoreUtility.Transform(xf1, pCoeff, pow + 1);
                        double w1 = CoreUtility.Transform(xf1 + 1, pCoeff, pow + 1) - f1;
                        // The gap is divided by the mean of the two per-pixel steps. With f0 =
                        // 400, w0 = 0.5, f1 = 401 and w1 = 0.5, the shift grows by 1 / 0.5 = 2.
                        shift += (f1 - f0) / (0.5 * (w1 + w0));
                    }
                    shifts[i] = shift;
                    int lastPixel = (firstPixelIsZero ? 0 : crystal.StartPixel) + crystal.GroupInfo.PixelsPerCrystal - 1;
                    int beforeLastPixel = lastPixel - 1;
                    // f0 and w0 hold this crystal's last-pixel value and last step; the next
                    // iteration uses them.
                    f0 = CoreUtility.Transform(lastPixel, pCoeff, pow + 1);
                    w0 = f0 - CoreUtility.Transform(beforeLastPixel, pCoeff, pow + 1);

                    pCoeff += pow + 1;
                }
            }
            return shifts;
        }

        /// <summary>
        /// Chooses per crystal by its entry in crystalPointsModes, walking the coefficient blocks
        /// in step with the crystal index. A false entry copies old points, and a true entry
        /// matches the crystal's peaks against standardPeaks through ErrorComputer.
        /// crystalPointsModes needs one entry per crystal. The points come back grouped by crystal,
        /// in crystal order.
        /// </summary>
        private static unsafe TWLPoint[] ComputeCalibrationPoints(
            double errorStepPixels, int errorHalfCount,
            ElementPeaks standardPeaks, Crystal[] crystals, double[] coeffs, int pow,
            bool?[] crystalPointsModes, TWLPoint[] oldPoints)
        {
            if (coeffs.Length != (pow + 1) * crystals.Length)
            {
                throw new ArgumentException("Length of array should be equal to [(pow + 1) * number of crystals].", "coeffs");
            }
            if(crystalPointsModes == null) throw new ArgumentNullException("crystalPointsModes");

            var errorComputer = new ErrorComputer(errorStepPixels, errorHalfCount);

            var matchings = new List<MatchingPeak>();
            var groupMatchings = new SortedList<double, MatchingPeak>();

            var resultPoints = new List<TWLPoint>();
            fixed (double* pCoeffsFst = &coeffs[0])
            {
                double* pCoeffs = pCoeffsFst;
                for (int i = 0; i < crystals.Length; ++i, pCoeffs += pow + 1)
                {
                    var modeNullable = crystalPointsModes[i];
                    if (!modeNullable.HasValue) continue; // Режим пар кристалла не задан - переходим к следующему кристаллу.

                    var mode = modeNullable.Value;
                    if (!mode)
                    {
                        //Режим кристалла - без пар.
                        if (oldPoints != null)
                        {
                            // Points in oldPoints that carry this crystal's index are kept
                            // unchanged; a null oldPoints gives this crystal no points.
                            foreach (var pt in oldPoints)
                            {
                                if (pt.CrystalIndex == i) resultPoints.Add(pt);
                            }
                        }
                        continue;
                    }
                    
                    var crystal = crystals[i];
                    // Computed in local pixels from 0, which matches the zero offset passed to
                    // TransformPeaks below. It turns wavelength errors into pixels and is passed
                    // to ErrorComputer.
                    double pixelSize = ComputePixelSize(0, crystal.GroupInfo.PixelsPerCrystal, pCoeffs, pow + 1);
                    matchings.Clear();
                    groupMatchings.Clear();

                    double[] waveLengths = new double[crystal.Peaks.Length];
                    fixed (double* pWaveLengths = waveLengths)
                    fixed (double* pXValues = crystal.Peaks.Coords)
                    {
                        // Converts the crystal's pixel coordinates to wavelengths with its own
                        // coefficient block.
                        CoreUtility.TransformPeaks(pWaveLengths, pXValues, crystal.Peaks.Length, pCoeffs, pow + 1, 0.0);
                    }

                    errorComputer.ComputeErrorFunction(matchings, standardPeaks,
                        new CrystalPeaks(waveLengths, crystal.Peaks.Values, crystal.Peaks.Flags), pixelSize);

                    // The SortedList orders the matches by reference wavelength. SortedList.Add
                    // throws if two matches share the same StandardCoord.
                    foreach(var m in matchings)
                    {
                        groupMatchings.Add(m.StandardCoord, m);
                    }
                    matchings.Clear();
                    foreach(var m in groupMatchings.Values)
                    {
                        var pt = new TWLPoint();
                        // A match flagged TwoRow gets both OneRow and TwoRow; any other match gets
                        // OneRow only.
                        pt.Flag = ((m.Flag & CrystalPeakFlags.TwoRow) == CrystalPeakFlags.TwoRow) ? (TWLPointFlag.OneRow | TWLPointFlag.TwoRow) : TWLPointFlag.OneRow;
                        // Elem is stored one lower than the value kept on the match.
                        pt.Element = m.Elem - 1;
                        pt.CrystalIndex = i;
                        // The error is in pixels: sample 400.2, standard 400.0 and pixelSize 0.1
                        // give 2.
                        pt.Error = (m.SampleCoord - m.StandardCoord)/pixelSize;
                        pt.Pixel = crystal.Peaks.Coords[m.SampleIndex];
                        pt.WaveLength = m.StandardCoord;
                        resultPoints.Add(pt);

                        // For matches flagged TwoRowBoth, pt is added a second time after its
                        // TwoRow bit is toggled.
                        if ((m.Flag & CrystalPeakFlags.TwoRowBoth) == CrystalPeakFlags.TwoRowBoth)
                        {
                            if ((pt.Flag & TWLPointFlag.TwoRow) == TWLPointFlag.TwoRow)
                            {
                                pt.Flag &= ~TWLPointFlag.TwoRow;
                            }
                            else
                            {
                                pt.Flag |= TWLPointFlag.TwoRow;
                            }
                            resultPoints.Add(pt);
                        }
                    }
                    matchings.Clear();
                    groupMatchings.Clear();
                }
            }

            return resultPoints.ToArray();
        }

        /// <summary>
        /// Joins the peaks of the crystals listed in groupIndices into one Peaks, in list order.
        /// Each crystal's wavelength coefficients from spe are passed through LinearTrans with
        /// shift and scale. Its pixels are then transformed with the offset StartPixel +
        /// GetWLShift(index). pixelSize is the mean pixel size over the crystals that have peaks.
        /// </summary>
        public static unsafe Peaks TransformCrystalGroup(out double pixelSize, int[] groupIndices, Crystal[] crystals, TSPE_Net spe, double shift, double scale)
        {
            int linePowCount = spe.WLPow + 1;

            int newLength = 0;
            foreach (int index in groupIndices)
            {
                newLength += crystals[index].Peaks.Length;
            }
            var newPeaks = new Peaks(newLength);

            int newIndex = 0;
            double pixelSizeSum = 0.0;
            int pixelSizeCount = 0;
            double[] wlCoeffs = new double[spe.WLPow + 1];
            foreach (int index in groupIndices)
            {
                Crystal crystal = crystals[index];
                int crystalLength = crystal.Peaks.Length;
                // Crystals without peaks are skipped, because taking &array[0] of an empty array
                // throws. They also do not count toward the pixel-size mean.
                if (crystalLength > 0)
                {
                    var newCoords = new double[crystalLength];
                    fixed (double* pNewCoords = &newCoords[0])
                    fixed (double* pPixels = &crystal.Peaks.Coords[0])
                    fixed (double* line = &wlCoeffs[0])
                    {
                        Polynom.LinearTrans(line, spe.GetWLCoeffs(index), linePowCount - 1, shift, scale);
                        pixelSizeSum += ComputePixelSize(crystal.StartPixel, crystal.GroupInfo.PixelsPerCrystal, line, linePowCount);
                        pixelSizeCount++;
                        double newShift = crystal.StartPixel + spe.GetWLShift(index);
                        CoreUtility.TransformPeaks(pNewCoords, pPixels, crystal.Peaks.Length, line, linePowCount, newShift);
                        for (int peakIndex = 0; peakIndex < crystal.Peaks.Length; ++peakIndex)
                        {
                            newPeaks.Coords[newIndex] = newCoords[peakIndex];
                            newPeaks.Values[newIndex] = crystal.Peaks.Values[peakIndex];
                            newIndex++;
                        }
                    }
                }
            }
            // When no crystal had peaks, the divisor 1 yields a pixelSize of 0 instead of dividing
            // by zero.
            pixelSize = pixelSizeSum / Math.Max(pixelSizeCount, 1);
            return newPeaks;
        }

        /// <summary>
        /// Numbers crystals consecutively across groups. Groups of 3 and 2 crystals give
        /// [[0,1,2],[3,4]].
        /// </summary>
        public static int[][] CreateGroupIndicies(CrystalGroupInfo[] groups)
        {
            var resultGroups = new int[groups.Length][];

            int groupsCount = groups.Length;
            int crystalsCount = 0;
            int crystalIndex = 0;
            for (int groupIndex = 0; groupIndex < groupsCount; ++groupIndex)
            {
                var groupInfo = groups[groupIndex];
                resultGroups[groupIndex] = new int[groupInfo.CrystalsLength];

                for (int indexInGroup = 0; indexInGroup < groupInfo.CrystalsLength; ++indexInGroup)
                {
                    resultGroups[groupIndex][indexInGroup] = crystalIndex;
                    ++crystalIndex;
                }

                crystalsCount += groupInfo.CrystalsLength;
            }
            return resultGroups;
        }

        /// <summary>
        /// In two-row mode only the first half of the lines is counted. Lines are tallied per
        /// GetGroupIndex, and the number of groups is the highest index plus one. Indices 0, 0, 1,
        /// 1 give two groups of 2 crystals each. An index that never occurs gets CrystalsLength 0.
        /// Each group gets NumDiodesInLine pixels, StartCrystalIndex 0 and NaN wavelength limits.
        /// </summary>
        public static CrystalGroupInfo[] GetSpeGroups(TSPE_Net spe)
        {
            bool is2Row = spe.Is2Row();
            int effectiveNumOfLines = is2Row ? (spe.NumLines / 2) : spe.NumLines;
            var groupsLengths = new int[effectiveNumOfLines];

            int maxGroupIndex = 0;
            int groupIndex;
            for (int i = 0; i < effectiveNumOfLines; ++i )
            {
                groupIndex = spe.GetGroupIndex(i);
                if (maxGroupIndex < groupIndex + 1)
                    maxGroupIndex = groupIndex + 1;
                // groupsLengths has one slot per counted line, so a group index at or above that
                // count throws.
                groupsLengths[groupIndex]++;
            }

            var speGroups = new CrystalGroupInfo[maxGroupIndex];

            for (int i = 0; i < speGroups.Length; ++i )
            {
                speGroups[i] = new CrystalGroupInfo()
                {
                    IsTwoRow = is2Row,
                    CrystalsLength = groupsLengths[i],
                    PixelsPerCrystal = spe.NumDiodesInLine,
                    StartCrystalIndex = 0,
                    MinWavelength = double.NaN,
                    MaxWavelength = double.NaN
                };
            }

            return speGroups;
        }

        /// <summary>
        /// Keeps only the peaks that have no neighbour within minDelta whose value is more than 20%
        /// of their own. Expects coordinates in ascending order, because each scan stops at the
        /// first neighbour beyond minDelta. Take peaks at 500.00 (value 100) and 500.05 (value 10)
        /// with minDelta 0.1: the first is kept, since 10/100 = 0.1. The second is dropped, since
        /// 100/10 = 10.
        /// </summary>
        public static ElementPeaks FilterLines(ElementPeaks peaks, CalibrationSettings settings, Device device)
        {
            var resultCoords = new List<double>(peaks.Length);
            var resultValues = new List<double>(peaks.Length);
            var resultElems = new List<int>(peaks.Length);

            // The pixel threshold from the settings becomes a wavelength distance through the
            // device's rough pixel size.
            double minDelta = settings.MinDeltaPixelsPre*device.ComputeRoughPixelsSize();

            for (int index = 0; index < peaks.Length; ++index)
            {
                bool isGood = false;
                double coord = peaks.Coords[index];
                double value = peaks.Values[index];
                int elem = peaks.Elems[index];
                int left = index;
                while (--left >= 0)
                {
                    if (Math.Abs(peaks.Coords[left] - coord) > minDelta)
                        break;

                    if (peaks.Values[left]/value > 0.2)
                    {
                        isGood = true;
                        break;
                    }
                }

                if (!isGood)
                {
                    int right = index;
                    while (++right < peaks.Length)
                    {
                        if (Math.Abs(peaks.Coords[right] - coord) > minDelta)
                            break;

                        if (peaks.Values[right]/value > 0.2)
                        {
                            isGood = true;
                            break;
                        }
                    }
                }

                if (!isGood)
                {
                    resultCoords.Add(coord);
                    resultValues.Add(value);
                    resultElems.Add(elem);
                }
            }

            return new ElementPeaks(resultCoords.ToArray(), resultValues.ToArray(), resultElems.ToArray());
        }

        /// <summary>
        /// Returns null for a null or empty element list. Collections that middleMan returns as
        /// null are skipped. The lines from all elements are merged and ordered by WL, and each is
        /// returned with its element id and its "I" intensity.
        /// </summary>
        public static ElementPeaks GetStandardLines(
            MiddleMan middleMan, int[] elementIdList, bool diffraction2, bool diffraction3)
        {
            if (elementIdList == null || elementIdList.Length == 0) return null;

            int allLinesCount = 0;
            var lineCollections = new TLineCollection[elementIdList.Length];

            for (int i = 0; i < elementIdList.Length; ++i)
            {
                int elem = elementIdList[i];

                var collection = middleMan.MND_GetLinesCollectionForAutoWL(elem, diffraction2, diffraction3);

                if (collection != null)
                {
                    allLinesCount += collection.Count;
                    lineCollections[i] = collection;

                    foreach (var item in collection)
                    {
                        // Writes the element id into each line's own Values, so it survives the
                        // merge and the sort; the source collection items are changed.
                        item.Values["Element"] = elem;
                    }
                }
            }

            var lines = new TLineCollection { Capacity = allLinesCount };
            foreach (var lineCollection in lineCollections)
            {
                if(lineCollection != null)
                    lines.AddRange(lineCollection);
            }
            // OrderBy is deferred, so it runs once for Count() and again in the foreach below.
            var sortedLines = lines.OrderBy(item => item.WL);

            int count = sortedLines.Count();
            var coords = new double[count];
            var values = new double[count];
            // Seed 0 makes the fallback intensities the same on every run.
            var randomGenerator = new Random(0);
            var elems = new int[count];
            int j = 0;
            foreach (var item in sortedLines)
            {
                coords[j] = item.WL;
                // Lines without "I" get 1 to 100 times double.Epsilon, because Next(100) returns
                // 0..99.
                values[j] = item.Values.ContainsKey("I") ? (item.Values["I"]) : (double.Epsilon * (1+randomGenerator.Next(100)));
                elems[j] = (int)item.Values["Element"];
                j++;
            }

            var result = new ElementPeaks(coords, values, elems);
            return result;
        }

        /// <summary>
        /// Copies each peak's position and intensity into a new Peaks; null input gives null.
        /// </summary>
        private static Peaks InternalCreatePeaks(MiddleMan middleMan, TPeakSet peaks)
        {
            if (peaks == null) return null;
            var result = new Peaks(peaks.Count);
            for(int i=0; i<peaks.Count; ++i)
            {
                result.Coords[i] = peaks[i].Peak.Position;
                result.Values[i] = peaks[i].Peak.Intensity;
            }
            return result;
        }

        /// <summary>
        /// Only MinHeight is carried over, as IntensityBound; every other TPeakSettings property
        /// keeps its default.
        /// </summary>
        public static TPeakSettings ConvertPeakFilteringSettingsToAtom(PeakFilteringSettings settings)
        {
            var peakSettings = new TPeakSettings()
            {
                IntensityBound = settings.MinHeight,
            };
            return peakSettings;
        }

        /// <summary>
        /// Searches the given probe with the default row mode −1.
        /// </summary>
        public static Peaks FindPeaks(MiddleMan middleMan, int probeId, int probeParentId, PeakFilteringSettings peakSettings)
        {
            return FindPeaks(middleMan, probeId, probeParentId, peakSettings, -1);
        }

        /// <summary>
        /// Converts the filter settings and delegates the search to MiddleMan; the result is null
        /// when the returned peak set is null.
        /// </summary>
        public static Peaks FindPeaks(MiddleMan middleMan, int probeId, int probeParentId, PeakFilteringSettings peakSettings, int rowMode)
        {
            var peaks = middleMan.MND_FindPeaks(probeId, probeParentId, ConvertPeakFilteringSettingsToAtom(peakSettings), rowMode);
            return InternalCreatePeaks(middleMan, peaks);
        }

        /// <summary>
        /// Searches the given document storage with the default row mode −1.
        /// </summary>
        public static unsafe Peaks FindPeaks(MiddleMan middleMan, void* pIDocumentStorage, PeakFilteringSettings peakSettings)
        {
            return FindPeaks(middleMan, pIDocumentStorage, peakSettings, -1);
        }

        /// <summary>
        /// The raw storage pointer is wrapped in an IntPtr for MiddleMan.
        /// </summary>
        public static unsafe Peaks FindPeaks(MiddleMan middleMan, void* pIDocumentStorage, PeakFilteringSettings peakSettings, int rowMode)
        {
            var peaks = middleMan.MND_FindPeaksByDocumentStorage(new IntPtr(pIDocumentStorage), ConvertPeakFilteringSettingsToAtom(peakSettings), rowMode);
            return InternalCreatePeaks(middleMan, peaks);
        }

        /// <summary>
        /// Searches with filter settings and the default row mode −1.
        /// </summary>
        public static Peaks FindPeaks(MiddleMan middleMan, PeakFilteringSettings peakSettings)
        {
            return FindPeaks(middleMan, peakSettings, -1);
        }

        /// <summary>
        /// Searches without a probe id or storage, passing the converted settings and the row mode.
        /// </summary>
        public static Peaks FindPeaks(MiddleMan middleMan, PeakFilteringSettings peakSettings, int rowMode)
        {
            var peaks = middleMan.MND_FindPeaks(ConvertPeakFilteringSettingsToAtom(peakSettings), rowMode);
            return InternalCreatePeaks(middleMan, peaks);
        }

        /// <summary>
        /// Searches with no settings and the default row mode −1.
        /// </summary>
        public static Peaks FindPeaks(MiddleMan middleMan)
        {
            return FindPeaks(middleMan, -1);
        }

        /// <summary>
        /// Passes only the row mode to MiddleMan.
        /// </summary>
        public static Peaks FindPeaks(MiddleMan middleMan, int rowMode)
        {
            var peaks = middleMan.MND_FindPeaks(rowMode);
            return InternalCreatePeaks(middleMan, peaks);
        }

        /// <summary>
        /// Puts the starting crystal first, then those to its left in descending order, then those
        /// to its right in ascending order. With 5 crystals and a start of 2, the order is 2, 1, 0,
        /// 3, 4. The array is indexed by LocalIndex, so it must run in LocalIndex order from 0.
        /// </summary>
        public static Crystal[] ReorderCrystalGroupForCalibration(Crystal[] group)
        {
            if (group.Length < 1)
                throw new ArgumentOutOfRangeException("group.Length", "Array length should be equal or greater than 1.");

            int index = 0;
            var newGroup = new Crystal[group.Length];
            var firstCrystal = GetFirstCrystalForCalibration(group);
            newGroup[index++] = firstCrystal;
            for (int i = firstCrystal.LocalIndex - 1; i >= 0; --i)
                newGroup[index++] = group[i];
            for (int i = firstCrystal.LocalIndex + 1; i < group.Length; ++i)
                newGroup[index++] = group[i];
            return newGroup;
        }

        /// <summary>
        /// The group info of the first crystal decides. A StartCrystalIndex outside
        /// 0..CrystalsLength−1 falls back to CrystalsLength/2, which is 2 for both 5 and 4
        /// crystals.
        /// </summary>
        private static Crystal GetFirstCrystalForCalibration(Crystal[] crystals)
        {
            int crystalsLength = crystals[0].GroupInfo.CrystalsLength;
            int firstCrystalIndex = crystals[0].GroupInfo.StartCrystalIndex;
            if (0 > firstCrystalIndex || firstCrystalIndex > crystalsLength - 1)
                firstCrystalIndex = crystalsLength/2;
            return crystals[firstCrystalIndex];
        }

        /// <summary>
        /// Returns new Crystal objects in the same order, each built by FilterCrystal.
        /// </summary>
        public static Crystal[] FilterCrystals(Crystal[] crystals, int maxPeaksPerSector, int sectorsNumber)
        {
            var filteredCrystals = new Crystal[crystals.Length];
            for (int i = 0; i < crystals.Length; ++i)
            {
                var crystal = crystals[i];
                filteredCrystals[i] = FilterCrystal(crystal, maxPeaksPerSector, sectorsNumber);
            }
            return filteredCrystals;
        }

        /// <summary>
        /// Splits the crystal's pixel range into sectorsNumber equal sectors. In each sector it
        /// keeps peaks whose value is strictly above the threshold from GetThresholdByMaximumLength
        /// for maxPeaksPerSector. The index j carries over from one sector to the next, so peak
        /// coordinates must be in ascending order. Indices, start pixel and group info are copied
        /// unchanged.
        /// </summary>
        private static Crystal FilterCrystal(Crystal crystal, int maxPeaksPerSector, int sectorsNumber)
        {
            double pixelsPerSector = crystal.GroupInfo.PixelsPerCrystal / (double)sectorsNumber;
            var coordsList = new List<double>(crystal.Peaks.Length);
            var valuesList = new List<double>(crystal.Peaks.Length);
            var flagsList = new List<CrystalPeakFlags>(crystal.Peaks.Length);
            var filteredCoordsList = new List<double>(crystal.Peaks.Length);
            var filteredValuesList = new List<double>(crystal.Peaks.Length);
            var filteredFlagsList = new List<CrystalPeakFlags>(crystal.Peaks.Length);
            int j = 0;
            for (int i = 0; i < sectorsNumber; ++i)
            {
                // Sector bounds are truncated to integers. For 500 pixels and 3 sectors, the
                // ranges are 0..165, 166..332 and 333..499.
                int minPixel = (int)(pixelsPerSector * i);
                int maxPixel = -1 + (int)(pixelsPerSector * (i + 1));

                double coord;
                for (; j < crystal.Peaks.Length; ++j)
                {
                    coord = crystal.Peaks.Coords[j];
                    // A peak at or past the next sector's first pixel ends this sector and is
                    // handled on the next pass. Peaks beyond the last sector are never read.
                    if (coord >= maxPixel + 1)
                        break;
                    if (coord >= minPixel)
                    {
                        coordsList.Add(coord);
                        valuesList.Add(crystal.Peaks.Values[j]);
                        flagsList.Add(crystal.Peaks.Flags[j]);
                    }
                }

                // Unlike FilterSortedStandardPeaks, which keeps values at or above its threshold,
                // the comparison below is strict.
                double threshold = CoreUtility.GetThresholdByMaximumLength(valuesList, maxPeaksPerSector);
                for(int index=0; index<coordsList.Count; ++index)
                {
                    double value = valuesList[index];
                    if(value > threshold)
                    {
                        filteredCoordsList.Add(coordsList[index]);
                        filteredValuesList.Add(value);
                        filteredFlagsList.Add(flagsList[index]);
                    }
                }
                coordsList.Clear();
                valuesList.Clear();
                flagsList.Clear();
            }

            return new Crystal(crystal.GroupIndex, crystal.GroupInfo,
                new CrystalPeaks(filteredCoordsList.ToArray(), filteredValuesList.ToArray(), filteredFlagsList.ToArray()), crystal.GlobalIndex, crystal.LocalIndex,
                crystal.StartPixel);
            
        }

        public static Crystal[] GetCrystals(Peaks peaks, CrystalGroupInfo[] crystalGroupsInfo)
        {
            return GetCrystals(peaks, crystalGroupsInfo, false);
        }

        /// <summary>
        /// Lays the groups end to end in pixel space and numbers crystals globally across groups.
        /// For groups of 2 × 512 and 3 × 256, the second group starts at pixel 1024 with crystal
        /// index 2.
        /// </summary>
        public static Crystal[] GetCrystals(Peaks peaks, CrystalGroupInfo[] crystalGroupsInfo, bool isTwoRow)
        {
            var crystals = new List<Crystal>();

            int globalCrystalIndex = 0;
            int globalPixelIndex = 0;
            int groupIndex = 0;

            foreach (var group in crystalGroupsInfo)
            {
                var groupCrystals = GetCrystals(peaks, groupIndex, group, globalCrystalIndex, globalPixelIndex, isTwoRow);
                crystals.AddRange(groupCrystals);

                globalCrystalIndex += groupCrystals.Length;
                // Each group takes up all of its crystals' pixels, whether or not they hold peaks.
                globalPixelIndex += group.CrystalsLength*group.PixelsPerCrystal;
                ++groupIndex;
            }

            return crystals.ToArray();
        }
        
        /// <summary>
        /// Crystal i covers pixels from startPixel + i·PixelsPerCrystal up to, but not including,
        /// the next crystal's start. Every peak is scanned for each crystal, so the input need not
        /// be sorted, and the peaks keep their order. All flags are TwoRow or OneRow depending on
        /// isTwoRow.
        /// </summary>
        private static Crystal[] GetCrystals(Peaks peaks, int groupIndex, CrystalGroupInfo groupInfo, int startCrystalIndex,
             int startPixel, bool isTwoRow)
        {
            var crystals = new Crystal[groupInfo.CrystalsLength];
            int count;
            var tempValues = new double[peaks.Length];
            var tempCoords = new double[peaks.Length];
            for (int i = 0; i < groupInfo.CrystalsLength; ++i)
            {
                int left = startPixel + groupInfo.PixelsPerCrystal * i;
                var leftWL = left;
                var rightWL = startPixel + groupInfo.PixelsPerCrystal * (i + 1);
                count = 0;

                int index = 0;
                foreach (double wl in peaks.Coords)
                {
                    if (leftWL <= wl && wl < rightWL)
                    {
                        // Makes coordinates local to the crystal. With startPixel 1024, 256 pixels
                        // and i = 1, a peak at 1300.5 becomes 20.5.
                        tempCoords[count] = wl - leftWL;
                        tempValues[count] = peaks.Values[index];
                        count++;
                    }
                    ++index;
                }

                var coords = new double[count];
                var values = new double[count];
                var flags = new CrystalPeakFlags[count];
                for (int j = 0; j < count; j++)
                {
                    coords[j] = tempCoords[j];
                    values[j] = tempValues[j];
                    flags[j] = isTwoRow ? CrystalPeakFlags.TwoRow : CrystalPeakFlags.OneRow;
                }

                crystals[i] = new Crystal(groupIndex, groupInfo, new CrystalPeaks(coords, values, flags), startCrystalIndex + i, i, left);
            }
            return crystals;
        }

        /// <summary>
        /// Opens a save dialog for .wl files, starting in ResultsDir under the current working
        /// directory. It returns null unless the user confirms.
        /// </summary>
        private static string GuiGetSaveCalibrationFileName()
        {
            var dlg = new System.Windows.Forms.SaveFileDialog()
            {
                Title = "Сохранить профилирование...",
                RestoreDirectory = true,
                Filter = "WL (*.wl)|*.wl",
                InitialDirectory = Path.Combine(Directory.GetCurrentDirectory(), Settings.Default.ResultsDir),
            };
            if (System.Windows.Forms.DialogResult.OK == dlg.ShowDialog())
            {
                return dlg.FileName;
            }
            return null;
        }

        /// <summary>
        /// Does nothing when the dialog is cancelled. An exception from Save is shown in a message
        /// box and not rethrown.
        /// </summary>
        public static void GuiSaveCalibration(CalibrationResult result)
        {
            string resultName = GuiGetSaveCalibrationFileName();
            if (!string.IsNullOrEmpty(resultName))
            {
                try
                {
                    result.Save(resultName);
                }
                catch (Exception exception)
                {
                    System.Windows.Forms.MessageBox.Show("Ошибка при сохранении профилирования:\n" + exception.Message);
                }
            }
        }
    }
}
