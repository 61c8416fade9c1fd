/*
 * Rebuilds whole molecules from atoms that a crystal structure leaves scattered across cell edges
 * and symmetry images. Regroup removes duplicate atoms and then, for each pair of bonded atoms,
 * records the symmetry operation plus lattice translation that brings one atom next to the other.
 * It groups the atoms linked by these relations into molecules and walks each molecule from its
 * largest bonded fragment, composing transforms so every atom moves next to its neighbours; the
 * moved copies can then be re-centred. Grow instead appends every symmetry image of the atoms and
 * collects, through lattice translations only, the atoms reachable from each fragment not yet
 * covered. Both paths share the relation table and the placement walk, and both return unmoved
 * copies of the input with a polymer warning when a walk reaches an atom twice with disagreeing
 * transforms.
 */
using System;
using System.Collections.Generic;
using System.Numerics;

namespace checkCIF_DFT
{
    class MoleculeReconstructor
    {
        /// <summary>
        /// One bond of an atom as held in the relation table. Transform is a fractional-coordinate
        /// matrix in System.Numerics row-vector form, with the translation in M41–M43. Both entries
        /// of a pair hold the same matrix: the one that carries the higher-indexed atom next to the
        /// lower-indexed one. ComposeTransform inverts it when the walk goes from higher to lower.
        /// </summary>
        private struct AtomRelation
        {
            public int NeighbourIndex { get; }
            public Matrix4x4 Transform { get; }

            public AtomRelation(int neighbourIndex, Matrix4x4 transform)
            {
                NeighbourIndex = neighbourIndex;
                Transform = transform;
            }
        }

        /// <summary>
        /// Two atoms closer than this, after symmetry or lattice translation, count as the same
        /// atom in both deduplication calls.
        /// </summary>
        const float DuplicityToleranceAngstrom = 0.01f;
        /// <summary>
        /// Contacts shorter than this are rejected as bonds in CreateRelationTable, so two atoms
        /// that coincide through an image are not linked.
        /// </summary>
        const float MinimumBondLengthAngstrom = 0.1f;
        /// <summary>
        /// Each folded image is also tiled one cell either way along every axis, giving 3 × 3 × 3 =
        /// 27 copies per atom and operation in CreateImages.
        /// </summary>
        const int LatticeShiftRange = 1;
        /// <summary>
        /// Used both for the ring check in TryPlaceAtoms and for the identity test in
        /// MarkFragmentsGrownInPlace.
        /// </summary>
        const float TransformAgreementTolerance = 0.001f; // matrix entries agree to within this much are treated as consistent
        const string DuplicateAtomsRemovedCode = "RECONSTRUCTION.DUPLICATE_ATOMS_REMOVED";
        const string StructureIsPolymericCode = "RECONSTRUCTION.STRUCTURE_POLYMERIC";
        const string NoSymmetryOperationsCode = "RECONSTRUCTION.NO_SYMMETRY_OPERATIONS";
        /// <summary>
        /// Distances and coordinates that differ by no more than this count as ties in
        /// IsCloserToOrigin.
        /// </summary>
        const float RecenterToleranceAngstrom = 0.001f;
        const RegroupMode RegroupModeDefault = RegroupMode.Symmetric;
        const RecenterMode RecenterModeDefault = RecenterMode.None;

        /// <summary>
        /// Symmetric lets the relation table use every space-group operation; any other value
        /// limits it to lattice translations of the identity.
        /// </summary>
        public RegroupMode RegroupMode { get; set; } = RegroupMode.Symmetric;
        /// <summary>
        /// None leaves regrouped molecules where the walk put them, and Symmetric picks the
        /// symmetry image closest to the origin. Any other value only moves each molecule's centre
        /// into the basic cell.
        /// </summary>
        public RecenterMode RecenterMode { get; set; } = RecenterMode.None;
        /// <summary>
        /// When null, every warning is dropped silently.
        /// </summary>
        public DiagnosticCollector Diagnostics { get; set; } = null;

        // ---------- PUBLIC API ----------

        public List<Atom> Regroup(Structure structure)
        {
            ValidateStructure(structure);

            // the intact fragments of the input; the atoms are ordered by fragment size, largest first
            List<List<int>> intactFragments = IdentifyIntactFragments(structure.Atoms, structure.Bonds);
            // SortAtomsByFragmentSize also reorders intactFragments in place, so in the
            // no-duplicate case SelectAnchorAtoms sees fragments largest first.
            List<Atom> atomsSortedBySize = SortAtomsByFragmentSize(structure.Atoms, intactFragments);
            // The deduplicator works on the size-sorted list, so larger fragments come first in
            // what it sees, and structure.Atoms keeps its length.
            RemoveDuplicateAtoms(atomsSortedBySize, structure);
            // Keeps the surviving atoms in input order. When nothing was removed, atoms matches
            // structure.Atoms index for index, so the fragment indices found above stay valid.
            List<Atom> atoms = RestoreOriginalOrder(structure.Atoms, atomsSortedBySize);

            // duplicates removed from the input means it was not an asymmetric unit
            if (atoms.Count < structure.Atoms.Count)
            {
                AddDuplicateAtomsDiagnostic(structure.Atoms.Count - atoms.Count);

                // the fragments must be rediscovered over just the atoms that are actually kept
                List<Bond> bondsKept = FilterBondsToAtoms(structure.Bonds, atoms);
                intactFragments = IdentifyIntactFragments(atoms, bondsKept);
            }

            // Symmetric mode links atoms through any space-group operation; otherwise only through
            // whole-cell translations.
            List<AtomRelation>[] relations = CreateRelationTable(atoms, structure, RegroupMode == RegroupMode.Symmetric);
            int[] atomToMolecule;
            List<List<int>> molecules = IdentifyMolecules(relations, out atomToMolecule);
            // One seed per molecule; every other atom of that molecule is placed relative to it.
            List<int> anchorAtoms = SelectAnchorAtoms(molecules.Count, intactFragments, atomToMolecule);

            // placed and transforms are indexed like atoms and filled by TryPlaceAtoms. Each
            // placed entry holds the matrix that moves that atom next to its seed.
            bool[] placed = new bool[atoms.Count];
            Matrix4x4[] transforms = new Matrix4x4[atoms.Count];

            if (!TryPlaceAtoms(anchorAtoms, relations, atoms, placed, transforms))
            {
                // On a polymer the input itself is copied back, unmoved and with any duplicates
                // still present.
                return CloneAtoms(structure.Atoms);
            }

            // Only the clones are moved, so the kept Atom objects keep their coordinates. The
            // clones share atoms' order, so transforms and molecules index them directly.
            List<Atom> atomsRegrouped = CloneAtoms(atoms);
            ApplyTransforms(atomsRegrouped, transforms, structure);
            // Runs after ApplyTransforms, so molecule centres are taken over molecules that are
            // already whole.
            RecenterMolecules(atomsRegrouped, molecules, structure);

            return atomsRegrouped;
        }

