using System;
using System.Collections.Generic;
using System.DoubleNumerics;
using System.Linq;

namespace checkCIF_DFT
{
    /// <summary>
    /// Reconstructs a <see cref="Structure"/> representing the QE-optimized structure by combining the atomic
    /// positions from the QE output file with the experimental atom data from the original structure
    /// (symmetry, bonds, labels).
    /// </summary>
    internal class QeStructureReconstructor
    {
        /// <summary>
        /// Absolute tolerance per cell-matrix element. Example: 5.00000 and 5.00005 count as equal;
        /// 5.0000 and 5.0002 do not.
        /// </summary>
        private const double CellMatrixEqualityTolerance = 0.0001;

        /// <summary>
        /// Reconstructs a structure from the parsed QE output file and the original structure.
        /// This method assumes that the transform to the input provided is known, and uses it to
        /// pair the atoms optimally, as well as converting to the same cell frame as input.
        /// </summary>
        /// <param name="structureOriginal">
        /// The experimental structure from which the original experimental data is taken. Only used for cell
        /// matching, reordering and transferring experimental data.
        /// </param>
        /// <param name="transform">The centering transform that was originally applied to the original 
        /// structure before passing to QE, and that could be applied again to get the same cell.
        /// </param>
        /// <param name="qeOutputParameters">Parsed QE output file.</param>
        /// <returns>The structure reconstructed from the QE output file.</returns>
        /// <exception cref="Exception">If the QE output cell does not match the cell provided as input.</exception>
        public Structure Reconstruct(Structure structureOriginal, CentToPrimTransform transform,
            QeOutputParameters qeOutputParameters)
        {
            // This builder requires the input cell and a non-empty atom list, and throws
            // otherwise.
            StructureD structureOutputD = CreateOutputStructure(qeOutputParameters);
            // The known transform maps the output back into the centered frame it was derived
            // from.
            Structure structureOutput = new Structure(
                new CentToPrimTransformerD().ApplyToCentered(structureOutputD, transform));

            // The known transform keeps the atom order, so pairing is by order only.
            List<Atom> atoms = PairAtoms(structureOutput, structureOriginal, CreateKnownTransformPairingConfig());

            // Transfer experimental data onto the reconstructed structure.
            structureOutput.Atoms = atoms;
            structureOutput.SpaceGroup = structureOriginal.SpaceGroup;
            structureOutput.Name = structureOriginal.Name;
            structureOutput.BondsConfig = structureOriginal.BondsConfig;
            structureOutput.UpdateDerivedData();
            return structureOutput;
        }



        /// <summary>
        /// Reconstructs a structure from the parsed QE output file and the original structure.
        /// This method assumes that the transform to the input was not known or remembered, and the
        /// atoms are paired by the nearest location.
        /// </summary>
        /// <param name="structureOriginal">
        /// The experimental structure from which the original experimental data is taken. Only used for cell
        /// matching, reordering and transferring experimental data.
        /// </param>
        /// <param name="qeOutputParameters">Parsed QE output file.</param>
        /// <returns>The structure reconstructed from the QE output file.</returns>
        /// <exception cref="Exception">If the QE output cell does not match the cell provided as input.</exception>
        public Structure Reconstruct(Structure structureOriginal, QeOutputParameters qeOutputParameters)
        {
            // This runs before the output is built, so a missing input cell raises this method's
            // own message.
            CentToPrimTransform transform = DeriveTransform(structureOriginal, qeOutputParameters);

            StructureD structureOutputD = CreateOutputStructure(qeOutputParameters);

            // QE may output a transformed (primitive) cell rather than the input cell when the input was
            // centered or non-standard. Convert back to the original cell frame so pairing is reliable.
            // ApplyInverse inverts the stored derived convention exactly, so the maths is independent of
            // which named cell type the derived transform happens to match.
            StructureD structureOutputInInputFrame;
            if (transform.Applied)
            {
                // The inverse of a transform derived from the original and input cells returns the
                // output to the original frame.
                structureOutputInInputFrame = new StructureTransformerD().ApplyInverse(structureOutputD, transform.Matrix);
            }
            else
            {
                structureOutputInInputFrame = structureOutputD.Clone();
            }

            // Pairing needs a Structure, so the transformed StructureD is wrapped here.
            Structure structureOutput = new Structure(structureOutputInInputFrame);

            // Without a known transform the order is not trusted, so atoms are paired by distance.
            List<Atom> atoms = PairAtoms(structureOutput, structureOriginal, CreateUnknownTransformPairingConfig());

            // Transfer experimental data onto the reconstructed structure.
            structureOutput.Atoms = atoms;
            structureOutput.SpaceGroup = structureOriginal.SpaceGroup;
            structureOutput.Name = structureOriginal.Name;
            structureOutput.BondsConfig = structureOriginal.BondsConfig;
            structureOutput.UpdateDerivedData();
            return structureOutput;
        }

