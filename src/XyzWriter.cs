using System.IO;

namespace checkCIF_DFT
{
    /// <summary>
    /// Contains functions for saving a structure into a XYZ file.
    /// </summary>
    internal class XyzWriter : IStructureWriter
    {
        public void Write(StreamWriter writer, Structure structure)
        {
            var atoms = structure.Atoms;

            // Writes the atom count, then the name as the comment line, then one line per atom
            // with Cartesian coordinates to eight decimals.
            writer.WriteLine($"{atoms.Count}");
            writer.WriteLine(structure.Name ?? "");
            for (int i = 0; i < atoms.Count; i++)
            {
                writer.WriteLine($"  {atoms[i].Symbol,-2}{atoms[i].CoordCart.X,13:F8}{atoms[i].CoordCart.Y,14:F8}{atoms[i].CoordCart.Z,14:F8}");
            }
        }
    }
}
