using System;
using System.Collections.Generic;
using System.Globalization;

namespace checkCIF_DFT
{
    /// <summary>
    /// Tracks pw.x progress from an output file that grows while the job runs.
    /// </summary>
    internal class QeStatusReader : IDftStatusReader<QeStatusInfo>
    {
        private readonly IncrementalFileReader fileReader;

        public bool IsFinished => Status.IsFinished;
        public QeStatusInfo Status { get; } = new QeStatusInfo();

        //Constructor
        public QeStatusReader(string pathOutput)
        {
            fileReader = new IncrementalFileReader(pathOutput);
        }


        // Public methods
        public void Update()
        {
            // Only the lines in this batch are examined. Values from earlier batches are kept
            // unless this batch supplies a new one.
            var lines = fileReader.ReadNewLines();
            if (lines.Count == 0) return;

            // Printed once in the header of relax and vc-relax runs only.
            if (!Status.NumStepsToDo.HasValue)
            {
                Status.NumStepsToDo = ParseNumStepsToDo(lines);
            }

            int numStepsDone = ParseNumStepsDone(lines);
            // Zero means there was no step line in this batch, so the previous count is kept.
            if (numStepsDone > 0) Status.NumStepsDone = numStepsDone;

            double? lastStepEnergy = ParseLastStepEnergy(lines);
            if (lastStepEnergy.HasValue) Status.LastStepEnergy = lastStepEnergy;

            //Once a state is true in a file, no need to parse, because it will never go back to false
            if (!Status.IsConverged)
                Status.IsConverged = ContainsMarker(lines, "bfgs converged");

            if (!Status.IsFinished)
                Status.IsFinished = ContainsMarker(lines, "JOB DONE.");
        }


        // Private methods
        /// <summary>
        /// "     nstep                     =           50" gives 50.
        /// </summary>
        private int? ParseNumStepsToDo(List<string> lines)
        {
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (!line.StartsWith("nstep")) continue;

                int eqIndex = line.LastIndexOf('=');
                if (eqIndex < 0) return null;

                if (int.TryParse(line.Substring(eqIndex + 1).Trim(), out int stepsToDo))
                {
                    return stepsToDo;
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// Steps are counted in scf cycles, the unit of the nstep limit. "number of scf cycles    =
        /// 2" gives 2, and the final "bfgs converged in   3 scf cycles and   2 bfgs steps" gives 3.
        /// </summary>
        private int ParseNumStepsDone(List<string> lines)
        {
            for (int i = lines.Count - 1; i >= 0; i--)
            {
                string line = lines[i];
                int index = line.IndexOf("scf cycles", StringComparison.Ordinal);
                if (index < 0) continue;

                int eqIndex = line.LastIndexOf('=');
                string[] parts = eqIndex >= 0
                    ? line.Substring(eqIndex + 1).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                    : line.Substring(0, index).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 0) return 0;

                int.TryParse(eqIndex >= 0 ? parts[0] : parts[parts.Length - 1], out int numStepsDone);
                return numStepsDone;
            }
            return 0;
        }

        /// <summary>
        /// "!    total energy              =      -2.32903407 Ry" gives -2.32903407.
        /// </summary>
        private double? ParseLastStepEnergy(List<string> lines)
        {
            for (int i = lines.Count - 1; i >= 0; i--)
            {
                string line = lines[i];
                if (!line.StartsWith("!") || !line.Contains("total energy")) continue;

                int eqIndex = line.LastIndexOf('=');
                if (eqIndex < 0) return null;

                if (double.TryParse(line.Substring(eqIndex + 1).Replace("Ry", "").Trim(),
                    NumberStyles.Float, CultureInfo.InvariantCulture, out double energy))
                {
                    return energy;
                }
                return null;
            }
            return null;
        }

        private bool ContainsMarker(List<string> lines, string marker)
        {
            for (int i = 0; i < lines.Count; i++)
            {
                if (lines[i].Contains(marker))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
