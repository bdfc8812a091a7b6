/*
 * Refines the wavelength polynomial of each crystal group of a spectrometer by correlating
 * transformed sample peaks with standard lines. For each configured element, the standard lines go
 * into _filteredStandardPeaks, which every later correlation reads, so they must be set before any
 * group is scanned. For each group, a shift scan finds a correlation peak. If the peak is narrow
 * and strong enough, a 2D shift-by-scale grid is scanned around it and the shift is rescanned at
 * the best scale. A success that beats the group's best SNR also refines the constant offset and
 * rewrites the group's coefficients inside the TSPE_Net object. Results are kept per group and
 * element, and the result code reports whether all, some or no groups succeeded.
 */
using System;
using System.IO;
using AtomNET;
using ZedGraph;
using AutoWL.Controls;

namespace AutoWL
{
    /*
     * 1. find shift
     * 2. iterations: scan1, scan2, refine
     * */
    
    public class SubCalibrator
    {
        ////////////////////////////////////////////////////////////////////////////////////
        // PUBLIC

        public string LogDirectory
        {
            // Null when logging is off; otherwise the directory created in the constructor, where
            // chart files are written.
            get
            {
                return _logDirectory;
            }
        }

        public SubCalibrator(SubCalibrationSettings settings, MiddleMan middleMan, TSPE_Net spe, Peaks nonFilteredSamplePeaks)
        {
            // With logging on, the SubWLLog folder is cleared first, then a log directory is
            // created from that path.
            if (settings.Log)
            {
                Utility.PrepareClearDirectory(Pathes.SubWLLog);
                _logDirectory = Utility.CreateLogDirectory(Pathes.SubWLLog);
            }
            else
            {
                _logDirectory = null;
            }

            _middleMan = middleMan;
            _settings = settings;
            _spe = spe;

            // The polynomial has WLPow+1 coefficients; for example, a power of 3 gives 4
            // coefficients. TransformCoeffsForGroup copies back exactly this many.
            _pow = spe.WLPow;
            _numCoeffs = _pow + 1;
            _groups = Utility.GetSpeGroups(spe);
            // Crystal indices per group. The same indices address _filteredCrystals and the
            // coefficient blocks returned by _spe.GetWLCoeffs.
            _crystalsByGroup = Utility.CreateGroupIndicies(_groups);
            _filteredStandardPeaks = null;
            // Sample peaks are split into crystals by group and thinned using MaxPeaksPerSector
            // and CrystalSectorsNumber before any correlation.
            _filteredCrystals = Utility.FilterCrystals(Utility.GetCrystals(nonFilteredSamplePeaks, _groups), settings.MaxPeaksPerSector, settings.CrystalSectorsNumber);
            // One chart control is reused for every 1D chart file.
            _chartControl = new ChartControl();
        }

        public SubCalibrationResult ScanShiftOrShiftScale()
        {
            // Runs the full procedure with every range taken from the settings.
            return ScanShiftOrShiftScale(
                _settings.Shift_ShiftFrom,
                _settings.Shift_ShiftTo,
                _settings.Shift_ShiftStep,
                _settings.ShiftScale_ShiftFrom,
                _settings.ShiftScale_ShiftTo,
                _settings.ShiftScale_ShiftStep,
                _settings.ShiftScale_ScaleFrom,
                _settings.ShiftScale_ScaleTo,
                _settings.ShiftScale_ScaleStep);
        }

