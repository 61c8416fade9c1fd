/*
 * Holds two atoms that are set once in the constructor and exposed read-only; neither is checked
 * for null.
 */
namespace checkCIF_DFT
{
    internal class Bond
    {
        public Atom Atom1
        {
            get;
        }

        public Atom Atom2
        {
            get;
        }

        public Bond(Atom atom1, Atom atom2)
        {
            this.Atom1 = atom1;
            this.Atom2 = atom2;
        }
    }
}
