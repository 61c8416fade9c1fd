/*
 * Keeps the measurements currently shown, in insertion order, and drops either all of them or
 * those touching one structure model.
 */
using System.Collections.Generic;
using System.Linq;

namespace checkCIF_DFT
{
    /// <summary>
    /// A collection of current measurement highlights.
    /// </summary>
    class MeasurementCollection
    {
        public void Add(Measurement measurement)
        {
            Measurements.Add(measurement);
        }

        public void Clear()
        {
            Measurements.Clear();
        }

        public void RemoveForModel(StructureModel structureModel)
        {
            // A measurement goes as soon as any one of its atoms belongs to the model, even if
            // others belong to another model.
            Measurements.RemoveAll(m => m.Atoms.Any(a => a.StructureModel == structureModel));
        }

        public List<Measurement> Measurements { get; } = new List<Measurement>();
    }
}