        public SubCalibrationResult ScanShiftOrShiftScale(
            double shiftFrom,
            double shiftTo,
            double shiftStep,
            double shiftScale_ShiftFrom,
            double shiftScale_ShiftTo,
            double shiftScale_ShiftStep,
            double shiftScale_ScaleFrom,
            double shiftScale_ScaleTo,
            double shiftScale_ScaleStep
            )
        {
            // for each element, for each group is it done?
            bool[] elemAndGroupIsDone = new bool[_crystalsByGroup.Length]; // false

            // The code stays Unsuccess unless one of the returns below replaces it.
            SubCalibrationResult subCalibrationResult = new SubCalibrationResult();
            subCalibrationResult.Code = SubCalibrationResult.ResultCode.Unsuccess;
            subCalibrationResult.LogDirectory = LogDirectory;
            // Per group, the index of the element whose successful run had the highest SNR, or
            // null if no element succeeded.
            subCalibrationResult.BestIterationResultIndices = new int?[_crystalsByGroup.Length];
            // Indexed as [group][element]. Entries stay null for elements skipped by auto-stop
            // once their group is done.
            subCalibrationResult.IterationResults = new SubCalibrationResult.IterationResult[_crystalsByGroup.Length][];
            for (int k = 0; k < _crystalsByGroup.Length; k++)
                subCalibrationResult.IterationResults[k] = new SubCalibrationResult.IterationResult[_settings.Elements.Length];

            for (int elementIndex = 0; elementIndex < _settings.Elements.Length; elementIndex++)
            {
                int currentElement = _settings.Elements[elementIndex];

                // Keeps only this element's lines that reach StandardPercentageFromMaximum of the
                // strongest line. The result is stored in a field because Correlate, called from
                // Scan and SpecifyC0, reads it.
                _filteredStandardPeaks = Utility.GetStandardLines(_middleMan, new int[] { currentElement }, false, false).SelectWhereValuePercentageFromMaximumGreaterThanOrEqualTo(_settings.StandardPercentageFromMaximum);

                for (int groupIndex = 0; groupIndex < _crystalsByGroup.Length; groupIndex++)
                {
                    // early stop
                    if (_settings.AutoStop && elemAndGroupIsDone[groupIndex]) continue;

                    int[] crystalIndices = _crystalsByGroup[groupIndex];

                    // scan shift
                    Function scan1 = ScanShiftForGroup(crystalIndices, groupIndex, 0.0, shiftFrom, shiftTo, shiftStep, 1.0);
                    // The first scan uses zero base shift and scale 1.0, so peak.Center is an
                    // absolute shift. CheckPeak then zeroes the SNR of an over-wide peak.
                    CorrelationPeak peak = new CorrelationPeak(scan1);
                    CheckPeak(ref peak);

                    // save scan1 chart
                    if (_settings.Log)
                    {
                        string scan1FileName = Path.Combine(_logDirectory, String.Format("{0:D3}_shift_group_{1}.bmp", currentElement, groupIndex));
                        OnSaveChart1D(scan1FileName, scan1.Coords, scan1.Values, String.Format("ОСШ: {0:0.0}; Ширина: {1:0.0}; Растяжение: {2}", peak.SNR, peak.Width, 1.0), "Сдвиг в диодах", "Значение корреляционной функции");
                    }

                    // Weak or wide peaks skip the 2D scan and are recorded with NaN shift and
                    // scale. A peak rejected by CheckPeak has NaN width, which fails neither width
                    // test, but its SNR of 0 fails this test whenever MinPeakSNR4ShiftScale is
                    // positive.
                    if (peak.Width > _settings.MaxPeakWidth4ShiftScale || peak.SNR < _settings.MinPeakSNR4ShiftScale)
                    {
                        subCalibrationResult.IterationResults[groupIndex][elementIndex] = new SubCalibrationResult.IterationResult(currentElement, peak, double.NaN, double.NaN);
                    }
                    else
                    {
                        // scan shift and scale
                        double minShiftScaleValue;
                        double maxShiftScaleValue;
                        double maxShiftScaleShift;
                        double maxShiftScaleScale;
                        // Passing peak.Center as base shift and 0.0 as base scale makes the scale
                        // values absolute (ScaleFrom to ScaleTo), while shifts range around the 1D
                        // peak. The returned best shift is absolute, including the centering term.
                        double[,] shiftScaleGrid = ScanShiftScaleForGroup(out minShiftScaleValue, out maxShiftScaleValue, out maxShiftScaleShift, out maxShiftScaleScale, crystalIndices, groupIndex, peak.Center, shiftScale_ShiftFrom, shiftScale_ShiftTo, shiftScale_ShiftStep, 0.0, shiftScale_ScaleFrom, shiftScale_ScaleTo, shiftScale_ScaleStep);

                        // Save shiftScale chart
                        if (_settings.Log)
                        {
                            var shiftScale2DChartFilename = Path.Combine(_logDirectory, String.Format("{0:D3}_shift_scale_group_{1}.bmp", currentElement, groupIndex));
                            OnSaveChart2D(shiftScale2DChartFilename, shiftScaleGrid, minShiftScaleValue, maxShiftScaleValue);
                        }

                        // scan1 again
                        scan1 = ScanShiftForGroup(crystalIndices, groupIndex, maxShiftScaleShift, shiftFrom, shiftTo, shiftStep, maxShiftScaleScale);
                        // Rescans with the best shift as base and the best scale, so this curve's
                        // coordinates are offsets from that shift.
                        peak = new CorrelationPeak(scan1);
                        CheckPeak(ref peak);

                        // save the final scan
                        SubCalibrationResult.IterationResult iterationResult= new SubCalibrationResult.IterationResult(currentElement, peak, maxShiftScaleShift, maxShiftScaleScale);
                        subCalibrationResult.IterationResults[groupIndex][elementIndex] = iterationResult;

                        if (_settings.Log)
                        {
                            string scan1FileName = Path.Combine(_logDirectory, String.Format("{0:D3}_shift_scale_max_group_{1}.bmp", currentElement, groupIndex));
                            OnSaveChart1D(scan1FileName, scan1.Coords, scan1.Values, String.Format("ОСШ: {0:0.0}; Ширина: {1:0.0}; Растяжение: {2}", peak.SNR, peak.Width, maxShiftScaleScale), "Сдвиг в диодах", "Значение корреляционной функции");
                        }

                        // check whether scan1 is sucess and mark it as done
                        if (peak.Width < _settings.MaxPeakWidth4ShiftScale && peak.SNR > _settings.MinPeakSNR4ShiftScale)
                        {
                            // Uses strict comparisons, unlike the gate above, so a peak exactly at
                            // a limit is recorded but not counted as done.
                            int? iterationIndex = subCalibrationResult.BestIterationResultIndices[groupIndex];
                            // True when the group has no best result yet or the previous best has
                            // a lower SNR; an equal SNR keeps the earlier element.
                            if (!(iterationIndex == null) && subCalibrationResult.IterationResults[groupIndex][iterationIndex.Value].Peak.SNR < peak.SNR || iterationIndex == null)
                            {
                                subCalibrationResult.BestIterationResultIndices[groupIndex] = elementIndex;

                                double specifyC0Shift;
                                double specifyC0ShiftInPixels = 0.0;
                                // Searches a small constant-offset correction at the chosen shift
                                // and scale.
                                var specifyC0Curve = SpecifyC0(
                                    out specifyC0Shift, 
                                    out specifyC0ShiftInPixels,
                                    crystalIndices,
                                    groupIndex,
                                    maxShiftScaleShift,
                                    maxShiftScaleScale);
                                // save specify C0 chart
                                if (_settings.Log)
                                {
                                    string shiftScale1DChartFilename = Path.Combine(_logDirectory, String.Format("{0:D3}_c0_group_{1}.bmp", currentElement, groupIndex));
                                    OnSaveChart1D(shiftScale1DChartFilename, specifyC0Curve.Coords, specifyC0Curve.Values, String.Format("Уточнение сдвига C0. Максимум при {0}.", specifyC0ShiftInPixels), "Сдвиг C0 в диодах", "Корреляционное значение");
                                }

                                // Overwrites the coefficients inside _spe, starting from their
                                // current values. If a later element beats this one for the same
                                // group, its transform is applied on top of the already changed
                                // coefficients.
                                TransformCoeffsForGroup(crystalIndices, maxShiftScaleShift, maxShiftScaleScale, specifyC0Shift);
                            }
                            
                            // The group is marked done even when this run did not replace the
                            // best, so with AutoStop it is skipped for the remaining elements.
                            elemAndGroupIsDone[groupIndex] = true;
                        }
                    }

                    
                    // if it is last element and last group and we need to stop
                    if (groupIndex == _crystalsByGroup.Length - 1)
                    {
                        // The tally runs only after the last group of each element, so it sees the
                        // whole element pass.
                        bool anyDone = false;
                        bool anyNotDone = false;
                        foreach (bool isDone in elemAndGroupIsDone)
                        {
                            if (isDone) anyDone = true;
                            else anyNotDone = true;
                        }

                        // After the last element, the code is set from the tally and the result is
                        // returned.
                        if (elementIndex == _settings.Elements.Length - 1) // if is last element
                        {
                            if (anyDone)
                            {
                                if (anyNotDone) // if not every group is ok
                                    subCalibrationResult.Code = SubCalibrationResult.ResultCode.SuccessForSomeCrystals;
                                else
                                    subCalibrationResult.Code = SubCalibrationResult.ResultCode.Success;
                            }
                            else
                                subCalibrationResult.Code = SubCalibrationResult.ResultCode.Unsuccess;

                            return subCalibrationResult;
                        }
                        else
                        {
                            // Before the last element, an early return happens only with AutoStop
                            // and only once every group is done.
                            if (_settings.AutoStop)
                            {
                                if (anyDone && !anyNotDone) // is every crystal group is OK
                                {
                                    subCalibrationResult.Code = SubCalibrationResult.ResultCode.Success;
                                    
                                    return subCalibrationResult;
                                }
                            }
                        }
                        
                        
                    }
                }
            }

            // auto-stop skipped the last group, done on an earlier element, so the check above
            // never ran for the last element: the code follows the groups done
            if (Array.IndexOf(elemAndGroupIsDone, true) >= 0)
                subCalibrationResult.Code = Array.IndexOf(elemAndGroupIsDone, false) >= 0
                    ? SubCalibrationResult.ResultCode.SuccessForSomeCrystals : SubCalibrationResult.ResultCode.Success;
            // With no elements or no groups, no flag is ever set and the code stays Unsuccess.
            return subCalibrationResult;
        }

