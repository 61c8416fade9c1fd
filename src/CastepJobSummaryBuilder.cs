namespace checkCIF_DFT
{
    /// <summary>
    /// Builds the Castep summary lines shown in the batch controls job state.
    /// </summary>
    internal static class CastepJobSummaryBuilder
    {
        /// <summary>
        /// Builds Castep summary lines for the supplied Castep record and status.
        /// </summary>
        /// <param name="record">The job record whose settings determine the summary lines.</param>
        /// <param name="castepConfig">The Castep configuration associated with the job.</param>
        /// <param name="status">The latest parsed Castep status information, if any.</param>
        /// <returns>The summary lines to show in the state text area.</returns>
        public static string[] Build(JobRecord record, CastepConfig castepConfig, CastepStatusInfo status)
        {
            // With no status yet, this shows zero steps done, not converged, and unknown step
            // limit and energy. A null config gives a null template path.
            return JobStateTextBuilder.Build(
                record,
                "CASTEP",
                castepConfig?.PathInputTemplate,
                false,
                status?.NumStepsToDo,
                status?.NumStepsDone ?? 0,
                status?.LastStepEnergy,
                status?.IsConverged ?? false);
        }
    }
}
