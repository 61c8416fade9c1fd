using System.Collections.Generic;
using System.DoubleNumerics;

namespace checkCIF_DFT
{
    /// <summary>
    /// Represents the relevant atomic and cell parameters from a CASTEP .cell file.
    /// This class holds the atomic coordinates, cell matrix, and unit information
    /// from CASTEP .cell files.
    /// </summary>
    internal class CastepCellParameters
    {        
        /// <summary>
        /// The 3x3 cell matrix defining the unit cell vectors.
        /// Each row represents one cell vector (a, b, c).
        /// </summary>
        public Matrix4x4 CellMatrix { get; set; }
        
        /// <summary>The unit of the cell matrix.</summary>
        public LengthUnit CellMatrixUnit { get; set; }

        /// <summary>
        /// List of atoms with their fractional coordinates.
        /// Each atom contains element symbol and fractional position within the unit cell.
        /// </summary>
        public List<AtomD> Atoms { get; set; }

        /// <summary>
        /// A new instance never has a null Atoms list. The reader replaces it only when at least
        /// one atom was parsed.
        /// </summary>
        public CastepCellParameters()
        {
            this.Atoms = new List<AtomD>();
        }
    }
}
