/*
 * Switches and a tolerance for filtering atoms during structure validation. The label-based
 * filters are on by default and the geometric ones are off. GetNoFiltering turns all five off.
 */
namespace checkCIF_DFT
{
    public class AtomsFilterConfig
    {
        public bool FilterDisorderedAtomsByLabel { get; set; } = true;
        public bool FilterEquivalentAtomsByLabel { get; set; } = true;
        public bool FilterSymmetricalAtomsByLabel { get; set; } = true;

        public bool FilterEquivalentAtoms { get; set; }
        public bool FilterSymmetricalAtoms { get; set; }

        /// <summary>
        /// GetNoFiltering keeps this same 0.001 default.
        /// </summary>
        public float DistanceTolerance { get; set; } = 0.001f;

        public static AtomsFilterConfig GetNoFiltering()
        {
            return new AtomsFilterConfig
            {
                FilterDisorderedAtomsByLabel = false,
                FilterSymmetricalAtomsByLabel = false,
                FilterEquivalentAtomsByLabel = false,
                FilterEquivalentAtoms = false,
                FilterSymmetricalAtoms = false,
                DistanceTolerance = 0.001f
            };
        }
    }
}
