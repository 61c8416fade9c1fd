/*
 * Base of the measurements, keeping the atoms in the given order and exposing that same list as
 * highlight atoms.
 */
using System.Collections.Generic;

namespace checkCIF_DFT
{
    abstract class Measurement : IHighlight
    {
        public List<MeasurementAtom> Atoms { get; }

        public IReadOnlyList<MeasurementAtom> HighlightAtoms => Atoms;

        protected Measurement(List<MeasurementAtom> atoms)
        {
            Atoms = atoms;
        }
    }
}
