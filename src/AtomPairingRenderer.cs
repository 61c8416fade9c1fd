/*
 * Draws one line between each atom of the first structure and its paired atom in the second,
 * inside an overlay pass of the primitive renderer. StructureAnalysis supplies both structures and
 * the index map, and nothing is drawn while it or its map is null.
 */
using System;
using System.Drawing;

namespace checkCIF_DFT
{
    class AtomPairingRenderer
    {
        readonly IPrimitiveRenderer primitiveRenderer;

        public StructuresAnalysis StructureAnalysis { get; set; }
        /// <summary>
        /// Settable, defaulting to aquamarine; read for each line drawn.
        /// </summary>
        public ColorF PairingLineColor { get; set; } = ColorF.FromSystemDrawingColor(Color.Aquamarine);

        public AtomPairingRenderer(IPrimitiveRenderer primitiveRenderer)
        {
            this.primitiveRenderer = primitiveRenderer;
        }

        public void DrawPairingLines(Predicate<MeasurementAtom> isAtomShown)
        {
            if (StructureAnalysis?.PairingIndices == null)
                return; // Fail safe

            var pairingIndices = StructureAnalysis.PairingIndices;
            var structure1 = StructureAnalysis.Structure1;
            var structure2 = StructureAnalysis.Structure2;

            primitiveRenderer.DrawOverlay(() =>
            {
                // pairingIndices[i] is the index in Structure2 of the partner of Structure1's atom
                // i.
                for (int i = 0; i < pairingIndices.Length; i++)
                {
                    var atom1 = structure1.Atoms[i];
                    var atom2 = structure2.Atoms[pairingIndices[i]];
                    // First-structure atoms are tested as Input and second-structure atoms as
                    // Output; a line is skipped if either end is hidden.
                    if (!isAtomShown(new MeasurementAtom(atom1, StructureModel.Input)) || !isAtomShown(new MeasurementAtom(atom2, StructureModel.Output)))
                        continue;
                    primitiveRenderer.DrawLine(atom1.CoordCart, atom2.CoordCart, PairingLineColor);
                }
            });
        }
    }
}
