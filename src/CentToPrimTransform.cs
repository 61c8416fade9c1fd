using System.DoubleNumerics;

namespace checkCIF_DFT
{
    // The transformation limitation from cent cell to prim: http://img.chem.ucl.ac.uk/sgp/large/023az1.htm - low symmetry origin.

    // Figure 1 – 1.25 Å \u00B1 0.0025 Å distance cut-off. Duplicte atom removal by AtomDeduplicator
    // The cell reduction for space group 23 is limited to spg 12 as some of H atoms forms 1.25 Å distance with distance cut-off of 0.0025 Å by AtomDeduplicator
    //if the atoms are left in place. Other unlisted centering types have not been tested!
    internal class CentToPrimTransform
    {
        /// <summary>
        /// Only NotApplied sets Applied to false. It carries the identity matrix and
        /// Centering.Unknown, so applying Matrix still leaves coordinates unchanged.
        /// </summary>
        public bool Applied { get; }
        public Centering Centering { get; }

        //  Centered to primitive transformation matrix.
        // P<Centering> = [T<Centering>] * C<Centering>
        // P - primitive cell (subscript)
        // C - centered cell  (subscript)
        // [T] - transformation matrix for centering type <Centering>. 
        public Matrix4x4 Matrix { get; }

        private CentToPrimTransform(bool applied, Centering centering, Matrix4x4 matrix)
        {
            Applied = applied;
            Centering = centering;
            Matrix = matrix;
        }

        public static CentToPrimTransform NotApplied()
        {
            Matrix4x4 identityMatrix = new Matrix4x4(
                1, 0, 0, 0,
                0, 1, 0, 0,
                0, 0, 1, 0,
                0, 0, 0, 1
                );

            return new CentToPrimTransform(false, Centering.Unknown, identityMatrix);
        }
    
        /// <summary>
        /// Always marks the transform as applied and takes the matrix as given.
        /// </summary>
        public static CentToPrimTransform Create(Centering centering, Matrix4x4 matrix)
        {
            return new CentToPrimTransform(true, centering, matrix);
        }

        /// <summary>
        /// Maps primitive coordinates back to the centered setting.
        /// </summary>
        public Matrix4x4 GetInverse()
        {
            Matrix4x4 transformInvert = new Matrix4x4();
            Matrix4x4.Invert(Matrix, out transformInvert);
            return transformInvert;
        }
    }
}
