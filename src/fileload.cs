using System.Collections.Generic;

namespace checkCIF_DFT
{
    /// <summary>
    /// Class for storing diagnostics found when loading single CIF file.
    /// </summary>
    class FileLoadDiagnostics
    {
        /// <summary>
        /// Gets the path to the CIF file the diagnostics relate to.
        /// </summary>
        public string PathFile { get; }

        /// <summary>
        /// Gets the collection of diagnostics found when loading a CIF file.
        /// </summary>
        public List<Diagnostic> Diagnostics { get; }

        /// <summary>
        /// Gets if the file has any errors.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                // Only the Error severity counts. This throws if the constructor was given a null
                // list.
                return Diagnostics.Exists(d => d.Severity == DiagnosticSeverity.Error);
            }
        }


        /// <summary>
        /// Initializes a new instance of the FileLoadDiagnostics-class.
        /// </summary>
        /// <param name="pathFile"></param>
        /// <param name="diagnostics"></param>
        public FileLoadDiagnostics(string pathFile, List<Diagnostic> diagnostics)
        {
            PathFile = pathFile;
            // Stored by reference without a copy, so later changes to the caller's list change
            // HasErrors.
            Diagnostics = diagnostics;
        }
    }


    /// <summary>
    /// Class for expressing progress ended.
    /// </summary>
    class ProgressEndedEventArgs
    {
        /// <summary>
        /// Gets or sets the progress as number of files successfully loaded.
        /// </summary>
        public int SuccessCount { get; set; }


        /// <summary>
        /// Initializes a new instance of the ProgressEndedEventArgs-class.
        /// </summary>
        /// <param name="successCount"></param>
        public ProgressEndedEventArgs(int successCount)
        {
            // Unlike the other progress arguments, this count can be changed after construction.
            SuccessCount = successCount;
        }
    }


    /// <summary>
    /// Class for expressing progress made.
    /// </summary>
    class ProgressMadeEventArgs
    {
        public int StepsDone { get; }


        /// <summary>
        /// Initializes a new instance of the ProgressMadeEventArgs-class.
        /// </summary>
        public ProgressMadeEventArgs(int stepsDone)
        {
            StepsDone = stepsDone;
        }
    }


    /// <summary>
    /// Class for expressing progress started.
    /// </summary>
    class ProgressStartedEventArgs
    {
        /// <summary>
        /// Gets the progress as number of steps to do.
        /// </summary>
        public int StepsToDo { get; }


        /// <summary>
        /// Initializes a new instance of the <see cref="ProgressStartedEventArgs"/> class.
        /// </summary>
        public ProgressStartedEventArgs(int stepsToDo)
        {
            StepsToDo = stepsToDo;
        }
    }
}
