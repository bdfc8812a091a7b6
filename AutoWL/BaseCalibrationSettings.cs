/*
 * Holds the calibration options that every settings subclass shares: a peak filtering settings
 * object, a crystal sector count and a cap on peaks per sector.
 */
namespace AutoWL
{
    public abstract class BaseCalibrationSettings
    {
        private PeakFilteringSettings _peakFilteringSettings;
        public PeakFilteringSettings PeakFilteringSettings { get { return _peakFilteringSettings; } set { _peakFilteringSettings = value; } }

        private int _crystalSectorsNumber;
        public int CrystalSectorsNumber { get { return _crystalSectorsNumber; } set { _crystalSectorsNumber = value; } }

        private int _maxPeaksPerSector;
        public int MaxPeaksPerSector { get { return _maxPeaksPerSector; } set { _maxPeaksPerSector = value; } }

        /// <summary>
        /// These defaults are set before any subclass constructor body runs, so a subclass may
        /// overwrite them.
        /// </summary>
        public BaseCalibrationSettings()
        {
            PeakFilteringSettings = new PeakFilteringSettings();
            CrystalSectorsNumber = 10;
            MaxPeaksPerSector = 5;
        }
    }
}
