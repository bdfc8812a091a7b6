using System;
using System.Linq;
using System.Runtime;
namespace AutoWL
{
    /// <summary>
    /// Класс - взаимно-кореллятор пиков.
    /// </summary>
    public abstract partial class BaseCorrelator : IDisposable
    {
        #region Переменные-члены
        /// <summary>
        /// Результат сканирования.
        /// </summary>
        protected ScanStatus m_scanStatus;
        /// <summary>
        /// Результат сканирования (одномерного).
        /// </summary>
        protected ScanStatus1D m_scanStatus1D;
        /// <summary>
        /// Результат сканирования (двумерного).
        /// </summary>
        protected ScanStatus2D m_scanStatus2D;
        /// <summary>
        /// Медиана корелляции со смещением.
        /// </summary>
        protected double m_median;
        /// <summary>
        /// Минимальная интенсивность пика стандарта.
        /// </summary>
        protected double m_minStandardPeak;
        /// <summary>
        /// Минимальная интенсивность пика образца.
        /// </summary>
        protected double m_minSamplePeak;
        /// <summary>
        /// Минимальное значение по пикселям.
        /// </summary>
        protected double m_minValue;
        /// <summary>
        /// Максимальное значение по пикселям.
        /// </summary>
        protected double m_maxValue;
        /// <summary>
        /// Шаг по пикселям.
        /// </summary>
        protected double m_deltaValue;
        /// <summary>
        /// Количество разверток (размер массива с результатами).
        /// </summary>
        protected int m_n;
        /// <summary>
        /// Процент выполнения.
        /// </summary>
        protected int m_progressPercentage;
        /// <summary>
        /// Пики образца.
        /// </summary>
        protected Peaks m_samplePeaks;
        /// <summary>
        /// Пики стандарта.
        /// </summary>
        protected Peaks m_standardPeaks;
        /// <summary>
        /// Старт в координатах пикселей корелляции.
        /// </summary>
        protected double m_correlationRangeBegin;
        /// <summary>
        /// Финиш в координатах пикселей корелляции.
        /// </summary>
        protected double m_correlationRangeEnd;
        /// <summary>
        /// Пики образца после трансформации.
        /// </summary>
        protected unsafe double* m_pTransformedSamplePeaks;
        /// <summary>
        /// Функция корелляции.
        /// </summary>
        protected unsafe double* m_pCorrelationResult;
        /// <summary>
        /// Функция корелляции, временная.
        /// </summary>
        protected unsafe double* m_pCorrelationResultTemp;
        /// <summary>
        /// Показывает, что необходимо остановить одномерное сканирование.
        /// </summary>
        protected bool m_isNeedStop1D;
        /// <summary>
        /// Показывает, что необходимо остановить любое сканирование.
        /// </summary>
        protected bool m_isNeedStopAny;
        #endregion

        #region Утилиты
        /// <summary>
        /// Кореллирует преобразованные пики.
        /// </summary>
        protected unsafe abstract FunctionPoint64F CorrelateTransformedPeaks(double* pSamplePeaks);

        /// <summary>
        /// Возвращает грубый максимум функции корелляции.
        /// </summary>
        protected abstract double GetRoughMaximum();

        protected FunctionPoint64F Correlate(double c1, double c2)
        {
            FunctionPoint64F result = CorrelateWithShift(0, c1, c2);
            return result;
        }

        protected FunctionPoint64F IterateScanC1(int index, double c1, double c2, ScanStatus1D status, ScanResult1D result)
        {
            FunctionPoint64F maximum = Correlate(c1, c2);
            Spline3 spline = new Spline3(maximum.Coord, c1, c2);
            result.Splines[index] = spline;
            result.Maximums[index] = maximum.Value;
            status.Values[index] = maximum.Value;
            if (status.ComputedStartIndex == -1 || status.ComputedStartIndex > index)
                status.ComputedStartIndex = index;
            if (status.ComputedFinishIndex == -1 || status.ComputedFinishIndex < index + 1)
                status.ComputedFinishIndex = index + 1;
            if (result.MaximumValue < maximum.Value)
            {
                m_scanStatus1D.RoughMaximum = maximum.Value;
                result.MaximumIndex = index;
                result.MaximumValue = maximum.Value;
                Spline3 maximumSpline = new Spline3(maximum.Coord, c1, c2);
                result.MaximumSpline = maximumSpline;
            }
            return maximum;
        }
        #endregion
        #region Операции корреляции
        /// <summary>
        /// Вычисляет коэффициент c0 при заданных коэффициентах c1 и c2.
        /// </summary>
        /// <param name="x">Текущий шаг корелляции.</param>
        /// <param name="y">Максимальное значение корелляции.</param>
        /// <param name="coeffs">Коэффициенты преобразования.</param>
        /// <returns>Коэффициент c0.</returns>
        protected double ComputeC0(double x, double y, double[] coeffs)
        {
            double px = x;
            double value = y;
            for (int i = 1; i < coeffs.Length; ++i)
            {
                value -= coeffs[i] * px;
                px *= x;
            }
            return value;
        }

