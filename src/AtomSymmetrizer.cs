/*
 * Generates symmetry images of atoms by applying each operation to each atom's fractional
 * coordinates, then refreshes Cartesian coordinates through the caller's setCartesianCoord
 * callback. Images are produced operation by operation. With n atoms, image k comes from operation
 * k / n applied to atom k % n, and symmetryToOriginalMap records that atom index.
 */
using System;
using System.Collections.Generic;
using System.Numerics;

namespace checkCIF_DFT
{
    internal class AtomSymmetrizer
    {
        /// <summary>
        /// Creates new atoms by applying symmetry over original atoms
        /// </summary>
        /// <param name="includeOriginal">If set, atoms are included even if a symmetry operation leaves them intact</param>
        public List<Atom> CreateSymmetrizedAtoms(
            List<Atom> atoms,
            List<SymmetryOperation> operations,
            Action<Atom> setCartesianCoord,
            out List<int> symmetryToOriginalMap,
            bool includeOriginal = true)
        {
            if (atoms == null)
            {
                throw new ArgumentNullException(nameof(atoms));
            }

            if (operations == null)
            {
                throw new ArgumentNullException(nameof(operations));
            }

            if (setCartesianCoord == null)
            {
                throw new ArgumentNullException(nameof(setCartesianCoord));
            }

            if (operations.Count == 0)
            {
                throw new ArgumentException("Operations list must not be empty.", nameof(operations));
            }

            symmetryToOriginalMap = new List<int>();

            List<SymmetryOperation> ops;
            if (includeOriginal)
            {
                ops = operations;
            }
            else
            {
                // Copies the list so that removing identity operations does not change the
                // caller's list.
                ops = new List<SymmetryOperation>(operations);
                ops.RemoveAll(operation => SymmetryOperation.IsIdentity(operation));
            }

            var atomsSym = new List<Atom>();

            for (int ii = 0; ii < ops.Count; ii++)
            {
                for (int jj = 0; jj < atoms.Count; jj++)
                {
                    Atom newAtom = this.ApplySymmetryOperation(atom: atoms[jj], operation: ops[ii]);
                    atomsSym.Add(newAtom);
                    symmetryToOriginalMap.Add(jj);
                }
            }

            // ApplySymmetryOperation changes only CoordFract, so the images' Cartesian coordinates
            // stay stale until this loop runs.
            for (int ii = 0; ii < atomsSym.Count; ii++)
            {
                setCartesianCoord(atomsSym[ii]);
            }

            return atomsSym;
        }

        Atom ApplySymmetryOperation(Atom atom, SymmetryOperation operation)
        {
            // Vector3.Transform treats the vector as a row (v times M), so the operation's matrix
            // goes through the transpose helper first.
            var matrixCumul = Matrix4x4Helper.TransposeSymmetryMatrix(matrix: operation.GetMatrix());
            var newAtom = atom.Clone();
            // Images of images still point to the first source atom.
            newAtom.SourceAtom = (atom.SourceAtom ?? atom);
            newAtom.CoordFract = Vector3.Transform(atom.CoordFract, matrixCumul);
            return newAtom;
        }
    }
}
