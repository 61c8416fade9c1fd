/*
 * Builds the symmetric boolean adjacency matrix that Graph works on, with one row and column per
 * atom in list order and both cells set for every bond.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace checkCIF_DFT
{
    internal static class GraphHelper
    {
        /// <summary>
        /// CREATES THE GRAPH WITH THE ADJACENCY MATRIX 
        /// </summary>
        /// <param name="atoms"></param>
        /// <param name="bonds"></param>
        /// <returns></returns>
        public static bool[,] CreateAdjacencyMatrix(List<Atom> atoms, List<Bond> bonds)
        {
            bool[,] matrix = new bool[atoms.Count, atoms.Count];

            for (int i = 0; i < bonds.Count; i++)
            {
                // IndexOf scans the list on each call; an atom missing from the list gives -1, and
                // the write below then throws IndexOutOfRangeException.
                int index1 = atoms.IndexOf(bonds[i].Atom1);
                int index2 = atoms.IndexOf(bonds[i].Atom2);

                matrix[index1, index2] = matrix[index2, index1] = true;
            }

            return matrix;
        }

    }
}