        public List<Atom> Grow(Structure structure)
        {
            ValidateStructure(structure);

            List<SymmetryOperation> ops = structure.SpaceGroup?.SymmetryOperations;
            if (ops == null || ops.Count == 0)
            {
                string message = "The structure has no symmetry operations - its space group is either P1 or failed to validate - so there are no images to complete the molecules with.";
                AddDiagnostic(NoSymmetryOperationsCode, message);
                return CloneAtoms(structure.Atoms);
            }

            // the symmetry images are appended after the original atoms, then genuine duplicates
            // are removed so atoms that a special position reproduces are not generated twice
            List<Atom> atomsExpanded = CreateGrownAtoms(structure, ops);
            AtomDeduplicator deduplicator = new AtomDeduplicator();
            deduplicator.RemoveDuplicatesPeriodic
                (atomsExpanded, DuplicityToleranceAngstrom,
                 structure.SetCartesianCoordinate, null);

            // removal keeps the earlier of a duplicated pair, which is the original since the atoms go first
            int originalAtomCount = CountOriginalAtoms(atomsExpanded, structure.Atoms);
            // When nothing was removed, the input bonds are reused as they are, because the first
            // atoms of atomsExpanded are then exactly structure.Atoms in order.
            List<Bond> bondsExpanded = structure.Bonds;

            // duplicates among the ORIGINAL atoms mean the input was not an asymmetric unit
            if (originalAtomCount < structure.Atoms.Count)
            {
                AddDuplicateAtomsDiagnostic(structure.Atoms.Count - originalAtomCount);

                // the fragments must be rediscovered over just the atoms that are actually kept
                bondsExpanded = FilterBondsToAtoms(structure.Bonds, atomsExpanded);
            }

            // The fragments cover only the original prefix, so their indices point straight into
            // atomsExpanded, whose first originalAtomCount entries are those atoms.
            List<List<int>> intactFragments = IdentifyIntactFragments(atomsExpanded.GetRange(0, originalAtomCount), bondsExpanded);

            // symmetry off - every pairing found now is a cell duplication by construction
            List<AtomRelation>[] relations = CreateRelationTable(atomsExpanded, structure, withSymmetryOperations: false);

            List<Atom> atomsCompleted = new List<Atom>();
            // placed is cleared for every fragment, but transforms is not. Stale transforms sit
            // only in slots whose placed flag is false, and every reader checks placed first.
            bool[] placed = new bool[atomsExpanded.Count];
            Matrix4x4[] transforms = new Matrix4x4[atomsExpanded.Count];
            // Set for a fragment once its atoms have been emitted, either as a seed or because an
            // earlier walk reached it untranslated.
            bool[] fragmentGrown = new bool[intactFragments.Count];

            for (int fragmentIndex = 0; fragmentIndex < intactFragments.Count; fragmentIndex++)
            {
                if (!fragmentGrown[fragmentIndex])
                {
                    Array.Clear(placed, 0, placed.Length);

                    // Every atom of the fragment is seeded with the identity, so the fragment
                    // stays where it is. Only the images reached through bonds are moved, by
                    // lattice translations.
                    if (!TryPlaceAtoms(seedAtoms: intactFragments[fragmentIndex], relations, atomsExpanded, placed, transforms))
                    {
                        // A loop with disagreeing translations abandons everything grown so far
                        // and returns copies of the input.
                        return CloneAtoms(structure.Atoms);
                    }

                    // Appends in atomsExpanded order, not walk order; an atom placed again by a
                    // later fragment's walk is appended again.
                    AppendPlacedAtoms(atomsCompleted, atomsExpanded, placed, transforms, structure);
                    MarkFragmentsGrownInPlace(intactFragments, placed, transforms, fragmentGrown, fragmentIndex);
                }
            }

            return atomsCompleted;
        }

        // ---------- SHARED INFRASTRUCTURE ----------

