using System;
using System.Linq;

namespace checkCIF_DFT
{
    /// <summary>
    /// Draws the distance, angle and torsion measurements that the user has picked.
    /// </summary>
    class MeasurementRenderer
    {
        private readonly GeometryHighlightRenderer geometryRenderer;
        private readonly ColorF measurementColor = ColorF.Yellow;

        public MeasurementCollection MeasurementCollection { get; set; }

        public MeasurementRenderer(IPrimitiveRenderer primitiveRenderer)
        {
            geometryRenderer = new GeometryHighlightRenderer(primitiveRenderer);
        }

        /// <summary>
        /// A measurement is skipped as a whole when any of its atoms is hidden. The collection
        /// must be set first.
        /// </summary>
        public void DrawMeasurements(Predicate<MeasurementAtom> isAtomShown)
        {
            foreach (var measurement in MeasurementCollection.Measurements)
            {
                if (!measurement.HighlightAtoms.All(a => isAtomShown(a)))
                    continue;

                if (measurement is IBondHighlight bondHighlight)
                    geometryRenderer.ShowBondHighlight(bondHighlight, measurementColor);
                else if (measurement is IAngleHighlight angleHighlight)
                    geometryRenderer.ShowAngleHighlight(angleHighlight, measurementColor);
                else if (measurement is ITorsionHighlight torsionHighlight)
                    geometryRenderer.ShowTorsionHighlight(torsionHighlight, measurementColor);
            }
        }
    }
}
