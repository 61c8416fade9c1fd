using System;
using System.Collections.Generic;
using System.DoubleNumerics;

namespace checkCIF_DFT
{
    // Every atom has fractional coord with values in range <0-1>.
    // The atoms are put into bins by their cartesian coordinates, not the fractional.
    // AtomBinCollection is able to extend atoms to the neighbouring cells and find duplicite atoms index list.
    internal class AtomBinCollectionD
    {
        private readonly BinCollectionD binCollection;
        /// <summary>
        /// Callers pass their distance tolerance as binSize, so a 3x3x3 bin lookup around an atom
        /// can reach every atom closer than that.
        /// </summary>
        public AtomBinCollectionD(List<AtomD> atoms, double binSize)
        {
            if (atoms == null) throw new ArgumentNullException(nameof(atoms));
            // Empty input is rejected here, so callers return early on an empty list before
            // building bins.
            if (atoms.Count == 0) throw new ArgumentException("Atoms array must not be empty.", nameof(atoms));

            Vector3[] positions = RetrieveCartesianPositions(atoms);

            this.binCollection = new BinCollectionD(positions, binSize);
        }

        /// <summary>
        /// neighborIndices must be as long as the atom list given to the constructor. Entries index
        /// into that list, and the return value is how many were filled.
        /// </summary>
        public int Fill3x3x3NeighborIndices(AtomD atom, int[] neighborIndices)
        {
            return binCollection.Fill3x3x3NeighborIndices(atom.CoordCart, neighborIndices);
        }

        private Vector3[] RetrieveCartesianPositions(List<AtomD> atoms)
        {
            Vector3[] positions = new Vector3[atoms.Count];
            for (int i = 0; i < atoms.Count; i++)
            {
                positions[i] = atoms[i].CoordCart;
            }
            return positions;
        }
    }
}
