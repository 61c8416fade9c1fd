using System;
using System.Collections.Generic;
using System.DoubleNumerics;
using System.IO;

namespace checkCIF_DFT
{
    /// <summary>
    /// Writes the structure as given, with its own cell, space group and atoms. No
    /// centered-to-primitive transform or symmetrization is applied here.
    /// </summary>
    internal class GulpInputWriter
    {
        //Public constants:
        public const string Extension = ".gin";


        //Public methods:
        /// <summary>
        /// Writes GULP input file using a template file. This method preserves all content of the template file, except for the
        /// lines specified by the gulpTemplateKeywords constants. This enables users to freely modify the input file without
        /// recompiling the source program.
        /// </summary>
        /// <param name="writer">Text writer for the input file which will be written.</param>
        /// <param name="structure">Structure whose cell, space group and atoms are written.</param>
        /// <param name="config">GULP configuration holding the input template path.</param>
        /// <param name="fileNameNoExt">File name without extension, used in place of the output file name keyword.</param>
        public void WriteInput(StreamWriter writer, StructureD structure, GulpConfig config, string fileNameNoExt)
        {
            // Only opening the template is wrapped with its path; read errors propagate unchanged.
            var templatePath = config.PathInputTemplate;
            StreamReader reader = null;
            try
            {
                reader = new StreamReader(templatePath);
            }
            catch (Exception exc)
            {
                throw new Exception($"Could not open GULP input template file: {templatePath}\n{exc.Message}");
            }

            try
            {
                string line;
                // Keywords are matched as case-sensitive substrings anywhere on the line, in this
                // order. Unlike the QE writer, '#' lines are copied, and keyword lines are kept
                // with the data written after them.
                while ((line = reader.ReadLine()) != null)
                {
                    //Replace special keyword lines:
                    if (line.Contains(GulpTemplateKeywords.Vectors))
                    {
                        writer.WriteLine(line);
                        WriteCellVectors(writer, structure.CellMatrix);
                    }
                    else if (line.Contains(GulpTemplateKeywords.SpaceGroup))
                    {
                        writer.WriteLine(line);
                        WriteSpaceGroup(writer, structure.SpaceGroup);
                    }
                    else if (line.Contains(GulpTemplateKeywords.Fractional))
                    {
                        writer.WriteLine(line);
                        WriteAtomicPositions(writer, structure.Atoms);
                    }
                    else if (line.Contains(GulpTemplateKeywords.OutFileNameNoExt))
                    {
                        // Only the placeholder is replaced, and the rest of the line stays.
                        writer.WriteLine(line.Replace(GulpTemplateKeywords.OutFileNameNoExt, fileNameNoExt));
                    }
                    else
                    {
                        writer.WriteLine(line);
                    }
                }
            }
            finally
            {
                reader?.Close();
            }
        }


        //Private methods:
        private void WriteCellVectors(StreamWriter writer, Matrix4x4 cellMatrix)
        {
            // Writes the rows of the cell matrix with 14 decimals in 20-character columns.
            writer.WriteLine($@"{cellMatrix.M11,20:F14}{cellMatrix.M12,20:F14}{cellMatrix.M13,20:F14}");
            writer.WriteLine($@"{cellMatrix.M21,20:F14}{cellMatrix.M22,20:F14}{cellMatrix.M23,20:F14}");
            writer.WriteLine($@"{cellMatrix.M31,20:F14}{cellMatrix.M32,20:F14}{cellMatrix.M33,20:F14}");
        }

        private void WriteSpaceGroup(StreamWriter writer, SpaceGroup spaceGroup)
        {
            // Writes the first full Hermann-Mauguin symbol in upper case, so that list must not be
            // empty.
            writer.WriteLine($@"{spaceGroup.HmSymbolsFull[0].ToUpper()}");
            // Origin 0 is treated as the default and writes no origin line.
            if (spaceGroup.Origin != 0)
            {
                writer.WriteLine($@"origin {spaceGroup.Origin}");
            }
        }

        private void WriteAtomicPositions(StreamWriter writer, List<AtomD> atoms)
        {
            for (int i = 0; i < atoms.Count; i++)
            {
                // Labels are reduced to the chemical symbol here, whereas the QE writer writes the
                // symbol as stored.
                writer.WriteLine($@"{ElementProperties.GetChemicalSymbol(atoms[i].Symbol),-2}{atoms[i].CoordFract.X,19:F14}{atoms[i].CoordFract.Y,20:F14}{atoms[i].CoordFract.Z,20:F14}");
            }
        }
    }
}
