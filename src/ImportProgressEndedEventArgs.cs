/*
 * End-of-import summary. The success count goes to the base class, and TotalCount is the number of
 * files, or of pairs in Pairs mode.
 */
using System.Collections.Generic;
namespace checkCIF_DFT
{
    class ImportProgressEndedEventArgs : ProgressEndedEventArgs
    {
        public int TotalCount { get; }

        public IReadOnlyList<FileLoadDiagnostics> FileDiagnostics { get; }

        /// <summary>
        /// Unlike the other properties, this one can still be changed after construction.
        /// </summary>
        public ImportMode ImportMode { get; set; }

        public ImportProgressEndedEventArgs(
            int successCount,
            int totalCount,
            ImportMode importMode,
            List<FileLoadDiagnostics> fileDiagnostics)
            : base(successCount)
        {
            TotalCount = totalCount;
            ImportMode = importMode;
            FileDiagnostics = fileDiagnostics;
        }
    }
}
