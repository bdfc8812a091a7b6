namespace AutoWL
{
    public abstract partial class BaseCorrelator
    {
        /// <summary>
        /// Кореллирует пики образца, преобразованные по коэффициентам (shift, c1, c2), с пиками стандарта.
        /// </summary>
        /// <param name="shift">Сдвиг (коэффициент c0), добавляемый к преобразованию.</param>
        /// <param name="c1">Коэффициент c1.</param>
        /// <param name="c2">Коэффициент c2.</param>
        /// <returns>Коэффициент c0 максимума корелляции и значение максимума.</returns>
        protected unsafe FunctionPoint64F CorrelateWithShift(double shift, double c1, double c2)
        {
            fixed (double* pCoords = m_samplePeaks.Coords)
            {
                CoreUtility.TransformPeaks(m_pTransformedSamplePeaks, pCoords, m_samplePeaks.Length, new Spline3(shift, c1, c2), 0.0);
            }
            FunctionPoint64F result = CorrelateTransformedPeaks(m_pTransformedSamplePeaks);
            result.Coord += shift;
            return result;
        }
    }
}