        /// <summary>
        /// Applies a shift, a scale and a constant offset to the wavelength coefficients of every
        /// crystal in the group, writing the result back in place.
        /// </summary>
        public unsafe void TransformCoeffsForGroup(int[] crystalIndices, double shift, double scale, double c0Shift)
        {
            double[] buffer = new double[_numCoeffs];

            // The buffer is pinned once and reused for every crystal, since each crystal fully
            // overwrites it.
            fixed (double* pBuffer = buffer)
            {
                for (int k = 0; k < crystalIndices.Length; k++)
                {
                    int index = crystalIndices[k];
                    // Points into the coefficient storage of _spe, so the writes below change the
                    // spectrometer's coefficients directly.
                    double* pSpeCoeffs = _spe.GetWLCoeffs(index);

                    // Fills the buffer from the crystal's current coefficients, power, shift and
                    // scale; the offset is then added to the first coefficient.
                    Polynom.LinearTrans(pBuffer, pSpeCoeffs, _pow, shift, scale);

                    *pBuffer = *pBuffer + c0Shift;

                    double* pFrom = pBuffer;
                    double* pTo = pSpeCoeffs;

                    // Copies _pow+1 values, which is the full _numCoeffs block.
                    for (int i = 0; i <= _pow; i++)
                    {
                        *pTo = *pFrom;

                        pTo++;
                        pFrom++;
                    }
                }
            }
        }
        ////////////////////////////////////////////////////////////////////////////////////
        // PRIVATE

