/*
 * Acts as the single hub between the user interface and the program's managers: it holds the
 * loaded configuration, the focused project, the atom selection and the measurements, and routes
 * structure loading, exports, format conversions and calculation jobs to ImportManager,
 * ExportManager, ProjectManager and JobManager. The configuration must be set first, through
 * InitializeConfiguration or UseTransientConfiguration, because Initialize builds the import and
 * export managers from it and then wires their events; InitializeOpenGlEngine must also run before
 * any focus, edit or picking call, since those all drive the engine. Manager and job-runner events
 * come back through private handlers that update project and measurement state. They are then
 * re-raised as this class's own public events.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Numerics;


namespace checkCIF_DFT
{
    internal class AppManager : IDisposable
    {
        /// <summary>
        /// Relative path, so it resolves against the process's current working directory both when
        /// loading and when saving.
        /// </summary>
        private const string PathConfigFileGeneral = @"Configuration/checkCIF-DFT_configuration/config.xml";
        /// <summary>
        /// Made absolute with Path.GetFullPath each time a QE job is queued, so the job sees a full
        /// path even though it runs from the structure's own folder.
        /// </summary>
        private const string PathPseudoFilesQe = @"Calculators/QE/PseudopotentialFiles";
        /// <summary>
        /// Appended to a file name without its extension: "dir/foo.cif" becomes "dir/foo-out.cif"
        /// in the batch conversions and after QE and CASTEP jobs.
        /// </summary>
        private const string CifOutputSuffix = "-out.cif";

        /// <summary>
        /// The same instance is handed to the OpenGL engine in InitializeOpenGlEngine, so clearing
        /// or editing it here changes what the engine draws on its next Redraw.
        /// </summary>
        private readonly SelectionState selectionState = new SelectionState();
        /// <summary>
        /// Shared with the engine like selectionState; measurements are dropped per structure model
        /// when that model's atoms change.
        /// </summary>
        private readonly MeasurementCollection measurementCollection = new MeasurementCollection();

        /// <summary>
        /// Set only by UseTransientConfiguration and never reset; while true, SaveConfiguration
        /// writes nothing.
        /// </summary>
        private bool isConfigurationTransient;

        public SelectionState SelectionState { get { return selectionState; } }
        public MeasurementCollection MeasurementCollection { get { return measurementCollection; } }

        public PickingMode PickingMode { get; private set; }
        public DisplayMode DisplayMode { get; private set; }

        public OpenGlEngine OpenGlEngine { get; private set; }
        public ImportManager ImportManager { get; private set; }
        public ExportManager ExportManager { get; private set; }
        public JobManager JobManager { get; } = new JobManager();
        public ProjectManager ProjectManager { get; } = new ProjectManager();
        public Configuration Configuration { get; private set; } = new Configuration();
        public Project FocusedProject { get; private set; }
        /// <summary>
        /// Restriction state for the radius-restricted display. FocusProject resets it only when a
        /// different project is focused, and ApplyStructureEdit may null the atom while leaving the
        /// center and radius in place.
        /// </summary>
        public Atom RestrictionAtom { get; private set; }
        public Vector3? RestrictionCenter { get; private set; }
        public float RestrictionRadius { get; private set; }

        /// <summary>
        /// If LoadConfig throws, the assignment never happens and Configuration keeps the default
        /// instance from its initializer, which is what the rethrown message reports. The original
        /// exception is kept as the inner exception.
        /// </summary>
        public void InitializeConfiguration()
        {
            try
            {
                Configuration = ConfigurationSerializer.LoadConfig(PathConfigFileGeneral);
            }
            catch (Exception ex)
            {
                throw new Exception($"Unable to load configuration file at {PathConfigFileGeneral}!\nDefault configuration has been set.", ex);
            }
        }

        /// <summary>
        /// Replaces the configuration in memory and marks it so SaveConfiguration never writes it
        /// over the configuration file. To take effect in the managers, it must be called before
        /// Initialize.
        /// </summary>
        public void UseTransientConfiguration(Configuration configuration)
        {
            Configuration = configuration;
            isConfigurationTransient = true;
        }

        /// <summary>
        /// Needs Configuration already set, since the engine takes its VisualConfig at
        /// construction; the shared selection and measurement objects are attached right after.
        /// </summary>
        public void InitializeOpenGlEngine(IntPtr hwnd, Size size)
        {
            OpenGlEngine = new OpenGlEngine(hwnd, Configuration.VisualConfig)
            {
                Size = size
            };
            OpenGlEngine.SetSelectionState(selectionState);
            OpenGlEngine.SetMeasurementCollection(measurementCollection);
        }

        /// <summary>
        /// Order matters: InitializeManagers creates ImportManager and ExportManager from the
        /// current Configuration, and SetManagerEvents subscribes to both of them, so the second
        /// call would fail on null managers if run first.
        /// </summary>
        public void Initialize()
        {
            SpaceGroupDatabase.Initialize();
            InitializeManagers();
            SetManagerEvents();
        }

        /// <summary>
        /// Only the engine is disposed, so InitializeOpenGlEngine must have run before this is
        /// called.
        /// </summary>
        public void Dispose()
        {
            OpenGlEngine.Dispose();
        }

        public IReadOnlyList<Project> GetProjects()
        {
            return ProjectManager.Projects;
        }

        public void MoveProject(Project project, int newIndex)
        {
            ProjectManager.MoveProject(project, newIndex);
        }

        public void RenameProject(Project project, string newName)
        {
            ProjectManager.RenameProject(project, newName);
        }


        /// <summary>
        /// The comparison is made before FocusedProject is overwritten. Re-focusing the current
        /// project (as ApplyAnalysisSettingsChange does) reloads the structures and analysis into
        /// the engine but keeps the measurements, restriction settings and display mode. Focusing a
        /// different project resets all of them to the regular display.
        /// </summary>
        public void FocusProject(Project project)
        {
            bool isNewProject = project != FocusedProject;

            FocusedProject = project;
            // Selection is always cleared, even on re-focus, because picked atoms may belong to
            // structure objects the engine is about to replace.
            selectionState.Clear();

            OpenGlEngine.SetStructure(project.StructureInput, StructureModel.Input);

            // A project may have no output yet; clearing the output model stops the previous
            // project's output from staying on screen.
            if (project.StructureOutput != null)
            {
                OpenGlEngine.SetStructure(project.StructureOutput, StructureModel.Output);
            }
            else
            {
                OpenGlEngine.ClearStructure(StructureModel.Output);
            }

            OpenGlEngine.SetStructureAnalysis(project.StructuresAnalysis);

            if (isNewProject)
            {
                measurementCollection.Clear();

                RestrictionAtom = null;
                RestrictionCenter = null;
                RestrictionRadius = 0;
                DisplayMode = DisplayMode.Regular;
                OpenGlEngine.SetDisplayModeRegular();
            }

            OpenGlEngine.Redraw();
        }

        public void ClearFocus()
        {
            // Unlike FocusProject with a new project, this leaves DisplayMode and the restriction
            // values as they are.
            FocusedProject = null;
            selectionState.Clear();
            measurementCollection.Clear();

            OpenGlEngine.ClearStructure(StructureModel.Input);
            OpenGlEngine.ClearStructure(StructureModel.Output);
            OpenGlEngine.SetStructureAnalysis(null);
            OpenGlEngine.Redraw();
        }

        /// <summary>
        /// Replaces the input structure's atoms with atomsNew, recomputes derived data, and
        /// discards the project's analysis, which no longer matches the edited atoms.
        /// </summary>
        public void ApplyStructureEdit(Project project, List<Atom> atomsNew)
        {
            if (project == FocusedProject && RestrictionAtom != null)
            {
                // Snapshot copies have no entry in the structure's atom collection,
                // so resolve to the original atom before checking membership.
                Atom checkAtom = RestrictionAtom.SourceAtom ?? RestrictionAtom;
                // The restriction atom is dropped only when it belonged to this structure and the
                // edit removed it. An atom not found in the structure at all is left alone.
                // RestrictionCenter and RestrictionRadius are kept, so the parameterless
                // SetDisplayModeRadiusRestricted can still use them.
                if (project.StructureInput.Atoms.Contains(checkAtom) && !atomsNew.Contains(checkAtom))
                {
                    RestrictionAtom = null;
                }
            }

            // A new list is built, so later changes to the caller's atomsNew do not reach the
            // structure.
            project.StructureInput.Atoms = new List<Atom>(atomsNew);
            project.StructureInput.UpdateDerivedData();
            project.ClearAnalysis();

            if (project == FocusedProject)
            {
                selectionState.Clear();
                // Only input-model measurements are removed, because their atoms may no longer
                // exist. Measurements on the output model stay valid.
                measurementCollection.RemoveForModel(StructureModel.Input);
                OpenGlEngine.SetStructure(project.StructureInput, StructureModel.Input);
                OpenGlEngine.SetStructureAnalysis(null);
                OpenGlEngine.Redraw();
            }
        }

        /// <summary>
        /// Every project's analysis is cleared. Bonds are recomputed for both models only when
        /// bondsChanged is true; the null-conditional calls skip a missing structure, such as a
        /// project without output.
        /// </summary>
        public void ApplyAnalysisSettingsChange(bool bondsChanged)
        {
            IReadOnlyList<Project> projects = ProjectManager.Projects;

            for (int i = 0; i < projects.Count; i++)
            {
                if (bondsChanged)
                {
                    projects[i].StructureInput?.UpdateBonds();
                    projects[i].StructureOutput?.UpdateBonds();
                }

                projects[i].ClearAnalysis();
            }

            if (FocusedProject != null)
            {
                // Refocusing the same project pushes the rebuilt bonds and the cleared analysis to
                // the engine while keeping the user's measurements.
                FocusProject(FocusedProject);
            }
        }

        public void RemoveOutputStructure(Project project)
        {
            // Analysis is cleared before the output goes, so no analysis is left attached to a
            // project whose output is gone.
            project.ClearAnalysis();
            ProjectManager.RemoveOutputStructure(project);
        }

        public void RemoveProject(Project project)
        {
            // Any job tied to the project is cancelled before the project leaves ProjectManager.
            ReleaseProjectResources(project);
            ProjectManager.RemoveProject(project);
        }

        public void RemoveAllProjects()
        {
            // Resources are released while the list is still populated; after RemoveAllProjects
            // there would be nothing left to iterate. AllProjectsRemoved is raised here and not
            // forwarded from a ProjectManager event.
            for (int i = 0; i < ProjectManager.Projects.Count; i++)
            {
                ReleaseProjectResources(ProjectManager.Projects[i]);
            }

            ProjectManager.RemoveAllProjects();
            OnAllProjectsRemoved();
        }

        public void ReleaseProjectResources(Project project)
        {
            JobManager.CancelJobForProject(project);
        }

        public bool IsCalculationConnectedToProject(Project project)
        {
            return JobManager.IsJobActiveForProject(project);
        }

        public void OpenStructureFiles(string[] paths)
        {
            // The handler is attached only for the duration of this call, so every StructureLoaded
            // raised while these paths load creates a new project. The finally block detaches it
            // even when loading throws, so later loads (such as output files) do not also create
            // projects.
            ImportManager.StructureLoaded += ImportManager_InputStructureLoadSucceeded;

            try
            {
                ImportManager.OpenStructureFiles(paths, Configuration.StrucValidationConfigInput);
            }
            finally
            {
                ImportManager.StructureLoaded -= ImportManager_InputStructureLoadSucceeded;
            }
        }

        public void OpenOutputStructureFile(string path, Project project)
        {
            // The lambda is kept in a local so the identical delegate instance can be
            // unsubscribed; a fresh lambda in the -= line would not match and would stay attached.
            Action<Structure> handler = (structure) => ImportManager_OutputStructureLoadSucceeded(structure, project);
            ImportManager.StructureLoaded += handler;

            try
            {
                ImportManager.OpenStructureFiles(new string[] { path }, Configuration.StrucValidationConfigOutput);
            }
            finally
            {
                ImportManager.StructureLoaded -= handler;
            }
        }

        /// <summary>
        /// Both files are loaded before anything is created, so if either load throws, no project
        /// is added. The return value is whatever ProjectManager reports as its last project right
        /// after the creation call.
        /// </summary>
        public Project OpenStructurePairAsProject(string pathInput, string pathOutput)
        {
            BondsConfig bondsConfig = Configuration.BondsConfig;
            Structure structureInput = ImportManager.LoadStructure(pathInput, Configuration.StrucValidationConfigInput, bondsConfig);
            Structure structureOutput = ImportManager.LoadStructure(pathOutput, Configuration.StrucValidationConfigOutput, bondsConfig);

            ProjectManager.CreateProject(structureInput, structureOutput);
            return ProjectManager.GetLastProject();
        }

        public void ExportStructure(string pathToSave, Structure structure)
        {
            ExportManager.ExportStructure(pathToSave, structure);
        }

        public void ExportCastepInputMulti(string dirParent, List<Structure> structures)
        {
            ExportManager.ExportCastepInputMulti(dirParent, structures);
        }

        public void ExportQeInputMulti(string dirParent, List<Structure> structures, QeExportParams qeExportParams)
        {
            ExportManager.ExportQeInputMulti(dirParent, structures, qeExportParams);
        }

        public void ExportGulpInputMulti(string dirParent, List<Structure> structures)
        {
            ExportManager.ExportGulpInputMulti(dirParent, structures);
        }

        /// <summary>
        /// Each project becomes one input/output pair. A project without output contributes a null
        /// output structure, which is passed on as is.
        /// </summary>
        public void ExportComparisonTableFromProjects(string path, List<Project> projects)
        {
            var pairs = new List<StructurePair>(projects.Count);
            for (int i = 0; i < projects.Count; i++)
            {
                pairs.Add(new StructurePair(projects[i].StructureInput, projects[i].StructureOutput));
            }

            ExportManager.ExportComparisonTable(path, pairs, Configuration.StructuresAnalysisConfig);
        }

        public void ExportComparisonTableFromFolder(string dirFolder, string path)
        {
            // Pairing is done on file names alone; no structure is loaded until ExportManager
            // calls the two loaders below.
            List<string[]> pairs = CifPairFinder.FindPairs(Directory.GetFiles(dirFolder));

            if (pairs.Count == 0)
            {
                throw new Exception("No matching CIF pairs found in the selected folder.");
            }

            // The configs are read into locals here, so the lambdas use the values current at call
            // time even if Configuration is replaced while the export runs.
            StructureValidationConfig validationConfigInput = Configuration.StrucValidationConfigInput;
            StructureValidationConfig validationConfigOutput = Configuration.StrucValidationConfigOutput;
            BondsConfig bondsConfig = Configuration.BondsConfig;

            // Separate loaders let ExportManager load the first file of each pair with the input
            // validation config and the second with the output config; both share the same bond
            // settings.
            ExportManager.ExportComparisonTable(path, pairs,
                (filePath) => ImportManager.LoadStructure(filePath, validationConfigInput, bondsConfig),
                (filePath) => ImportManager.LoadStructure(filePath, validationConfigOutput, bondsConfig),
                Configuration.StructuresAnalysisConfig);
        }

        /// <summary>
        /// Rebuilds an optimized structure from the original CIF plus the CASTEP cell files before
        /// and after the run, then writes it as a CIF. Any load, parse or export failure propagates
        /// to the caller.
        /// </summary>
        public void ConvertCastepOutputToCifSingle(string pathCifOriginal, string pathCellInput, string pathCellOutput, string pathCifOutput)
        {
            StructureValidationConfig validationConfig = Configuration.StrucValidationConfigInput;
            BondsConfig bondsConfig = Configuration.BondsConfig;

            Structure structure = ImportManager.LoadStructure(pathCifOriginal, validationConfig, bondsConfig);

            CastepCellParameters cellParametersInput = ImportManager.ImportCastepCellParameters(pathCellInput);
            CastepCellParameters cellParametersOutput = ImportManager.ImportCastepCellParameters(pathCellOutput);

            CastepStructureReconstructor reconstructor = new CastepStructureReconstructor();
            Structure structureOutput = reconstructor.Reconstruct(structure, cellParametersInput, cellParametersOutput);

            ExportManager.ExportCif(pathCifOutput, structureOutput);
        }

        public MultiConversionResult ConvertCastepOutputToCifMulti(string dirFolder)
        {
            // Each triplet is ordered as original CIF, input cell, output cell, as the call below
            // shows.
            List<string[]> triplets = CastepTripletFinder.FindTriplets(Directory.GetFiles(dirFolder));

            if (triplets.Count == 0)
            {
                throw new Exception("No matching CASTEP file triplets found in the selected folder.");
            }

            int succeededCount = 0;
            List<string> failedFiles = new List<string>();

            for (int i = 0; i < triplets.Count; i++)
            {
                // The started event carries the zero-based index and the total, while the progress
                // event after each item carries the count done, i + 1. With 3 triplets the
                // progress values are 1, 2 and 3, whether or not each item succeeded.
                OnCastepConversionStartedProcessingFile(new FileProcessingEventArgs(triplets[i][0], i, triplets.Count));

                string pathCifOutput = Path.Combine(Path.GetDirectoryName(triplets[i][0]), Path.GetFileNameWithoutExtension(triplets[i][0]) + CifOutputSuffix);

                // A failing triplet is logged and skipped instead of stopping the batch. For
                // example, if the second of three fails, the result holds 2 succeeded of 3, plus
                // one entry such as "b.cif: <message>".
                try
                {
                    ConvertCastepOutputToCifSingle(
                        triplets[i][0], // cif
                        triplets[i][1], // cell input
                        triplets[i][2], // cell output
                        pathCifOutput);

                    succeededCount++;
                }
                catch (Exception ex)
                {
                    failedFiles.Add($"{Path.GetFileName(triplets[i][0])}: {ex.Message}");
                }

                OnCastepConversionProgressMade(new ProgressMadeEventArgs(i + 1));
            }

            return new MultiConversionResult(succeededCount, triplets.Count, failedFiles);
        }


        /// <summary>
        /// Same path as the CASTEP single conversion, but the optimized geometry comes from one QE
        /// output file instead of two cell files.
        /// </summary>
        public void ConvertQeOutputToCifSingle(string pathCifOriginal, string pathOut, string pathCifOutput)
        {
            StructureValidationConfig validationConfig = Configuration.StrucValidationConfigInput;
            BondsConfig bondsConfig = Configuration.BondsConfig;

            Structure structure = ImportManager.LoadStructure(pathCifOriginal, validationConfig, bondsConfig);

            QeOutputParameters outParameters = ImportManager.ImportQeOutputStructure(pathOut);

            QeStructureReconstructor reconstructor = new QeStructureReconstructor();
            Structure structureOutput = reconstructor.Reconstruct(structure, outParameters);

            ExportManager.ExportCif(pathCifOutput, structureOutput);
        }

        public MultiConversionResult ConvertQeOutputToCifMulti(string dirFolder)
        {
            // Pairs come back as original CIF first and QE output second; the finder is given the
            // folder and the "_QE" marker and does its own matching.
            List<string[]> pairs = QeOutputPairFinder.FindPairs(dirFolder, "_QE");

            if (pairs.Count == 0)
            {
                throw new Exception("No matching CIF and Quantum ESPRESSO output file pairs found in the selected folder.");
            }

            int succeededCount = 0;
            List<string> failedFiles = new List<string>();

            for (int i = 0; i < pairs.Count; i++)
            {
                OnQeConversionStartedProcessingFile(new FileProcessingEventArgs(pairs[i][0], i, pairs.Count));

                // The output CIF goes next to the original CIF and takes its base name plus
                // CifOutputSuffix, as in the CASTEP batch.
                string pathCifOutput = Path.Combine(Path.GetDirectoryName(pairs[i][0]), Path.GetFileNameWithoutExtension(pairs[i][0]) + CifOutputSuffix);

                try
                {
                    ConvertQeOutputToCifSingle(pairs[i][0], pairs[i][1], pathCifOutput);

                    succeededCount++;
                }
                catch (Exception ex)
                {
                    failedFiles.Add($"{Path.GetFileName(pairs[i][0])}: {ex.Message}");
                }

                OnQeConversionProgressMade(new ProgressMadeEventArgs(i + 1));
            }

            return new MultiConversionResult(succeededCount, pairs.Count, failedFiles);
        }

        public void StopCurrentJob()
        {
            JobManager.StopCurrentJob();
        }

        /// <summary>
        /// Returns the JobManager result for cancelling the project's job, passed straight through.
        /// </summary>
        public bool StopJobForProject(Project project)
        {
            return JobManager.CancelJobForProject(project);
        }

        public void StopAllJobs()
        {
            JobManager.StopAllJobs();
        }

        public bool IsJobRunning()
        {
            return JobManager.IsRunning;
        }

        /// <summary>
        /// A transient configuration is never persisted, so the file on disk keeps the last
        /// configuration that was loaded or saved in non-transient mode.
        /// </summary>
        public void SaveConfiguration()
        {
            if (isConfigurationTransient)
            {
                return;
            }

            ConfigurationSerializer.SaveConfig(PathConfigFileGeneral, Configuration);
        }

        // The program used is determined by configuration, not by the caller.
        public void QueueJob(ProjectStructurePair projectStructurePair)
        {
            switch (Configuration.ProgramUsed)
            {
                case ProgramUsed.QE:
                    QueueQeJob(projectStructurePair);
                    break;
                case ProgramUsed.CASTEP:
                    QueueCastepJob(projectStructurePair);
                    break;
                case ProgramUsed.GULP:
                    QueueGulpJob(projectStructurePair);
                    break;
                default:
                    // Any ProgramUsed value without a queueing method is rejected instead of being
                    // silently ignored.
                    throw new ArgumentOutOfRangeException(nameof(Configuration.ProgramUsed), Configuration.ProgramUsed, null);
            }
        }

        // TEST HOOKS --------------------------------------------------------------
        internal JobRecord InjectJobQueued(ProjectStructurePair projectStructurePair, ProgramUsed programUsed, DateTime queuedTime)
        {
            // Builds a record with one thread, one process, no dry run, no run template and no
            // input factory or transform, then raises JobQueued through the same path a JobManager
            // event takes. No job is actually queued.
            RunCommandParams runCommandParams = new RunCommandParams(1, 1, false, null);
            JobRecord record = new JobRecord(new JobRequest(projectStructurePair, programUsed, runCommandParams, null, null));
            record.JobInfo.QueuedTime = queuedTime;
            OnJobQueued(record);
            return record;
        }

        /// <summary>
        /// The status and start time are set before the event is raised, so handlers read the
        /// updated record.
        /// </summary>
        internal void InjectJobStarted(JobRecord record, DateTime startTime)
        {
            record.JobInfo.Status = JobStatus.Running;
            record.JobInfo.StartTime = startTime;
            OnJobStarted(record);
        }

        /// <summary>
        /// The status is sent to the update event for the record's program with only the two step
        /// counts filled in; a record with an unhandled program throws.
        /// </summary>
        internal void InjectJobProgress(JobRecord record, int numStepsDone, int numStepsToDo)
        {
            switch (record.ProgramUsed)
            {
                case ProgramUsed.QE:
                    OnQeStatusUpdated(record, new QeStatusInfo
                    {
                        NumStepsDone = numStepsDone,
                        NumStepsToDo = numStepsToDo
                    });
                    break;
                case ProgramUsed.CASTEP:
                    OnCastepStatusUpdated(record, new CastepStatusInfo
                    {
                        NumStepsDone = numStepsDone,
                        NumStepsToDo = numStepsToDo
                    });
                    break;
                case ProgramUsed.GULP:
                    OnGulpStatusUpdated(record, new GulpStatusInfo
                    {
                        NumStepsDone = numStepsDone,
                        NumStepsToDo = numStepsToDo
                    });
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(record.ProgramUsed), record.ProgramUsed, null);
            }
        }

        /// <summary>
        /// Mirrors InjectJobStarted: the finished state is written to the record first, then
        /// JobFinished is raised.
        /// </summary>
        internal void InjectJobFinished(JobRecord record, DateTime endTime)
        {
            record.JobInfo.Status = JobStatus.Finished;
            record.JobInfo.EndTime = endTime;
            OnJobFinished(record);
        }
        // END TEST HOOKS ----------------------------------------------------------

        public string[] GetComparisonSummary(StructuresAnalysis analysis)
        {
            return StructureComparisonSummaryBuilder.Build(analysis);
        }

        public string[] GetAlertsSummary(StructuresAnalysis analysis)
        {
            return AlertsSummaryBuilder.Build(analysis);
        }

        /// <summary>
        /// Descriptors are always calculated and returned. The engine is updated only when the
        /// project is the focused one, and the scene is invalidated before the redraw so the new
        /// analysis is actually rendered.
        /// </summary>
        public StructuresAnalysis CalculateDescriptors(Project project, bool calculateAlerts)
        {
            StructuresAnalysis structuresAnalysis = project.CalculateDescriptors(Configuration.StructuresAnalysisConfig, calculateAlerts);

            if (project == FocusedProject)
            {
                OpenGlEngine.SetStructureAnalysis(structuresAnalysis);
                OpenGlEngine.InvalidateScene();
                OpenGlEngine.Redraw();
            }

            return structuresAnalysis;
        }

        /// <summary>
        /// Changing mode clears any partial selection, so atoms picked for one kind of measurement
        /// cannot complete a measurement of another kind.
        /// </summary>
        public void SetPickingMode(PickingMode mode)
        {
            PickingMode = mode;
            selectionState.Clear();
            OnPickingModeChanged(mode);
        }

        /// <summary>
        /// The center is taken from the atom's Cartesian coordinates at this moment and stored
        /// separately from the atom, so later edits to the structure do not move it.
        /// </summary>
        public void SetDisplayModeRadiusRestricted(Atom centralAtom, float radius)
        {
            RestrictionAtom = centralAtom;
            RestrictionCenter = centralAtom.CoordCart;
            RestrictionRadius = radius;
            DisplayMode = DisplayMode.RadiusRestricted;
            OpenGlEngine.SetDisplayModeRadiusRestricted(centralAtom.CoordCart, radius);
        }

        /// <summary>
        /// Reuses the stored center and radius; it relies on an earlier call to the other overload,
        /// because casting a null RestrictionCenter to Vector3 throws.
        /// </summary>
        public void SetDisplayModeRadiusRestricted()
        {
            DisplayMode = DisplayMode.RadiusRestricted;
            OpenGlEngine.SetDisplayModeRadiusRestricted((Vector3)RestrictionCenter, RestrictionRadius);
        }

        public void SetDisplayModeRegular()
        {
            DisplayMode = DisplayMode.Regular;
            OpenGlEngine.SetDisplayModeRegular();
        }

        /// <summary>
        /// Handles a click on the 3D panel in four cases. An empty click clears the selection,
        /// redrawing only if something was selected. A click on an already selected atom deselects
        /// it. In PickAtoms mode the click replaces the selection and raises AtomPicked. In a
        /// measurement mode the atom is added, and a complete set becomes a measurement. For
        /// example, in MeasureAngles, clicking A, B and C commits one angle and leaves the
        /// selection empty for the next.
        /// </summary>
        public void HandlePanelClick(int x, int y)
        {
            if (PickingMode == PickingMode.Disabled)
            {
                return;
            }

            MeasurementAtom? pickedAtom = OpenGlEngine.PickAtom(x, y);

            if (pickedAtom == null)
            {
                if (selectionState.PickedAtoms.Count > 0)
                {
                    selectionState.Clear();
                    OpenGlEngine.Redraw();
                }
                return;
            }

            // This check comes before the mode branches, so re-clicking a picked atom always
            // deselects it, even in PickAtoms mode.
            if (selectionState.ContainsAtom(pickedAtom.Value.Atom))
            {
                selectionState.RemoveAtom(pickedAtom.Value.Atom);
                OpenGlEngine.Redraw();
                return;
            }

            if (PickingMode == PickingMode.PickAtoms)
            {
                selectionState.Clear();
                selectionState.AddAtom(pickedAtom.Value);
                OnAtomPicked(pickedAtom.Value.Atom, pickedAtom.Value.StructureModel);
                OpenGlEngine.Redraw();
                return;
            }

            selectionState.AddAtom(pickedAtom.Value);

            // CommitMeasurement indexes up to four picked atoms, so it is reached only once
            // IsComplete reports the selection full for the current mode.
            if (selectionState.IsComplete(PickingMode))
            {
                CommitMeasurement();
                selectionState.Clear();
            }

            OpenGlEngine.Redraw();
        }

        public void ClearMeasurements()
        {
            measurementCollection.Clear();
            selectionState.Clear();
            OpenGlEngine.Redraw();
        }

        #region QueueJob

        private void QueueQeJob(ProjectStructurePair projectStructurePair)
        {
            // The queued job's closure captures the object returned by Clone, not
            // Configuration.QeConfig itself. LocalCompConfig is read directly, and only its
            // run-template path is used.
            QeConfig qeConfig = Configuration.QeConfig.Clone();
            LocalCompConfig localCompConfig = Configuration.LocalCompConfig;

            // Job input is written into the folder holding the structure's source file.
            string dirParent = Path.GetDirectoryName(projectStructurePair.Structure.PathFile);

            // Threads and processes come from the QE config. The dry-run flag is true only when
            // the calculation mode is Dryrun.
            RunCommandParams runCommandParams = new RunCommandParams(qeConfig.OmpNumThreads, qeConfig.MpiNumProcesses, qeConfig.CalculationMode == CalculationMode.Dryrun, localCompConfig.PathQeRunTempl);

            // For running jobs, output path must be relative to the input dir, not absolute!
            QeExportParams qeExportParams = new QeExportParams(@"./out", Path.GetFullPath(PathPseudoFilesQe), false);

            // Compute once: used both for the exported input and by the job request.
            CentToPrimTransform inputTransform = new CentToPrimTransformerD().GetTransformData(projectStructurePair.Structure.SpaceGroup, qeConfig.AutoConvertCentToPrim);

            // No input files are written here. The lambda is stored in the request and writes QE
            // input into dirParent for whatever structure it is given, using the same transform
            // that the request also carries for naming the results.
            JobRequest jobRequest = new JobRequest(projectStructurePair, ProgramUsed.QE, runCommandParams,
                (Structure s) => ExportManager.CreateQeJobInput(dirParent, s, inputTransform, qeConfig, qeExportParams),
                inputTransform
                );

            JobManager.QueueJob(jobRequest);
        }

        private void QueueCastepJob(ProjectStructurePair projectStructurePair)
        {
            // Same setup as QueueQeJob, but without QE export parameters; the CASTEP input writer
            // takes only the folder, structure, transform and config.
            CastepConfig castepConfig = Configuration.CastepConfig.Clone();
            LocalCompConfig localCompConfig = Configuration.LocalCompConfig;

            string dirParent = Path.GetDirectoryName(projectStructurePair.Structure.PathFile);

            RunCommandParams runCommandParams = new RunCommandParams(castepConfig.OmpNumThreads, castepConfig.MpiNumProcesses, castepConfig.CalculationMode == CalculationMode.Dryrun, localCompConfig.PathCastepRunTempl);

            // Compute once: used both for the exported input and by the job request.
            CentToPrimTransform inputTransform = new CentToPrimTransformerD().GetTransformData(projectStructurePair.Structure.SpaceGroup, castepConfig.AutoConvertCentToPrim);

            JobRequest jobRequest = new JobRequest(projectStructurePair, ProgramUsed.CASTEP, runCommandParams,
                (Structure s) => ExportManager.CreateCastepJobInput(dirParent, s, inputTransform, castepConfig),
                inputTransform
                );

            JobManager.QueueJob(jobRequest);
        }

        private void QueueGulpJob(ProjectStructurePair projectStructurePair)
        {
            GulpConfig gulpConfig = Configuration.GulpConfig.Clone();
            LocalCompConfig localCompConfig = Configuration.LocalCompConfig;

            string dirParent = Path.GetDirectoryName(projectStructurePair.Structure.PathFile);

            // GULP jobs never run as a dry run, and the transform is always NotApplied, so no
            // centered-to-primitive conversion and no centered-name handling happen for them.
            RunCommandParams runCommandParams = new RunCommandParams(gulpConfig.OmpNumThreads, gulpConfig.MpiNumProcesses, false, localCompConfig.PathGulpRunTempl);

            JobRequest jobRequest = new JobRequest(projectStructurePair, ProgramUsed.GULP, runCommandParams,
                (Structure s) => ExportManager.CreateGulpJobInput(dirParent, s, gulpConfig),
                CentToPrimTransform.NotApplied()
                );

            JobManager.QueueJob(jobRequest);
        }

        #endregion

        /// <summary>
        /// Turns the picked atoms into a distance, angle or torsion measurement in picking order.
        /// In any other mode it returns without adding anything.
        /// </summary>
        private void CommitMeasurement()
        {
            List<MeasurementAtom> atoms = selectionState.PickedAtoms;
            Measurement measurement;

            switch (PickingMode)
            {
                case PickingMode.MeasureDistances:
                    measurement = new BondMeasurement(atoms[0], atoms[1]);
                    break;
                case PickingMode.MeasureAngles:
                    measurement = new AngleMeasurement(atoms[0], atoms[1], atoms[2]);
                    break;
                case PickingMode.MeasureTorsions:
                    measurement = new TorsionMeasurement(atoms[0], atoms[1], atoms[2], atoms[3]);
                    break;
                default:
                    return;
            }

            measurementCollection.Add(measurement);
        }

        private void InitializeManagers()
        {
            // Both managers receive the configuration object current at this point.
            ImportManager = new ImportManager(Configuration);
            ExportManager = new ExportManager(Configuration);
        }


        /// <summary>
        /// Forwards the managers' events to this class's public events. StructureLoaded is missing
        /// here because OpenStructureFiles and OpenOutputStructureFile attach it only while they
        /// run.
        /// </summary>
        private void SetManagerEvents()
        {
            ProjectManager.NewProjectAdded += OnNewProjectAdded;
            ProjectManager.ProjectRemoved += OnProjectRemoved;
            ProjectManager.OutputStructureAdded += ProjectManager_OutputStructureAdded;
            ProjectManager.OutputStructureRemoved += ProjectManager_OutputStructureRemoved;

            ImportManager.StructurePairLoaded += ImportManager_StructurePairLoaded;
            ImportManager.ProgressStarted += OnProgressStarted;
            ImportManager.StartedProcessingFile += OnStartedProcessingFile;
            ImportManager.ProgressUpdated += OnProgressUpdated;
            ImportManager.ProgressEnded += OnProgressEnded;

            ExportManager.StartedProcessingFile += OnComparisonTableStartedProcessingFile;
            ExportManager.ProgressMade += OnComparisonTableProgressMade;
            ExportManager.ComparisonTableFinished += OnComparisonTableFinished;
            ExportManager.CastepInputStartedProcessingFile += OnCastepInputStartedProcessingFile;
            ExportManager.CastepInputProgressMade += OnCastepInputProgressMade;
            ExportManager.QeInputStartedProcessingFile += OnQeInputStartedProcessingFile;
            ExportManager.QeInputProgressMade += OnQeInputProgressMade;
            ExportManager.GulpInputStartedProcessingFile += OnGulpInputStartedProcessingFile;
            ExportManager.GulpInputProgressMade += OnGulpInputProgressMade;

            JobManager.JobQueued += OnJobQueued;
            JobManager.JobStarted += JobManager_JobStarted;
            JobManager.JobFinished += OnJobFinished;
        }

        /// <summary>
        /// The runner handlers are attached per job, and each lambda captures the record, so status
        /// and completion events from the runner arrive paired with their job record. A runner of
        /// any other type gets only the JobStarted notification.
        /// </summary>
        private void JobManager_JobStarted(JobRecord record, JobRunner runner)
        {
            OnJobStarted(record);

            if (runner is QeJobRunner qeRunner)
            {
                qeRunner.StatusUpdated += status => OnQeStatusUpdated(record, status);
                qeRunner.CalculationFinished += status => QeRunner_CalculationFinished(qeRunner, record, status);
            }
            else if (runner is CastepJobRunner castepRunner)
            {
                castepRunner.StatusUpdated += status => OnCastepStatusUpdated(record, status);
                castepRunner.CalculationFinished += status => CastepRunner_CalculationFinished(castepRunner, record, status);
            }
            else if (runner is GulpJobRunner gulpRunner)
            {
                gulpRunner.StatusUpdated += status => OnGulpStatusUpdated(record, status);
                gulpRunner.CalculationFinished += status => GulpRunner_CalculationFinished(gulpRunner, record, status);
            }
        }

        /// <summary>
        /// A missing output file is not an error: no structure is added, and the finished event
        /// still fires. Any exception while parsing, reconstructing or exporting is stored in the
        /// record's ErrorMessage instead of propagating, so QeCalculationFinished is always raised.
        /// </summary>
        private void QeRunner_CalculationFinished(QeJobRunner qeRunner, JobRecord record, QeStatusInfo status)
        {
            try
            {
                if (File.Exists(qeRunner.PathOutput))
                {
                    QeOutputParameters outputParameters = ImportManager.ImportQeOutputStructure(qeRunner.PathOutput);
                    QeStructureReconstructor reconstructor = new QeStructureReconstructor();
                    Structure structureOptimized = reconstructor.Reconstruct(record.ProjectStructurePair.Structure, outputParameters);

                    string outDir = Path.GetDirectoryName(qeRunner.PathOutput);

                    // Output naming example: PathOutput "dir/foo.out" gives "dir/foo-out.cif".
                    // When a centered-to-primitive transform was applied, the base name is first
                    // passed through GetCenteredFileName.
                    string outFileName = Path.GetFileNameWithoutExtension(qeRunner.PathOutput);
                    if (record.InputTransform.Applied)
                    {
                        outFileName = CentToPrimNamingHelper.GetCenteredFileName(outFileName);
                    }

                    string outPath = Path.Combine(outDir, outFileName + CifOutputSuffix);

                    ExportManager.ExportCif(outPath, structureOptimized);
                    // PathFile is set only after a successful export, so the project's output
                    // structure points at the CIF that was just written.
                    structureOptimized.PathFile = outPath;
                    ProjectManager.AddOutputStructure(structureOptimized, record.ProjectStructurePair.Project);
                }
            }
            catch (Exception ex)
            {
                record.JobInfo.ErrorMessage = $"Optimized structure could not be loaded: {ex.Message}";
            }

            OnQeCalculationFinished(record, status);
        }

        /// <summary>
        /// Works like the QE handler, but the presence of the output cell file gates
        /// reconstruction, both cell files feed the reconstructor, and the CIF is named after the
        /// runner's SeedName instead of the output file.
        /// </summary>
        private void CastepRunner_CalculationFinished(CastepJobRunner castepRunner, JobRecord record, CastepStatusInfo status)
        {
            try
            {
                if (File.Exists(castepRunner.PathCellOutput))
                {
                    CastepCellParameters cellParametersInput = ImportManager.ImportCastepCellParameters(castepRunner.PathCellInput);
                    CastepCellParameters cellParametersOutput = ImportManager.ImportCastepCellParameters(castepRunner.PathCellOutput);

                    CastepStructureReconstructor reconstructor = new CastepStructureReconstructor();
                    Structure structureOptimized = reconstructor.Reconstruct(record.ProjectStructurePair.Structure, cellParametersInput, cellParametersOutput);

                    string outDir = Path.GetDirectoryName(castepRunner.PathCellOutput);

                    string outFileName = castepRunner.SeedName;
                    if (record.InputTransform.Applied)
                    {
                        outFileName = CentToPrimNamingHelper.GetCenteredFileName(outFileName);
                    }

                    string outPath = Path.Combine(outDir, outFileName + CifOutputSuffix);

                    ExportManager.ExportCif(outPath, structureOptimized);
                    structureOptimized.PathFile = outPath;
                    ProjectManager.AddOutputStructure(structureOptimized, record.ProjectStructurePair.Project);
                }
            }
            catch (Exception ex)
            {
                record.JobInfo.ErrorMessage = $"Optimized structure could not be loaded: {ex.Message}";
            }

            OnCastepCalculationFinished(record, status);
        }

        /// <summary>
        /// GULP writes its own optimized CIF, so it is loaded directly with the output validation
        /// config and is not exported again. It takes the input structure's name so the output
        /// lines up with its project.
        /// </summary>
        private void GulpRunner_CalculationFinished(GulpJobRunner gulpRunner, JobRecord record, GulpStatusInfo status)
        {
            try
            {
                if (File.Exists(gulpRunner.PathCifOptimized))
                {
                    Structure structureOptimized = ImportManager.LoadStructure(gulpRunner.PathCifOptimized, Configuration.StrucValidationConfigOutput, Configuration.BondsConfig);

                    structureOptimized.Name = record.ProjectStructurePair.Structure.Name;

                    ProjectManager.AddOutputStructure(structureOptimized, record.ProjectStructurePair.Project);
                }
            }
            catch (Exception ex)
            {
                record.JobInfo.ErrorMessage = $"Optimized structure could not be loaded: {ex.Message}";
            }

            OnGulpCalculationFinished(record, status);
        }

        private void ImportManager_InputStructureLoadSucceeded(Structure structure)
        {
            ProjectManager.CreateProject(structure);
        }

        private void ImportManager_OutputStructureLoadSucceeded(Structure structure, Project project)
        {
            ProjectManager.AddOutputStructure(structure, project);
        }

        private void ImportManager_StructurePairLoaded(Structure structureInput, Structure structureOutput)
        {
            ProjectManager.CreateProject(structureInput, structureOutput);
        }

        /// <summary>
        /// Output-model measurements refer to atoms of the previous output, so they are dropped for
        /// the focused project before the UI is told about the new output.
        /// </summary>
        private void ProjectManager_OutputStructureAdded(Project project)
        {
            if (project == FocusedProject)
            {
                measurementCollection.RemoveForModel(StructureModel.Output);
            }

            OnOutputStructureAdded(project);
        }

        private void ProjectManager_OutputStructureRemoved(Project project)
        {
            if (project == FocusedProject)
            {
                measurementCollection.RemoveForModel(StructureModel.Output);
            }

            OnOutputStructureRemoved(project);
        }

        /// <summary>
        /// Each public event is raised by a matching private On method. The ?.Invoke there does
        /// nothing when no handler is attached.
        /// </summary>
        public event Action<Project> NewProjectAdded;
        public event Action<Project> ProjectRemoved;
        public event Action<Project> OutputStructureAdded;
        public event Action<Project> OutputStructureRemoved;
        public event Action AllProjectsRemoved;
        public event Action<Atom, StructureModel> AtomPicked;
        public event Action<PickingMode> PickingModeChanged;
        public event Action<JobRecord> JobQueued;
        public event Action<JobRecord> JobStarted;
        public event Action<JobRecord> JobFinished;
        public event Action<JobRecord, QeStatusInfo> QeStatusUpdated;
        public event Action<JobRecord, QeStatusInfo> QeCalculationFinished;
        public event Action<JobRecord, CastepStatusInfo> CastepStatusUpdated;
        public event Action<JobRecord, CastepStatusInfo> CastepCalculationFinished;
        public event Action<JobRecord, GulpStatusInfo> GulpStatusUpdated;
        public event Action<JobRecord, GulpStatusInfo> GulpCalculationFinished;
        public event Action<FileProcessingEventArgs> ComparisonTableStartedProcessingFile;
        public event Action<ProgressMadeEventArgs> ComparisonTableProgressMade;
        public event Action<ComparisonTableFinishedEventArgs> ComparisonTableFinished;
        public event Action<FileProcessingEventArgs> CastepConversionStartedProcessingFile;
        public event Action<ProgressMadeEventArgs> CastepConversionProgressMade;
        public event Action<FileProcessingEventArgs> QeConversionStartedProcessingFile;
        public event Action<ProgressMadeEventArgs> QeConversionProgressMade;
        public event Action<FileProcessingEventArgs> CastepInputStartedProcessingFile;
        public event Action<ProgressMadeEventArgs> CastepInputProgressMade;
        public event Action<FileProcessingEventArgs> QeInputStartedProcessingFile;
        public event Action<ProgressMadeEventArgs> QeInputProgressMade;
        public event Action<FileProcessingEventArgs> GulpInputStartedProcessingFile;
        public event Action<ProgressMadeEventArgs> GulpInputProgressMade;
        public event Action<ProgressStartedEventArgs> ProgressStarted;
        public event Action<FileProcessingEventArgs> StartedProcessingFile;
        public event Action<ProgressMadeEventArgs> ProgressUpdated;
        public event Action<ImportProgressEndedEventArgs> ProgressEnded;

        /// <summary>
        /// Attached to ProjectManager.NewProjectAdded in SetManagerEvents, so every project created
        /// by the load handlers passes through here.
        /// </summary>
        private void OnNewProjectAdded(Project project)
        {
            NewProjectAdded?.Invoke(project);
        }

        private void OnProjectRemoved(Project project)
        {
            ProjectRemoved?.Invoke(project);
        }

        private void OnOutputStructureAdded(Project project)
        {
            OutputStructureAdded?.Invoke(project);
        }

        private void OnOutputStructureRemoved(Project project)
        {
            OutputStructureRemoved?.Invoke(project);
        }

        private void OnAllProjectsRemoved()
        {
            AllProjectsRemoved?.Invoke();
        }

        private void OnAtomPicked(Atom atom, StructureModel structureModel)
        {
            AtomPicked?.Invoke(atom, structureModel);
        }

        private void OnPickingModeChanged(PickingMode mode)
        {
            PickingModeChanged?.Invoke(mode);
        }

        /// <summary>
        /// Called both for JobManager.JobQueued and from InjectJobQueued, so subscribers cannot
        /// tell the two sources apart.
        /// </summary>
        private void OnJobQueued(JobRecord record)
        {
            JobQueued?.Invoke(record);
        }

        /// <summary>
        /// Reached from JobManager_JobStarted before the runner handlers are attached, and from
        /// InjectJobStarted.
        /// </summary>
        private void OnJobStarted(JobRecord record)
        {
            JobStarted?.Invoke(record);
        }

        private void OnQeStatusUpdated(JobRecord record, QeStatusInfo status)
        {
            QeStatusUpdated?.Invoke(record, status);
        }

        /// <summary>
        /// Raised only after the QE completion handler has tried to add the optimized structure, so
        /// ErrorMessage on the record is already final when subscribers run.
        /// </summary>
        private void OnQeCalculationFinished(JobRecord record, QeStatusInfo status)
        {
            QeCalculationFinished?.Invoke(record, status);
        }

        private void OnCastepStatusUpdated(JobRecord record, CastepStatusInfo status)
        {
            CastepStatusUpdated?.Invoke(record, status);
        }

        private void OnCastepCalculationFinished(JobRecord record, CastepStatusInfo status)
        {
            CastepCalculationFinished?.Invoke(record, status);
        }

        private void OnGulpStatusUpdated(JobRecord record, GulpStatusInfo status)
        {
            GulpStatusUpdated?.Invoke(record, status);
        }

        private void OnGulpCalculationFinished(JobRecord record, GulpStatusInfo status)
        {
            GulpCalculationFinished?.Invoke(record, status);
        }

        /// <summary>
        /// Subscribed directly to JobManager.JobFinished, separately from the program-specific
        /// CalculationFinished events raised by the runners.
        /// </summary>
        private void OnJobFinished(JobRecord record)
        {
            JobFinished?.Invoke(record);
        }

        private void OnComparisonTableStartedProcessingFile(FileProcessingEventArgs e)
        {
            ComparisonTableStartedProcessingFile?.Invoke(e);
        }

        private void OnComparisonTableProgressMade(ProgressMadeEventArgs e)
        {
            ComparisonTableProgressMade?.Invoke(e);
        }

        private void OnComparisonTableFinished(ComparisonTableFinishedEventArgs e)
        {
            ComparisonTableFinished?.Invoke(e);
        }

        /// <summary>
        /// Raised from ConvertCastepOutputToCifMulti itself and not from ExportManager, unlike the
        /// input-export progress events below.
        /// </summary>
        private void OnCastepConversionStartedProcessingFile(FileProcessingEventArgs e)
        {
            CastepConversionStartedProcessingFile?.Invoke(e);
        }

        private void OnCastepConversionProgressMade(ProgressMadeEventArgs e)
        {
            CastepConversionProgressMade?.Invoke(e);
        }

        private void OnQeConversionStartedProcessingFile(FileProcessingEventArgs e)
        {
            QeConversionStartedProcessingFile?.Invoke(e);
        }

        private void OnQeConversionProgressMade(ProgressMadeEventArgs e)
        {
            QeConversionProgressMade?.Invoke(e);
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

        /// <summary>
        /// The four generic progress events come only from ImportManager and cover multi-file
        /// structure loading.
        /// </summary>
        private void OnProgressStarted(ProgressStartedEventArgs e)
        {
            ProgressStarted?.Invoke(e);
        }

        private void OnStartedProcessingFile(FileProcessingEventArgs e)
        {
            StartedProcessingFile?.Invoke(e);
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
