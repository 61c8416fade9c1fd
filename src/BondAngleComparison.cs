/*
 * Groups three atoms with two angle values and their stored absolute difference; nothing here
 * computes them.
 */
namespace checkCIF_DFT
{
	class BondAngleComparison
	{
		public Atom Atom1 { get; set; }
		public Atom Atom2 { get; set; }
		public Atom Atom3 { get; set; }
		public float BondAngle1 { get; set; }
		public float BondAngle2 { get; set; }
		public float BondAnglesAbsDifference { get; set; }
	}
}
