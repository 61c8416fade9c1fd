using System;
using System.Collections.Generic;
using System.Numerics;

namespace checkCIF_DFT
{
    /// <summary>
    /// Represents a collection of bins that organize atomic indices based on their spatial positions.
    /// </summary>
    /// <remarks>
    /// This class partitions 3D space into discrete bins (voxels) and maintains mappings from each bin
    /// to the atoms contained within it. Efficiently retrieving nearby atoms in a localized region helps improve almost all nearest neighbor search tasks.  
    /// </remarks>
    internal class BinCollection
    {
        // Maximum number of bins before switching to a sparse representation using a Dictionary.
        private const int MaxBinsForArray = 1000000;

        private BinMode binMode;

        private readonly float binSize;

        // Number of bins along each axis.
        private int nBinsX, nBinsY, nBinsZ;

        // Array containing all bins.
        // Only used if the number of bins does not exceed MaxBinsForArray and the data is likely dense.
        private List<int>[,,] bins;

        // Dictionary containing all bins.
        // Only used if the number of bins exceeds MaxBinsForArray and/or if the data is likely sparse.
        private Dictionary<Index3, List<int>> binDictionary;

        private Vector3 minBounds;

        /// <summary>
        /// Creates a new bin collection based on a global bin size (e.g. a maximum nearest neighbor distance)  
        /// </summary>
        /// <param name="positions">Locations of all elements</param>
        /// <param name="binSize">Bin size</param>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="ArgumentException"></exception>
        public BinCollection(Vector3[] positions, float binSize)
        {
            if (positions == null)
            {
                throw new ArgumentNullException(nameof(positions));
            }

            if (positions.Length == 0)
            {
                throw new ArgumentException("Positions array must not be empty.", nameof(positions));
            }

            this.binSize = binSize;

            BuildBins(positions, binSize);
        }

        /// <summary>
        /// Finds the indices of all elements that lie in the neighboring bins of a given position.
        /// </summary>
        /// <remarks>
        /// 3 x 3 x 3
        /// </remarks>
        /// <param name="position">The position to query.</param>
        /// <param name="neighborIndices">An array to be filled with atom indices.</param>
        /// <returns>The number of neighboring atom indices found.</returns>
        /// <exception cref="InvalidOperationException">Index buffer too small for neighbor list.</exception>
        /// <exception cref="NotSupportedException">Spatial bin mode not supported!</exception>
        public int Fill3x3x3NeighborIndices(Vector3 position, int[] neighborIndices)
        {
            // Queries outside the bounds are clamped onto edge bins, so indexing never goes out of
            // range. Returned indices are candidates only and are not filtered by distance. For a
            // query inside the bounds, every atom within binSize of it is among them.
            GetBinIndex(position, out int centerBinI, out int centerBinJ, out int centerBinK);

            // Clips the 3 x 3 x 3 block at the grid edges; a grid with one bin per axis visits
            // only that bin.
            int minI = Math.Max(0, centerBinI - 1);
            int maxI = Math.Min(centerBinI + 1, nBinsX - 1);
            int minJ = Math.Max(0, centerBinJ - 1);
            int maxJ = Math.Min(centerBinJ + 1, nBinsY - 1);
            int minK = Math.Max(0, centerBinK - 1);
            int maxK = Math.Min(centerBinK + 1, nBinsZ - 1);

            int totalIndicesFound = 0;

            // The lookup is chosen once per call, so the triple loop does not branch on the mode.
            Func<int, int, int, List<int>> getBinIndices;

            if (binMode == BinMode.Array)
            {
                getBinIndices = GetBinIndicesArray;
            }
            else if (binMode == BinMode.Dictionary)
            {
                getBinIndices = GetBinIndicesDictionary;
            }
            else
            {
                throw new NotSupportedException("Spatial bin mode not supported!");
            }

            // 3 x 3 x 3
            for (int i = minI; i <= maxI; i++)
            {
                for (int j = minJ; j <= maxJ; j++)
                {
                    for (int k = minK; k <= maxK; k++)
                    {
                        List<int> atomIndices = getBinIndices(i, j, k);

                        if (atomIndices == null) // This also catches null references for unpopulated Dictionary values.
                            continue;

                        int countAtomIndices = atomIndices.Count;

                        if (countAtomIndices == 0)
                            continue;

                        // Just in case we land in a pathological situation.
                        if (totalIndicesFound + countAtomIndices > neighborIndices.Length)
                        {
                            // Indices copied before the overflow stay in the buffer. Each atom
                            // sits in exactly one bin, so a buffer of positions.Length entries
                            // always suffices.
                            throw new InvalidOperationException("Index buffer too small for neighbor list.");
                        }

                        // Copy the found elements' indices into the buffer
                        for (int idx = 0; idx < countAtomIndices; idx++)
                        {
                            neighborIndices[totalIndicesFound++] = atomIndices[idx];
                        }
                    }
                }
            }

            return totalIndicesFound;
        }


