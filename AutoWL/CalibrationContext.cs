namespace AutoWL
{
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using System.IO;
  using AtomNET;


  /// <summary>
  /// Class contains useful collection of structures, which need to be passed for filling AtomNET.TWL_Net.
  /// </summary>
  public class CalibrationContext
  {
    /// <summary>
    /// Gets value of middle man layer, which is injected to this object in the constructor.
    /// </summary>
    public MiddleMan MiddleMan { get; private set; }


    /// <summary>
    /// Gets a value that specifies the directory path, where should be dumped all logs written during calibration.
    /// </summary>
    public string LogDirectory { get; private set; }


    /// <summary>
    /// Gets a value that specifies the copy of the spectrum's wl.
    /// </summary>
    public TWL_Net WLBackup { get; private set; }


    /// <summary>
    /// Gets a value that specifies the spectrum's wl info. If the wl info of <see cref="WLBackup"/> is not valid,
    /// the value is created from the device.
    /// </summary>
    public TWL_Net.WLInfo WLInfo { get; private set; }


    /// <summary>
    /// Gets a value that specifies the structure, which will collect main results.
    /// </summary>
    public CalibrationResult Result { get; private set; }


    /// <summary>
    /// Gets a value that specifies the structure, which will collect main results about the certain state of spectrum.
    /// </summary>
    public AwCrystalStateContextCollection States
    {
      get { return Result.CrystalContextCollection; }
    }


    /// <summary>
    /// Gets value of spectrum, with which calibration actually works.
    /// </summary>
    public Spectrum Spectrum { get; private set; }


    /// <summary>
    /// Gets a value that specifies the device spectra were captured with.
    /// </summary>
    public Device Device { get; private set; }


    /// <summary>
    /// Gets settings, which calibration mechanism should use.
    /// </summary>
    public CalibrationSettings Settings { get; private set; }


    /// <summary>
    /// Gets a collection of atomic numbers of standard vessels, which should be analyzed during calibration.
    /// </summary>
    public ReadOnlyCollection<int> Elements { get; private set; }


    /// <summary>
    /// Gets data about standard peaks of one vessel with atomic number known in advance of this field.
    /// Earlier the standard peaks data were filtered to prevent using the very close peaks.
    /// This process is implemented to reduce the computation noise.
    /// </summary>
    public ElementPeaks StandardPeaks { get; private set; }


    /// <summary>
    /// Gets spectrum peaks from the each CCD linear element - later for simplicity referred as 'crystal'.
    /// </summary>
    public Crystal[] Crystals { get; private set; }


    /// <summary>
    /// Gets spectrum peaks from the each CCD linear element, with the same meaning,
    /// as <see cref="Crystals"/> value, with the one, but significant difference, - these peaks are no filtered.
    /// </summary>
    public Crystal[] UnfilteredCrystals { get; private set; }


    /// <summary>
    /// Gets the first part of the spectrum peaks from the each weird CCD linear element, - the element which has
    /// one extra row of CCD pixels, only in two parts symmetrically opposite, but at the separate ends, of the whole element,
    /// so the element accumulates the light twice.
    /// </summary>
    public Crystal[] TwoRowCrystals1 { get; private set; }


    /// <summary>
    /// Gets the second part of the spectrum peaks from the each weird CCD linear element, - the element which has
    /// one extra row of CCD pixels, only in two parts symmetrically opposite, but at the separate ends, of the whole element,
    /// so the element accumulates the light twice.
    /// </summary>
    public Crystal[] TwoRowCrystals2 { get; private set; }


    /// <summary>
    /// The two dimensional array (jagged), which stores the global indices of spectral lines groups in the spectrogram.
    /// This data is filled in the constructor, based on the <see cref="Device.Groups"/> value.
    /// </summary>
    public int[][] GroupsIndices { get; private set; }


    /// <summary>
    /// Initializes a new instance of the <see cref="CalibrationContext"/> class.
    /// </summary>
    /// <param name="middleMan">Contains delegates of wrap methods over native C++ and other methods.</param>
    /// <param name="wlBackup">Value of the <see cref="CalibrationContext.WLBackup"/>.</param>
    /// <param name="spectrum">Value of the <see cref="CalibrationContext.Spectrum"/>.</param>
    /// <param name="device">Value of the <see cref="CalibrationContext.Device"/>.</param>
    /// <param name="settings">Value of the <see cref="CalibrationContext.Settings"/>.</param>
    /// <param name="elements">Value to initialize the <see cref="CalibrationContext.Elements"/>.</param>
    /// <param name="standardPeaks">Standard peaks, which are filtered into the <see cref="CalibrationContext.StandardPeaks"/>.</param>
    /// <param name="logDirectory">Value of the <see cref="CalibrationContext.LogDirectory"/>.</param>
    public CalibrationContext(
      MiddleMan middleMan,
      TWL_Net wlBackup,
      Spectrum spectrum,
      Device device,
      CalibrationSettings settings,
      IList<int> elements,
      ElementPeaks standardPeaks,
      string logDirectory)
    {
      this.MiddleMan = middleMan;
      this.LogDirectory = logDirectory;
      this.Spectrum = spectrum;
      this.Device = device;
      this.Settings = settings;
      this.Elements = new ReadOnlyCollection<int>(elements);

      this.StandardPeaks = Utility.FilterSortedStandardPeaks(
        standardPeaks,
        this.Settings.StandardLinesMaxNumberPerSector,
        this.Settings.StandardLinesSectorLengthWL);


      Peaks unfilteredPeaks = Utility.FindPeaks(
        middleMan,
        spectrum.Header.ID,
        spectrum.Header.ParentID,
        settings.PeakFilteringSettings);
      this.UnfilteredCrystals = Utility.GetCrystals(unfilteredPeaks, device.Groups, false);


      Crystal[] crystals;

      if (spectrum.Spe.Is2Row())
      {
        crystals = Utility.FilterCrystals(
          this.UnfilteredCrystals,
          this.Settings.MaxPeaksPerSector,
          this.Settings.CrystalSectorsNumber);

        this.Crystals = crystals;

        this.TwoRowCrystals1 = crystals;

        Peaks peaks2 = Utility.FindPeaks(
          middleMan,
          spectrum.Header.ID,
          spectrum.Header.ParentID,
          settings.PeakFilteringSettings,
          2);
        Crystal[] crystals2 = Utility.FilterCrystals(
          Utility.GetCrystals(peaks2, device.Groups, true),
          this.Settings.MaxPeaksPerSector,
          this.Settings.CrystalSectorsNumber);
        this.TwoRowCrystals2 = crystals2;
      }
      else
      {
        crystals = Utility.FilterCrystals(this.UnfilteredCrystals, this.Settings.MaxPeaksPerSector, this.Settings.CrystalSectorsNumber);
        this.Crystals = crystals;
        this.TwoRowCrystals1 = null;
        this.TwoRowCrystals2 = null;
      }

      this.WLBackup = wlBackup;
      TWL_Net.WLInfo nativeWLInfo = wlBackup.GetInfo();

      if (CalibrationResult.IsValidWLInfo(nativeWLInfo, crystals))
      {
        this.WLInfo = nativeWLInfo;
      }
      else
      {
        this.WLInfo = CalibrationResult.CreateWLInfo(device);
      } // if

      this.GroupsIndices = new int[this.Device.Groups.Length][];
      CrystalGroupInfo group;

      int spectrumLength = 0;
      int index = 0;

      for (int i = 0; i < this.Device.Groups.Length; i++)
      {
        group = this.Device.Groups[i];
        this.GroupsIndices[i] = new int[group.CrystalsLength];

        for (int j = 0; j < group.CrystalsLength; j++)
        {
          this.GroupsIndices[i][j] = index;
          ++index;
        }

        spectrumLength += group.CrystalsLength;
      }

      this.Result = new CalibrationResult(this);
    }


    /// <summary>
    /// Gets the group info of the crystal with the specified global index.
    /// </summary>
    /// <param name="crystalGlobalIndex">Crystal element index in common spectrum.</param>
    /// <returns>The group info, or null if there are no crystals.</returns>
    public CrystalGroupInfo GetGroupInfo(int crystalGlobalIndex)
    {
      CrystalGroupInfo result = null;

      if (this.Crystals != null)
      {
        result = this.Crystals[crystalGlobalIndex].GroupInfo;
      }
      else if (this.TwoRowCrystals1 != null)
      {
        result = this.TwoRowCrystals1[crystalGlobalIndex].GroupInfo;
      }

      return result;
    }


    /// <summary>
    /// Gets the nearest valid result before the crystal with the specified global index within its group.
    /// </summary>
    /// <param name="globalIndex">Crystal element index in common spectrum.</param>
    /// <returns>The found result, or null.</returns>
    public CrystalResult GetBeforeValidResultInGroupByGlobalIndex(int globalIndex)
    {
      CrystalResult result = null;
      Crystal crystal = this.Crystals[globalIndex];

      if (crystal.IsFirstInGroup())
      {
        result = null;
      }
      else
      {
        for (int i = crystal.GlobalIndex - 1; i >= crystal.StartCrystalIndex; i--)
        {
          if (this.Result.IsValid(i))
          {
            result = this.Result.SafetyGetResult(i);
            break;
          }
        }
      }

      return result;
    }


    /// <summary>
    /// Gets the nearest valid result after the crystal with the specified global index within its group.
    /// </summary>
    /// <param name="globalIndex">Crystal element index in common spectrum.</param>
    /// <returns>The found result, or null.</returns>
    public CrystalResult GetAfterValidResultInGroupByGlobalIndex(int globalIndex)
    {
      CrystalResult result = null;
      Crystal crystal = this.Crystals[globalIndex];

      if (crystal.IsLastInGroup())
      {
        result = null;
      }
      else
      {
        for (int i = crystal.GlobalIndex + 1; i < crystal.StartCrystalIndex + crystal.GroupInfo.CrystalsLength; i++)
        {
          if (this.Result.IsValid(i))
          {
            result = this.Result.SafetyGetResult(i);
            break;
          }
        }
      }

      return result;
    }


    /// <summary>
    /// Gets path to new journal of crystal with specified index in logs directory.
    /// </summary>
    /// <param name="globalCrystalIndex">Crystal element index in common spectrum.</param>
    /// <returns>The path to new journal or log.</returns>
    public string GetLog2DFileName(int globalCrystalIndex)
    {
      string logName = string.Format("2d_{0:D4}.jpg", globalCrystalIndex);
      string fileName = Path.Combine(this.LogDirectory, logName);
      return fileName;
    }
  }
}
