/*
 * Holds fixed tuning values for a peak search: integer increments, point counts and thresholds,
 * plus shared SymmetricCountedRange instances that set the center, half-width and point count of
 * the shift and scale searches.
 */
namespace AutoWL
{
    internal static class IspCalibrationSettings
    {
        public const int Pow = 5;
        public const double GapPixels = -500.0;
        public const double SearchPeakMinSnr = 8.0;
        public const double SearchPeakMaxWidthScale = 0.03;

        public const int SearchRoughIncrement = 1;
        public const int SearchPrecisionIncrement = 5;
        public const int Search2DIncrement = 1;
        public const int CNIncrement = 2;
        public const int CNNumPoints = 400;

        //搜索peak的方法
        //平移
        public static readonly SymmetricCountedRange SearchPeakShiftRange = new SymmetricCountedRange(0.0, 500.0, 11);
        //拉伸
        public static readonly SymmetricCountedRange SearchPeakScaleRoughRange = new SymmetricCountedRange(1.0, 0.15, 2000);
        //拉伸精搜
        public static readonly SymmetricCountedRange SearchPeakScalePrecisionRange = new SymmetricCountedRange(1.0, 0.03, 400);
        //2D搜索
        public static readonly SymmetricCountedRange Search2DShiftRange = new SymmetricCountedRange(0.0, 200, 50);
        /// <summary>
        /// These ranges are shared static instances, and Move changes a range in place, so shifting
        /// one affects every user of it unless the caller shifts a Copy.
        /// </summary>
        public static readonly SymmetricCountedRange Search2DScaleRange = new SymmetricCountedRange(0.0, 0.0025, 100);
    }
}
