/*
 * Moves atoms back into the basic cell by adding a shift vector from CrystalCellOperations to
 * their fractional coordinates. After each move it calls the caller's setCartesian callback so the
 * Cartesian coordinates match. Every public method works on clones, so the input list is left
 * unchanged. Atoms can be shifted one by one, as bonded clusters found through Graph, or as
 * fixed-size consecutive blocks. Clusters and blocks go through RecenterCluster, which gives all
 * their atoms the same shift.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;

namespace checkCIF_DFT
{
    class AtomRecenterer
    {
        public List<Atom> RecenterAtomsInCell(List<Atom> atoms,
            Action<Atom> setCartesian)
        {
            if (atoms == null) throw new ArgumentNullException(nameof(atoms));
            if (setCartesian == null) throw new ArgumentNullException(nameof(setCartesian));

            // Each atom gets its own shift, so bonded atoms on either side of a cell face can end
            // up apart.
            var atomsResult = atoms.Select(atom => atom.Clone()).ToList();

            for (int i = 0; i < atomsResult.Count; i++)
            {
                atomsResult[i].CoordFract += CrystalCellOperations.GetBasicCellShiftVector(atomsResult[i].CoordFract);
                setCartesian(atomsResult[i]);
            }

            return atomsResult;
        }

        public List<Atom> RecenterMoleculesInCell(List<Atom> atoms,
            List<Bond> bonds, Action<Atom> setCartesian)
        {
            if (atoms == null) throw new ArgumentNullException(nameof(atoms));
            if (bonds == null) throw new ArgumentNullException(nameof(bonds));
            if (setCartesian == null) throw new ArgumentNullException(nameof(setCartesian));

            // The clusters hold indices into the original atoms list. They are applied to the
            // clones by index, which works only because Select and ToList keep the order.
            var graph = new Graph(GraphHelper.CreateAdjacencyMatrix(atoms, bonds));
            List<List<int>> clusters = graph.IdentifyClusters();

            List<Atom> atomsResult = atoms.Select(atom => atom.Clone()).ToList();

            for (int i = 0; i < clusters.Count; i++)
            {
                RecenterCluster(clusters[i], atomsResult, setCartesian);
            }

            return atomsResult;
        }

        public List<Atom> RecenterSymmetryFragmentsInCell(List<Atom> atoms,
            int fragmentSize, Action<Atom> setCartesian)
        {
            if (atoms == null) throw new ArgumentNullException(nameof(atoms));
            if (setCartesian == null) throw new ArgumentNullException(nameof(setCartesian));
            // For example, 12 atoms with a fragmentSize of 4 give the blocks 0-3, 4-7 and 8-11.
            // Ten atoms with a size of 4, or any size of zero or less, throws.
            if (fragmentSize <= 0 || atoms.Count % fragmentSize != 0)
            {
                throw new ArgumentException(
                    string.Format("{0} atoms cannot be split into fragments of {1}.", atoms.Count, fragmentSize),
                    nameof(fragmentSize));
            }

            var atomsResult = atoms.Select(atom => atom.Clone()).ToList();

            for (int i = 0; i < atomsResult.Count; i += fragmentSize)
            {
                List<int> fragment = Enumerable.Range(i, fragmentSize).ToList();
                RecenterCluster(fragment, atomsResult, setCartesian);
            }

            return atomsResult;
        }

        /// <summary>
        /// Takes the shift from the cluster's fractional center and applies it to every member.
        /// This keeps distances inside the cluster while moving the cluster as a whole. It changes
        /// the atoms in the list it is given.
        /// </summary>
        private void RecenterCluster(List<int> cluster, List<Atom> atoms,
            Action<Atom> setCartesian)
        {
            var atomsOfCluster = new List<Atom>();

            for (int i = 0; i < cluster.Count; i++)
            {
                atomsOfCluster.Add(atoms[cluster[i]]);
            }

            Vector3 boundaryCrossing = CrystalCellOperations.GetBasicCellShiftVector(
                GeometryHelper.GetCenterFract(atomsOfCluster));

            for (int i = 0; i < atomsOfCluster.Count; i++)
            {
                atomsOfCluster[i].CoordFract += boundaryCrossing;
                setCartesian(atomsOfCluster[i]);
            }
        }
    }
}
