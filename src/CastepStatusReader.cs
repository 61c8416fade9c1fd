/*
 * Follows a CASTEP .castep output file while it is being written and folds what it finds into one
 * CastepStatusInfo. Each Update passes only the complete lines added since the previous call to
 * the parse helpers. The step limit is taken from the first batch that contains it. The step count
 * and energy come from the newest iteration line in each batch. The converged and finished flags
 * stay true once set, and the marker that counts as finished depends on the dryrun flag.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace checkCIF_DFT
{
    /// <summary>
    /// Reads a CASTEP .castep output file incrementally and accumulates status information.
    /// Call <see cref="Update"/> periodically to process any new lines written to the file.
    /// </summary>
    internal class CastepStatusReader : IDftStatusReader<CastepStatusInfo>
    {
        /// <summary>
        /// Holds the file position between calls, so one reader must be kept for the whole run; a
        /// new reader starts again from the top of the file.
        /// </summary>
        private readonly IncrementalFileReader fileReader;

        private readonly bool isDryrun;

        /// <summary>
        /// One instance, changed in place by Update, so a caller holding this reference sees each
        /// later change.
        /// </summary>
        public CastepStatusInfo Status { get; } = new CastepStatusInfo();

        /// <inheritdoc/>
        public bool IsFinished => Status.IsFinished;

        public CastepStatusReader(string pathCastepFile, bool isDryrun)
        {
            fileReader = new IncrementalFileReader(pathCastepFile);
            this.isDryrun = isDryrun;
        }

        /// <summary>
        /// Reads any new lines from the file and updates the accumulated status information.
        /// </summary>
        public void Update()
        {
            // Each call scans only the newly read complete lines.
            List<string> newLines = fileReader.ReadNewLines();
            // A batch with no new lines leaves every field as it was.
            if (newLines.Count == 0)
            {
                return;
            }

            // While no limit has been parsed, each batch is searched again, so a limit that fails
            // to parse is retried on later lines.
            if (!Status.NumStepsToDo.HasValue)
            {
                Status.NumStepsToDo = ParseNumStepsToDo(newLines);
            }

            int numStepsDone = ParseNumStepsDone(newLines);
            // Zero means that no iteration line was parsed in this batch, so the earlier count is
            // kept.
            if (numStepsDone > 0)
            {
                Status.NumStepsDone = numStepsDone;
            }

            double? lastEnergy = ParseLastStepEnergy(newLines);
            if (lastEnergy != null)
            {
                Status.LastStepEnergy = lastEnergy;
            }

            // Once set, the flag is not rescanned, so later lines cannot clear it.
            if (!Status.IsConverged)
            {
                Status.IsConverged = ParseIsConverged(newLines);
            }

            if (!Status.IsFinished)
            {
                Status.IsFinished = ParseIsFinished(newLines);
            }
        }

        private int? ParseNumStepsToDo(List<string> lines)
        {
            for (int i = 0; i < lines.Count; i++)
            {
                if (lines[i].Contains("max. number of steps"))
                {
                    // Every digit in the line is joined in order into one number, so a line
                    // reading "max. number of steps = 100" gives 100; a line with no digits fails
                    // to parse and gives null.
                    string digits = "";
                    for (int j = 0; j < lines[i].Length; j++)
                    {
                        if (char.IsDigit(lines[i][j]))
                        {
                            digits += lines[i][j].ToString();
                        }
                    }
                    int result;
                    if (int.TryParse(digits, out result))
                    {
                        return result;
                    }
                    return null;
                }
            }
            return null;
        }

        private int ParseNumStepsDone(List<string> lines)
        {
            // The scan runs backwards so the newest iteration line in the batch wins.
            for (int i = lines.Count - 1; i >= 0; i--)
            {
                if (lines[i].Contains("finished iteration"))
                {
                    int eqFirst = lines[i].LastIndexOf('=');
                    if (eqFirst < 0)
                    {
                        return 0;
                    }
                    // Only the text before the last '=' is used, so the digits of the energy after
                    // it are not counted: "finished iteration 12 with enthalpy= -5.0 eV" gives 12.
                    string findText = lines[i].Substring(0, eqFirst);
                    string digits = "";
                    for (int j = 0; j < findText.Length; j++)
                    {
                        if (char.IsDigit(findText[j]))
                        {
                            digits += findText[j].ToString();
                        }
                    }
                    int numStepsDone;
                    int.TryParse(digits, out numStepsDone);
                    return numStepsDone;
                }
            }
            return 0;
        }

        private double? ParseLastStepEnergy(List<string> lines)
        {
            for (int i = lines.Count - 1; i >= 0; i--)
            {
                if (lines[i].Contains("finished iteration"))
                {
                    // Only the newest iteration line is tried; if its value fails to parse, null
                    // is returned and Update keeps the previous energy.
                    int eqFirst = lines[i].LastIndexOf('=');
                    if (eqFirst < 0 || eqFirst + 1 >= lines[i].Length)
                    {
                        return null;
                    }
                    double energy;
                    // For "... = -5.0 eV" the text after the last '=' becomes "-5.0" once "eV" is
                    // removed and trimmed, and it is parsed with invariant culture.
                    if (double.TryParse(
                        lines[i].Substring(eqFirst + 1).Replace("eV", "").Trim(),
                        NumberStyles.Float,
                        CultureInfo.InvariantCulture,
                        out energy))
                    {
                        return energy;
                    }
                    return null;
                }
            }
            return null;
        }

        private bool ParseIsConverged(List<string> lines)
        {
            for (int i = 0; i < lines.Count; i++)
            {
                if (lines[i].Contains("Geometry optimization completed successfully"))
                {
                    return true;
                }
            }
            return false;
        }

        private bool ParseIsFinished(List<string> lines)
        {
            // In dryrun mode, checkfile writes a minimal output without geometry/electronic stages.
            // "No problems found with input files." is the definitive end marker.
            string finishedMarker = isDryrun ? "No problems found with input files." : "Finalisation time";
            for (int i = 0; i < lines.Count; i++)
            {
                if (lines[i].Contains(finishedMarker))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
