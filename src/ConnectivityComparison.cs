/*
 * Records an atom pair whose bonded state differs between structures; IsBroken means bonded only
 * in structure1, IsFormed only in structure2.
 */
namespace checkCIF_DFT
{
    class ConnectivityComparison
    {
        public Atom Atom1 { get; set; }
        public Atom Atom2 { get; set; }
        public bool IsBonded1 { get; set; }
        public bool IsBonded2 { get; set; }
        public bool IsBroken { get { return IsBonded1 && !IsBonded2; } }
        public bool IsFormed { get { return !IsBonded1 && IsBonded2; } }
    }
}
