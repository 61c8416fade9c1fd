/*
 * Turns a StructuresAnalysis into the lines of a plain-text alert report: a header naming both
 * structures, an atom-pairing block when there are pairing diagnostics, then sections for alert
 * levels A, B, C and G. Each check gets a message from a CreateMessage helper, which returns null
 * when the alert class is NoProblem. AddMessage then files that message under its level and drops
 * NoProblem, so a null message is never added. While lines are built, the positions of the dash
 * rules are only recorded; AddSeparators inserts them last, sized to the widest line.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace checkCIF_DFT
{
	static class AlertsSummaryBuilder
	{
		/// <summary>
		/// Length of the longest ReportLines label; every numeric message pads its label to this
		/// width so the "&gt; threshold" parts line up in one column.
		/// </summary>
		static readonly int MaxReportLength;
		static readonly string[] ReportLines;

		/// <summary>
		/// Values index ReportLines through (int)DescriptorType, so the enum order must match the
		/// array order exactly; a new descriptor needs its label at the same position.
		/// </summary>
		enum DescriptorType
		{
			Rmscd,
			RmscdNoH,
			MaxCd,
			MaxCdNoH,
			MaxBondDiff,
			MaxBondDiffNoH,
			MaxAngleDiff,
			MaxAngleDiffNoH,
			MaxTorsionDiff,
			MaxTorsionDiffNoH,
			RelVolChange,
			RelVolChangeCorr,
		}

		/// <summary>
		/// Runs once before first use; MaxReportLength can only be computed after the array is
		/// filled.
		/// </summary>
		static AlertsSummaryBuilder()
		{
			ReportLines = new string[]
			{
				"RMSCD incl. hydrogen atoms",
				"RMSCD excl. hydrogen atoms",
				"Max. CD incl. hydrogen atoms",
				"Max. CD excl. hydrogen atoms",
				"Max. bond length diff. incl. hydrogen atoms",
				"Max. bond length diff. excl. hydrogen atoms",
				"Max. bond angle diff. incl. hydrogen atoms",
				"Max. bond angle diff. excl. hydrogen atoms",
				"Max. torsion angle diff. incl. hydrogen atoms",
				"Max. torsion angle diff. excl. hydrogen atoms",
				"Cell vol. change without corr. for thermal expan.",
				"Cell vol. change after corr. for thermal expan."
			};

			// The two cell-volume labels are the longest at 49 characters, so "RMSCD incl.
			// hydrogen atoms" (26 characters) gets 23 spaces of padding.
			MaxReportLength = ReportLines.Max(s => s.Length);
		}
		/// <summary>
		/// Every Alert property of analysis.Alerts and both structure-warning lists are
		/// dereferenced without checks, so all must be non-null. Each section ends up with at least
		/// its heading and one more line.
		/// </summary>
		public static string[] Build(StructuresAnalysis analysis)
		{
			var lines = new List<string>();
			// Each entry is a position in lines where a dash rule will be inserted, so a rule
			// lands directly above the line that was at that index when it was recorded.
			var separatorIndices = new List<int>();
			var alerts = analysis.Alerts;

			AddStructuresInfo(analysis, lines, separatorIndices);
			lines.Add("");
			AddAtomPairingInfo(analysis, lines, separatorIndices);

			// Each list starts with its heading, so a Count of 1 later means no message reached
			// that level.
			var alertsA = new List<string> { "Alert level A" };
			var alertsB = new List<string> { "Alert level B" };
			var alertsC = new List<string> { "Alert level C" };
			var alertsG = new List<string> { "Alert level G" };

			// Messages are built for every check; those with class NoProblem come back null and
			// are discarded by AddMessage.
			string msgRmscd = CreateMessageRmscd(analysis.Rmscd, alerts.Rmscd);
			string msgRmscdNoH = CreateMessageRmscdNoH(analysis.RmscdNoH, alerts.RmscdNoH);
			string msgMaxCd = CreateMessageMaxCd(analysis.MaxCd, alerts.MaxCd);
			string msgMaxCdNoH = CreateMessageMaxCdNoH(analysis.MaxCdNoH, alerts.MaxCdNoH);
			string msgMaxBondDif = CreateMessageMaxBondDif(analysis.MaxBondLengthDiff, alerts.MaxBondDif);
			string msgMaxBondDifNoH = CreateMessageMaxBondDifNoH(analysis.MaxBondLengthDiffNoH, alerts.MaxBondDifNoH);
			string msgMaxAngleDif = CreateMessageMaxAngleDif(analysis.MaxBondAngleDiff, alerts.MaxAngleDif);
			string msgMaxAngleDifNoH = CreateMessageMaxAngleDifNoH(analysis.MaxBondAngleDiffNoH, alerts.MaxAngleDifNoH);
			string msgMaxTorsionDif = CreateMessageMaxTorsionDif(analysis.MaxTorsionAngleDiff, alerts.MaxTorsionDif);
			string msgMaxTorsionDifNoH = CreateMessageMaxTorsionDifNoH(analysis.MaxTorsionAngleDiffNoH, alerts.MaxTorsionDifNoH);
			string msgConnectivity = CreateMessageConnectivity(analysis.ChangedConnections, alerts.Connectivity);
			string msgRelVolDif = CreateMessageRelVolumeDif(analysis.RelativeVolumeDiff, alerts.RelVolDif);
			string msgRelVolDifCorr = CreateMessageRelVolumeDifCorr(analysis.RelativeVolumeDiffTempCorrected, alerts.RelVolDifCorr);
			string msgSg = CreateMessageSg(analysis.Structure1.SpaceGroup, alerts.Sg);
			string msgSpaceGroupOrigin = CreateMessageSpaceGroupOrigin(analysis.Structure1.SpaceGroup, alerts.SpaceGroupOrigin);
			string msgTemp = CreateMessageTemperature(alerts.Temperature, analysis.ThermalExpansionConfig);

			// The order of these calls is the order in which messages appear within each level
			// section.
			AddMessage(msgRmscd, alerts.Rmscd, alertsA, alertsB, alertsC, alertsG);
			AddMessage(msgRmscdNoH, alerts.RmscdNoH, alertsA, alertsB, alertsC, alertsG);
			AddMessage(msgMaxCd, alerts.MaxCd, alertsA, alertsB, alertsC, alertsG);
			AddMessage(msgMaxCdNoH, alerts.MaxCdNoH, alertsA, alertsB, alertsC, alertsG);
			AddMessage(msgMaxBondDif, alerts.MaxBondDif, alertsA, alertsB, alertsC, alertsG);
			AddMessage(msgMaxBondDifNoH, alerts.MaxBondDifNoH, alertsA, alertsB, alertsC, alertsG);
			AddMessage(msgMaxAngleDif, alerts.MaxAngleDif, alertsA, alertsB, alertsC, alertsG);
			AddMessage(msgMaxAngleDifNoH, alerts.MaxAngleDifNoH, alertsA, alertsB, alertsC, alertsG);
			AddMessage(msgMaxTorsionDif, alerts.MaxTorsionDif, alertsA, alertsB, alertsC, alertsG);
			AddMessage(msgMaxTorsionDifNoH, alerts.MaxTorsionDifNoH, alertsA, alertsB, alertsC, alertsG);
			AddMessage(msgConnectivity, alerts.Connectivity, alertsA, alertsB, alertsC, alertsG);
			AddMessage(msgRelVolDif, alerts.RelVolDif, alertsA, alertsB, alertsC, alertsG);
			AddMessage(msgRelVolDifCorr, alerts.RelVolDifCorr, alertsA, alertsB, alertsC, alertsG);
			AddMessage(msgSg, alerts.Sg, alertsA, alertsB, alertsC, alertsG);
			AddMessage(msgSpaceGroupOrigin, alerts.SpaceGroupOrigin, alertsA, alertsB, alertsC, alertsG);
			AddMessage(msgTemp, alerts.Temperature, alertsA, alertsB, alertsC, alertsG);
			// Parse warnings of both structures always go to level G, whatever their severity.
			AddStructureWarnings(alerts.StructureWarningsOriginal, "original", alertsG);
			AddStructureWarnings(alerts.StructureWarningsOptimized, "optimized", alertsG);

			// The placeholder is only added when the heading is the sole entry.
			if (alertsA.Count == 1)
				alertsA.Add("<No alerts detected>");

			if (alertsB.Count == 1)
				alertsB.Add("<No alerts detected>");

			if (alertsC.Count == 1)
				alertsC.Add("<No alerts detected>");

			// The pairing-failure note is appended after the placeholder checks, so a level can
			// show both "<No alerts detected>" and this note, in that order.
			if (analysis.PairingIndices == null)
			{
				alertsA.Add("<Atom pairing failed - displacement and geometry alerts not evaluated>");
				alertsB.Add("<Atom pairing failed - displacement and geometry alerts not evaluated>");
				alertsC.Add("<Atom pairing failed - displacement and geometry alerts not evaluated>");
			}

			// Level G is checked after the structure warnings were added, so any warning
			// suppresses its placeholder.
			if (alertsG.Count == 1)
				alertsG.Add("<No alerts detected>");

			lines.AddRange(alertsA);
			lines.Add("");
			lines.AddRange(alertsB);
			lines.Add("");
			lines.AddRange(alertsC);
			lines.Add("");
			lines.AddRange(alertsG);

			// Separators go in last because each insertion shifts later lines; recorded indices
			// are only valid against the unseparated list.
			AddSeparators(lines, separatorIndices);
			return lines.ToArray();
		}

		/// <summary>
		/// For an empty list the recorded indices are 0, 1 and 8, giving rules above the title,
		/// below the title, and after the last blank line of the block.
		/// </summary>
		private static void AddStructuresInfo(StructuresAnalysis analysis, List<string> lines, List<int> separatorIndices)
		{
			// Only the file name without its directory is shown.
			var origFileName = Path.GetFileName(analysis.Structure1.PathFile);
			var optFileName = Path.GetFileName(analysis.Structure2.PathFile);

			separatorIndices.Add(lines.Count);
			lines.Add("Alert Results");

			separatorIndices.Add(lines.Count);
			lines.Add("");
			lines.Add("Original:  " + origFileName);
			lines.Add("     =>     Structure name: " + analysis.Structure1.Name);
			lines.Add("");
			lines.Add("Optimized: " + optFileName);
			lines.Add("     =>     Structure name: " + analysis.Structure2.Name);
			lines.Add("");
			separatorIndices.Add(lines.Count);
		}

		/// <summary>
		/// Adds nothing at all, not even separators, when there are no AtomPairing diagnostics.
		/// </summary>
		private static void AddAtomPairingInfo(StructuresAnalysis comparison, List<string> lines, List<int> separatorIndices)
		{
			var atomPairingDiagnostics = GetDiagnosticsForCategory(comparison, DiagnosticCategory.AtomPairing);
			if (atomPairingDiagnostics.Count == 0)
				return;

			separatorIndices.Add(lines.Count);
			lines.Add("Atom Pairing");
			separatorIndices.Add(lines.Count);

			for (int i = 0; i < atomPairingDiagnostics.Count; i++)
				lines.Add($"  [{atomPairingDiagnostics[i].Severity}] {atomPairingDiagnostics[i].Message}");

			// Recorded after the entries so a rule closes the pairing block.
			separatorIndices.Add(lines.Count);
		}

		/// <summary>
		/// Only the RMSCD check has two special reasons that replace the numeric line with a hint
		/// text.
		/// </summary>
		private static string CreateMessageRmscd(float rmscd, Alert alert)
		{
			if (alert.Class == AlertClass.NoProblem)
				return null;

			// For the numeric case Boundary must have a value. For example, a boundary of 0.25 and
			// an RMSCD of 0.31234 give "...padded label > 0.2500 Å   (0.3123 Å)".
			if (alert.Reason == AlertReason.NoAtomDisplacement)
				return "No atom displacement detected during optimization - fixed atom positions used ?";
			else if (alert.Reason == AlertReason.IdenticalStructures)
				return "Original and optimized structures are identical - no optimization performed ?";
			else
				return $"{ReportLines[(int)DescriptorType.Rmscd].PadRight(MaxReportLength)} > {alert.Boundary.Value:0.0000} Å   ({rmscd.ToString("0.0000")} Å)";
		}

		private static string CreateMessageRmscdNoH(float rmscdNoH, Alert alert)
		{
			if (alert.Class == AlertClass.NoProblem)
				return null;

			return $"{ReportLines[(int)DescriptorType.RmscdNoH].PadRight(MaxReportLength)} > {alert.Boundary.Value:0.0000} Å   ({rmscdNoH.ToString("0.0000")} Å)";
		}

		/// <summary>
		/// maxCd is dereferenced, so it must be non-null whenever the alert is not NoProblem.
		/// </summary>
		private static string CreateMessageMaxCd(CartesianDisplacement maxCd, Alert alert)
		{
			if (alert.Class == AlertClass.NoProblem)
				return null;

			return $"{ReportLines[(int)DescriptorType.MaxCd].PadRight(MaxReportLength)} > {alert.Boundary.Value:0.0000} Å   ({maxCd.Value.ToString("0.0000")} Å   =>   on atom {maxCd.Atom1.Label})";
		}

		private static string CreateMessageMaxCdNoH(CartesianDisplacement maxCdNoH, Alert alert)
		{
			if (alert.Class == AlertClass.NoProblem)
				return null;

			return $"{ReportLines[(int)DescriptorType.MaxCdNoH].PadRight(MaxReportLength)} > {alert.Boundary.Value:0.0000} Å   ({maxCdNoH.Value.ToString("0.0000")} Å   =>   on atom {maxCdNoH.Atom1.Label})";
		}

		/// <summary>
		/// BondLengthsAbsDifference and both atom labels are printed, e.g. "(0.0412 Å   =&gt;   on
		/// bond C1-C2)".
		/// </summary>
		private static string CreateMessageMaxBondDif(BondLengthComparison maxBondDif, Alert alert)
		{
			if (alert.Class == AlertClass.NoProblem)
				return null;

			return $"{ReportLines[(int)DescriptorType.MaxBondDiff].PadRight(MaxReportLength)} > {alert.Boundary.Value:0.0000} Å   ({maxBondDif.BondLengthsAbsDifference.ToString("0.0000")} Å   =>   on bond {maxBondDif.Atom1.Label}-{maxBondDif.Atom2.Label})";
		}

		private static string CreateMessageMaxBondDifNoH(BondLengthComparison maxBondDifNoH, Alert alert)
		{
			if (alert.Class == AlertClass.NoProblem)
				return null;

			return $"{ReportLines[(int)DescriptorType.MaxBondDiffNoH].PadRight(MaxReportLength)} > {alert.Boundary.Value:0.0000} Å   ({maxBondDifNoH.BondLengthsAbsDifference.ToString("0.0000")} Å   =>   on bond {maxBondDifNoH.Atom1.Label}-{maxBondDifNoH.Atom2.Label})";
		}

		/// <summary>
		/// Angles use a degree sign directly after the number instead of "Å" with a space.
		/// </summary>
		private static string CreateMessageMaxAngleDif(BondAngleComparison maxAngleDif, Alert alert)
		{
			if (alert.Class == AlertClass.NoProblem)
				return null;

			return $"{ReportLines[(int)DescriptorType.MaxAngleDiff].PadRight(MaxReportLength)} > {alert.Boundary.Value:0.0000}°   ({maxAngleDif.BondAnglesAbsDifference.ToString("0.0000")}°   =>   on angle {maxAngleDif.Atom1.Label}-{maxAngleDif.Atom2.Label}-{maxAngleDif.Atom3.Label})";
		}

		private static string CreateMessageMaxAngleDifNoH(BondAngleComparison maxAngleDifNoH, Alert alert)
		{
			if (alert.Class == AlertClass.NoProblem)
				return null;

			return $"{ReportLines[(int)DescriptorType.MaxAngleDiffNoH].PadRight(MaxReportLength)} > {alert.Boundary.Value:0.0000}°   ({maxAngleDifNoH.BondAnglesAbsDifference.ToString("0.0000")}°   =>   on angle {maxAngleDifNoH.Atom1.Label}-{maxAngleDifNoH.Atom2.Label}-{maxAngleDifNoH.Atom3.Label})";
		}

		/// <summary>
		/// The torsion is identified by its four atom labels joined with hyphens.
		/// </summary>
		private static string CreateMessageMaxTorsionDif(TorsionAngleComparison maxTorsionDif, Alert alert)
		{
			if (alert.Class == AlertClass.NoProblem)
				return null;

			return $"{ReportLines[(int)DescriptorType.MaxTorsionDiff].PadRight(MaxReportLength)} > {alert.Boundary.Value:0.0000}°   ({maxTorsionDif.TorsionAnglesAbsDifference.ToString("0.0000")}°   =>   on torsion {maxTorsionDif.Atom1.Label}-{maxTorsionDif.Atom2.Label}-{maxTorsionDif.Atom3.Label}-{maxTorsionDif.Atom4.Label})";
		}

		private static string CreateMessageMaxTorsionDifNoH(TorsionAngleComparison maxTorsionDifNoH, Alert alert)
		{
			if (alert.Class == AlertClass.NoProblem)
				return null;

			return $"{ReportLines[(int)DescriptorType.MaxTorsionDiffNoH].PadRight(MaxReportLength)} > {alert.Boundary.Value:0.0000}°   ({maxTorsionDifNoH.TorsionAnglesAbsDifference.ToString("0.0000")}°   =>   on torsion {maxTorsionDifNoH.Atom1.Label}-{maxTorsionDifNoH.Atom2.Label}-{maxTorsionDifNoH.Atom3.Label}-{maxTorsionDifNoH.Atom4.Label})";
		}

		/// <summary>
		/// Both label strings are built from all changed connections regardless of the reason, and
		/// only the matching one is used.
		/// </summary>
		private static string CreateMessageConnectivity(List<ConnectivityComparison> changedConnections, Alert alert)
		{
			if (alert.Class == AlertClass.NoProblem)
				return null;

			string brokenBonds = CreateConnectionLabels(changedConnections.Where(c => c.IsBroken));
			string formedBonds = CreateConnectionLabels(changedConnections.Where(c => c.IsFormed));

			// Any reason other than the three bond reasons throws, because a connectivity alert
			// must explain which bonds changed.
			switch (alert.Reason)
			{
				case AlertReason.BondsBroken:
					return $"Bonds broken   ({brokenBonds})";
				case AlertReason.BondsFormed:
					return $"Bonds formed   ({formedBonds})";
				case AlertReason.BondsBrokenAndFormed:
					return $"Atom connectivity changed   (bonds broken: {brokenBonds})   (bonds formed: {formedBonds})";
				default:
					throw new ArgumentOutOfRangeException("alert", alert.Reason, "Unexpected AlertReason for connectivity!");
			}
		}

		/// <summary>
		/// Returns null instead of an empty string when there are no connections, which
		/// interpolation prints as nothing. For example, pairs C1/C2 and O1/H1 give "C1-C2, O1-H1".
		/// </summary>
		private static string CreateConnectionLabels(IEnumerable<ConnectivityComparison> connections)
		{
			string labels = string.Join(", ", connections.Select(c => $"{c.Atom1.Label}-{c.Atom2.Label}"));
			return labels.Length > 0 ? labels : null;
		}

		/// <summary>
		/// Both the stored fraction and the boundary are multiplied by 100 for display.
		/// </summary>
		private static string CreateMessageRelVolumeDif(float relVolDifValue, Alert alert)
		{
			if (alert.Class == AlertClass.NoProblem)
				return null;

			// For example, a boundary of 0.03 and a value of -0.0412 give "> ±3.00%   (-4.12%)".
			// With this two-section format a zero prints as "+0.00".
			if (alert.Reason == AlertReason.NoVolumeChange)
				return "No unit cell size change detected during optimization - fixed cell used ?";
			else
				return $"{ReportLines[(int)DescriptorType.RelVolChange].PadRight(MaxReportLength)} > ±{alert.Boundary.Value * 100:0.00}%   ({(relVolDifValue * 100).ToString("+0.00;-0.00")}%)";
		}

		private static string CreateMessageRelVolumeDifCorr(float relVolDifCorrValue, Alert alert)
		{
			if (alert.Class == AlertClass.NoProblem)
				return null;

			return $"{ReportLines[(int)DescriptorType.RelVolChangeCorr].PadRight(MaxReportLength)} > ±{alert.Boundary.Value * 100:0.00}%   ({(relVolDifCorrValue * 100).ToString("+0.00;-0.00")}%)";
		}

		/// <summary>
		/// Prints the first entry of HmSymbolsFull, so that list must not be empty.
		/// </summary>
		private static string CreateMessageSg(SpaceGroup sg, Alert alert)
		{
			if (alert.Class == AlertClass.NoProblem)
				return null;

			return $"Non-standard space group setting used  => ({sg.HmSymbolsFull[0]})";
		}

		/// <summary>
		/// Only the original structure's space group is reported.
		/// </summary>
		private static string CreateMessageSpaceGroupOrigin(SpaceGroup spaceGroup, Alert alert)
		{
			if (alert.Class == AlertClass.NoProblem)
				return null;

			return $"Space group origin {spaceGroup.Origin} is used";
		}

		/// <summary>
		/// F0 prints the configured default temperature rounded to whole kelvin, e.g. 293.15
		/// becomes "293".
		/// </summary>
		private static string CreateMessageTemperature(Alert alert, ThermalExpansionConfig thermalConfig)
		{
			if (alert.Class == AlertClass.NoProblem)
				return null;

			return $"Experiment temperature is not specified - default value of {thermalConfig.OriginalStrucTemperature:F0} K used for thermal expansion correction";
		}

		private static void AddStructureWarnings(List<Diagnostic> warnings, string structureTag, List<string> linesG)
		{
			for (int i = 0; i < warnings.Count; i++)
			{
				string lineRef = warnings[i].Location != null
					? $" (line {warnings[i].Location.LineNumber})"
					: "";

				string msg = warnings[i].Message.Replace(Environment.NewLine, Environment.NewLine + "      ");
				linesG.Add($"[{structureTag}] {msg}{lineRef}");
			}
		}

		/// <summary>
		/// FindAll keeps the diagnostics in their original order.
		/// </summary>
		private static List<Diagnostic> GetDiagnosticsForCategory(StructuresAnalysis comparison, DiagnosticCategory category)
		{
			return comparison.Diagnostics.ToList().FindAll(d => d.Category == category);
		}

		private static void AddDiagnosticsForCategory(StructuresAnalysis comparison, DiagnosticCategory category, List<string> lines)
		{
			var diagnostics = GetDiagnosticsForCategory(comparison, category);

			for (int i = 0; i < diagnostics.Count; i++)
				lines.Add($"  [{diagnostics[i].Severity}] {diagnostics[i].Message}");
		}

		/// <summary>
		/// Unknown class values throw rather than silently dropping a message.
		/// </summary>
		private static void AddMessage(string message, Alert alert, List<string> alertsA, List<string> alertsB, List<string> alertsC, List<string> alertsG)
		{
			switch (alert.Class)
			{
				case AlertClass.AlertA:
					alertsA.Add(message);
					break;
				case AlertClass.AlertB:
					alertsB.Add(message);
					break;
				case AlertClass.AlertC:
					alertsC.Add(message);
					break;
				case AlertClass.AlertG:
					alertsG.Add(message);
					break;
				case AlertClass.NoProblem:
					break;
				default:
					throw new ArgumentOutOfRangeException("alert", alert.Class, "Unknown AlertClass value!");
			}
		}

		/// <summary>
		/// The width is measured over every physical line, because warning messages can contain
		/// newlines. TrimEnd('\r') keeps CRLF endings from adding a column.
		/// </summary>
		private static void AddSeparators(List<string> lines, List<int> separatorIndices)
		{
			int maxLength = lines.Max(l => l.Split('\n').Max(part => part.TrimEnd('\r').Length));

			// Inserting from the highest recorded index down keeps lower indices pointing at their
			// original lines. For example, indices 0, 1 and 8 are inserted at 8, then 1, then 0.
			for (int i = separatorIndices.Count - 1; i >= 0; i--)
			{
				// An index equal to the list length means "after the last line", which Insert
				// would also accept but Add states directly.
				if (separatorIndices[i] < lines.Count)
					lines.Insert(separatorIndices[i], new string('-', maxLength));
				else
					lines.Add(new string('-', maxLength));
			}
		}
	}
}
