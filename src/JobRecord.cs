using System;

namespace checkCIF_DFT
{
    /// <summary>
    /// One queued job. The record is used as a dictionary key by the UI, so it is compared by
    /// reference.
    /// </summary>
    internal class JobRecord
    {
        public JobRequest JobRequest { get; }
        public ProgramUsed ProgramUsed => JobRequest.ProgramUsed;
        public ProjectStructurePair ProjectStructurePair => JobRequest.ProjectStructurePair;
        public CentToPrimTransform InputTransform => JobRequest.InputTransform;

        /// <summary>
        /// Status, times and error message; a new record reads Waiting.
        /// </summary>
        public JobInfo JobInfo { get; } = new JobInfo();

        public JobRecord(JobRequest jobRequest)
        {
            JobRequest = jobRequest;
        }
    }

    /// <summary>
    /// The times keep their default value until the job reaches the matching state.
    /// </summary>
    internal class JobInfo
    {
        public JobStatus Status { get; set; }
        public DateTime QueuedTime { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }

        /// <summary>
        /// Null unless the job failed or its result could not be loaded.
        /// </summary>
        public string ErrorMessage { get; set; }
    }
}
