using System;
using System.Collections.Generic;
using System.DoubleNumerics;
using System.Linq;

namespace checkCIF_DFT
{
    /// <summary>
    /// Reconstructs a <see cref="Structure"/> representing the CASTEP-optimized structure by combining the atomic
    /// positions from the CASTEP .cell output file with the experimental atom data from the original structure
    /// (symmetry, bonds, labels). The cell is read from the input .cell file and used to derive the centering
    /// transform so that atom positions are returned in the original input frame. Atoms are matched between the
    /// original and reconstructed structures, so CASTEP does not need to use the same atom order.
    /// </summary>
    internal class CastepStructureReconstructor
    {
        /// <summary>
        /// Absolute tolerance per cell-matrix element, in the units of the matrices being compared.
        /// Example: 10.00000 and 10.00005 count as equal; 10.0000 and 10.0002 do not.
        /// </summary>
        private const double CellMatrixEqualityTolerance = 0.0001;

        /// <summary>
        /// Reconstructs a structure from the parsed CASTEP .cell input file, the CASTEP .cell output file and
        /// the original structure.
        /// </summary>
        /// <param name="structureOriginal">
        /// The experimental structure from which the original experimental data is taken. Only used for cell
        /// matching, reordering and transferring experimental data.
        /// </param>
        /// <param name="inputParams">Parsed CASTEP .cell input file.</param>
        /// <param name="outputParams">Parsed CASTEP .cell output file.</param>
        /// <returns>The structure reconstructed from the CASTEP output file.</returns>
        /// <exception cref="Exception">If the CASTEP output cell does not match the resulting transformed cell.</exception>
        public Structure Reconstruct(Structure structureOriginal,
            CastepCellParameters inputParams, CastepCellParameters outputParams)
        {
            // The transform links the original cell to the cell written in the input .cell file.
            // The output atoms are mapped back through its inverse.
            CentToPrimTransform transform = DeriveTransform(structureOriginal, inputParams);

            StructureD structureOutputD = CreateOutputStructure(outputParams);

            // The CASTEP output .cell file holds the optimized atoms in the resulting transformed (primitive)
            // cell, which may differ from the one described by the input .cell file (Mode A: a converted
            // centered or non-standard input is transformed internally). Bring the atoms back into the cell
            // described by the input .cell file, which is the frame the user expects CASTEP to have optimized
            // in. ApplyInverse inverts the stored derived convention exactly, so the maths is independent of
            // which named cell type the derived transform happens to match.
            StructureD structureOutputInInputFrame;
            // NotApplied is returned only when the original and input cells match element by
            // element. In that case the output is used in its own frame.
            if (transform.Applied)
            {
                structureOutputInInputFrame = new StructureTransformerD().ApplyInverse(structureOutputD, transform.Matrix);
            }
            else
            {
                structureOutputInInputFrame = structureOutputD.Clone();
            }

            Structure structureOutput = new Structure(structureOutputInInputFrame);

            // Pairing runs after the frame change, so output and original positions are compared
            // in the same cell. Pairing by order is off because CASTEP may reorder atoms.
            List<Atom> atoms = PairAtoms(structureOutput, structureOriginal, CreatePairingConfig());

            // Transfer experimental data onto the reconstructed structure.
            structureOutput.Atoms = atoms;
            // The experimental metadata comes from the original, because the .cell output carries
            // only symbols, positions and optional labels.
            structureOutput.SpaceGroup = structureOriginal.SpaceGroup;
            structureOutput.Name = structureOriginal.Name;
            structureOutput.BondsConfig = structureOriginal.BondsConfig;
            // Called last, after the atoms and the bond configuration are set, so derived data is
            // built from the paired atoms.
            structureOutput.UpdateDerivedData();
            return structureOutput;
        }

        /// <summary>
        /// Creates the structure described by the CASTEP .cell output file.
        /// </summary>
        /// <param name="outputParams">The parsed CASTEP .cell output file.</param>
        /// <returns>The structure represented by the CASTEP .cell output file.</returns>
        private StructureD CreateOutputStructure(CastepCellParameters outputParams)
        {
            return new CastepStructureBuilder().CreateStructure(outputParams);
        }


