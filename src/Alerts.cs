using System.Collections.Generic;

namespace checkCIF_DFT
{
	/// <summary>
	/// One Alert per check, read by AlertsSummaryBuilder.Build. Build reads Class on every Alert,
	/// so none may be null. It also iterates both warning lists without a null check, so each must
	/// be set before the report is built, even if empty.
	/// </summary>
	class Alerts
	{
		public Alert Rmscd { get; set; }                // Root mean square Cartesian displacement
		public Alert RmscdNoH { get; set; }             // Root mean square Cartesian displacement without H atoms
		public Alert MaxCd { get; set; }                // Max. Cartesian displacement
		public Alert MaxCdNoH { get; set; }             // Max. Cartesian displacement without H atoms
		public Alert MaxBondDif { get; set; }           // Max. bond length difference
		public Alert MaxBondDifNoH { get; set; }        // Max. bond length difference without H atoms
		public Alert MaxAngleDif { get; set; }          // Max. bond angle difference
		public Alert MaxAngleDifNoH { get; set; }       // Max. bond angle difference without H atoms
		public Alert MaxTorsionDif { get; set; }        // Max. torsion angle difference
		public Alert MaxTorsionDifNoH { get; set; }     // Max. torsion angle difference without H atoms
		public Alert RelVolDif { get; set; }            // Relative volume difference
		public Alert RelVolDifCorr { get; set; }        // Relative volume difference corrected for thermal expansion
		public Alert Sg { get; set; }                   // Space group symbol
		public Alert Temperature { get; set; }          // Experiment temperature
		public Alert Connectivity { get; set; }         // Atom connectivity changes (bonds broken/formed)
		public Alert SpaceGroupOrigin { get; set; }     // Space group origin shift between structures
		public List<Diagnostic> StructureWarningsOriginal { get; set; }   // Parsing warnings from original structure
		public List<Diagnostic> StructureWarningsOptimized { get; set; }  // Parsing warnings from optimized structure
	}
}
