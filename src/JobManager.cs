using System;
using System.Collections.Generic;

namespace checkCIF_DFT
{
    /// <summary>
    /// Queues calculation jobs and runs them one at a time. Jobs are queued from the UI thread and
    /// the run loop awaits on it, so every event is raised on the UI thread.
    /// </summary>
    internal class JobManager
    {
        private readonly List<JobRecord> waitingJobs = new List<JobRecord>();

        private JobRecord currentJob;
        private JobRunner currentRunner;
        // Outcome of the current run, set by the runner events.
        private bool isStopRequested;
        private bool isCalculationFinished;
        private string failureMessage;

        /// <summary>
        /// True while a job is running; waiting jobs alone do not count.
        /// </summary>
        public bool IsRunning => currentJob != null;

        public event Action<JobRecord> JobQueued;

        /// <summary>
        /// Raised before the run starts, with Status Running and StartTime set, so subscribers can
        /// hook the runner's status events.
        /// </summary>
        public event Action<JobRecord, JobRunner> JobStarted;

        /// <summary>
        /// Raised when a job has ended or was removed from the queue, with its final status.
        /// </summary>
        public event Action<JobRecord> JobFinished;


        //Public methods
        public void QueueJob(JobRequest jobRequest)
        {
            var record = new JobRecord(jobRequest);
            record.JobInfo.QueuedTime = DateTime.Now;
            waitingJobs.Add(record);
            OnJobQueued(record);

            if (currentJob == null)
            {
                RunWaitingJobs();
            }
        }

        /// <summary>
        /// Removes the project's waiting jobs and stops its running one. Returns true if any job
        /// was affected.
        /// </summary>
        public bool CancelJobForProject(Project project)
        {
            bool cancelled = false;
            foreach (JobRecord record in waitingJobs.ToArray())
            {
                if (record.ProjectStructurePair.Project == project)
                {
                    CancelWaitingJob(record);
                    cancelled = true;
                }
            }

            if (currentJob != null && currentJob.ProjectStructurePair.Project == project)
            {
                StopCurrentJob();
                cancelled = true;
            }
            return cancelled;
        }

        public bool IsJobActiveForProject(Project project)
        {
            if (currentJob != null && currentJob.ProjectStructurePair.Project == project)
            {
                return true;
            }
            return waitingJobs.Exists(record => record.ProjectStructurePair.Project == project);
        }

        /// <summary>
        /// Stops the running job; the next waiting job then starts.
        /// </summary>
        public void StopCurrentJob()
        {
            if (currentJob == null) return;

            isStopRequested = true;
            currentRunner?.Kill();
        }

        public void StopAllJobs()
        {
            // The queue is emptied first, so the run loop does not start another job.
            foreach (JobRecord record in waitingJobs.ToArray())
            {
                CancelWaitingJob(record);
            }
            StopCurrentJob();
        }


        //Private methods
        /// <summary>
        /// Runs the waiting jobs in order until the queue is empty. Exceptions from a job end that
        /// job as Crashed and do not stop the loop.
        /// </summary>
        private async void RunWaitingJobs()
        {
            while (waitingJobs.Count > 0)
            {
                JobRecord record = waitingJobs[0];
                waitingJobs.RemoveAt(0);

                currentJob = record;
                isStopRequested = false;
                isCalculationFinished = false;
                failureMessage = null;

                try
                {
                    currentRunner = CreateRunner(record);

                    record.JobInfo.Status = JobStatus.Running;
                    record.JobInfo.StartTime = DateTime.Now;
                    OnJobStarted(record, currentRunner);

                    // No ConfigureAwait(false): the rest runs on the UI thread.
                    await currentRunner.RunJobAsync(record.ProjectStructurePair.Structure);
                }
                catch (Exception ex)
                {
                    failureMessage = ex.Message;
                }
                finally
                {
                    currentRunner?.Dispose();
                    currentRunner = null;
                }

                record.JobInfo.Status = GetFinalStatus();
                if (failureMessage != null && record.JobInfo.Status == JobStatus.Crashed)
                {
                    record.JobInfo.ErrorMessage = failureMessage;
                }
                record.JobInfo.EndTime = DateTime.Now;
                currentJob = null;
                OnJobFinished(record);
            }
        }

        /// <summary>
        /// A reported finish wins; then a user stop, because a killed run can still report its
        /// stderr as a launch failure; then any failure. A run that reported nothing was ended
        /// from outside.
        /// </summary>
        private JobStatus GetFinalStatus()
        {
            if (isCalculationFinished) return JobStatus.Finished;
            if (isStopRequested) return JobStatus.StoppedByUser;
            if (failureMessage != null) return JobStatus.Crashed;
            return JobStatus.StoppedExternally;
        }

        private JobRunner CreateRunner(JobRecord record)
        {
            JobRequest request = record.JobRequest;
            switch (record.ProgramUsed)
            {
                case ProgramUsed.QE:
                    var qeRunner = new QeJobRunner(request.RunCommandParams, request.CreateInputFile);
                    // A missing pseudopotential stops the job before anything is written or run.
                    qeRunner.ResourcesMissing += Runner_Failed;
                    SubscribeRunnerEvents(qeRunner);
                    return qeRunner;
                case ProgramUsed.CASTEP:
                    var castepRunner = new CastepJobRunner(request.RunCommandParams, request.CreateInputFile);
                    SubscribeRunnerEvents(castepRunner);
                    return castepRunner;
                case ProgramUsed.GULP:
                    var gulpRunner = new GulpJobRunner(request.RunCommandParams, request.CreateInputFile);
                    SubscribeRunnerEvents(gulpRunner);
                    return gulpRunner;
                default:
                    throw new ArgumentOutOfRangeException(nameof(record.ProgramUsed), record.ProgramUsed, null);
            }
        }

        private void SubscribeRunnerEvents<TStatusInfo>(JobRunner<TStatusInfo> runner)
        {
            runner.StatusUpdated += status => Runner_StatusUpdated(runner);
            runner.CalculationFinished += status => isCalculationFinished = true;
            runner.CalculationCrashed += Runner_Failed;
            runner.LaunchFailed += Runner_Failed;
        }

        /// <summary>
        /// A Kill before the process has been assigned to the job object does nothing, so a stop
        /// requested while the process was starting is repeated on each poll.
        /// </summary>
        private void Runner_StatusUpdated(JobRunner runner)
        {
            if (isStopRequested && runner.IsRunning)
            {
                runner.Kill();
            }
        }

        private void Runner_Failed(string message)
        {
            failureMessage = message;
        }

        private void CancelWaitingJob(JobRecord record)
        {
            waitingJobs.Remove(record);
            record.JobInfo.Status = JobStatus.StoppedByUser;
            record.JobInfo.EndTime = DateTime.Now;
            OnJobFinished(record);
        }

        private void OnJobQueued(JobRecord record)
        {
            JobQueued?.Invoke(record);
        }

        private void OnJobStarted(JobRecord record, JobRunner runner)
        {
            JobStarted?.Invoke(record, runner);
        }

        private void OnJobFinished(JobRecord record)
        {
            JobFinished?.Invoke(record);
        }
    }
}
