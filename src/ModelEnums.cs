namespace checkCIF_DFT
{
    // Enums of the structure model, parser, space groups and analysis. Those stored in the XML
    // configuration are public and their first member is the default the code expects.

    public enum DiagnosticSeverity { Error, Warning }

    public enum DiagnosticCategory { None, AtomPairing, MolecularGeometry, CartesianDisplacement }

    public enum AlertClass { NoProblem, AlertA, AlertB, AlertC, AlertG }

    public enum AlertReason
    {
        None, ThresholdExceeded, IdenticalStructures, NoVolumeChange, NoAtomDisplacement, NonstandardSpaceGroup,
        NonDefaultSpaceGroupOrigin, TemperatureMissing, BondsBroken, BondsFormed, BondsBrokenAndFormed
    }

    public enum AssignmentUniqueness { Unknown, Unique, NonUnique }

    public enum DistancePairingSolver { Hungarian, Naive }

    public enum AtomPairingCellMode { UseExperimentalCell, UseRespectiveCells }

    public enum BondDetectionMode { ToleranceCoefficient, DistanceTolerance }

    public enum CovalentRadiiSource { Reference1, Reference2 }

    public enum BinMode { Array, Dictionary }

    public enum RegroupMode { Symmetric, Translational }

    public enum RecenterMode { None, Symmetric, Translational }

    public enum RecenterStyle { None, AtomsInCell, MoleculeCentersInCell, SymmetryFragmentsInCell }

    /// <summary>
    /// Input is the name the main window uses for a load of single files.
    /// </summary>
    public enum ImportMode { Singles, Pairs, Input = Singles }

    public enum AddHydrogenDistMode { Absolute, Ratio }

    public enum Centering { Unknown, A, B, C, I, F, R }

    public enum CellAxis { A, B, C }

    public enum LineBreak { LF, CRLF }

    public enum SgStatus { Unknown, Standard, Nonstandard }

    public enum RhSetting { None, Hexagonal, Rhombohedral }

    public enum LengthUnit { Angstrom, Bohr, Nanometer, Centimeter, Meter }

    public enum StructureFormat { Cif, Xyz }

    public enum AtomIdentity { Normal, Ghost }

    public enum QeCalculationType { Unknown, Scf, Relax, VcRelax }

    /// <summary>
    /// Origin choice of a space group setting; SpaceGroup.Origin holds it as an int.
    /// </summary>
    public static class Origin
    {
        public const int None = 0;
    }
}
