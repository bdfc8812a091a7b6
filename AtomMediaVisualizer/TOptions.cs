/*
 * Holds the list colors and font and stores them in an XML file. SaveOptions deletes any existing
 * file and writes a root element holding Version, a Colors group of eight ARGB integers and a Font
 * group with family name, size and style. LoadOptions reads the same paths back into the fields,
 * so both methods must agree on the element names.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;

namespace AtomMediaVisualizer
{
   public class TOptions
   {
      public Color m_ColorBackClear;
      public Color m_ColorForeClear;
      public Color m_ColorBackPartly;
      public Color m_ColorForePartly;
      public Color m_ColorBackFinished;
      public Color m_ColorForeFinished;
      public Color m_ColorBackSelected;
      public Color m_ColorForeSelected;
      /// <summary>
      /// Only the family name, size and style are stored; the loaded font is built with the
      /// constructor's default unit of points and default character set.
      /// </summary>
      public Font m_Font;

      public void SaveOptions(String filename)
      {
         XmlTextWriter OutputXml = null;

         // Remove the old file
         System.IO.File.Delete(filename);

         try
         {
            // Create new writer
            OutputXml = new XmlTextWriter(filename, System.Text.Encoding.UTF8);
            OutputXml.Formatting = Formatting.Indented;

            // Save the document into the XML file
            OutputXml.WriteStartDocument();

            OutputXml.WriteStartElement("root");
            {
               OutputXml.WriteElementString(
                  "Version",
                  Convert.ToString(2));

               OutputXml.WriteStartElement("Colors");
               {
                  // ToArgb packs alpha, red, green and blue into one signed int, so opaque red
                  // 0xFFFF0000 is written as the text -65536.
                  OutputXml.WriteElementString(
                     "BackClear",
                     Convert.ToString(m_ColorBackClear.ToArgb()));
                  OutputXml.WriteElementString(
                    "ForeClear",
                     Convert.ToString(m_ColorForeClear.ToArgb()));

                  OutputXml.WriteElementString(
                     "BackPartly",
                     Convert.ToString(m_ColorBackPartly.ToArgb()));
                  OutputXml.WriteElementString(
                     "ForePartly",
                     Convert.ToString(m_ColorForePartly.ToArgb()));

                  OutputXml.WriteElementString(
                     "BackFinished",
                     Convert.ToString(m_ColorBackFinished.ToArgb()));
                  OutputXml.WriteElementString(
                     "ForeFinished",
                     Convert.ToString(m_ColorForeFinished.ToArgb()));

                  OutputXml.WriteElementString(
                     "BackSelected",
                     Convert.ToString(m_ColorBackSelected.ToArgb()));
                  OutputXml.WriteElementString(
                     "ForeSelected",
                     Convert.ToString(m_ColorForeSelected.ToArgb()));
               }
               OutputXml.WriteEndElement();

               OutputXml.WriteStartElement("Font");
               {
                  OutputXml.WriteElementString(
                     "name",
                     m_Font.FontFamily.Name);
                  // Convert.ToString uses the current culture, so 9.75 may be written as 9,75;
                  // LoadOptions parses with the current culture too, so the value reads back under
                  // the culture that wrote it.
                  OutputXml.WriteElementString(
                     "size",
                     Convert.ToString(m_Font.Size));
                  // Style is stored as its flag value: Bold (1) combined with Italic (2) is
                  // written as 3.
                  OutputXml.WriteElementString(
                     "style",
                     Convert.ToString((int)m_Font.Style));
               }
               OutputXml.WriteEndElement();
            }
            OutputXml.WriteEndElement();

            OutputXml.WriteEndDocument();

            // Close out the document
            OutputXml.Close();
         }
         catch(Exception exc)
         {
            if (OutputXml != null)
               OutputXml.Close();
         }
      }

      public void LoadOptions(String filename)
      {
         try
         {
            // Load and parse the file
            XmlElement RootElement = null;

            // Store the root of the document
            RootElement = null;

            // Create the main XML document
            XmlDocument XMLDocument = new XmlDocument();
            // With no resolver, loading does not fetch any external DTD or entity that the file
            // refers to.
            XMLDocument.XmlResolver = null;

            // Load the file into the document
            XMLDocument.Load(filename);

            // Save the root element
            RootElement = XMLDocument.DocumentElement;

            {
               // Paths are relative to the root element, matching the layout SaveOptions writes. A
               // missing element makes SelectSingleNode return null and ends the load there, so
               // fields assigned before it keep their new values and the rest keep their old ones.
               m_ColorBackClear = Color.FromArgb(
                  Convert.ToInt32(RootElement.SelectSingleNode("Colors/BackClear").InnerText));
               // FromArgb yields an unnamed color, so a saved Color.Red reloads with the same ARGB
               // value but does not compare equal to Color.Red with ==.
               m_ColorForeClear = Color.FromArgb(
                  Convert.ToInt32(RootElement.SelectSingleNode("Colors/ForeClear").InnerText));
               m_ColorBackPartly = Color.FromArgb(
                  Convert.ToInt32(RootElement.SelectSingleNode("Colors/BackPartly").InnerText));
               m_ColorForePartly = Color.FromArgb(
                  Convert.ToInt32(RootElement.SelectSingleNode("Colors/ForePartly").InnerText));
               m_ColorBackFinished = Color.FromArgb(
                  Convert.ToInt32(RootElement.SelectSingleNode("Colors/BackFinished").InnerText));
               m_ColorForeFinished = Color.FromArgb(
                  Convert.ToInt32(RootElement.SelectSingleNode("Colors/ForeFinished").InnerText));
               m_ColorBackSelected = Color.FromArgb(
                  Convert.ToInt32(RootElement.SelectSingleNode("Colors/BackSelected").InnerText));
               m_ColorForeSelected = Color.FromArgb(
                  Convert.ToInt32(RootElement.SelectSingleNode("Colors/ForeSelected").InnerText));
               // The size is parsed as a double and narrowed to float, matching the float
               // Font.Size that was saved; the style integer is cast back to FontStyle flags.
               m_Font = new Font(new FontFamily(RootElement.SelectSingleNode("Font/name").InnerText),

               (float)Convert.ToDouble(RootElement.SelectSingleNode("Font/size").InnerText),
                  (FontStyle)Convert.ToInt32(RootElement.SelectSingleNode("Font/style").InnerText));
            }
         }
         catch(Exception exc)
         {
         }
      }
   }
}
