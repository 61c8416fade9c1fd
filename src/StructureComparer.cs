/*
 * Runs the structure comparisons in turn (cell volume, Cartesian atom displacements, then
 * molecular geometry) and copies each comparer's results onto the StructuresAnalysis passed in.
 * The analysis must already hold both structures, the pairing indices and a diagnostics collector;
 * the last two steps receive the pairing and report into that collector. The thermal expansion
 * settings given at construction go only to the cell volume step.
 */
namespace checkCIF_DFT
{
    class StructureComparer
    {
        public ThermalExpansionConfig ThermalExpansionConfig { get; }

        public StructureComparer(ThermalExpansionConfig thermalExpansionConfig)
        {
            ThermalExpansionConfig = thermalExpansionConfig;
        }

        /// <summary>
        /// New comparer instances are created on each call, so no results carry over from an
        /// earlier analysis.
        /// </summary>
        public void CompareStructures(StructuresAnalysis analysis)
        {
            Structure structure1 = analysis.Structure1;
            Structure structure2 = analysis.Structure2;

            // unit cell volumes
            CellVolumeComparer cellVolumeComparer = new CellVolumeComparer(this.ThermalExpansionConfig);
            // Cell volume comparison uses no pairing, so it still runs when pairing failed.
            cellVolumeComparer.Compare(structure1, structure2);
            analysis.RelativeVolumeDiff = cellVolumeComparer.RelativeVolumeDiff;
            analysis.RelativeVolumeDiffTempCorrected = cellVolumeComparer.RelativeVolumeDiffTempCorrected;
            analysis.OutputVolumeCorrected = cellVolumeComparer.OutputVolumeCorrected;

            // Cartesian displacements
            CartesianDisplacementCalculator cartesianDisplacementCalculator = new CartesianDisplacementCalculator();
            cartesianDisplacementCalculator.Calculate(structure1, structure2, analysis.PairingIndices, analysis.Diagnostics);
            analysis.CartesianDisplacements = cartesianDisplacementCalculator.CartesianDisplacements;
            analysis.Rmscd = cartesianDisplacementCalculator.Rmscd;
            analysis.RmscdNoH = cartesianDisplacementCalculator.RmscdNoH;
            analysis.MaxCd = cartesianDisplacementCalculator.MaxCd;
            analysis.MaxCdNoH = cartesianDisplacementCalculator.MaxCdNoH;

            // molecular geometry
            MolecularGeometryComparer molecularGeometryComparer = new MolecularGeometryComparer();
            // If PairingIndices is null, Compare only adds a warning, and every geometry and
            // connectivity value copied below is null.
            molecularGeometryComparer.Compare(structure1, structure2, analysis.PairingIndices, analysis.Diagnostics);

            // Bond lengths
            analysis.BondLengthComparisons = molecularGeometryComparer.BondLengthComparisons;
            analysis.MaxBondLengthDiff = molecularGeometryComparer.MaxBondLengthDiff;
            analysis.MaxBondLengthDiffNoH = molecularGeometryComparer.MaxBondLengthDiffNoH;

            // Valence angles
            analysis.BondAngleComparisons = molecularGeometryComparer.BondAngleComparisons;
            analysis.MaxBondAngleDiff = molecularGeometryComparer.MaxBondAngleDiff;
            analysis.MaxBondAngleDiffNoH = molecularGeometryComparer.MaxBondAngleDiffNoH;

            // Torsion angles
            analysis.TorsionAngleComparisons = molecularGeometryComparer.TorsionAngleComparisons;
            analysis.MaxTorsionAngleDiff = molecularGeometryComparer.MaxTorsionAngleDiff;
            analysis.MaxTorsionAngleDiffNoH = molecularGeometryComparer.MaxTorsionAngleDiffNoH;

            // Connectivity changes
            analysis.ChangedConnections = molecularGeometryComparer.ChangedConnections;
            analysis.ChangedConnectionsNoH = molecularGeometryComparer.ChangedConnectionsNoH;
        }
    }
}
