namespace checkCIF_DFT
{
    /// <summary>
    /// Element data structure, which is used to construct the element data table.
    /// </summary>
    public struct ElementData
    {
        /// <summary>
        /// Fields are readonly, so an entry cannot change after construction.
        /// </summary>
        public readonly int elementNumber;
        public readonly string elementSymbol;
        public readonly string elementName;
        public readonly ElementColor color;
        public readonly float vdwRadiusAng;
        public readonly float covalentRadiusRef1Ang;
        public readonly float covalentRadiusRef2Ang;
        public readonly float molarMass;
        public readonly int numValenceElec;
        public readonly float crystalAverageVolume;

        /// <summary>
        /// Creates element data.
        /// </summary>
        /// <param name="elementNumber">Number of the element in the periodic table.</param>
        /// <param name="elementSymbol">Symbol of the element.</param>
        /// <param name="elementName">Name of the element.</param>
        /// <param name="r">Default color red value (0-255).</param>
        /// <param name="g">Default color green value (0-255).</param>
        /// <param name="b">Default color blue value (0-255).</param>
        /// <param name="vdwRadius">Van der Waals radius (in pm).</param>
        /// <param name="covalentRadiusRef1">Covalent radius according to Reference 1 (in pm).</param>
        /// <param name="covalentRadiusRef2">Covalent radius according to Reference 2 (in pm).</param>
        /// <param name="molarMass">Molar mass.</param>
        /// <param name="numValenceElec">Number of valence electrons.</param>
        /// <param name="atomicMassU_pubChemperiodicTable">Average atomic volume in a crystal structure of the pure element.</param>
        public ElementData(int elementNumber, string elementSymbol, string elementName,
            int r, int g, int b, float vdwRadius, float covalentRadiusRef1, float covalentRadiusRef2,
            float molarMass, int numValenceElec, float atomicMassU_pubChemperiodicTable = -1f)
        {
            this.elementNumber = elementNumber;
            this.elementSymbol = elementSymbol;
            this.elementName = elementName;
            // Channels given as 0-255 are scaled to 0-1, for example 128 gives about 0.502. Values
            // outside 0-255 are not clamped.
            this.color = new ElementColor() { R = r / 255.0f, G = g / 255.0f, B = b / 255.0f };
            // Radii arrive in picometres and are stored in angstroms, so 152 pm becomes 1.52.
            this.vdwRadiusAng = vdwRadius / 100.0f;
            this.covalentRadiusRef1Ang = covalentRadiusRef1 / 100.0f;
            this.covalentRadiusRef2Ang = covalentRadiusRef2 / 100.0f;
            // Molar mass, valence electron count and average volume are stored as given, without
            // unit conversion.
            this.molarMass = molarMass;
            this.numValenceElec = numValenceElec;
            this.crystalAverageVolume = atomicMassU_pubChemperiodicTable;
        }
    }
}
