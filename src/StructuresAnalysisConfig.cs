/*
 * Groups the pairing, thermal expansion and alert settings for structure analysis.
 */
namespace checkCIF_DFT
{
    public class StructuresAnalysisConfig
    {
        /// <summary>
        /// Each section starts as a new instance, so nested settings can be assigned without
        /// creating the section first.
        /// </summary>
        public AtomPairingConfig AtomPairingConfig { get; set; } = new AtomPairingConfig();
        public ThermalExpansionConfig ThermalExpansionConfig { get; set; } = new ThermalExpansionConfig();
        public AlertConfig AlertConfig { get; set; } = new AlertConfig();
    }
}
