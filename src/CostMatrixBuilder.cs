using System;
using System.Collections.Generic;
using System.Numerics;

namespace checkCIF_DFT
{
    /// <summary>Builds assignment cost matrices from atom sets and cell parameters.</summary>
    internal class CostMatrixBuilder
    {
        /// <summary>Builds a matrix of squared cartesian distances between atoms of two structures.</summary>
        /// <param name="atoms1">Atoms of the first structure (the rows).</param>
        /// <param name="cellParams1">Cell parameters used to convert the first structure's atoms.</param>
        /// <param name="atoms2">Atoms of the second structure (the columns).</param>
        /// <param name="cellParams2">Cell parameters used to convert the second structure's atoms.</param>
        public float[,] Build(List<Atom> atoms1, CellParameters cellParams1,
            List<Atom> atoms2, CellParameters cellParams2)
        {
            CoordinatesConverter converter = new CoordinatesConverter();
            Matrix4x4 matrix1 = converter.GetMatrix(cellParams1);
            Matrix4x4 matrix2 = converter.GetMatrix(cellParams2);

            // Rectangular when the output has more atoms of this element. Row i is atoms1[i] and
            // column j is atoms2[j].
            float[,] costMatrix = new float[atoms1.Count, atoms2.Count];
            for (int i = 0; i < atoms1.Count; i++) {
                Vector3 cart1 = converter.ConvertFractToCartesian(atoms1[i].CoordFract, matrix1);
                for (int j = 0; j < atoms2.Count; j++) {
                    Vector3 cart2 = converter.ConvertFractToCartesian(atoms2[j].CoordFract, matrix2);

                    float distance = Vector3.Distance(cart1, cart2);
                    // Squared distance, e.g. 0.5 Å apart costs 0.25. Minimising the summed cost
                    // therefore penalises one large displacement more than several small ones.
                    costMatrix[i, j] = distance * distance;
                }
            }

            return costMatrix;
        }
    }
}
