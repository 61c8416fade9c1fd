using System;
using System.Collections.Generic;
using System.DoubleNumerics;
using System.Globalization;
using System.IO;

namespace checkCIF_DFT
{
    /// <summary>
    /// Reads a pw.x output file (the log written to stdout) and extracts the input cell, the last
    /// printed cell and the last printed atomic positions.
    /// </summary>
    internal class QeOutputReader
    {
        /// <summary>
        /// Bohr radius in angstrom, as used by pw.x.
        /// </summary>
        private const double BohrToAngstrom = 0.529177210903;

        /// <summary>
        /// Reads and parses a pw.x output file. Parts not found are left null; QeStructureBuilder
        /// reports a missing input cell or missing atoms.
        /// </summary>
        /// <param name="path">Path to the pw.x output file.</param>
        /// <returns>The parsed output parameters.</returns>
        /// <exception cref="Exception">Thrown when the file cannot be read.</exception>
        public QeOutputParameters ReadQeOutputFile(string path)
        {
            string[] lines;
            try
            {
                lines = File.ReadAllLines(path);
            }
            catch
            {
                throw new Exception("Unable to open QE output file at '" + path + "'!");
            }

            QeOutputParameters parameters = new QeOutputParameters();
            parameters.CalculationType = ParseCalculationType(lines);

            // celldm(1) is printed with 6 decimals, the "lattice parameter (alat)" line with only 4,
            // so celldm(1) wins when both are present.
            double? alat = ParseAlat(lines);
            parameters.Alat = (float?)alat;

            string[] tokens;
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].Trim();

                // The first "crystal axes" block is the input cell, in units of alat:
                // "a(1) = (   1.000000   0.000000   0.000000 )".
                if (line.StartsWith("crystal axes:") && parameters.CellMatrixInput == null && alat.HasValue)
                {
                    Matrix4x4? cell = ParseCellRows(lines, i + 1, alat.Value * BohrToAngstrom, true);
                    if (cell.HasValue) parameters.CellMatrixInput = cell;
                }
                // "CELL_PARAMETERS (angstrom)", "(bohr)" or "(alat= 11.33835700)" followed by 3 rows.
                else if (line.StartsWith("CELL_PARAMETERS"))
                {
                    double? scale = GetCellScale(line, alat);
                    if (!scale.HasValue) continue;
                    Matrix4x4? cell = ParseCellRows(lines, i + 1, scale.Value, false);
                    if (cell.HasValue) parameters.CellMatrixLast = cell;
                }
                // "ATOMIC_POSITIONS (crystal)" followed by "H   0.0020566581   0.0   0.0" lines up to
                // the first line that is not an atom.
                else if (line.StartsWith("ATOMIC_POSITIONS"))
                {
                    List<AtomD> atoms = new List<AtomD>();
                    for (int j = i + 1; j < lines.Length; j++)
                    {
                        tokens = Split(lines[j]);
                        if (!TryParseVector(tokens, 1, out Vector3 coord)) break;
                        atoms.Add(new AtomD { Symbol = tokens[0], CoordFract = coord });
                    }
                    if (atoms.Count == 0) continue;

                    string unit = GetUnit(line);
                    if (unit != "crystal")
                    {
                        // Cartesian positions are converted with the cell printed last so far.
                        Matrix4x4? cell = parameters.CellMatrixLast ?? parameters.CellMatrixInput;
                        double? scale = unit == "angstrom" ? 1.0
                            : unit == "bohr" ? BohrToAngstrom
                            : alat.HasValue ? alat.Value * BohrToAngstrom : (double?)null;
                        if (!cell.HasValue || !scale.HasValue) continue;
                        Matrix4x4.Invert(cell.Value, out Matrix4x4 inverse);
                        for (int k = 0; k < atoms.Count; k++)
                        {
                            Vector3 cart = atoms[k].CoordFract;
                            atoms[k].CoordFract = Vector3.Transform(
                                new Vector3(cart.X * scale.Value, cart.Y * scale.Value, cart.Z * scale.Value), inverse);
                        }
                    }
                    parameters.AtomsOutput = atoms;
                }
            }

