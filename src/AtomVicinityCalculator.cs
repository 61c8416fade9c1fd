/*
 * Finds every atom within radius of a Cartesian point. It symmetrizes the structure's atoms into a
 * cell, moves them to the cell that holds the point, extends them over a 3x3x3 block and keeps
 * those close enough.
 */
using System.Collections.Generic;
using System.Numerics;

namespace checkCIF_DFT
{
    internal class AtomVicinityCalculator
    {
        public List<Atom> FindAtomsInVicinity(Structure structure, Vector3 centerCart, float radius)
        {
            List<Atom> inCellAtoms = structure.GetAtomsSymmetrized(RecenterStyle.AtomsInCell);
            Vector3 cellOrigin = CrystalCellOperations.GetCellOrigin(structure.CoordinatesConverter.ConvertCartesianToFract(centerCart, structure.CellMatrix));
            CrystalCellOperations.MoveAtomsToCell(inCellAtoms, cellOrigin, structure.SetCartesianCoordinate);
            List<Atom> extendedAtoms = structure.GetAtomsExtended(inCellAtoms, LatticeSize.Get3x3x3(), true);
            float radiusSquared = radius * radius;
            List<Atom> result = new List<Atom>();
            for (int i = 0; i < extendedAtoms.Count; i++)
            {
                // Squared distances skip the square root. The test is inclusive, so an atom
                // exactly at radius is kept; a negative radius acts like its absolute value.
                if (Vector3.DistanceSquared(extendedAtoms[i].CoordCart, centerCart) <= radiusSquared) result.Add(extendedAtoms[i]);
            }
            return result;
        }
    }
}
