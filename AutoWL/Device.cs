/*
 * Describes an optical device with bindable properties, plus list types that hold several devices.
 * Each setter raises change notifications only when the value really changes. Groups and
 * GroupCollection both read and write the same group collection. Two derived dispersion values
 * widen the configured range for computing. Clone copies the fields directly and re-creates each
 * group, so the copy has its own group objects.
 */
namespace AutoWL
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Xml;
  using System.Xml.Serialization;
  using Privaren.ViewModels;

  /// <summary>
  /// Represents a collection of devices.
  /// </summary>
  [Serializable]
  public class DeviceCollection : List<Device>
  {
    public DeviceCollection()
      : base() { }
  }

  [Serializable]
  public class FunctionDeviceCollection : List<FunctionDevice>
  {
    public FunctionDeviceCollection()
      : base() { }
  }

#pragma warning disable 1591
  /// <summary>
  /// Represents one type optic device information, spectrum data are captured with.
  /// </summary>
  [Serializable]
  public class Device : ViewModelBase, ICloneable
  {
    #region Fields

    string _name;
    double _pixelSize;
    double _minWavelength;
    double _maxWavelength;
    double _minBackwardLinearDispersion;
    double _maxBackwardLinearDispersion;

    /// <summary>
    /// Shared store behind both Groups and GroupCollection; it can be set to null, and then Groups
    /// returns null as well.
    /// </summary>
    CrystalGroupCollectionInfo _groups = new CrystalGroupCollectionInfo();

    #endregion


    #region Properties - Public

    /// <summary>
    /// The three flags below are left out of XML and are not copied by Clone, so a clone has them
    /// all false.
    /// </summary>
    [XmlIgnore]
    public bool IsStandard { get; set; }

    [XmlIgnore]
    public bool CanEditDevice { get; set; }

    [XmlIgnore]
    public bool CanEditGroups { get; set; }


    [XmlElement("Name")]
    public string Name
    {
      get { return _name; }
      set
      {
        if (string.IsNullOrEmpty(value))
        {
          // Null or empty names become "[empty]", so Name is never empty after a set; this also
          // happens before the change check.
          value = "[empty]";
        }

        if (_name != value)
        {
          _name = value;
          OnPropertyChanged("Name");
        }
      }
    }


    [XmlElement("PixelSize")]
    public double PixelSize
    {
      get { return _pixelSize; }
      set
      {
        if (_pixelSize != value)
        {
          _pixelSize = value;
          OnPropertyChanged("PixelSize");
          OnPropertyChanged("PixelSizeInMicrometers");
        }
      }
    }


    [XmlIgnore]
    public double PixelSizeInMicrometers
    {
      get
      {
        // Scale factor of 1000: the default PixelSize 12500 reads here as 12.5, and setting 12.5
        // stores 12500.
        return ((this.PixelSize / 1000));
      }
      set
      {
        this.PixelSize = value * 1000;
      }
    }


    [XmlElement("MinWavelength")]
    public double MinWavelength
    {
      get { return _minWavelength; }
      set
      {
        if (_minWavelength != value)
        {
          _minWavelength = value;
          OnPropertyChanged("MinWavelength");
        }
      }
    }


    [XmlElement("MaxWavelength")]
    public double MaxWavelength
    {
      get { return _maxWavelength; }
      set
      {
        if (_maxWavelength != value)
        {
          _maxWavelength = value;
          OnPropertyChanged("MaxWavelength");
        } // if
      }
    }


    [XmlElement("MinBackwardLinearDispersion")]
    public double MinBackwardLinearDispersion
    {
      get { return _minBackwardLinearDispersion; }
      set
      {
        if (_minBackwardLinearDispersion != value)
        {
          _minBackwardLinearDispersion = value;
          OnPropertyChanged("MinBackwardLinearDispersion");
          OnPropertyChanged("MinBackwardLinearDispersion4Computing");
        }
      }
    }


    [XmlIgnore]
    public double MinBackwardLinearDispersion4Computing
    {
      // Widens the lower limit by 20 percent; the default 0.3e-6 gives 0.24e-6 for computing.
      get { return 0.8 * _minBackwardLinearDispersion; }
    }


    [XmlElement("MaxBackwardLinearDispersion")]
    public double MaxBackwardLinearDispersion
    {
      get { return _maxBackwardLinearDispersion; }
      set
      {
        if (_maxBackwardLinearDispersion != value)
        {
          _maxBackwardLinearDispersion = value;
          OnPropertyChanged("MaxBackwardLinearDispersion");
          OnPropertyChanged("MaxBackwardLinearDispersion4Computing");
        }
      }
    }


    [XmlIgnore]
    public double MaxBackwardLinearDispersion4Computing
    {
      // Widens the upper limit by 20 percent; the default 0.6e-6 gives 0.72e-6, so the computing
      // range is 0.24e-6 to 0.72e-6.
      get { return 1.2 * _maxBackwardLinearDispersion; }
    }


    public CrystalGroupInfo[] Groups
    {
      get
      {
        if (_groups == null)
        {
          return null;
        }
        else
        {
          // Returns a new array on each read, so changing the array does not change the device,
          // though the group objects in it are the same ones.
          return _groups.ToArray();
        }
      }
      set
      {
        if (value == null)
        {
          _groups = null;
        }
        else
        {
          // Refills the existing collection instead of replacing it, so anyone holding
          // GroupCollection sees the new groups; notifications are raised even when nothing
          // changed.
          if (_groups == null) _groups = new CrystalGroupCollectionInfo();
          _groups.Clear();

          foreach (CrystalGroupInfo g in value)
          {
            _groups.Add(g);
          }
        }

        OnPropertyChanged("Groups");
        OnPropertyChanged("GroupCollection");
      }
    }


    [XmlIgnore]
    public CrystalGroupCollectionInfo GroupCollection
    {
      get { return _groups; }
      set
      {
        if (_groups != value)
        {
          _groups = value;
          OnPropertyChanged("Groups");
          OnPropertyChanged("GroupCollection");
        }
      }
    }

    #endregion

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="Device"/> class.
    /// </summary>
    public Device()
      : base()
    {
      this.Name = "noname";
      this.MinWavelength = 150;
      this.MaxWavelength = 990;
      this.PixelSize = 12500;
      this.MinBackwardLinearDispersion = 0.3e-6;
      this.MaxBackwardLinearDispersion = 0.6e-6;
      this.Groups = new[] { new CrystalGroupInfo() };
      // Replaces the collection that was just filled above with a new one, so the default device
      // ends with one default group.
      this.GroupCollection = new CrystalGroupCollectionInfo() { new CrystalGroupInfo() };
    }

    #endregion


    #region Methods - Public

    public double ComputeRoughPixelsSize()
    {
      // Pixel size times the mean of the two dispersion limits; the defaults give 12500 * 0.45e-6
      // = 0.005625.
      return _pixelSize * (_minBackwardLinearDispersion + _maxBackwardLinearDispersion) / 2.0;
    }


    /// <summary>
    /// Computes the total number of crystals in all groups of the device.
    /// </summary>
    /// <returns>Computed number.</returns>
    public int ComputeNumberOfCrystals()
    {
      int number = 0;

      // Groups must not be null here, because a foreach over null throws; with no groups the
      // result is 0.
      foreach (CrystalGroupInfo crystalGroup in this.Groups)
      {
        number += crystalGroup.CrystalsLength;
      } // foreach

      return number;
    }


    /// <summary>
    /// Creates default device settings.
    /// </summary>
    public static Device CreateDefault()
    {
      Device device = new Device();

      return device;
    }
    #endregion

    #region Methods - Protected

    protected void CopyInfoTo(Device other)
    {
      // Writes the backing fields directly, so the target raises no notifications and the
      // "[empty]" substitution for Name is skipped.
      other._name = this._name;
      other._pixelSize = this._pixelSize;
      other._minWavelength = this._minWavelength;
      other._maxWavelength = this._maxWavelength;
      other._minBackwardLinearDispersion = this._minBackwardLinearDispersion;
      other._maxBackwardLinearDispersion = this._maxBackwardLinearDispersion;
    }


    protected void CopyGroupsTo(Device other)
    {
      if (_groups == null)
      {
        other._groups = null;
      }
      else
      {
        // The array clone is shallow; each group is then passed through ToStringXml and
        // FromStringXml, and the returned objects, not the originals, go into a fresh collection.
        CrystalGroupInfo[] groups = (CrystalGroupInfo[])this._groups.ToArray().Clone();
        other._groups = new CrystalGroupCollectionInfo();
        foreach (CrystalGroupInfo g in groups)
        {
          other._groups.Add(SerializationUtility.FromStringXml<CrystalGroupInfo>(SerializationUtility.ToStringXml(g)));
        }
      }
    }


    public Device Clone()
    {
      // The constructor defaults are overwritten by the two copy steps; FunctionDevice builds its
      // own clone and also copies Function.
      Device clone = new Device();
      this.CopyInfoTo(clone);
      this.CopyGroupsTo(clone);
      return clone;
    }
    #endregion


    #region Interface implementations

    object ICloneable.Clone()
    {
      // Sends the untyped ICloneable call to the typed Clone, so both return the same kind of
      // copy.
      return this.Clone();
    }
    #endregion
  }
#pragma warning restore 1591
}
