using System.Collections.Generic;

namespace checkCIF_DFT
{
    /// <summary>
    /// Atoms and bonds of a structure as drawn: the stored (asymmetric) set and the full packing.
    /// </summary>
    internal class StructureCache
    {
        public Structure Structure { get; }

        public List<Atom> AtomsAsymmetric => Structure.Atoms;

        public List<Bond> BondsAsymmetric => Structure.Bonds;

        public List<Atom> AtomsSymmetrized { get; }

        public List<Bond> BondsSymmetrized { get; }

        public StructureCache(Structure structure)
        {
            Structure = structure;
            structure.GetAtomsAndBondsSymmetrized(out List<Atom> atoms, out List<Bond> bonds, RecenterStyle.MoleculeCentersInCell);
            AtomsSymmetrized = atoms;
            BondsSymmetrized = bonds;
        }
    }
}
