/*
 * Holds the outcome of one calibration run: one state context per crystal, plus per-crystal error
 * functions and two-row shifts, all sized from the CalibrationContext passed to the constructor.
 * At construction each crystal's state is seeded from the stored wavelength info. Crystals already
 * marked Auto or AutoBad get already-computed states rebuilt from the backup coefficients, and the
 * rest start as unstarted or few-peaks states. UpdateBeforeCalibration resets states before a new
 * pass. CreateWL gathers the results, fills unchecked crystals by interpolating between valid
 * neighbours, updates the stored info and builds the wavelength file that Save writes.
 */
using System;
using System.Linq;
using AtomNET;
using Privaren;
using TWL_Net = AtomNET.TWL_Net;
using Privaren.ViewModels;

namespace AutoWL
{
    /// <summary>
    /// Результат калибровки.
    /// </summary>
    public class CalibrationResult : ViewModelBase
    {
        
        /// <summary>
        /// Контекст калибровки по результат которой был вычислен результат.
        /// </summary>
        public CalibrationContext Context
        {
            get;
            private set;
        }

        /// <summary>
        /// Коллекция состояний вычислений.
        /// </summary>
        public AwCrystalStateContextCollection CrystalContextCollection
        {
            get;
            private set;
        }
        
        /// <summary>
        /// Значения минимизирующей функции для каждого кристалла.
        /// </summary>
        public ErrorFunction[] ErrorFunctions
        {
            get;
            private set;
        }

        /// <summary>
        /// Holds one shift per crystal, sized like ErrorFunctions. CreateWL passes the array taken
        /// from Context.Result into the wavelength file.
        /// </summary>
        public double[] TwoRowShifts
        {
            get;
            private set;
        }

        /// <summary>
        /// Количество кристаллов учавствующих в калибровке.
        /// </summary>
        public int Length
        {
            // Returns -1 while the state collection has not been created. After construction it
            // equals the number of crystals in the context.
            get { return CrystalContextCollection != null ? CrystalContextCollection.Count : -1; }
        }

        /// <summary>
        /// Конструктор.
        /// </summary>
        public CalibrationResult(CalibrationContext context)
        {
            // Context must be set first, because InitializeCrystalStateCollection reads the
            // crystals, spectrum time, WLInfo and settings from it.
            Context = context;
            ErrorFunctions = new ErrorFunction[context.Crystals.Length];
            TwoRowShifts = new double[context.Crystals.Length];

            InitializeCrystalStateCollection();
        }

        /// <summary>
        /// Безопасное получение результата без InvalidCastException и NullReferenceException.
        /// </summary>
        public CrystalResult SafetyGetResult(int globalIndex)
        {
            // Only a crystal whose state is a ComputedAwCrystalState has a result. Any other state
            // yields null.
            var crystalContext = CrystalContextCollection[globalIndex];
            var resultCrystalStateContext = crystalContext.State as ComputedAwCrystalState;

            if (resultCrystalStateContext != null)
                return resultCrystalStateContext.Result;
            else
                return null;
        }

        public CrystalResult CreateAlreadyComputedResult(int globalIndex)
        {
            // Rebuilds a result from the backup wavelength file. The stored coefficients and the
            // crystal's start pixel, including its shift, go to Polynom.LinearTrans, which fills a
            // new array of the same length. That array is then tied to this context's crystal.
            double startPixel = Context.WLBackup.GetCrystalStartPixelWithShift(globalIndex);
            double[] oldCoeffs = Context.WLBackup.GetCrystalCoeffs(globalIndex);
            double[] coeffs = new double[oldCoeffs.Length];

            Polynom.LinearTrans(coeffs, oldCoeffs, startPixel, 1);

            CrystalResult result = new CrystalResult(coeffs, Context.Crystals[globalIndex]);

            return result;
        }

        /// <summary>
        /// Проверка кристалла на правильность калибровки.
        /// </summary>
        public bool IsValid(int globalIndex)
        {
            return CrystalContextCollection.IsValid(globalIndex);
        }