            return parameters;
        }

        /// <summary>
        /// The header tells the run type: only vc-relax prints the pressure threshold, and relax
        /// (or vc-relax) prints nstep.
        /// </summary>
        private QeCalculationType ParseCalculationType(string[] lines)
        {
            bool hasNstep = false;
            bool hasScf = false;
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("press convergence thresh.")) return QeCalculationType.VcRelax;
                if (line.StartsWith("nstep")) hasNstep = true;
                if (line.StartsWith("End of self-consistent calculation")) hasScf = true;
            }
            if (hasNstep) return QeCalculationType.Relax;
            return hasScf ? QeCalculationType.Scf : QeCalculationType.Unknown;
        }

        /// <summary>
        /// "celldm(1)=  11.338357  celldm(2)= ..." gives 11.338357; without it, "lattice parameter
        /// (alat)  =      11.3384  a.u." gives 11.3384.
        /// </summary>
        private double? ParseAlat(string[] lines)
        {
            double? alat = null;
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("celldm(1)="))
                {
                    string[] tokens = Split(line.Substring("celldm(1)=".Length));
                    if (tokens.Length > 0 && TryParseDouble(tokens[0], out double value)) return value;
                }
                else if (line.StartsWith("lattice parameter (alat)") && !alat.HasValue)
                {
                    string[] tokens = Split(line.Substring(line.IndexOf('=') + 1));
                    if (tokens.Length > 0 && TryParseDouble(tokens[0], out double value)) alat = value;
                }
            }
            return alat;
        }

        /// <summary>
        /// Gives the factor from the CELL_PARAMETERS unit to angstrom, or null for an unknown unit.
        /// </summary>
        private double? GetCellScale(string line, double? alat)
        {
            string unit = GetUnit(line);
            if (unit == "angstrom") return 1.0;
            if (unit == "bohr") return BohrToAngstrom;
            if (unit.StartsWith("alat"))
            {
                // "(alat= 11.33835700)" carries its own alat; a bare "(alat)" uses the header one.
                int eqIndex = unit.IndexOf('=');
                if (eqIndex >= 0 && TryParseDouble(unit.Substring(eqIndex + 1).Trim(), out double value))
                {
                    return value * BohrToAngstrom;
                }
                return alat.HasValue ? alat.Value * BohrToAngstrom : (double?)null;
            }
            return null;
        }

        /// <summary>
        /// "ATOMIC_POSITIONS (crystal)" gives "crystal"; "ATOMIC_POSITIONS crystal" also works.
        /// </summary>
        private string GetUnit(string line)
        {
            int start = line.IndexOf('(');
            int end = line.LastIndexOf(')');
            if (start >= 0 && end > start)
            {
                return line.Substring(start + 1, end - start - 1).Trim().ToLowerInvariant();
            }
            string[] tokens = Split(line);
            return tokens.Length > 1 ? tokens[1].Trim('{', '}').ToLowerInvariant() : string.Empty;
        }

        /// <summary>
        /// Reads three rows into a cell matrix (rows a, b, c), scaled to angstrom. With
        /// axesFormat, rows look like "a(1) = ( x y z )".
        /// </summary>
        private Matrix4x4? ParseCellRows(string[] lines, int start, double scale, bool axesFormat)
        {
            Vector3[] rows = new Vector3[3];
            for (int r = 0; r < 3; r++)
            {
                if (start + r >= lines.Length) return null;
                string line = lines[start + r];
                if (axesFormat)
                {
                    int open = line.IndexOf('(', line.IndexOf('=') + 1);
                    int close = line.LastIndexOf(')');
                    if (open < 0 || close < open) return null;
                    line = line.Substring(open + 1, close - open - 1);
                }
                if (!TryParseVector(Split(line), 0, out rows[r])) return null;
            }

            return new Matrix4x4(
                rows[0].X * scale, rows[0].Y * scale, rows[0].Z * scale, 0,
                rows[1].X * scale, rows[1].Y * scale, rows[1].Z * scale, 0,
                rows[2].X * scale, rows[2].Y * scale, rows[2].Z * scale, 0,
                0, 0, 0, 1);
        }

        private bool TryParseVector(string[] tokens, int start, out Vector3 vector)
        {
            vector = default(Vector3);
            if (tokens.Length < start + 3) return false;
            if (!TryParseDouble(tokens[start], out double x)) return false;
            if (!TryParseDouble(tokens[start + 1], out double y)) return false;
            if (!TryParseDouble(tokens[start + 2], out double z)) return false;
            vector = new Vector3(x, y, z);
            return true;
        }

        private bool TryParseDouble(string text, out double value)
        {
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }

        private string[] Split(string line)
        {
            return line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
