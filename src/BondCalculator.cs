/*
 * Finds bonds by spatial binning. Each atom is tested only against atoms in the neighboring bins,
 * not against every other atom. The bins are sized by the largest possible bond length. Each pair
 * is tested once, with a distance limit from BondCriterion. Atoms are processed in parallel, so
 * the order of the returned bonds can vary.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Threading.Tasks;

namespace checkCIF_DFT
{
    class BondCalculator
    {
        public List<Bond> GenerateBonds(List<Atom> atoms, BondsConfig bondsConfig)
        {
            if (atoms == null) throw new ArgumentNullException(nameof(atoms));
            if (atoms.Count == 0) return new List<Bond>();

            var bondCriterion = new BondCriterion(bondsConfig);
            float[] covalentRadii = bondCriterion.GetCovalentRadii(atoms, out float maxCovalentRadius);
            // The search distance is the bond limit for two atoms of the largest radius, so no
            // bond can reach past one neighboring bin.
            float searchDistance = bondCriterion.GetSearchDistance(maxCovalentRadius);
            var binCollection = new AtomBinCollection(atoms, searchDistance);

            var bondsBag = new ConcurrentBag<Bond>();
            Parallel.For(0, atoms.Count, i =>
            {
                // The buffer is allocated per iteration so parallel iterations do not share it.
                // Its size, atoms.Count, is enough for any number of neighbors.
                var neighborIndices = new int[atoms.Count];
                int neighborCount = binCollection.Fill3x3x3NeighborIndices(atoms[i], neighborIndices);

                for (int j = 0; j < neighborCount; j++)
                {
                    int candidate = neighborIndices[j];

                    // Keeping only candidate > i tests each unordered pair once and skips
                    // self-pairs.
                    if (candidate <= i) continue; // to avoid dups and self pairing

                    float maxAllowedDistance = bondCriterion.GetMaxBondDistance(covalentRadii[i], covalentRadii[candidate]);
                    float maxAllowedDistanceSquared = maxAllowedDistance * maxAllowedDistance;

                    // Comparing squared distances avoids a square root. A distance exactly equal
                    // to the limit does not count as a bond.
                    if (Vector3.DistanceSquared(atoms[i].CoordCart, atoms[candidate].CoordCart) < maxAllowedDistanceSquared)
                    {
                        var bond = new Bond(atoms[i], atoms[candidate]);
                        bondsBag.Add(bond);
                    }
                }
            });

            return bondsBag.ToList();
        }
    }
}
