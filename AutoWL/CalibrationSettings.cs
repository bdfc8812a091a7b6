/*
 * Defines the full set of calibration tuning values, with defaults, in a form that XmlSerializer
 * can read and write. It extends the shared base options with pixel deltas, the correlation
 * method, wavelength steps, limits on peaks and standard lines, and the parameters for the first
 * and later C1/C2 iterations. The constructor sets every default after the base constructor has
 * run. The one non-primitive value, a TimeSpan, is serialized through a string property so that it
 * round-trips as an XML duration.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace AutoWL
{
    public class CalibrationSettings : BaseCalibrationSettings
    {
        /// <summary>
        /// Each property is a plain getter and setter over its backing field with no range checks,
        /// so any value that is assigned or deserialized is kept as it is.
        /// </summary>
        private double _minDeltaPixelsPre; public double MinDeltaPixelsPre { get { return _minDeltaPixelsPre; } set { _minDeltaPixelsPre = value; } }
        private double _minDeltaPixelsPost; public double MinDeltaPixelsPost { get { return _minDeltaPixelsPost; } set { _minDeltaPixelsPost = value; } }
        private CorrelationMethod _correlationMethod; public CorrelationMethod CorrelationMethod { get { return _correlationMethod; } set { _correlationMethod = value; } }
        private double _deltaLambda; public double DeltaLambda { get { return _deltaLambda; } set { _deltaLambda = value; } }
        /// <summary>
        /// XmlSerializer skips this TimeSpan, and the string property below carries the same field
        /// instead.
        /// </summary>
        private TimeSpan _iterationValidPeriod; [XmlIgnore] public TimeSpan IterationValidPeriod { get { return _iterationValidPeriod; } set { _iterationValidPeriod = value; } }
        /// <summary>
        /// XmlConvert writes the field as an XML duration, so 30 minutes becomes "PT30M", and
        /// parses it back on set. Both properties share one field, so setting either changes the
        /// other. A string that is not a valid duration makes the setter throw and leaves the field
        /// unchanged.
        /// </summary>
        [XmlElement("IterationValidPeriod")] public string IterationValidPeriodString { get { return XmlConvert.ToString(_iterationValidPeriod); } set { _iterationValidPeriod = XmlConvert.ToTimeSpan(value); } }
        private int _minPeaksNumberPerCrystal; public int MinPeaksNumberPerCrystal { get { return _minPeaksNumberPerCrystal; } set { _minPeaksNumberPerCrystal = value; } }
        private int _standardLinesMaxNumberPerSector; public int StandardLinesMaxNumberPerSector { get { return _standardLinesMaxNumberPerSector; } set { _standardLinesMaxNumberPerSector = value; } }
        private double _standardLinesSectorLengthWL; public double StandardLinesSectorLengthWL { get { return _standardLinesSectorLengthWL; } set { _standardLinesSectorLengthWL = value; } }
        private double _first1DIterationPeakFactor; public double First1DIterationPeakFactor { get { return _first1DIterationPeakFactor; } set { _first1DIterationPeakFactor = value; } }
        private double _first1DIterationPrecisionC1Width; public double First1DIterationPrecisionC1Width { get { return _first1DIterationPrecisionC1Width; } set { _first1DIterationPrecisionC1Width = value; } }
        private double _first1DIterationDeltaC1; public double First1DIterationDeltaC1 { get { return _first1DIterationDeltaC1; } set { _first1DIterationDeltaC1 = value; } }
        private double _first1DIterationRoughC2; public double First1DIterationRoughC2 { get { return _first1DIterationRoughC2; } set { _first1DIterationRoughC2 = value; } }
        private double _first1DIterationHalfWidthC2; public double First1DIterationHalfWidthC2 { get { return _first1DIterationHalfWidthC2; } set { _first1DIterationHalfWidthC2 = value; } }
        private int _first1DIterationHalfCountC2; public int First1DIterationHalfCountC2 { get { return _first1DIterationHalfCountC2; } set { _first1DIterationHalfCountC2 = value; } }
        private int _iterationC1NumPow2; public int IterationC1NumPow2 { get { return _iterationC1NumPow2; } set { _iterationC1NumPow2 = value; } }
        private double _iterationC1Width; public double IterationC1Width { get { return _iterationC1Width; } set { _iterationC1Width = value; } }
        private int _iterationC2NumPow2; public int IterationC2NumPow2 { get { return _iterationC2NumPow2; } set { _iterationC2NumPow2 = value; } }
        private double _iterationC2Width; public double IterationC2Width { get { return _iterationC2Width; } set { _iterationC2Width = value; } }
        private double _c0SpecificationDeltaLambda; public double C0SpecificationDeltaLambda { get { return _c0SpecificationDeltaLambda; } set { _c0SpecificationDeltaLambda = value; } }

        /// <summary>
        /// The base constructor runs first, then these lines replace its sector count, peak cap and
        /// filtering object with this class's defaults.
        /// </summary>
        public CalibrationSettings()
        {
            CrystalSectorsNumber = 10;
            MaxPeaksPerSector = 5;
            // A new filtering object is created here rather than modifying the base one, and only
            // MinHeight is changed from that type's own defaults.
            PeakFilteringSettings = new PeakFilteringSettings() { MinHeight = 0.3 };
            MinDeltaPixelsPre = 0;
            MinDeltaPixelsPre = 0;
            CorrelationMethod = AutoWL.CorrelationMethod.Peaks;
            DeltaLambda = 0.001;
            // This goes through the string setter, so the default period is parsed from duration
            // text: 30 minutes.
            IterationValidPeriodString = "PT0H30M";
            MinPeaksNumberPerCrystal = 10;
            StandardLinesMaxNumberPerSector = 80;
            StandardLinesSectorLengthWL = 10;
            First1DIterationPeakFactor = 1.8;
            First1DIterationPrecisionC1Width = 0.001;
            First1DIterationDeltaC1 = 0.000006;
            First1DIterationRoughC2 = 0;
            First1DIterationHalfWidthC2 = 0.00000003;
            First1DIterationHalfCountC2 = 10;
            IterationC1NumPow2 = 6;
            IterationC1Width = 0.00005;
            IterationC2NumPow2 = 6;
            IterationC2Width = 0.00000003;
            C0SpecificationDeltaLambda = 0.0008;
        }
    }
}