        /// <summary>
        /// Derives the centering transform from the original to the reduced cell, as used by CASTEP.
        /// </summary>
        /// <param name="structureOriginal">The original experimental structure.</param>
        /// <param name="inputParams">The parsed CASTEP .cell input file.</param>
        /// <returns>The derived centering transform.</returns>
        private CentToPrimTransform DeriveTransform(Structure structureOriginal,
            CastepCellParameters inputParams)
        {
            // Converted so both cells have the same matrix type for the element-wise comparison.
            Matrix4x4 matrixOriginal = structureOriginal.CellMatrix.ToMatrix4x4D();
            Matrix4x4 matrixInput = inputParams.CellMatrix;
            if (CellMatricesEqual(matrixOriginal, matrixInput))
            {
                return CentToPrimTransform.NotApplied();
            }
            // The derived matrix maps the original cell onto the input cell. It is tagged
            // Centering.Unknown because it comes from the matrices alone, not from a named
            // centering.
            Matrix4x4 matrixTransform = new StructureTransformerD().DeriveTransform(matrixOriginal, matrixInput);
            return CentToPrimTransform.Create(Centering.Unknown, matrixTransform);
        }

        /// <summary>
        /// Checks whether two cell matrices are equal within tolerance.
        /// </summary>
        /// <param name="a">The first matrix.</param>
        /// <param name="b">The second matrix.</param>
        /// <returns>True if the matrices are equal within tolerance.</returns>
        private bool CellMatricesEqual(Matrix4x4 a, Matrix4x4 b)
        {
            // Only the 3x3 lattice part is compared. The fourth row and column are affine padding,
            // as built by the reader.
            return Math.Abs(a.M11 - b.M11) < CellMatrixEqualityTolerance
                && Math.Abs(a.M12 - b.M12) < CellMatrixEqualityTolerance
                && Math.Abs(a.M13 - b.M13) < CellMatrixEqualityTolerance
                && Math.Abs(a.M21 - b.M21) < CellMatrixEqualityTolerance
                && Math.Abs(a.M22 - b.M22) < CellMatrixEqualityTolerance
                && Math.Abs(a.M23 - b.M23) < CellMatrixEqualityTolerance
                && Math.Abs(a.M31 - b.M31) < CellMatrixEqualityTolerance
                && Math.Abs(a.M32 - b.M32) < CellMatrixEqualityTolerance
                && Math.Abs(a.M33 - b.M33) < CellMatrixEqualityTolerance;
        }

        /// <summary>
        /// Pairs the output atoms to the original atoms by element and distance.
        /// </summary>
        /// <param name="structureOutput">The reconstructed structure.</param>
        /// <param name="structureOriginal">The original experimental structure.</param>
        /// <param name="pairingConfig">The atom pairing configuration to use.</param>
        /// <returns>The output atoms ordered to match the original structure.</returns>
        private List<Atom> PairAtoms(Structure structureOutput, Structure structureOriginal,
            AtomPairingConfig pairingConfig)
        {
            DiagnosticCollector diagnosticCollector = new DiagnosticCollector();
            AtomPairer atomPairer = new AtomPairer(pairingConfig);
            // indices[i] is the output-atom index paired with original atom i. Null means pairing
            // failed.
            int[] indices = atomPairer.FindPairingIndices(structureOriginal, structureOutput, diagnosticCollector);
            if (indices == null)
            {
                // The diagnostics are appended so the reason for the failed pairing reaches the
                // user.
                throw new Exception("Atom pairing failed during CASTEP output reconstruction.\n" +
                    diagnosticCollector.GetString());
            }
            // The result has exactly one entry per original atom, in the original order. Output
            // atoms that no index refers to are left out.
            List<Atom> atoms = new List<Atom>(structureOriginal.Atoms.Count);
            for (int i = 0; i < structureOriginal.Atoms.Count; ++i)
            {
                int indexOutput = indices[i];
                Atom atomOutput = structureOutput.Atoms[indexOutput];
                // The output atom is modified in place so that its label matches the experimental
                // one.
                atomOutput.Label = structureOriginal.Atoms[i].Label;
                atoms.Add(atomOutput);
            }
            return atoms;
        }

        /// <summary>
        /// Creates the standard atom pairing configuration for the reconstruction.
        /// </summary>
        /// <returns>The atom pairing configuration.</returns>
        private AtomPairingConfig CreatePairingConfig()
        {
            // Distance only, with the Hungarian solver, because CASTEP atom order and labels are
            // not relied on.
            return new AtomPairingConfig
            {
                AttemptPairingByOrder = false,
                AttemptPairingByLabels = false,
                AttemptPairingByDistance = true,
                PossibleAtomShift = true,
                CheckAtomCount = false,
                DistancePairingCellMode = AtomPairingCellMode.UseRespectiveCells,
                DistancePairingSolver = DistancePairingSolver.Hungarian,
            };
        }
    }
}
