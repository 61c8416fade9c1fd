/*
 * Grades a finished StructuresAnalysis against the A, B and C boundaries held in AlertConfig and
 * stores the result as a new Alerts object on that analysis. SetAlerts is the only public step. It
 * first decides whether the two structures are identical, then fills each alert field from a
 * private helper. Most numeric metrics share one three-tier threshold check, while space group,
 * temperature, connectivity and origin each use their own yes/no rule. Load warnings of each
 * structure are copied across, and the calculator keeps no state between calls apart from the
 * config it was given.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace checkCIF_DFT
{
    class AlertCalculator
    {
        readonly AlertConfig alertConfig;

        public AlertCalculator(AlertConfig alertConfig)
        {
            this.alertConfig = alertConfig;
        }

        /// <summary>
        /// Replaces any Alerts already on the analysis. Space group and temperature come from
        /// Structure1 only; Structure2 adds its cell parameters and its warnings.
        /// </summary>
        public void SetAlerts(StructuresAnalysis analysis)
        {
            // Worked out once because it decides two fields. Identical structures give a G
            // IdenticalStructures alert for RMSCD and NoProblem for volume, so the separate
            // zero-displacement and zero-volume-change G alerts are not raised as well.
            bool structuresAreIdentical = AreStructuresIdentical(analysis);
            // A metric that is null, because its max entry is missing and the ?. yields null,
            // compares false against every boundary and so ends as NoProblem. The corrected volume
            // difference is graded by its absolute value, so a shrink and a growth of the same
            // size get the same class.
            analysis.Alerts = new Alerts
            {
                Rmscd = structuresAreIdentical
                    ? Alert.Raised(AlertClass.AlertG, AlertReason.IdenticalStructures)
                    : CalculateRmscdAlert(analysis),
                RmscdNoH = CalculateThresholdAlert(analysis.RmscdNoH, alertConfig.RmscdNoHA, alertConfig.RmscdNoHB, alertConfig.RmscdNoHC),
                MaxCd = CalculateThresholdAlert(analysis.MaxCd?.Value, alertConfig.MaxCdA, alertConfig.MaxCdB, alertConfig.MaxCdC),
                MaxCdNoH = CalculateThresholdAlert(analysis.MaxCdNoH?.Value, alertConfig.MaxCdNoHA, alertConfig.MaxCdNoHB, alertConfig.MaxCdNoHC),
                MaxBondDif = CalculateThresholdAlert(analysis.MaxBondLengthDiff?.BondLengthsAbsDifference, alertConfig.MaxBondDifA, alertConfig.MaxBondDifB, alertConfig.MaxBondDifC),
                MaxBondDifNoH = CalculateThresholdAlert(analysis.MaxBondLengthDiffNoH?.BondLengthsAbsDifference, alertConfig.MaxBondDifNoHA, alertConfig.MaxBondDifNoHB, alertConfig.MaxBondDifNoHC),
                MaxAngleDif = CalculateThresholdAlert(analysis.MaxBondAngleDiff?.BondAnglesAbsDifference, alertConfig.MaxAngleDifA, alertConfig.MaxAngleDifB, alertConfig.MaxAngleDifC),
                MaxAngleDifNoH = CalculateThresholdAlert(analysis.MaxBondAngleDiffNoH?.BondAnglesAbsDifference, alertConfig.MaxAngleDifNoHA, alertConfig.MaxAngleDifNoHB, alertConfig.MaxAngleDifNoHC),
                MaxTorsionDif = CalculateThresholdAlert(analysis.MaxTorsionAngleDiff?.TorsionAnglesAbsDifference, alertConfig.MaxTorsionDifA, alertConfig.MaxTorsionDifB, alertConfig.MaxTorsionDifC),
                MaxTorsionDifNoH = CalculateThresholdAlert(analysis.MaxTorsionAngleDiffNoH?.TorsionAnglesAbsDifference, alertConfig.MaxTorsionDifNoHA, alertConfig.MaxTorsionDifNoHB, alertConfig.MaxTorsionDifNoHC),
                RelVolDif = structuresAreIdentical ? Alert.NoProblem() : CalculateRelVolumeDifAlert(analysis.RelativeVolumeDiff),
                RelVolDifCorr = CalculateThresholdAlert(Math.Abs(analysis.RelativeVolumeDiffTempCorrected), alertConfig.RelVolDifCorrA, alertConfig.RelVolDifCorrB, alertConfig.RelVolDifCorrC),
                Sg = CalculateSgAlert(analysis.Structure1.SpaceGroup),
                Temperature = CalculateTemperatureAlert(analysis.Structure1.TemperatureK),
                Connectivity = CalculateConnectivityAlert(analysis.ChangedConnections),
                SpaceGroupOrigin = CalculateSpaceGroupOriginAlert(analysis.Structure1.SpaceGroup),
                StructureWarningsOriginal = SelectStructureWarnings(analysis.Structure1),
                StructureWarningsOptimized = SelectStructureWarnings(analysis.Structure2),
            };
        }

        /// <summary>
        /// Keeps only Warning-severity diagnostics from loading; FindAll returns a new list rather
        /// than the structure's own list.
        /// </summary>
        List<Diagnostic> SelectStructureWarnings(Structure structure)
        {
            return structure.LoadDiagnostics.FindAll(d => d.Severity == DiagnosticSeverity.Warning);
        }

        /// <summary>
        /// Tests A, then B, then C and returns the first boundary the value strictly exceeds, so
        /// the boundaries should fall in that order. With A=0.5, B=0.25 and C=0.1, a value of 0.3
        /// gives AlertB with boundary 0.25, and 0.1 gives NoProblem because equality does not
        /// exceed. A null value makes every comparison false and gives NoProblem.
        /// </summary>
        Alert CalculateThresholdAlert(float? value, float boundaryA, float boundaryB, float boundaryC)
        {
            if (value > boundaryA)
            {
                return Alert.ThresholdExceeded(AlertClass.AlertA, boundaryA);
            }
            if (value > boundaryB)
            {
                return Alert.ThresholdExceeded(AlertClass.AlertB, boundaryB);
            }
            if (value > boundaryC)
            {
                return Alert.ThresholdExceeded(AlertClass.AlertC, boundaryC);
            }
            return Alert.NoProblem();
        }

        /// <summary>
        /// Grades the absolute change, so -3% and +3% score alike. Only when no tier fires does an
        /// exact zero become a G alert; a small non-zero change is reported as no problem.
        /// </summary>
        Alert CalculateRelVolumeDifAlert(float relVolDifValue)
        {
            var alert = CalculateThresholdAlert(Math.Abs(relVolDifValue), alertConfig.RelVolDifA, alertConfig.RelVolDifB, alertConfig.RelVolDifC);

            if (alert.Class != AlertClass.NoProblem)
            {
                return alert;
            }
            else if (relVolDifValue == 0)
            {
                return Alert.Raised(AlertClass.AlertG, AlertReason.NoVolumeChange);
            }
            else
            {
                return Alert.NoProblem();
            }
        }

        /// <summary>
        /// Requires computed displacements, an RMSCD of exactly zero and exact equality of all six
        /// cell lengths and angles. No tolerance is used, so a cell length differing by 1e-6 makes
        /// the structures count as different.
        /// </summary>
        bool AreStructuresIdentical(StructuresAnalysis analysis)
        {
            var cell1 = analysis.Structure1.CellParameters;
            var cell2 = analysis.Structure2.CellParameters;
            return analysis.CartesianDisplacements != null
                && analysis.Rmscd == 0f
                && cell1.cellLengthA == cell2.cellLengthA
                && cell1.cellLengthB == cell2.cellLengthB
                && cell1.cellLengthC == cell2.cellLengthC
                && cell1.cellAngleAlpha == cell2.cellAngleAlpha
                && cell1.cellAngleBeta == cell2.cellAngleBeta
                && cell1.cellAngleGamma == cell2.cellAngleGamma;
        }

        /// <summary>
        /// A zero RMSCD below every tier is raised as a G alert only when CartesianDisplacements is
        /// non-null; with null displacements it stays NoProblem.
        /// </summary>
        Alert CalculateRmscdAlert(StructuresAnalysis analysis)
        {
            var alert = CalculateThresholdAlert(analysis.Rmscd, alertConfig.RmscdA, alertConfig.RmscdB, alertConfig.RmscdC);

            if (alert.Class != AlertClass.NoProblem)
            {
                return alert;
            }
            else if (analysis.CartesianDisplacements != null && analysis.Rmscd == 0f)
            {
                return Alert.Raised(AlertClass.AlertG, AlertReason.NoAtomDisplacement);
            }
            else
            {
                return Alert.NoProblem();
            }
        }

        /// <summary>
        /// Only the Nonstandard status raises an alert; every other status is no problem.
        /// </summary>
        Alert CalculateSgAlert(SpaceGroup sg)
        {
            if (sg.SgStatus == SgStatus.Nonstandard)
            {
                return Alert.Raised(AlertClass.AlertG, AlertReason.NonstandardSpaceGroup);
            }
            else
            {
                return Alert.NoProblem();
            }
        }

        /// <summary>
        /// Only a missing temperature is flagged; any recorded value, 0 K included, passes.
        /// </summary>
        Alert CalculateTemperatureAlert(float? temperature)
        {
            if (temperature == null)
            {
                return Alert.Raised(AlertClass.AlertG, AlertReason.TemperatureMissing);
            }
            else
            {
                return Alert.NoProblem();
            }
        }

        /// <summary>
        /// Any changed connection is class A. The reason is broken-and-formed when both kinds
        /// appear and broken when only broken ones appear; otherwise it is BondsFormed, which also
        /// covers entries flagged neither way.
        /// </summary>
        Alert CalculateConnectivityAlert(List<ConnectivityComparison> changedConnections)
        {
            if (changedConnections == null || changedConnections.Count == 0)
            {
                return Alert.NoProblem();
            }

            var hasBrokenBonds = changedConnections.Any(c => c.IsBroken);
            var hasFormedBonds = changedConnections.Any(c => c.IsFormed);
            AlertReason reason;
            if (hasBrokenBonds && hasFormedBonds)
            {
                reason = AlertReason.BondsBrokenAndFormed;
            }
            else if (hasBrokenBonds)
            {
                reason = AlertReason.BondsBroken;
            }
            else
            {
                reason = AlertReason.BondsFormed;
            }

            return Alert.Raised(AlertClass.AlertA, reason);
        }

        /// <summary>
        /// Origin values up to 1 count as the default; 2 or higher raises the G alert.
        /// </summary>
        Alert CalculateSpaceGroupOriginAlert(SpaceGroup spaceGroup)
        {
            if (spaceGroup.Origin > 1)
            {
                return Alert.Raised(AlertClass.AlertG, AlertReason.NonDefaultSpaceGroupOrigin);
            }
            else
            {
                return Alert.NoProblem();
            }
        }
    }
}