        #endregion

        /// <summary>
        /// Конструктор класса.
        /// </summary>
        /// <param name="standardPeaks">Пики стандарта.</param>
        /// <param name="samplePeaks">Пики образца.</param>
        /// <param name="minValue">Минимальное значение.</param>
        /// <param name="maxValue">Максимальное значение.</param>
        /// <param name="deltaValue">Шаг коэффициентов.</param>
        public unsafe BaseCorrelator(Peaks standardPeaks, Peaks samplePeaks, double minValue, double maxValue, double deltaValue)
        {
            int n = (int)((maxValue - minValue) / deltaValue) + 2;
            m_median = double.NaN;
            m_n = n;
            m_deltaValue = deltaValue;
            m_minValue = minValue;
            m_maxValue = maxValue;
            m_correlationRangeBegin = minValue;
            m_correlationRangeEnd = maxValue;
            m_minStandardPeak = minValue;
            m_minSamplePeak = samplePeaks.Coords[0];
            m_samplePeaks = samplePeaks;
            m_standardPeaks = standardPeaks;
            m_pTransformedSamplePeaks = (double*)Native.@new((uint)(samplePeaks.Length * sizeof(double)));
            m_pCorrelationResult = (double*)Native.@new((uint)(n * sizeof(double)));
            m_pCorrelationResultTemp = (double*)Native.@new((uint)(n * sizeof(double)));
        }

        /// <summary>
        /// Низкоуровневое освобождение ресурсов.
        /// </summary>
        unsafe private void LowLevelDispose()
        {
            if (m_pTransformedSamplePeaks != null)
            {
                Native.delete(m_pTransformedSamplePeaks);
                m_pTransformedSamplePeaks = null;
            }
            if (m_pCorrelationResult != null)
            {
                Native.delete(m_pCorrelationResult);
                m_pCorrelationResult = null;
            }
            if (m_pCorrelationResultTemp != null)
            {
                Native.delete(m_pCorrelationResultTemp);
                m_pCorrelationResultTemp = null;
            }
        }

        /// <summary>
        /// Возвращает процент выполнения.
        /// </summary>
        /// <returns>Процент выполнения.</returns>
        public int GetProgressPercentage()
        {
            return m_progressPercentage;
        }

        /// <summary>
        /// Сканирует все возможные сочетая коэффициенты c1 и c2 в соответствии с заданными соотношениями.
        /// </summary>
        /// <param name="scanArea">Область сканирования.</param>
        /// <param name="numC1Pow2">Число C1 (не находящееся в степени два).</param>
        /// <param name="numC2Pow2">Число C2 (не находящееся в степени два).</param>
        /// <returns>Структура, содержащая результат работы сканирования.</returns>
        public ScanResult2D ScanWithC1C2Ratio(FlexScanArea scanArea, double c1Width, int numC1Pow2, double fromC2, double toC2, int numC2Pow2)
        {
            ScanResult2D result = null;
            if (double.IsNaN(m_median)) throw new ApplicationException("Median is not computed.");
            int numC1 = Native.Pow2(numC1Pow2);
            int numC2 = Native.Pow2(numC2Pow2);
            m_scanStatus2D = new ScanStatus2D(m_median, GetRoughMaximum(), numC1, numC2);
            m_scanStatus = m_scanStatus2D;
            
            // вспомогательные вычисления
            double stepC1 = CoreUtility.ComputeStep(c1Width, numC1);
            double stepC2 = CoreUtility.ComputeStep(fromC2, toC2, numC2);
            double fromC2Offset = fromC2 - scanArea.C2;
            double progressStep = 100.0 / numC2;
            result = new ScanResult2D(numC1, numC2);
            result.RoughMedian = m_median;
            m_progressPercentage = 0;
            
            // внешний цикл
            for (int j = 0; j < numC2; ++j)
            {
                // Вычисляем c2
                double area_c2 = stepC2 * j;
                double c12offset = (fromC2Offset + area_c2) * scanArea.C1C2Ratio;
                area_c2 += fromC2;

                // Внутренний цикл
                for (int i = 0; i < numC1; ++i)
                {
                    if (m_isNeedStopAny)
                    {
                        m_isNeedStop1D = false;
                        m_isNeedStopAny = false;
                        return null;
                    }
                    // Вычисляем c1
                    double area_c1 = scanArea.C1 - c1Width / 2 + c12offset + stepC1 * i;
                    FunctionPoint64F p = Correlate(area_c1, area_c2);
                    double maximum_x = p.Coord;
                    Spline3 spline = new Spline3(maximum_x, area_c1, area_c2);
                    result.Splines[i, j] = spline;
                    result.Maximums[i, j] = p.Value;
                    m_scanStatus2D.Values[i, j] = p.Value;
                    if (p.Value < result.MinimumValue)
                    {
                        m_scanStatus2D.RoughMinimum = p.Value;
                        result.MinimumValue = p.Value;
                    }
                    if ((p.Value > result.MaximumValue))
                    {
                        m_scanStatus2D.RoughMaximum = p.Value;
                        result.MaximumIndex1 = i;
                        result.MaximumIndex2 = j;
                        result.MaximumValue = p.Value;
                        Spline3 maximumSpline = new Spline3(maximum_x, area_c1, area_c2);
                        result.MaximumSpline = maximumSpline;
                    }
                }
                m_progressPercentage = Math.Min(100, (int)(j * progressStep));
            }
            return result;
        }

