namespace checkCIF_DFT
{
	/// <summary>
	/// One paired atom. Atom1 and Atom2 share the same pairing index.
	/// </summary>
	class CartesianDisplacement
	{
		public Atom Atom1 { get; set; }		// Atom of original structure
		public Atom Atom2 { get; set; }		// Atom of optimized structure
		public float Value { get; set; }	// Cartesian displacement value (Angstrom)
	}
}
