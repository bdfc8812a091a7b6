/*
 * Holds the camera choice, image-saving timing and a display flag, and writes the first two groups
 * to an indented UTF-8 XML file and reads them back. Decimals go through a formatter with a fixed
 * dot separator, so a file written under one regional setting loads under another. LoadFromFile
 * checks the stored version before touching any field, then fills fields in file order. Clone
 * gives a separate copy of the settings.
 */
using System;
using System.Text;
using System.Xml;
using System.Globalization;


namespace NET_CameraPlugin
{
	/// <summary>
	/// Класс для хранения конфигурации
	/// </summary>
	public class Config
	{
        /// <summary>
        /// Written as the version element; a load succeeds only when the stored value is
        /// numerically equal, so 0.010 matches 0.01 but 0.02 is rejected.
        /// </summary>
        public static decimal FormatVersion = 0.01M ;   // Версия файла конфигурации

        // Camera parameters
        public string       m_sCameraName;
        public int          m_iCameraIndexInSameNames;

        // For saving images
        public decimal m_iSaveImages_Start;
        public decimal m_iSaveImages_Interval;

        // About plugin GUI
        public bool m_bShowWindowWhileSaving;

        protected NumberFormatInfo  m_NumberProvider;

		public Config()
        {
            m_sCameraName = System.String.Empty; m_iCameraIndexInSameNames = 0;

            m_NumberProvider = new NumberFormatInfo();
            // A dot separator, independent of the user's culture, makes 2.5 save as "2.5" rather
            // than "2,5" and parse back the same way.
            m_NumberProvider.NumberDecimalSeparator = ".";

            m_iSaveImages_Start = 0; m_iSaveImages_Interval = 1;

            m_bShowWindowWhileSaving = true;
		}

        public Config Clone()
        {
            Config result = new Config();

            // A null name is not copied, so the clone keeps String.Empty from its constructor.
            if ( m_sCameraName != null ) result.m_sCameraName = m_sCameraName;
            result.m_iCameraIndexInSameNames = m_iCameraIndexInSameNames;
            result.m_iSaveImages_Start       = m_iSaveImages_Start;
            result.m_iSaveImages_Interval    = m_iSaveImages_Interval;
            result.m_bShowWindowWhileSaving  = m_bShowWindowWhileSaving;

            return result;
        }


        /// <summary>
        /// Записать конфигурацию в файл
        /// </summary>
        /// <param name="sFilename">Имя файла конфигурации</param>
        public void SaveToFile(string sFilename)
        {
            XmlTextWriter xmlWriter = null;

			try
			{
		        // Creates or overwrites the file; a failed write closes it too, and any exception
		        // is passed on to the caller.
		        xmlWriter = new XmlTextWriter( sFilename, Encoding.UTF8 );
			    xmlWriter.Formatting = Formatting.Indented;

                // Write file header
		        xmlWriter.WriteStartDocument();
                xmlWriter.WriteStartElement( "root" );

                xmlWriter.WriteElementString( "version", DecimalToString( FormatVersion ) );

                xmlWriter.WriteStartElement( "program" );
		        xmlWriter.WriteElementString( "name", "NET_CameraPlugin" );
                xmlWriter.WriteEndElement();   // "program"

                xmlWriter.WriteStartElement( "cameras" );

                xmlWriter.WriteStartElement( "main_camera" );
                xmlWriter.WriteElementString( "name", m_sCameraName ); 
                xmlWriter.WriteElementString( "index_in_same_names", System.Convert.ToString( m_iCameraIndexInSameNames ) ); 
                xmlWriter.WriteEndElement(); // "main_camera"

                xmlWriter.WriteEndElement(); // "cameras"

                xmlWriter.WriteStartElement( "save_images" );
                xmlWriter.WriteElementString( "start", DecimalToString( m_iSaveImages_Start ) );
                xmlWriter.WriteElementString( "interval", DecimalToString( m_iSaveImages_Interval ) );
                xmlWriter.WriteEndElement(); // "save_images"

                xmlWriter.WriteEndElement(); // "root"

				xmlWriter.Close();
			}
			catch( System.Exception e )
			{ if( xmlWriter != null ) xmlWriter.Close(); throw e; }

        }

        /// <summary>
        /// Прочитать конфигурацию из файла
        /// </summary>
        /// <param name="sFilename">Имя файла конфигурации</param>
		public void LoadFromFile( string sFilename )
		{
            XmlDocument xmlDoc = null;
            XmlElement  xmlRoot = null;
            XmlNode     xmlNode = null;

            string sTemp;

            try
            {
            xmlDoc = new XmlDocument();
            // With no resolver, external DTDs or entities named in the file are not fetched while
            // loading.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load( sFilename );

            xmlRoot = xmlDoc.DocumentElement;
            sTemp = xmlRoot.SelectSingleNode("version").InnerText;

            // Checked before any field is assigned, so an unsupported version throws with all
            // fields untouched.
            if ( StringToDecimal( sTemp ) != FormatVersion )
                throw new Exception( "Файл конфигурации имеет неподдерживаемую версию: "  + sTemp );

            m_sCameraName             = xmlRoot.SelectSingleNode("cameras/main_camera/name" ).InnerText;
            // If this or any later element is missing, SelectSingleNode yields null and the access
            // throws, but the camera name above has already been replaced.
            m_iCameraIndexInSameNames = System.Convert.ToInt32( xmlRoot.SelectSingleNode("cameras/main_camera/index_in_same_names" ).InnerText );

            // Start and interval are looked up relative to save_images. m_bShowWindowWhileSaving
            // is never written or read by this format, so a load keeps its current value.
            xmlNode = xmlRoot.SelectSingleNode("save_images" );
            m_iSaveImages_Start   = StringToDecimal( xmlNode.SelectSingleNode("start" ).InnerText );
            m_iSaveImages_Interval = StringToDecimal( xmlNode.SelectSingleNode("interval" ).InnerText );
            }
            catch( System.Exception e )
            { throw e; }

        }

        #region Some utilits for work with variales of diferent types

        protected string DecimalToString( decimal d )
        {
            string result = System.Convert.ToString( d, m_NumberProvider );
            return result;
        }

        protected decimal StringToDecimal( string s )
        {
            decimal result;
            // Parses with the same provider, so "1.25" from SaveToFile comes back as 1.25M;
            // non-numeric text throws FormatException.
            result = System.Convert.ToDecimal( s, m_NumberProvider );
            return result;
        }

        #endregion
    }
}