        /// <summary>
        /// Создание файла длин волн.
        /// </summary>
        public TWL_Net CreateWL()
        {
            // Context.Result supplies one result per crystal, with unchecked crystals already
            // filled by interpolation.
            CrystalResult[] results = Context.Result.GetResultForSaving();

            if (results == null)
                throw new Exception("Решения не найдены.");

            // Every crystal gets a slot as wide as the longest coefficient list, and shorter lists
            // are zero-padded. Example: three crystals with 4, 4 and 3 coefficients give a
            // 12-element array, and the third crystal's fourth slot stays 0.
            int elemetsNumber = results.Max(item => item.Coeffs.Length);
            int pow = elemetsNumber - 1;
            double[] coeffs = new double[results.Length * elemetsNumber];

            for (int i = 0; i < results.Length; i++)
            {
                CrystalResult item = results[i];
                int length = Math.Min(elemetsNumber, item.Coeffs.Length);
                Array.Copy(item.Coeffs, 0, coeffs, i * elemetsNumber, length);
            }
            

            // For each crystal: null when unchecked, false when checked and already computed, and
            // true when checked and not already computed.
            bool?[] successCrystals = new bool?[Context.Result.Length];
            for (int i = 0; i < Context.Result.Length; i++)
            {
                successCrystals[i] = Context.States.IsChecked(i) ? (bool?)!Context.States.IsAlreadyComputed(i)
                    : (bool?)null;
            }

            // WLInfo is refreshed before the file is built, so the qualities, elements and
            // timestamps written out match the current states.
            UpdateWLInfo(Context);
            TWL_Net wl = Utility.CreateWL(Context.WLInfo, Context.StandardPeaks,
                Context.Crystals, Context.Result.TwoRowShifts, coeffs, pow, successCrystals, 
                Context.WLBackup.GetPoints());

            if (Context.Spectrum.Spe.Is2Row())
            {
                // For two-row spectra, bit 512 is set in the file's Flag and all other bits are
                // kept.
                wl.Flag |= 512;
            }

            return wl;
        }

        /// <summary>
        /// Сохранение файла длин волн на диск.
        /// </summary>
        public void Save(string fileName)
        {
            TWL_Net wl = CreateWL();

            wl.SaveFile(fileName);
        } 

        /// <summary>
        /// Обновление состояний кристаллов перед калибровкой.
        /// </summary>
        public void UpdateBeforeCalibration(CalibrationMode mode)
        {
            // CalibrateAll resets every computed state, checked or not. CalibrateUp keeps checked
            // states and resets only unchecked computed ones, and any other mode throws
            // NotSupportedException. The replacement state depends on the crystal's peak count, as
            // chosen by CreateCrystaleState.
            if (mode == CalibrationMode.CalibrateAll)
            {
                // Считаем все вычисленные состояния не вычисленными и создадим для них состояния в зависимости от количества пиков.
                foreach (AwCrystalStateContext stateContext in CrystalContextCollection)
                {
                    // Заменим состояния вычисленных кристаллов.
                    if (stateContext.State is ComputedAwCrystalState)
                        stateContext.State = CreateCrystaleState(stateContext);
                }
            }
            else if (mode == CalibrationMode.CalibrateUp)
            {
                // Считаем все не подтвержденные состояния не вычисленными и создадим для них состояния в зависимости от количества пиков.
                foreach (AwCrystalStateContext stateContext in CrystalContextCollection)
                {
                    // Заменим не подтвержденные состояния.
                    var state = stateContext.State as ComputedAwCrystalState;
                    if (state != null && !state.IsChecked)
                        stateContext.State = CreateCrystaleState(stateContext);
                }
            }
            else
            {
                throw new NotSupportedException();
            }
        }
		
        #region WLInfo

