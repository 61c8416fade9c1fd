/*
 * Turns the alert classes of a structure comparison into colored geometry highlights. DrawAlerts
 * checks eight alert entries, and for each one not classed NoProblem it wraps the matching
 * worst-case comparison from StructureAnalysis in an alert highlight object, picks a color by
 * severity and passes both to a GeometryHighlightRenderer built over the same primitive renderer.
 * A highlight is drawn only when the caller's predicate reports every one of its atoms as shown.
 * While StructureAnalysis or its Alerts is null, nothing is drawn.
 */
using System;
using System.Drawing;
using System.Linq;

namespace checkCIF_DFT
{
    class AlertsRenderer
    {
        private readonly GeometryHighlightRenderer geometryRenderer;
        /// <summary>
        /// Set by the caller and read afresh on every DrawAlerts call, so replacing it changes what
        /// the next call draws.
        /// </summary>
        public StructuresAnalysis StructureAnalysis { get; set; }

        public AlertsRenderer(IPrimitiveRenderer primitiveRenderer)
        {
            geometryRenderer = new GeometryHighlightRenderer(primitiveRenderer);
        }

        public void DrawAlerts(Predicate<MeasurementAtom> isAtomShown)
        {
            // The null-conditional covers both a missing analysis and one without alerts, so
            // drawing may be requested before any analysis exists.
            if (StructureAnalysis?.Alerts == null)
                return; // Fail safe

            // Each pair of checks draws the same kind of highlight for the all-atom and the NoH
            // variant; the two are handled independently, so both can appear, possibly in
            // different colors, when both raise an alert.
            if (StructureAnalysis.Alerts.MaxCd.Class != AlertClass.NoProblem)
                ShowCartDispHighlight(StructureAnalysis.MaxCd, StructureAnalysis.Alerts.MaxCd.Class, isAtomShown);
            if (StructureAnalysis.Alerts.MaxCdNoH.Class != AlertClass.NoProblem)
                ShowCartDispHighlight(StructureAnalysis.MaxCdNoH, StructureAnalysis.Alerts.MaxCdNoH.Class, isAtomShown);
            if (StructureAnalysis.Alerts.MaxBondDif.Class != AlertClass.NoProblem)
                ShowBondDifHighlight(StructureAnalysis.MaxBondLengthDiff, StructureAnalysis.Alerts.MaxBondDif.Class, isAtomShown);
            if (StructureAnalysis.Alerts.MaxBondDifNoH.Class != AlertClass.NoProblem)
                ShowBondDifHighlight(StructureAnalysis.MaxBondLengthDiffNoH, StructureAnalysis.Alerts.MaxBondDifNoH.Class, isAtomShown);
            if (StructureAnalysis.Alerts.MaxAngleDif.Class != AlertClass.NoProblem)
                ShowAngleDifHighlight(StructureAnalysis.MaxBondAngleDiff, StructureAnalysis.Alerts.MaxAngleDif.Class, isAtomShown);
            if (StructureAnalysis.Alerts.MaxAngleDifNoH.Class != AlertClass.NoProblem)
                ShowAngleDifHighlight(StructureAnalysis.MaxBondAngleDiffNoH, StructureAnalysis.Alerts.MaxAngleDifNoH.Class, isAtomShown);
            if (StructureAnalysis.Alerts.MaxTorsionDif.Class != AlertClass.NoProblem)
                ShowTorsionDifHighlight(StructureAnalysis.MaxTorsionAngleDiff, StructureAnalysis.Alerts.MaxTorsionDif.Class, isAtomShown);
            if (StructureAnalysis.Alerts.MaxTorsionDifNoH.Class != AlertClass.NoProblem)
                ShowTorsionDifHighlight(StructureAnalysis.MaxTorsionAngleDiffNoH, StructureAnalysis.Alerts.MaxTorsionDifNoH.Class, isAtomShown);
        }

        private void ShowCartDispHighlight(CartesianDisplacement cartDisp, AlertClass alertClass, Predicate<MeasurementAtom> isAtomShown)
        {
            var alertHighlight = new AlertCartDispHighlight(cartDisp);
            var color = GetAlertColor(alertClass);
            // A highlight with any hidden atom is skipped as a whole rather than drawn in part;
            // the same test guards all four Show methods.
            if (!alertHighlight.HighlightAtoms.All(a => isAtomShown(a)))
                return;
            geometryRenderer.ShowInteratomicHighlight(alertHighlight, color);
        }
        private void ShowBondDifHighlight(BondLengthComparison bondLengthComp, AlertClass alertClass, Predicate<MeasurementAtom> isAtomShown)
        {
            var alertHighlight = new AlertBondHighlight(bondLengthComp);
            var color = GetAlertColor(alertClass);
            if (!alertHighlight.HighlightAtoms.All(a => isAtomShown(a)))
                return;
            geometryRenderer.ShowBondHighlight(alertHighlight, color);
        }
        private void ShowAngleDifHighlight(BondAngleComparison angleComp, AlertClass alertClass, Predicate<MeasurementAtom> isAtomShown)
        {
            var alertHighlight = new AlertAngleHighlight(angleComp);
            var color = GetAlertColor(alertClass);
            if (!alertHighlight.HighlightAtoms.All(a => isAtomShown(a)))
                return;
            geometryRenderer.ShowAngleHighlight(alertHighlight, color);
        }
        private void ShowTorsionDifHighlight(TorsionAngleComparison torsionComp, AlertClass alertClass, Predicate<MeasurementAtom> isAtomShown)
        {
            var alertHighlight = new AlertTorsionHighlight(torsionComp);
            var color = GetAlertColor(alertClass);
            if (!alertHighlight.HighlightAtoms.All(a => isAtomShown(a)))
                return;
            geometryRenderer.ShowTorsionHighlight(alertHighlight, color);
        }

        /// <summary>
        /// Maps severity to color: A red, B orange, C yellow-green; any other class falls back to
        /// white.
        /// </summary>
        private ColorF GetAlertColor(AlertClass alertClass)
        {
            switch (alertClass)
            {
                case AlertClass.AlertA:
                    return ColorF.Red;
                case AlertClass.AlertB:
                    return ColorF.FromSystemDrawingColor(Color.Orange);
                case AlertClass.AlertC:
                    return ColorF.FromSystemDrawingColor(Color.YellowGreen);
                default:
                    return ColorF.White;
            }
        }
    }
}