        private void ValidateStructure(Structure structure)
        {
            // Only presence is checked; empty atom or bond lists pass.
            if (structure == null)
            {
                throw new ArgumentNullException(nameof(structure));
            }
            if (structure.Atoms == null)
            {
                throw new ArgumentException("Structure must have its atoms set.", nameof(structure));
            }
            if (structure.Bonds == null)
            {
                throw new ArgumentException("Structure must have its bonds set - call UpdateDerivedData() first.", nameof(structure));
            }
            if (structure.BondsConfig == null)
            {
                throw new ArgumentException("Structure must have its bonds config set.", nameof(structure));
            }
        }

        private List<List<int>> IdentifyIntactFragments(List<Atom> atoms, List<Bond> bonds)
        {
            // Each returned fragment is a list of indices into atoms, grouped by the given bonds
            // alone.
            Graph bondGraph = new Graph(GraphHelper.CreateAdjacencyMatrix(atoms, bonds));
            return bondGraph.IdentifyClusters();
        }

        private List<Bond> FilterBondsToAtoms(List<Bond> bonds, List<Atom> atoms)
        {
            // only membership of both bond atoms matters here
            HashSet<Atom> kept = new HashSet<Atom>(atoms);
            List<Bond> bondsKept = new List<Bond>(bonds.Count);

            for (int bondIndex = 0; bondIndex < bonds.Count; bondIndex++)
            {
                // A bond survives only if both of its ends survived; bonds to a removed duplicate
                // are dropped, not redirected to the copy that was kept.
                if (kept.Contains(bonds[bondIndex].Atom1) && kept.Contains(bonds[bondIndex].Atom2))
                {
                    bondsKept.Add(bonds[bondIndex]);
                }
            }

            return bondsKept;
        }

        // For every atom, records the atoms it bonds to and the transform that carries the neighbour in
        private List<AtomRelation>[] CreateRelationTable(List<Atom> atoms, Structure structure, bool withSymmetryOperations)
        {
            // Every atom gets a list, empty if no bond is found, so callers can index relations
            // without null checks.
            List<AtomRelation>[] relations = new List<AtomRelation>[atoms.Count];

            for (int atomIndex = 0; atomIndex < atoms.Count; atomIndex++)
            {
                relations[atomIndex] = new List<AtomRelation>();
            }
            if (atoms.Count == 0)
            {
                return relations;
            }

            // The bond criterion supplies per-atom covalent radii, the largest radius and, from
            // that, the bin size used for the neighbour search.
            BondCriterion bondCriterion = new BondCriterion(structure.BondsConfig);
            float[] covalentRadii = bondCriterion.GetCovalentRadii(atoms, out float maxCovalentRadius);
            float searchDistance = bondCriterion.GetSearchDistance(maxCovalentRadius);

            List<Matrix4x4> operationMatrices = CreateOperationMatrices(structure, withSymmetryOperations);
            // The searching atom is wrapped into the basic cell because the images are folded
            // there too, tiled one cell around, so its bonded images fall inside the cells
            // searched.
            List<Atom> atomsWrapped = CreateWrappedAtoms(atoms, structure, out Vector3[] wrapShifts);
            List<Atom> images = CreateImages
                (atoms, operationMatrices, structure,
                 out List<int> imageToSource, out List<int> imageToOperation, out List<Vector3> imageShifts);

            // bins the images once, so each atom only lists the candidate neighbours close by
            // instead of scanning every image
            AtomBinCollection imageBins = new AtomBinCollection(images, searchDistance);

            List<AtomRelation>[] relationsForward = new List<AtomRelation>[atoms.Count];
            List<float> distancesSquared = new List<float>();
            // Sized for the worst case, where every image lands in the neighbouring bins.
            int[] candidateIndices = new int[images.Count];

            for (int atomIndex = 0; atomIndex < atoms.Count; atomIndex++)
            {
                relationsForward[atomIndex] = new List<AtomRelation>();
                distancesSquared.Clear();

                int candidateCount = imageBins.Fill3x3x3NeighborIndices(atomsWrapped[atomIndex], candidateIndices);
                for (int candidateIndex = 0; candidateIndex < candidateCount; candidateIndex++)
                {
                    int imageIndex = candidateIndices[candidateIndex];
                    // Images of every atom come back here, including the atom's own; imageToSource
                    // maps an image back to the atom it was made from.
                    int neighbourIndex = imageToSource[imageIndex];

                    // each bond is found twice - once from each end - so only pairs with a higher index are kept here
                    if (neighbourIndex <= atomIndex)
                    {
                        // This also skips an atom's own images, so a bond between an atom and its
                        // own symmetry copy is never recorded.
                        continue;
                    }

                    float maxBondDistance = bondCriterion.GetMaxBondDistance(covalentRadii[atomIndex], covalentRadii[neighbourIndex]);
                    float distSq = Vector3.DistanceSquared(atomsWrapped[atomIndex].CoordCart, images[imageIndex].CoordCart);

                    // Both limits are compared squared to avoid a square root. For example, a 1.6
                    // Å limit keeps contacts from 0.01 Å² up to, but not including, 2.56 Å².
                    if (distSq >= maxBondDistance * maxBondDistance || distSq < MinimumBondLengthAngstrom * MinimumBondLengthAngstrom)
                    {
                        continue;
                    }

                    // The stored transform starts as the operation that made the image. Its
                    // translation is then adjusted so it maps the neighbour's input coordinates,
                    // not its folded ones, next to the atom's input coordinates.
                    Matrix4x4 transform = operationMatrices[imageToOperation[imageIndex]];
                    // Example: an atom at x = 1.05 is wrapped with shift −1 to 0.05, and an
                    // identity image of a neighbour at 0.02 with no shift lies next to it. Then
                    // wrapDelta = 0 − (−1) = +1, which carries the neighbour to 1.02, beside the
                    // unwrapped atom.
                    Vector3 wrapDelta = imageShifts[imageIndex] - wrapShifts[atomIndex];
                    // System.Numerics applies matrices to row vectors, so the fractional
                    // translation sits in M41–M43.
                    transform.M41 += wrapDelta.X;
                    transform.M42 += wrapDelta.Y;
                    transform.M43 += wrapDelta.Z;

                    KeepClosestRelation(relationsForward[atomIndex], distancesSquared, neighbourIndex, transform, distSq);
                }
            }

            // Each forward relation is copied to both ends with the same matrix. The index order,
            // not the list it sits in, tells ComposeTransform which way to apply it.
            MirrorRelations(relationsForward, relations);
            return relations;
        }

