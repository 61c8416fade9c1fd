/*
 * Indexes a list of atoms into spatial bins so the atoms near a given atom can be found by
 * position. The constructor copies each atom's CoordCart into an array in list order and passes it
 * to a BinCollection, so neighbor queries return indices into that same list.
 */
using System;
using System.Collections.Generic;
using System.Numerics;

namespace checkCIF_DFT
{
    internal class AtomBinCollection
    {
        readonly BinCollection binCollection;

        /// <summary>
        /// Construct this index.
        /// </summary>
        /// <param name="atoms">Caller must ensure that this list is not altered while this class instance will be used</param>
        public AtomBinCollection(List<Atom> atoms, float binSize)
        {
            if (atoms == null)
            {
                throw new ArgumentNullException(nameof(atoms));
            }

            if (atoms.Count == 0)
            {
                throw new ArgumentException("Atoms array must not be empty.", nameof(atoms));
            }

            // Vector3 is a value type, so these are snapshots: moving an atom later does not move
            // it in the bins.
            var cartPositions = this.RetrieveCartesianPositions(atoms);

            this.binCollection = new BinCollection(positions: cartPositions, binSize: binSize);
        }

        public int Fill3x3x3NeighborIndices(
            Atom atom,
            int[] neighborIndices)
        {
            return this.binCollection.Fill3x3x3NeighborIndices(atom.CoordCart, neighborIndices);
        }

        Vector3[] RetrieveCartesianPositions(List<Atom> atoms)
        {
            Vector3[] cartPositions = new Vector3[atoms.Count];
            for (int ii = 0; ii < atoms.Count; ii++)
            {
                cartPositions[ii] = atoms[ii].CoordCart;
            }
            return cartPositions;
        }
    }
}
