namespace checkCIF_DFT
{
    internal static class QeJobSummaryBuilder
    {
        /// <summary>
        /// A null config or status gives a null template path, zero steps done, no energy and not
        /// converged. QE energies are in Ry.
        /// </summary>
        public static string[] Build(JobRecord record, QeConfig qeConfig, QeStatusInfo status)
        {
            return JobStateTextBuilder.Build(
                record, "QE", qeConfig?.PathInputTemplate,
                true,
                status?.NumStepsToDo, status?.NumStepsDone ?? 0, status?.LastStepEnergy, status?.IsConverged ?? false);
        }
    }
}