        private void MirrorRelations(List<AtomRelation>[] relationsForward, List<AtomRelation>[] relations)
        {
            for (int atomIndex = 0; atomIndex < relationsForward.Length; atomIndex++)
            {
                List<AtomRelation> relationsOfAtom = relationsForward[atomIndex];
                for (int relationIndex = 0; relationIndex < relationsOfAtom.Count; relationIndex++)
                {
                    AtomRelation relation = relationsOfAtom[relationIndex];
                    relations[atomIndex].Add(relation);
                    relations[relation.NeighbourIndex].Add(new AtomRelation(atomIndex, relation.Transform));
                }
            }
        }

        // Only one relation per neighbour atom is kept - a closer one replacing it if found
        private void KeepClosestRelation
            (List<AtomRelation> relations, List<float> distancesSquared, int neighbourIndex, Matrix4x4 transform, float distanceSquared)
        {
            // distancesSquared runs parallel to relations, one entry per neighbour, so the linear
            // search covers only this atom's own bonds.
            for (int relationIndex = 0; relationIndex < relations.Count; relationIndex++)
            {
                if (relations[relationIndex].NeighbourIndex == neighbourIndex)
                {
                    if (distanceSquared < distancesSquared[relationIndex])
                    {
                        relations[relationIndex] = new AtomRelation(neighbourIndex, transform);
                        distancesSquared[relationIndex] = distanceSquared;
                    }
                    // A farther contact to a neighbour already listed is dropped, so two bonds
                    // from one atom to different images of the same neighbour end up as a single
                    // relation.
                    return;
                }
            }

            relations.Add(new AtomRelation(neighbourIndex, transform));
            distancesSquared.Add(distanceSquared);
        }

        // Copies of the atoms moved into the basic cell, with the shift used for each
        private List<Atom> CreateWrappedAtoms(List<Atom> atoms, Structure structure, out Vector3[] wrapShifts)
        {
            wrapShifts = new Vector3[atoms.Count];
            List<Atom> atomsWrapped = new List<Atom>(atoms.Count);

            for (int atomIndex = 0; atomIndex < atoms.Count; atomIndex++)
            {
                // The shift is kept so the relation transform can be expressed against the
                // unwrapped position.
                Vector3 wrapShift = CrystalCellOperations.GetBasicCellShiftVector(atoms[atomIndex].CoordFract);
                Atom atomWrapped = atoms[atomIndex].Clone();
                atomWrapped.CoordFract = atoms[atomIndex].CoordFract + wrapShift;
                // Cartesian coordinates are refreshed so the bin search and the distance use the
                // wrapped position.
                structure.SetCartesianCoordinate(atomWrapped);
                atomsWrapped.Add(atomWrapped);
                wrapShifts[atomIndex] = wrapShift;
            }
            return atomsWrapped;
        }

        private List<Atom> CreateImages
            (List<Atom> atoms,
             List<Matrix4x4> operationMatrices,
             Structure structure,
             out List<int> imageToSource,
             out List<int> imageToOperation,
             out List<Vector3> imageShifts)
        {
            int shift = LatticeShiftRange;
            int tileWidth = 2 * shift + 1;
            // Example: 20 atoms under 4 operations give 20 × 4 × 27 = 2160 images, so each list is
            // allocated once at that size.
            int imageCount = atoms.Count * operationMatrices.Count * tileWidth * tileWidth * tileWidth;

            List<Atom> images = new List<Atom>(imageCount);
            imageToSource = new List<int>(imageCount);
            imageToOperation = new List<int>(imageCount);
            imageShifts = new List<Vector3>(imageCount);

            for (int operationIndex = 0; operationIndex < operationMatrices.Count; operationIndex++)
            {
                for (int atomIndex = 0; atomIndex < atoms.Count; atomIndex++)
                {
                    Vector3 imageFract = Vector3.Transform(atoms[atomIndex].CoordFract, operationMatrices[operationIndex]);
                    // Folding each image into the basic cell first means the 27 shifts tile the
                    // cells around it, matching where the wrapped atoms sit.
                    Vector3 baseShift = CrystalCellOperations.GetBasicCellShiftVector(imageFract);
                    Vector3 inCell = imageFract + baseShift;

                    for (int shiftI = -shift; shiftI <= shift; shiftI++)
                    {
                        for (int shiftJ = -shift; shiftJ <= shift; shiftJ++)
                        {
                            for (int shiftK = -shift; shiftK <= shift; shiftK++)
                            {
                                Vector3 latticeShift = new Vector3(shiftI, shiftJ, shiftK);

                                Atom image = atoms[atomIndex].Clone();
                                image.CoordFract = inCell + latticeShift;
                                structure.SetCartesianCoordinate(image);

                                images.Add(image);
                                imageToSource.Add(atomIndex);
                                imageToOperation.Add(operationIndex);
                                // The total translation applied after the operation, later offset
                                // against the searching atom's wrap shift.
                                imageShifts.Add(baseShift + latticeShift);
                            }
                        }
                    }
                }
            }
            return images;
        }