        /// <summary>
        /// Creates the structure described by the QE output file.
        /// </summary>
        /// <param name="qeOutputParameters">The parsed QE output file.</param>
        /// <returns>The structure represented by the QE output file.</returns>
        private StructureD CreateOutputStructure(QeOutputParameters qeOutputParameters)
        {
            return new QeStructureBuilder().CreateStructure(qeOutputParameters);
        }

        /// <summary>
        /// Derives the centering transform from the original to the reduced cell, as used by QE.
        /// </summary>
        /// <param name="structureOriginal">The original experimental structure.</param>
        /// <param name="qeOutputParameters">The parsed QE output file.</param>
        /// <returns>The derived centering transform.</returns>
        private CentToPrimTransform DeriveTransform(Structure structureOriginal,
            QeOutputParameters qeOutputParameters)
        {
            if (!qeOutputParameters.CellMatrixInput.HasValue)
            {
                // This check comes first because CellMatrixInput.Value would otherwise throw with
                // a less clear message.
                throw new Exception("Input cell matrix is missing — cannot derive transform.");
            }

            Matrix4x4 matrixOriginal = structureOriginal.CellMatrix.ToMatrix4x4D();
            Matrix4x4 matrixInput = qeOutputParameters.CellMatrixInput.Value;
            // NotApplied is returned only when the original and QE input cells match element by
            // element.
            if (CellMatricesEqual(matrixOriginal, matrixInput))
            {
                return CentToPrimTransform.NotApplied();
            }
            // Tagged Centering.Unknown because the transform comes from the matrices alone, not
            // from a named centering.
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
            // Only the 3x3 lattice part is compared; the affine padding is ignored.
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
                throw new Exception("Atom pairing failed during QE output reconstruction.\n" 
                    + diagnosticCollector.GetString());
            }
            // The result has one entry per original atom, in the original order. Output atoms that
            // no index refers to are left out.
            List<Atom> atoms = new List<Atom>(structureOriginal.Atoms.Count);
            for (int i = 0; i < structureOriginal.Atoms.Count; ++i)
            {
                int indexOutput = indices[i];
                Atom atomOutput = structureOutput.Atoms[indexOutput];
                // The output atom is modified in place so its label matches the experimental one.
                atomOutput.Label = structureOriginal.Atoms[i].Label;
                atoms.Add(atomOutput);
            }
            return atoms;
        }

        /// <summary>
        /// Creates an atom pairing configuration for the case when the centering transform is known and we assume
        /// that the order of atoms most likely still hasn't changed.
        /// </summary>
        /// <returns>The atom pairing configuration.</returns>
        private AtomPairingConfig CreateKnownTransformPairingConfig()
        {
            return new AtomPairingConfig
            {
                // The original structure and the original structure transformed are in exactly same order,
                // with potentially only some atoms shifted to match the periodic boundaries.
                AttemptPairingByOrder = true,
                AttemptPairingByLabels = false,
                AttemptPairingByDistance = false,
                PossibleAtomShift = false,
                CheckAtomCount = false,
            };
        }

        /// <summary>
        /// Creates an atom pairing configuration for the case when the centering transform is unknown.
        /// </summary>
        /// <returns>The atom pairing configuration.</returns>
        private AtomPairingConfig CreateUnknownTransformPairingConfig()
        {
            // Unlike the CASTEP configuration, distances here are measured in the experimental
            // cell rather than in each structure's own cell.
            return new AtomPairingConfig
            {
                AttemptPairingByOrder = false,
                AttemptPairingByLabels = false,
                AttemptPairingByDistance = true,
                PossibleAtomShift = true,
                CheckAtomCount = false,
                DistancePairingCellMode = AtomPairingCellMode.UseExperimentalCell,
                DistancePairingSolver = DistancePairingSolver.Hungarian,
            };
        }
    }
}
