using System;
using System.DoubleNumerics;
using System.Linq;

namespace checkCIF_DFT
{
    /// <summary>
    /// Builds a <see cref="StructureD"/> from parsed QE output parameters, preferring the final
    /// relaxed cell (CELL_PARAMETERS) over the input cell (CELL_PARAMETERS of the input block).
    /// </summary>
    internal class QeStructureBuilder
    {
        /// <summary>
        /// Creates a structure from the parsed QE output parameters.
        /// </summary>
        /// <param name="qeOutputParameters">The parsed QE output parameters.</param>
        /// <returns>The structure represented by the QE output parameters.</returns>
        public StructureD CreateStructure(QeOutputParameters qeOutputParameters)
        {
            // The input cell is required even when a later cell exists, because it is the
            // fallback.
            if (qeOutputParameters.CellMatrixInput == null)
            {
                throw new Exception("Input cell matrix is missing!");
            }
            if (qeOutputParameters.AtomsOutput == null || qeOutputParameters.AtomsOutput.Count == 0)
            {
                throw new Exception("Output atoms are missing!");
            }
            // The last printed cell is preferred, so a relaxed cell wins over the input cell.
            Matrix4x4 cellMatrix = qeOutputParameters.CellMatrixLast != null
                ? qeOutputParameters.CellMatrixLast.Value
                : qeOutputParameters.CellMatrixInput.Value;
            return new StructureD(qeOutputParameters.AtomsOutput, cellMatrix);
        }
    }
}
