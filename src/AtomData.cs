/*
 * Copies one atom into display strings for the grid, taking the fractional coordinates rather than
 * the Cartesian ones.
 */
using System.Drawing;
using System.Globalization;

namespace checkCIF_DFT
{
    /// <summary>
    /// One row of the structure editor's grid; the property names are its DataPropertyNames.
    /// </summary>
    internal class AtomData
    {
        public Image Image { get; set; }
        public string Symbol { get; set; }
        public string Label { get; set; }
        public string X { get; set; }
        public string Y { get; set; }
        public string Z { get; set; }
        public int Index { get; set; }

        public AtomData(int index, Atom atom, Image image)
        {
            Index = index;
            Image = image;
            Symbol = atom.Symbol;
            Label = atom.Label;
            // With the invariant culture the decimal separator stays a period whatever the user's
            // locale, so 0.25 shows as "0.25", never "0,25".
            X = atom.CoordFract.X.ToString(CultureInfo.InvariantCulture);
            Y = atom.CoordFract.Y.ToString(CultureInfo.InvariantCulture);
            Z = atom.CoordFract.Z.ToString(CultureInfo.InvariantCulture);
        }
    }
}
