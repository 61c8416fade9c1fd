using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Globalization;
using System.DoubleNumerics;

namespace checkCIF_DFT
{
    /// <summary>
    /// Reads CASTEP <c>.cell</c> files and extracts the relevant atomic and cell parameters.
    /// This reader processes <c>%BLOCK LATTICE_CART</c> and <c>%BLOCK POSITIONS_FRAC</c>
    /// sections from CASTEP .cell files to extract cell vectors and atom coordinates.
    /// </summary>
    internal class CastepCellReader
    {
        /// <summary>
        /// Processing state for parsing different sections of the .cell file.
        /// </summary>
        private enum ReadingState
        {
            /// <summary>
            /// No block is open, so lines are ignored.
            /// </summary>
            None,
            LatticeCart,
            PositionsFrac
        }

        /// <summary>
        /// Reads and parses a CASTEP .cell file.
        /// </summary>
        /// <param name="pathCell">Path to the .cell file to be read.</param>
        /// <returns>Parsed CASTEP cell parameters containing atoms and cell matrix.</returns>
        /// <exception cref="Exception">Thrown when the file cannot be read or parsed.</exception>
        public CastepCellParameters ReadCastepCell(string pathCell)
        {
            // Lattice vectors are kept in file order; only the first three are used.
            List<Vector3> vectors = new List<Vector3>();
            // Used when LATTICE_CART holds no unit line.
            LengthUnit cellMatrixUnit = LengthUnit.Angstrom;
            List<AtomD> atoms = new List<AtomD>();

            ReadingState state = ReadingState.None;
            try
            {
                // Any failure while opening or reading is reported with the file path only.
                using (StreamReader streamReader = new StreamReader(pathCell))
                {
                    string rawLine;
                    while ((rawLine = streamReader.ReadLine()) != null)
                    {
                        // Collapsing runs of spaces lets block markers with extra spacing match,
                        // and lets the token parsers split on single spaces.
                        string line = NormalizeLine(rawLine);
                        if (line.Length == 0)
                        {
                            continue;
                        }

                        // Block markers must fill the whole normalised line; the letter case does
                        // not matter.
                        if (line.Equals("%BLOCK LATTICE_CART", StringComparison.OrdinalIgnoreCase))
                        {
                            state = ReadingState.LatticeCart;
                            continue;
                        }
                        else if (line.Equals("%ENDBLOCK LATTICE_CART", StringComparison.OrdinalIgnoreCase))
                        {
                            state = ReadingState.None;                            
                            continue;
                        }
                        else if (line.Equals("%BLOCK POSITIONS_FRAC", StringComparison.OrdinalIgnoreCase))
                        {
                            state = ReadingState.PositionsFrac;
                            continue;
                        }
                        else if (line.Equals("%ENDBLOCK POSITIONS_FRAC", StringComparison.OrdinalIgnoreCase))
                        {
                            state = ReadingState.None;
                            continue;
                        }

                        switch (state)
                        {
                            case ReadingState.LatticeCart:
                                Vector3 vector;
                                // Inside LATTICE_CART, any line that does not start with three
                                // numbers is taken as the unit line.
                                if (TryParseVector3(line, out vector))
                                {
                                    vectors.Add(vector);
                                }
                                else
                                {
                                    // The unit text is matched exactly, so "bohr" and "a0" map to
                                    // Bohr. Any unrecognised text gives Angstrom.
                                    cellMatrixUnit = GetLengthUnit(line);
                                }
                                break;
                            case ReadingState.PositionsFrac:
                                AtomD atom;
                                // Lines in POSITIONS_FRAC that do not parse are skipped without an
                                // error.
                                if (TryParseAtom(line, out atom))
                                {
                                    atoms.Add(atom);
                                }
                                break;
                            // Lines outside the two known blocks are ignored.
                            default:
                                continue;
                        }
                    }
                }
            }
            catch
            {
                throw new Exception("Unable to open CASTEP .cell file at '" + pathCell + "'!");
            }

            CastepCellParameters settings = new CastepCellParameters();
            // Problems are collected so that a missing cell and missing atoms are reported
            // together in one exception.
            StringBuilder exceptions = new StringBuilder();
            try
            {
                settings.CellMatrix = BuildCellMatrix(vectors);
                // The unit is stored only when the matrix was built.
                settings.CellMatrixUnit = cellMatrixUnit;
            }
            catch (Exception ex)
            {
                exceptions.AppendLine(ex.Message);
            }
            if (atoms.Count > 0)
            {
                settings.Atoms = atoms;
            }
            else
            {
                exceptions.AppendLine("No atomic positions were found!");
            }
            string exceptionsInput = exceptions.ToString();
            if (!string.IsNullOrEmpty(exceptionsInput))
            {
                throw new Exception("Unable to read CASTEP .cell file!\n" + exceptionsInput);
            }
            return settings;
        }

