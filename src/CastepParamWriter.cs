/*
 * Copies the lines of the CASTEP input template that lie between "#.PARAM START" and "#.PARAM END"
 * into the .param writer unchanged. Marker lines and comment lines are dropped. If there is no
 * start marker, nothing is written; if there is no end marker, copying runs to the end of the
 * file.
 */
using System;
using System.IO;

namespace checkCIF_DFT
{
    internal class CastepParamWriter
    {
        public const string Extension = ".param";

        public void WriteParam(StreamWriter writer, CastepConfig config)
        {
            string pathInputTemplate = config.PathInputTemplate;
            StreamReader reader = null;
            try
            {
                reader = new StreamReader(pathInputTemplate);
            }
            catch (Exception ex)
            {
                throw new Exception("Could not open CASTEP input template file: " + pathInputTemplate + "\n" + ex.Message);
            }

            try
            {
                string lineCurrent;
                bool capturing = false;

                while ((lineCurrent = reader.ReadLine()) != null)
                {
                    if (lineCurrent.Contains("#.PARAM START"))
                    {
                        capturing = true;
                        continue;
                    }

                    if (!capturing)
                        continue;

                    // Tested before the comment filter, so an end marker that starts with '#'
                    // still stops copying; the return passes through finally, which closes the
                    // reader.
                    if (lineCurrent.Contains("#.PARAM END"))
                        return;

                    if (lineCurrent.Trim().StartsWith("#"))
                        continue;

                    writer.WriteLine(lineCurrent);
                }
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }
    }
}
