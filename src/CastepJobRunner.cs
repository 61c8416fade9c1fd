using System;
using System.DoubleNumerics;
using System.IO;

namespace checkCIF_DFT
{
    /// <summary>
    /// Runs a CASTEP calculation for a single structure and reports status updates
    /// and the final result via events.
    /// </summary>
    internal class CastepJobRunner : JobRunner<CastepStatusInfo>
    {
        private const string CastepExtension = ".castep";
        /// <summary>
        /// The output .cell path is the seed name plus this suffix, in the input's directory.
        /// </summary>
        private const string CellOutputSuffix = "-out.cell";

        private readonly Func<Structure, string> createInputFile;

        private readonly bool isDryrun;

        /// <summary>
        /// The seed name of the CASTEP output files for the current structure (e.g. "C_p212121").
        /// Set when the input file is created before the calculation starts.
        /// </summary>
        public string SeedName { get; private set; }

        /// <summary>
        /// The full path to the CASTEP input .cell file for the current structure.
        /// Set when the input file is created before the calculation starts.
        /// </summary>
        public string PathCellInput { get; private set; }

        /// <summary>
        /// The full path to the CASTEP output .cell file for the current structure.
        /// Set when the input file is created before the calculation starts.
        /// </summary>
        public string PathCellOutput { get; private set; }

        /// <summary>
        /// The full path to the CASTEP .castep log file for the current structure.
        /// Set when the input file is created before the calculation starts.
        /// </summary>
        public string PathCastepFile { get; private set; }

        /// <param name="runCommandParams">Parameters for launching the CASTEP process.</param>
        /// <param name="createInputFile">
        /// Creates the CASTEP input file for the given structure and returns its path.
        /// </param>
        public CastepJobRunner(RunCommandParams runCommandParams,
            Func<Structure, string> createInputFile) : base(ProgramUsed.CASTEP, runCommandParams)
        {
            this.createInputFile = createInputFile;
            this.isDryrun = runCommandParams.IsDryrun;
        }

        protected override bool TryCreateInputFiles(Structure structure, out string pathInput)
        {
            // All paths derive from the returned input path. "C_p212121.cell" gives seed
            // "C_p212121", output "C_p212121-out.cell" and log "C_p212121.castep".
            pathInput = createInputFile(structure);
            string dirOutput = Path.GetDirectoryName(pathInput);
            SeedName = Path.GetFileNameWithoutExtension(pathInput);
            PathCellInput = pathInput;
            PathCellOutput = Path.Combine(dirOutput, SeedName + CellOutputSuffix);
            PathCastepFile = Path.Combine(dirOutput, SeedName + CastepExtension);
            // Always true here; failures inside createInputFile surface as exceptions.
            return true;
        }

        protected override IDftStatusReader<CastepStatusInfo> CreateStatusReader()
        {
            // Valid only after TryCreateInputFiles, which sets PathCastepFile.
            return new CastepStatusReader(PathCastepFile, isDryrun);
        }

        protected override bool TryGetCrashMessage(out string crashMessage)
        {
            // Depends on PathCastepFile and SeedName, both set in TryCreateInputFiles.
            string dirOutput = Path.GetDirectoryName(PathCastepFile);
            if (CastepErrorFileReader.HasCrashed(dirOutput, SeedName))
            {
                crashMessage = CastepErrorFileReader.GetCrashMessage(dirOutput, SeedName);
                return true;
            }
            crashMessage = null;
            return false;
        }
    }
}
