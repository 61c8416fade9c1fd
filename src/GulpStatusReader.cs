using System;
using System.Collections.Generic;
using System.Globalization;

namespace checkCIF_DFT
{
    /// <summary>
    /// Tracks GULP progress from an output file that grows while the job runs.
    /// </summary>
    internal class GulpStatusReader : IDftStatusReader<GulpStatusInfo>
    {
        private readonly IncrementalFileReader fileReader;

        public bool IsFinished => Status.IsFinished;
        public GulpStatusInfo Status { get; } = new GulpStatusInfo();

        //Constructor
        public GulpStatusReader(string pathOutput)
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

            //NumStepsToDo might not be found in the first lines read, so
            //it is parsed until it has been found
            if (!Status.NumStepsToDo.HasValue)
            {
                Status.NumStepsToDo = ParseNumStepsToDo(lines);
            }

            int numStepsDone = ParseNumStepsDone(lines);
            // Zero means there was no Cycle line or it could not be parsed, so the previous count
            // is kept.
            if (numStepsDone > 0) Status.NumStepsDone = numStepsDone;

            double? lastStepEnergy = ParseLastStepEnergy(lines);
            if (lastStepEnergy.HasValue) Status.LastStepEnergy = lastStepEnergy;

            //Once a state is true in a file, no need to parse, because it will never go back to false
            if (!Status.IsConverged)
                Status.IsConverged = ParseIsConverged(lines);

            if (!Status.IsFinished)
                Status.IsFinished = ParseIsFinished(lines);
        }


        // Private methods
        /// <summary>
        /// Looks through the lines for a comment showing number of optimization steps to do.
        /// If the comment is found, parses the number and returns it as nullable int.
        /// If no comment is found, returns null.
        /// </summary>
        private int? ParseNumStepsToDo(List<string> lines)
        {
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i];

                // Takes the first matching line, with the value after the last '=': "Maximum
                // number of calculations = 1000" gives 1000. A malformed line ends this search
                // with null, and later batches are still searched.
                if (!line.Contains("Maximum number of calculations")) continue;

                int eqIndex = line.LastIndexOf('=');
                if (eqIndex < 0) return null;

                if (int.TryParse(line.Substring(eqIndex + 1).Trim(), out int stepsToDo))
                {
                    return stepsToDo;
                }

                return null; //malformed comment
            }
            return null;
        }

        /// <summary>
        /// Looks through the lines for the last comment showing current number of steps done. Parses this comment and returns the 
        /// parsed value as an integer.
        /// </summary>
        private int ParseNumStepsDone(List<string> lines)
        {
            // Scans backwards so that the latest Cycle line in the batch counts. For "Cycle: 5
            // Energy: -12.3 Gnorm: 0.4", the first token after the first ':' is 5. A failed parse
            // returns 0.
            for (int i = lines.Count - 1; i >= 0; i--)
            {
                string line = lines[i];

                if (!line.Contains("Cycle:")) continue;

                var parts = line.Split(':');
                if (parts.Length < 2) return 0;

                int.TryParse(parts[1].Trim().Split(' ')[0], out int numStepsDone);
                return numStepsDone;
            }

            return 0;
        }

        private double? ParseLastStepEnergy(List<string> lines)
        {
            for (int i = lines.Count - 1; i >= 0; i--)
            {
                string line = lines[i];

                if (!line.Contains("Cycle:")) continue;

                var parts = line.Split(':');
                // The energy is the first token after the second ':', -12.3 in the example above,
                // parsed with the invariant culture. If the latest Cycle line is malformed,
                // earlier ones are not tried.
                if (parts.Length < 3) return null;

                if (double.TryParse(parts[2].Trim().Split(' ')[0],
                    NumberStyles.Float, CultureInfo.InvariantCulture, out double energy))
                {
                    return energy;
                }

                return null;
            }

            return null;
        }

        private bool ParseIsConverged(List<string> lines)
        {
            for (int i = 0; i < lines.Count; i++)
            {
                if (lines[i].Contains("**** Optimisation achieved ****"))
                {
                    return true;
                }
            }
            return false;
        }

        private bool ParseIsFinished(List<string> lines)
        {
            for (int i = 0; i < lines.Count; i++)
            {
                if (lines[i].Contains("Job Finished"))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