        /// <summary>
        /// Buids bins (or indices for bins) such that all atoms in neighboring bins will be within a distance of BinSize.
        /// </summary>
        /// <param name="positions"></param>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        private void BuildBins(Vector3[] positions, float binSize)
        {
            // A zero size would divide by zero below, and a negative size would give negative bin
            // counts.
            if (binSize <= 0)
                throw new ArgumentOutOfRangeException(nameof(binSize));

            // minBounds is kept because every later bin index, including those of queries, is
            // measured from it.
            CalculateBinsBounds(positions, out minBounds, out Vector3 maxBounds);

            // At least one bin, even if the positions have no extent
            nBinsX = Math.Max(1, (int)Math.Ceiling((maxBounds.X - minBounds.X) / binSize));
            // Example per axis: an extent of 10.0 with binSize 2.0 gives Ceiling(5.0) = 5 bins,
            // while an extent of 10.5 gives 6.
            nBinsY = Math.Max(1, (int)Math.Ceiling((maxBounds.Y - minBounds.Y) / binSize));
            nBinsZ = Math.Max(1, (int)Math.Ceiling((maxBounds.Z - minBounds.Z) / binSize));

            // The product is taken as long because three axis counts of a few thousand already
            // exceed int range, e.g. 2000^3 = 8e9.
            long totalBins = (long)nBinsX * nBinsY * nBinsZ;

            // Above 1,000,000 bins a dense array of mostly empty slots costs too much memory, so
            // only occupied bins are stored.
            if (totalBins > MaxBinsForArray)
            {
                // Dense representation would be too big, use sparse
                binMode = BinMode.Dictionary;
                BuildBinsDictionary(positions);
            }
            else
            {
                binMode = BinMode.Array;
                BuildBinsArray(positions);
            }
        }

        /// <summary>
        /// Fills the bins using a 3D array of bins.
        /// </summary>
        /// <param name="positions"></param>
        private void BuildBinsArray(Vector3[] positions)
        {
            // Slots start null and get a list only when an atom lands in them.
            bins = new List<int>[nBinsX, nBinsY, nBinsZ];

            for (int i = 0; i < positions.Length; i++)
            {
                GetBinIndex(positions[i], out int binI, out int binJ, out int binK);

                if (bins[binI, binJ, binK] == null)
                    bins[binI, binJ, binK] = new List<int>();

                // Indices are added in ascending order, so each bin's list is sorted and every
                // atom is in exactly one bin.
                bins[binI, binJ, binK].Add(i);
            }
        }

        /// <summary>
        /// Fills the bins using a dictionary of bins.
        /// </summary>
        /// <param name="positions"></param>
        private void BuildBinsDictionary(Vector3[] positions)
        {
            binDictionary = new Dictionary<Index3, List<int>>();

            for (int i = 0; i < positions.Length; i++)
            {
                GetBinIndex(positions[i], out int binI, out int binJ, out int binK);

                // Index3 supplies value equality and hashing, so equal bin triples share one
                // dictionary entry.
                var index3d = new Index3(binI, binJ, binK);

                if (!binDictionary.TryGetValue(index3d, out List<int> lst))
                {
                    lst = new List<int>();
                    binDictionary.Add(index3d, lst);
                }

                lst.Add(i);
            }
        }