        public static bool IsValidWLInfo(TWL_Net.WLInfo info, Crystal[] crystals)
        {
            if (crystals == null)
                throw new ArgumentNullException("crystals");

            int length = crystals.Length;

            // Info matches only if it has one non-null entry per crystal and each entry carries
            // that crystal's group index and pixel count. A null info just returns false, while a
            // null crystals array throws.
            if (info == null || info.Crystals == null || info.Crystals.Length != length || info.Crystals.Contains(null))
                return false;

            for (int i = 0; i < length; i++)
            {
                Crystal crystal = crystals[i];
                TWL_Net.WLCrystal infoCrystal = info.Crystals[i];

                if (crystal == null || infoCrystal == null || infoCrystal.GroupIndex != crystal.GroupIndex ||
                    infoCrystal.PixelsLength != crystal.GroupInfo.PixelsPerCrystal)
                {
                    return false;
                }
            }

            return true;
        }

        public static TWL_Net.WLInfo CreateWLInfo(Device device)
        {
            // Creates one empty entry per crystal across all groups of the device.
            int crystalsLength = device.GroupCollection.TotalCrystalsLength;
            TWL_Net.WLInfo info = new TWL_Net.WLInfo();

            info.Crystals = new TWL_Net.WLCrystal[crystalsLength];
            for (int i = 0; i < crystalsLength; i++)
            {
                info.Crystals[i] = TWL_Net.WLCrystal.CreateEmpty();
            }

            return info;
        }

        public static void UpdateWLInfo(CalibrationContext context)
        {
            // All crystals updated in this call share one timestamp.
            DateTime modified = DateTime.Now;

            for (int i = 0; i < context.Crystals.Length; i++)
            {
                bool isValid = context.States.IsValid(i);
                bool isChecked = context.States.IsChecked(i);
                bool isAlreadyComputed = context.States.IsAlreadyComputed(i);

                // Checked crystals that were already computed keep their stored info unchanged.
                if (isChecked && isAlreadyComputed)
                    continue;

                Crystal crystal = context.Crystals[i];
                TWL_Net.WLCrystal infoCrystal = context.WLInfo.Crystals[i];

                // Unchecked gives Unknown, checked and valid gives Auto, and checked but invalid
                // gives AutoBad. InitializeCrystalStateCollection reads these qualities back on
                // the next run.
                infoCrystal.Quality = !isChecked
                    ? TWL_Net.WLQuality.Unknown
                    : isValid
                        ? TWL_Net.WLQuality.Auto
                        : TWL_Net.WLQuality.AutoBad;

                infoCrystal.Type = TWL_Net.WLType.Poly;
                infoCrystal.Modified = modified;
                // Each crystal gets its own array copy of the element list, or null when the
                // context has none.
                infoCrystal.Elements = context.Elements == null ? null : context.Elements.ToArray();
                infoCrystal.GroupIndex = crystal.GroupIndex;
                infoCrystal.PixelsLength = crystal.GroupInfo.PixelsPerCrystal;
            }
        }

        #endregion

        /// <summary>
        /// Вычисление средних разрывов в длинах волн за исключением кристалов, 
        /// которые оказалось невозможным вычислить.
        /// </summary>
        private double[] ComputeAverageGapsInWl()
        {
            double?[] gaps = ComputeGapsInWlForInterpolation();
            double[] averageGaps = new double[Context.Device.Groups.Length];

            // Averages the non-null gaps of each group, and a group with no measured gap gets 0.
            // Example: gaps 0.4 and 0.6 in group 0 average to 0.5, which every crystal of group 0
            // then receives.
            for (int i = 0; i < averageGaps.Length; i++)
            {
                double sum = 0;
                double count = 0;

                foreach (Crystal crystal in Context.Crystals)
                {
                    if (crystal.GroupIndex == i)
                    {
                        double? gap = gaps[crystal.GlobalIndex];

                        if (gap != null)
                        {
                            sum += (double)gap;
                            count++;
                        }
                    }
                }

                averageGaps[i] = count == 0 ? 0 : sum / count;
            }

            double[] result = new double[Context.Crystals.Length];

            foreach (Crystal crystal in Context.Crystals)
            {
                result[crystal.GlobalIndex] = averageGaps[crystal.GroupIndex];
            }

            return result;
        }

