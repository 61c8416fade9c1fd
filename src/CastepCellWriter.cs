/*
 * Builds a CASTEP .cell file by copying the part of the CASTEP input template that lies between
 * the "#.CELL START" and "#.CELL END" markers. Lines holding the LATTICE_CART, POSITIONS_FRAC or
 * SYMMETRY_OPS block markers are replaced with blocks generated from the structure. Before
 * copying, WriteCell switches to the primitive cell when the transform is applied and then
 * symmetrizes the atoms. It keeps the atom count from before symmetrization and an index map,
 * which WriteAtomicPositions uses to label symmetry copies. Symmetry operations are converted to
 * Cartesian 4x4 matrices by CreateSymmetryMatrices before being written.
 */
using System;
using System.Collections.Generic;
using System.DoubleNumerics;
using System.IO;

namespace checkCIF_DFT
{
    internal class CastepCellWriter
    {
        /// <summary>
        /// ExportManager and CastepTripletFinder also use this to build and match .cell file names.
        /// </summary>
        public const string Extension = ".cell";

        public void WriteCell(StreamWriter writer, StructureD structure,
            CentToPrimTransform transform, CastepConfig config)
        {
            // Only the local variable is rebound, so the comment, lattice, positions and symmetry
            // blocks below all come from the primitive structure when the transform is applied.
            if (transform.Applied)
                structure = new CentToPrimTransformerD().ApplyToPrimitive(structure, transform);

            // Taken before SymmetrizeAtoms so that WriteAtomicPositions can divide atom indices by
            // the count from before symmetrization and tell which symmetry copy each atom is.
            int atomCountOriginal = structure.Atoms.Count;
            structure.SymmetrizeAtoms(out List<int> symToOrigAtomIdxList);

            string pathInputTemplate = config.PathInputTemplate;
            StreamReader reader = null;
            try
            {
                reader = new StreamReader(pathInputTemplate);
            }
            catch (Exception ex)
            {
                // The opening failure is rethrown with the template path so the caller can see
                // which file was missing; only the inner message is carried over.
                throw new Exception("Could not open CASTEP input template file: " + pathInputTemplate + "\n" + ex.Message);
            }

            try
            {
                string lineCurrent;
                bool capturing = false;

                while ((lineCurrent = reader.ReadLine()) != null)
                {
                    // This test runs before the capturing test, so the start marker line itself is
                    // never copied, and everything above it is skipped.
                    if (lineCurrent.Contains("#.CELL START"))
                    {
                        capturing = true;
                        continue;
                    }

                    if (!capturing)
                        continue;

                    // Tested before the comment filter below, which would otherwise drop an end
                    // marker that begins with '#' and keep copying to the end of the file. The
                    // return still runs the finally block, so the reader is closed. Without an end
                    // marker, copying simply runs until ReadLine returns null.
                    if (lineCurrent.Contains("#.CELL END"))
                        return;

                    // Comment lines inside the section are not copied to the output.
                    if (lineCurrent.Trim().StartsWith("#"))
                        continue;

                    // The template line that holds the marker is not copied; a cell comment, a
                    // blank line and the generated block are written in its place.
                    if (lineCurrent.Contains("%BLOCK LATTICE_CART"))
                    {
                        InputFileCommentHelper.WriteCellComment(writer, structure.CellParameters, transform);
                        writer.WriteLine("");
                        WriteCellVectors(writer, structure.CellMatrix);
                    }
                    else if (lineCurrent.Contains("%BLOCK POSITIONS_FRAC"))
                    {
                        WriteAtomicPositions(writer, structure.Atoms, atomCountOriginal, symToOrigAtomIdxList);
                    }
                    else if (lineCurrent.Contains("%BLOCK SYMMETRY_OPS"))
                    {
                        InputFileCommentHelper.WriteSpaceGroupComment(writer, structure.SpaceGroup);
                        writer.WriteLine("");
                        WriteSymmetryOperations(writer, structure.SpaceGroup.SymmetryOperations, structure.CellMatrix);
                    }
                    else
                        writer.WriteLine(lineCurrent);
                }
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }

        private void WriteCellVectors(StreamWriter writer, Matrix4x4 cellMatrix)
        {
            writer.WriteLine("%BLOCK LATTICE_CART");
            writer.WriteLine(string.Format("{0,24:F15}{1,24:F15}{2,24:F15}",
                cellMatrix.M11, cellMatrix.M12, cellMatrix.M13));
            writer.WriteLine(string.Format("{0,24:F15}{1,24:F15}{2,24:F15}",
                cellMatrix.M21, cellMatrix.M22, cellMatrix.M23));
            writer.WriteLine(string.Format("{0,24:F15}{1,24:F15}{2,24:F15}",
                cellMatrix.M31, cellMatrix.M32, cellMatrix.M33));
            writer.WriteLine("%ENDBLOCK LATTICE_CART");
        }

        private void WriteAtomicPositions(StreamWriter writer, List<AtomD> atoms, int originalAtomCount,
            List<int> symmetryToOriginalMap)
        {
            writer.WriteLine("%BLOCK POSITIONS_FRAC");

            for (int i = 0; i < atoms.Count; i++)
            {
                // Integer division yields the copy number for each block of originalAtomCount
                // atoms. For example, with 4 original atoms, indices 0–3 give 0 and keep the plain
                // label, while index 9 gives 2, so the label "Fe1" becomes "Fe1_2".
                int symCopyIdx = i / originalAtomCount;
                // The label comes from the atom that the symmetry map points to for this index,
                // not from atoms[i] itself.
                string baseLabel = atoms[symmetryToOriginalMap[i]].Label;
                string outputLabel = symCopyIdx == 0
                    ? baseLabel
                    : $"{baseLabel}_{symCopyIdx}";

                // The element symbol is left-aligned in two characters, each fractional coordinate
                // takes 20 characters with 15 decimals, and the LABEL tag follows.
                writer.WriteLine(string.Format("  {0,-2}{1,20:F15}{2,20:F15}{3,20:F15}   LABEL={4}",
                    ElementProperties.GetChemicalSymbol(atoms[i].Symbol),
                    atoms[i].CoordFract.X, atoms[i].CoordFract.Y, atoms[i].CoordFract.Z,
                    outputLabel));
            }

            writer.WriteLine("%ENDBLOCK POSITIONS_FRAC");
        }

        private void WriteSymmetryOperations(StreamWriter writer, List<SymmetryOperation> symmetryOperations,
            Matrix4x4 cellMatrix)
        {
            writer.WriteLine("%BLOCK SYMMETRY_OPS");
            Matrix4x4[] symmetryMatrices = CreateSymmetryMatrices(symmetryOperations, cellMatrix);

            for (int i = 0; i < symmetryMatrices.Length; i++)
            {
                // Each operation is preceded by a "#" line holding its x, y and z expressions, so
                // the matrix can be traced back to its symbolic form.
                writer.WriteLine(string.Format("# {0},{1},{2}",
                    symmetryOperations[i].x, symmetryOperations[i].y, symmetryOperations[i].z));
                writer.WriteLine(string.Format("{0,24:F15}{1,24:F15}{2,24:F15}",
                    symmetryMatrices[i].M11, symmetryMatrices[i].M12, symmetryMatrices[i].M13));
                writer.WriteLine(string.Format("{0,24:F15}{1,24:F15}{2,24:F15}",
                    symmetryMatrices[i].M21, symmetryMatrices[i].M22, symmetryMatrices[i].M23));
                writer.WriteLine(string.Format("{0,24:F15}{1,24:F15}{2,24:F15}",
                    symmetryMatrices[i].M31, symmetryMatrices[i].M32, symmetryMatrices[i].M33));
                // The fourth row writes M41–M43, after the three rows of the upper 3x3 part.
                writer.WriteLine(string.Format("{0,24:F15}{1,24:F15}{2,24:F15}",
                    symmetryMatrices[i].M41, symmetryMatrices[i].M42, symmetryMatrices[i].M43));
            }

            writer.WriteLine("%ENDBLOCK SYMMETRY_OPS");
        }

        private Matrix4x4[] CreateSymmetryMatrices(List<SymmetryOperation> symmetryOperations, Matrix4x4 cellMatrix)
        {
            // The array has the same order and length as the operation list, so
            // WriteSymmetryOperations can index both lists with the same i.
            Matrix4x4[] symmetryMatrices = new Matrix4x4[symmetryOperations.Count];

            for (int i = 0; i < symmetryOperations.Count; i++)
            {
                Matrix4x4 matrixFrac = symmetryOperations[i].GetMatrixD();
                Matrix4x4 matrixCart = SymmetryMatrixGeneratorD.ConvertToCartesian(matrixFrac, cellMatrix);
                symmetryMatrices[i] = matrixCart;
            }

            return symmetryMatrices;
        }
    }
}
