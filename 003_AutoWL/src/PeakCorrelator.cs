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
