/*
 * Holds one atom read from a CIF: label, symbol, and optional fractional coordinates with optional
 * uncertainties. Clone makes a memberwise copy, and since every member is a string or nullable
 * float, nothing mutable is shared.
 */
namespace checkCIF_DFT
{
    internal class CifAtomData: IAtomData, IAtomIdentity, ICloneable<CifAtomData>
    {
        public string Label { get; set; }

        public string Symbol { get; set; }

        public float? FractX { get; set; }

        public float? UncertaintyX { get; set; }

        public float? FractY { get; set; }

        public float? UncertaintyY { get; set; }

        public float? FractZ { get; set; }

        public float? UncertaintyZ { get; set; }

        public CifAtomData Clone()
        {
            return (CifAtomData)this.MemberwiseClone();
        }
    }
}