        /// <summary>
        /// Вычисление разрывов в длинах волн. 
        /// </summary>
        private double?[] ComputeGapsInWlForInterpolation()
        {
            // With no crystals there is nothing to measure. With one crystal there is no
            // neighbour, so its gap is null.
            if (Length == 0)
            {
                return null;
            }
            else if (Length == 1)
            {
                return new double?[1] { null };
            }

            double?[] diffs = new double?[Length];
            CrystalResult prevResult = null;

            for (int i = 0; i < Length; i++)
            {
                // An invalid crystal counts as having no result, so both it and the crystal after
                // it get a null gap.
                CrystalResult curResult = IsValid(i) ? SafetyGetResult(i) : null;

                if (curResult == null || prevResult == null)
                {
                    diffs[i] = null;
                }
                else if (curResult.Crystal.IsFirstInGroup())
                {
                    // The first crystal of a group gets null, because the previous crystal belongs
                    // to another group.
                    diffs[i] = null;
                }
                else
                {
                    // The gap runs from the previous crystal's last wavelength to this crystal's
                    // first. Example: previous MaxLambda 300.0 and current MinLambda 300.5 give
                    // 0.5, and an overlap gives a negative gap.
                    diffs[i] = curResult.MinLambda - prevResult.MaxLambda;
                }

                prevResult = curResult;
            }

            return diffs;
        }

