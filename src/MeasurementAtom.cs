namespace checkCIF_DFT
{
    /// <summary>
    /// An atom in a measurement that refers to a structure model.
    /// </summary>
    struct MeasurementAtom
    {
        public Atom Atom;
        /// <summary>
        /// RemoveForModel and the visibility checks use this to tell which model the atom comes
        /// from.
        /// </summary>
        public StructureModel StructureModel;

        public MeasurementAtom(Atom atom, StructureModel structureModel)
        {
            Atom = atom;
            StructureModel = structureModel;
        }
    }
}
