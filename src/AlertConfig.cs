/*
 * Holds the alert thresholds that StructuresAnalysisCalculator hands to AlertCalculator when
 * alerts are requested. Each compared quantity has an A, B and C threshold and a NoH counterpart
 * set, all public floats with settable defaults.
 */
namespace checkCIF_DFT
{
    /// <summary>
    /// In every group the defaults fall from A to B to C, for example 0.28, 0.23 and 0.128 for
    /// Rmscd. A rule that takes the first level exceeded must therefore test A before B before C.
    /// </summary>
    public class AlertConfig
    {
        public float RmscdA { get; set; } = 0.28f;
        public float RmscdB { get; set; } = 0.23f;
        public float RmscdC { get; set; } = 0.128f;

        /// <summary>
        /// The NoH group keeps the same A/B/C layout as the group above it but has its own, mostly
        /// smaller, defaults. Changing one group does not affect the other.
        /// </summary>
        public float RmscdNoHA { get; set; } = 0.2f;
        public float RmscdNoHB { get; set; } = 0.153f;
        public float RmscdNoHC { get; set; } = 0.128f;

        public float MaxCdA { get; set; } = 0.93f;
        public float MaxCdB { get; set; } = 0.56f;
        public float MaxCdC { get; set; } = 0.436f;

        public float MaxCdNoHA { get; set; } = 0.42f;
        public float MaxCdNoHB { get; set; } = 0.29f;
        public float MaxCdNoHC { get; set; } = 0.237f;

        public float RelVolDifA { get; set; } = 0.0808f;
        public float RelVolDifB { get; set; } = 0.0669f;
        public float RelVolDifC { get; set; } = 0.0616f;

        public float RelVolDifCorrA { get; set; } = 0.041f;
        public float RelVolDifCorrB { get; set; } = 0.0326f;
        public float RelVolDifCorrC { get; set; } = 0.0274f;

        public float MaxBondDifA { get; set; } = 0.27f;
        public float MaxBondDifB { get; set; } = 0.219f;
        public float MaxBondDifC { get; set; } = 0.192f;

        public float MaxBondDifNoHA { get; set; } = 0.1f;
        public float MaxBondDifNoHB { get; set; } = 0.055f;
        public float MaxBondDifNoHC { get; set; } = 0.0418f;

        public float MaxAngleDifA { get; set; } = 14.3f;
        public float MaxAngleDifB { get; set; } = 8.6f;
        public float MaxAngleDifC { get; set; } = 6.5f;

        public float MaxAngleDifNoHA { get; set; } = 5.1f;
        public float MaxAngleDifNoHB { get; set; } = 3.2f;
        public float MaxAngleDifNoHC { get; set; } = 2.41f;

        /// <summary>
        /// The torsion limits are the widest in the class, from 99 down to 20.9 for A to C.
        /// </summary>
        public float MaxTorsionDifA { get; set; } = 99f;
        public float MaxTorsionDifB { get; set; } = 38f;
        public float MaxTorsionDifC { get; set; } = 20.9f;

        public float MaxTorsionDifNoHA { get; set; } = 64f;
        public float MaxTorsionDifNoHB { get; set; } = 16f;
        public float MaxTorsionDifNoHC { get; set; } = 7.9f;
    }
}
