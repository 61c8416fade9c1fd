namespace checkCIF_DFT
{
    /// <summary>
    /// Options for matching atoms between two structures. The order, label and distance flags are
    /// separate switches, and only distance pairing is on by default.
    /// </summary>
    public class AtomPairingConfig
    {
        // When comparing structures, the atom count must be equal.
        public bool CheckAtomCount { get; set; } = true;

        public bool AttemptPairingByOrder { get; set; } = false;

        public bool AttemptPairingByLabels { get; set; } = false;

        public bool AttemptPairingByDistance { get; set; } = true;

        /// <summary>
        ///  Checks actual atom labels. 
        ///  If the label differs, tries to rename the pair atom accordingly.
        ///  Rename attempts only for atoms distance better than 25 % of pairing distance threshold. (Avoids rename for not reliable pairings.)
        ///  This is to avoid CIF->POSCAR conversion issues regarding atom labels (e.g., O1->O, O2->O, C1->C)
        /// </summary>
        public bool PossibleAtomShift { get; set; } = false;

        public AtomPairingCellMode DistancePairingCellMode { get; set; }

        public DistancePairingSolver DistancePairingSolver { get; set; }
    }
}
