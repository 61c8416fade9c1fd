/*
 * Writes a structure as CIF text in a fixed order: the data block name, the space group symbols
 * and number, a loop of symmetry operations, the six cell parameters, and then an atom-site loop
 * with label, symbol and fractional coordinates.
 */
using System.IO;

namespace checkCIF_DFT
{
    /// <summary>
    /// Contains functions for saving a structure into a CIF file.
    /// </summary>
    internal class CifWriter : IStructureWriter
    {
        /// <summary>
        /// Expects SpaceGroup, CellParameters and Atoms to be set and HmSymbolsFull to hold at
        /// least one entry. Indexing an empty list throws.
        /// </summary>
        public void Write(StreamWriter writer, Structure structure)
        {
            writer.WriteLine("data_" + structure.Name);
            // Only the first full H-M symbol is written, wrapped in single quotes so that a symbol
            // containing spaces stays one CIF value.
            writer.WriteLine("_symmetry_space_group_name_H-M '" + structure.SpaceGroup.HmSymbolsFull[0] + "'");
            writer.WriteLine("_symmetry_space_group_name_Hall '" + structure.SpaceGroup.HallSymbol + "'");
            writer.WriteLine($"_symmetry_Int_Tables_number {structure.SpaceGroup.IntNumber}"); // int
            writer.WriteLine("loop_");
            writer.WriteLine("_symmetry_equiv_pos_as_xyz");

            var symmetryOperations = structure.SpaceGroup.SymmetryOperations;
            for (int i = 0; i < symmetryOperations.Count; i++)
            {
                // Each operation becomes one line with its components joined by commas. A null
                // result is written as an empty line.
                writer.WriteLine(symmetryOperations[i].GetString(",") ?? "");
            }

            // Interpolation formats the floats with the current culture, so a culture that uses a
            // decimal comma changes the written numbers.
            writer.WriteLine($"_cell_length_a {structure.CellParameters.cellLengthA}");
            writer.WriteLine($"_cell_length_b {structure.CellParameters.cellLengthB}");
            writer.WriteLine($"_cell_length_c {structure.CellParameters.cellLengthC}");
            writer.WriteLine($"_cell_angle_alpha {structure.CellParameters.cellAngleAlpha}");
            writer.WriteLine($"_cell_angle_beta {structure.CellParameters.cellAngleBeta}");
            writer.WriteLine($"_cell_angle_gamma {structure.CellParameters.cellAngleGamma}");

            writer.WriteLine("loop_");
            writer.WriteLine("_atom_site_label");
            writer.WriteLine("_atom_site_type_symbol");
            writer.WriteLine("_atom_site_fract_x");
            writer.WriteLine("_atom_site_fract_y");
            writer.WriteLine("_atom_site_fract_z");

            var atoms = structure.Atoms;
            for (int i = 0; i < atoms.Count; i++)
            {
                // One line per atom, with fields separated by single spaces in the same order as
                // the loop headers above.
                writer.WriteLine(atoms[i].Label + " "
                    + atoms[i].Symbol + " "
                    + $"{atoms[i].CoordFract.X} "
                    + $"{atoms[i].CoordFract.Y} "
                    + $"{atoms[i].CoordFract.Z}");
            }
        }
    }
}
