/*
 * Writes and reads the whole Configuration as XML. Save replaces any existing file at the path. On
 * load, errors from the file or the XML are passed to the caller.
 */
using System.IO;
using System.Xml.Serialization;

namespace checkCIF_DFT
{
    static class ConfigurationSerializer
    {
        public static void SaveConfig(string path, Configuration config)
        {
            var xmlSerializer = new XmlSerializer(typeof(Configuration));

            using (TextWriter textWriter = new StreamWriter(path))
            {
                xmlSerializer.Serialize(textWriter, config);
            }
        }

        /// <summary>
        /// Elements missing from the file keep the defaults set in the Configuration constructors.
        /// </summary>
        public static Configuration LoadConfig(string path)
        {
            var xmlSerializer = new XmlSerializer(typeof(Configuration));

            using (TextReader textReader = new StreamReader(path))
            {
                return (Configuration)xmlSerializer.Deserialize(textReader);
            }
        }
    }
}