        private AtomNET.MiddleMan _middleMan;
        
        // standard peaks filtered by maxvalue
        private ElementPeaks _filteredStandardPeaks;
        // crystals filtered by maxvalue
        private Crystal[] _filteredCrystals;
        // spectral properties of the spectrometer
        private CrystalGroupInfo[] _groups;
        // crystal indices groupped by spectral group index (1 spectral group index - n crystal indices)
        // [group index][crystal index in the group]
        private int[][] _crystalsByGroup;

        private SubCalibrationSettings _settings;
        private TSPE_Net _spe;
        /// <summary>
        /// Polynomial power read from the spectrometer; the coefficient count is one more.
        /// </summary>
        private int _pow;
        private int _numCoeffs;
        // log setting
        // if not null do logging into the directory
        private string _logDirectory;

        // charts control
        private ChartControl _chartControl;

        /// <summary>
        /// Returns a sum of Gaussian-like weights over nearby pairs of standard and sample peak
        /// coordinates; a higher sum means better alignment.
        /// </summary>
        private unsafe double Correlate(Peaks standardPeaks, Peaks samplePeaks, double peakWidth)
        {
            double sum = 0.0;

            fixed (double* sf = standardPeaks.Coords, sp = samplePeaks.Coords)
            {
                double* psf = sf;
                double* psp = sp;

                double* pend1 = sf + standardPeaks.Coords.Length;
                double* pend2 = sp + samplePeaks.Coords.Length;

                // Walks both arrays like a merge, always advancing the smaller coordinate. This
                // requires both arrays to be sorted ascending and takes at most the sum of their
                // lengths in steps.
                while (psf < pend1 && psp < pend2)
                {
                    double xmxn = Math.Abs(*psf - *psp);
                    // The distance is expressed in units of peakWidth/15000 and truncated. Only
                    // pairs closer than peakWidth pass the check below. Example: with peakWidth
                    // 0.2 and a distance of 0.05, the result is 3750.
                    int xmxnMulPeakWidth = (int)Math.Abs(15000 * xmxn / peakWidth);


                    if (xmxnMulPeakWidth < 15000)
                    {
                        // 15000 squared divided by 45e6 is 5, so the weight is exp(-5 (d/w)²). At
                        // a distance of w/4 (3750) that is exp(-0.3125), about 0.73; at w/2 it is
                        // about 0.29.
                        double x = Math.Exp(-xmxnMulPeakWidth * xmxnMulPeakWidth / 45e6);
                        sum += x;
                    }

                    // Advancing the sample pointer on ties keeps the standard line available for
                    // the next sample peak.
                    if (*psp <= *psf)
                        psp++;
                    else
                        psf++;
                }
            }
        
            return sum;
        }

