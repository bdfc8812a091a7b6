/*
 * Holds the minimum spectrum peak height used when selecting peaks, which is 0.3 after
 * construction.
 */
namespace AutoWL
{
    public class PeakFilteringSettings
    {
        private double _minHeight;

        /// <summary>
        /// Мининмальная высота пика спектра, по которой будем отбирать пики. 
        /// </summary>
        public double MinHeight
        {
            get { return _minHeight; }
            set { _minHeight = value; }
        }

        public PeakFilteringSettings()
        {
            MinHeight = 0.3;
        }
    }   
}
