/*
 * Wraps the atoms and cell matrix read from CASTEP output into a StructureD, and throws if the
 * atom list is null or empty.
 */
using System;
using System.DoubleNumerics;

namespace checkCIF_DFT
{
    internal class CastepStructureBuilder
    {
        public StructureD CreateStructure(CastepCellParameters outputParams)
        {
            if (outputParams.Atoms == null || outputParams.Atoms.Count == 0)
                throw new Exception("Output atoms are missing!");

            return new StructureD(outputParams.Atoms, outputParams.CellMatrix);
        }
    }
}
