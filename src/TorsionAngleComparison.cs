/*
 * Records four structure1 atoms, their torsion angle in each structure, and the difference wrapped
 * across the ±180 seam.
 */
namespace checkCIF_DFT
{
    class TorsionAngleComparison
    {
        public Atom Atom1 { get; set; }
        public Atom Atom2 { get; set; }
        public Atom Atom3 { get; set; }
        public Atom Atom4 { get; set; }
        public float TorsionAngle1 { get; set; }
        public float TorsionAngle2 { get; set; }
        public float TorsionAnglesAbsDifference { get; set; }
    }
}
