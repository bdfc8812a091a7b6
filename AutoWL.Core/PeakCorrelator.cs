using System;
namespace AutoWL
{
    /// <summary>
    /// Класс-кореллятор пиков.
    /// </summary>
    public class PeakCorrelator : BaseCorrelator
    {
        #region Утилиты
        /// <summary>
        /// Возвращает грубый максимум функции корелляции.
        /// </summary>
        protected override double GetRoughMaximum()
        {
            double res = m_samplePeaks.Length;
            return res;
        }

        /// <summary>
        /// Кореллирует преобразованные пики: для каждого сдвига c0 из [m_correlationRangeBegin, m_correlationRangeEnd]
        /// с шагом m_deltaValue считает пики образца, попадающие (с точностью до шага) на пик стандарта из [m_minValue, m_maxValue].
        /// Каждый пик образца учитывается в отсчёте не более одного раза.
        /// </summary>
        protected override unsafe FunctionPoint64F CorrelateTransformedPeaks(double* pSamplePeaks)
        {
            double[] standard = m_standardPeaks.Coords;
            for (int k = 0; k < m_n; ++k)
            {
                m_pCorrelationResult[k] = 0;
                m_pCorrelationResultTemp[k] = -1;
            }
            for (int i = 0; i < m_samplePeaks.Length; ++i)
            {
                double from = Math.Max(pSamplePeaks[i] + m_correlationRangeBegin - m_deltaValue / 2, m_minValue);
                int j = Array.BinarySearch(standard, 0, m_standardPeaks.Length, from);
                if (j < 0) j = ~j;
                for (; j < m_standardPeaks.Length; ++j)
                {
                    int k = (int)Math.Round((standard[j] - pSamplePeaks[i] - m_correlationRangeBegin) / m_deltaValue);
                    if (k >= m_n || standard[j] > m_maxValue) break;
                    if (k < 0 || m_pCorrelationResultTemp[k] == i) continue;
                    m_pCorrelationResultTemp[k] = i;
                    m_pCorrelationResult[k] += 1;
                }
            }
            FunctionPoint64F result = new FunctionPoint64F(m_correlationRangeBegin, m_pCorrelationResult[0]);
            for (int k = 1; k < m_n; ++k)
            {
                if (m_pCorrelationResult[k] > result.Value)
                    result = new FunctionPoint64F(m_correlationRangeBegin + k * m_deltaValue, m_pCorrelationResult[k]);
            }
            return result;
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
        public PeakCorrelator(Peaks standardPeaks, Peaks samplePeaks, double minValue, double maxValue, double deltaValue)
            : base(standardPeaks, samplePeaks, minValue, maxValue, deltaValue)
        {
        }

        /// <summary>
        /// Низкоуровневое освобождение ресурсов.
        /// </summary>
        private void LowLevelDispose()
        {
        }

        /// <summary>
        /// Освобождает ресурсы.
        /// </summary>
        /// <param name="disposing">Был ли вызван закрывающим концом <see cref="IDisposable"/>.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    LowLevelDispose();
                }
                finally
                {
                    base.Dispose(disposing);                    
                }
            }
            else
            {
                base.Dispose(disposing);
            }
        }
    }
}
