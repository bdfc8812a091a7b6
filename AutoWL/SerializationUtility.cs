/*
 * Reads and writes objects as XML files, strings or streams with XmlSerializer. File writes first
 * serialize to a string and then encode it with the chosen encoding, UTF-8 by default. File reads
 * decode the whole file and parse the resulting string. The Unthrow variants wrap the file calls
 * for the UI: errors are shown in a message box with the file name and swallowed, and loading
 * falls back to the supplied default.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace AutoWL
{
    public static class SerializationUtility
    {
        static SerializationUtility()
        {
            DefaultEncoding = Encoding.UTF8;
        }

        public static void ToFileXmlUnthrowGui<T>(string fileName, T value, string errorMessage)
        {
            try
            {
                SerializationUtility.ToFileXml<T>(fileName, value);
            }
            catch (Exception ex)
            {
                MessageBoxUtility.ShowError(ex, errorMessage + "\n" + fileName);
            }
        }

        public static T FromFileXmlUnthrowGui<T>(string fileName, T defaultValue, string errorMessage)
        {
            T result = default(T);

            // A missing file is not an error: the default is returned without showing any message.
            if (!File.Exists(fileName))
            {
                result = defaultValue;
            }
            else
            {
                try
                {
                    result = SerializationUtility.FromFileXml<T>(fileName);
                }
                catch (Exception ex)
                {
                    MessageBoxUtility.ShowError(ex, errorMessage + "\n" + fileName);
                    result = defaultValue;
                }
            }

            return result;
        }

        public static void ToFileXml<T>(string fileName, T value, Encoding encoding)
        {
            // The value is serialized before FileMode.Create truncates an existing file, so a value
            // that cannot be written leaves the file as it was.
            string str = SerializationUtility.ToStringXml<T>(value);
            byte[] data = encoding.GetBytes(str);
            using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                stream.Write(data, 0, data.Length);
            }
        }

        public static void ToFileXml<T>(string fileName, T value)
        {
            SerializationUtility.ToFileXml<T>(fileName, value, SerializationUtility.DefaultEncoding);
        }

        public static string ToStringXml<T>(T value)
        {
            // The serializer is built from the runtime type of value. A null value therefore
            // throws NullReferenceException, and a derived object is written with its own type's
            // root element.
            XmlSerializer serializer = new XmlSerializer(value.GetType());
            StringWriter writer = new StringWriter();
            serializer.Serialize(writer, value);
            return writer.ToString();
        }

        public static void ToStreamXml<T>(Stream stream, T value)
        {
            XmlSerializer serializer = new XmlSerializer(value.GetType());
            serializer.Serialize(stream, value);
        }

        public static T FromFileXml<T>(string fileName, Encoding encoding)
        {
            // FileShare.ReadWrite lets the file be read while another process still has it open
            // for writing.
            FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            byte[] data = new byte[stream.Length];
            stream.Read(data, 0, data.Length);
            stream.Close();
            return SerializationUtility.FromStringXml<T>(encoding.GetString(data));
        }

        public static T FromFileXml<T>(string fileName)
        {
            T result = SerializationUtility.FromFileXml<T>(fileName, SerializationUtility.DefaultEncoding);
            return result;
        }

        public static T FromStringXml<T>(string str)
        {
            // Reading uses typeof(T), unlike writing, so the XML root must match T itself.
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            StringReader reader = new StringReader(str);
            T res = (T)serializer.Deserialize(reader);
            return res;
        }

        public static T FromStreamXml<T>(Stream stream)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            T res = (T)serializer.Deserialize(stream);
            return res;
        }

        private static readonly Encoding DefaultEncoding;
    }
}