        /// <summary>
        /// Gets the length unit from the line of a CASTEP .cell file.
        /// </summary>
        /// <param name="line">Line from CASTEP .cell file.</param>
        /// <returns>Length unit found in the line.</returns>
        private LengthUnit GetLengthUnit(string line)
        {
            switch (line)
            {
                case "bohr":
                    return LengthUnit.Bohr;
                case "a0":
                    return LengthUnit.Bohr;
                case "cm":
                    return LengthUnit.Centimeter;
                case "m":
                    return LengthUnit.Meter;
                case "nm":
                    return LengthUnit.Nanometer;
                default:
                    return LengthUnit.Angstrom;
            }
        }

        /// <summary>
        /// Parses a list of vectors into a cell matrix.
        /// </summary>
        /// <param name="vectors">List of lattice vectors.</param>
        /// <returns>A 3x3 cell matrix.</returns>
        private Matrix4x4 BuildCellMatrix(List<Vector3> vectors)
        {
            // With fewer than three vectors the cell is undefined. Vectors beyond the third are
            // ignored.
            if (vectors.Count < 3)
            {
                throw new Exception("Expected 3 cell vectors but found fewer!");
            }

            // Rows are the a, b and c vectors. The fourth row and column form identity padding so
            // the matrix can act as an affine transform.
            return new System.DoubleNumerics.Matrix4x4
            {
                M11 = vectors[0].X, M12 = vectors[0].Y, M13 = vectors[0].Z, M14 = 0,
                M21 = vectors[1].X, M22 = vectors[1].Y, M23 = vectors[1].Z, M24 = 0,
                M31 = vectors[2].X, M32 = vectors[2].Y, M33 = vectors[2].Z, M34 = 0,
                M41 = 0, M42 = 0, M43 = 0, M44 = 1
            };
        }

        /// <summary>
        /// Parses a string into an cell vector.
        /// </summary>
        /// <param name="line">The string to be parsed.</param>
        /// <param name="vector">Resulting vector if the parsing is successful.</param>
        /// <returns>False if the parsing failed, true if the parsing was successful.</returns>
        private bool TryParseVector3(string line, out Vector3 vector)
        {
            vector = default(Vector3);

            // This relies on NormalizeLine having collapsed the spaces. Tokens after the third are
            // ignored.
            string[] parts = line.Split(' ');
            if (parts.Length < 3)
            {
                return false;
            }

            double x;
            // Invariant culture keeps '.' as the decimal separator whatever the system locale.
            if (!double.TryParse(parts[0], NumberStyles.Any, CultureInfo.InvariantCulture, out x))
            {
                return false;
            }

            double y;
            if (!double.TryParse(parts[1], NumberStyles.Any, CultureInfo.InvariantCulture, out y))
            {
                return false;
            }

            double z;
            if (!double.TryParse(parts[2], NumberStyles.Any, CultureInfo.InvariantCulture, out z))
            {
                return false;
            }

            vector = new Vector3(x, y, z);
            return true;
        }

        /// <summary>
        /// Parses a string into an atom in fractional coordinates.
        /// </summary>
        /// <param name="line">The string to be parsed.</param>
        /// <param name="atom">Resulting atom if the parsing is successful.</param>
        /// <returns>False if the parsing failed, true if the parsing was successful.</returns>
        private bool TryParseAtom(string line, out AtomD atom)
        {
            atom = null;

            // Expected form: symbol, then three fractional coordinates, then an optional key=value
            // token.
            string[] parts = line.Split(' ');
            if (parts.Length < 4)
            {
                return false;
            }

            double x;
            if (!double.TryParse(parts[1], NumberStyles.Any, CultureInfo.InvariantCulture, out x))
            {
                return false;
            }

            double y;
            if (!double.TryParse(parts[2], NumberStyles.Any, CultureInfo.InvariantCulture, out y))
            {
                return false;
            }

            double z;
            if (!double.TryParse(parts[3], NumberStyles.Any, CultureInfo.InvariantCulture, out z))
            {
                return false;
            }

            atom = new AtomD
            {
                Symbol = parts[0],
                CoordFract = new Vector3(x, y, z)
            };
            // The label is the text after the first '=' of the fifth token. For example, "key=C1"
            // gives "C1".
            if (parts.Length >= 5 && parts[4].IndexOf('=') >= 0)
            {
                string sitesymmetryBlock = parts[4];
                string[] sitesymmetryData = sitesymmetryBlock.Split('=');
                string label = sitesymmetryData[1];
                atom.Label = label;
            }

            return true;
        }

        /// <summary>
        /// Normalizes a line by trimming whitespace and replacing multiple spaces with single spaces.
        /// </summary>
        /// <param name="rawLine">Raw line from the file.</param>
        /// <returns>Normalized line.</returns>
        private string NormalizeLine(string rawLine)
        {
            // For example, "  C   0.1  0.2 " becomes "C 0.1 0.2". Tabs are not collapsed.
            string[] parts = rawLine.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            return string.Join(" ", parts);
        }
    }
}
