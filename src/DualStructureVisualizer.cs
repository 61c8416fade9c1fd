/*
 * Coordinates two CrystalVisualizer instances, an input structure coloured red and an output
 * structure coloured green in model colouring, plus renderers for alerts, atom pairing lines and
 * measurements. Calls for one structure are routed through GetVisualizer by StructureModel.
 * Display mode and restriction are always set on both visualizers, so the two views cover the same
 * region. Visibility flags from DualStructureConfig gate drawing and picking, and IsAtomShown
 * combines those flags with each visualizer's IsShown to decide which alerts, pairing lines,
 * measurements and highlights appear.
 */
using System;
using System.Numerics;

namespace checkCIF_DFT
{
    /// <summary>
    /// Assists in displaying two crystal structures, including their atoms, bonds, alerts and measurements.
    /// </summary>
    internal class DualStructureVisualizer
    {
        private readonly CrystalVisualizer inputVisualizer;
        private readonly CrystalVisualizer outputVisualizer;

        private readonly DualStructureConfig dualStructureConfig;

        private readonly AtomPairingRenderer pairingRenderer;
        private readonly AlertsRenderer alertsRenderer;
        private readonly MeasurementRenderer measurementRenderer;

        public bool HasInputStructure => inputVisualizer.HasStructure;

        // Visualization state
        public DisplayMode DisplayMode => inputVisualizer.DisplayMode;
        public Vector3 RestrictionCenter => inputVisualizer.RestrictionCenter;
        public float RestrictionRadius => inputVisualizer.RestrictionRadius;

        /// <summary>
        /// Updated by RecalculateScene, and keeps its previous value when there is nothing to
        /// centre on.
        /// </summary>
        public Vector3 SceneCenter { get; private set; } = Vector3.Zero;

        public DualStructureVisualizer(IPrimitiveRenderer primitiveRenderer, VisualConfig visualConfig)
        {
            dualStructureConfig = visualConfig.DualStructureConfig;

            inputVisualizer = new CrystalVisualizer(primitiveRenderer, visualConfig.SceneConfig,
                visualConfig.RenderConfig, ColorF.Red);
            outputVisualizer = new CrystalVisualizer(primitiveRenderer, visualConfig.SceneConfig,
                visualConfig.RenderConfig, ColorF.Green);

            pairingRenderer = new AtomPairingRenderer(primitiveRenderer);
            alertsRenderer = new AlertsRenderer(primitiveRenderer);
            measurementRenderer = new MeasurementRenderer(primitiveRenderer);
        }

        public void SetStructure(Structure structure, StructureModel structureModel)
        {
            GetVisualizer(structureModel).SetStructure(structure);
        }

        public void ClearStructure(StructureModel structureModel)
        {
            GetVisualizer(structureModel).ClearStructure();
        }

        /// <summary>
        /// One analysis feeds both structures: the alert and pairing renderers share it, and each
        /// visualizer gets its own displacement table built for structure 1 or structure 2.
        /// </summary>
        public void SetStructureAnalysis(StructuresAnalysis analysis)
        {
            alertsRenderer.StructureAnalysis = analysis;
            pairingRenderer.StructureAnalysis = analysis;

            inputVisualizer.CartDispTable =
                CartesianDisplacementTable.CreateForStructure1(analysis);

            outputVisualizer.CartDispTable =
                CartesianDisplacementTable.CreateForStructure2(analysis);
        }

        public void SetStructureColoring(StructureModel structureModel, StructureColoring structureColoring)
        {
            GetVisualizer(structureModel).StructureColoring = structureColoring;
        }

        // Display mode
        public void SetDisplayModeRegular()
        {
            inputVisualizer.DisplayMode = DisplayMode.Regular;
            outputVisualizer.DisplayMode = DisplayMode.Regular;
        }

        public void SetDisplayModeRadiusRestricted(Vector3 centerCart, float radius)
        {
            inputVisualizer.DisplayMode = DisplayMode.RadiusRestricted;
            inputVisualizer.RestrictionCenter = centerCart;
            inputVisualizer.RestrictionRadius = radius;

            outputVisualizer.DisplayMode = DisplayMode.RadiusRestricted;
            outputVisualizer.RestrictionCenter = centerCart;
            outputVisualizer.RestrictionRadius = radius;
        }

        public void SetMeasurementCollection(MeasurementCollection measurementCollection)
        {
            measurementRenderer.MeasurementCollection = measurementCollection;
        }

