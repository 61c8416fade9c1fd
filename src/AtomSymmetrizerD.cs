/*
 * Applies a list of symmetry operations to every atom and returns the images, with Cartesian
 * coordinates filled in by the caller's callback. Results are ordered by operation first: with 2
 * operations and 3 atoms the output has 6 atoms and the map [0, 1, 2, 0, 1, 2], so the image of
 * atom j under operation k sits at k * atoms.Count + j. No wrapping into the cell is done here.
 */
using System;
using System.Collections.Generic;
using System.DoubleNumerics;

namespace checkCIF_DFT
{
    internal class AtomSymmetrizerD
    {
        public List<AtomD> CreateSymmetrizedAtoms(List<AtomD> atoms, List<SymmetryOperation> operations, Action<AtomD> setCartesianCoord, out List<int> symmetryToOriginalMap, bool includeOriginal = true)
        {
            if (atoms == null) throw new ArgumentNullException(nameof(atoms));
            if (operations == null) throw new ArgumentNullException(nameof(operations));
            if (setCartesianCoord == null) throw new ArgumentNullException(nameof(setCartesianCoord));
            if (operations.Count == 0) throw new ArgumentException("Operations list must not be empty.", nameof(operations));

            symmetryToOriginalMap = new List<int>();
            List<SymmetryOperation> effectiveOperations;

            if (includeOriginal)
            {
                effectiveOperations = operations;
            }
            else
            {
                // The operations are copied before identity operations are filtered out, so the
                // caller's list is unchanged. If every operation is the identity, the result is
                // empty.
                effectiveOperations = new List<SymmetryOperation>(operations);
                effectiveOperations.RemoveAll(operation => SymmetryOperation.IsIdentity(operation));
            }

            List<AtomD> atomsSymmetrized = new List<AtomD>();

            for (int k = 0; k < effectiveOperations.Count; k++)
            {
                for (int j = 0; j < atoms.Count; j++)
                {
                    AtomD symAtom = ApplySymmetryOperation(atoms[j], effectiveOperations[k]);
                    atomsSymmetrized.Add(symAtom);
                    symmetryToOriginalMap.Add(j);
                }
            }

            for (int i = 0; i < atomsSymmetrized.Count; i++)
            {
                // This runs only after all images exist, because ApplySymmetryOperation replaces
                // only the fractional coordinate and leaves the cloned Cartesian value stale.
                setCartesianCoord(atomsSymmetrized[i]);
            }

            return atomsSymmetrized;
        }

        private AtomD ApplySymmetryOperation(AtomD atom, SymmetryOperation operation)
        {
            // The matrix from GetMatrixD goes through TransposeSymmetryMatrixD before
            // Vector3.Transform, which treats the position as a row vector.
            Matrix4x4 realSpaceMatrixD = Matrix4x4Helper.TransposeSymmetryMatrixD(operation.GetMatrixD());
            AtomD result = atom.Clone();
            result.CoordFract = Vector3.Transform(atom.CoordFract, realSpaceMatrixD);
            return result;
        }
    }
}
