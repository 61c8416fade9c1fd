/*
 * Writes human-readable '#' comment blocks into input files. One block gives the cell parameters,
 * plus the centered-to-primitive matrix when a transform was applied. The other gives the space
 * group's number, its Hall and Hermann-Mauguin symbols and every symmetry operation.
 */
using System.IO;

namespace checkCIF_DFT
{
    internal static class InputFileCommentHelper
    {
        public static void WriteCellComment(StreamWriter writer, CellParametersD cellParams, CentToPrimTransform transform)
        {
            writer.WriteLine(@"# Cell Parameter Values:");
            writer.WriteLine($@"# =>     a = {cellParams.cellLengthA}");
            writer.WriteLine($@"# =>     b = {cellParams.cellLengthB}");
            writer.WriteLine($@"# =>     c = {cellParams.cellLengthC}");
            writer.WriteLine($@"# => alpha = {cellParams.cellAngleAlpha}");
            writer.WriteLine($@"# =>  beta = {cellParams.cellAngleBeta}");
            writer.WriteLine($@"# => gamma = {cellParams.cellAngleGamma}");

            // The matrix block appears only when the transform was applied; otherwise the cell
            // comment ends after gamma.
            if (transform.Applied)
            {
                var matrix = transform.Matrix;

                writer.WriteLine(@"#");
                writer.WriteLine(@"# Centered cell was converted to primitive cell using the transformation matrix:");
                // Each entry is right-aligned in 8 characters with 5 decimals, so 0.5 prints as "
                // 0.50000". Rows follow the matrix's row order.
                writer.WriteLine($@"#   (   {matrix.M11,8:F5}   {matrix.M12,8:F5}   {matrix.M13,8:F5}   )");
                writer.WriteLine($@"#   (   {matrix.M21,8:F5}   {matrix.M22,8:F5}   {matrix.M23,8:F5}   )");
                writer.WriteLine($@"#   (   {matrix.M31,8:F5}   {matrix.M32,8:F5}   {matrix.M33,8:F5}   )");
                writer.WriteLine(@"#");
            }
        }

        public static void WriteSpaceGroupComment(StreamWriter writer, SpaceGroup spaceGroup)
        {
            writer.WriteLine(@"# Space Group Used:");
            writer.WriteLine($@"# => number:                           {spaceGroup.IntNumber}");
            writer.WriteLine($@"# => name in Hall notation:            {spaceGroup.HallSymbol}");
            // Only the first full Hermann-Mauguin symbol is written, so HmSymbolsFull needs at
            // least one entry.
            writer.WriteLine($@"# => name in Hermann-Mauguin notation: {spaceGroup.HmSymbolsFull[0]}");
            writer.WriteLine($@"# => symmetry operations:");
            for (int i = 0; i < spaceGroup.SymmetryOperations.Count; i++)
            {
                // Each operation is indented 24 spaces after the '#' and written as its x, y and z
                // parts joined by commas.
                writer.WriteLine($@"#{new string(' ', 24)}{spaceGroup.SymmetryOperations[i].x},{spaceGroup.SymmetryOperations[i].y},{spaceGroup.SymmetryOperations[i].z}");
            }
        }
    }
}
