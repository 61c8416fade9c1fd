/*
 * Feeds GULP progress into the shared job state text. A null status counts as zero steps done and
 * not converged, and a null config passes no template path.
 */
namespace checkCIF_DFT
{
    internal static class GulpJobSummaryBuilder
    {
        public static string[] Build(JobRecord record, GulpConfig gulpConfig, GulpStatusInfo status)
        {
            return JobStateTextBuilder.Build(
                record, "GULP", gulpConfig?.PathInputTemplate,
                false,
                status?.NumStepsToDo, status?.NumStepsDone ?? 0, status?.LastStepEnergy, status?.IsConverged ?? false);
        }
    }
}
