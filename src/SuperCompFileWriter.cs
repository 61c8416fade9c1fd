/*
 * Writes a job script for a supercomputer by copying a template for the given program line by line
 * and filling in the structure name. Only QE and CASTEP have templates. Each line has <name_full>
 * replaced by the full name and <name_short> by a name cut to at most 10 characters.
 */
using System.IO;

namespace checkCIF_DFT
{
    internal class SuperCompFileWriter
    {
        /// <summary>
        /// Takes a template file, replaces certain keywords and writes the result into the output.
        /// The template file should contain placeholders like &lt;name_full&gt; and &lt;name_short&gt;, which will be replaced
        /// with the appropriate values in the output.
        /// </summary>
        public void WriteScript(StreamWriter writer, string structureFileName, ProgramUsed programUsed, SuperCompConfig config)
        {
            // The template path is resolved before anything is written, so an unsupported program
            // fails with no output.
            var templatePath = GetTemplatePath(programUsed, config);
            StreamReader reader = null;
            try
            {
                reader = new StreamReader(templatePath);
            }
            catch (System.Exception exc)
            {
                // The original exception is reduced to its message, next to the template path.
                throw new System.Exception($"Could not open supercomputer template file: {templatePath}\n{exc.Message}");
            }

            try
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    line = ReplaceName(line, structureFileName);
                    writer.WriteLine(line);
                }
            }
            finally
            {
                reader?.Close();
            }
        }
        
        
        //Private methods:
        private string GetTemplatePath(ProgramUsed programUsed, SuperCompConfig config)
        {
            switch (programUsed)
            {
                case ProgramUsed.QE:
                    return config.PathQeTempl;
                case ProgramUsed.CASTEP:
                    return config.PathCastepTempl;
                default:
                    // GULP, and any program other than QE or CASTEP, ends up here.
                    throw new System.Exception($@"No supercomputer template configured for program: {programUsed}");
            }
        }

        private string ReplaceName(string line, string structureFileName)
        {
            if (line.Contains("<name_full>"))
            {
                line = line.Replace("<name_full>", structureFileName);
            }
            if (line.Contains("<name_short>"))
            {
                line = line.Replace("<name_short>", GenerateShortName(structureFileName));
            }

            return line;
        }

        private string GenerateShortName(string structureFileName)
        {
            // Names of 10 characters or fewer are used as they are.
            if (structureFileName.Length <= 10) return structureFileName;
            
            // Longer names keep their first and last five characters; for example,
            // "structure_01_P" becomes "struc" + "_01_P" = "struc_01_P".
            return structureFileName.Substring(0, 5) + structureFileName.Substring(structureFileName.Length - 5, 5);
        }
    }
}
