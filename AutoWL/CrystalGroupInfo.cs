/*
 * Describes one group of crystals with validated settings (crystal count, pixels per crystal,
 * wavelength bounds and start crystal) that serialize to XML under their own element names. Each
 * setter checks its range and throws a plain Exception with a message when the check fails. Each
 * setter also raises PropertyChanged, for derived properties as well, so a containing
 * CrystalGroupCollectionInfo sees CrystalsLength edits. Derived values such as the widened
 * wavelength range and the 1-based start number are not serialized.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace AutoWL
{
    [Serializable]
    [TypeConverter(typeof(CrystalGroupInfoConverter))]
    public class CrystalGroupInfo: INotifyPropertyChanged
    {
        private const int MinPixelsNumber = 100;
        private const int MaxPixelsNumber = 10000;
        private const int MinLength = 1;
        private const int MaxLength = 64;

        /// <summary>
        /// Set once the matching wavelength setter has run. Until then the other setter skips its
        /// ordering check, so any first value passes, even one beyond the constructor default of
        /// the other bound.
        /// </summary>
        private bool _isMinLambdaSetted;
        private bool _isMaxLambdaSetted;

        private bool _isTwoRow;
        private int _crystalsLength;
        private int _pixelsPerCrystalNumber;
        private double _minWavelength;
        private double _maxLambda;
        private int _startCrystalIndex;
        private int _gap;
        /// <summary>
        /// Defaults are 12 crystals, 2580 pixels each, gap −100 and wavelengths 180 to 420. They
        /// bypass the setters, so neither wavelength flag is set.
        /// </summary>
        public CrystalGroupInfo()
        {
            _crystalsLength = 12;
            _pixelsPerCrystalNumber = 2580;
            _gap = -100;
            _minWavelength = 180;
            _maxLambda = 420;
        }

        public static CrystalGroupInfo CreateDefault()
        {
            return new CrystalGroupInfo();
        }

        [XmlElement("IsTwoRow")]
        public bool IsTwoRow
        {
            get
            {
                return _isTwoRow;
            }
            set
            {
                _isTwoRow = value;
            }
        }

        /// <summary>
        /// The XML element name differs from the property name, so renaming the attribute changes
        /// which element is read.
        /// </summary>
        [XmlElement("Length")]
        public int CrystalsLength
        {
            get
            {
                return _crystalsLength;
            }
            set
            {
                // The accepted range is 1 to 64 inclusive. Changing the count does not recheck
                // StartCrystalIndex against it.
                if (MinLength > value || value > MaxLength)
                {
                    string message = String.Format("Количество кристаллов должно лежать " +
                        "в диапазоне от {0} до {1}.", MinLength, MaxLength);
                    throw new Exception(message);
                }
                _crystalsLength = value;
                OnPropertyChanged(new PropertyChangedEventArgs("CrystalsLength"));
            }
        }

        [XmlElement("PixelsNumber")]
        public int PixelsPerCrystal
        {
            get
            {
                return _pixelsPerCrystalNumber;
            }
            set
            {
                // The accepted range is 100 to 10000 inclusive.
                if (MinPixelsNumber > value || value > MaxPixelsNumber)
                {
                    string message = String.Format("Количество диодов должно лежать " +
                        "в диапазоне от {0} до {1}.", MinPixelsNumber, MaxPixelsNumber);
                    throw new Exception(message);
                }
                _pixelsPerCrystalNumber = value;
                OnPropertyChanged(new PropertyChangedEventArgs("PixelsPerCrystal"));
            }
        }

        [XmlElement("MinLambda")]
        public double MinWavelength
        {
            get
            {
                return _minWavelength;
            }
            set
            {
                if (_isMaxLambdaSetted && value >= _maxLambda)
                {
                    throw new Exception("Mинимальная длина волны должна быть меньше максимальной.");
                }
                _minWavelength = value;
                _isMinLambdaSetted = true;
                OnPropertyChanged(new PropertyChangedEventArgs("MinWavelength"));
                // Raised as well because the widened value depends on this one.
                OnPropertyChanged(new PropertyChangedEventArgs("MinWavelength4Computing"));
            }
        }

        [XmlIgnore]
        public double MinWavelength4Computing
        {
            get
            {
                // Widened by 50 below the stored minimum, so 180 gives 130.
                return _minWavelength - 50;
            }
        }

        [XmlElement("MaxLambda")]
        public double MaxWavelength
        {
            get
            {
                return _maxLambda;
            }
            set
            {
                if (_isMinLambdaSetted && value <= _minWavelength)
                {
                    throw new Exception("Mаксимальная длина волны должна быть больше минимальной.");
                }
                _maxLambda = value;
                _isMaxLambdaSetted = true;
                OnPropertyChanged(new PropertyChangedEventArgs("MaxWavelength"));
                OnPropertyChanged(new PropertyChangedEventArgs("MaxWavelength4Computing"));
            }
        }

        [XmlIgnore]
        public double MaxWavelength4Computing
        {
            get
            {
                // Widened by 50 above the stored maximum, so 420 gives 470.
                return _maxLambda + 50;
            }
        }

        [XmlElement("StartCalibrationCrystal")]
        public int StartCrystalIndex
        {
            get
            {
                return _startCrystalIndex;
            }
            set
            {
                // Valid indices run from 0 to CrystalsLength − 1, checked against the count at the
                // time of the set; with the default 12 that is 0 to 11.
                if (0 > value || value >= _crystalsLength)
                {
                    throw new Exception("Индекс кристалла должен быть больше или равен 0 и меньше количества кристаллов.");
                }
                _startCrystalIndex = value;
                OnPropertyChanged(new PropertyChangedEventArgs("StartCrystalIndex"));
                OnPropertyChanged(new PropertyChangedEventArgs("StartCrystalNumber"));
            }
        }

        [XmlIgnore]
        public int StartCrystalNumber
        {
            get
            {
                return StartCrystalIndex + 1;
            }
            set
            {
                // Setting 1 stores index 0, and setting 0 fails the index check.
                StartCrystalIndex = value - 1;
            }
        }
        /// <summary>
        /// Fixed at −100 by the constructor, with no setter and no XML element.
        /// </summary>
        [XmlIgnore]
        public int Gap
        {
            get
            {
                return _gap;
            }
           
        }
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // Copied to a local so that an unsubscription between the null check and the call
            // cannot leave a null delegate.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