        /// <summary>
        /// Сканирует коэффициент c1.
        /// </summary>
        /// <param name="peakFactor">Пиковый фактор.</param>
        /// <param name="roughC1">Грубый результат (происходит поиск вокруг него).</param>
        /// <param name="fromC1">Начало области сканирования.</param>
        /// <param name="toC1">Конец области сканирования.</param>
        /// <param name="numC1">Количество разверток (размер массивов).</param>
        /// <param name="c2">Коэффициент c2.</param>
        /// <returns>Результат сканирования.</returns>
        public ScanResult1D ScanC1(double peakFactor, double roughC1, double fromC1, double toC1, int numC1, double c2)
        {
            ScanResult1D result = null;
            if (double.IsNaN(m_median)) throw new ApplicationException("Median is not computed.");
            if (fromC1 > roughC1 && roughC1 > toC1) throw new ApplicationException("roughC1 should be in range [fromC1, toC2].");
            double peakThreshold = m_median * peakFactor;
            double belowThreshold = m_median * 1.1;
            result = new ScanResult1D(numC1);
            result.RoughMedian = m_median;
            result.MaximumValue = -double.MaxValue;
            m_scanStatus1D = new ScanStatus1D(m_median * peakFactor, m_median, GetRoughMaximum(), numC1);
            m_scanStatus = m_scanStatus1D;

            double step = CoreUtility.ComputeStep(fromC1, toC1, numC1);
            double progressStep = 100.0 / numC1;
            m_progressPercentage = 0;

            int centerIndex = (int)((roughC1 - fromC1) / step);
            int pos = -1;
            int neg = -1;
            bool isContinuesEnding = false;
            const int belowThresholdMaximum = 10;
            for (int delta = centerIndex; pos < belowThresholdMaximum || neg < belowThresholdMaximum; --delta)
            {
                if (m_isNeedStop1D || m_isNeedStopAny)
                {
                    m_isNeedStop1D = false;
                    m_isNeedStopAny = false;
                    return null;
                }
                if (pos < belowThresholdMaximum)
                {
                    int index = delta;
                    if (index < 0 || index >= numC1)
                    {
                        pos = int.MaxValue;
                    }
                    else
                    {
                        double area_c1 = fromC1 + step * index;
                        FunctionPoint64F maximum = IterateScanC1(index, area_c1, c2, m_scanStatus1D, result);
                        double maximumValue = maximum.Value;
                        if (maximumValue > m_scanStatus1D.PeakThreshold)
                        {
                            isContinuesEnding = true;
                        }
                        else if (isContinuesEnding && maximumValue < belowThreshold)
                        {
                            ++pos;
                        }
                    }
                }
                if (neg < belowThresholdMaximum)
                {
                    int index = 2 * centerIndex - delta;
                    if (index < 0 || index >= numC1)
                    {
                        neg = int.MaxValue;
                    }
                    else
                    {
                        double area_c1 = fromC1 + step * index;
                        FunctionPoint64F maximum = IterateScanC1(index, area_c1, c2, m_scanStatus1D, result);
                        double maximumValue = maximum.Value;
                        if (maximumValue > m_scanStatus1D.PeakThreshold)
                        {
                            isContinuesEnding = true;
                        }
                        else if (isContinuesEnding && maximumValue < belowThreshold)
                        {
                            ++neg;
                        }
                    }
                }
                m_progressPercentage = Math.Min(100, (int)(progressStep * (m_scanStatus1D.ComputedFinishIndex - m_scanStatus1D.ComputedStartIndex)));
            }
            result.HasPeak = isContinuesEnding;
            return result;
        }

