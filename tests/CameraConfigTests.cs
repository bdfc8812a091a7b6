/*
 * Checks that Config survives a write to a file and a read back, and that it can be copied. A
 * config saved with SaveToFile and read with LoadFromFile must keep its name, index and decimal
 * values even when the thread culture writes decimals with a comma. A file whose version element
 * has been changed must make LoadFromFile throw and leave the target's fields as they were. Clone
 * must give an object that later changes to the source don't reach.
 */
using System.Globalization;
using System.IO;
using System.Threading;
using NET_CameraPlugin;
using Xunit;

namespace AtomSuite.Tests
{
    public class CameraConfigTests
    {
        [Fact]
        public void SaveThenLoadGivesTheSameValuesUnderACommaCulture()
        {
            // The culture belongs to the thread and stays set after the test, so it is saved here
            // and restored in the finally block; without that, later tests on this thread would
            // run under de-DE.
            CultureInfo saved = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                string file = Path.GetTempFileName();
                // 2.5 and 0.75 have fractional parts, so a value formatted with the culture would
                // be written with a comma under de-DE and could fail to read back.
                var config = new Config { m_sCameraName = "Cam", m_iCameraIndexInSameNames = 2, m_iSaveImages_Start = 2.5M, m_iSaveImages_Interval = 0.75M };
                config.SaveToFile(file);
                var loaded = new Config();
                loaded.LoadFromFile(file);
                Assert.Equal("Cam", loaded.m_sCameraName);
                Assert.Equal(2, loaded.m_iCameraIndexInSameNames);
                Assert.Equal(2.5M, loaded.m_iSaveImages_Start);
                Assert.Equal(0.75M, loaded.m_iSaveImages_Interval);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = saved;
            }
        }

        [Fact]
        public void AFileOfAnotherVersionIsRefusedWithTheFieldsUntouched()
        {
            string file = Path.GetTempFileName();
            new Config { m_sCameraName = "Cam" }.SaveToFile(file);
            // The Replace only has an effect if SaveToFile writes the version element exactly in
            // this form; otherwise no exception is thrown and the test fails.
            File.WriteAllText(file, File.ReadAllText(file).Replace("<version>0.01</version>", "<version>0.02</version>"));
            var loaded = new Config();
            Assert.ThrowsAny<System.Exception>(() => loaded.LoadFromFile(file));
            // A fresh Config has an empty name, so a name read before the version was refused
            // would show up here.
            Assert.Equal(string.Empty, loaded.m_sCameraName);
        }

        [Fact]
        public void CloneGivesASeparateCopy()
        {
            var config = new Config { m_sCameraName = "Cam", m_iCameraIndexInSameNames = 1, m_iSaveImages_Interval = 3M, m_bShowWindowWhileSaving = false };
            Config clone = config.Clone();
            // Only the source changes after cloning; a clone that shared the source's state would
            // report "Other" and 5.
            config.m_sCameraName = "Other";
            config.m_iSaveImages_Interval = 5M;

            Assert.Equal("Cam", clone.m_sCameraName);
            Assert.Equal(1, clone.m_iCameraIndexInSameNames);
            Assert.Equal(3M, clone.m_iSaveImages_Interval);
            Assert.False(clone.m_bShowWindowWhileSaving);
        }
    }
}
