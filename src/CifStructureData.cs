using System.Collections.Generic;

namespace checkCIF_DFT
{
    /// <summary>
    /// Structural data extracted from a CIF file
    /// </summary>
    internal class CifStructureData: 
        IStructureData,
        ICellParamData,
        ISpaceGroupData,
        IExperimentalData,
        IDiffractionData
    {
        /// <summary>
        /// Name of the data block as it appeared in CIF file
        /// </summary>
        public string DataName { get; set; }

        /// <summary>
        /// Each cell length and angle is paired with an uncertainty that stays null when none is
        /// assigned.
        /// </summary>
        public float? CellLengthA { get; set; }

        public float? UncertaintyCellLengthA { get; set; }

        public float? CellLengthB { get; set; }

        public float? UncertaintyCellLengthB { get; set; }

        public float? CellLengthC { get; set; }

        public float? UncertaintyCellLengthC { get; set; }

        public float? CellAngleAlpha { get; set; }

        public float? UncertaintyCellAngleAlpha { get; set; }

        public float? CellAngleBeta { get; set; }

        public float? UncertaintyCellAngleBeta { get; set; }

        public float? CellAngleGamma { get; set; }

        public float? UncertaintyCellAngleGamma { get; set; }

        public float? RFactor { get; set; }

        public float? DiffractionTemperature { get; set; }

        public float? UncertaintyDiffrTemp { get; set; }

        public float? CellMeasureTemperature { get; set; }

        public float? UncertaintyCellMeasTemp { get; set; }

        public float? Pressure { get; set; }

        public float? UncertaintyPressure { get; set; }

        public List<CifAtomData> Atoms { get; set; }

        /// <summary>
        /// Note: the number may be unspecified
        /// </summary>
        public int? NumberInternational { get; set; }

        /// <summary>
        /// Note: the symbol may be unspecified
        /// </summary>
        public string SymbolHermannMauguin { get; set; }

        /// <summary>
        /// Note: the symbol may be unspecified
        /// </summary>
        public string SymbolHall { get; set; }

        /// <summary>
        /// Note: the list may be unspecified
        /// </summary>
        public List<string> SymmetryOperations { get; set; }

        public List<string> IgnoredSymmetryOperations { get; set; }

        /// <summary>
        /// Prefers the diffraction temperature and falls back to the cell measurement temperature.
        /// It is null when both are null.
        /// </summary>
        public float? TemperatureK
        {
            get
            {
                return this.DiffractionTemperature != null ? this.DiffractionTemperature : this.CellMeasureTemperature;
            }

            // Assignments are ignored; set DiffractionTemperature or CellMeasureTemperature
            // instead.
            set
            {
                // Do nothing
            }
        }
    }
}
