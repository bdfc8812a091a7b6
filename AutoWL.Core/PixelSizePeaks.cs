namespace AutoWL
{
    /// <summary>
    /// Класс, отвечающий за чтение пиков с дополнительной информацией по размерам пикселей
    /// </summary>
    public class PixelSizePeaks : Peaks
    {
        public double[] PixelSizes;

        public PixelSizePeaks(double[] coords, double[] values, double[] pixelSizes)
            : base(coords, values)
        {
            this.PixelSizes = pixelSizes;
        }

        public PixelSizePeaks(int length)
            : base(length)
        {
            PixelSizes = new double[length];
        }
    }
}