        /// <summary>
        /// Calculates the 3D array index where a given position resides.
        /// </summary>
        /// <param name="position"></param>
        /// <param name="binI"></param>
        /// <param name="binJ"></param>
        /// <param name="binK"></param>
        private void GetBinIndex(Vector3 position, out int binI, out int binJ, out int binK)
        {
            // Example: with minBounds.X = -1.0 and binSize 2.0, x = 3.9 gives Floor(4.9 / 2.0) =
            // 2.
            Vector3 relativePos = position - minBounds;

            binI = (int)Math.Floor(relativePos.X / binSize);
            binJ = (int)Math.Floor(relativePos.Y / binSize);
            binK = (int)Math.Floor(relativePos.Z / binSize);

            // Clamping keeps the max-bound point inside the grid. For example, an extent of 10.0
            // with binSize 2.0 gives Floor(5.0) = 5, which is clamped to bin 4. It also pulls
            // out-of-bounds queries onto the edge bins.
            binI = MathHelper.Clamp(binI, 0, nBinsX - 1);
            binJ = MathHelper.Clamp(binJ, 0, nBinsY - 1);
            binK = MathHelper.Clamp(binK, 0, nBinsZ - 1);
        }

        /// <summary>
        /// Calculates the maximum and minimum of the bins.
        /// </summary>
        /// <param name="positions"></param>
        /// <param name="minBounds"></param>
        /// <param name="maxBounds"></param>
        private void CalculateBinsBounds(Vector3[] positions, out Vector3 minBounds, out Vector3 maxBounds)
        {
            // The infinite seeds are replaced by the first position; the constructor rejects an
            // empty array, so they never survive.
            minBounds = new Vector3(float.PositiveInfinity, float.PositiveInfinity, float.PositiveInfinity);
            maxBounds = new Vector3(float.NegativeInfinity, float.NegativeInfinity, float.NegativeInfinity);

            for (int i = 0; i < positions.Length; i++)
            {
                Vector3 pos = positions[i];
                minBounds = Vector3.Min(minBounds, pos);
                maxBounds = Vector3.Max(maxBounds, pos);
            }
        }

        /// <summary>
        /// Retrieves the indices of all atoms in the (i, j, k) bin from the 3D array.
        /// </summary>
        /// <param name="i"></param>
        /// <param name="j"></param>
        /// <param name="k"></param>
        /// <returns></returns>
        private List<int> GetBinIndicesArray(int i, int j, int k)
        {
            // Returns null for a bin no atom fell into.
            return bins[i, j, k];
        }

        /// <summary>
        /// Retrieves the indices of all atoms in the (i, j, k) bin from the dictionary of bins.
        /// </summary>
        /// <param name="i"></param>
        /// <param name="j"></param>
        /// <param name="k"></param>
        /// <returns></returns>
        private List<int> GetBinIndicesDictionary(int i, int j, int k)
        {
            var index3d = new Index3(i, j, k);
            // lst stays null for an unoccupied bin, which the caller skips.
            binDictionary.TryGetValue(index3d, out List<int> lst);
            return lst;
        }
    }

    /// <summary>
    /// A double precision version of a BinCollection.
    /// </summary>
    /// <remarks>
    /// This class partitions 3D space into discrete bins (voxels) and maintains mappings from each bin
    /// to the atoms contained within it. Efficiently retrieving nearby atoms in a localized region helps improve almost all nearest neighbor search tasks.  
    /// </remarks>
    internal class BinCollectionD
    {
        // Maximum number of bins before switching to a sparse representation using a Dictionary.
        private const int MaxBinsForArray = 1000000;

        private BinMode binMode;

        /// <summary>
        /// Must be positive; BuildBins rejects zero or negative values.
        /// </summary>
        private readonly double binSize;

        // Number of bins along each axis.
        private int nBinsX, nBinsY, nBinsZ;

        // Array containing all bins.
        // Only used if the number of bins does not exceed MaxBinsForArray and the data is likely dense.
        private List<int>[,,] bins;

        // Dictionary containing all bins.
        // Only used if the number of bins exceeds MaxBinsForArray and/or if the data is likely sparse.
        private Dictionary<Index3, List<int>> binDictionary;

        /// <summary>
        /// This is the origin of the double-precision grid; all bin indices, including those of
        /// later queries, are measured from it.
        /// </summary>
        private System.DoubleNumerics.Vector3 minBounds;