        /// <summary>
        /// Вычисляет медиану.
        /// </summary>
        /// <param name="fromC1">Начало области медианы.</param>
        /// <param name="toC1">Конец области медианы.</param>
        /// <param name="numC1">Количество разверток.</param>
        /// <param name="c2">Коэффициент c2.</param>
        /// <returns>Массив результатов медианы.</returns>
        public double[] ComputeMedian(double fromC1, double toC1, int numC1, double c2)
        {
            double[] result = new double[numC1];

            m_scanStatus1D = new ScanStatus1D(double.NaN, double.NaN, GetRoughMaximum(), numC1);
            m_scanStatus = m_scanStatus1D;

            double step = CoreUtility.ComputeStep(fromC1, toC1, numC1);
            double progressStep = 100.0 / numC1;
            m_progressPercentage = 0;
            double median = 0;
            for (int i = 0; i < numC1; ++i)
            {
                if (m_isNeedStop1D || m_isNeedStopAny)
                {
                    m_isNeedStop1D = false;
                    m_isNeedStopAny = false;
                    return null;
                }
                FunctionPoint64F p = Correlate(fromC1 + step * i, c2);
                double maximumValue = p.Value;
                m_scanStatus1D.Values[i] = maximumValue;
                m_scanStatus1D.ComputedStartIndex = 0;
                m_scanStatus1D.ComputedFinishIndex = i + 1;
                median += maximumValue;
                result[i] = maximumValue;
                m_progressPercentage = Math.Min(100, (int)(i * progressStep));
            }
            m_median = median / numC1;

            return result;
        }

        /// <summary>
        /// Преобразует значение x по коэффициентам c0, c1, c2.
        /// </summary>
        /// <param name="x">Значение для преобразования.</param>
        /// <param name="c0">Коэффициент c0.</param>
        /// <param name="c1">Коэффициент c1.</param>
        /// <param name="c2">Коэффициент c2.</param>
        /// <returns>Преобразованное значение.</returns>
        public double Transform(double x, double c0, double c1, double c2)
        {
            double res = c0 + c1 * x + c2 * x * x;
            return res;
        }
        
        /// <summary>
        /// Подбирает значение коэффициента c0 для заданных коэффициентов с1 и с2.
        /// </summary>
        /// <param name="dc0">Шаг сканирования</param>
        /// <param name="c1">Коэффициент c1</param>
        /// <param name="c2">Коэффициент c2</param>
        /// <returns></returns>
        public double SpecifyC0(double dc0, double c1, double c2)
        {
            double result = 0;

            if (m_deltaValue < dc0)
            {
                return Correlate(c1, c2).Coord;
            }

            // есть вероятность, что в данной области не окажется корреляционной функции
            // тогда попробуем подобрать сдвиг в широких пределах
            double maximum = double.MinValue;
            FunctionPoint64F tupleMaximumc0 = new FunctionPoint64F();
            int n = (int)(m_deltaValue / dc0) + 1;
            double step = CoreUtility.ComputeStep(0, m_deltaValue, n);

            for (int delta = -n; delta <= n; ++delta)
            {
                double deltaShift = step * delta;
                FunctionPoint64F tuple = CorrelateWithShift(deltaShift, c1, c2);
                if (maximum < tuple.Value)
                {
                    maximum = tuple.Value;
                    tupleMaximumc0 = tuple;
                }
            }

            if (maximum == double.MinValue)
            {
                // глупо, по всему диапазону не нашлось корреляции
                throw new Exception();
            }

            result = tupleMaximumc0.Coord;

            return result;
        }

        /// <summary>
        /// Возвращает текущий результат сканирования.
        /// </summary>
        /// <returns>Текущий результат сканирования.</returns>
        public ScanStatus GetCurrentScanStatus()
        {
            return m_scanStatus;
        }

        public void Stop1D()
        {
            m_isNeedStop1D = true;
        }

        public void StopAny()
        {
            m_isNeedStopAny = true;
        }

        /// <summary>
        /// Освобождает ресурсы.
        /// </summary>
        /// <param name="disposing">Был ли вызван закрывающим концом <see cref="IDisposable"/>.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                LowLevelDispose();
            }
        }

        /// <summary>
        /// Освобождает ресурсы.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
