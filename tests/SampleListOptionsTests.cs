using System.Drawing;
using System.IO;
using AtomMediaVisualizer;
using Xunit;

namespace AtomSuite.Tests
{
    public class SampleListOptionsTests
    {
        [Fact]
        public void SaveThenLoadGivesBackTheColoursAndTheFont()
        {
            string file = Path.GetTempFileName();
            var options = new TOptions
            {
                m_ColorBackClear = Color.White, m_ColorForeClear = Color.Black,
                m_ColorBackPartly = Color.Yellow, m_ColorForePartly = Color.Navy,
                m_ColorBackFinished = Color.LightGreen, m_ColorForeFinished = Color.DarkGreen,
                m_ColorBackSelected = Color.FromArgb(255, 10, 20, 30), m_ColorForeSelected = Color.Red,
                m_Font = new Font(FontFamily.GenericSansSerif, 9.75f, FontStyle.Bold | FontStyle.Italic),
            };
            options.SaveOptions(file);

            var loaded = new TOptions();
            loaded.LoadOptions(file);

            Assert.Equal(Color.Yellow.ToArgb(), loaded.m_ColorBackPartly.ToArgb());
            Assert.Equal(Color.DarkGreen.ToArgb(), loaded.m_ColorForeFinished.ToArgb());
            Assert.Equal(Color.FromArgb(255, 10, 20, 30).ToArgb(), loaded.m_ColorBackSelected.ToArgb());
            Assert.Equal(Color.Red.ToArgb(), loaded.m_ColorForeSelected.ToArgb());
            Assert.Equal(options.m_Font.FontFamily.Name, loaded.m_Font.FontFamily.Name);
            Assert.Equal(9.75f, loaded.m_Font.Size);
            Assert.Equal(FontStyle.Bold | FontStyle.Italic, loaded.m_Font.Style);
        }
    }
}
