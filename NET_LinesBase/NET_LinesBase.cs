using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using AtomNET;


namespace NET_LinesBase
{
    public delegate void UpdatePreviewFunction();

    // What the spectrum gives a line of the grid: the peak it falls in (null: none) and the colour of its
    // row (grey: outside the spectrum)
    public class TPreview
    {
        public TPeak Peak;
        public Color BackColor;
    }

    // The plug-in's settings, kept in ini/LinesBase_options.xml under the host's folder: the intensity
    // columns shown in the lines grid (ShortNames; null until chosen in the options dialog)
    public class Config
    {
        public string[] VisibleIntensities;

        private string m_sFile;

        public Config()
        {
        }

        public Config(string sExePath)
        {
            m_sFile = Path.Combine(Path.Combine(sExePath, "ini"), "LinesBase_options.xml");
            if (!File.Exists(m_sFile)) return;
            try
            {
                using (FileStream f = File.OpenRead(m_sFile))
                {
                    VisibleIntensities = ((Config)new XmlSerializer(typeof(Config)).Deserialize(f)).VisibleIntensities;
                }
            }
            catch (System.InvalidOperationException)
            {
                // not a settings file: the defaults stay
            }
        }

        public void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(m_sFile));
            using (FileStream f = File.Create(m_sFile))
            {
                new XmlSerializer(typeof(Config)).Serialize(f, this);
            }
        }
    }
}
