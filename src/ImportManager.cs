/*
 * Loads CIF structures for the UI and reports each stage through events. A batch raises
 * ProgressStarted, then for each item StartedProcessingFile, a load event on success and
 * ProgressUpdated. It ends with ProgressEnded, which carries the success count and the collected
 * diagnostics. Only the first data block that passes validation is used. A file that fails is
 * recorded and skipped, and the batch continues. LoadStructure serves single loads and throws
 * instead of recording.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace checkCIF_DFT
{
    class ImportManager
    {
        public event Action<ProgressStartedEventArgs> ProgressStarted;
        public event Action<FileProcessingEventArgs> StartedProcessingFile;
        public event Action<Structure> StructureLoaded;
        public event Action<Structure, Structure> StructurePairLoaded;
        public event Action<ProgressMadeEventArgs> ProgressUpdated;
        public event Action<ImportProgressEndedEventArgs> ProgressEnded;

        /// <summary>
        /// Read again for every file, so each load uses the settings held at that moment.
        /// </summary>
        private readonly Configuration configuration;

        public ImportManager(Configuration configuration)
        {
            this.configuration = configuration;
        }

        /// <summary>
        /// Validation comes from the caller, while bond settings always come from the stored
        /// configuration.
        /// </summary>
        public void OpenStructureFiles(string[] paths, StructureValidationConfig validationConfig)
        {
            int filesCount = paths.Length;

            OnProgressStarted(new ProgressStartedEventArgs(filesCount));

            int successCount = 0;
            var fileDiagnostics = new List<FileLoadDiagnostics>();

            for (int i = 0; i < filesCount; i++)
            {
                OnStartedProcessingFile(new FileProcessingEventArgs(paths[i], i, filesCount));

                var bondsConfig = configuration.BondsConfig;

                if (TryLoadFirstValidStructure(paths[i], validationConfig, bondsConfig, fileDiagnostics,
                    out var structure))
                {
                    successCount++;
                    OnStructureLoaded(structure);
                }

                OnProgressUpdated(new ProgressMadeEventArgs(i + 1));
            }

            OnProgressEnded(new ImportProgressEndedEventArgs(successCount, filesCount, ImportMode.Singles, fileDiagnostics));
        }

        /// <summary>
        /// Progress counts the pairs returned by CifPairFinder, not the paths given. Element [0] of
        /// each pair is loaded as input and [1] as output.
        /// </summary>
        public void OpenStructureFilePairs(string[] pathsCif)
        {
            var pairsPathsCif = CifPairFinder.FindPairs(pathsCif);
            int filesCount = pairsPathsCif.Count;

            OnProgressStarted(new ProgressStartedEventArgs(filesCount));

            int successCount = 0;
            var fileDiagnostics = new List<FileLoadDiagnostics>();

            for (int i = 0; i < filesCount; i++)
            {
                OnStartedProcessingFile(new FileProcessingEventArgs(
                    pairsPathsCif[i][0], i, filesCount));

                var validationInput = configuration.StrucValidationConfigInput;
                var validationOutput = configuration.StrucValidationConfigOutput;
                var bondsConfig = configuration.BondsConfig;

                // The && stops at a failed input, so the output file is not read and only the
                // input's diagnostics are recorded.
                if (TryLoadFirstValidStructure(pairsPathsCif[i][0], validationInput, bondsConfig, fileDiagnostics,
                        out var structureInput)
                    && TryLoadFirstValidStructure(pairsPathsCif[i][1], validationOutput, bondsConfig, fileDiagnostics,
                        out var structureOutput))
                {
                    successCount++;
                    OnStructurePairLoaded(structureInput, structureOutput);
                }

                OnProgressUpdated(new ProgressMadeEventArgs(i + 1));
            }

            OnProgressEnded(new ImportProgressEndedEventArgs(successCount, filesCount, ImportMode.Pairs, fileDiagnostics));
        }

        /// <summary>
        /// Unlike the batch methods, a failure throws a StructureLoadException. The exception
        /// carries every block's diagnostics, or a synthesized no-data-block error if the file had
        /// no blocks.
        /// </summary>
        public Structure LoadStructure(string path, StructureValidationConfig validationConfig,
            BondsConfig bondsConfig)
        {
            var diagnosticsPerBlock = Structure.CreateFromFile(path, validationConfig,
                bondsConfig, out var structuresPerBlock);

            int validIndex = Structure.FindFirstValidIndex(diagnosticsPerBlock);

            if (validIndex < 0)
            {
                string firstError = GetFirstErrorMessage(diagnosticsPerBlock);

                List<Diagnostic> messages = diagnosticsPerBlock.Count != 0
                    ? diagnosticsPerBlock.SelectMany(block => block).ToList()
                    : new List<Diagnostic> { new Diagnostic("IMPORT.NO_DATA_BLOCK", "No CIF data block found.",
                        DiagnosticSeverity.Error, DiagnosticCategory.None) };
                // Gives messages such as "Failed to load structure from name.cif: <first error>".
                // If no diagnostic is an Error, it ends with "." instead.
                string details = firstError != null ? ": " + firstError : ".";

                throw new StructureLoadException(
                    "Failed to load structure from " + Path.GetFileName(path) + details, messages);
            }

            return structuresPerBlock[validIndex];
        }

        public QeOutputParameters ImportQeOutputStructure(string pathOut)
        {
            var qeOutputReader = new QeOutputReader();
            return qeOutputReader.ReadQeOutputFile(pathOut);
        }

        public CastepCellParameters ImportCastepCellParameters(string path)
        {
            var castepCellReader = new CastepCellReader();
            return castepCellReader.ReadCastepCell(path);
        }

        /// <summary>
        /// Any exception from CreateFromFile becomes an IMPORT.FILE_UNREADABLE entry, so a single
        /// bad file does not end the batch.
        /// </summary>
        private bool TryLoadFirstValidStructure(string path, StructureValidationConfig validationConfig,
            BondsConfig bondsConfig, List<FileLoadDiagnostics> fileDiagnostics, out Structure structure)
        {
            List<List<Diagnostic>> diagnosticsPerBlock;
            List<Structure> structuresPerBlock;

            try
            {
                diagnosticsPerBlock = Structure.CreateFromFile(path, validationConfig,
                    bondsConfig, out structuresPerBlock);
            }
            catch (Exception exception)
            {
                Diagnostic diagnostic = new Diagnostic("IMPORT.FILE_UNREADABLE",
                    "Cannot read the file: " + exception.Message,
                    DiagnosticSeverity.Error, DiagnosticCategory.None);
                fileDiagnostics.Add(new FileLoadDiagnostics(path,
                    new List<Diagnostic> { diagnostic }));

                structure = null;
                return false;
            }

            int validIndex = Structure.FindFirstValidIndex(diagnosticsPerBlock);
            // On success only the chosen block's diagnostics are kept. On failure the diagnostics
            // of every block are joined so the user sees why each block was rejected.
            var diagnostics = validIndex >= 0
                ? diagnosticsPerBlock[validIndex]
                : diagnosticsPerBlock.SelectMany(d => d).ToList();

            if (validIndex < 0 && diagnostics.Count == 0)
            {
                diagnostics.Add(new Diagnostic("IMPORT.NO_DATA_BLOCK", "No CIF data block found.",
                    DiagnosticSeverity.Error, DiagnosticCategory.None));
            }

            // A file appears in the report whenever it has diagnostics, including a successful
            // load.
            if (diagnostics.Count != 0)
            {
                fileDiagnostics.Add(new FileLoadDiagnostics(path, diagnostics));
            }

            if (validIndex < 0)
            {
                structure = null;
                return false;
            }

            structure = structuresPerBlock[validIndex];
            return true;
        }

        /// <summary>
        /// Scans the blocks in order and returns the first Error-severity message. It returns a
        /// fixed text when there are no blocks, and null when no entry is an Error.
        /// </summary>
        private static string GetFirstErrorMessage(List<List<Diagnostic>> diagnosticsPerBlock)
        {
            if (diagnosticsPerBlock.Count == 0)
            {
                return "no CIF data block found";
            }

            for (int i = 0; i < diagnosticsPerBlock.Count; i++)
            {
                for (int j = 0; j < diagnosticsPerBlock[i].Count; j++)
                {
                    if (diagnosticsPerBlock[i][j].Severity == DiagnosticSeverity.Error)
                    {
                        return diagnosticsPerBlock[i][j].Message;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// The null-conditional call makes events with no subscribers a no-op. Handlers run
        /// synchronously on the importing thread.
        /// </summary>
        private void OnProgressStarted(ProgressStartedEventArgs e)
        {
            ProgressStarted?.Invoke(e);
        }

        private void OnStartedProcessingFile(FileProcessingEventArgs e)
        {
            StartedProcessingFile?.Invoke(e);
        }

        private void OnStructureLoaded(Structure structure)
        {
            StructureLoaded?.Invoke(structure);
        }

        private void OnStructurePairLoaded(Structure structureInput, Structure structureOutput)
        {
            StructurePairLoaded?.Invoke(structureInput, structureOutput);
        }

        private void OnProgressUpdated(ProgressMadeEventArgs e)
        {
            ProgressUpdated?.Invoke(e);
        }

        private void OnProgressEnded(ImportProgressEndedEventArgs e)
        {
            ProgressEnded?.Invoke(e);
        }
    }
}