        /// <summary>
        /// Creates a new bin collection based on a global bin size (e.g. a maximum nearest neighbor distance)  
        /// </summary>
        /// <param name="positions"></param>
        /// <param name="binSize"></param>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="ArgumentException"></exception>
        public BinCollectionD(System.DoubleNumerics.Vector3[] positions, double binSize)
        {
            if (positions == null)
            {
                throw new ArgumentNullException(nameof(positions));
            }

            if (positions.Length == 0)
            {
                throw new ArgumentException("Positions array must not be empty.", nameof(positions));
            }

            this.binSize = binSize;

            BuildBins(positions, binSize);
        }

        /// <summary>
        /// Finds the indices of all elements that lie in the neighboring bins of a given position.
        /// </summary>
        /// <remarks>
        /// 3 x 3 x 3
        /// </remarks>
        /// <param name="position">The position to query.</param>
        /// <param name="neighborIndices">An array to be filled with atom indices.</param>
        /// <returns>The number of neighboring atom indices found.</returns>
        /// <exception cref="InvalidOperationException"></exception>
        /// <exception cref="NotSupportedException"></exception>
        public int Fill3x3x3NeighborIndices(System.DoubleNumerics.Vector3 position, int[] neighborIndices)
        {
            // As in BinCollection, out-of-bounds queries are clamped onto edge bins and the result
            // is not filtered by distance.
            GetBinIndex(position, out int centerBinI, out int centerBinJ, out int centerBinK);

            int minI = Math.Max(0, centerBinI - 1);
            int maxI = Math.Min(centerBinI + 1, nBinsX - 1);
            int minJ = Math.Max(0, centerBinJ - 1);
            int maxJ = Math.Min(centerBinJ + 1, nBinsY - 1);
            int minK = Math.Max(0, centerBinK - 1);
            int maxK = Math.Min(centerBinK + 1, nBinsZ - 1);

            int totalIndicesFound = 0;

            Func<int, int, int, List<int>> getBinIndices;

            if (binMode == BinMode.Array)
            {
                getBinIndices = GetBinIndicesArray;
            }
            else if (binMode == BinMode.Dictionary)
            {
                getBinIndices = GetBinIndicesDictionary;
            }
            else
            {
                throw new NotSupportedException("Spatial bin mode not supported!");
            }

            for (int i = minI; i <= maxI; i++)
            {
                for (int j = minJ; j <= maxJ; j++)
                {
                    for (int k = minK; k <= maxK; k++)
                    {
                        List<int> atomIndices = getBinIndices(i, j, k);

                        if (atomIndices == null) // This also catches null references for unpopulated Dictionary values.
                            continue;

                        int countAtomIndices = atomIndices.Count;

                        if (countAtomIndices == 0)
                            continue;

                        // Just in case we land in a pathological situation.
                        if (totalIndicesFound + countAtomIndices > neighborIndices.Length)
                        {
                            // Indices copied before the overflow stay in the buffer;
                            // positions.Length entries always suffice.
                            throw new InvalidOperationException("Index buffer too small for neighbor list.");
                        }

                        // Copy the found elements' indices into the buffer
                        for (int idx = 0; idx < countAtomIndices; idx++)
                        {
                            neighborIndices[totalIndicesFound++] = atomIndices[idx];
                        }
                    }
                }
            }

            return totalIndicesFound;
        }


        /// <summary>
        /// Builds bins (or indices for bins) such that all atoms in neighboring bins will be within a distance of <see cref="binSize"/>.
        /// </summary>
        /// <param name="positions"></param>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        private void BuildBins(System.DoubleNumerics.Vector3[] positions, double binSize)
        {
            // Zero would divide by zero below, and a negative size would give negative bin counts.
            if (binSize <= 0)
                throw new ArgumentOutOfRangeException(nameof(binSize));

            CalculateBinsBounds(positions, out minBounds, out System.DoubleNumerics.Vector3 maxBounds);

            // At least one bin, even if the positions have no extent
            nBinsX = Math.Max(1, (int)Math.Ceiling((maxBounds.X - minBounds.X) / binSize));
            nBinsY = Math.Max(1, (int)Math.Ceiling((maxBounds.Y - minBounds.Y) / binSize));
            nBinsZ = Math.Max(1, (int)Math.Ceiling((maxBounds.Z - minBounds.Z) / binSize));

            // The product is a long because, e.g., 2000 bins per axis gives 8e9, which is beyond
            // int range.
            long totalBins = (long)nBinsX * nBinsY * nBinsZ;

            if (totalBins > MaxBinsForArray)
            {
                // Dense representation would be too big, use sparse
                binMode = BinMode.Dictionary;
                BuildBinsDictionary(positions);
            }
            else
            {
                binMode = BinMode.Array;
                BuildBinsArray(positions);
            }
        }