        // Only the identity when symmetry is not used or there are no operations,
        // otherwise every symmetry operation of the space group, transposed
        private List<Matrix4x4> CreateOperationMatrices(Structure structure, bool withSymmetryOperations)
        {
            List<Matrix4x4> operationMatrices = new List<Matrix4x4>();
            List<SymmetryOperation> operations = structure.SpaceGroup?.SymmetryOperations;

            if (!withSymmetryOperations || operations == null || operations.Count == 0)
            {
                operationMatrices.Add(Matrix4x4.Identity);
                return operationMatrices;
            }

            for (int opIndex = 0; opIndex < operations.Count; opIndex++)
            {
                // Transposed so they can be applied with Vector3.Transform, which multiplies a row
                // vector.
                operationMatrices.Add(Matrix4x4Helper.TransposeSymmetryMatrix(operations[opIndex].GetMatrix()));
            }

            return operationMatrices;
        }

        // ---------- REGROUP SEGMENT ----------

        private void RemoveDuplicateAtoms(List<Atom> atoms, Structure structure)
        {
            AtomDeduplicator deduplicator = new AtomDeduplicator();
            List<SymmetryOperation> operations = structure.SpaceGroup?.SymmetryOperations;

            if (operations == null || operations.Count == 0)
            {
                // a space group that has not been set or has not been found is P1
                deduplicator.RemoveDuplicatesPeriodic
                    (atoms, DuplicityToleranceAngstrom, structure.SetCartesianCoordinate, null);
            }
            else
            {
                deduplicator.RemoveDuplicatesSymmetrical
                    (atoms, DuplicityToleranceAngstrom, operations, structure.SetCartesianCoordinate, null);
            }
        }

        private List<Atom> RestoreOriginalOrder(List<Atom> atoms, List<Atom> atomsSurviving)
        {
            // both lists hold references to the original Atom objects, so membership is object identity
            HashSet<Atom> survivingSet = new HashSet<Atom>(atomsSurviving);
            List<Atom> atomsKept = new List<Atom>(atomsSurviving.Count);

            // Walks the input, not the survivors, so the result follows input order whatever order
            // the deduplicator left.
            for (int atomIndex = 0; atomIndex < atoms.Count; atomIndex++)
            {
                if (survivingSet.Contains(atoms[atomIndex]))
                {
                    atomsKept.Add(atoms[atomIndex]);
                }
            }

            return atomsKept;
        }

        // A molecule is a group of atoms connected to each other through the relation table
        private List<List<int>> IdentifyMolecules(List<AtomRelation>[] relations, out int[] atomToMolecule)
        {
            List<List<int>> molecules = new List<List<int>>();
            atomToMolecule = new int[relations.Length];

            for (int atomIndex = 0; atomIndex < atomToMolecule.Length; atomIndex++)
            {
                // −1 marks an atom not yet assigned to a molecule.
                atomToMolecule[atomIndex] = -1;
            }

            Stack<int> stack = new Stack<int>();
            for (int atomIndex = 0; atomIndex < relations.Length; atomIndex++)
            {
                // Each unassigned atom starts a new molecule, so an atom with no relations becomes
                // a molecule of one, and molecules are numbered in order of their lowest atom
                // index.
                if (atomToMolecule[atomIndex] == -1)
                {
                    int moleculeIndex = molecules.Count;
                    List<int> molecule = new List<int>();

                    atomToMolecule[atomIndex] = moleculeIndex;
                    stack.Push(atomIndex);

                    while (stack.Count > 0)
                    {
                        int currentAtom = stack.Pop();
                        molecule.Add(currentAtom);

                        List<AtomRelation> relationsOfAtom = relations[currentAtom];
                        for (int relationIndex = 0; relationIndex < relationsOfAtom.Count; relationIndex++)
                        {
                            int neighbourIndex = relationsOfAtom[relationIndex].NeighbourIndex;
                            if (atomToMolecule[neighbourIndex] == -1)
                            {
                                // Atoms are assigned when pushed, not when popped, so none enters
                                // the stack twice.
                                atomToMolecule[neighbourIndex] = moleculeIndex;
                                stack.Push(neighbourIndex);
                            }
                        }
                    }

                    molecules.Add(molecule);
                }
            }

            return molecules;
        }

        // The largest intact fragment of each molecule, so the placement starts from a molecule whole
        private List<int> SelectAnchorAtoms(int moleculeCount, List<List<int>> intactFragments, int[] atomToMolecule)
        {
            int[] anchorAtomOfMolecule = new int[moleculeCount];
            int[] anchorSizes = new int[moleculeCount];

            // one atom comes from each fragment
            for (int fragmentIndex = 0; fragmentIndex < intactFragments.Count; fragmentIndex++)
            {
                List<int> fragment = intactFragments[fragmentIndex];
                // The molecule is read from the fragment's first atom only, and that same atom
                // becomes the anchor.
                int moleculeIndex = atomToMolecule[fragment[0]];

                // Strict greater-than means that, among equal-size fragments of one molecule, the
                // one earlier in intactFragments wins. With sizes 6, 6 and 1, the first fragment
                // of 6 is chosen.
                if (fragment.Count > anchorSizes[moleculeIndex])
                {
                    anchorSizes[moleculeIndex] = fragment.Count;
                    anchorAtomOfMolecule[moleculeIndex] = fragment[0];
                }
            }

            return new List<int>(anchorAtomOfMolecule);
        }

