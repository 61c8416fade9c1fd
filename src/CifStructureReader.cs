using System;
using System.Collections.Generic;

namespace checkCIF_DFT
{
    /// <summary>
    /// Reads the CIF data blocks of a file, keeping only the tags needed
    /// for cell, symmetry, refinement, and atomic information.
    /// </summary>
    internal class CifStructureReader
    {
        /// <summary>
        /// Must list every tag CifStructureParser handles, because tags left out never reach it. A
        /// loop is kept whole if any of its tags is listed, so other atom-site columns come along.
        /// Matching is case-insensitive, like the parser's tables.
        /// </summary>
        static readonly HashSet<string> TagsOfInterest = new(StringComparer.OrdinalIgnoreCase)
        {
            // Unit cell
            "_cell_length_a", "_cell_length_b", "_cell_length_c",
            "_cell_angle_alpha", "_cell_angle_beta", "_cell_angle_gamma",
            "_cell_measurement_temperature",

            // Temperature / pressure
            "_diffrn_ambient_temperature",
            "_diffrn_ambient_pressure",

            // Refinement
            "_refine_ls_R_factor_gt",

            // Space-group number & names
            "_space_group_IT_number",
            "_symmetry_Int_Tables_number",
            "_symmetry_space_group_name_Hall",
            "_space_group_name_Hall",
            "_symmetry_space_group_name_H-M",
            "_symmetry_space_group_name_H_M",
            "_symmetry_space_group_name_H-M_alt",
            "_space_group_name_H-M_alt",

            // Atom-site loop (header + values)
            "_atom_site_label",
            "_atom_site_type_symbol",
            "_atom_site_fract_x",
            "_atom_site_fract_y",
            "_atom_site_fract_z",

            // Symmetry-operations loop (header + values)
            "_symmetry_equiv_pos_as_xyz",
            "_space_group_symop_operation_xyz"
        };

        public List<CifDataBlock> ReadStructureData(string path)
        {
            // A fresh reader per call shares this static set. Blocks come back in file order.
            var reader = new CifReader { TagsOfInterest = TagsOfInterest };
            var structureDataBlocks = reader.ReadFile(path);

            return structureDataBlocks;
        }


    }
}
