/*
 * Display switches for two structures: both are shown by default, while correspondence and alerts
 * start off.
 */
namespace checkCIF_DFT
{
    public class DualStructureConfig
    {
        public bool ShowInputStructure { get; set; } = true;

        public bool ShowOutputStructure { get; set; } = true;

        public bool ShowAtomCorrespondence { get; set; }

        public bool ShowAlerts { get; set; }
    }
}