        /// <summary>
        /// Populates a 3D rank 3 array of bins.
        /// </summary>
        /// <param name="positions"></param>
        private void BuildBinsArray(System.DoubleNumerics.Vector3[] positions)
        {
            // Lists are created lazily, so unoccupied bins stay null.
            bins = new List<int>[nBinsX, nBinsY, nBinsZ];

            for (int i = 0; i < positions.Length; i++)
            {
                GetBinIndex(positions[i], out int binI, out int binJ, out int binK);

                if (bins[binI, binJ, binK] == null)
                    bins[binI, binJ, binK] = new List<int>();

                bins[binI, binJ, binK].Add(i);
            }
        }

        /// <summary>
        /// Populates a Dictionary of (three-dimensional) indices of bins.
        /// </summary>
        /// <param name="positions"></param>
        private void BuildBinsDictionary(System.DoubleNumerics.Vector3[] positions)
        {
            binDictionary = new Dictionary<Index3, List<int>>();

            for (int i = 0; i < positions.Length; i++)
            {
                GetBinIndex(positions[i], out int binI, out int binJ, out int binK);

                var index3d = new Index3(binI, binJ, binK);

                if (!binDictionary.TryGetValue(index3d, out List<int> lst))
                {
                    lst = new List<int>();
                    binDictionary.Add(index3d, lst);
                }

                lst.Add(i);
            }
        }

        /// <summary>
        /// Calculates the 3D array index where a given position resides.
        /// </summary>
        /// <param name="position"></param>
        /// <param name="binI"></param>
        /// <param name="binJ"></param>
        /// <param name="binK"></param>
        private void GetBinIndex(System.DoubleNumerics.Vector3 position, out int binI, out int binJ, out int binK)
        {
            var relativePos = position - minBounds;

            binI = (int)Math.Floor(relativePos.X / binSize);
            binJ = (int)Math.Floor(relativePos.Y / binSize);
            binK = (int)Math.Floor(relativePos.Z / binSize);

            // Clamping keeps the max-bound point and any out-of-bounds query inside the grid.
            binI = MathHelper.Clamp(binI, 0, nBinsX - 1);
            binJ = MathHelper.Clamp(binJ, 0, nBinsY - 1);
            binK = MathHelper.Clamp(binK, 0, nBinsZ - 1);
        }

        /// <summary>
        /// Calculates the maximum and minimum for a set of positions.
        /// </summary>
        /// <param name="positions"></param>
        /// <param name="minBounds"></param>
        /// <param name="maxBounds"></param>
        private void CalculateBinsBounds(System.DoubleNumerics.Vector3[] positions, out System.DoubleNumerics.Vector3 minBounds, out System.DoubleNumerics.Vector3 maxBounds)
        {
            // The constructor rejects an empty array, so these infinite seeds never survive the
            // loop.
            minBounds = new System.DoubleNumerics.Vector3(double.PositiveInfinity, double.PositiveInfinity, double.PositiveInfinity);
            maxBounds = new System.DoubleNumerics.Vector3(double.NegativeInfinity, double.NegativeInfinity, double.NegativeInfinity);

            for (int i = 0; i < positions.Length; i++)
            {
                System.DoubleNumerics.Vector3 pos = positions[i];
                minBounds = System.DoubleNumerics.Vector3.Min(minBounds, pos);
                maxBounds = System.DoubleNumerics.Vector3.Max(maxBounds, pos);
            }
        }

        private List<int> GetBinIndicesArray(int i, int j, int k)
        {
            return bins[i, j, k];
        }

        private List<int> GetBinIndicesDictionary(int i, int j, int k)
        {
            var index3d = new Index3(i, j, k);
            // lst is null when the bin is unoccupied.
            binDictionary.TryGetValue(index3d, out List<int> lst);
            return lst;
        }
    }
}