        // Places every atom reachable from the seeds relative to them. Returns false when the graph
        // closes a loop with disagreeing transforms - that is a polymer or a framework, where there is
        // no unique way to reconstruct the structure.
        private bool TryPlaceAtoms(List<int> seedAtoms, List<AtomRelation>[] relations, List<Atom> atoms, bool[] placed, Matrix4x4[] transforms)
        {
            Stack<int> stack = new Stack<int>();

            for (int seedIndex = 0; seedIndex < seedAtoms.Count; seedIndex++)
            {
                // Seeds are fixed at the identity, so every other transform is relative to its
                // seed's input position.
                placed[seedAtoms[seedIndex]] = true;
                transforms[seedAtoms[seedIndex]] = Matrix4x4.Identity;
                stack.Push(seedAtoms[seedIndex]);
            }

            while (stack.Count > 0)
            {
                int currentAtom = stack.Pop();
                Matrix4x4 currentTransform = transforms[currentAtom];
                List<AtomRelation> relationsOfAtom = relations[currentAtom];

                for (int relationIndex = 0; relationIndex < relationsOfAtom.Count; relationIndex++)
                {
                    AtomRelation relation = relationsOfAtom[relationIndex];
                    int neighbourIndex = relation.NeighbourIndex;
                    // currentAtom < neighbourIndex tells whether the stored pair transform is
                    // applied forward or inverted.
                    Matrix4x4 neighbourTransform = ComposeTransform(currentTransform, relation.Transform, currentAtom < neighbourIndex);

                    // An atom reached a second time must get the same transform within
                    // TransformAgreementTolerance. The same neighbour reached around a ring
                    // through a cell edge yields a different translation.
                    if (placed[neighbourIndex])
                    {
                        if (!Matrix4x4Helper.MatricesAreIdentical(neighbourTransform, transforms[neighbourIndex], TransformAgreementTolerance))
                        {
                            AddPolymerDiagnostic(atoms, currentAtom, neighbourIndex);
                            // The walk stops at the first disagreement, leaving placed and
                            // transforms partly filled; both callers then return copies of the
                            // input instead.
                            return false;
                        }
                        continue;
                    }

                    placed[neighbourIndex] = true;
                    transforms[neighbourIndex] = neighbourTransform;
                    // Which path places an atom first depends on stack order; every other edge to
                    // it is then checked against that transform.
                    stack.Push(neighbourIndex);
                }
            }

            return true;
        }

        /// <summary>
        /// Returns the neighbour's transform: the pair step applied first, then the parent's. For
        /// example, with identity rotations, a parent translation of (0,1,0) and a pair translation
        /// of (1,0,0) give (1,1,0) when stepping to the higher index and (−1,1,0) when stepping to
        /// the lower.
        /// </summary>
        private Matrix4x4 ComposeTransform(Matrix4x4 parentTransform, Matrix4x4 pairTransform, bool stepsToHigherIndex)
        {
            // the translation part is dropped before multiplying, then added back afterwards
            // so it is not rotated by the parent transform
            Matrix4x4 parentRotation = parentTransform;
            parentRotation.Translation = Vector3.Zero;

            Matrix4x4 pairRotation = pairTransform;
            pairRotation.Translation = Vector3.Zero;

            Matrix4x4 composed;
            if (stepsToHigherIndex)
            {
                // In row-vector form this is x·Rpair·Rparent, and the pair translation is rotated
                // by the parent alone.
                composed = Matrix4x4.Multiply(pairRotation, parentRotation);
                Vector3 translation = Vector3.Transform(pairTransform.Translation, parentRotation);
                composed.Translation = translation + parentTransform.Translation;
            }
            else
            {
                // walking to a lower index crosses the pair transform the other way round - inverted, not transposed
                if (!Matrix4x4.Invert(pairRotation, out Matrix4x4 pairInverse))
                {
                    throw new InvalidOperationException("A relation transform is not invertible - the symmetry operation it came from is malformed.");
                }

                // x goes to (x − tpair)·Rpair⁻¹·Rparent + tparent: the inverse of the pair step,
                // followed by the parent's.
                composed = Matrix4x4.Multiply(pairInverse, parentRotation);
                Vector3 translation = Vector3.Transform(-1.0f * pairTransform.Translation, composed);
                composed.Translation = translation + parentTransform.Translation;
            }

            return composed;
        }

        private List<Atom> CloneAtoms(List<Atom> atoms)
        {
            List<Atom> atomsCopy = new List<Atom>(atoms.Count);
            for (int atomIndex = 0; atomIndex < atoms.Count; atomIndex++)
            {
                atomsCopy.Add(atoms[atomIndex].Clone());
            }
            return atomsCopy;
        }

        private void AddDuplicateAtomsDiagnostic(int removedCount)
        {
            string message = $"{removedCount} atom(s) of the input were removed as duplicates - the input was not " +
                             "an asymmetric unit, so the resulting positions cannot be reproduced against the original file.";
            AddDiagnostic(DuplicateAtomsRemovedCode, message);
        }

