/*
 * Reports the end of a comparison-table run. The base class receives the success count, which is
 * the total minus the failures; for example, 10 total with 2 failures gives 8.
 */
using System;
using System.Collections.Generic;

namespace checkCIF_DFT
{
    class ComparisonTableFinishedEventArgs : ProgressEndedEventArgs
    {
        public int FailedCount => Failures.Count; 

        public IReadOnlyList<string> Failures { get; }

        public IReadOnlyList<FileLoadDiagnostics> FileWarnings { get; }

        public TimeSpan ElapsedTime { get; }

        /// <summary>
        /// The lists are stored by reference, so later changes the caller makes to them show
        /// through these properties.
        /// </summary>
        public ComparisonTableFinishedEventArgs(int totalCount, List<string> failures, List<FileLoadDiagnostics> fileWarnings, TimeSpan elapsedTime)
            : base(totalCount - failures.Count)
        {
            Failures = failures;
            FileWarnings = fileWarnings;
            ElapsedTime = elapsedTime;
        }
    }
}
