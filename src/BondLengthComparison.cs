/*
 * Records one structure1 bond, its length in each of the two structures, and their absolute
 * difference.
 */
namespace checkCIF_DFT
{
    class BondLengthComparison
    {
        public Atom Atom1 { get; set; }
        public Atom Atom2 { get; set; }
        public float BondLength1 { get; set; }
        public float BondLength2 { get; set; }
        public float BondLengthsAbsDifference { get; set; }
    }
}
