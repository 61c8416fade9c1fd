/*
 * Compares the internal geometry of two structures whose atoms are matched by a pairing array:
 * bond lengths, bond angles and torsion angles, plus bonds that appear or disappear between them.
 * Compare is the entry point. It reorders structure2's atoms into structure1's order and builds
 * structure1's adjacency matrix once, reusing it for bond lengths, for the graph behind angles and
 * torsions, and for the connectivity check. Each measurement list gets a largest-difference entry
 * twice, once over all entries and once with hydrogen-containing entries removed. Results are
 * exposed through properties that Compare fills in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;

namespace checkCIF_DFT
{


    class MolecularGeometryComparer
    {
        /// <summary>
        /// Filled by Compare; stays null on a fresh instance if Compare has not run or returned
        /// early because pairing failed.
        /// </summary>
        public List<BondLengthComparison> BondLengthComparisons { get; private set; }
        /// <summary>
        /// The Max entries are null when their list, after the hydrogen filter for the NoH
        /// variants, is empty.
        /// </summary>
        public BondLengthComparison MaxBondLengthDiff { get; private set; }
        public BondLengthComparison MaxBondLengthDiffNoH { get; private set; }

        public List<BondAngleComparison> BondAngleComparisons { get; private set; }
        public BondAngleComparison MaxBondAngleDiff { get; private set; }
        public BondAngleComparison MaxBondAngleDiffNoH { get; private set; }

        public List<TorsionAngleComparison> TorsionAngleComparisons { get; private set; }
        public TorsionAngleComparison MaxTorsionAngleDiff { get; private set; }
        public TorsionAngleComparison MaxTorsionAngleDiffNoH { get; private set; }

        /// <summary>
        /// Holds only pairs whose bonded state differs between the two structures; the NoH list
        /// skips any pair where either atom is hydrogen in structure1.
        /// </summary>
        public List<ConnectivityComparison> ChangedConnections { get; private set; }
        public List<ConnectivityComparison> ChangedConnectionsNoH { get; private set; }

        /// <summary>
        /// Precondition: pairingIndices[i] is the index in structure2.Atoms of the atom matched to
        /// structure1.Atoms[i], and the array has at least structure1.Atoms.Count entries,
        /// otherwise indexing throws.
        /// </summary>
        public void Compare(Structure structure1, Structure structure2, int[] pairingIndices, DiagnosticCollector collector)
        {
            if (pairingIndices == null)
            {
                collector.Add(new Diagnostic(
                    "GEOMETRY.NOT_CALCULATED_PAIRING_FAILED",
                    "Molecular geometry comparison not calculated: atom pairing failed.",
                    DiagnosticSeverity.Warning,
                    DiagnosticCategory.MolecularGeometry));
                // Returning here leaves every result property at its previous value, which is null
                // on a fresh instance.
                return;
            }

            // creating atom list for structure2 ordered by the pairing indices
            List<Atom> atoms2Paired = new List<Atom>();
            // After this loop the same index picks matched atoms in both lists; e.g. pairing
            // {2,0,1} gives atoms2Paired = [s2[2], s2[0], s2[1]].
            for (int i = 0; i < structure1.Atoms.Count; i++)
            {
                atoms2Paired.Add(structure2.Atoms[pairingIndices[i]]);
            }
            // Only structure1's bonds decide which pairs, triplets and quartets are measured;
            // structure2 is measured on the same atoms even where it has no bond between them.
            bool[,] adjacencyMatrix1 = GraphHelper.CreateAdjacencyMatrix(structure1.Atoms, structure1.Bonds);
            // Bond lengths
            BondLengthComparisons = CompareBondLengths(structure1.Atoms, atoms2Paired, adjacencyMatrix1);
            MaxBondLengthDiff = FindMaxBondLengthDiff(BondLengthComparisons);
            // An entry is dropped if either atom is hydrogen, so bonds to hydrogen do not affect
            // this maximum.
            MaxBondLengthDiffNoH = FindMaxBondLengthDiff(BondLengthComparisons.FindAll(
                bl => !ElementProperties.IsHydrogen(bl.Atom1.Symbol) &&
                      !ElementProperties.IsHydrogen(bl.Atom2.Symbol)));

            // creating graph for structure1 based on adjacency matrix 
            Graph graph1 = new Graph(adjacencyMatrix1);
            // Bond angles
            BondAngleComparisons = CompareBondAngles(structure1.Atoms, atoms2Paired, graph1);
            MaxBondAngleDiff = FindMaxBondAngleDiff(BondAngleComparisons);
            // An angle is dropped if any of its three atoms is hydrogen.
            MaxBondAngleDiffNoH = FindMaxBondAngleDiff(BondAngleComparisons.FindAll(
                ba => !ElementProperties.IsHydrogen(ba.Atom1.Symbol) &&
                      !ElementProperties.IsHydrogen(ba.Atom2.Symbol) &&
                      !ElementProperties.IsHydrogen(ba.Atom3.Symbol)));
            // Torsion angles
            TorsionAngleComparisons = CompareTorsionAngles(structure1.Atoms, atoms2Paired, graph1);
            MaxTorsionAngleDiff = FindMaxTorsionAngleDiff(TorsionAngleComparisons);
            // A torsion is dropped if any of its four atoms is hydrogen.
            MaxTorsionAngleDiffNoH = FindMaxTorsionAngleDiff(TorsionAngleComparisons.FindAll(
                ta => !ElementProperties.IsHydrogen(ta.Atom1.Symbol) &&
                      !ElementProperties.IsHydrogen(ta.Atom2.Symbol) &&
                      !ElementProperties.IsHydrogen(ta.Atom3.Symbol) &&
                      !ElementProperties.IsHydrogen(ta.Atom4.Symbol)));

            // Connectivity changes
            bool[,] adjacencyMatrix2 = GraphHelper.CreateAdjacencyMatrix(structure2.Atoms, structure2.Bonds);
            // A null excluded set means no pair is skipped.
            ChangedConnections = FindChangedConnections(adjacencyMatrix1, adjacencyMatrix2, pairingIndices, null, structure1.Atoms);
            // Indices are positions in structure1.Atoms, matching the loop indices of
            // FindChangedConnections.
            HashSet<int> hydrogenIndices = GetHydrogenIndices(structure1.Atoms);
            ChangedConnectionsNoH = FindChangedConnections(adjacencyMatrix1, adjacencyMatrix2, pairingIndices, hydrogenIndices, structure1.Atoms);
        }

        /// <summary>
        /// Visits only the upper triangle (j &gt; i), so each bond gives one entry, ordered by
        /// first then second atom index; both lengths are Cartesian distances in the units of
        /// CoordCart, and the entry stores structure1's atoms.
        /// </summary>
        private List<BondLengthComparison> CompareBondLengths(List<Atom> atoms1, List<Atom> atoms2Paired, bool[,] adjacencyMatrix1)
        {
            List<BondLengthComparison> bondLengthComparisons = new List<BondLengthComparison>();

            for (int i = 0; i < adjacencyMatrix1.GetLength(0); i++)
            {
                for (int j = i + 1; j < adjacencyMatrix1.GetLength(1); j++)
                {
                    if (adjacencyMatrix1[i, j])
                    {
                        float bondLength1 = Vector3.Distance(atoms1[i].CoordCart, atoms1[j].CoordCart);
                        float bondLength2 = Vector3.Distance(atoms2Paired[i].CoordCart, atoms2Paired[j].CoordCart);
                        BondLengthComparison bondLengthComparison = new BondLengthComparison
                        {
                            Atom1 = atoms1[i],
                            Atom2 = atoms1[j],
                            BondLength1 = bondLength1,
                            BondLength2 = bondLength2,
                            BondLengthsAbsDifference = Math.Abs(bondLength1 - bondLength2),
                        };
                        bondLengthComparisons.Add(bondLengthComparison);
                    }
                }
            }
            return bondLengthComparisons;
        }

        /// <summary>
        /// Aggregate without a seed throws on an empty sequence, hence the early null. The strict
        /// &gt; keeps the earliest entry on ties; e.g. differences 0.02, 0.05, 0.05 return the
        /// second entry.
        /// </summary>
        private BondLengthComparison FindMaxBondLengthDiff(List<BondLengthComparison> bondLengthComparisons)
        {
            if (bondLengthComparisons.Count == 0)
            {
                return null;
            }
            var maxDiffBondLength = bondLengthComparisons.
                Aggregate((max, current) => (current.BondLengthsAbsDifference > max.BondLengthsAbsDifference) ? current : max);
            return maxDiffBondLength;
        }

        /// <summary>
        /// Each triplet from FindTriplets holds three structure1 indices; the same indices select
        /// the paired structure2 atoms, and the difference is a plain absolute value with no
        /// wrapping.
        /// </summary>
        private List<BondAngleComparison> CompareBondAngles(
            List<Atom> atoms1,
            List<Atom> atoms2Paired,
            Graph graph)
        {
            List<BondAngleComparison> bondAngleComparisons = new List<BondAngleComparison>();

            List<List<int>> triplets = graph.FindTriplets();
            for (int i = 0; i < triplets.Count; i++)
            {
                int index1 = triplets[i][0];
                int index2 = triplets[i][1];
                int index3 = triplets[i][2];

                float angle1 = GeometryHelper.GetAngle(atoms1[index1].CoordCart, atoms1[index2].CoordCart, atoms1[index3].CoordCart);
                float angle2 = GeometryHelper.GetAngle(atoms2Paired[index1].CoordCart, atoms2Paired[index2].CoordCart, atoms2Paired[index3].CoordCart);
                BondAngleComparison angleComparison = new BondAngleComparison
                {
                    Atom1 = atoms1[index1],
                    Atom2 = atoms1[index2],
                    Atom3 = atoms1[index3],
                    BondAngle1 = angle1,
                    BondAngle2 = angle2,
                    BondAnglesAbsDifference = Math.Abs(angle1 - angle2),
                };
                bondAngleComparisons.Add(angleComparison);
            }
            return bondAngleComparisons;
        }

        /// <summary>
        /// Same empty-list and tie rules as FindMaxBondLengthDiff.
        /// </summary>
        private BondAngleComparison FindMaxBondAngleDiff(List<BondAngleComparison> bondAngleComparisons)
        {
            if (bondAngleComparisons.Count == 0)
            {
                return null;
            }
            var maxDiffBondAngle = bondAngleComparisons.
                Aggregate((max, current) => (current.BondAnglesAbsDifference > max.BondAnglesAbsDifference) ? current : max);
            return maxDiffBondAngle;
        }

        /// <summary>
        /// Unlike bond angles, torsion differences are wrapped by whole turns before taking the
        /// absolute value, since torsions run around a full circle.
        /// </summary>
        private List<TorsionAngleComparison> CompareTorsionAngles(
            List<Atom> atoms1,
            List<Atom> atoms2Paired,
            Graph graph)
        {
            List<TorsionAngleComparison> torsionAngleComparisons = new List<TorsionAngleComparison>();

            List<List<int>> quartets = graph.FindQuartets();
            for (int i = 0; i < quartets.Count; i++)
            {
                int index1 = quartets[i][0];
                int index2 = quartets[i][1];
                int index3 = quartets[i][2];
                int index4 = quartets[i][3];

                float torsionAngle1 = GeometryHelper.GetTorsionAngle(atoms1[index1].CoordCart, atoms1[index2].CoordCart, atoms1[index3].CoordCart, atoms1[index4].CoordCart);
                float torsionAngle2 = GeometryHelper.GetTorsionAngle(atoms2Paired[index1].CoordCart, atoms2Paired[index2].CoordCart, atoms2Paired[index3].CoordCart, atoms2Paired[index4].CoordCart);
                float diff = torsionAngle2 - torsionAngle1;
                // Moves the signed difference into [-180, 180) so angles either side of the ±180
                // seam compare as close; e.g. 170 and -170 give diff -340, floor(-340/360 + 0.5) =
                // floor(-0.44) = -1, so diff becomes 20 rather than 340.
                diff -= 360f * (float)Math.Floor(diff / 360f + 0.5f);
                TorsionAngleComparison angleComparison = new TorsionAngleComparison
                {
                    Atom1 = atoms1[index1],
                    Atom2 = atoms1[index2],
                    Atom3 = atoms1[index3],
                    Atom4 = atoms1[index4],
                    TorsionAngle1 = torsionAngle1,
                    TorsionAngle2 = torsionAngle2,
                    TorsionAnglesAbsDifference = Math.Abs(diff),
                };
                torsionAngleComparisons.Add(angleComparison);
            }
            return torsionAngleComparisons;
        }

        /// <summary>
        /// Same empty-list and tie rules as FindMaxBondLengthDiff.
        /// </summary>
        private TorsionAngleComparison FindMaxTorsionAngleDiff(List<TorsionAngleComparison> torsionAngleComparisons)
        {
            if (torsionAngleComparisons.Count == 0)
            {
                return null;
            }
            var maxDiffTorsionAngle = torsionAngleComparisons.
                Aggregate((max, current) => (current.TorsionAnglesAbsDifference > max.TorsionAnglesAbsDifference) ? current : max);
            return maxDiffTorsionAngle;
        }

        /// <summary>
        /// Walks each unordered pair of structure1 indices once (ind2 &gt; ind1) and looks up that
        /// pair in adjacencyMatrix2 through pairingIndices, since the second matrix is indexed in
        /// structure2's own atom order.
        /// </summary>
        private List<ConnectivityComparison> FindChangedConnections(
            bool[,] adjacencyMatrix1,
            bool[,] adjacencyMatrix2,
            int[] pairingIndices,
            HashSet<int> excludedIndices,
            List<Atom> atoms1)
        {
            List<ConnectivityComparison> changedConnections = new List<ConnectivityComparison>();
            for (int ind1 = 0; ind1 < adjacencyMatrix1.GetLength(0); ind1++)
            {
                // Skipping ind1 drops its whole row and the inner check drops the column, so a
                // pair is kept only if neither atom is excluded.
                if (excludedIndices != null && excludedIndices.Contains(ind1))
                {
                    continue;
                }
                for (int ind2 = ind1 + 1; ind2 < adjacencyMatrix1.GetLength(1); ind2++)
                {
                    if (excludedIndices != null && excludedIndices.Contains(ind2))
                    {
                        continue;
                    }
                    bool isBonded1 = adjacencyMatrix1[ind1, ind2];
                    bool isBonded2 = adjacencyMatrix2[pairingIndices[ind1], pairingIndices[ind2]];
                    // e.g. bonded in structure1 but not in structure2 yields an entry whose
                    // IsBroken is true.
                    if (isBonded1 != isBonded2)
                    {
                        ConnectivityComparison connectivityComparison = new ConnectivityComparison
                        {
                            Atom1 = atoms1[ind1],
                            Atom2 = atoms1[ind2],
                            IsBonded1 = isBonded1,
                            IsBonded2 = isBonded2
                        };
                        changedConnections.Add(connectivityComparison);
                    }
                }
            }
            return changedConnections;
        }

        /// <summary>
        /// Returns positions in structure1 order of atoms whose symbol ElementProperties.IsHydrogen
        /// accepts.
        /// </summary>
        private HashSet<int> GetHydrogenIndices(List<Atom> atoms)
        {
            HashSet<int> hydrogenIndices = new HashSet<int>();
            for (int i = 0; i < atoms.Count; i++)
            {
                if (ElementProperties.IsHydrogen(atoms[i].Symbol))
                {
                    hydrogenIndices.Add(i);
                }
            }
            return hydrogenIndices;
        }
    }
}
