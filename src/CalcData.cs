using System.ComponentModel;
using System.IO;

namespace checkCIF_DFT
{
    /// <summary>
    /// One row of the processes grid. The string properties are bound by column name
    /// (ProjectName, CifName, State, StepsDone, Program).
    /// </summary>
    internal class CalcData : INotifyPropertyChanged
    {
        public JobRecord JobRecord { get; }
        public JobStatus Status { get; private set; }

        public string ProjectName => JobRecord.ProjectStructurePair.Project.Name;
        public string CifName => Path.GetFileName(JobRecord.ProjectStructurePair.Structure.PathFile);
        public string State => JobStateTextBuilder.GetStatusText(Status);

        /// <summary>
        /// Empty until the first status arrives, then "3/50" or "3".
        /// </summary>
        public string StepsDone { get; private set; } = string.Empty;
        public string Program => JobRecord.ProgramUsed.ToString();

        public event PropertyChangedEventHandler PropertyChanged;

        public CalcData(JobRecord jobRecord)
        {
            JobRecord = jobRecord;
            Status = jobRecord.JobInfo.Status;
        }

        public void UpdateStatus(JobStatus status)
        {
            Status = status;
            OnPropertyChanged(nameof(State));
        }

        public void UpdateStepsDone(int numStepsDone, int? numStepsToDo)
        {
            StepsDone = JobStateTextBuilder.FormatSteps(numStepsDone, numStepsToDo);
            OnPropertyChanged(nameof(StepsDone));
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
