/*
 * Selects which atoms and bonds of one structure are visible and hands them to a CrystalRenderer
 * for drawing, picking and labelling. SetStructure wraps the structure in a StructureCache.
 * RecalculateShownObjects then builds AtomsShown, BondsShown and a map of drawn positions for each
 * source atom. Drawing, picking and IsShown read only these results, so the recalculation must run
 * after SetStructure and after any change to scene settings, display mode or restriction.
 * ClearStructure resets all of this state.
 */
using System.Collections.Generic;
using System.Numerics;

namespace checkCIF_DFT
{
    /// <summary>
    /// Assists in displaying a single crystal structure, including its atoms and bonds.
    /// </summary>
    internal class CrystalVisualizer
    {
        /// <summary>
        /// Distance in Cartesian units within which an atom counts as drawn; IsShown compares it
        /// squared, which avoids a square root.
        /// </summary>
        private const float ShownPositionTolerance = 0.001f;

        private readonly CrystalRenderer crystalRenderer;
        private readonly SceneConfig sceneConfig;

        private StructureCache structureCache = null;

        private StructureColoring _strutureColoring;

        /// <summary>
        /// Write-only pass-through; the renderer holds the table.
        /// </summary>
        public CartesianDisplacementTable CartDispTable
        {
            set => crystalRenderer.CartDispTable = value;
        }

        // Structure
        public bool HasStructure => structureCache != null;

        // Visualization state
        public List<Atom> AtomsShown { get; private set; } = null;
        public List<Bond> BondsShown { get; private set; } = null;

        public DisplayMode DisplayMode { get; set; }

        /// <summary>
        /// Used only when DisplayMode is RadiusRestricted, and takes effect at the next
        /// RecalculateShownObjects.
        /// </summary>
        public Vector3 RestrictionCenter { get; set; }
        public float RestrictionRadius { get; set; }

        public StructureColoring StructureColoring
        {
            get => _strutureColoring;

            // One chained assignment stores the value and forwards it to the renderer, so the two
            // always agree.
            set => _strutureColoring = crystalRenderer.StructureColoring = value;
        }

        // Dictionary containing the Cartesian positions of all atoms that are drawn
        // (they are two or more for placeholders and for corresponding atoms in symmetrical molecules).
        // The key is the source atom and the value is a list of positions
        // which correspond to the placeholders for that atom.
        private readonly Dictionary<Atom, List<Vector3>> shownPositions = new Dictionary<Atom, List<Vector3>>();

        public CrystalVisualizer(IPrimitiveRenderer primitiveRenderer, SceneConfig sceneConfig,
            RenderConfig renderConfig, ColorF colorModel)
        {
            crystalRenderer = new CrystalRenderer(primitiveRenderer, renderConfig, colorModel);

            this.sceneConfig = sceneConfig;
        }

        /// <summary>
        /// Does not rebuild AtomsShown or BondsShown; call RecalculateShownObjects before drawing.
        /// </summary>
        public void SetStructure(Structure structure)
        {
            structureCache = new StructureCache(structure);
        }

        public void ClearStructure()
        {
            structureCache = null;
            AtomsShown = null;
            BondsShown = null;

            shownPositions.Clear();
        }

