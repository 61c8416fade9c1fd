/*
 * Estimates solvent-accessible and solvent volumes of a cell by classifying the points of a
 * regular fractional grid. Each point is checked against nearby atoms found through a
 * BinCollection built on the symmetrized atoms plus extended images. A point is marked 0 inside
 * any van der Waals sphere, 1 within that radius plus 1.2 Å of some atom, and 2 otherwise. A
 * sequential pass then marks as 3 each 1 point lying within 1.2 Å of a 2 point. Volumes are point
 * counts times the volume per point, and the solvent volume includes the shell points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Threading;
using System.Threading.Tasks;

namespace checkCIF_DFT {
    class VoidsCalculator {
        private const float GridSpacingAngstrom = 0.2f;
        private const float SolventRadius = 1.2f;

        /// <summary>
        /// Both overloads run the same calculation; this one also returns the Cartesian grid points
        /// and the per-point values 0 to 3.
        /// </summary>
        public void CalculateVoids(Structure structure, out Vector3[,,] gridPoints, out int[,,] gridValues, out float solventAccessibleVolume, out float solventVolume) {
            CalculateVoidsCore(structure, out gridPoints, out gridValues, out solventAccessibleVolume, out solventVolume);
        }

        public void CalculateVoids(Structure structure, out float solventAccessibleVolume, out float solventVolume) {
            CalculateVoidsCore(structure, out _, out _, out solventAccessibleVolume, out solventVolume);
        }

        /// <summary>
        /// Classification must finish before the shell pass, which reads value 2 and upgrades value
        /// 1. With no atoms, Max() on the empty dictionary throws.
        /// </summary>
        private void CalculateVoidsCore(Structure structure, out Vector3[,,] gridPoints, out int[,,] gridValues, out float solventAccessibleVolume, out float solventVolume) {
            gridPoints = GenerateGridPoints(structure, out float[] gridStepsFract);
            gridValues = new int[gridPoints.GetLength(0), gridPoints.GetLength(1), gridPoints.GetLength(2)];
            var vdwByElement = GetVdwRadiusByElement(structure.Atoms);
            // An atom farther than the largest vdW radius plus the probe radius cannot change any
            // point's value. This distance therefore bounds the image atoms that are generated and
            // is the distance given to BinCollection.
            float maxProbeRadius = vdwByElement.Values.Max() + SolventRadius;
            var atoms = GetAtoms(structure, maxProbeRadius); // Optimized by only caching atoms that could possible contribute to the grid 
            var atomBins = new BinCollection(GetCartesianPositions(atoms), maxProbeRadius);

            var solventAccessibleCounter = SetSolventAccesiblePoints(gridPoints, gridValues, atoms, atomBins, vdwByElement);

            var gridStepsCart = CreateGridStepsCart(gridStepsFract, structure.CellMatrix);
            var neighborIndicesShift = GenerateNeighborShifts(gridStepsCart);

            var solventShellCount = SetSolventShellPoints(gridValues, neighborIndicesShift);

            // Each point stands for an equal share of the cell, e.g. a 1000 Å³ cell on a 50×50×50
            // grid gives dv = 0.008 Å³.
            float dv = structure.CellParameters.CellVolume() / gridValues.Length;
            solventAccessibleVolume = solventAccessibleCounter * dv;
            solventVolume = (solventAccessibleCounter + solventShellCount) * dv;
        }

        private Vector3[,,] GenerateGridPoints(Structure structure, out float[] gridStepsFract) {
            // Rounding to one decimal is followed by the int cast, which truncates, so a = 10.13 Å
            // gives 50.65 and 50 points. Each axis keeps at least one point.
            int nx = Math.Max(1, (int)Math.Round(structure.CellParameters.cellLengthA / GridSpacingAngstrom, 1));
            int ny = Math.Max(1, (int)Math.Round(structure.CellParameters.cellLengthB / GridSpacingAngstrom, 1));
            int nz = Math.Max(1, (int)Math.Round(structure.CellParameters.cellLengthC / GridSpacingAngstrom, 1));
            float stepA = 1.0f / nx;
            float stepB = 1.0f / ny;
            float stepC = 1.0f / nz;
            gridStepsFract = new float[] { stepA, stepB, stepC };
            Vector3[,,] gridPoints = new Vector3[nx, ny, nz];
            Matrix4x4 cellMat = structure.CellMatrix;

            for (int i = 0; i < nx; i++) {
                for (int j = 0; j < ny; j++) {
                    for (int k = 0; k < nz; k++) {
                        // Points sit at sub-cell centers, offset by half a step, and are converted
                        // to Cartesian by the cell matrix.
                        Vector3 pt = Vector3.Transform(new Vector3((i + 0.5f) * stepA, (j + 0.5f) * stepB, (k + 0.5f) * stepC), cellMat);
                        gridPoints[i, j, k] = pt;
                    }
                }
            }

            return gridPoints;
        }

        private Dictionary<string, float> GetVdwRadiusByElement(List<Atom> atoms) {
            var vdwByElement = new Dictionary<string, float>();

            // Convert each atom's symbol to VdW radius once
            for (int i = 0; i < atoms.Count; i++) {
                string symbol = atoms[i].Symbol;
                // Each distinct symbol is looked up once; an unknown symbol throws from
                // GetVdwRadius.
                if (!vdwByElement.ContainsKey(symbol)) {
                    vdwByElement[symbol] = GetVdwRadius(symbol);
                }
            }

            return vdwByElement;
        }

        private float GetVdwRadius(string elementSymbol) {
            if (ElementProperties.ElementDictionary.TryGetValue(elementSymbol, out var elementData)) {
                return elementData.vdwRadiusAng;
            }

            // Throw an error that indicates the value was not found in the dictionary
            throw new InvalidOperationException($"VdW radius not found for element: {elementSymbol}");
        }

        public List<Atom> GetAtoms(Structure structure, float accessibleSolventRadius) {
            // Left center coords (0.5, 0.5, 0.5) inside cell
            var atoms = structure.GetAtomsSymmetrized(RecenterStyle.AtomsInCell);
            // Atoms from GetAtomsExtended are appended after the symmetrized ones. The bin and
            // radius-table indices therefore refer to this combined list.
            var atomsExtended = structure.GetAtomsExtended(atoms, accessibleSolventRadius, false);
            atoms.AddRange(atomsExtended);
            return atoms;
        }

        private int SetSolventAccesiblePoints(Vector3[,,] gridPoints, int[,,] gridValues, List<Atom> atoms, BinCollection atomBins, Dictionary<string, float> vdwByElement) {
            var vdwTableSqr = new float[atoms.Count];
            var vdwSolventTableSqr = new float[atoms.Count];

            // Squared radii per atom index let points be compared by squared distance, e.g. vdW
            // 1.7 gives 2.89 and the solvent limit gives 2.9² = 8.41.
            for (int i = 0; i < atoms.Count; i++) {
                float vdw = vdwByElement[atoms[i].Symbol];
                vdwTableSqr[i] = vdw * vdw;
                float vdwSolvent = vdw + SolventRadius;
                vdwSolventTableSqr[i] = vdwSolvent * vdwSolvent;
            }

            int nx = gridPoints.GetLength(0);
            int ny = gridPoints.GetLength(1);
            int nz = gridPoints.GetLength(2);
            // Each Parallel.For iteration fills one i slab of gridValues, so writes never overlap.
            // Value-2 points are counted per thread and added once with Interlocked.Add.
            int solventAccessibleCounter = 0;

            // Thread-local buffers and counters keep 'Parallel.For' efficient
            Parallel.For(
                0, nx,
                () => new ThreadLocalData {
                    atomBuffer = new int[512],
                    localCount = 0
                },
                (i, state, threadData) => {
                    // This thread's buffer is reused for every point. Fill3x3x3NeighborIndices
                    // writes candidate atom indices into it and returns how many.
                    int[] atomBuffer = threadData.atomBuffer;

                    for (int j = 0; j < ny; j++) {
                        for (int k = 0; k < nz; k++) {
                            var gridPoint = gridPoints[i, j, k];
                            int count = atomBins.Fill3x3x3NeighborIndices(gridPoint, atomBuffer);

                            int value = GetSolventAccessibleValue(gridPoint, atoms, atomBuffer, count, vdwTableSqr, vdwSolventTableSqr);
                            gridValues[i, j, k] = value;

                            if (value == 2) {
                                threadData.localCount++;
                            }
                        }
                    }

                    return threadData;
                },
                (threadData) => {
                    Interlocked.Add(ref solventAccessibleCounter, threadData.localCount);
                }
            );

            return solventAccessibleCounter;
        }

        public int GetSolventAccessibleValue(Vector3 gridPoint, List<Atom> atoms, int[] neighborBuffer, int neighborCount, float[] vdwTableSqr, float[] vdwSolventTableSqr) {
            bool fullyVacant = true;
            // A point becomes 0 as soon as any candidate lies within its vdW radius, so all
            // candidates must be checked. For example, at 2.0 Å from a 1.7 Å atom the squared
            // distance is 4.0: not below 2.89 but below 8.41, so the point is at best 1.
            for (int i = 0; i < neighborCount; i++) {
                int atomIndex = neighborBuffer[i];
                var atom = atoms[atomIndex];
                float distanceSqr = Vector3.DistanceSquared(gridPoint, atom.CoordCart);

                // Occupied if within vdwRadius
                if (distanceSqr < vdwTableSqr[atomIndex]) {
                    return 0; // Occupied
                }

                // Check if within solvent shell
                if (fullyVacant && distanceSqr < vdwSolventTableSqr[atomIndex]) {
                    fullyVacant = false;
                }
            }

            return fullyVacant ? 2 : 1; // 2 = fully solvent, 1 = partial solvent
        }

        private Vector3[] CreateGridStepsCart(float[] gridStepsFract, Matrix4x4 cellMatrix) {
            var gridStepA = Vector3.Transform(new Vector3(gridStepsFract[0], 0, 0), cellMatrix);
            var gridStepB = Vector3.Transform(new Vector3(0, gridStepsFract[1], 0), cellMatrix);
            var gridStepC = Vector3.Transform(new Vector3(0, 0, gridStepsFract[2]), cellMatrix);

            return new Vector3[] { gridStepA, gridStepB, gridStepC };
        }

        private List<int[]> GenerateNeighborShifts(Vector3[] gridStepsCart) {
            var gridStepA = gridStepsCart[0];
            var gridStepB = gridStepsCart[1];
            var gridStepC = gridStepsCart[2];

            // Index ranges are ceil(1.2 / step length) per axis, e.g. ±6 for 0.2 Å steps. The
            // length test keeps only offsets whose combined Cartesian displacement is within 1.2
            // Å, which handles oblique axes.
            int rad_a = (int)Math.Ceiling(SolventRadius / gridStepA.Length());
            int rad_b = (int)Math.Ceiling(SolventRadius / gridStepB.Length());
            int rad_c = (int)Math.Ceiling(SolventRadius / gridStepC.Length());
            float shiftRad2 = 1.2f * 1.2f;
            List<int[]> neighborIndicesShift = new List<int[]>();

            // Go from -rad_a to rad_a and so on...
            for (int i = -rad_a; i <= rad_a; i++) {
                for (int j = -rad_b; j <= rad_b; j++) {
                    for (int k = -rad_c; k <= rad_c; k++) {
                        if (((i * gridStepA) + (j * gridStepB) + (k * gridStepC)).LengthSquared() <= shiftRad2) {
                            neighborIndicesShift.Add(new int[] { i, j, k });
                        }
                    }
                }
            }

            return neighborIndicesShift;
        }

        private int SetSolventShellPoints(int[,,] gridValues, List<int[]> neighborIndicesShift) {
            int nx = gridValues.GetLength(0);
            int ny = gridValues.GetLength(1);
            int nz = gridValues.GetLength(2);
            int shellCount = 0;

            for (int i = 0; i < nx; i++) {
                for (int j = 0; j < ny; j++) {
                    for (int k = 0; k < nz; k++) {
                        // Identify fully solvent-accessible grid point
                        if (gridValues[i, j, k] == 2) {
                            // Only value-1 points are upgraded to 3, and only once, since they no
                            // longer match afterwards. Values 0 and 2 never change, so update
                            // order does not affect which points are fully accessible.
                            for (int l = 0; l < neighborIndicesShift.Count; l++) {
                                // Wrap indices periodically so they stay within 0 <= index < n
                                int a = ((i + neighborIndicesShift[l][0]) % nx + nx) % nx;
                                int b = ((j + neighborIndicesShift[l][1]) % ny + ny) % ny;
                                int c = ((k + neighborIndicesShift[l][2]) % nz + nz) % nz;

                                // Update grid point to count as shell
                                if (gridValues[a, b, c] == 1) {
                                    gridValues[a, b, c] = 3;
                                    shellCount++;
                                }
                            }
                        }
                    }
                }
            }

            // Points left at 1 are not within 1.2 Å of any fully accessible point and count in
            // neither volume.
            return shellCount;
        }

        private Vector3[] GetCartesianPositions(List<Atom> atoms) {
            var cartPositions = new Vector3[atoms.Count];

            for (int i = 0; i < atoms.Count; i++) {
                cartPositions[i] = atoms[i].CoordCart;
            }

            return cartPositions;
        }

        /// <summary>
        /// Per-thread state for Parallel.For: the neighbor index buffer and that thread's count of
        /// value-2 points.
        /// </summary>
        private sealed class ThreadLocalData {
            public int[] atomBuffer;
            public int localCount;
        }
    }
}