        private void AddPolymerDiagnostic(List<Atom> atoms, int atomIndex1, int atomIndex2)
        {
            string message = "The bond between " + atoms[atomIndex1].Label + " and " + atoms[atomIndex2].Label
                             + " closes a ring that crosses a cell boundary, so the structure is a polymer or a " +
                             "framework rather than a set of discrete molecules. Reconstructing it is undefined and was not done.";
            AddDiagnostic(StructureIsPolymericCode, message);
        }

        private void AddDiagnostic(string code, string message)
        {
            if (Diagnostics == null)
            {
                return;
            }

            // Every warning from this class is logged at Warning severity with no category.
            Diagnostics.Add(new Diagnostic(code, message, DiagnosticSeverity.Warning, DiagnosticCategory.None));
        }

        private List<Atom> SortAtomsByFragmentSize(List<Atom> atoms, List<List<int>> intactFragments)
        {
            // Sorts the caller's list in place, larger fragments first and equal sizes by first
            // atom index. For example, sizes 5, 3 (first atom 4) and 3 (first atom 1) come out as
            // the 5, then the fragment starting at 1, then the one at 4.
            intactFragments.Sort((List<int> fragment1, List<int> fragment2) =>
            {
                int sizeComparison = fragment2.Count.CompareTo(fragment1.Count);
                if (sizeComparison != 0)
                {
                    return sizeComparison;
                }

                return fragment1[0].CompareTo(fragment2[0]);
            });

            List<Atom> atomsSortedBySize = new List<Atom>(atoms.Count);

            for (int fragmentIndex = 0; fragmentIndex < intactFragments.Count; fragmentIndex++)
            {
                List<int> fragment = intactFragments[fragmentIndex];
                for (int atomIndex = 0; atomIndex < fragment.Count; atomIndex++)
                {
                    atomsSortedBySize.Add(atoms[fragment[atomIndex]]);
                }
            }

            return atomsSortedBySize;
        }

        private void ApplyTransforms(List<Atom> atoms, Matrix4x4[] transforms, Structure structure)
        {
            for (int atomIndex = 0; atomIndex < atoms.Count; atomIndex++)
            {
                // Each fractional position goes through its walk transform, and the Cartesian copy
                // is recomputed so the two stay consistent.
                atoms[atomIndex].CoordFract = Vector3.Transform(atoms[atomIndex].CoordFract, transforms[atomIndex]);
                structure.SetCartesianCoordinate(atoms[atomIndex]);
            }
        }

        // ---------- GROW SEGMENT ----------

        private List<Atom> CreateGrownAtoms(Structure structure, List<SymmetryOperation> operations)
        {
            AtomSymmetrizer symmetrizer = new AtomSymmetrizer();
            // includeOriginal: false keeps the originals out of the symmetrized list, because they
            // are added once in front.
            List<Atom> atomsSymmetrized = symmetrizer.CreateSymmetrizedAtoms
                (structure.Atoms, operations, structure.SetCartesianCoordinate, out List<int> indexesOfImages, includeOriginal: false);

            List<Atom> atomsExpanded = new List<Atom>(structure.Atoms.Count + atomsSymmetrized.Count);
            // Originals go first because CountOriginalAtoms and the fragment indices in Grow both
            // depend on that prefix.
            atomsExpanded.AddRange(structure.Atoms);
            atomsExpanded.AddRange(atomsSymmetrized);

            return atomsExpanded;
        }

        // The original atoms come first in the grown list; counts how many of them are still at its start
        private int CountOriginalAtoms(List<Atom> atomsGrown, List<Atom> atomsOriginal)
        {
            // the grown list holds references to the original Atom objects, so membership is object identity
            HashSet<Atom> original = new HashSet<Atom>(atomsOriginal);

            int originalCount = 0;
            // Stops at the first non-original. For example, 10 originals of which 2 were removed
            // as duplicates give 8, with the symmetry images starting right after.
            while (originalCount < atomsGrown.Count && original.Contains(atomsGrown[originalCount]))
            {
                originalCount++;
            }
            return originalCount;
        }

        // Later fragments whose first atom was placed with the identity transform are already part of
        // what was grown. Without this they would be placed a second time as fragments of their own.
        private void MarkFragmentsGrownInPlace
            (List<List<int>> intactFragments, bool[] placed, Matrix4x4[] transforms, bool[] fragmentGrown, int fragmentIndex)
        {
            fragmentGrown[fragmentIndex] = true;

            // Only fragments after the current one are checked; earlier ones were handled in
            // earlier iterations.
            for (int otherIndex = fragmentIndex + 1; otherIndex < intactFragments.Count; otherIndex++)
            {
                if (!fragmentGrown[otherIndex])
                {
                    // Only the first atom is tested: if it was reached with the identity, the
                    // whole fragment counts as emitted in its input position.
                    int atomIndex = intactFragments[otherIndex][0];
                    if (placed[atomIndex] && Matrix4x4Helper.MatricesAreIdentical(transforms[atomIndex], Matrix4x4.Identity, TransformAgreementTolerance))
                    {
                        fragmentGrown[otherIndex] = true;
                    }
                }
            }
        }

        private void AppendPlacedAtoms(List<Atom> atomsCompleted, List<Atom> atoms, bool[] placed, Matrix4x4[] transforms, Structure structure)
        {
            for (int atomIndex = 0; atomIndex < atoms.Count; atomIndex++)
            {
                if (placed[atomIndex])
                {
                    // Clones are transformed, so atomsExpanded keeps its coordinates for the next
                    // fragment's walk.
                    Atom atom = atoms[atomIndex].Clone();
                    atom.CoordFract = Vector3.Transform(atom.CoordFract, transforms[atomIndex]);
                    structure.SetCartesianCoordinate(atom);
                    atomsCompleted.Add(atom);
                }
            }
        }