        private Function SpecifyC0(out double c0Shift, out double c0ShiftInPixels, int[] groupIndices, int groupIndex, double shift, double scale)
        {
            // Example: a half width of 2 pixels and a step of 0.25 give a halfCount of 8, so 17
            // offsets are tried, from -2 to +2 pixels.
            int halfCount = (int)(_settings.SpecifyC0HalfWidthPixels / _settings.SpecifyC0DeltaPixels);
            double[] shiftValues = new double[halfCount * 2 + 1];
            double[] correlationValues = new double[shiftValues.Length];

            double pixelSize;
            // улучшенное сопоставление
            Peaks samplePeaks = TransformCrystalGroup(out pixelSize, groupIndices, shift, scale);

            // One buffer is reused for every trial offset; all coordinates are overwritten each
            // pass.
            Peaks newPeaks = new Peaks(samplePeaks.Length);
            
            double mul, correlationValue;
            // Starting at MinValue ensures the first offset is taken as the initial best.
            double max = double.MinValue;
            double maxC0 = 0.0;

            for (int index = 0; index < shiftValues.Length; index++)
            {
                mul = _settings.SpecifyC0DeltaPixels * (index - halfCount);
                // The pixel offset is converted to the coordinate units of the peaks using the
                // pixel size returned by the transform.
                double factor = mul * pixelSize;

                for (int coordsIndex = 0; coordsIndex < samplePeaks.Length; coordsIndex++)
                {
                    newPeaks.Coords[coordsIndex] = samplePeaks.Coords[coordsIndex] + factor;
                }

                correlationValue = Correlate(_filteredStandardPeaks, newPeaks, _settings.DeltaLambdaPixels * pixelSize);

                // A strict comparison keeps the first maximum, which is the most negative offset
                // among equal values.
                if (max < correlationValue)
                {
                    max = correlationValue;
                    maxC0 = mul;
                }


                shiftValues[index] = mul;
                correlationValues[index] = correlationValue;
            }

            // The offset is returned both in peak coordinate units (to add to the first
            // coefficient) and in pixels (for the chart title).
            c0Shift = maxC0 * pixelSize;
            c0ShiftInPixels = maxC0;
            return new Function(shiftValues, correlationValues);
        }