        public void DrawMeasurements()
        {
            measurementRenderer.DrawMeasurements(IsAtomShown);
        }

        /// <summary>
        /// Picked atoms in a hidden structure, or outside the current view, get no highlight.
        /// </summary>
        public void DrawSelectionHighlights(SelectionState selectionState)
        {
            // Draw selection highlights
            foreach (var measurementAtom in selectionState.PickedAtoms)
            {
                if (IsAtomShown(measurementAtom))
                {
                    GetVisualizer(measurementAtom.StructureModel)
                        .DrawSelectionHighlight(measurementAtom.Atom);
                }
            }
        }

        /// <summary>
        /// Picks the nearer hit among the visible structures; a hidden structure leaves its
        /// distance at float.MaxValue. Ties go to the input structure. Example: an input hit at 3.2
        /// and an output hit at 2.9 return the output atom.
        /// </summary>
        public MeasurementAtom? PickAtom(Ray ray)
        {
            float distOne = float.MaxValue;
            float distTwo = float.MaxValue;

            var atomOne = dualStructureConfig.ShowInputStructure
                ? inputVisualizer.PickAtom(ray, out distOne) : null;
            var atomTwo = dualStructureConfig.ShowOutputStructure
                ? outputVisualizer.PickAtom(ray, out distTwo) : null;

            if (atomOne != null && distOne <= distTwo)
            {
                return new MeasurementAtom(atomOne, StructureModel.Input);
            }
            else if (atomTwo != null)
            {
                return new MeasurementAtom(atomTwo, StructureModel.Output);
            }

            return null;
        }

        /// <summary>
        /// Recomputes the visible objects of both visualizers before deriving the centre from them.
        /// The centre follows the restriction sphere if there is one, otherwise the centre of the
        /// input atoms; the output structure never moves it.
        /// </summary>
        public void RecalculateScene()
        {
            inputVisualizer.RecalculateShownObjects();
            outputVisualizer.RecalculateShownObjects();

            if (inputVisualizer.DisplayMode == DisplayMode.RadiusRestricted)
            {
                SceneCenter = inputVisualizer.RestrictionCenter;
            }
            else if (inputVisualizer.AtomsShown != null)
            {
                SceneCenter = GeometryHelper.GetCenterCart(inputVisualizer.AtomsShown);
            }
        }

        public void DrawStructures()
        {
            // Draw structures
            if (dualStructureConfig.ShowInputStructure)
            {
                inputVisualizer.DrawStructure();
            }

            if (dualStructureConfig.ShowOutputStructure)
            {
                outputVisualizer.DrawStructure();
            }

            // Draw alerts
            if (dualStructureConfig.ShowAlerts)
            {
                alertsRenderer.DrawAlerts(IsAtomShown);
            }

            // Draw atom correspondence lines
            if (dualStructureConfig.ShowAtomCorrespondence)
            {
                pairingRenderer.DrawPairingLines(IsAtomShown);
            }
        }

        /// <summary>
        /// Labels only one structure, with input taking precedence, so the labels of both
        /// structures are never drawn at once.
        /// </summary>
        public void DrawLabels()
        {
            if (dualStructureConfig.ShowInputStructure)
            {
                inputVisualizer.DrawLabels();
            }
            else if (dualStructureConfig.ShowOutputStructure)
            {
                outputVisualizer.DrawLabels();
            }
        }

        /// <summary>
        /// Visibility is checked first; &amp;&amp; short-circuits, so an unknown model returns
        /// false from IsStructureVisible before GetVisualizer could throw.
        /// </summary>
        private bool IsAtomShown(MeasurementAtom atom)
        {
            return IsStructureVisible(atom.StructureModel) && GetVisualizer(atom.StructureModel).IsShown(atom.Atom);
        }
        
        private bool IsStructureVisible(StructureModel model)
        {
            switch (model)
            {
                case StructureModel.Input:
                    return dualStructureConfig.ShowInputStructure;

                case StructureModel.Output:
                    return dualStructureConfig.ShowOutputStructure;

                default:
                    return false;
            }
        }

        private CrystalVisualizer GetVisualizer(StructureModel model)
        {
            switch (model)
            {
                case StructureModel.Input:
                    return inputVisualizer;

                case StructureModel.Output:
                    return outputVisualizer;

                default:
                    throw new ArgumentOutOfRangeException(nameof(StructureModel), model,
                        "Unknown StructureModel value!");
            }
        }
    }
}