        // ---------- RECENTER SEGMENT ----------

        private void RecenterMolecules(List<Atom> atoms, List<List<int>> molecules, Structure structure)
        {
            if (RecenterMode == RecenterMode.None)
            {
                return;
            }

            Matrix4x4 cellMatrix = structure.CellMatrix;
            List<Matrix4x4> operationMatrices = null;
            if (RecenterMode == RecenterMode.Symmetric)
            {
                // Built once, outside the molecule loop.
                operationMatrices = CreateOperationMatrices(structure, withSymmetryOperations: true);
            }

            for (int moleculeIndex = 0; moleculeIndex < molecules.Count; moleculeIndex++)
            {
                List<int> molecule = molecules[moleculeIndex];
                // After ApplyTransforms each molecule is whole, which keeps this plain average
                // meaningful.
                Vector3 centreFract = CalculateMoleculeCentreFract(atoms, molecule);

                Matrix4x4 transform;
                if (RecenterMode == RecenterMode.Symmetric)
                {
                    transform = FindCanonicalTransform(centreFract, operationMatrices, structure, cellMatrix);
                }
                else
                {
                    transform = Matrix4x4.Identity;
                    // A plain translation only: it moves the centre, and the molecule with it,
                    // into the basic cell.
                    transform.Translation = CrystalCellOperations.GetBasicCellShiftVector(centreFract);
                }

                ApplyTransformToMolecule(atoms, molecule, transform, structure);
            }
        }

        // The molecule's centre pushed through every symmetry operation and folded back into the cell,
        // keeping the transform whose image lies closest to the origin.
        private Matrix4x4 FindCanonicalTransform
            (Vector3 centreFract,
             List<Matrix4x4> operationMatrices,
             Structure structure,
             Matrix4x4 cellMatrix)
        {
            Matrix4x4 bestTransform = Matrix4x4.Identity;
            Vector3 bestCentreCart = Vector3.Zero;
            // These starting values are overwritten at opIndex 0, so the first operation is always
            // the first candidate.
            float bestDistance = 0.0f;

            for (int opIndex = 0; opIndex < operationMatrices.Count; opIndex++)
            {
                Matrix4x4 transform = operationMatrices[opIndex];
                Vector3 imageCentreFract = Vector3.Transform(centreFract, transform);
                Vector3 shift = CrystalCellOperations.GetBasicCellShiftVector(imageCentreFract);

                // the shift moves the centre into the basic cell
                transform.M41 += shift.X;
                transform.M42 += shift.Y;
                transform.M43 += shift.Z;

                // Candidates are compared in Cartesian Å, because fractional distance to the
                // origin depends on the cell shape.
                Vector3 imageCentreCart = structure.CoordinatesConverter.ConvertFractToCartesian(imageCentreFract + shift, cellMatrix);
                float distance = imageCentreCart.Length();

                if (opIndex == 0 || IsCloserToOrigin(distance, imageCentreCart, bestDistance, bestCentreCart))
                {
                    bestDistance = distance;
                    bestCentreCart = imageCentreCart;
                    // The chosen matrix, including its cell shift, is later applied to every atom
                    // of the molecule, not just the centre.
                    bestTransform = transform;
                }
            }

            return bestTransform;
        }

        // Anything within RecenterToleranceAngstrom is treated as the same point, so a molecule that is
        // already sitting where its canonical image is keeps its original transform
        private bool IsCloserToOrigin(float distance, Vector3 centreCart, float bestDistance, Vector3 bestCentreCart)
        {
            float tolerance = RecenterToleranceAngstrom;

            // Example: distances of 5.0000 and 5.0005 Å tie, so the X coordinates decide, and a
            // candidate at X = −1.2 beats one at X = 1.2.
            if (Math.Abs(distance - bestDistance) > tolerance)
            {
                return distance < bestDistance;
            }
            if (Math.Abs(centreCart.X - bestCentreCart.X) > tolerance)
            {
                return centreCart.X < bestCentreCart.X;
            }
            if (Math.Abs(centreCart.Y - bestCentreCart.Y) > tolerance)
            {
                return centreCart.Y < bestCentreCart.Y;
            }
            // When all four values tie, returning false keeps the earlier operation.
            return Math.Abs(centreCart.Z - bestCentreCart.Z) > tolerance && centreCart.Z < bestCentreCart.Z;
        }

        // The fractional centroid ignores periodicity - exact when the molecule does not straddle the cell
        private Vector3 CalculateMoleculeCentreFract(List<Atom> atoms, List<int> molecule)
        {
            Vector3 centreFract = Vector3.Zero;
            for (int i = 0; i < molecule.Count; i++)
            {
                centreFract += atoms[molecule[i]].CoordFract;
            }

            // molecule is never empty, because IdentifyMolecules adds its starting atom to each
            // one.
            return centreFract / molecule.Count;
        }

        private void ApplyTransformToMolecule(List<Atom> atoms, List<int> molecule, Matrix4x4 transform, Structure structure)
        {
            for (int i = 0; i < molecule.Count; i++)
            {
                Atom atom = atoms[molecule[i]];
                // Atoms are changed in place; in Regroup these are the clones, not the input
                // atoms.
                atom.CoordFract = Vector3.Transform(atom.CoordFract, transform);
                structure.SetCartesianCoordinate(atom);
            }
        }
    }
}