        /// <summary>
        /// One correlation value per shift step, with the scale fixed; the minimum and maximum from
        /// Scan are not used.
        /// </summary>
        private Function ScanShiftForGroup(int[] groupIndices, int groupIndex, double zeroShift, double shiftFrom, double shiftTo, double shiftStep, double zeroScale)
        {
            double min, max;
            double[] values = Scan(
                out min, out max,
                groupIndices,
                zeroShift, shiftFrom, shiftTo, shiftStep, zeroScale);

            double[] coords = new double[values.Length];
            for (int index = 0; index < coords.Length; index++)
            {
                // Coordinates omit zeroShift, so they are offsets from the base shift rather than
                // absolute shifts.
                coords[index] = shiftFrom + index * shiftStep;
            }

            return new Function(coords, values);
        }

        private double[,] ScanShiftScaleForGroup(
            out double min,
            out double max,
            out double maxShift,
            out double maxScale,
            int[] groupIndices,
            int groupIndex, 
            double zeroShift, 
            double shiftFrom, 
            double shiftTo, 
            double shiftStep, 
            double zeroScale,
            double scaleFrom, 
            double scaleTo, 
            double scaleStep)
        {
            return Scan(
                out min, 
                out max, 
                out maxShift, 
                out maxScale,
                groupIndices,
                zeroShift, 
                shiftFrom, 
                shiftTo, 
                shiftStep, 
                zeroScale,
                scaleFrom, 
                scaleTo, 
                scaleStep);
        }

        /// <summary>
        /// Correlates the group against the standard lines at each shift and tracks the extreme
        /// values.
        /// </summary>
        private double[] Scan(
            out double min,
            out double max,
            int[] groupIndices,
            double zeroShift,
            double shiftFrom,
            double shiftTo,
            double shiftStep,
            double zeroScale
            )
        {
            min = double.MaxValue;
            max = double.MinValue;

            int shiftN = AutoWL.CoreUtility.ComputeNumberOfCounts(
                    shiftFrom,
                    shiftTo,
                    shiftStep
                );

            double[] values = new double[shiftN];
            double shift, correlation;
            double pixelSizeInAngstroms;
            for (int shiftIndex = 0; shiftIndex < shiftN; shiftIndex++)
            {
                // The tested shift is the base shift plus the offset from shiftFrom.
                shift = zeroShift + shiftFrom + shiftIndex * shiftStep;

                Peaks samplePeaks = TransformCrystalGroup(out pixelSizeInAngstroms, groupIndices, shift, zeroScale);
                correlation = Correlate(_filteredStandardPeaks, samplePeaks, _settings.DeltaLambdaPixels * pixelSizeInAngstroms);

                values[shiftIndex] = correlation;
                if (correlation < min)
                {
                    min = correlation;
                }
                if (correlation > max)
                {
                    max = correlation;
                }
            }

            return values;
        }            

