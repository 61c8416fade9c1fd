/*
 * Turns a k-point spacing into the number of grid points along each reciprocal lattice direction
 * of a cell.
 */
using System;
using System.DoubleNumerics;

namespace checkCIF_DFT
{
    internal class KpointsGenerator
    {
        public int[] GenerateFromSpacingD(float spacing, Matrix4x4 cellMatrix)
        {
            // Rows of the cell matrix are the lattice vectors. The transposed inverse times 2π
            // then holds the reciprocal vectors as rows, which are read below as a*, b* and c*.
            Matrix4x4.Invert(cellMatrix, out var cellMatrixInverted);

            //tranform to reciprocal lattice units
            Matrix4x4 recipMatrix = Matrix4x4.Transpose(cellMatrixInverted) * 2 * Math.PI;

            //get A*, B* and C* vector lengths
            Vector3 aStarVector = new Vector3(recipMatrix.M11, recipMatrix.M12, recipMatrix.M13);
            Vector3 bStarVector = new Vector3(recipMatrix.M21, recipMatrix.M22, recipMatrix.M23);
            Vector3 cStarVector = new Vector3(recipMatrix.M31, recipMatrix.M32, recipMatrix.M33);

            //calculate suitable number of k-points in each direction
            int[] numberOfPoints = new int[3];
            // The point count is the reciprocal vector length divided by the spacing, so a smaller
            // spacing gives a denser grid.
            double aPoints = aStarVector.Length() / Convert.ToDouble(spacing);
            double bPoints = bStarVector.Length() / Convert.ToDouble(spacing);
            double cPoints = cStarVector.Length() / Convert.ToDouble(spacing);
            // Ceiling rounds up so the density is never below the one requested. Example: a length
            // of 1.1 with spacing 0.25 gives 4.4, which becomes 5 points.
            numberOfPoints[0] = (int)Math.Ceiling(aPoints);
            numberOfPoints[1] = (int)Math.Ceiling(bPoints);
            numberOfPoints[2] = (int)Math.Ceiling(cPoints);

            return numberOfPoints;
        }
    }
}