        /// <summary>
        /// Получение результата для сохранения.
        /// Кристалы аппроксимируются так чтобы не было разрывов вдали границы диапазона длин волн заполненных рекордами из шаблона.
        /// </summary>
        /// <remarks>
        /// Ссылка на объект, поэтому метод вызывать с контроллем на null.
        /// </remarks>
        private CrystalResult[] GetResultForSaving()
        {
            if (this == null)
                return null;

            // Checked crystals keep their own result. Each run of unchecked crystals is replaced
            // by evenly spaced linear results placed between the nearest valid results of the same
            // group, separated by the group's average gap.
            double[] averageGaps = ComputeAverageGapsInWl();
            CrystalResult[] results = new CrystalResult[Length];

            for (int i = 0; i < Length; i++)
            {
                if (Context.States.IsChecked(i))
                {
                    results[i] = SafetyGetResult(i);
                }
                else
                {
                    double averageGap = averageGaps[Context.Crystals[i].GlobalIndex];
                    CrystalGroupInfo currentGroupInfo = Context.Crystals[i].GroupInfo;
                    CrystalResult beforeResult = Context.GetBeforeValidResultInGroupByGlobalIndex(i);
                    CrystalResult afterResult = Context.GetAfterValidResultInGroupByGlobalIndex(i);

                    int startIndex = i;
                    int count = 0;
                    // Without a valid crystal after it in its group, the run extends to the group's
                    // last crystal; otherwise it stops just before that crystal. i is moved to the
                    // run's last index so the for loop resumes after the run.
                    if (afterResult == null)
                    {
                        count = Context.Crystals[i].StartCrystalIndex + currentGroupInfo.CrystalsLength - startIndex;
                        i = startIndex + count - 1;
                    }
                    else
                    {
                        count = afterResult.Crystal.GlobalIndex - startIndex;
                        i = afterResult.Crystal.GlobalIndex - 1;
                    }

                    double from = 0;
                    double to = 0;
                    double length = 0;

                    // With valid neighbours on both sides, the run is spread between them. With
                    // neither, it fills the group's whole wavelength range. The span minus the
                    // gaps inside the run is split evenly. Example: before ends at 400, after
                    // starts at 430, gap 1, two crystals: from 401, to 429, length (429 - 401 - 1)
                    // / 2 = 13.5, so the crystals start at 401 and 415.5.
                    if ((beforeResult == null && afterResult == null) || (beforeResult != null && afterResult != null))
                    {
                        if (beforeResult == null)
                        {
                            from = currentGroupInfo.MinWavelength;
                            to = currentGroupInfo.MaxWavelength;
                        }
                        else
                        {
                            from = beforeResult.MaxLambda + averageGap;
                            to = afterResult.MinLambda - averageGap;
                        }

                        length = (to - from - (count - 1) * averageGap) / count;
                    }
                    else if (beforeResult == null)
                    {
                        // With only a following neighbour, the run is extrapolated backwards from
                        // it, and each crystal is as long as that neighbour.
                        length = afterResult.Length;
                        from = afterResult.MinLambda - count * (length + averageGap);
                        to = afterResult.MinLambda - averageGap;
                    }
                    else
                    {
                        // With only a preceding neighbour, the run is extrapolated forwards using
                        // the preceding crystal's length.
                        length = beforeResult.Length;
                        from = beforeResult.MaxLambda + averageGap;
                        to = beforeResult.MaxLambda + count * (length + averageGap);
                    }

                    for (int j = 0; j < count; j++)
                    {
                        Crystal crystal = Context.Crystals[startIndex + j];
                        double begin = from + j * (length + averageGap);

                        // The coefficients are the start wavelength, the length divided by the
                        // pixel count, and 0, so every crystal in the run gets the same length per
                        // pixel.
                        results[startIndex + j] = new CrystalResult(new double[3] { begin, length / currentGroupInfo.PixelsPerCrystal, 0 }, crystal);
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Создать состояние для кристала.
        /// </summary>
        private AwCrystalState CreateCrystaleState(AwCrystalStateContext crystalStateContext)
        {
            Crystal crystal = crystalStateContext.Crystal;
            AwCrystalState result = null;

            // Crystals with fewer peaks than the configured minimum get a few-peaks state, and the
            // rest start unstarted. Example: with a minimum of 3, a crystal with 2 peaks gets a
            // few-peaks state.
            if (crystal.Peaks.Length < Context.Settings.MinPeaksNumberPerCrystal)
            {
                result = new FewPeaksAwCrystalState(crystalStateContext);
            }
            else
            {
                result = new UnstartedAwCrystalState(crystalStateContext);
            }

            return result;
        }

        /// <summary>
        /// Инициализация состояний расчетов для отдельных кристаллов.
        /// </summary>
        private void InitializeCrystalStateCollection()
        {
            CrystalContextCollection = new AwCrystalStateContextCollection();

            DateTime spectrumTime = DateTimeUtility.CTimeToDateTime(Context.Spectrum.Spe.Time);

            for (int i = 0; i < Context.Crystals.Length; i++)
            {
                Crystal crystal = Context.Crystals[i];
                Crystal unfilteredCrystal = Context.UnfilteredCrystals[i];
                AwCrystalStateContext stateContext = new AwCrystalStateContext(crystal, unfilteredCrystal);
                AwCrystalState state = null;
                TWL_Net.WLCrystal info = Context.WLInfo.Crystals[i];
                // A stored result is current only if it was modified no earlier than the spectrum
                // and no later than IterationValidPeriod after it. Example: modified 30 minutes
                // after the spectrum with a one-hour period is valid, and modified before the
                // spectrum is not.
                TimeSpan validPeriod = info.Modified - spectrumTime;
                bool isAlreadyGoodSuccess = info.Quality == TWL_Net.WLQuality.Auto;
                bool isAlreadyBadSuccess = info.Quality == TWL_Net.WLQuality.AutoBad;
                bool isValid = TimeSpan.Zero <= validPeriod && validPeriod <= Context.Settings.IterationValidPeriod;

                // Crystals whose info is Auto or AutoBad start from the backup result, with
                // isValid passed along. Every other crystal gets a fresh state chosen by its peak
                // count.
                if (isAlreadyGoodSuccess)
                {
                    state = new AlreadySuccessAwCrystalState(stateContext, true, CreateAlreadyComputedResult(i), 
                        info.Elements, info.Modified, spectrumTime, isValid);
                }
                else if (isAlreadyBadSuccess)
                {
                    state = new AlreadyBadResultAwCrystalState(stateContext, true, CreateAlreadyComputedResult(i), 
                        info.Elements, info.Modified, spectrumTime, isValid);
                }
                else
                {
                    state = CreateCrystaleState(stateContext);
                }

                stateContext.State = state;
                CrystalContextCollection.Add(stateContext);
            }
        }
    }
}
