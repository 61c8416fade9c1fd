/*
 * Turns a StructuresAnalysis into plain-text report lines. Build calls one helper per section in a
 * fixed order and puts a blank line between sections. Each helper appends to a shared lines list
 * and records in separatorIndices the positions where a dashed rule belongs, usually above and
 * below a heading and around a section's totals. AddSeparators inserts the rules only after all
 * sections are written, so every rule matches the widest line of the finished report. When a
 * section's data list is null, the section prints the diagnostics of its category instead of a
 * table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;

namespace checkCIF_DFT
{
    internal static class StructureComparisonSummaryBuilder
    {
        /// <summary>
        /// Builds the summary lines for the given comparison.
        /// </summary>
        public static string[] Build(StructuresAnalysis comparison)
        {
            // Every recorded index is lines.Count at the moment of recording, so separatorIndices
            // never decreases; AddSeparators depends on that order.
            List<string> lines = new List<string>();
            List<int> separatorIndices = new List<int>();

            AddStructuresInfo(comparison, lines, separatorIndices);
            // Build adds these blank lines, not the helpers. A section that writes nothing, such
            // as atom pairing with no diagnostics, still leaves its blank line, so two blanks
            // follow each other.
            lines.Add("");
            AddAtomPairingInfo(comparison, lines, separatorIndices);
            lines.Add("");
            AddCartesianDisplacementInfo(comparison, lines, separatorIndices);
            lines.Add("");
            AddCellVolumesInfo(comparison, lines, separatorIndices);
            lines.Add("");
            AddBondLengthsInfo(comparison, lines, separatorIndices);
            lines.Add("");
            AddBondAnglesInfo(comparison, lines, separatorIndices);
            lines.Add("");
            AddTorsionAnglesInfo(comparison, lines, separatorIndices);
            lines.Add("");
            AddConnectivityInfo(comparison, lines, separatorIndices);
            // This has to run last: the indices point into the list as it stood before any rule
            // was inserted.
            AddSeparators(lines, separatorIndices);
            return lines.ToArray();
        }

        //
        // Helper functions
        //
        private static void AddStructuresInfo(StructuresAnalysis comparison, List<string> lines, List<int> separatorIndices)
        {
            // Both file names come from the project of Structure1, through its input and output
            // structures, not from Structure2. GetFileName strips the directories.
            Project p = comparison.Structure1.AssociatedProject;
            string pathToOriginalFile = Path.GetFileName(p.StructureInput.PathFile);
            string pathToOptimizedFile = Path.GetFileName(p.StructureOutput.PathFile);
            string originalStructureName = p.StructureInput.Name;
            string optimizedStructureName = p.StructureOutput.Name;

            // An index taken before the heading puts a rule above it, and the one taken right
            // after puts a rule below it.
            separatorIndices.Add(lines.Count);
            lines.Add("Comparison Results");
            separatorIndices.Add(lines.Count);
            lines.Add("");
            lines.Add("Original:  " + pathToOriginalFile);
            lines.Add("     =>     Structure name: " + originalStructureName);
            lines.Add(""); // empty line
            lines.Add("Optimized: " + pathToOptimizedFile);
            lines.Add("     =>     Structure name: " + optimizedStructureName);
            lines.Add(""); // empty line
            // Taken after the trailing blank line, so the closing rule sits below that blank.
            separatorIndices.Add(lines.Count);
        }

        private static void AddAtomPairingInfo(StructuresAnalysis comparison, List<string> lines, List<int> separatorIndices)
        {
            List<Diagnostic> ds = GetDiagnosticsForCategory(comparison, DiagnosticCategory.AtomPairing);
            // The whole section, heading included, is left out when there are no atom-pairing
            // diagnostics.
            if (ds.Count == 0) return;

            separatorIndices.Add(lines.Count);
            lines.Add("Atom Pairing");
            separatorIndices.Add(lines.Count);
            for (int k = 0; k < ds.Count; k++) lines.Add(string.Format("  [{0}] {1}", ds[k].Severity, ds[k].Message));
            separatorIndices.Add(lines.Count);
        }

        private static void AddCartesianDisplacementInfo(StructuresAnalysis comparison, List<string> lines, List<int> separatorIndices)
        {
            separatorIndices.Add(lines.Count);
            lines.Add("Cartesian Displacement Analysis");
            separatorIndices.Add(lines.Count);
            // When CartesianDisplacements is null, the table is replaced by this category's
            // diagnostics. If there are none, the two indices are equal and two rules end up next
            // to each other.
            if (comparison.CartesianDisplacements == null)
            {
                AddDiagnosticsForCategory(comparison, DiagnosticCategory.CartesianDisplacement, lines);
                separatorIndices.Add(lines.Count);
                return;
            }
            lines.Add("  Atom    Cart. Disp. [Å]    (Cart. Disp.)^2 [Å^2]");
            List<CartesianDisplacement> cartDisps = comparison.CartesianDisplacements;
            Structure structure1 = comparison.Structure1;
            // When the RMSCD is exactly 0, the row markers and the "on atom" suffixes below are
            // left out.
            bool rmscdIsZero = comparison.Rmscd == 0;
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < cartDisps.Count; i++)
            {
                // Row i takes its label from Structure1.Atoms[i], so the displacement list must
                // follow Structure1's atom order and have no more entries than Atoms.
                string atomLabel = structure1.Atoms[i].Label;
                float cartDispValue = cartDisps[i].Value;
                // The square is computed in float and widened to double; 0.1234 gives 0.01522756,
                // printed as 0.01523 with F5.
                double cartDispValueSquared = cartDisps[i].Value * cartDisps[i].Value;

                // The label is left-aligned in 8 columns, the displacement right-aligned in 9 with
                // four decimals and its square in 21 with five decimals.
                sb.Append(string.Format("  {0,-8}{1,9:F4}{2,21:F5}", atomLabel, cartDispValue, cartDispValueSquared));
                if (!rmscdIsZero)
                {
                    // Because of the else-if, an entry that is both MaxCd and MaxCdNoH shows only
                    // the "Max. CD" marker.
                    if (cartDisps[i] == comparison.MaxCd) sb.Append("   <=   Max. CD");
                    else if (cartDisps[i] == comparison.MaxCdNoH) sb.Append("   <=   Max. CD for non-H");
                }
                lines.Add(sb.ToString());
                sb.Clear();
            }
            separatorIndices.Add(lines.Count);
            // MaxCd is dereferenced without a check, so it must be non-null whenever
            // CartesianDisplacements is.
            lines.Add("Maximum cartesian displacement = " + comparison.MaxCd.Value.ToString("0.0000") + " Å"
                                                          + (rmscdIsZero ? "" : "  =>   on atom " + comparison.MaxCd.Atom1.Label));
            // A null MaxCdNoH is reported as not applicable, meaning there are no non-H atoms.
            if (comparison.MaxCdNoH != null)
            {
                lines.Add("Maximum cartesian displacement for non-H atoms atoms = " + comparison.MaxCdNoH.Value.ToString("0.0000") + " Å"
                                                                                    + (rmscdIsZero ? "" : "  =>   on atom " + comparison.MaxCdNoH.Atom1.Label));
            }
            else
            {
                lines.Add("Maximum cartesian displacement for non-H atoms atoms = not applicable (no non-H atoms)");
            }
            separatorIndices.Add(lines.Count);
            lines.Add("Root mean square cartesian displacement (RMSCD) = " + comparison.Rmscd.ToString("0.0000") + " Å");
            // A NaN RmscdNoH is read here as meaning there are no non-H atoms.
            lines.Add("Root mean square cartesian displacement (RMSCD) for non-H atoms = " +
                (float.IsNaN(comparison.RmscdNoH) ? "not applicable (no non-H atoms)" : comparison.RmscdNoH.ToString("0.0000") + " Å"));
            separatorIndices.Add(lines.Count);
        }

        private static void AddCellVolumesInfo(StructuresAnalysis comparison, List<string> lines, List<int> separatorIndices)
        {
            Structure s1 = comparison.Structure1;
            Structure s2 = comparison.Structure2;
            // The config supplies fallback temperatures for structures whose TemperatureK has no
            // value.
            ThermalExpansionConfig tec = comparison.ThermalExpansionConfig;

            // These flags also choose the caption text: "extracted from CIF" or "default value".
            bool originalTempExtracted = s1.TemperatureK.HasValue;
            bool optimizedTempExtracted = s2.TemperatureK.HasValue;
            float originalTemperature;
            if (originalTempExtracted) originalTemperature = s1.TemperatureK.Value;
            else originalTemperature = tec.OriginalStrucTemperature;
            float optimizedTemperature;
            if (optimizedTempExtracted) optimizedTemperature = s2.TemperatureK.Value;
            else optimizedTemperature = tec.OptimizedStrucTemperature;

            // F0 rounds to whole kelvin, so 293.15 gives "(293 K)", which is 7 characters.
            string originalTemperatureText = "(" + originalTemperature.ToString("F0") + " K)";
            string optimizedTemperatureText = "(" + optimizedTemperature.ToString("F0") + " K)";
            string originalVolumeText = s1.CellParameters.CellVolume().ToString("0.0000") + " Å^3";
            string optimizedVolumeText = s2.CellParameters.CellVolume().ToString("0.0000") + " Å^3";
            // The corrected volume is read from the comparison; it is not computed here.
            string optimizedVolumeCorrectedText = comparison.OutputVolumeCorrected.ToString("0.0000") + " Å^3";

            string temperatureOriginalCaption = "Original: " + originalTemperatureText;
            if (originalTempExtracted) temperatureOriginalCaption += " (value extracted from CIF)";
            else temperatureOriginalCaption += " (default value)";

            string temperatureOptimizedCaption = "Optimized " + optimizedTemperatureText;
            if (optimizedTempExtracted) temperatureOptimizedCaption += " (value extracted from CIF)";
            else temperatureOptimizedCaption += " (default value)";

            // This section never checks diagnostics and is always written in full.
            separatorIndices.Add(lines.Count);
            lines.Add("Cell Volumes Analysis");
            separatorIndices.Add(lines.Count);
            lines.Add("Temperature:");
            lines.Add(temperatureOriginalCaption);
            lines.Add(temperatureOptimizedCaption);
            lines.Add(""); // empty line
            lines.Add("------------+--------------------+---------------------+");
            lines.Add("            | Original Structure | Optimized Structure |");
            // Padding makes the first column 6 + 14 = 20 characters and the second 7 + 14 = 21,
            // matching the dashes. "(293 K)" gets 7 spaces. Text longer than 14 characters would
            // give new string a negative count, which throws ArgumentOutOfRangeException.
            lines.Add("            |      " + originalTemperatureText + new string(' ', 14 - originalTemperatureText.Length)
                          + "|       " + optimizedTemperatureText + new string(' ', 14 - optimizedTemperatureText.Length) + "|");
            lines.Add("------------+--------------------+---------------------+");
            // The columns come to 4 + 16 and 4 + 17 characters; "1234.5678 Å^3" (13 characters)
            // gets 3 and 4 spaces. The ratio times 100 with "+0.00;-0.00" turns 0.01234 into
            // "+1.23" and -0.005 into "-0.50", and zero prints as "+0.00".
            lines.Add("Cell volume |    " + originalVolumeText + new string(' ', 16 - originalVolumeText.Length)
                          + "|    " + optimizedVolumeText + new string(' ', 17 - optimizedVolumeText.Length)
                          + "|  =>   relative difference " + (comparison.RelativeVolumeDiff * 100).ToString("+0.00;-0.00") + "%");
            lines.Add("------------+--------------------+---------------------+");
            lines.Add(""); // empty line
            lines.Add("After correction for thermal expansion:");
            lines.Add("------------+--------------------+---------------------+");
            lines.Add("            | Original Structure | Optimized Structure |");
            // Both columns of the corrected table are labelled with the original temperature.
            lines.Add("            |      " + originalTemperatureText + new string(' ', 14 - originalTemperatureText.Length)
                          + "|       " + originalTemperatureText + new string(' ', 14 - originalTemperatureText.Length) + "|");
            lines.Add("------------+--------------------+---------------------+");
            // The original volume is compared with OutputVolumeCorrected, and
            // RelativeVolumeDiffTempCorrected supplies the percentage.
            lines.Add("Cell volume |    " + originalVolumeText + new string(' ', 16 - originalVolumeText.Length)
                          + "|    " + optimizedVolumeCorrectedText + new string(' ', 17 - optimizedVolumeCorrectedText.Length)
                          + "|  =>   relative difference " + (comparison.RelativeVolumeDiffTempCorrected * 100F).ToString("+0.00;-0.00") + "%");
            lines.Add("------------+--------------------+---------------------+");
            lines.Add(""); // empty line
        }

        private static void AddBondLengthsInfo(StructuresAnalysis comparison, List<string> lines, List<int> separatorIndices)
        {
            separatorIndices.Add(lines.Count);
            lines.Add("Bond Lengths Analysis");
            separatorIndices.Add(lines.Count);
            // Bond lengths, bond angles, torsions and connectivity all fall back to the
            // MolecularGeometry category, so the same messages are repeated in each section whose
            // list is null.
            if (comparison.BondLengthComparisons == null)
            {
                AddDiagnosticsForCategory(comparison, DiagnosticCategory.MolecularGeometry, lines);
                separatorIndices.Add(lines.Count);
                return;
            }
            lines.Add("  Bond       Length (1) [Å]       Length (2) [Å]       Abs. Dif. [Å]");

            BondLengthComparison maxDiff = comparison.MaxBondLengthDiff;
            BondLengthComparison maxDiffNoH = comparison.MaxBondLengthDiffNoH;
            // This is true only when a maximum exists and its difference is exactly 0. The markers
            // and the bond names after both totals are then omitted; a null maxDiff leaves it
            // false.
            bool diffIsZero = maxDiff != null && maxDiff.BondLengthsAbsDifference == 0;
            // An empty but non-null list prints a placeholder row, and the totals below still
            // report "No bond found".
            if (comparison.BondLengthComparisons.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < comparison.BondLengthComparisons.Count; i++)
                {
                    BondLengthComparison comp = comparison.BondLengthComparisons[i];
                    string bond = comp.Atom1.Label + "-" + comp.Atom2.Label;

                    // The bond label is left-aligned in 12 columns, and the lengths and difference
                    // are right-aligned in 8, 22 and 20 columns with four decimals.
                    sb.Append(string.Format("  {0,-12}{1,8:F4}{2,22:F4}{3,20:F4}", bond, comp.BondLength1, comp.BondLength2, comp.BondLengthsAbsDifference));
                    if (!diffIsZero)
                    {
                        // With else-if, a bond that is both the overall and the non-H maximum gets
                        // only the first marker.
                        if (comp == maxDiff) sb.Append("   <=   Max. abs. difference");
                        else if (comp == maxDiffNoH) sb.Append("   <=   Max. abs. difference for non-H");
                    }
                    lines.Add(sb.ToString());
                    sb.Clear();
                }
            }
            else
            {
                lines.Add("   <NO BOND LENGTHS FOUND>");
            }
            separatorIndices.Add(lines.Count);
            if (maxDiff != null)
            {
                lines.Add("Maximum absolute bond length difference = " + maxDiff.BondLengthsAbsDifference.ToString("0.0000") + " Å"
                                                                        + (diffIsZero ? "" : "   =>   bond " + maxDiff.Atom1.Label + "-" + maxDiff.Atom2.Label));
            }
            else
            {
                lines.Add("Maximum absolute bond length difference => No bond found");
            }
            if (maxDiffNoH != null)
            {
                // The non-H suffix is also governed by the overall maximum's zero flag, not by
                // maxDiffNoH's own value.
                lines.Add("Maximum absolute bond length difference for non-H atoms = " + maxDiffNoH.BondLengthsAbsDifference.ToString("0.0000") + " Å"
                                                                                       + (diffIsZero ? "" : "   =>   bond " + maxDiffNoH.Atom1.Label + "-" + maxDiffNoH.Atom2.Label));
            }
            else
            {
                lines.Add("Maximum absolute bond length difference for non-H atoms => No bond found");
            }
            separatorIndices.Add(lines.Count);
            lines.Add(""); // empty line
        }

        private static void AddBondAnglesInfo(StructuresAnalysis comparison, List<string> lines, List<int> separatorIndices)
        {
            separatorIndices.Add(lines.Count);
            lines.Add("Bond Angles Analysis");
            separatorIndices.Add(lines.Count);
            if (comparison.BondAngleComparisons == null)
            {
                AddDiagnosticsForCategory(comparison, DiagnosticCategory.MolecularGeometry, lines);
                separatorIndices.Add(lines.Count);
                return;
            }
            // The header is padded with explicit spaces to line up over the widths in the row
            // format.
            lines.Add(new string(' ', 3) + "Angle" + new string(' ', 7)
                          + "Value (1) [°]" + new string(' ', 7)
                          + "Value (2) [°]" + new string(' ', 7)
                          + "Abs. Dif. [°]");
            BondAngleComparison maxDiff = comparison.MaxBondAngleDiff;
            BondAngleComparison maxDiffNoH = comparison.MaxBondAngleDiffNoH;
            // Same rule as for bond lengths: the markers and the angle names are left out only
            // when the overall maximum difference exists and is exactly 0.
            bool diffIsZero = maxDiff != null && maxDiff.BondAnglesAbsDifference == 0;
            if (comparison.BondAngleComparisons.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < comparison.BondAngleComparisons.Count; i++)
                {
                    BondAngleComparison comp = comparison.BondAngleComparisons[i];
                    string angle = comp.Atom1.Label + "-" + comp.Atom2.Label + "-" + comp.Atom3.Label;

                    // The three-atom label takes 15 left-aligned columns; the values take 8, 20
                    // and 19 columns with four decimals.
                    sb.Append(string.Format("  {0,-15}{1,8:F4}{2,20:F4}{3,19:F4}", angle, comp.BondAngle1, comp.BondAngle2, comp.BondAnglesAbsDifference));
                    if (!diffIsZero)
                    {
                        if (comp == maxDiff) sb.Append("   <=   Max. abs. difference");
                        else if (comp == maxDiffNoH) sb.Append("   <=   Max. abs. difference for non-H");
                    }
                    lines.Add(sb.ToString());
                    sb.Clear();
                }
            }
            else
            {
                lines.Add("   <NO BOND ANGLES FOUND>");
            }
            separatorIndices.Add(lines.Count);
            if (maxDiff != null)
            {
                lines.Add("Maximum absolute bond angle difference = " + maxDiff.BondAnglesAbsDifference.ToString("0.0000") + "°"
                                                                       + (diffIsZero ? "" : "   =>   angle " + maxDiff.Atom1.Label + "-" + maxDiff.Atom2.Label + "-" + maxDiff.Atom3.Label));
            }
            else
            {
                lines.Add("Maximum absolute bond angle difference => No angle found");
            }
            if (maxDiffNoH != null)
            {
                // The non-H suffix is hidden by the overall zero flag, as for bond lengths.
                lines.Add("Maximum absolute bond angle difference for non-H atoms = " + maxDiffNoH.BondAnglesAbsDifference.ToString("0.0000") + "°"
                                                                                     + (diffIsZero ? "" : "   =>   angle " + maxDiffNoH.Atom1.Label + "-" + maxDiffNoH.Atom2.Label + "-" + maxDiffNoH.Atom3.Label));
            }
            else
            {
                lines.Add("Maximum absolute bond angle difference for non-H atoms => No angle found");
            }
            separatorIndices.Add(lines.Count);
            lines.Add(""); // empty line
        }

        private static void AddTorsionAnglesInfo(StructuresAnalysis comparison, List<string> lines, List<int> separatorIndices)
        {
            separatorIndices.Add(lines.Count);
            lines.Add("Torsion Angles Analysis");
            separatorIndices.Add(lines.Count);
            if (comparison.TorsionAngleComparisons == null)
            {
                AddDiagnosticsForCategory(comparison, DiagnosticCategory.MolecularGeometry, lines);
                separatorIndices.Add(lines.Count);
                return;
            }
            lines.Add("    Torsion        Value (1) [°]    Value (2) [°]    Abs. Dif. [°]");
            TorsionAngleComparison maxDiff = comparison.MaxTorsionAngleDiff;
            TorsionAngleComparison maxDiffNoH = comparison.MaxTorsionAngleDiffNoH;
            // A null maxDiff leaves this false, so markers would still be compared against null
            // maxima; no row equals them.
            bool diffIsZero = maxDiff != null && maxDiff.TorsionAnglesAbsDifference == 0;
            if (comparison.TorsionAngleComparisons.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < comparison.TorsionAngleComparisons.Count; i++)
                {
                    TorsionAngleComparison comp = comparison.TorsionAngleComparisons[i];
                    string torsion = comp.Atom1.Label + "-" + comp.Atom2.Label + "-" + comp.Atom3.Label + "-" + comp.Atom4.Label;

                    // The four-atom label takes 18 left-aligned columns; the values take 9, 17 and
                    // 17 columns with four decimals.
                    sb.Append(string.Format("  {0,-18}{1,9:F4}{2,17:F4}{3,17:F4}", torsion, comp.TorsionAngle1, comp.TorsionAngle2, comp.TorsionAnglesAbsDifference));
                    if (!diffIsZero)
                    {
                        if (comp == maxDiff) sb.Append("   <=   Max. abs. difference");
                        else if (comp == maxDiffNoH) sb.Append("   <=   Max. abs. difference for non-H");
                    }
                    lines.Add(sb.ToString());
                    sb.Clear();
                }
            }
            else
            {
                lines.Add("   <NO TORSION ANGLES FOUND>");
            }
            separatorIndices.Add(lines.Count);
            if (maxDiff != null)
            {
                lines.Add("Maximum absolute torsion angle difference = " + maxDiff.TorsionAnglesAbsDifference.ToString("0.0000") + "°"
                                                                         + (diffIsZero ? "" : "   =>   torsion " + maxDiff.Atom1.Label + "-" + maxDiff.Atom2.Label + "-" + maxDiff.Atom3.Label + "-" + maxDiff.Atom4.Label));
            }
            else
            {
                lines.Add("Maximum absolute torsion angle difference => No angle found");
            }
            if (maxDiffNoH != null)
            {
                // Like the other sections, the non-H torsion label depends on the overall zero
                // flag.
                lines.Add("Maximum absolute torsion angle difference for non-H atoms = " + maxDiffNoH.TorsionAnglesAbsDifference.ToString("0.0000") + "°"
                                                                                       + (diffIsZero ? "" : "   =>   torsion " + maxDiffNoH.Atom1.Label + "-" + maxDiffNoH.Atom2.Label + "-" + maxDiffNoH.Atom3.Label + "-" + maxDiffNoH.Atom4.Label));
            }
            else
            {
                lines.Add("Maximum absolute torsion angle difference for non-H atoms => No angle found");
            }
            separatorIndices.Add(lines.Count);
            lines.Add(""); // empty line
        }

        private static void AddConnectivityInfo(StructuresAnalysis comparison, List<string> lines, List<int> separatorIndices)
        {
            separatorIndices.Add(lines.Count);
            lines.Add("Connectivity Analysis");
            separatorIndices.Add(lines.Count);

            // Only ChangedConnections is checked for null, yet ChangedConnectionsNoH is used
            // further down, so it must be non-null whenever ChangedConnections is.
            if (comparison.ChangedConnections == null)
            {
                AddDiagnosticsForCategory(comparison, DiagnosticCategory.MolecularGeometry, lines);
                separatorIndices.Add(lines.Count);
                return;
            }

            // Unlike the other tables, the column header is printed only when there are changes to
            // list.
            if (comparison.ChangedConnections.Count > 0)
            {
                lines.Add("  Atom pair       Bonded (1)    Bonded (2)    Change");
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < comparison.ChangedConnections.Count; i++)
                {
                    ConnectivityComparison comp = comparison.ChangedConnections[i];
                    string pair = comp.Atom1.Label + "-" + comp.Atom2.Label;

                    // The pair takes 16 left-aligned columns and each bonded flag 14, with the
                    // change text last.
                    sb.Append(string.Format("  {0,-16}{1,-14}{2,-14}{3}", pair, CreateBondedText(comp.IsBonded1), CreateBondedText(comp.IsBonded2), CreateChangeText(comp)));
                    lines.Add(sb.ToString());
                    sb.Clear();
                }
            }
            else
            {
                lines.Add("   <NO CONNECTIVITY CHANGES FOUND>");
            }
            separatorIndices.Add(lines.Count);
            // Counts are written for all atoms first, then for non-H atoms, between the same pair
            // of rules.
            AddConnectivityCounts(comparison.ChangedConnections, "", lines);
            AddConnectivityCounts(comparison.ChangedConnectionsNoH," for non-H atoms", lines);
            separatorIndices.Add(lines.Count);
            lines.Add(""); // empty line
        }

        private static void AddConnectivityCounts(List<ConnectivityComparison> changedConnections, string scopeSuffix, List<string> lines)
        {
            // An entry that is neither broken nor formed is counted in neither list.
            List<ConnectivityComparison> broken = changedConnections.FindAll(c => c.IsBroken);
            List<ConnectivityComparison> formed = changedConnections.FindAll(c => c.IsFormed);
            lines.Add(string.Format("Bonds broken{0} = {1}{2}", scopeSuffix, broken.Count, CreatePairList(broken)));
            lines.Add(string.Format("Bonds formed{0} = {1}{2}", scopeSuffix, formed.Count, CreatePairList(formed)));
        }

        /// <summary>
        /// Two broken pairs C1-C2 and C3-O1 give "   =&gt;   C1-C2, C3-O1"; an empty list adds
        /// nothing after the count.
        /// </summary>
        private static string CreatePairList(List<ConnectivityComparison> connections)
        {
            if (connections.Count == 0) return string.Empty;
            return "   =>   " + string.Join(", ", connections.Select(c => c.Atom1.Label + "-" + c.Atom2.Label));
        }

        private static string CreateBondedText(bool isBonded)
        {
            return isBonded ? "yes" : "no";
        }

        private static string CreateChangeText(ConnectivityComparison comparison)
        {
            // Any entry that is not broken is labelled as formed.
            return comparison.IsBroken ? "bond broken" : "bond formed";
        }

        //
        // Diagnostics
        //
        private static List<Diagnostic> GetDiagnosticsForCategory(StructuresAnalysis comparison, DiagnosticCategory category)
        {
            // ToList makes a new list, and FindAll keeps the diagnostics in their original order.
            return comparison.Diagnostics.ToList().FindAll(d => d.Category == category);
        }
        
        private static void AddDiagnosticsForCategory(StructuresAnalysis comparison, DiagnosticCategory category, List<string> lines)
        {
            List<Diagnostic> ds = GetDiagnosticsForCategory(comparison, category);
            // Each diagnostic becomes one indented line such as "  [Severity] Message", where the
            // enum prints by name.
            for (int k = 0; k < ds.Count; k++) lines.Add(string.Format("  [{0}] {1}", ds[k].Severity, ds[k].Message));
        }

        private static void AddSeparators(List<string> lines, List<int> separatorIndices)
        {
            // Get longest line length
            int maxLineLength = lines.Max(l => l.Split('\n').Max(part => part.TrimEnd('\r').Length));
            // Separator line to be added, equal in length to longest line
            for (int k = separatorIndices.Count - 1; k >= 0; k--) // iterating in reverse prevents mismatching indices
            {
                // Indices [0, 1] on lines A, B first insert at 1 (A, -, B) and then at 0 (-, A, -,
                // B). Equal indices each insert a rule, and an index equal to Count appends one.
                if (separatorIndices[k] < lines.Count) lines.Insert(separatorIndices[k], new string('-', maxLineLength));
                else lines.Add(new string('-', maxLineLength));
            }
        }
    }
}
