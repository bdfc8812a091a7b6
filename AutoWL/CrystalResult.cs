/*
 * Describes one crystal's wavelength polynomial together with values derived from it. All three
 * constructors go through Init, which stores the coefficients and crystal and computes the end
 * wavelengths, their span and the pixel size once. RangeBeginLambda and RangeEndLambda instead
 * evaluate the current Coeffs on every read. After Coeffs is reassigned they follow the new
 * values, while MinLambda, MaxLambda, Length and PixelSize keep the values from construction.
 */
using System.Linq;

namespace AutoWL
{
    public class CrystalResult
    {
        /// <summary>
        /// Нормированные коэффициенты длин волн полинома.
        /// </summary>
        public double[] Coeffs
        {
            get;
            set;
        }

        /// <summary>
        /// Минимальная длина волны, соответсвующая первому пикселю.
        /// </summary>
        public double MinLambda
        {
            get;
            set;
        }

        /// <summary>
        /// Максимальное длина волны, соответсвующая последнему пикселю.
        /// </summary>
        public double MaxLambda
        {
            get;
            set;
        }

        /// <summary>
        /// Длина волны кристалла.
        /// </summary>
        public double Length
        {
            get;
            set;
        }

        /// <summary>
        /// Кристал к которому относится результат.
        /// </summary>
        public Crystal Crystal
        {
            get;
            set;
        }

        /// <summary>
        /// Размер пикселя кристалла в нанометрах.
        /// </summary>
        public double PixelSize
        {
            get;
            set;
        }

        public double RangeBeginLambda
        {
            get { return CoreUtility.Transform(0, Coeffs); }
        }

        public double RangeEndLambda
        {
            get { return CoreUtility.Transform(Crystal.GroupInfo.PixelsPerCrystal - 1, Coeffs); }
        }

        public CrystalResult(double[] coeffs, Crystal crystal)
        {
            Init(coeffs, crystal);
        }

        public CrystalResult(Spline3 spline, Crystal crystal)
        {
            // Keeps only the first Pow + 1 entries of the spline's coefficient array.
            double[] coeffs = spline.Coeffs.Take(spline.Pow + 1).ToArray();
            Init(coeffs, crystal);
        }

        public CrystalResult(CrystalResult crystalResult)
        {
            // The copy shares the same coefficient array and crystal object, and its derived
            // values are recomputed.
            Init(crystalResult.Coeffs, crystalResult.Crystal);
        }

        private void Init(double[] coeffs, Crystal crystal)
        {
            double firstPixel = 0;
            // The two evaluated pixels are 0 and PixelsPerCrystal - 1. With 1024 pixels, MinLambda
            // comes from pixel 0 and MaxLambda from pixel 1023.
            double lastPixel = firstPixel + crystal.GroupInfo.PixelsPerCrystal - 1;

            Crystal = crystal;
            Coeffs = coeffs;
            MinLambda = CoreUtility.Transform(firstPixel, coeffs);
            MaxLambda = CoreUtility.Transform(lastPixel, coeffs);
            Length = MaxLambda - MinLambda;
            PixelSize = Utility.ComputePixelSize(0, crystal.GroupInfo.PixelsPerCrystal, coeffs);
        }
    }
}
