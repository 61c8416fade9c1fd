/*
 * Writes a comma-separated table that compares input and optimized structures, one row per pair.
 * CreateRow builds each row: it runs StructuresAnalysisCalculator on the pair, GetTableLine turns
 * the analysis into 22 value columns, and GetDiagnosticColumns appends six diagnostic-code
 * columns. The file starts with three header lines from GetTableHeader (column names, value types
 * and column roles), and their column order must match the order in which rows are assembled.
 * Write runs a whole batch and raises start, progress and finish events, while WriteHeader,
 * CreateRow and WriteRow let a caller produce the same output one row at a time.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;

namespace checkCIF_DFT
{
    internal class ComparisonTableWriter
    {
        /// <summary>
        /// Pressure written when the input structure gives none; 101.325 kPa is one standard
        /// atmosphere.
        /// </summary>
        private const float DefaultPressureKpa = 101.325f;
        /// <summary>
        /// Failure reason recorded when the analysis completes but returns no pairing indices.
        /// </summary>
        private const string PairingFailedReason = "atom pairing failed";
        /// <summary>
        /// Extra comparison error code added when the analysis throws, since no analysis
        /// diagnostics exist in that case.
        /// </summary>
        private const string ComparisonFailedCode = "TABLE.COMPARISON_FAILED";

        /// <summary>The default file name the comparison table is written to.</summary>
        public const string TableFileName = "comparison_table.csv";

        /// <summary>The default file extension of the comparison table.</summary>
        public const string Extension = ".csv";

        /// <summary>
        /// Raised synchronously on the thread that calls Write, so handlers finish before the next
        /// row is built.
        /// </summary>
        public event Action<FileProcessingEventArgs> StartedProcessingFile;
        public event Action<ProgressMadeEventArgs> ProgressMade;
        public event Action<ComparisonTableFinishedEventArgs> TableFinished;

        /// <summary>Writes a comparison table for all input/output pairs and reports
        /// progress via <see cref="StartedProcessingFile"/>, <see cref="ProgressMade"/>
        /// and <see cref="TableFinished"/>.</summary>
        /// <param name="writer">The writer, the comparison table is written to.</param>
        /// <param name="pairs">The input/output file pairs, the comparison table is built from.</param>
        /// <param name="config">Additional settings controlling the behavior of the structures analysis.</param>
        public void Write(StreamWriter writer, List<StructurePair> pairs, StructuresAnalysisConfig config)
        {
            // Times the whole run, header included, for the finished event.
            Stopwatch sw = new Stopwatch();
            sw.Start();

            string[] tableHeader = GetTableHeader();
            for (int i = 0; i < tableHeader.Length; i++) {
                writer.WriteLine(tableHeader[i]);
                // Flushing after each line keeps already written lines in the file if the run
                // stops partway.
                writer.Flush();
            }

            // Collects "file name: reason" strings from CreateRow; only the finished event reads
            // them.
            var failures = new List<string>();
            for (int i = 0; i < pairs.Count; i++) {
                OnStartedProcessingFile(new FileProcessingEventArgs(pairs[i].Input.PathFile, i, pairs.Count));
                // No load diagnostics are passed here, so the diagnostic columns rely on each
                // structure's LoadDiagnostics. The events carry a zero-based index with the total
                // before the row, then the one-based count of finished rows after it.
                string newRow = CreateRow(pairs[i].Input.PathFile, pairs[i].Output.PathFile,
                    pairs[i].Input, pairs[i].Output, config, failures);
                WriteRow(writer, newRow);
                OnProgressMade(new ProgressMadeEventArgs(i + 1));
            }

            sw.Stop();
            // Reports every pair as processed with an empty list of load diagnostics; failures are
            // listed separately.
            OnTableFinished(new ComparisonTableFinishedEventArgs(
                pairs.Count, failures, new List<FileLoadDiagnostics>(), sw.Elapsed));
        }

        /// <summary>
        /// Writes the same three header lines as Write, for callers that add rows themselves with
        /// CreateRow and WriteRow.
        /// </summary>
        public void WriteHeader(StreamWriter writer)
        {
            string[] tableHeader = GetTableHeader();
            for (int i = 0; i < tableHeader.Length; i++) {
                writer.WriteLine(tableHeader[i]);
                writer.Flush();
            }
        }

        public void WriteRow(StreamWriter writer, string row)
        {
            writer.WriteLine(row);
            writer.Flush();
        }

        /// <summary>Performs the structure analysis for one input/output pair and builds
        /// the complete row of the comparison table, including the diagnostic columns.</summary>
        /// <param name="pathInput">Path of the input CIF file (used for the name column and for an error message).</param>
        /// <param name="pathOutput">Path of the output CIF file (used for the name column).</param>
        /// <param name="input">The parsed input structure.</param>
        /// <param name="output">The parsed output structure.</param>
        /// <param name="config">Additional settings controlling the behavior of the structures analysis.</param>
        /// <param name="failures">A collection the file name and failure reason of this analysis
        /// is added to, if the analysis throws or atom pairing fails.</param>
        /// <param name="loadFailureInput">Typed load diagnostics recorded while reading the input CIF.</param>
        /// <param name="loadFailureOutput">Typed load diagnostics recorded while reading the output CIF.</param>
        public string CreateRow(string pathInput, string pathOutput, Structure input,
            Structure output, StructuresAnalysisConfig config, List<string> failures,
            List<Diagnostic> loadFailureInput = null, List<Diagnostic> loadFailureOutput = null)
        {
            // Always returns a row. When a structure is missing or the analysis throws, the
            // computed columns stay empty and the diagnostic columns carry the load or failure
            // codes.
            StructuresAnalysis analysis = null;
            bool comparisonFailed = false;
            // The analysis needs both structures. If either is null, no failure entry is added
            // here and only load diagnostics appear.
            if (input != null && output != null) {
                string fileNameInput = Path.GetFileName(pathInput);
                try {
                    StructuresAnalysisCalculator calculator = new StructuresAnalysisCalculator();
                    analysis = calculator.Calculate(input, output, config, false);
                    // A missing pairing is recorded as a failure, but the analysis is kept, so its
                    // diagnostics and any values it holds still reach the row.
                    if (analysis.PairingIndices == null) {
                        failures.Add(fileNameInput + ": " + PairingFailedReason);
                    }
                } catch (Exception e) {
                    failures.Add(fileNameInput + ": " + e.Message);
                    analysis = null;
                    comparisonFailed = true;
                }
            }

            // Falls back to the configured thermal settings when there is no analysis, so default
            // temperatures can still be written.
            ThermalExpansionConfig thermalConfig = analysis?.ThermalExpansionConfig
                ?? config.ThermalExpansionConfig;
            // A loaded structure's own diagnostics take precedence; the separately passed
            // load-failure lists matter only when that structure is null.
            string diagnosticColumns = GetDiagnosticColumns(
                input?.LoadDiagnostics ?? loadFailureInput,
                output?.LoadDiagnostics ?? loadFailureOutput,
                analysis,
                comparisonFailed);
            return GetTableLine(pathInput, pathOutput, input, output, thermalConfig, analysis)
                + diagnosticColumns;
        }

        /// <summary>
        /// Builds three lines: names, value types ("string", "discrete", "continuous") and roles,
        /// where the first column is "meta", the second "class" and the value columns are empty.
        /// That gives 22 value columns plus 6 diagnostic ones, 28 per line.
        /// </summary>
        private string[] GetTableHeader()
        {
            StringBuilder sbName = new StringBuilder();
            StringBuilder sbType = new StringBuilder();
            StringBuilder sbColumn = new StringBuilder();

            sbName.Append("Orig. CIF Name"); sbType.Append("string"); sbColumn.Append("meta");
            sbName.Append(",Optim. CIF Name"); sbType.Append(",string"); sbColumn.Append(",class");
            sbName.Append(",Space Group"); sbType.Append(",discrete"); sbColumn.Append(",");
            sbName.Append(",Z"); sbType.Append(",continuous"); sbColumn.Append(",");
            sbName.Append(",R factor"); sbType.Append(",continuous"); sbColumn.Append(",");
            sbName.Append(",Orig. Struc. Temp. [K]"); sbType.Append(",continuous"); sbColumn.Append(",");
            sbName.Append(",Orig. Struc. Temp. Source"); sbType.Append(",discrete"); sbColumn.Append(",");
            sbName.Append(",Optim. Struc. Temp. [K]"); sbType.Append(",continuous"); sbColumn.Append(",");
            sbName.Append(",Orig. Struc. Pres. [kPa]"); sbType.Append(",continuous"); sbColumn.Append(",");
            sbName.Append(",RMSCD [Ang.]"); sbType.Append(",continuous"); sbColumn.Append(",");
            sbName.Append(",RMSCD no H [Ang.]"); sbType.Append(",continuous"); sbColumn.Append(",");
            sbName.Append(",max Cart. Disp. [Ang.]"); sbType.Append(",continuous"); sbColumn.Append(",");
            sbName.Append(",max Cart. Disp. no H [Ang.]"); sbType.Append(",continuous"); sbColumn.Append(",");
            sbName.Append(",Rel. Vol. Dif."); sbType.Append(",continuous"); sbColumn.Append(",");
            sbName.Append(",Rel. Vol. Dif. Corr."); sbType.Append(",continuous"); sbColumn.Append(",");
            sbName.Append(",max Bond Length Dif. [Ang.]"); sbType.Append(",continuous"); sbColumn.Append(",");
            sbName.Append(",max Bond Length Dif. no H [Ang.]"); sbType.Append(",continuous"); sbColumn.Append(",");
            sbName.Append(",max Angle Dif. [Deg.]"); sbType.Append(",continuous"); sbColumn.Append(",");
            sbName.Append(",max Angle Dif. no H [Deg.]"); sbType.Append(",continuous"); sbColumn.Append(",");
            sbName.Append(",max Tors. Angle Dif. [Deg.]"); sbType.Append(",continuous"); sbColumn.Append(",");
            sbName.Append(",max Tors. Angle Dif. no H [Deg.]"); sbType.Append(",continuous"); sbColumn.Append(",");
            sbName.Append(",connect. changed"); sbType.Append(",discrete"); sbColumn.Append(",");

            // Each diagnostic column is typed "string" and marked "meta", matching the six values
            // GetDiagnosticColumns returns.
            var diagnosticColumns = new[]
            {
                "Error Original", "Warning Original", "Error Optimized", "Warning Optimized",
                "Error Comparison", "Warning Comparison"
            };
            for (int i = 0; i < diagnosticColumns.Length; i++) {
                sbName.Append("," + diagnosticColumns[i]);
                sbType.Append(",string");
                sbColumn.Append(",meta");
            }

            return new[] { sbName.ToString(), sbType.ToString(), sbColumn.ToString() };
        }

        private string GetTableLine(string pathInput, string pathOutput, Structure input, Structure output,
            ThermalExpansionConfig thermalConfig, StructuresAnalysis analysis)
        {
            // Pairing success gates the RMSCD columns and the connectivity flag. The other columns
            // show whatever the analysis holds, even when pairing failed.
            bool success = analysis?.PairingIndices != null;
            string fileNameInput = Path.GetFileName(pathInput);
            string fileNameOutput = Path.GetFileName(pathOutput);
            // Takes the first entry of HmSymbolsFull.
            string spaceGroupInput = input?.SpaceGroup.HmSymbolsFull[0] ?? "";
            // The column headed Z receives the number of symmetry operations of the input space
            // group.
            string numSymOpInput = input?.SpaceGroup.SymmetryOperations.Count.ToString() ?? "";
            string rFactorInput = input?.RFactor?.ToString() ?? "";
            // A missing temperature falls back to the thermal configuration. The source column
            // tells a measured value ("EXPERIMENTAL") apart from that fallback ("DEFAULT").
            string strucTempInput = input != null
                ? (input.TemperatureK ?? thermalConfig.OriginalStrucTemperature).ToString() : "";
            string strucTempInputSource = input != null
                ? (input.TemperatureK != null ? "EXPERIMENTAL" : "DEFAULT") : "";
            string strucTempOutput = output != null
                ? (output.TemperatureK ?? thermalConfig.OptimizedStrucTemperature).ToString() : "";
            string strucPresInput = input != null
                ? (input.PressureKpa ?? DefaultPressureKpa).ToString() : "";
            string rrmscd = !success ? "" : analysis.Rmscd.ToString();
            // Left blank when RmscdNoH is NaN as well as when pairing failed.
            string rrmscdNoH = (!success || float.IsNaN(analysis.RmscdNoH)) ? "" : analysis.RmscdNoH.ToString();
            string maxCd = analysis?.MaxCd?.Value.ToString() ?? "";
            string maxCdNoH = analysis?.MaxCdNoH?.Value.ToString() ?? "";
            // With analysis null, the whole ?. chain yields null, so ?? leaves the column empty.
            string rvd = analysis?.RelativeVolumeDiff.ToString() ?? "";
            string rvdTempCor = analysis?.RelativeVolumeDiffTempCorrected.ToString() ?? "";
            string maxBl = analysis?.MaxBondLengthDiff?.BondLengthsAbsDifference.ToString() ?? "";
            string maxBlNoH = analysis?.MaxBondLengthDiffNoH?.BondLengthsAbsDifference.ToString() ?? "";
            string maxBa = analysis?.MaxBondAngleDiff?.BondAnglesAbsDifference.ToString() ?? "";
            string maxBaNoH = analysis?.MaxBondAngleDiffNoH?.BondAnglesAbsDifference.ToString() ?? "";
            string maxTa = analysis?.MaxTorsionAngleDiff?.TorsionAnglesAbsDifference.ToString() ?? "";
            string maxTaNoH = analysis?.MaxTorsionAngleDiffNoH?.TorsionAnglesAbsDifference.ToString() ?? "";
            bool isConnectionsChanged = (analysis?.ChangedConnections?.Count ?? 0) > 0;
            bool isConnectionsChangedNoH = (analysis?.ChangedConnectionsNoH?.Count ?? 0) > 0;
            // Example: changes in the full set but none without hydrogens give TRUE_H_ONLY,
            // changes in both give TRUE, and no changes give FALSE. A change found only in the
            // no-H set also gives FALSE.
            string cHChanged;
            if (!success) cHChanged = "";
            else if (isConnectionsChanged && !isConnectionsChangedNoH) cHChanged = "TRUE_H_ONLY";
            else if (isConnectionsChanged && isConnectionsChangedNoH) cHChanged = "TRUE";
            else cHChanged = "FALSE";

            // Values are appended in header order, so adding or moving a column means changing
            // GetTableHeader at the same position. Values are not quoted, so a comma inside a
            // value would shift every following column.
            var line = new StringBuilder();
            line.Append(fileNameInput);
            line.Append("," + fileNameOutput);
            line.Append("," + spaceGroupInput);
            line.Append("," + numSymOpInput);
            line.Append("," + rFactorInput);
            line.Append("," + strucTempInput);
            line.Append("," + strucTempInputSource);
            line.Append("," + strucTempOutput);
            line.Append("," + strucPresInput);
            line.Append("," + rrmscd);
            line.Append("," + rrmscdNoH);
            line.Append("," + maxCd);
            line.Append("," + maxCdNoH);
            line.Append("," + rvd);
            line.Append("," + rvdTempCor);
            line.Append("," + maxBl);
            line.Append("," + maxBlNoH);
            line.Append("," + maxBa);
            line.Append("," + maxBaNoH);
            line.Append("," + maxTa);
            line.Append("," + maxTaNoH);
            line.Append("," + cHChanged);
            return line.ToString();
        }

        /// <summary>Builds the six diagnostic columns appended to every data row: error and
        /// warning diagnostic codes of the original structure, the optimized structure,
        /// and the comparison itself.</summary>
        /// <param name="diagnosticsInput">Diagnostics of the original structure, or <c>null</c> if unavailable.</param>
        /// <param name="diagnosticsOutput">Diagnostics of the optimized structure, or <c>null</c> if unavailable.</param>
        /// <param name="analysis">The structure analysis of the pair, or <c>null</c> if the analysis was not performed or failed.</param>
        /// <param name="comparisonFailed">True, if the comparison itself failed with an exception.</param>
        /// <returns>The comma separated diagnostic columns starting with a comma.</returns>
        private static string GetDiagnosticColumns(
            List<Diagnostic> diagnosticsInput,
            List<Diagnostic> diagnosticsOutput,
            StructuresAnalysis analysis,
            bool comparisonFailed)
        {
            // When analysis is null, including after an exception, the comparison columns start
            // from an empty list.
            List<Diagnostic> diagnosticsComparison = analysis?.Diagnostics.ToList()
                ?? new List<Diagnostic>();

            List<string> errorsComparison = GetCodes(diagnosticsComparison,
                DiagnosticSeverity.Error);
            // Example: an analysis that threw leaves "TABLE.COMPARISON_FAILED" as the only entry
            // in the comparison error column.
            if (comparisonFailed) {
                errorsComparison.Add(ComparisonFailedCode);
            }

            string[] values =
            {
                string.Join(";", GetCodes(diagnosticsInput, DiagnosticSeverity.Error)),
                string.Join(";", GetCodes(diagnosticsInput, DiagnosticSeverity.Warning)),
                string.Join(";", GetCodes(diagnosticsOutput, DiagnosticSeverity.Error)),
                string.Join(";", GetCodes(diagnosticsOutput, DiagnosticSeverity.Warning)),
                string.Join(";", errorsComparison),
                string.Join(";", GetCodes(diagnosticsComparison, DiagnosticSeverity.Warning))
            };

            // Codes within a column are separated by ";" so they do not clash with the "," column
            // separator. For example, warnings A, A and B become "A;B".
            return "," + string.Join(",", values);
        }

        /// <summary>
        /// Returns the distinct codes of one severity in first-seen order. A null list gives no
        /// codes and leaves the column empty.
        /// </summary>
        private static List<string> GetCodes(List<Diagnostic> diagnostics, DiagnosticSeverity severity)
        {
            if (diagnostics == null) {
                return new List<string>();
            }
            return diagnostics.Where(d => d.Severity == severity)
                              .Select(d => d.Code)
                              .Distinct()
                              .ToList();
        }

        private void OnStartedProcessingFile(FileProcessingEventArgs e)
        {
            StartedProcessingFile?.Invoke(e);
        }

        private void OnProgressMade(ProgressMadeEventArgs e)
        {
            ProgressMade?.Invoke(e);
        }

        private void OnTableFinished(ComparisonTableFinishedEventArgs e)
        {
            TableFinished?.Invoke(e);
        }
    }
}
