/*
 * Holds the inputs and outputs of one comparison between two structures: the structures, pairing
 * indices and diagnostics collector are read by StructureComparer, and the volume, displacement,
 * geometry and connectivity members are written by it.
 */
using System.Collections.Generic;

namespace checkCIF_DFT
{
    class StructuresAnalysis
    {
        public ThermalExpansionConfig ThermalExpansionConfig { get; set; }
        public Structure Structure1 { get; set; }
        public Structure Structure2 { get; set; }
        public List<CartesianDisplacement> CartesianDisplacements { get; set; }
        public float Rmscd { get; set; }
        public float RmscdNoH { get; set; }
        public CartesianDisplacement MaxCd { get; set; }
        public CartesianDisplacement MaxCdNoH { get; set; }
        public float RelativeVolumeDiff { get; set; }
        public float RelativeVolumeDiffTempCorrected { get; set; }
        public float OutputVolumeCorrected { get; set; }
        public List<BondLengthComparison> BondLengthComparisons { get; set; }
        public BondLengthComparison MaxBondLengthDiff { get; set; }
        public BondLengthComparison MaxBondLengthDiffNoH { get; set; }
        public List<BondAngleComparison> BondAngleComparisons { get; set; }
        public BondAngleComparison MaxBondAngleDiff { get; set; }
        public BondAngleComparison MaxBondAngleDiffNoH { get; set; }
        public List<TorsionAngleComparison> TorsionAngleComparisons { get; set; }
        public TorsionAngleComparison MaxTorsionAngleDiff { get; set; }
        public TorsionAngleComparison MaxTorsionAngleDiffNoH { get; set; }
        public List<ConnectivityComparison> ChangedConnections { get; set; }
        public List<ConnectivityComparison> ChangedConnectionsNoH { get; set; }
        /// <summary>
        /// PairingIndices[i] is the index in Structure2.Atoms matched to Structure1.Atoms[i]; when
        /// null, the geometry and connectivity results stay null.
        /// </summary>
        public int[] PairingIndices { get; set; }
        public Alerts Alerts { get; set; }
        public DiagnosticCollector Diagnostics { get; set; }
    }
}
