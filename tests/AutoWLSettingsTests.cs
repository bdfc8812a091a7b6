/*
 * Tests AutoWL's settings loading, device lists, two WinForms screens and its type converters. The
 * tests read and write the real files under Pathes.Ini and delete them in finally blocks.
 * ResetConstants clears the settings that AutoWLConstants holds, so the next read goes back to
 * disk. Form tests reach private controls by field name through reflection, set them, and click
 * the OK button.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using AtomNET;
using AutoWL;
using AutoWL.Controls;
using AutoWL.Forms;
using Xunit;

namespace AtomSuite.Tests
{
    public class AutoWLSettingsTests
    {
        /// <summary>
        /// Three properties are marked for AutoTypeConverter and one is not; the converted text
        /// follows their declaration order.
        /// </summary>
        public class ConverterFixture
        {
            [AutoConverter] public int Count { get; set; }
            [AutoConverter] public double Width { get; set; }
            [AutoConverter] public string Name { get; set; }
            public int NotConverted { get; set; }
        }

        /// <summary>
        /// Only Light has a Description, so Dark shows how the converter falls back to the member
        /// name.
        /// </summary>
        public enum Shade { [Description("Светлый")] Light, Dark }

        private static CrystalGroupInfo Group(bool twoRow, int length, int pixels, double min, double max)
        {
            return new CrystalGroupInfo { IsTwoRow = twoRow, CrystalsLength = length, PixelsPerCrystal = pixels, MinWavelength = min, MaxWavelength = max };
        }

        /// <summary>
        /// Nulls the two private static fields behind the settings properties, so the next read
        /// builds them anew instead of returning a value an earlier test already read.
        /// </summary>
        private static void ResetConstants()
        {
            foreach (string name in new[] { "_calibrationSettings", "_subCalibrationSettings" })
                typeof(AutoWLConstants).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        [Fact]
        public void SettingsAreDefaultsWithoutIniFileAndFileValuesWithIt()
        {
            Directory.CreateDirectory(Pathes.Ini);
            // With no calibration settings file, every value read below is a default; the
            // sub-calibration file sets only two elements.
            File.Delete(Pathes.CalibrationSettingsFullName);
            File.WriteAllText(Pathes.SubCalibrationSettingsFullName,
                "<?xml version=\"1.0\"?><SubCalibrationSettings><MaxPeaksPerSector>7</MaxPeaksPerSector><Log>true</Log></SubCalibrationSettings>");
            try
            {
                ResetConstants();
                CalibrationSettings settings = AutoWLConstants.CalibrationSettings;
                Assert.Equal(0.001, settings.DeltaLambda);
                Assert.Equal(TimeSpan.FromMinutes(30), settings.IterationValidPeriod);
                // The default is 5 here, while the file gives the sub-settings 7.
                Assert.Equal(5, settings.MaxPeaksPerSector);

                SubCalibrationSettings sub = AutoWLConstants.SubCalibrationSettings;
                Assert.Equal(7, sub.MaxPeaksPerSector);
                Assert.True(sub.Log);
                // A second read returns the same object, with no new load.
                Assert.Same(sub, AutoWLConstants.SubCalibrationSettings);
            }
            finally
            {
                File.Delete(Pathes.SubCalibrationSettingsFullName);
                // Resets again so that later tests do not see this file's values.
                ResetConstants();
            }
        }

        [Fact]
        public void DeviceManagerSavesUserDevicesAndLoadsAllThreeLists()
        {
            Directory.CreateDirectory(Pathes.Ini);
            var device = new Device { Name = "DFS-8", PixelSize = 14000, MinWavelength = 170, MaxWavelength = 800 };
            device.Groups = new[] { Group(false, 12, 2580, 180, 420), Group(true, 4, 3648, 190, 400) };
            var function = new FunctionDevice { Name = "Echelle", Function = new Function(new[] { 1.0, 2.0 }, new[] { 3.0, 4.0 }) };
            try
            {
                DeviceManager.SaveUserDevices(new DeviceCollection { device });
                Device user = DeviceManager.LoadUserDevices().Single();
                Assert.Equal("DFS-8", user.Name);
                Assert.Equal(14000, user.PixelSize);
                Assert.Equal(800, user.MaxWavelength);
                // A two-row group is marked by (x2) in front of its own crystals-by-pixels term.
                Assert.Equal("(12 x 2580) + (x2) (4 x 3648)", Utility.GetGroupsInfo(user.Groups));
                Assert.Equal(400, user.Groups[1].MaxWavelength);
                Assert.True(!user.IsStandard && user.CanEditDevice && user.CanEditGroups);

                // a clone's groups are its own
                Device clone = user.Clone();
                clone.Groups[1].MaxWavelength = 410;
                Assert.Equal(400, user.Groups[1].MaxWavelength);

                // a value that cannot be written leaves the saved file as it was
                string saved = File.ReadAllText(Pathes.UserDevicesFullName);
                // Writing null throws, and the existing file keeps its old text.
                Assert.ThrowsAny<Exception>(() => SerializationUtility.ToFileXml<DeviceCollection>(Pathes.UserDevicesFullName, null));
                Assert.Equal(saved, File.ReadAllText(Pathes.UserDevicesFullName));

                // The user file is copied to the standard path, so the same device reads back as a
                // standard one.
                File.Copy(Pathes.UserDevicesFullName, Pathes.StandardDevicesFullName, true);
                Device standard = DeviceManager.LoadStandardDevices().Single();
                // 12 + 4 crystals over both groups.
                Assert.Equal(16, standard.ComputeNumberOfCrystals());
                Assert.True(standard.IsStandard && !standard.CanEditDevice && standard.CanEditGroups);

                SerializationUtility.ToFileXml(Pathes.StandardFunctionDevicesFullName, new FunctionDeviceCollection { function });
                FunctionDevice loaded = DeviceManager.LoadStandardFunctionDevices().Single();
                Assert.Equal(new[] { 3.0, 4.0 }, loaded.Function.Values);
                Assert.True(loaded.IsStandard && !loaded.CanEditDevice && !loaded.CanEditGroups);
            }
            finally
            {
                File.Delete(Pathes.UserDevicesFullName);
                File.Delete(Pathes.StandardDevicesFullName);
                File.Delete(Pathes.StandardFunctionDevicesFullName);
            }
        }

        private static T Control<T>(Form form, string name)
        {
            // Reads a private instance field of the form by name; a wrong name makes GetField
            // return null, and the call then throws.
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        [Fact]
        public void BadSpectrumFormReturnsTheDeviceOrOneWithTheSpectrumGroups()
        {
            // A spectrum of three lines of 512 diodes: two in group 0, one in group 1.
            var spe = new TSPE_Net();
            // Fills the spectrum through its private ReadWL: three lines of 512 diodes,
            // first-power polynomials, two lines in group 0 and one in group 1.
            typeof(TSPE_Net).GetMethod("ReadWL", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(spe, new object[] { XElement.Parse(
                "<spectrum diodes='512' pow='1'><line group='0' coeffs='200 0.01'/><line group='0' coeffs='200 0.01'/><line group='1' coeffs='300 0.01'/></spectrum>") });
            CrystalGroupInfo[] speGroups = Utility.GetSpeGroups(spe);
            var device = new Device { Name = "DFS-8" };
            // A device with only a name keeps its default groups, which do not match the spectrum.
            Assert.False(Utility.ValidateDeviceGroups(device, spe, speGroups));

            using (var form = new BadSpectrumForm(device, spe, speGroups))
            {
                form.Show();
                Assert.Equal("12 x 2580", Control<Label>(form, "_groupsInAutoLabel").Text);
                Assert.Equal("(2 + 1) x 512", Control<Label>(form, "_groupsInSpectrumLabel").Text);
                var ok = Control<Button>(form, "_okButton");
                // OK stays disabled until the continue box is checked.
                Assert.False(ok.Enabled);
                Control<CheckBox>(form, "_continueCheckBox").Checked = true;
                ok.PerformClick();
                Assert.Same(device, form.Device);

                // Choosing the spectrum's groups with a 190 to 400 range must give a new device:
                // the same name, one group per spectrum group, and that range on each.
                Control<RadioButton>(form, "_getFromSpectrumRadioButton").Checked = true;
                Control<NumericUpDown>(form, "_spectrumRangeFromNumericUpDown").Value = 190;
                Control<NumericUpDown>(form, "_spectrumRangeToNumericUpDown").Value = 400;
                ok.PerformClick();
                Device chosen = form.Device;
                Assert.NotSame(device, chosen);
                Assert.Equal("DFS-8", chosen.Name);
                Assert.Equal(new[] { 2, 1 }, chosen.Groups.Select(g => g.CrystalsLength));
                Assert.All(chosen.Groups, g => Assert.Equal(512, g.PixelsPerCrystal));
                Assert.All(chosen.Groups, g => Assert.Equal(190, g.MinWavelength));
                Assert.All(chosen.Groups, g => Assert.Equal(400, g.MaxWavelength));
                // The original device keeps its default groups after the form returns a new one.
                Assert.Equal("12 x 2580", Utility.GetGroupsInfo(device.Groups));
            }
        }

        [Fact]
        public void ChartControlSavesAPictureOfTheCurve()
        {
            string file = Path.Combine(Path.GetTempPath(), "autowl_chart_test.png");
            double[] x = Enumerable.Range(0, 50).Select(i => (double)i).ToArray();
            new ChartControl().SaveChart(file, x, x.Select(v => Math.Sin(v / 5)).ToArray(), 400, 300, "median", "c1", "max");
            using (var bmp = new Bitmap(file))
            {
                Assert.Equal(new Size(400, 300), bmp.Size);
                bool hasCurve = false;
                for (int i = 0; i < bmp.Width && !hasCurve; i++)
                    for (int j = 0; j < bmp.Height && !hasCurve; j++)
                        hasCurve = bmp.GetPixel(i, j).ToArgb() == Color.Blue.ToArgb();
                // The curve is found by an exact match with Color.Blue on some pixel.
                Assert.True(hasCurve);
            }
            // Deleted only after the Bitmap is disposed, because GDI+ keeps the image file locked
            // while the bitmap is open.
            File.Delete(file);
        }

        [Fact]
        public void CrystalGroupInfoChecksItsRanges()
        {
            var group = new CrystalGroupInfo();
            // Boundary values just outside the accepted ranges: 0 and 65 crystals, 99 and 10001
            // pixels.
            Assert.ThrowsAny<Exception>(() => group.CrystalsLength = 0);
            Assert.ThrowsAny<Exception>(() => group.CrystalsLength = 65);
            Assert.ThrowsAny<Exception>(() => group.PixelsPerCrystal = 99);
            Assert.ThrowsAny<Exception>(() => group.PixelsPerCrystal = 10001);
            group.CrystalsLength = 4;
            // With 4 crystals, the start index must stay within 0 to 3.
            Assert.ThrowsAny<Exception>(() => group.StartCrystalIndex = 4);
            Assert.ThrowsAny<Exception>(() => group.StartCrystalIndex = -1);
            group.StartCrystalNumber = 4;
            // The start number is one-based: number 4 is index 3.
            Assert.Equal(3, group.StartCrystalIndex);

            group.MinWavelength = 200;
            // A maximum equal to the minimum is rejected, and the same holds the other way round.
            Assert.ThrowsAny<Exception>(() => group.MaxWavelength = 200);
            group.MaxWavelength = 300;
            Assert.ThrowsAny<Exception>(() => group.MinWavelength = 300);

            // A stored group above the default range (180-420) reads back: each bound is checked
            // only against one already set.
            CrystalGroupInfo stored = SerializationUtility.FromStringXml<CrystalGroupInfo>(
                "<CrystalGroupInfo><MinLambda>500</MinLambda><MaxLambda>780</MaxLambda></CrystalGroupInfo>");
            Assert.Equal(500, stored.MinWavelength);
            Assert.Equal(780, stored.MaxWavelength);
        }

        [Fact]
        public void AutoTypeConverterWritesAndReadsBackTheMarkedProperties()
        {
            var converter = new AutoTypeConverter<ConverterFixture>();
            var value = new ConverterFixture { Count = 3, Width = 2.5, Name = "abc", NotConverted = 9 };
            string text = (string)converter.ConvertTo(null, CultureInfo.InvariantCulture, value, typeof(string));
            Assert.Equal("3;2.5;abc", text);

            // Numbers parse despite the spaces around them, but the string keeps its leading
            // space, as the expected " abc" shows; the unmarked property stays at its default.
            var back = (ConverterFixture)converter.ConvertFrom(null, CultureInfo.InvariantCulture, " 3 ; 2.5; abc ");
            Assert.Equal(3, back.Count);
            Assert.Equal(2.5, back.Width);
            Assert.Equal(" abc", back.Name);
            Assert.Equal(0, back.NotConverted);

            // Text of spaces only converts to null, and too few parts throw
            // ArgumentOutOfRangeException.
            Assert.Null(converter.ConvertFrom(null, CultureInfo.InvariantCulture, "  "));
            Assert.Throws<ArgumentOutOfRangeException>(() => converter.ConvertFrom(null, CultureInfo.InvariantCulture, "3"));

            // for code serialization: T's constructor, the properties left to the serializer
            Assert.True(converter.CanConvertTo(typeof(InstanceDescriptor)));
            var descriptor = (InstanceDescriptor)converter.ConvertTo(null, CultureInfo.InvariantCulture, value, typeof(InstanceDescriptor));
            // Not complete: the descriptor only calls the constructor, and the serializer must set
            // the marked properties itself.
            Assert.False(descriptor.IsComplete);
            Assert.IsType<ConverterFixture>(descriptor.Invoke());
        }

        [Fact]
        public void PropertyObservableCollectionHandsOnItemChangesUntilTheItemLeaves()
        {
            var devices = new PropertyObservableCollection<Device>();
            var device = new Device();
            int raised = 0;
            devices.ItemPropertyChanged += (s, e) => raised++;
            devices.Add(device);
            device.Name = "DFS-8";
            Assert.Equal(1, raised);

            // Clearing the collection stops forwarding, so the next change raises nothing.
            devices.Clear();
            device.Name = "DFS-13";
            Assert.Equal(1, raised);
        }

        [Fact]
        public void EnumTypeConverterUsesTheDescriptionWhereThereIsOne()
        {
            var converter = new EnumTypeConverter(typeof(Shade));
            // Conversion works in both directions: the description where there is one, the member
            // name otherwise.
            Assert.Equal("Светлый", converter.ConvertTo(null, null, Shade.Light, typeof(string)));
            Assert.Equal("Dark", converter.ConvertTo(null, null, Shade.Dark, typeof(string)));
            Assert.Equal(Shade.Light, converter.ConvertFrom(null, null, "Светлый"));
            Assert.Equal(Shade.Dark, converter.ConvertFrom(null, null, "Dark"));
        }

        [Fact]
        public void PeakCorrelatorFindsTheDispersionAndTheShiftOfASpectrum()
        {
            // Standard lines between 200 and 260 nm; the crystal sees 210 + 0.01 * pixel.
            double[] lines = Enumerable.Range(0, 40).Select(i => 200 + 1.5 * i + 0.6 * (i * Math.Sqrt(2) % 1)).ToArray();
            double[] seen = lines.Where(l => l > 210.2 && l < 235.5).ToArray();
            // Only the lines inside the crystal's range, turned into pixels by (l − 210) / 0.01,
            // plus two peaks at 77.7 and 1234.5 that match no line.
            double[] pixels = seen.Select(l => (l - 210) / 0.01).Concat(new[] { 77.7, 1234.5 }).OrderBy(p => p).ToArray();
            var standard = new Peaks(lines, lines.Select(l => 1.0).ToArray());
            var sample = new Peaks(pixels, pixels.Select(p => 1.0).ToArray());

            using (var correlator = new PeakCorrelator(standard, sample, 150, 250, 0.001))
            {
                // ScanC1 throws until ComputeMedian has run, so the two calls must come in this
                // order.
                Assert.Throws<ApplicationException>(() => correlator.ScanC1(1.8, 0.01, 0.009, 0.011, 201, 0));
                correlator.ComputeMedian(0.008, 0.012, 100, 0);
                // 201 steps of c1 from 0.009 to 0.011, each 0.00001 wide, put 0.01 at index 100.
                ScanResult1D result = correlator.ScanC1(1.8, 0.01, 0.009, 0.011, 201, 0);

                Assert.True(result.HasPeak);
                Assert.Equal(100, result.MaximumIndex);
                // Every sample peak has weight 1, so the maximum counts the seen lines matched at
                // the best c1.
                Assert.Equal(seen.Length, result.MaximumValue);
                Assert.Equal(210, result.MaximumSpline.C0, 3);
                Assert.Equal(0.01, result.MaximumSpline.C1, 9);
            }
        }
    }
}