        /// <summary>
        /// Fills a shift-by-scale grid of correlation values and returns the minimum and maximum,
        /// plus the absolute shift and scale of the maximum.
        /// </summary>
        private double[,] Scan(
            out double min,
            out double max,
            out double maxShift,
            out double maxScale,
            int[] groupIndices,
            double zeroShift,
            double shiftFrom,
            double shiftTo,
            double shiftStep,
            double zeroScale,
            double scaleFrom,
            double scaleTo,
            double scaleStep
            )
        {
            min = double.MaxValue;
            max = double.MinValue;

            int shiftN = AutoWL.CoreUtility.ComputeNumberOfCounts(
                    shiftFrom,
                    shiftTo,
                    shiftStep
                );

            int scaleN = AutoWL.CoreUtility.ComputeNumberOfCounts(
                    scaleFrom,
                    scaleTo,
                    scaleStep
                );

            double[,] values = new double[shiftN, scaleN];
            double shift, scale, correlation;

            // The group's span runs from the start pixel of its first listed crystal to the end of
            // its last.
            Crystal lastCrystal = _filteredCrystals[groupIndices[groupIndices.Length - 1]];
            double firstPixel = _filteredCrystals[groupIndices[0]].StartPixel;
            double lastPixel = lastCrystal.StartPixel + lastCrystal.GroupInfo.PixelsPerCrystal;
            double lengthInPixels = lastPixel - firstPixel;

            // These defaults are returned if the grid has no cells.
            maxShift = zeroShift;
            maxScale = 1.0;
            double pixelSizeInAngstroms;

            for (int scaleIndex = 0; scaleIndex < scaleN; scaleIndex++)
            {
                scale = zeroScale + scaleFrom + scaleIndex * scaleStep;
                // Compensates the scale so that, if the transform maps pixel p to shift + scale·p,
                // the group's midpoint stays put. Example: first pixel 0, length 1000, scale 1.01
                // gives a center term of -5, and -5 + 1.01 * 500 = 500.
                double centerPixel = firstPixel + 0.5 * (lengthInPixels - lengthInPixels * scale) - firstPixel * scale;

                for (int shiftIndex = 0; shiftIndex < shiftN; shiftIndex++)
                {
                    shift = zeroShift + centerPixel + shiftFrom + shiftIndex * shiftStep;

                    Peaks samplePeaks = TransformCrystalGroup(out pixelSizeInAngstroms, groupIndices, shift, scale);
                    correlation = Correlate(_filteredStandardPeaks, samplePeaks, _settings.DeltaLambdaPixels * pixelSizeInAngstroms);

                    // The grid is indexed [shift, scale], so the Draw2D chart is shiftN pixels
                    // wide and scaleN pixels high.
                    values[shiftIndex, scaleIndex] = correlation;
                    if (correlation < min)
                    {
                        min = correlation;
                    }
                    // A strict comparison keeps the first maximum found in scale-then-shift order.
                    if (correlation > max)
                    {
                        max = correlation;
                        maxShift = shift;
                        maxScale = scale;
                    }
                }
            }

            return values;
        }        

        private Peaks TransformCrystalGroup(int[] groupIndices, double shift, double scale)
        {
            double dummy;
            return Utility.TransformCrystalGroup(
                out dummy, 
                groupIndices,
                _filteredCrystals,
                _spe,
                shift,
                scale
                );
        }

        /// <summary>
        /// pixelSize is returned by the shared utility and used to turn pixel-based widths into
        /// peak coordinate units.
        /// </summary>
        private Peaks TransformCrystalGroup(out double pixelSize, int[] groupIndices, double shift, double scale)
        {
            return Utility.TransformCrystalGroup(
                out pixelSize,
                groupIndices,
                _filteredCrystals,
                _spe,
                shift,
                scale
                );
        }

        /// <summary>
        /// A too-wide peak keeps its center but gets an SNR of 0 and a NaN width, so it fails the
        /// SNR test and is logged with a NaN width.
        /// </summary>
        private void CheckPeak(ref CorrelationPeak peak)
        {
            if (peak.Width > _settings.MaxPeakWidth4ShiftScale)
            {
                peak.SNR = 0.0;
                peak.Width = double.NaN;
            }
        }

        /// <summary>
        /// Chart saving errors are swallowed so logging cannot stop a calibration run.
        /// </summary>
        private void OnSaveChart1D(string fileName, double[] xArray, double[] yArray, string title, string xTitle, string yTitle)
        {
            try
            {
                _chartControl.SaveChart(fileName, xArray, yArray, 512, 512, title, xTitle, yTitle);
            }
            catch
            {
            }
        }

        private void OnSaveChart2D(string fileName, double[,] grid, double min, double max)
        {
            try
            {
                // The chart image is disposed right after saving; any failure is swallowed, as for
                // 1D charts.
                using (System.Drawing.Image currentPeakImage = CalibrationStatusDrawer.Draw2D(grid, min, max))
                    currentPeakImage.Save(fileName);
            }
            catch
            {
            }
        }
    }    
}
