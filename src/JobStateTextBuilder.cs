using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace checkCIF_DFT
{
    /// <summary>
    /// Builds the lines of the job state window, shared by the QE, CASTEP and GULP summaries.
    /// </summary>
    internal static class JobStateTextBuilder
    {
        private const string TimeFormat = "yyyy-MM-dd HH:mm:ss";

        /// <summary>
        /// Builds the job state lines for one record.
        /// </summary>
        /// <param name="record">The job record.</param>
        /// <param name="programName">The program name shown, e.g. "QE".</param>
        /// <param name="templatePath">The input template path, or null if unknown.</param>
        /// <param name="isEnergyInRydberg">True if the energy is in Ry (QE); otherwise in eV.</param>
        /// <param name="stepsToDo">The step limit, if known.</param>
        /// <param name="stepsDone">The number of steps done.</param>
        /// <param name="lastEnergy">The energy of the last step, if known.</param>
        /// <param name="converged">True if the optimization has converged.</param>
        /// <returns>The lines to show.</returns>
        public static string[] Build(JobRecord record, string programName, string templatePath,
            bool isEnergyInRydberg, int? stepsToDo, int stepsDone, double? lastEnergy, bool converged)
        {
            JobInfo info = record.JobInfo;
            var lines = new List<string>
            {
                $"Project: {record.ProjectStructurePair.Project.Name}",
                $"Structure: {Path.GetFileName(record.ProjectStructurePair.Structure.PathFile)}",
                $"Program: {programName}",
                $"Input template: {templatePath ?? "unknown"}"
            };
            if (record.InputTransform != null)
            {
                lines.Add($"Centered to primitive cell conversion: {(record.InputTransform.Applied ? "applied" : "not applied")}");
            }
            lines.Add(string.Empty);

            lines.Add($"State: {GetStatusText(info.Status)}");
            lines.Add($"Queued: {info.QueuedTime.ToString(TimeFormat, CultureInfo.InvariantCulture)}");
            // Times that have not been reached yet are left out.
            if (info.Status != JobStatus.Waiting && info.StartTime != default(DateTime))
            {
                lines.Add($"Started: {info.StartTime.ToString(TimeFormat, CultureInfo.InvariantCulture)}");
            }
            if (info.Status != JobStatus.Waiting && info.Status != JobStatus.Running && info.EndTime != default(DateTime))
            {
                lines.Add($"Ended: {info.EndTime.ToString(TimeFormat, CultureInfo.InvariantCulture)}");
            }
            lines.Add(string.Empty);

            lines.Add($"Steps done: {FormatSteps(stepsDone, stepsToDo)}");
            string energyUnit = isEnergyInRydberg ? "Ry" : "eV";
            lines.Add(lastEnergy.HasValue
                ? $"Last step energy: {lastEnergy.Value.ToString("F6", CultureInfo.InvariantCulture)} {energyUnit}"
                : "Last step energy: unknown");
            lines.Add($"Converged: {(converged ? "yes" : "no")}");

            if (!string.IsNullOrEmpty(info.ErrorMessage))
            {
                lines.Add(string.Empty);
                lines.Add("Error:");
                lines.AddRange(info.ErrorMessage.Replace("\r\n", "\n").Split('\n'));
            }

            return lines.ToArray();
        }

        /// <summary>
        /// The state as shown to the user, e.g. "Stopped by user".
        /// </summary>
        public static string GetStatusText(JobStatus status)
        {
            switch (status)
            {
                case JobStatus.StoppedByUser:
                    return "Stopped by user";
                case JobStatus.StoppedExternally:
                    return "Stopped externally";
                default:
                    return status.ToString();
            }
        }

        /// <summary>
        /// "3/50", or "3" when the limit is unknown.
        /// </summary>
        public static string FormatSteps(int stepsDone, int? stepsToDo)
        {
            return stepsToDo.HasValue ? $"{stepsDone}/{stepsToDo.Value}" : stepsDone.ToString(CultureInfo.InvariantCulture);
        }
    }
}
