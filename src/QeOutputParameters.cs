using System.Collections.Generic;
using System.DoubleNumerics;

namespace checkCIF_DFT
{
    /// <summary>
    /// Nullable members mean "not found in the output". Both reconstructors require CellMatrixInput
    /// and a non-empty AtomsOutput.
    /// </summary>
    internal class QeOutputParameters
    {
        /// <summary>The type of calculation that has been performed.</summary>
        public QeCalculationType CalculationType { get; set; }

        /// <summary>The lattice parameter, in the Bohr radii, if found.</summary>
        public float? Alat { get; set; }

        /// <summary>The list of output atoms, if found.</summary>
        public List<AtomD> AtomsOutput { get; set; }

        /// <summary>The cell matrix of the input, if found.</summary>
        public Matrix4x4? CellMatrixInput { get; set; }

        /// <summary>The last found cell matrix, which can be either input or output, if found.</summary>
        public Matrix4x4? CellMatrixLast { get; set; }
    }
}