        /// <summary>
        /// Matches by source atom first, since symmetry copies share their source, and then by
        /// position, so two copies of one atom are told apart by where they sit. Example: a copy at
        /// (1, 2, 3) counts as shown if a recorded position lies within 0.001 of it. Null or
        /// unrecorded atoms give false.
        /// </summary>
        public bool IsShown(Atom atom)
        {
            if (atom == null || !shownPositions.TryGetValue(atom.SourceAtom ?? atom, out var positions))
            {
                return false;
            }

            for (int i = 0; i < positions.Count; ++i)
            {
                if (Vector3.DistanceSquared(positions[i], atom.CoordCart)
                    <= ShownPositionTolerance * ShownPositionTolerance)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Atoms must be set before bonds, because bonds for extended or restricted views are
        /// generated from AtomsShown.
        /// </summary>
        public void RecalculateShownObjects()
        {
            if (!HasStructure)
            {
                return;
            }

            // Shown atoms
            SetShownAtoms();

            // Shown bonds
            SetShownBonds();
        }

        public void DrawSelectionHighlight(Atom atom)
        {
            crystalRenderer.DrawSelectionHighlight(atom);
        }

        /// <summary>
        /// Returns null with distance float.MaxValue when there is no structure or no recalculation
        /// has run yet.
        /// </summary>
        public Atom PickAtom(Ray ray, out float hitDistance)
        {
            if (!HasStructure || AtomsShown == null)
            {
                hitDistance = float.MaxValue;
                return null;
            }

            return crystalRenderer.PickAtom(ray, AtomsShown, out hitDistance);
        }

        public void DrawStructure()
        {
            if (!HasStructure)
            {
                return;
            }

            // Render cell
            if (sceneConfig.ShowCell && DisplayMode != DisplayMode.RadiusRestricted)
            {
                DrawCell();
            }

            // Render atoms and bonds
            crystalRenderer.DrawAtomsAndBonds(AtomsShown, BondsShown);
        }

        public void DrawLabels()
        {
            if (!HasStructure || AtomsShown == null)
            {
                return;
            }

            // Render atom labels
            crystalRenderer.DrawLabels(AtomsShown);

            // Render cell labels
            if (sceneConfig.ShowCell && DisplayMode != DisplayMode.RadiusRestricted)
            {
                // Transforming the zero vector yields only the translation row of CellMatrix, the
                // same origin that DrawCell uses for cell (0, 0, 0).
                Vector3 origin = Vector3.Transform(Vector3.Zero, structureCache.Structure.CellMatrix);
                crystalRenderer.DrawCellLabels(structureCache.Structure.CellMatrix, origin);
            }
        }

        /// <summary>
        /// Each axis runs from the integer part of X up to, but excluding, Y; for example sizeA (0,
        /// 2) gives i = 0 and 1. Each cell origin is the integer offset transformed by CellMatrix,
        /// and only cell (0, 0, 0) gets coloured axes.
        /// </summary>
        private void DrawCell()
        {
            // Draw cell as an array of cells for visual enhancement
            for (int i = (int)sceneConfig.LatticeSize.sizeA.X;
                i < sceneConfig.LatticeSize.sizeA.Y;
                ++i)
            {
                for (int j = (int)sceneConfig.LatticeSize.sizeB.X;
                    j < sceneConfig.LatticeSize.sizeB.Y;
                    ++j)
                {
                    for (int k = (int)sceneConfig.LatticeSize.sizeC.X;
                        k < sceneConfig.LatticeSize.sizeC.Y;
                        ++k)
                    {
                        var cellOrigin = Vector3.Transform(new Vector3(i, j, k),
                            structureCache.Structure.CellMatrix);

                        var colorMode = (i==0 && j==0 && k==0)
                            ? CellColorMode.Colored : CellColorMode.Blank;

                        crystalRenderer.DrawCell(structureCache.Structure.CellMatrix, cellOrigin, colorMode);
                    }
                }
            }
        }

        private void SetShownAtoms()
        {
            AtomsShown = GetAtomsForDisplayMode();

            // Remove hydrogens, if needed
            if (!sceneConfig.ShowHydrogenAtoms)
            {
                // Hydrogens are removed before the position map is built, so hidden hydrogens also
                // return false from IsShown.
                AtomsShown = AtomsShown.FindAll(a => !ElementProperties.IsHydrogen(a.Symbol));
            }

            // Populate dictionary of shown atom positions
            shownPositions.Clear();
            for (int i = 0; i < AtomsShown.Count; ++i)
            {
                // An atom without a source atom is its own key, so an asymmetric-unit atom and its
                // copies collect under one entry.
                var sourceAtom = AtomsShown[i].SourceAtom ?? AtomsShown[i];
                if (!shownPositions.TryGetValue(sourceAtom, out var positions))
                {
                    positions = new List<Vector3>();
                    shownPositions.Add(sourceAtom, positions);
                }

                positions.Add(AtomsShown[i].CoordCart);
            }
        }

        /// <summary>
        /// Radius-restricted mode ignores packing and lattice size. Otherwise the cached packed or
        /// asymmetric atoms are returned as they are for a basic lattice, or extended across the
        /// lattice range.
        /// </summary>
        private List<Atom> GetAtomsForDisplayMode()
        {
            if (DisplayMode == DisplayMode.RadiusRestricted)
            {
                var calc = new AtomVicinityCalculator();
                return calc.FindAtomsInVicinity(structureCache.Structure,
                    RestrictionCenter, RestrictionRadius);
            }
            else
            {
                var baseAtoms = sceneConfig.ShowPacking
                    ? structureCache.AtomsSymmetrized : structureCache.AtomsAsymmetric;

                if (sceneConfig.LatticeSize.IsBasic())
                {
                    return baseAtoms;
                }
                else
                {
                    return structureCache.Structure.GetAtomsExtended(
                        baseAtoms, sceneConfig.LatticeSize, true);
                }
            }
        }

        private void SetShownBonds()
        {
            // Cached bonds are used only when the atoms came straight from the cache; any
            // extension or restriction needs new bonds built from the shown atoms.
            if (sceneConfig.LatticeSize.IsBasic() && DisplayMode != DisplayMode.RadiusRestricted)
            {
                // Reuse bonds if the structure is completely chosen
                var baseBonds = sceneConfig.ShowPacking
                    ? structureCache.BondsSymmetrized : structureCache.BondsAsymmetric;

                // A bond is dropped if either of its ends is hydrogen, matching the atom filter.
                BondsShown = sceneConfig.ShowHydrogenAtoms
                    ? baseBonds
                    : baseBonds.FindAll(
                                b => !ElementProperties.IsHydrogen(b.Atom1.Symbol)
                                && !ElementProperties.IsHydrogen(b.Atom2.Symbol));
            }
            else
            {
                // Generate bonds from visible atoms
                var bondCalc = new BondCalculator();
                BondsShown = bondCalc.GenerateBonds(AtomsShown, structureCache.Structure.BondsConfig);
            }
        }
    }
}
