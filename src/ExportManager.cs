/*
 * Exports structures to CIF or XYZ, writes input folders for Quantum ESPRESSO, CASTEP and GULP,
 * and builds comparison tables. Single, Multi and CreateJobInput methods all lead into a private
 * Core method per program. Each Core method creates a fresh export folder under the parent
 * directory, writes files through FileExportHelper.CreateFile with LF line breaks, and wraps
 * failures in exceptions with a readable prefix. Multi methods raise a start event and a progress
 * event for every structure, collect per-file errors, and throw a single combined exception at the
 * end. The only shared state is the Configuration supplied at construction.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.DoubleNumerics;
using System.IO;
using System.Linq;
using System.Text;

namespace checkCIF_DFT
{
    /// <summary>
    /// Immutable summary of a batch run: the counts and the error list are set once in the
    /// constructor, and the list reference is stored as given.
    /// </summary>
    internal class MultiConversionResult
    {
        public int SuccessCount { get; }
        public int TotalCount { get; }
        public List<string> Errors { get; }

        public MultiConversionResult(int successCount, int totalCount, List<string> errors)
        {
            SuccessCount = successCount;
            TotalCount = totalCount;
            Errors = errors;
        }
    }

    internal class ExportManager
    {
        // Folder name suffixes used when exporting files to dedicated folders.
        private const string GulpFolderSuffix = "_GULP";
        private const string CastepFolderSuffix = "_CASTEP";
        internal const string QeFolderSuffix = "_QE";

        /// <summary>
        /// Supplies the QE, CASTEP, GULP and supercomputer settings read by the Single exports; the
        /// CreateJobInput methods take their settings from the caller instead.
        /// </summary>
        private readonly Configuration configuration;

        /// <summary>
        /// These three events serve the comparison-table exports; the first ExportComparisonTable
        /// overload forwards the table writer's own events to them.
        /// </summary>
        public event System.Action<FileProcessingEventArgs> StartedProcessingFile;
        public event System.Action<ProgressMadeEventArgs> ProgressMade;
        public event System.Action<ComparisonTableFinishedEventArgs> ComparisonTableFinished;

        public event System.Action<FileProcessingEventArgs> CastepInputStartedProcessingFile;
        public event System.Action<ProgressMadeEventArgs> CastepInputProgressMade;

        public event System.Action<FileProcessingEventArgs> QeInputStartedProcessingFile;
        public event System.Action<ProgressMadeEventArgs> QeInputProgressMade;

        public event System.Action<FileProcessingEventArgs> GulpInputStartedProcessingFile;
        public event System.Action<ProgressMadeEventArgs> GulpInputProgressMade;

        /// <summary>
        /// Every On* helper uses a null-conditional invoke, so raising an event with no subscribers
        /// does nothing.
        /// </summary>
        private void OnStartedProcessingFile(FileProcessingEventArgs e)
        {
            StartedProcessingFile?.Invoke(e);
        }

        private void OnProgressMade(ProgressMadeEventArgs e)
        {
            ProgressMade?.Invoke(e);
        }

        private void OnComparisonTableFinished(ComparisonTableFinishedEventArgs e)
        {
            ComparisonTableFinished?.Invoke(e);
        }

        private void OnCastepInputStartedProcessingFile(FileProcessingEventArgs e)
        {
            CastepInputStartedProcessingFile?.Invoke(e);
        }

        private void OnCastepInputProgressMade(ProgressMadeEventArgs e)
        {
            CastepInputProgressMade?.Invoke(e);
        }

        private void OnQeInputStartedProcessingFile(FileProcessingEventArgs e)
        {
            QeInputStartedProcessingFile?.Invoke(e);
        }

        private void OnQeInputProgressMade(ProgressMadeEventArgs e)
        {
            QeInputProgressMade?.Invoke(e);
        }

        private void OnGulpInputStartedProcessingFile(FileProcessingEventArgs e)
        {
            GulpInputStartedProcessingFile?.Invoke(e);
        }

        private void OnGulpInputProgressMade(ProgressMadeEventArgs e)
        {
            GulpInputProgressMade?.Invoke(e);
        }

        public ExportManager(Configuration configuration)
        {
            this.configuration = configuration;
        }

        #region Structure Export

        /// <summary>
        /// Exports a structure to the specified file in CIF format.
        /// </summary>
        public void ExportCif(string pathToSave, Structure structure)
        {
            ExportStructure(pathToSave, structure, StructureFormat.Cif);
        }

        /// <summary>
        /// Exports a structure to the specified file in XYZ format.
        /// </summary>
        public void ExportXyz(string pathToSave, Structure structure)
        {
            ExportStructure(pathToSave, structure, StructureFormat.Xyz);
        }

        /// <summary>
        /// Exports a structure to the specified file in the format given by its extension.
        /// </summary>
        public void ExportStructure(string pathToSave, Structure structure)
        {
            // The extension is lower-cased, so "a.CIF" and "a.Xyz" are accepted. A path with any
            // other extension, or with none, throws ArgumentException.
            string extension = Path.GetExtension(pathToSave).ToLowerInvariant();
            StructureFormat format;

            if (extension == ".cif")
                format = StructureFormat.Cif;
            else if (extension == ".xyz")
                format = StructureFormat.Xyz;
            else
                throw new System.ArgumentException("Unsupported file extension: " + extension);

            ExportStructure(pathToSave, structure, format);
        }

        /// <summary>
        /// Exports a structure to the specified file in the given format.
        /// </summary>
        public void ExportStructure(string pathToSave, Structure structure, StructureFormat format)
        {
            IStructureWriter writer;

            switch (format)
            {
                case StructureFormat.Cif:
                    writer = new CifWriter();
                    break;
                case StructureFormat.Xyz:
                    writer = new XyzWriter();
                    break;
                default:
                    // Format values that have no writer here are rejected before any file is
                    // created.
                    throw new System.ArgumentOutOfRangeException(nameof(format));
            }

            try
            {
                // The common header is written before the structure content. Any exception from
                // the writer or from file creation is rethrown with the format name, and only its
                // message is kept.
                FileExportHelper.CreateFile(pathToSave, LineBreak.LF, fileWriter =>
                {
                    WriteFileHeader(fileWriter);
                    writer.Write(fileWriter, structure);
                });
            }
            catch (System.Exception ex)
            {
                throw new System.Exception($"{format} file could not be created!\n{ex.Message}");
            }
        }

        #endregion

        #region QE Input Export

        public void ExportQeInputSingle(string dirParent, Structure structure,
            QeExportParams qeExportParams)
        {
            // Whether the centred-to-primitive transform applies depends on the structure's space
            // group and the QE AutoConvertCentToPrim setting.
            CentToPrimTransform transform = new CentToPrimTransformerD()
                .GetTransformData(structure.SpaceGroup, configuration.QeConfig.AutoConvertCentToPrim);

            string pathInput = ExportQeInputCore(dirParent, structure, transform,
                configuration.QeConfig, qeExportParams);

            // The name is taken from the returned path, so when the primitive-cell name was used,
            // the supercomputer script refers to that name and not to the CIF base name.
            string fileName = Path.GetFileNameWithoutExtension(pathInput);
            string dirExport = Path.GetDirectoryName(pathInput);
            CreateSupercompFile(dirExport, fileName, ProgramUsed.QE);
        }

        /// <summary>
        /// Unlike ExportQeInputSingle, the transform and configuration come from the caller and no
        /// supercomputer script is written; the input file path is returned.
        /// </summary>
        public string CreateQeJobInput(string dirParent, Structure structure,
            CentToPrimTransform transform, QeConfig qeConfig, QeExportParams qeExportParams)
        {
            return ExportQeInputCore(dirParent, structure, transform, qeConfig, qeExportParams);
        }

        public void ExportQeInputMulti(string dirParent, List<Structure> structures, QeExportParams qeExportParams)
        {
            StringBuilder errors = new StringBuilder();

            for (int i = 0; i < structures.Count; i++)
            {
                OnQeInputStartedProcessingFile(
                    new FileProcessingEventArgs(structures[i].PathFile, i, structures.Count));

                try
                {
                    // This includes supercomputer script creation, so a script failure is also
                    // recorded as this structure's error.
                    ExportQeInputSingle(dirParent, structures[i], qeExportParams);
                }
                catch (System.Exception ex)
                {
                    string fileName = Path.GetFileNameWithoutExtension(structures[i].PathFile);
                    errors.AppendLine(fileName + ": " + ex.Message);
                }

                // Progress is reported after every structure, including failed ones, so the count
                // always reaches structures.Count.
                OnQeInputProgressMade(new ProgressMadeEventArgs(i + 1));
            }

            // Each error line has the form "name: message", and all the lines are thrown together
            // once the whole batch has been tried.
            if (errors.Length > 0)
                throw new System.Exception(errors.ToString());
        }

        private string ExportQeInputCore(string dirParent, Structure structure,
            CentToPrimTransform transform, QeConfig qeConfig, QeExportParams qeExportParams)
        {
            StructureD structureD = new StructureD(structure);

            string baseName = Path.GetFileNameWithoutExtension(structure.PathFile);
            // The folder is created here, before any writing, so it stays on disk even if the
            // input file cannot be written.
            string dirExport = CreateExportFolder(dirParent, baseName, QeFolderSuffix);
            // When the transform is applied, the input file takes the primitive-cell name; the
            // folder keeps the original base name.
            string outputBaseName = transform.Applied
                ? CentToPrimNamingHelper.GetPrimitiveFileName(baseName)
                : baseName;
            string pathInput = Path.Combine(dirExport, outputBaseName + ".in");

            // The writer fills this through an out parameter inside the lambda. It stays null if
            // writing did not get that far, and in that case the copy step below is skipped.
            string[] pseudoList = null;

            try
            {
                QeInputWriter qeWriter = new QeInputWriter();

                FileExportHelper.CreateFile(pathInput, LineBreak.LF, fileWriter =>
                {
                    WriteFileHeader(fileWriter);
                    qeWriter.WriteInput(fileWriter, structureD, transform, qeConfig,
                        qeExportParams, out pseudoList);
                });
            }
            catch (PseudoMissingException)
            {
                // PseudoMissingException is rethrown with its type and stack intact; every other
                // failure is wrapped with a generic QE message.
                throw;
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("QE input file could not be created!\n" + ex.Message);
            }

            if (qeExportParams.CopyPseudo && pseudoList != null)
            {
                // Trailing separators are trimmed so that GetFileName returns the last folder
                // name. For example, "/data/pseudo/" gives "pseudo", and the copies go into a
                // subfolder of that name in the export folder.
                string pseudoDirName = Path.GetFileName(
                    qeExportParams.DirPseudo.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));
                string dirPseudoExport = Path.Combine(dirExport, pseudoDirName);
                Directory.CreateDirectory(dirPseudoExport);

                try
                {
                    CopyPseudopotentials(dirPseudoExport, pseudoList);
                }
                catch (System.Exception ex)
                {
                    throw new System.Exception("Failed to copy pseudopotential files!\n" + ex.Message);
                }
            }

            return pathInput;
        }

        private void CopyPseudopotentials(string dirTarget, string[] pseudoList)
        {
            // A relative path, so File.Copy resolves it against the process's current directory.
            // File.Copy without overwrite throws if a target file already exists.
            const string sourceDir = @"Calculators/QE/PseudopotentialFiles";
            for (int i = 0; i < pseudoList.Length; i++)
            {
                string sourceFile = Path.Combine(sourceDir, pseudoList[i]);
                string destFile = Path.Combine(dirTarget, pseudoList[i]);
                File.Copy(sourceFile, destFile);
            }
        }

        #endregion

        #region CASTEP Input Export

        public void ExportCastepInputSingle(string dirParent, Structure structure)
        {
            CastepConfig castepConfig = configuration.CastepConfig;

            // Mirrors the QE path, but uses CastepConfig.AutoConvertCentToPrim to decide on the
            // primitive transform.
            CentToPrimTransform transform = new CentToPrimTransformerD()
                .GetTransformData(structure.SpaceGroup, castepConfig.AutoConvertCentToPrim);

            string pathCell = ExportCastepInputCore(dirParent, structure, transform, castepConfig);

            string fileName = Path.GetFileNameWithoutExtension(pathCell);
            string dirExport = Path.GetDirectoryName(pathCell);
            CreateSupercompFile(dirExport, fileName, ProgramUsed.CASTEP);
        }

        /// <summary>
        /// Uses the transform and configuration from the caller and writes no supercomputer script;
        /// the .cell path is returned.
        /// </summary>
        public string CreateCastepJobInput(string dirParent, Structure structure,
            CentToPrimTransform transform, CastepConfig castepConfig)
        {
            return ExportCastepInputCore(dirParent, structure, transform, castepConfig);
        }

        public void ExportCastepInputMulti(string dirParent, List<Structure> structures)
        {
            StringBuilder errors = new StringBuilder();

            for (int i = 0; i < structures.Count; i++)
            {
                OnCastepInputStartedProcessingFile(
                    new FileProcessingEventArgs(structures[i].PathFile, i, structures.Count));

                try
                {
                    ExportCastepInputSingle(dirParent, structures[i]);
                }
                catch (System.Exception ex)
                {
                    string fileName = Path.GetFileNameWithoutExtension(structures[i].PathFile);
                    errors.AppendLine(fileName + ": " + ex.Message);
                }

                // Progress is reported after every structure, whether or not its export succeeded.
                OnCastepInputProgressMade(new ProgressMadeEventArgs(i + 1));
            }

            if (errors.Length > 0)
                throw new System.Exception(errors.ToString());
        }

        private string ExportCastepInputCore(string dirParent, Structure structure,
            CentToPrimTransform transform, CastepConfig castepConfig)
        {
            StructureD structureD = new StructureD(structure);

            string baseName = Path.GetFileNameWithoutExtension(structure.PathFile);
            string dirExport = CreateExportFolder(dirParent, baseName, CastepFolderSuffix);
            string outputBaseName = transform.Applied
                ? CentToPrimNamingHelper.GetPrimitiveFileName(baseName)
                : baseName;
            // The .cell and .param files share one base name, which is the primitive-cell name
            // when the transform is applied.
            string pathCell = Path.Combine(dirExport, outputBaseName + CastepCellWriter.Extension);
            string pathParam = Path.Combine(dirExport, outputBaseName + CastepParamWriter.Extension);

            try
            {
                CastepCellWriter cellWriter = new CastepCellWriter();

                // The cell file is written first. If it fails, the exception leaves this method
                // before the .param file is attempted.
                FileExportHelper.CreateFile(pathCell, LineBreak.LF, fileWriter =>
                {
                    WriteFileHeader(fileWriter);
                    cellWriter.WriteCell(fileWriter, structureD, transform, castepConfig);
                });
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("CASTEP cell file could not be created!\n" + ex.Message);
            }

            try
            {
                CastepParamWriter paramWriter = new CastepParamWriter();

                // The .param file is read from the same template as the cell file, but from its
                // own marked section.
                FileExportHelper.CreateFile(pathParam, LineBreak.LF, fileWriter =>
                {
                    WriteFileHeader(fileWriter);
                    paramWriter.WriteParam(fileWriter, castepConfig);
                });
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("CASTEP param file could not be created!\n" + ex.Message);
            }

            return pathCell;
        }

        #endregion

        #region GULP Input Export

        /// <summary>
        /// GULP export applies no centred-to-primitive transform and writes no supercomputer
        /// script.
        /// </summary>
        public void ExportGulpInputSingle(string dirParent, Structure structure)
        {
            ExportGulpInputCore(dirParent, structure, configuration.GulpConfig);
        }

        public string CreateGulpJobInput(string dirParent, Structure structure,
            GulpConfig gulpConfig)
        {
            return ExportGulpInputCore(dirParent, structure, gulpConfig);
        }

        public void ExportGulpInputMulti(string dirParent, List<Structure> structures)
        {
            StringBuilder errors = new StringBuilder();

            for (int i = 0; i < structures.Count; i++)
            {
                OnGulpInputStartedProcessingFile(
                    new FileProcessingEventArgs(structures[i].PathFile, i, structures.Count));

                try
                {
                    ExportGulpInputSingle(dirParent, structures[i]);
                }
                catch (System.Exception ex)
                {
                    string fileName = Path.GetFileNameWithoutExtension(structures[i].PathFile);
                    errors.AppendLine(fileName + ": " + ex.Message);
                }

                OnGulpInputProgressMade(new ProgressMadeEventArgs(i + 1));
            }

            if (errors.Length > 0)
                throw new System.Exception(errors.ToString());
        }

        private string ExportGulpInputCore(string dirParent, Structure structure,
            GulpConfig gulpConfig)
        {
            StructureD structureD = new StructureD(structure);

            string baseName = Path.GetFileNameWithoutExtension(structure.PathFile);
            string dirExport = CreateExportFolder(dirParent, baseName, GulpFolderSuffix);
            string pathGin = Path.Combine(dirExport, baseName + ".gin");

            try
            {
                GulpInputWriter gulpWriter = new GulpInputWriter();

                // No common header is written here; the file holds only what GulpInputWriter
                // produces, and the base name is passed to it.
                FileExportHelper.CreateFile(pathGin, LineBreak.LF, fileWriter =>
                {
                    gulpWriter.WriteInput(fileWriter, structureD, gulpConfig, baseName);
                });
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("GULP input file could not be created!\n" + ex.Message);
            }

            return pathGin;
        }

        #endregion

        #region Comparison Table Export

        public void ExportComparisonTable(string pathToSave, List<StructurePair> pairs,
            StructuresAnalysisConfig config)
        {
            ComparisonTableWriter creator = new ComparisonTableWriter();
            // The writer's events are forwarded to this manager's events, so subscribers see one
            // set of events whichever overload runs.
            creator.StartedProcessingFile += OnStartedProcessingFile;
            creator.ProgressMade += OnProgressMade;
            creator.TableFinished += OnComparisonTableFinished;

            try
            {
                FileExportHelper.CreateFile(pathToSave, LineBreak.LF, fileWriter =>
                {
                    creator.Write(fileWriter, pairs, config);
                });
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("Comparison table could not be created!\n" + ex.Message);
            }
        }

        public void ExportComparisonTable(string pathToSave, List<string[]> pairPaths,
            System.Func<string, Structure> loadStructureInput,
            System.Func<string, Structure> loadStructureOutput,
            StructuresAnalysisConfig config)
        {
            ComparisonTableWriter creator = new ComparisonTableWriter();
            List<string> failures = new List<string>();
            List<FileLoadDiagnostics> fileWarnings = new List<FileLoadDiagnostics>();
            Stopwatch stopwatch = new Stopwatch();

            // The stopwatch covers creating the file and loading and comparing every pair.
            stopwatch.Start();
            try
            {
                FileExportHelper.CreateFile(pathToSave, LineBreak.LF, fileWriter =>
                {
                    // The header is written once, then each pair is loaded, compared and written
                    // as its own row before the next pair is loaded.
                    creator.WriteHeader(fileWriter);

                    for (int i = 0; i < pairPaths.Count; i++)
                    {
                        OnStartedProcessingFile(
                            new FileProcessingEventArgs(pairPaths[i][0], i, pairPaths.Count));

                        // A row is produced even when a file fails to load; the failure goes into
                        // failures and the row receives a null structure.
                        string row = CreateComparisonTableRow(creator, pairPaths[i],
                            loadStructureInput, loadStructureOutput, config, failures, fileWarnings);
                        creator.WriteRow(fileWriter, row);

                        OnProgressMade(new ProgressMadeEventArgs(i + 1));
                    }
                });
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("Comparison table could not be created!\n" + ex.Message);
            }
            stopwatch.Stop();

            // Raised only when the file was written; if creation failed, the exception above skips
            // this. The total is pairPaths.Count, including failed pairs.
            OnComparisonTableFinished(
                new ComparisonTableFinishedEventArgs(pairPaths.Count, failures, fileWarnings, stopwatch.Elapsed));
        }

        private static string CreateComparisonTableRow(ComparisonTableWriter creator, string[] pairPath,
            System.Func<string, Structure> loadStructureInput,
            System.Func<string, Structure> loadStructureOutput,
            StructuresAnalysisConfig config,
            List<string> failures,
            List<FileLoadDiagnostics> fileWarnings)
        {
            string errorInput;
            List<Diagnostic> diagnosticsInput;
            // Neither load throws. A failure comes back as a message and a diagnostic list, and
            // the structure is null.
            Structure structureInput = TryLoadForComparisonTable(loadStructureInput, pairPath[0],
                out errorInput, out diagnosticsInput);
            string errorOutput;
            List<Diagnostic> diagnosticsOutput;
            Structure structureOutput = TryLoadForComparisonTable(loadStructureOutput, pairPath[1],
                out errorOutput, out diagnosticsOutput);

            // Warnings are gathered only from structures that loaded.
            AddLoadWarnings(structureInput, pairPath[0], fileWarnings);
            AddLoadWarnings(structureOutput, pairPath[1], fileWarnings);

            if (errorInput != null || errorOutput != null)
            {
                // If only one side failed, its message is used alone; if both failed, they are
                // joined with "; ". For example, an input error "bad cell" with a good output
                // gives "a.cif: bad cell".
                string detail = errorInput == null || errorOutput == null
                    ? errorInput ?? errorOutput
                    : errorInput + "; " + errorOutput;
                failures.Add(Path.GetFileName(pairPath[0]) + ": " + detail);
            }

            // The failures list is passed on as well, so CreateRow receives the same list that
            // collects load errors.
            return creator.CreateRow(pairPath[0], pairPath[1], structureInput, structureOutput, config,
                failures, diagnosticsInput, diagnosticsOutput);
        }

        private static void AddLoadWarnings(Structure structure, string path, List<FileLoadDiagnostics> fileWarnings)
        {
            if (structure == null)
                return;
            // Only Warning-severity diagnostics are kept, and a path is recorded only when it has
            // at least one.
            List<Diagnostic> warnings = structure.LoadDiagnostics.FindAll(d => d.Severity == DiagnosticSeverity.Warning);
            if (warnings.Count > 0)
                fileWarnings.Add(new FileLoadDiagnostics(path, warnings));
        }

        private static Structure TryLoadForComparisonTable(System.Func<string, Structure> loadStructure, string path,
            out string error, out List<Diagnostic> loadFailure)
        {
            try
            {
                // Both out values are set before the call, so they are null when loading succeeds.
                error = null;
                loadFailure = null;
                return loadStructure(path);
            }
            catch (System.Exception ex)
            {
                error = ex.Message;
                // A StructureLoadException supplies its own diagnostics; any other exception
                // becomes a single IMPORT.FILE_UNREADABLE error diagnostic that carries the
                // exception message.
                loadFailure = ex is StructureLoadException sle
                    ? sle.Diagnostics
                    : new List<Diagnostic>
                    {
                        new Diagnostic("IMPORT.FILE_UNREADABLE", "Cannot read the file: " + ex.Message,
                            DiagnosticSeverity.Error, DiagnosticCategory.None)
                    };
                return null;
            }
        }

        #endregion

        #region Shared Export Helpers

        private static string CreateExportFolder(string dirParent, string baseName, string folderSuffix)
        {
            string folderName = baseName + folderSuffix;
            // The names of the folders already in dirParent are passed to
            // UniqueNameHelper.GetUniqueName together with the wanted name, and the returned name
            // is the one created and used.
            IEnumerable<string> existingNames = Directory.GetDirectories(dirParent).Select(Path.GetFileName);
            folderName = UniqueNameHelper.GetUniqueName(folderName, existingNames);
            string dirExport = Path.Combine(dirParent, folderName);
            Directory.CreateDirectory(dirExport);
            return dirExport;
        }

        /// <summary>
        /// Writes the common header lines followed by one blank line. Structure, QE and CASTEP
        /// files use it; GULP input, the supercomputer script and comparison tables do not.
        /// </summary>
        private static void WriteFileHeader(StreamWriter writer)
        {
            for (int i = 0; i < FileExportHelper.FileHeader.Length; i++)
                writer.WriteLine(FileExportHelper.FileHeader[i]);
            writer.WriteLine("");
        }

        private void CreateSupercompFile(string dirExport, string fileName, ProgramUsed programUsed)
        {
            SuperCompConfig superCompConfig = configuration.SuperCompConfig;

            // When the setting is off this returns without writing anything, so Single exports
            // then produce only the input files.
            if (!superCompConfig.CreateSupercompFile)
                return;

            string pathSuperComp = Path.Combine(dirExport, superCompConfig.SuperCompFileName);

            try
            {
                SuperCompFileWriter superCompWriter = new SuperCompFileWriter();

                FileExportHelper.CreateFile(pathSuperComp, LineBreak.LF, fileWriter =>
                {
                    // The script receives the input file's base name and the program, and its file
                    // name comes from SuperCompFileName in the configuration.
                    superCompWriter.WriteScript(fileWriter, fileName, programUsed, superCompConfig);
                });
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("Failed to create supercomputer run script!\n" + ex.Message);
            }
        }

        #endregion
    }
}
