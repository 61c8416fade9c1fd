/*
 * Changes the cell of a double-precision structure by a 4×4 matrix. Apply builds a copy whose cell
 * matrix is the transform times the old one, and maps every atom's fractional coordinates through
 * the inverse to re-express it in the new cell. ApplyInverse runs Apply with the inverted matrix,
 * and DeriveTransform yields the matrix that turns one cell matrix into another.
 */
using System.Collections.Generic;
using System.DoubleNumerics;

namespace checkCIF_DFT
{
    class StructureTransformerD
    {
        public StructureD Apply(StructureD structure, Matrix4x4 transform)
        {
            StructureD structureTransformed = structure.Clone();

            structureTransformed.CellMatrix = Matrix4x4.Multiply(transform, structure.CellMatrix);
            structureTransformed.CellParameters = new CellParametersD(structureTransformed.CellMatrix);

            Matrix4x4.Invert(transform, out Matrix4x4 transformInverse);
            TransformAtomCoords(
                structureTransformed.Atoms, 
                transformInverse, 
                structureTransformed.CellMatrix, 
                structureTransformed.CoordinatesConverter);

            return structureTransformed;
        }

        public StructureD ApplyInverse(StructureD structure, Matrix4x4 transform)
        {
            Matrix4x4.Invert(transform, out Matrix4x4 transformInverse);
            return Apply(structure, transformInverse);
        }

        public Matrix4x4 DeriveTransform(Matrix4x4 cellCentered, Matrix4x4 cellInput)
        {
            Matrix4x4.Invert(cellCentered, out Matrix4x4 cellCenteredInverse);
            // Multiplying this result by cellCentered gives back cellInput, so Apply with it on a
            // structure whose cell is cellCentered gives that structure the cell cellInput.
            return Matrix4x4.Multiply(cellInput, cellCenteredInverse);
        }

        private void TransformAtomCoords
            (List<AtomD> atoms, 
             Matrix4x4 coordTransform, 
             Matrix4x4 cellMatrix, 
             ICoordConverterD converter)
        {
            for (int i = 0; i < atoms.Count; i++)
            {
                atoms[i].CoordFract = Vector3.Transform(atoms[i].CoordFract, coordTransform);
                atoms[i].CoordCart = converter.ConvertFractToCartesian(atoms[i].CoordFract, cellMatrix);
            }
        }
    }
}
