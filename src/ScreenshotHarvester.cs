/*
 * Drives the main window and its dialogs through MainForm and AppManager and writes a PNG of each
 * menu entry, dialog, panel, report section and 3D render into the output directory. RunAsync runs
 * a fixed sequence of phases whose order matters. Menus that need no structure come first. A
 * fixture structure is then loaded and kept for the entries that need input, and an optimized
 * structure is attached for those that need output. RemoveAllProjects clears the session between
 * the later phases, and job states are injected with fixed step counts and times instead of being
 * run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using checkCIF_DFT.Forms.Setup.UserControls;

namespace checkCIF_DFT
{
    /// <summary>
    /// Drives the windows, dialogs and menus of checkCIF/DFT and saves a screenshot of each,
    /// so that the manual can embed real application output.
    /// </summary>
    internal sealed class ScreenshotHarvester
    {
        /// <summary>
        /// Pause in milliseconds that SettleAsync waits after a UI change so pending repaints
        /// happen before a capture; callers that have just opened a form await it twice, 500 ms in
        /// all.
        /// </summary>
        private const int SettleMilliseconds = 250;
        /// <summary>
        /// Constants ending in Logical are pixel amounts at 96 DPI and are multiplied by dpiScale
        /// where used; at 144 DPI this padding of 4 becomes 6 pixels on each side of a captured
        /// region.
        /// </summary>
        private const int MenuPaddingLogical = 4;
        /// <summary>
        /// The cursor tip is placed this far right of an entry's text and, with the next constant,
        /// this far below the entry's top, so the arrow sits just after the label; see
        /// GetCursorTipScreen.
        /// </summary>
        private const int CursorGapAfterTextLogical = 12;
        private const int CursorTopOffsetLogical = 12;
        /// <summary>
        /// Extra room around a viewport context menu in GetContextMenuRegion: the margin widens the
        /// frame left and right, and the headroom extends it upward only.
        /// </summary>
        private const int ViewportContextMarginLogical = 40;
        private const int ViewportContextHeadroomLogical = 110;
        /// <summary>
        /// Left inset of item text inside a dropped-down combo box list, used to place the measured
        /// text rectangle that positions the cursor in CaptureDropDownsAndCloseAsync.
        /// </summary>
        private const int ListItemTextIndentLogical = 2;
        /// <summary>
        /// Radius passed together with the first input atom when CaptureRadiusRestrictionAsync
        /// switches on the radius-restricted display mode.
        /// </summary>
        private const float RestrictionRadius = 3.0f;
        /// <summary>
        /// Number of SettleAsync rounds spent looking for a message box; at 250 ms each the search
        /// gives up after about two seconds.
        /// </summary>
        private const int MessageBoxFindAttempts = 8;
        /// <summary>
        /// Optional fixture holding named views; when it is absent, views stays null and both
        /// render batches return without capturing anything.
        /// </summary>
        private const string ViewsFixture = "views.txt";
        /// <summary>
        /// Minimum margin before DPI scaling, passed to ContentCrop.FindBounds when a render is
        /// cropped.
        /// </summary>
        private const int RenderMarginLogical = 12;
        /// <summary>
        /// Resolved against the application base directory in the constructor, not against the
        /// fixtures directory.
        /// </summary>
        private const string CursorImageRelativePath = @"Assets/cursor.png";

        // fixtures come from the shipped general and tutorial folders
        private const string GeneralFixturesFolder = "general";
        private const string TutorialFixturesFolder = "tutorials";
        /// <summary>
        /// Relative to a tutorial folder; CaptureTutorialReportsAsync joins the tutorial, this
        /// folder, a program folder and the output file name.
        /// </summary>
        private const string ResultsFolder = "results";
        /// <summary>
        /// Loaded first and kept in the session for the entries, dialogs and renders that need an
        /// input structure; it is also the structure of the single-job process shots and of the
        /// first structure validation tutorial.
        /// </summary>
        private const string ProjectsPanelFixture = "DMSO.cif";
        /// <summary>
        /// Attached as the optimized structure of the focused project by
        /// CaptureProjectsPanelWithOutputAsync, which the output-dependent entries and the
        /// comparison rely on.
        /// </summary>
        private const string OptimizedStructureFixture = "DMSO-out.cif";
        private const string SaltCocrystalFixture = "NUGQOW.cif";
        private const string CocrystalModelFixture = "NUGQOW_cocrystal.cif";
        private const string SaltModelFixture = "NUGQOW_salt.cif";
        private const string StructureValidationFixture = "hk2389.cif";
        /// <summary>
        /// Folder names under the tutorials fixture folder, passed to TutorialFixturePath.
        /// </summary>
        private const string SaltCocrystalTutorial = "salt_cocrystal_differentiation";
        private const string StructurePredictionTutorial = "structure_prediction_ranking";
        private const string StructureValidationITutorial = "structure_validation_I";
        private const string StructureValidationIITutorial = "structure_validation_II";
        /// <summary>
        /// Zero-based index into the loaded projects, so the comparison node of the second
        /// prediction model is the one selected in the multiple comparison shot.
        /// </summary>
        private const int MultipleComparisonSelectedProject = 1;

        // results/<program>/<structure>-out.cif are per-program QE, CASTEP and GULP results,
        // listed in order
        private static readonly string[] ResultProgramFolders = { "QE", "CASTEP", "GULP" };
        /// <summary>
        /// Parallel to ResultProgramFolders: index i of both arrays names the same program, once as
        /// the results folder and once as the image name suffix, so both must keep the same length
        /// and order.
        /// </summary>
        private static readonly string[] ResultProgramSlugs = { "qe", "castep", "gulp" };

        // the core count shown by the parallelism control in its screenshots
        private const int DocumentedCpuCores = 4;

        // fixed progress counts for the injected jobs, GULP jobs counting more steps; the
        // times are fixed too, so no screenshot depends on the clock
        private const int InjectedStepsToDo = 100;
        /// <summary>
        /// Read only through GetInjectedStepsToDo for ProgramUsed.GULP; the done count stays
        /// InjectedStepsDone, so a finished job of that program shows 27 of 1000 steps instead of
        /// 27 of 100.
        /// </summary>
        private const int InjectedGulpStepsToDo = 1000;
        /// <summary>
        /// Progress set just before a job is injected as finished.
        /// </summary>
        private const int InjectedStepsDone = 27;
        private static readonly DateTime InjectedJobStartTime = new DateTime(2026, 1, 1, 9, 0, 0);
        private static readonly DateTime InjectedJobEndTime = new DateTime(2026, 1, 1, 9, 27, 0);

        // the models of the structure prediction tutorial
        private static readonly string[] StructurePredictionFixtures =
        {
            "XXII_001.cif", "XXII_002.cif", "XXII_003.cif", "XXII_004.cif", "XXII_005.cif"
        };

        // the structures loaded for the run collection dialogs
        private static readonly string[] CollectionFixtures =
        {
            "DMSO.cif", "NUGQOW.cif", "NUGQOW_cocrystal.cif", "NUGQOW_salt.cif"
        };

        // the report sections captured one by one from the structure comparison report
        private static readonly string[] ComparisonSectionHeadings =
        {
            "Cartesian Displacement Analysis",
            "Cell Volumes Analysis",
            "Bond Lengths Analysis",
            "Bond Angles Analysis",
            "Torsion Angles Analysis",
        };

        /// <summary>
        /// Parallel to ComparisonSectionHeadings: the i-th slug names the image of the i-th
        /// heading's section, so both arrays must keep the same order.
        /// </summary>
        private static readonly string[] ComparisonSectionSlugs =
        {
            "cartesian-displacement-analysis",
            "cell-volumes-analysis",
            "bond-lengths-analysis",
            "bond-angles-analysis",
            "torsion-angles-analysis",
        };

        // File menu items available before any structure is loaded
        private static readonly FileMenuItem[] FileMenuShotsPreLoad =
        {
            FileMenuItem.OpenCif, FileMenuItem.OpenCifAddOpt, FileMenuItem.Exit,
        };

        // File menu items that need an opened structure
        private static readonly FileMenuItem[] FileMenuShotsPostLoad =
        {
            FileMenuItem.AddOpt, FileMenuItem.SaveAs,
        };

        // dialog entries available before any structure is loaded
        private static readonly MenuEntry[] MenuEntriesPreLoad =
        {
            MenuEntry.SetupCheckCifDft, MenuEntry.SetupSupercomp,
            MenuEntry.SetupLocal, MenuEntry.ViewDispOptions,
        };

        // dialog entries that need an open project but no calculated output
        private static readonly MenuEntry[] MenuEntriesAfterInput =
        {
            MenuEntry.EditStruc, MenuEntry.UtilCompTable,
        };

        // dialog entries that need analysed output data
        private static readonly MenuEntry[] MenuEntriesAfterOutput =
        {
            MenuEntry.UtilAlerts,
        };

        // sub-menu entries that need an opened input structure
        private static readonly SubMenuEntry[] SubMenuEntriesAfterInput =
        {
            SubMenuEntry.ViewAtomsVicinShow,
            SubMenuEntry.RunRunCalcCurr, SubMenuEntry.RunRunCalcColl,
            SubMenuEntry.RunRunCalcVerifCurr, SubMenuEntry.RunRunCalcVerifColl,
            SubMenuEntry.UtilGenQeInputCurr, SubMenuEntry.UtilGenQeInputColl,
            SubMenuEntry.UtilGenCastepInputCurr, SubMenuEntry.UtilGenCastepInputColl,
            SubMenuEntry.UtilGenGulpInputCurr, SubMenuEntry.UtilGenGulpInputColl,
            SubMenuEntry.SetupCaltorsQe, SubMenuEntry.SetupCaltorsCastep,
            SubMenuEntry.SetupCaltorsGulp,
            SubMenuEntry.UtilCompareStrucFiles,
        };

        // sub-menu entries that need an analysed output structure
        private static readonly SubMenuEntry[] SubMenuEntriesAfterOutput =
        {
            SubMenuEntry.UtilCompareStrucCurr,
        };

        // context menu entries available over an input structure
        private static readonly ContextMenuShot[] ContextMenuShotsBeforeOutput =
        {
            ContextMenuShot.ProjectAddOptimized, ContextMenuShot.ProjectRemoveProject,
            ContextMenuShot.StructureEditStructure, ContextMenuShot.ViewportDisplayOptions,
        };

        // context menu entries that need a computation job held by the project
        private static readonly ContextMenuShot[] ContextMenuShotsWithJob =
        {
            ContextMenuShot.ProjectStopProcess,
        };

        // sub-menu entries that need a computation job held by the project
        private static readonly SubMenuEntry[] SubMenuEntriesWithJob =
        {
            SubMenuEntry.RunStopProcCurr, SubMenuEntry.RunStopProcAll,
        };

        /// <summary>
        /// Vicinity toolbar drop-down items captured while the regular display mode is active.
        /// </summary>
        private static readonly VicinityToolItem[] VicinityToolShots =
        {
            VicinityToolItem.ShowAtomsVicin,
        };

        /// <summary>
        /// Captured only inside CaptureRadiusRestrictionAsync, while the restriction around the
        /// first atom is on.
        /// </summary>
        private static readonly SubMenuEntry[] SubMenuEntriesRadiusRestricted =
        {
            SubMenuEntry.ViewAtomsVicinRadRest,
        };

        /// <summary>
        /// Toolbar counterpart of the radius-restricted sub-menu entry, captured in the same
        /// restricted state.
        /// </summary>
        private static readonly VicinityToolItem[] VicinityToolShotsRadiusRestricted =
        {
            VicinityToolItem.RadRestEnab,
        };

        // areas of the QE setup dialog; the parallelism shots set their counts first, the
        // tutorial one with a second MPI process
        private static readonly ControlShot[] QeSettingsControlShots =
        {
            new ControlShot("control_template-currently-used",
                null, new[] { "groupBoxTemplate" }),
            new ControlShot("control_parallelism",
                null, new[] { "parallelismControl1" })
            {
                // SetParallelism takes the thread count before the process count, so (1, 1) means
                // one thread and one process, shown with DocumentedCpuCores as the detected core
                // count.
                Prepare = f => SetParallelism(f, 1, 1)
            },
            new ControlShot("control_detected-cpu-cores",
                null, new[] { "parallelismControl1/labelDetectedCores" })
            {
                // The detected-cores label is framed alone but with the same counts as the full
                // control shot, so both images agree.
                Prepare = f => SetParallelism(f, 1, 1)
            },
            new ControlShot("control_parallelism_tutorial",
                null, new[] { "parallelismControl1" })
            {
                // (1, 2) means one thread and two processes for the tutorial's image.
                Prepare = f => SetParallelism(f, 1, 2)
            },
            new ControlShot("control_perform-dryrun",
                null, new[] { "dftAdditControl1/checkBoxDryrun" }),
        };

        // areas of the CheckCIF/DFT setup form shown by the manual's labeled-area screenshots
        private static readonly ControlShot[] CheckCifDftSetupControlShots =
        {
            new ControlShot("control_setup-checkcif-dft_thermal-expansion_coefficients",
                "tabPageThermalExpansion", new[] { "groupBoxExpansionCoefficient" }),
            new ControlShot("control_setup-checkcif-dft_thermal-expansion_temperature",
                "tabPageThermalExpansion", new[] { "groupBoxTemperature" }),
            new ControlShot("control_setup-checkcif-dft_import-filter_label-filter",
                "tabPageImportFilter", new[] { "groupBoxLabelFilter" }),
            new ControlShot("control_setup-checkcif-dft_import-filter_symmetry-filter",
                "tabPageImportFilter", new[] { "groupBoxPositionFilter" }),
            new ControlShot("control_setup-checkcif-dft_molecular-topology_bonds",
                "tabPageMolecularTopology", new[] { "groupBoxCovalentRadii", "groupBoxBondDetection" }),
        };

        // combo box shown expanded with its item list open, reproducing what the dialog
        // looks like while choosing the default program
        private static readonly DropDownShot[] CheckCifDftSetupDropDownShots =
        {
            new DropDownShot("control_setup-checkcif-dft_calculation_default-program_qe",
                "tabPageCalculation", "groupBoxDefaultProgram", "comboBoxDefaultProgram", "Quantum ESPRESSO"),
            new DropDownShot("control_setup-checkcif-dft_calculation_default-program_castep",
                "tabPageCalculation", "groupBoxDefaultProgram", "comboBoxDefaultProgram", "CASTEP"),
            new DropDownShot("control_setup-checkcif-dft_calculation_default-program_gulp",
                "tabPageCalculation", "groupBoxDefaultProgram", "comboBoxDefaultProgram", "GULP"),
        };

        /// <summary>
        /// Each ControlShot gives the output image name, the tab page to select (null keeps the
        /// current tab) and one or more slash-separated control paths resolved by FindControl.
        /// </summary>
        private static readonly ControlShot[] LocalCompSettingsControlShots =
        {
            new ControlShot("control_local-computer-settings_qe-settings_template-currently-used",
                "tabPageQe", new[] { "groupBoxTemplateQe" }),
        };

        /// <summary>
        /// These paths run through the scProgramSetupControlQe user control, so the group box and
        /// check box names only need to be unique inside it.
        /// </summary>
        private static readonly ControlShot[] SuperCompSetupControlShots =
        {
            new ControlShot("control_setup-super-computer_quantum-espresso_template-currently-used",
                "tabPageQe", new[] { "scProgramSetupControlQe/groupBoxTemplate" }),
            new ControlShot("control_setup-super-computer_add-setup-to-input-files",
                "tabPageQe", new[] { "scProgramSetupControlQe/checkBoxAddSetup" }),
        };

        /// <summary>
        /// The structure-visibility shot unions two check boxes into one framed region; all the
        /// others frame a single group box.
        /// </summary>
        private static readonly ControlShot[] DisplayOptionsControlShots =
        {
            new ControlShot("control_display-options_general_label-mode",
                "tabPageGeneral", new[] { "groupBox1" }),
            new ControlShot("control_display-options_general_style",
                "tabPageGeneral", new[] { "groupBox2" }),
            new ControlShot("control_display-options_general_coloring-mode",
                "tabPageGeneral", new[] { "groupBox3" }),
            new ControlShot("control_display-options_general_atom-size",
                "tabPageGeneral", new[] { "groupBox4" }),
            new ControlShot("control_display-options_general_bond-cylinder-radius",
                "tabPageGeneral", new[] { "groupBox5" }),
            new ControlShot("control_display-options_general_crystal",
                "tabPageGeneral", new[] { "groupBoxCrystal" }),
            new ControlShot("control_display-options_general_structure-visibility",
                "tabPageGeneral", new[] { "checkBoxInputStructureVisible", "checkBoxOutputStructureVisible" }),
            new ControlShot("control_display-options_lattice_lattice-size",
                "tabPageLattice", new[] { "groupBoxLatticeSize" }),
        };

        /// <summary>
        /// Captured from the export form after its whole-window shot, with no tab page to select.
        /// </summary>
        private static readonly ControlShot[] QeExportControlShots =
        {
            new ControlShot("control_generate-qe-input_copy-pseudopotentials",
                null, new[] { "checkBoxCopyPseudo" }),
        };

        /// <summary>
        /// Remove entries of the Projects panel drop-down, each captured with the drop-down
        /// reopened.
        /// </summary>
        private static readonly ProjectsToolItem[] ProjectsToolShots =
        {
            ProjectsToolItem.RemoveCurr, ProjectsToolItem.RemoveAll,
        };

        private readonly MainForm mainForm;
        private readonly AppManager appManager;
        private readonly ScreenRegionCapturer screenRegionCapturer;
        private readonly CursorPainter cursorPainter;
        private readonly string outputDirectory;
        private readonly string fixturesDirectory;
        /// <summary>
        /// Ratio of the main form's horizontal DPI to 96, applied to every Logical constant; 120
        /// DPI gives 1.25.
        /// </summary>
        private readonly float dpiScale;
        /// <summary>
        /// Filled by RunAsync from views.txt, or null when that file is missing, which turns the
        /// render shots off.
        /// </summary>
        private Dictionary<string, ViewSpec> views;

        /// <summary>
        /// Stores the collaborators and resolves the DPI scale once; the views are loaded later, by
        /// RunAsync.
        /// </summary>
        internal ScreenshotHarvester(MainForm mainForm, AppManager appManager,
            string outputDirectory, string fixturesDirectory)
        {
            this.mainForm = mainForm;
            this.appManager = appManager;
            this.outputDirectory = outputDirectory;
            this.fixturesDirectory = fixturesDirectory;

            screenRegionCapturer = new ScreenRegionCapturer();
            // The cursor image is read relative to the executable's folder; its opaque bounds give
            // the room left for the drawn arrow in every cursor shot.
            cursorPainter = new CursorPainter(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, CursorImageRelativePath));
            // A temporary Graphics of the main form supplies its DPI and is disposed at once.
            using (Graphics graphics = mainForm.CreateGraphics())
            {
                dpiScale = graphics.DpiX / 96f;
            }
        }

        /// <summary>
        /// Captures all screenshots: the setup dialogs and menus before any structure is loaded,
        /// then the entries, dialogs and renders over an input and an optimized structure, the
        /// process states, and the tutorial chapters' panels, dialogs and reports.
        /// </summary>
        internal async Task RunAsync()
        {
            // Creates the output folder if it does not exist; Save writes every image into it.
            Directory.CreateDirectory(outputDirectory);

            string viewsPath = Path.Combine(fixturesDirectory, ViewsFixture);
            views = File.Exists(viewsPath) ? ViewFixture.Load(viewsPath) : null;

            // This first phase runs on an empty session: the File items, dialog entries, setup
            // dialogs and dialog controls that need no structure.
            await CaptureFileMenuItemsAsync(FileMenuShotsPreLoad);
            await CaptureMenuEntriesAsync(MenuEntriesPreLoad);
            await CaptureSetupDialogsAsync();
            await CaptureDialogControlsAsync();
            // Loads the DMSO fixture, which stays as the focused project through the following
            // input-dependent phases.
            await CaptureProjectsPanelAsync(GeneralFixturePath(ProjectsPanelFixture), "panel_projects");

            // File and the menu entries enabled with a structure opened
            await CaptureFileMenuItemsAsync(FileMenuShotsPostLoad);
            await CaptureMenuEntriesAsync(MenuEntriesAfterInput);
            await CaptureSubMenuEntriesAsync(SubMenuEntriesAfterInput);
            await CaptureRunMenuAsync();
            await CaptureProjectsToolItemsAsync(ProjectsToolShots);
            await CaptureVicinityToolItemsAsync(VicinityToolShots);
            // Needs the loaded structure's first atom; the display mode is back to regular before
            // the call returns.
            await CaptureRadiusRestrictionAsync();
            await CaptureContextMenusAsync(ContextMenuShotsBeforeOutput);
            await CaptureStructureDialogsAsync();

            // Input renders run before any optimized structure is attached to the project.
            await CaptureInputRendersAsync();

            // Attaches the optimized structure; the output-dependent entries, the comparison and
            // the analysis renders below rely on it.
            await CaptureProjectsPanelWithOutputAsync();

            await CaptureMenuEntriesAsync(MenuEntriesAfterOutput);
            await CaptureSubMenuEntriesAsync(SubMenuEntriesAfterOutput);

            // Runs the comparison report, its section shots, the comparison node, the alert report
            // and the analysis renders.
            await CaptureComparisonAsync();

            // the process states, job state dialogs and confirmations over DMSO, per program
            await CaptureSingleJobProcessesAsync();

            // Clears the DMSO project left by the single-job phase so the collection dialogs list
            // only their own fixtures.
            appManager.RemoveAllProjects();

            // the run collection dialogs, then the salt/cocrystal tutorial's panel and
            // structure editing dialogs
            await CaptureRunCollectionDialogsAsync();
            await CaptureProjectsPanelAsync(TutorialFixturePath(SaltCocrystalTutorial, SaltCocrystalFixture),
                "panel_projects_nugqow");
            // O2 and N1 are the atom labels picked in the add hydrogen dialog on the loaded NUGQOW
            // structure.
            await CaptureStructureEditingDialogsAsync("O2", "N1", "nugqow");
            // Replaces the session with the two models, so the run collection dialog lists exactly
            // them.
            await LoadSaltCocrystalModelsAsync();
            await CaptureAndCloseAsync(mainForm.OpenRunCollectionForm(), "dialog_choose-structures_nugqow", true);

            // injected processes over the salt and cocrystal models
            await CaptureInjectedProcessesAsync(ProgramUsed.QE, "qe", "panel_projects_job-state_nugqow");
            // Reloads the models so the second program's jobs start on projects without the first
            // program's finished jobs.
            await LoadSaltCocrystalModelsAsync();
            // Passes null, so no job state panel shot is taken for this program.
            await CaptureInjectedProcessesAsync(ProgramUsed.CASTEP, "castep", null);

            // the structure validation tutorials' comparison and alert reports per program
            await CaptureTutorialReportsAsync(StructureValidationITutorial, ProjectsPanelFixture, "dmso");

            // CaptureTutorialReportsAsync leaves its last project loaded; this clears it before
            // the second tutorial's panel.
            appManager.RemoveAllProjects();
            await CaptureProjectsPanelAsync(TutorialFixturePath(StructureValidationIITutorial, StructureValidationFixture),
                "panel_projects_hk2389");
            await CaptureTutorialReportsAsync(StructureValidationIITutorial, StructureValidationFixture, "hk2389");

            appManager.RemoveAllProjects();
            // Loads every prediction model but the last; CaptureProjectsPanelAsync loads the last
            // one, so the panel shot is taken right after it is added.
            for (int i = 0; i < StructurePredictionFixtures.Length - 1; i++)
            {
                await LoadStructuresAsync(TutorialFixturePath(StructurePredictionTutorial,
                    StructurePredictionFixtures[i]));
            }

            // the panel with the last model added, then the run collection dialog before and
            // after selecting all models
            await CaptureProjectsPanelAsync(TutorialFixturePath(StructurePredictionTutorial,
                StructurePredictionFixtures[StructurePredictionFixtures.Length - 1]), "panel_projects_xxii");
            // One dialog instance is captured twice, left open between the shots, and closed by
            // the second call.
            ChooseFromStructuresForm xxiiRunForm = mainForm.OpenRunCollectionForm();
            await CaptureAndCloseAsync(xxiiRunForm, "dialog_choose-structures_xxii", false);
            xxiiRunForm.SelectAllStructures();
            await CaptureAndCloseAsync(xxiiRunForm, "dialog_choose-structures_xxii_selected", true);

            // a running job on the first model for the job state node and the stop-process entries
            Project xxiiModel = appManager.GetProjects()[0];
            // A queued and started job at 0 of 100 steps on the first model creates the job state
            // node and the running state that the stop-process entries need.
            JobRecord xxiiQueued = appManager.InjectJobQueued(
                new ProjectStructurePair(xxiiModel, xxiiModel.StructureInput), ProgramUsed.QE, InjectedJobStartTime);
            appManager.InjectJobStarted(xxiiQueued, InjectedJobStartTime);
            appManager.InjectJobProgress(xxiiQueued, 0, InjectedStepsToDo);
            await CaptureProjectsPanelWithNodeAsync(mainForm.SelectJobStateNode(xxiiModel), "panel_projects_job-state_xxii");
            await CaptureContextMenusAsync(ContextMenuShotsWithJob);
            await CaptureSubMenuEntriesAsync(SubMenuEntriesWithJob);
            // Clears the models and their running job; CaptureMultipleComparisonAsync then loads
            // all five models again from the general fixtures.
            appManager.RemoveAllProjects();

            // the comparison table over the five calculated models, selected as a collection
            await CaptureMultipleComparisonAsync();
        }

        /// <summary>
        /// Captures each File menu item highlighted in the open menu, framing the menu together
        /// with the drawn arrow; the menu closes only after the last item.
        /// </summary>
        private async Task CaptureFileMenuItemsAsync(FileMenuItem[] items)
        {
            // shown once for the whole batch
            mainForm.ShowFileMenu();
            await SettleAsync();

            for (int i = 0; i < items.Length; i++)
            {
                FileMenuItem item = items[i];

                // The item is highlighted by code while SettleAsync keeps the real pointer parked
                // in the screen corner.
                mainForm.HighlightFileItem(item);
                await SettleAsync();

                // The whole menu is the content; the item's bounds set the tip's vertical position
                // and its text bounds set the horizontal one.
                CaptureRegionWithCursor(mainForm.GetFileMenuScreenBounds(), mainForm.GetFileItemScreenBounds(item),
                    mainForm.GetFileItemTextScreenBounds(item), GetOutputName(item));
            }

            mainForm.CloseMenus();
        }

        // each menu entry highlighted in its opened menu
        private async Task CaptureMenuEntriesAsync(MenuEntry[] entries)
        {
            for (int i = 0; i < entries.Length; i++)
            {
                MenuEntry entry = entries[i];

                // reopened per shot
                mainForm.ShowMenuEntry(entry);
                mainForm.HighlightMenuEntry(entry);
                await SettleAsync();

                // The frame is the entry's menu united with the arrow's rectangle, padded and
                // clipped to the screen by CaptureRegionWithCursor.
                CaptureRegionWithCursor(mainForm.GetMenuEntryMenuScreenBounds(entry),
                    mainForm.GetMenuEntryScreenBounds(entry), mainForm.GetMenuEntryTextScreenBounds(entry),
                    GetMenuEntryOutputName(entry));

                mainForm.CloseMenuEntry(entry);
            }
        }

        // each sub-menu entry highlighted in its opened cascade
        private async Task CaptureSubMenuEntriesAsync(SubMenuEntry[] entries)
        {
            for (int i = 0; i < entries.Length; i++)
            {
                SubMenuEntry entry = entries[i];

                // The cascade is opened for each entry and closed after its shot, like the
                // top-level entries.
                mainForm.ShowSubMenuEntry(entry);
                mainForm.HighlightSubMenuEntry(entry);
                await SettleAsync();

                CaptureRegionWithCursor(mainForm.GetSubMenuEntryMenuScreenBounds(entry),
                    mainForm.GetSubMenuEntryScreenBounds(entry), mainForm.GetSubMenuEntryTextScreenBounds(entry),
                    GetSubMenuEntryOutputName(entry));

                mainForm.CloseSubMenuEntry(entry);
            }
        }

        /// <summary>
        /// Each Projects panel drop-down item is shown highlighted, with the drop-down reopened for
        /// each shot and framed by GetProjectsToolRegion.
        /// </summary>
        private async Task CaptureProjectsToolItemsAsync(ProjectsToolItem[] items)
        {
            for (int i = 0; i < items.Length; i++)
            {
                ProjectsToolItem item = items[i];

                mainForm.ShowProjectsToolDropDown();
                mainForm.HighlightProjectsToolItem(item);
                await SettleAsync();

                Rectangle itemScreen = mainForm.GetProjectsToolItemScreenBounds(item);
                Rectangle textScreen = mainForm.GetProjectsToolItemTextScreenBounds(item);

                Point tipScreen = GetCursorTipScreen(itemScreen, textScreen);
                CaptureAndDrawCursor(GetProjectsToolRegion(tipScreen), tipScreen, GetProjectsToolOutputName(item));

                mainForm.CloseProjectsToolDropDown();
            }
        }

        // the panel down to the drop down, plus room for the cursor, clipped to the panel
        private Rectangle GetProjectsToolRegion(Point tipScreen)
        {
            Rectangle panel = mainForm.GetProjectsPanelScreenBounds();
            Rectangle dropDown = mainForm.GetProjectsToolDropDownScreenBounds();
            int padding = (int)(MenuPaddingLogical * dpiScale);

            // Runs from the panel's top-left corner to its right edge and the drop-down's bottom
            // plus padding; at scale 1, a panel (0,0)-(300,600) and a drop-down bottom of 150 give
            // (0,0)-(300,154).
            Rectangle region = Rectangle.FromLTRB(panel.Left, panel.Top, panel.Right, dropDown.Bottom + padding);

            // The arrow's rectangle is added and the result is then clipped to the panel, so an
            // arrow reaching past the panel is cut at its edge.
            region = Rectangle.Union(region, GetCursorScreenRect(tipScreen));
            region.Intersect(panel);

            return region;
        }

        // the opened Run menu, padded
        private async Task CaptureRunMenuAsync()
        {
            mainForm.ShowRunMenu();
            await SettleAsync();

            // The Run menu is framed alone with padding and no drawn arrow, since no entry is
            // highlighted.
            Rectangle content = mainForm.GetRunMenuScreenBounds();
            using (Bitmap bitmap = screenRegionCapturer.Capture(PadToScreen(content)))
            {
                Save(bitmap, "menu_run");
            }

            mainForm.CloseRunMenu();
        }

        private async Task CaptureVicinityToolItemsAsync(VicinityToolItem[] items)
        {
            for (int i = 0; i < items.Length; i++)
            {
                VicinityToolItem item = items[i];

                mainForm.ShowVicinityToolDropDown();
                mainForm.HighlightVicinityToolItem(item);
                await SettleAsync();

                Rectangle itemScreen = mainForm.GetVicinityToolItemScreenBounds(item);
                Rectangle textScreen = mainForm.GetVicinityToolItemTextScreenBounds(item);

                Point tipScreen = GetCursorTipScreen(itemScreen, textScreen);
                Rectangle menuStrip = mainForm.GetMenuStripScreenBounds();
                Rectangle dropDown = mainForm.GetVicinityToolDropDownScreenBounds();

                // Spans from the menu strip's top-left corner to the drop-down's bottom-right
                // corner; the arrow's rectangle is added, then padding, then clipping to the main
                // form's client area.
                Rectangle stripAndDropDown = Rectangle.FromLTRB(menuStrip.Left, menuStrip.Top, dropDown.Right, dropDown.Bottom);
                Rectangle region = PadToScreen(Rectangle.Union(stripAndDropDown, GetCursorScreenRect(tipScreen)));
                region.Intersect(mainForm.GetMainFormClientScreenBounds());

                CaptureAndDrawCursor(region, tipScreen, GetVicinityToolOutputName(item));
                mainForm.CloseVicinityToolDropDown();
            }
        }

        // the radius-restricted entries are shown over a restriction around the first atom,
        // which is lifted afterwards
        private async Task CaptureRadiusRestrictionAsync()
        {
            // Needs a focused project whose input structure has at least one atom; Atoms[0] is the
            // atom the restriction is centred on.
            Project project = appManager.FocusedProject;
            appManager.SetDisplayModeRadiusRestricted(project.StructureInput.Atoms[0], RestrictionRadius);

            await CaptureSubMenuEntriesAsync(SubMenuEntriesRadiusRestricted);
            await CaptureVicinityToolItemsAsync(VicinityToolShotsRadiusRestricted);

            // Restores the regular mode so no later shot is taken in the restricted state.
            appManager.SetDisplayModeRegular();
            await SettleAsync();
        }

        // only the viewport shot is limited to the main viewport: the project panel's own context
        // menus are framed to span the panel and their menu together
        private async Task CaptureContextMenusAsync(ContextMenuShot[] shots)
        {
            for (int i = 0; i < shots.Length; i++)
            {
                ContextMenuShot shot = shots[i];

                mainForm.ShowContextMenu(shot);
                mainForm.HighlightContextMenuItem(shot);
                await SettleAsync();

                Rectangle itemScreen = mainForm.GetContextMenuItemScreenBounds(shot);
                Rectangle textScreen = mainForm.GetContextMenuItemTextScreenBounds(shot);

                Point tipScreen = GetCursorTipScreen(itemScreen, textScreen);
                // The frame depends on the shot; see GetContextMenuRegion.
                CaptureAndDrawCursor(GetContextMenuRegion(shot, tipScreen), tipScreen, GetContextMenuOutputName(shot));

                mainForm.CloseContextMenu(shot);
            }
        }

        private Rectangle GetContextMenuRegion(ContextMenuShot shot, Point tipScreen)
        {
            Rectangle menu = mainForm.GetContextMenuScreenBounds(shot);
            Rectangle content;
            Rectangle workingArea;

            // Example at scale 1: a menu (500,300)-(650,420) becomes (460,190)-(690,420) before
            // the arrow and padding are added, and the result is then clipped to the 3D viewport.
            if (shot == ContextMenuShot.ViewportDisplayOptions)
            {
                int margin = (int)(ViewportContextMarginLogical * dpiScale);
                int headroom = (int)(ViewportContextHeadroomLogical * dpiScale);

                content = Rectangle.FromLTRB(menu.Left - margin, menu.Top - headroom, menu.Right + margin, menu.Bottom);
                workingArea = mainForm.GetViewportScreenBounds();
            }
            else
            {
                // The panel and the menu together, clipped to the main form's client area instead
                // of the viewport.
                content = Rectangle.Union(mainForm.GetProjectsPanelScreenBounds(), menu);
                workingArea = mainForm.GetMainFormClientScreenBounds();
            }

            Rectangle region = PadToScreen(Rectangle.Union(content, GetCursorScreenRect(tipScreen)));
            region.Intersect(workingArea);

            return region;
        }

        // loads the structure and captures the Projects panel
        private async Task CaptureProjectsPanelAsync(string fixturePath, string outputName)
        {
            // Adds the structure to the current session without clearing it, so projects loaded
            // earlier stay listed in the panel.
            await LoadStructuresAsync(fixturePath);

            // Focus moves to the tree view before the settle, so the panel is captured in its
            // focused state.
            mainForm.FocusProjectsTreeView();
            await SettleAsync();

            // The panel is captured at its exact bounds, with no padding and no arrow.
            using (Bitmap bitmap = screenRegionCapturer.Capture(mainForm.GetProjectsPanelScreenBounds()))
            {
                Save(bitmap, outputName);
            }
        }

        // the edit structure dialog, and the add hydrogen dialog with two picked atoms
        private async Task CaptureStructureEditingDialogsAsync(string firstLabel, string secondLabel, string structureName)
        {
            // Two settles give the newly opened edit dialog 500 ms to lay out and paint before its
            // shot.
            Form editStructureForm = mainForm.OpenEditStructureForm();
            await SettleAsync();
            await SettleAsync();
            CaptureWindow(editStructureForm, "dialog_edit-structure_" + structureName);

            // The add hydrogen dialog is opened while the edit dialog is still open, and two atoms
            // are picked by label before the shot; it is closed before the edit dialog.
            Form addHydrogenForm = mainForm.OpenAddHydrogenForm();
            mainForm.PickAtomForStructureEdit(firstLabel);
            mainForm.PickAtomForStructureEdit(secondLabel);
            await SettleAsync();
            CaptureWindow(addHydrogenForm, "dialog_add-hydrogen-atom_" + structureName);
            addHydrogenForm.Close();

            mainForm.CloseEditStructureForm();
            await SettleAsync();
        }

        // replaces the session with the tutorial's cocrystal and salt models
        private async Task LoadSaltCocrystalModelsAsync()
        {
            // Clears every project first, so the session holds the cocrystal model followed by the
            // salt model and nothing else.
            appManager.RemoveAllProjects();
            await LoadStructuresAsync(TutorialFixturePath(SaltCocrystalTutorial, CocrystalModelFixture));
            await LoadStructuresAsync(TutorialFixturePath(SaltCocrystalTutorial, SaltModelFixture));
        }

        // two queued jobs of one program: the first running, then both finished
        private async Task CaptureInjectedProcessesAsync(ProgramUsed programUsed, string programSlug, string jobStatePanelName)
        {
            // Needs at least two projects: projects[0] gets the first job and projects[1] the
            // second, both queued at the fixed start time.
            IReadOnlyList<Project> projects = appManager.GetProjects();
            JobRecord firstJob = appManager.InjectJobQueued(new ProjectStructurePair(projects[0], projects[0].StructureInput), programUsed, InjectedJobStartTime);
            JobRecord secondJob = appManager.InjectJobQueued(new ProjectStructurePair(projects[1], projects[1].StructureInput), programUsed, InjectedJobStartTime);
            // Only the first job is started, at 0 of 100 steps, so the in-progress shot shows one
            // running job and one queued job.
            appManager.InjectJobStarted(firstJob, InjectedJobStartTime);
            appManager.InjectJobProgress(firstJob, 0, InjectedStepsToDo);

            await CaptureProcessesPanelAsync("panel_processes_multiple_" + programSlug + "_in-progress");
            // A null panel name skips the job state node shot.
            if (jobStatePanelName != null)
            {
                await CaptureProjectsPanelWithNodeAsync(mainForm.SelectJobStateNode(projects[0]), jobStatePanelName);
            }

            // Both jobs are then finished: the first at 27 of 100 steps, the second started and
            // advanced to InjectedStepsToDo / 4, which is 25 of 100, before it finishes.
            appManager.InjectJobProgress(firstJob, InjectedStepsDone, InjectedStepsToDo);
            appManager.InjectJobFinished(firstJob, InjectedJobEndTime);
            appManager.InjectJobStarted(secondJob, InjectedJobStartTime);
            appManager.InjectJobProgress(secondJob, InjectedStepsToDo / 4, InjectedStepsToDo);
            appManager.InjectJobFinished(secondJob, InjectedJobEndTime);

            await CaptureProcessesPanelAsync("panel_processes_multiple_" + programSlug + "_finished");
        }

        // the setup, conversion and settings dialogs
        private async Task CaptureSetupDialogsAsync()
        {
            // The supercomputer setup form is captured as opened, then again after
            // SelectCastepTab, and closed.
            SuperCompSetupForm superCompSetupForm = mainForm.OpenSuperCompSetupForm();
            await SettleAsync();
            await SettleAsync();
            CaptureWindow(superCompSetupForm, "dialog_setup-super-computer_quantum-espresso");

            superCompSetupForm.SelectCastepTab();
            await SettleAsync();
            CaptureWindow(superCompSetupForm, "dialog_setup-super-computer_castep");
            superCompSetupForm.Close();

            Form castepConvertForm = mainForm.OpenCastepConvertForm();
            await SettleAsync();
            await SettleAsync();
            CaptureWindow(castepConvertForm, "dialog_convert-castep-output-cell-to-cif");
            castepConvertForm.Close();

            // CaptureAndCloseAsync does its own two settles, so these forms need no extra wait.
            await CaptureAndCloseAsync(mainForm.OpenQeConvertForm(), "dialog_convert-qe-output-to-cif", true);

            await CaptureAndCloseAsync(mainForm.OpenQeSettingsForm(), "dialog_setup-quantum-espresso", true);

            await CaptureAndCloseAsync(mainForm.OpenCastepSettingsForm(), "dialog_setup-castep", true);
            await CaptureAndCloseAsync(mainForm.OpenGulpSettingsForm(), "dialog_setup-gulp", true);

            // One setup form instance is reused for three tabs: close stays false until the atoms
            // pairing shot, which closes the form.
            CheckCifDftSetupForm checkCifDftSetupForm = mainForm.OpenCheckCifDftSetupForm();
            await CaptureAndCloseAsync(checkCifDftSetupForm, "dialog_setup-checkcif-dft_calculation", false);
            checkCifDftSetupForm.SelectImportFilterTab();
            await CaptureAndCloseAsync(checkCifDftSetupForm, "dialog_setup-checkcif-dft_import-filter", false);

            checkCifDftSetupForm.SelectAtomsPairingTab();
            await CaptureAndCloseAsync(checkCifDftSetupForm, "dialog_setup-checkcif-dft_atoms-pairing", true);

            // The local settings form is reused the same way across its three program tabs and
            // closed after the last one.
            LocalCompSettingsForm localCompSettingsForm = mainForm.OpenLocalCompSettingsForm();
            await CaptureAndCloseAsync(localCompSettingsForm, "dialog_local-computer-settings_qe-settings", false);
            localCompSettingsForm.SelectCastepTab();
            await CaptureAndCloseAsync(localCompSettingsForm, "dialog_local-computer-settings_castep-settings", false);
            localCompSettingsForm.SelectGulpTab();
            await CaptureAndCloseAsync(localCompSettingsForm, "dialog_local-computer-settings_gulp-settings", true);

            await CaptureAndCloseAsync(mainForm.OpenCompareFilesForm(), "dialog_compare-structures_select-files", true);

            // The extra settle after the display options dialog closes gives the main window time
            // to repaint before the next phase.
            await CaptureAndCloseAsync(mainForm.OpenDisplayOptionsForm(), "dialog_display-options_general", true);
            await SettleAsync();
        }

        // the atom vicinity dialog and the structure editing dialogs
        private async Task CaptureStructureDialogsAsync()
        {
            // The edit structure dialog stays open while the add atom and add hydrogen dialogs are
            // captured and closed over it; it is closed last.
            await CaptureAndCloseAsync(mainForm.OpenAtomVicinityForm(), "dialog_show-atoms-in-vicinity", true);

            Form editStructureForm = mainForm.OpenEditStructureForm();
            await CaptureAndCloseAsync(editStructureForm, "dialog_edit-structure", false);

            await CaptureAndCloseAsync(mainForm.OpenAddAtomForm(), "dialog_add-atom", true);
            await CaptureAndCloseAsync(mainForm.OpenAddHydrogenForm(), "dialog_add-hydrogen-atom", true);
            mainForm.CloseEditStructureForm();
            await SettleAsync();
        }

        // areas and drop-downs of the setup dialogs, then the QE export dialog and its areas
        private async Task CaptureDialogControlsAsync()
        {
            // Each call opens a fresh form; the setup form is opened twice because each helper
            // closes the form it is given.
            await CaptureControlsAndCloseAsync(mainForm.OpenQeSettingsForm(), QeSettingsControlShots);
            await CaptureControlsAndCloseAsync(mainForm.OpenCheckCifDftSetupForm(), CheckCifDftSetupControlShots);
            await CaptureDropDownsAndCloseAsync(mainForm.OpenCheckCifDftSetupForm(), CheckCifDftSetupDropDownShots);
            await CaptureControlsAndCloseAsync(mainForm.OpenLocalCompSettingsForm(), LocalCompSettingsControlShots);
            await CaptureControlsAndCloseAsync(mainForm.OpenSuperCompSetupForm(), SuperCompSetupControlShots);
            await CaptureControlsAndCloseAsync(mainForm.OpenDisplayOptionsForm(), DisplayOptionsControlShots);

            // The export form stays open after its whole-window shot so its control shots use the
            // same instance, which that helper then closes.
            Form qeExportForm = mainForm.OpenQeExportForm();
            await CaptureAndCloseAsync(qeExportForm, "dialog_generate-qe-input", false);
            await CaptureControlsAndCloseAsync(qeExportForm, QeExportControlShots);
        }

        // each shot selects its tab page, prepares the form and captures the padded union of
        // its controls
        private async Task CaptureControlsAndCloseAsync(Form form, ControlShot[] shots)
        {
            // Two settles before the first shot let the newly opened form finish painting.
            await SettleAsync();
            await SettleAsync();

            for (int i = 0; i < shots.Length; i++)
            {
                ControlShot shot = shots[i];

                if (shot.TabPagePath != null)
                {
                    // The casts throw InvalidCastException if the path does not lead to a TabPage
                    // whose parent is a TabControl.
                    TabPage tabPage = (TabPage)FindControl(form, shot.TabPagePath);
                    ((TabControl)tabPage.Parent).SelectedTab = tabPage;
                    await SettleAsync();
                }

                if (shot.Prepare != null)
                {
                    // Prepare runs after the tab is selected, so it can change controls on that
                    // page before the shot.
                    shot.Prepare(form);
                    await SettleAsync();
                }

                // remove the accumulated focus, which would leave a keyboard input caret in the edit region
                form.ActiveControl = null;
                // Refresh repaints synchronously, so the cleared focus is already drawn when the
                // capture starts.
                form.Refresh();

                // The first control's rectangle replaces this empty start value instead of being
                // unioned with it, because a union with Rectangle.Empty would stretch the area to
                // the screen origin.
                Rectangle controlArea = Rectangle.Empty;
                for (int j = 0; j < shot.ControlPaths.Length; j++)
                {
                    Control control = FindControl(form, shot.ControlPaths[j]);
                    // Client rectangles are converted to screen coordinates, so controls in
                    // different containers can be unioned.
                    Rectangle controlScreen = control.RectangleToScreen(control.ClientRectangle);
                    controlArea = (j == 0) ? controlScreen : Rectangle.Union(controlArea, controlScreen);
                }

                // capture a view into the padded controls' area, clipped to the dialog frame rather than the whole working area
                Rectangle padded = PadToScreen(controlArea);
                padded.Intersect(screenRegionCapturer.GetWindowFrameScreenBounds(form));

                using (Bitmap bitmap = screenRegionCapturer.Capture(padded))
                {
                    Save(bitmap, shot.OutputName);
                }
            }

            // The form is closed after the last shot, so the caller must not use it afterwards.
            form.Close();
        }

        // opens each combo box on its named item and captures its frame with the dropped-down
        // list and the cursor
        private async Task CaptureDropDownsAndCloseAsync(Form form, DropDownShot[] shots)
        {
            await SettleAsync();
            await SettleAsync();

            for (int i = 0; i < shots.Length; i++)
            {
                DropDownShot shot = shots[i];

                if (shot.TabPagePath != null)
                {
                    TabPage tabPage = (TabPage)FindControl(form, shot.TabPagePath);
                    ((TabControl)tabPage.Parent).SelectedTab = tabPage;
                    await SettleAsync();
                }

                // The cast throws if the path does not name a ComboBox, and FindComboBoxItem
                // throws if the text is not among its items.
                ComboBox comboBox = (ComboBox)FindControl(form, shot.ComboBoxPath);
                int index = FindComboBoxItem(comboBox, shot.ItemText);
                // The item is selected before the list drops down, so the closed part of the combo
                // box shows the same value.
                comboBox.SelectedIndex = index;
                comboBox.DroppedDown = true;
                await SettleAsync();

                Control frame = FindControl(form, shot.FramePath);
                Rectangle frameScreen = frame.RectangleToScreen(frame.ClientRectangle);
                // The dropped list can reach below and to the right of the frame, so its bounds
                // are taken separately.
                Rectangle listScreen = ComboBoxDropDown.GetListScreenBounds(comboBox);

                // The text rectangle starts the scaled ListItemTextIndentLogical inside the item
                // and is as wide as the measured text; at scale 1.25, an item at x=200 and a
                // 90-pixel text give 202 to 292, and the tip lands 15 pixels further right, at
                // 307.
                Rectangle itemScreen = ComboBoxDropDown.GetItemScreenBounds(comboBox, index);
                Size itemTextSize = TextRenderer.MeasureText(shot.ItemText, comboBox.Font);
                int textLeft = itemScreen.Left + (int)(ListItemTextIndentLogical * dpiScale);
                Rectangle itemTextScreen = new Rectangle(textLeft, itemScreen.Top, itemTextSize.Width, itemScreen.Height);

                Point tipScreen = GetCursorTipScreen(itemScreen, itemTextScreen);
                Rectangle comboBoxScreen = comboBox.RectangleToScreen(comboBox.ClientRectangle);
                // Left and top come from the frame; right is the farther of the combo box and list
                // right edges, bottom the lower of the frame and list bottoms. Frame
                // (100,100)-(400,200), combo right 350 and list (120,220)-(360,300) give
                // (100,100)-(360,300).
                Rectangle frameAndListScreen = Rectangle.FromLTRB(
                    frameScreen.Left, frameScreen.Top, Math.Max(comboBoxScreen.Right, listScreen.Right), Math.Max(frameScreen.Bottom, listScreen.Bottom));
                Rectangle region = PadToScreen(Rectangle.Union(frameAndListScreen, GetCursorScreenRect(tipScreen)));

                CaptureAndDrawCursor(region, tipScreen, shot.OutputName);
                // The list is closed after each shot so the next shot starts from a collapsed
                // combo box.
                comboBox.DroppedDown = false;
            }

            form.Close();
        }

        /// <summary>
        /// Returns the index of the first item whose displayed text equals itemText by an exact,
        /// case-sensitive comparison, and throws naming the combo box when none matches.
        /// </summary>
        private static int FindComboBoxItem(ComboBox comboBox, string itemText)
        {
            for (int i = 0; i < comboBox.Items.Count; i++)
            {
                if (comboBox.GetItemText(comboBox.Items[i]) == itemText) { return i; }
            }

            throw new InvalidOperationException("Combo box '" + comboBox.Name + "' has no item '" + itemText + "'.");
        }

        // sets the parallelism counts with a fixed detected core count
        private static void SetParallelism(Form form, int ompNumThreads, int mpiNumProcs)
        {
            // Looks the control up by name inside the dialog, so Prepare throws if the dialog does
            // not hold exactly one parallelismControl1.
            ParallelismControl parallelism = (ParallelismControl)FindControl(form, "parallelismControl1");
            parallelism.SetValues(ompNumThreads, mpiNumProcs, DocumentedCpuCores);
        }

        // finds a control by a slash-separated path of names, each unique under the previous one
        private static Control FindControl(Control root, string path)
        {
            string[] segments = path.Split('/');
            Control current = root;

            for (int i = 0; i < segments.Length; i++)
            {
                // Find with searchAllChildren true searches the whole subtree below the current
                // control, so a segment need not be a direct child: in
                // 'parallelismControl1/labelDetectedCores' the label may sit anywhere inside that
                // control. Zero or several matches throw.
                Control[] matches = current.Controls.Find(segments[i], true);
                if (matches.Length != 1)
                {
                    throw new InvalidOperationException("Control path '" + path + "' in " + root.Name +
                        ": '" + segments[i] + "' matched " + matches.Length + " controls, expected 1.");
                }
                current = matches[0];
            }

            return current;
        }

        // the structure comparison report, fit to its own lines, then one shot per report
        // section, the comparison node and the alert report
        private async Task CaptureComparisonAsync()
        {
            // Runs after an optimized structure has been attached to the focused project; the
            // project is kept to select its comparison node later.
            Project project = appManager.FocusedProject;
            TextForm comparisonForm = mainForm.CompareFocusedProject();
            // The width is fitted before the whole-window shot, and the form stays open for the
            // section shots.
            comparisonForm.FitWidthToLines();

            await CaptureAndCloseAsync(comparisonForm, "dialog_structure-comparison", false);

            // each section gets its own shot
            string[] lines = comparisonForm.GetLines();
            // Section bounds come from the form's own lines, so each heading must appear there,
            // after trimming, exactly as listed.
            for (int i = 0; i < ComparisonSectionHeadings.Length; i++)
            {
                int firstLine;
                int lastLine;
                GetReportSectionLines(lines, ComparisonSectionHeadings[i], out firstLine, out lastLine);

                // ShowLines returns the screen rectangle of the line range, which is padded and
                // then clipped to the text area so nothing outside the text enters the shot.
                Rectangle section = comparisonForm.ShowLines(firstLine, lastLine);
                await SettleAsync();

                // drop the focus so no caret shows
                comparisonForm.ActiveControl = null;
                comparisonForm.Refresh();

                Rectangle region = PadToScreen(section);
                region.Intersect(comparisonForm.GetTextAreaScreenBounds());

                using (Bitmap bitmap = screenRegionCapturer.Capture(region))
                {
                    Save(bitmap, "control_structure-comparison_" + ComparisonSectionSlugs[i]);
                }
            }

            comparisonForm.Close();

            await CaptureProjectsPanelWithNodeAsync(mainForm.SelectComparisonNode(project), "panel_projects_comparison");

            TextForm alertReport = mainForm.OpenAlertReport();
            alertReport.FitWidthToLines();
            await CaptureAndCloseAsync(alertReport, "dialog_alert-report_dmso", true);

            // The analysis renders come last, while the optimized structure is still attached.
            await CaptureAnalysisRendersAsync();
        }

        // renders of the input structure under the display options, when views are available
        private async Task CaptureInputRendersAsync()
        {
            // Without views.txt the renders are skipped without any error.
            if (views == null)
            {
                return;
            }

            // The current camera is saved and restored after the batch, because each render sets
            // its own view.
            ViewState initialView = mainForm.GetView();

            // visual_dmso turns on packing and the cell; the other shots each change one render
            // setting from the defaults set in CaptureRenderAsync.
            await CaptureRenderAsync("visual_dmso", StructureModel.Input, c =>
            {
                c.SceneConfig.ShowPacking = true;
                c.SceneConfig.ShowCell = true;
            });
            await CaptureRenderAsync("visual_label-mode_no-label", StructureModel.Input,
                c => c.RenderConfig.LabelMode = LabelMode.NoLabel);
            await CaptureRenderAsync("visual_label-mode_symbol", StructureModel.Input,
                c => c.RenderConfig.LabelMode = LabelMode.Symbol);
            await CaptureRenderAsync("visual_label-mode_label", StructureModel.Input,
                c => c.RenderConfig.LabelMode = LabelMode.Label);
            await CaptureRenderAsync("visual_label-mode_name", StructureModel.Input,
                c => c.RenderConfig.LabelMode = LabelMode.Name);
            await CaptureRenderAsync("visual_label-mode_number", StructureModel.Input,
                c => c.RenderConfig.LabelMode = LabelMode.Number);
            await CaptureRenderAsync("visual_style_wireframe", StructureModel.Input,
                c => c.RenderConfig.MoleculeStyle = MoleculeStyle.Wireframe);
            await CaptureRenderAsync("visual_style_capped-sticks", StructureModel.Input,
                c => c.RenderConfig.MoleculeStyle = MoleculeStyle.CappedSticks);
            await CaptureRenderAsync("visual_style_ball-and-stick", StructureModel.Input,
                c => c.RenderConfig.MoleculeStyle = MoleculeStyle.BallAndStick);
            await CaptureRenderAsync("visual_style_spacefill", StructureModel.Input,
                c => c.RenderConfig.MoleculeStyle = MoleculeStyle.Spacefill);
            await CaptureRenderAsync("visual_coloring-mode_element", StructureModel.Input,
                c => c.RenderConfig.ColoringMode = ColoringMode.Element);

            mainForm.SetView(initialView);
        }

        private async Task CaptureAnalysisRendersAsync()
        {
            if (views == null)
            {
                return;
            }

            ViewState initialView = mainForm.GetView();

            // Each analysis render hides one of the two structures, so only the input or only the
            // optimized model is drawn in the chosen mode.
            await CaptureRenderAsync("visual_label-mode_cartesian-disp", StructureModel.Input, c =>
            {
                c.DualStructureConfig.ShowOutputStructure = false;
                c.RenderConfig.LabelMode = LabelMode.CartDisp;
            });

            await CaptureRenderAsync("visual_coloring-mode_model_original-structure", StructureModel.Input, c =>
            {
                c.DualStructureConfig.ShowOutputStructure = false;
                c.RenderConfig.ColoringMode = ColoringMode.Model;
            });
            await CaptureRenderAsync("visual_coloring-mode_model_optimized-structure", StructureModel.Output, c =>
            {
                c.DualStructureConfig.ShowInputStructure = false;
                c.RenderConfig.ColoringMode = ColoringMode.Model;
            });
            await CaptureRenderAsync("visual_coloring-mode_cartesian-disp", StructureModel.Input, c =>
            {
                c.DualStructureConfig.ShowOutputStructure = false;
                c.RenderConfig.ColoringMode = ColoringMode.CartDisp;
            });

            mainForm.SetView(initialView);
        }

        // renders with the default display settings changed by configure, in the view named for
        // the image, then restores the settings
        private async Task CaptureRenderAsync(string outputName, StructureModel focus, Action<VisualConfig> configure)
        {
            ViewSpec spec;
            // Every render image name needs a line in views.txt; a missing line throws with
            // instructions for recording it.
            if (!views.TryGetValue(outputName, out spec))
            {
                throw new InvalidOperationException("views.txt has no view for '" + outputName +
                    "'. Set the model up, press Ctrl+Shift+C in the 3D view (Debug build) and " +
                    "paste the line after the image name.");
            }

            // The shared configuration is changed in place, so its nine settings are saved here
            // and written back in finally, even if a render throws.
            VisualConfig config = appManager.Configuration.VisualConfig;
            bool showCell = config.SceneConfig.ShowCell;
            bool showPacking = config.SceneConfig.ShowPacking;
            LabelMode labelMode = config.RenderConfig.LabelMode;
            MoleculeStyle moleculeStyle = config.RenderConfig.MoleculeStyle;
            ColoringMode coloringMode = config.RenderConfig.ColoringMode;
            bool showInput = config.DualStructureConfig.ShowInputStructure;
            bool showOutput = config.DualStructureConfig.ShowOutputStructure;
            bool showAlerts = config.DualStructureConfig.ShowAlerts;
            bool showCorrespondence = config.DualStructureConfig.ShowAtomCorrespondence;

            try
            {
                // Defaults that every render starts from; configure then changes only what its
                // shot needs.
                config.SceneConfig.ShowCell = false;
                config.SceneConfig.ShowPacking = false;
                config.RenderConfig.LabelMode = LabelMode.NoLabel;
                config.RenderConfig.MoleculeStyle = MoleculeStyle.BallAndStick;
                config.RenderConfig.ColoringMode = ColoringMode.Element;
                config.DualStructureConfig.ShowInputStructure = true;
                config.DualStructureConfig.ShowOutputStructure = true;
                config.DualStructureConfig.ShowAlerts = false;
                config.DualStructureConfig.ShowAtomCorrespondence = false;
                configure(config);
                mainForm.FocusStructure(focus);
                mainForm.RefreshVisualization();

                // the pose last, because the cell and packing box sizes above are part of the
                // fitted extents the zoom is computed from
                mainForm.SetView(spec.Resolve(appManager.FocusedProject.StructureInput.CellMatrix));
                await SettleAsync();

                // Margin so a glyph cut flush beside the viewport boundary is not attached to the render edge
                using (Bitmap bitmap = screenRegionCapturer.Capture(mainForm.GetViewportScreenBounds()))
                {
                    // The margin is scaled like the other Logical values, 18 pixels at scale 1.5;
                    // FindBounds returns the rectangle the clone is cut to.
                    int margin = (int)(RenderMarginLogical * dpiScale);
                    Rectangle content = ContentCrop.FindBounds(bitmap, margin);
                    // Clone keeps the source pixel format; both bitmaps are disposed once the crop
                    // is saved.
                    using (Bitmap cropped = bitmap.Clone(content, bitmap.PixelFormat))
                    {
                        Save(cropped, outputName);
                    }
                }
            }
            finally
            {
                config.SceneConfig.ShowCell = showCell;
                config.SceneConfig.ShowPacking = showPacking;
                config.RenderConfig.LabelMode = labelMode;
                config.RenderConfig.MoleculeStyle = moleculeStyle;
                config.RenderConfig.ColoringMode = coloringMode;
                config.DualStructureConfig.ShowInputStructure = showInput;
                config.DualStructureConfig.ShowOutputStructure = showOutput;
                config.DualStructureConfig.ShowAlerts = showAlerts;
                config.DualStructureConfig.ShowAtomCorrespondence = showCorrespondence;
                // A final refresh redraws the scene with the restored settings.
                mainForm.RefreshVisualization();
            }
        }

        // a section starts at the report separator above its heading and ends before the
        // separator of the next one, trailing blank lines left out
        private static void GetReportSectionLines(string[] lines, string heading, out int firstLine, out int lastLine)
        {
            // The heading is matched after trimming, and the first match is used. An index below 1
            // means either no match or a heading on the first line, with no room for the separator
            // above it; both cases throw.
            int headingLine = Array.FindIndex(lines, delegate (string l) { return l.Trim() == heading; });
            if (headingLine < 1)
            {
                throw new InvalidOperationException("The report has no section '" + heading + "'.");
            }

            // Example: separator at 0, heading at 1, separator at 2, text at 3, blank at 4, then
            // separator, next heading and separator at 5 to 7. firstLine is 0, the scan starts at
            // 3 and finds the pattern at 5, lastLine becomes 4, and the blank line trims it to 3.
            firstLine = headingLine - 1;
            lastLine = lines.Length - 1;
            // The scan starts two lines below the heading to skip the separator under it; i + 2 <
            // Length keeps the three-line look-ahead inside the array. With no later section,
            // lastLine stays at the last line.
            for (int i = headingLine + 2; i + 2 < lines.Length; i++)
            {
                if (IsReportSeparator(lines[i]) && lines[i + 1].Trim().Length > 0
                    && !IsReportSeparator(lines[i + 1]) && IsReportSeparator(lines[i + 2]))
                {
                    lastLine = i - 1;
                    break;
                }
            }
            // Trailing blank lines are dropped, but never past the heading itself.
            while (lastLine > headingLine && lines[lastLine].Trim().Length == 0)
            {
                lastLine--;
            }
        }

        private static bool IsReportSeparator(string line)
        {
            // A separator is a non-empty line made only of dashes: '-----' qualifies, while an
            // empty line or '- -' does not.
            return line.Length > 0 && line.Trim('-').Length == 0;
        }

        // the Projects panel with the cursor drawn at a selected node
        private async Task CaptureProjectsPanelWithNodeAsync(Rectangle nodeScreen, string outputName)
        {
            // The node rectangle serves as both item and text bounds, so the tip lands just right
            // of the node and slightly below its top; the capture is the whole panel.
            mainForm.FocusProjectsTreeView();
            await SettleAsync();

            Point tipScreen = GetCursorTipScreen(nodeScreen, nodeScreen);
            Rectangle region = mainForm.GetProjectsPanelScreenBounds();

            CaptureAndDrawCursor(region, tipScreen, outputName);
        }

        private async Task CaptureMessageBoxAsync(Action showMessageBox, string title, string outputName)
        {
            // the box is modal: the capture is started first, and it dismisses the box
            Task capture = CaptureAndDismissMessageBoxAsync(title, outputName);
            // showMessageBox returns only after the box closes; the capture task, already running,
            // finds and answers the box while it is open.
            showMessageBox();
            // Awaiting afterwards passes on any capture exception, such as the box not appearing.
            await capture;
        }

        private async Task CaptureAndDismissMessageBoxAsync(string title, string outputName)
        {
            IntPtr window = IntPtr.Zero;
            try
            {
                // Searches by window title after each settle, up to MessageBoxFindAttempts times;
                // both boxes used here have the title 'Are you sure?'.
                for (int attempt = 0; attempt < MessageBoxFindAttempts && window == IntPtr.Zero; attempt++)
                {
                    await SettleAsync();
                    window = MessageBoxWindow.Find(title);
                }

                if (window == IntPtr.Zero)
                {
                    throw new InvalidOperationException("Message box '" + title + "' did not appear.");
                }

                // One more settle after the window is found, before its frame is captured.
                await SettleAsync();
                using (Bitmap bitmap = screenRegionCapturer.Capture(screenRegionCapturer.GetWindowFrameScreenBounds(window)))
                {
                    Save(bitmap, outputName);
                }
            }
            finally
            {
                // The box is answered in finally whenever it was found, so a failed capture or
                // save does not leave the modal box blocking its caller.
                if (window != IntPtr.Zero)
                {
                    MessageBoxWindow.AnswerNo(window);
                }
            }
        }

        // the comparison and alert reports of a tutorial structure against each program's
        // shipped result
        private async Task CaptureTutorialReportsAsync(string tutorial, string inputFixture, string structureSlug)
        {
            // Example: 'hk2389.cif' gives 'hk2389-out.cif', looked up as results/QE/hk2389-out.cif
            // inside the tutorial folder, then under the other two program folders.
            string outputFixture = Path.GetFileNameWithoutExtension(inputFixture) + "-out.cif";

            for (int i = 0; i < ResultProgramFolders.Length; i++)
            {
                string resultPath = Path.Combine(ResultsFolder, ResultProgramFolders[i], outputFixture);
                string outputSuffix = structureSlug + "_" + ResultProgramSlugs[i];

                // Each program starts from an empty session with the input reloaded, so each
                // report holds only that program's result.
                appManager.RemoveAllProjects();
                await LoadStructuresAsync(TutorialFixturePath(tutorial, inputFixture));
                // The shipped result becomes the focused project's optimized structure before the
                // reports are opened.
                appManager.OpenOutputStructureFile(TutorialFixturePath(tutorial, resultPath), appManager.FocusedProject);
                await SettleAsync();

                TextForm comparisonForm = mainForm.CompareFocusedProject();
                comparisonForm.FitWidthToLines();
                await CaptureAndCloseAsync(comparisonForm, "dialog_structure-comparison_" + outputSuffix, true);

                TextForm alertForm = mainForm.OpenAlertReport();
                alertForm.FitWidthToLines();
                await CaptureAndCloseAsync(alertForm, "dialog_alert-report_" + outputSuffix, true);
            }
        }

        // the comparison node and table over the five prediction models, each with a finished
        // job and its optimized structure
        private async Task CaptureMultipleComparisonAsync()
        {
            // Loads the five prediction models from the general fixtures into the session that
            // RunAsync has just cleared.
            for (int i = 0; i < StructurePredictionFixtures.Length; i++)
            {
                await LoadStructuresAsync(GeneralFixturePath(StructurePredictionFixtures[i]));
            }

            IReadOnlyList<Project> projects = appManager.GetProjects();
            // Pairs projects[i] with the result file of the i-th fixture, so the project list must
            // follow load order.
            for (int i = 0; i < projects.Count; i++)
            {
                // Each project gets a queued, started and finished QE job at 27 of 100 steps, then
                // its optimized structure and a comparison computed without a report window.
                JobRecord record = appManager.InjectJobQueued(new ProjectStructurePair(projects[i], projects[i].StructureInput), ProgramUsed.QE, InjectedJobStartTime);
                appManager.InjectJobStarted(record, InjectedJobStartTime);
                appManager.InjectJobProgress(record, InjectedStepsDone, InjectedStepsToDo);
                appManager.InjectJobFinished(record, InjectedJobEndTime);

                string resultFixture = Path.GetFileNameWithoutExtension(StructurePredictionFixtures[i]) + "-out.cif";

                appManager.OpenOutputStructureFile(GeneralFixturePath(resultFixture), projects[i]);
                mainForm.CompareProjectWithoutWindow(projects[i]);
            }

            // The tree is scrolled to the top before the second project's comparison node is
            // selected and captured.
            mainForm.ScrollProjectsTreeToTop();
            await CaptureProjectsPanelWithNodeAsync(mainForm.SelectComparisonNode(projects[MultipleComparisonSelectedProject]), "panel_projects_multiple_comparison");
            await CaptureAndCloseAsync(mainForm.OpenComparisonTableForm(), "dialog_choose-structures_comparison-table", true);
        }

        // the run collection dialog before and after selecting all structures, and the input
        // generation collection dialogs per program
        private async Task CaptureRunCollectionDialogsAsync()
        {
            // Adds the four collection fixtures to the session, which RunAsync cleared before this
            // call.
            for (int i = 0; i < CollectionFixtures.Length; i++)
            {
                await LoadStructuresAsync(GeneralFixturePath(CollectionFixtures[i]));
            }

            // One dialog is captured unselected, then again after SelectAllStructures, and closed
            // with the second shot.
            ChooseFromStructuresForm runCollectionForm = mainForm.OpenRunCollectionForm();
            await CaptureAndCloseAsync(runCollectionForm, "dialog_choose-structures", false);
            runCollectionForm.SelectAllStructures();
            await CaptureAndCloseAsync(runCollectionForm, "dialog_choose-structures_selected", true);

            await CaptureAndCloseAsync(mainForm.OpenGenerateInputCollectionForm(ProgramUsed.QE), "dialog_choose-structures_generate-qe-input", true);
            await CaptureAndCloseAsync(mainForm.OpenGenerateInputCollectionForm(ProgramUsed.CASTEP), "dialog_choose-structures_generate-castep-input", true);
            await CaptureAndCloseAsync(mainForm.OpenGenerateInputCollectionForm(ProgramUsed.GULP), "dialog_choose-structures_generate-gulp-input", true);

            // Clears the session again so the next phase loads its tutorial structure alone.
            appManager.RemoveAllProjects();
            await SettleAsync();
        }

        /// <summary>
        /// Waits two settles, captures the window frame, and closes the form only when close is
        /// true, so callers can reuse one form for several shots.
        /// </summary>
        private async Task CaptureAndCloseAsync(Form form, string outputName, bool close)
        {
            await SettleAsync();
            await SettleAsync();
            CaptureWindow(form, outputName);
            if (close)
            {
                form.Close();
            }
        }

        // one job per program over DMSO: running, its job state dialog, then finished; the
        // first program also shows the job state node and the two confirmations
        private async Task CaptureSingleJobProcessesAsync()
        {
            // Parallel arrays: programs[i] and programSlugs[i] name the same program.
            ProgramUsed[] programs = { ProgramUsed.QE, ProgramUsed.CASTEP, ProgramUsed.GULP };
            string[] programSlugs = { "qe", "castep", "gulp" };

            for (int i = 0; i < programs.Length; i++)
            {
                // Each program starts from a fresh session with DMSO loaded, so each shot holds
                // one job.
                appManager.RemoveAllProjects();
                await LoadStructuresAsync(GeneralFixturePath(ProjectsPanelFixture));

                Project project = appManager.GetProjects()[0];
                // The program's total steps are 1000 for GULP and 100 otherwise; progress starts
                // at 0.
                int stepsToDo = GetInjectedStepsToDo(programs[i]);
                JobRecord record = appManager.InjectJobQueued(new ProjectStructurePair(project, project.StructureInput), programs[i], InjectedJobStartTime);
                appManager.InjectJobStarted(record, InjectedJobStartTime);
                appManager.InjectJobProgress(record, 0, stepsToDo);

                await CaptureProcessesPanelAsync("panel_processes_" + programSlugs[i] + "_in-progress");
                // Only the first program, QE, gets the job state node and the two confirmation
                // boxes, and AnswerNo answers both.
                if (i == 0)
                {
                    await CaptureProjectsPanelWithNodeAsync(mainForm.SelectJobStateNode(project), "panel_projects_job-state");
                    await CaptureMessageBoxAsync(() => mainForm.RequestStopProcess(project),
                        "Are you sure?", "dialog_are-you-sure_stop-process");
                    await CaptureMessageBoxAsync(mainForm.RequestCloseWhileRunning,
                        "Are you sure?", "dialog_are-you-sure_close-while-running");
                }

                // The job state form is opened while the job is still running, before it is
                // finished below.
                TextForm jobStateForm = mainForm.OpenJobStateForm(project);
                jobStateForm.FitWidthToLines();
                await CaptureAndCloseAsync(jobStateForm, "dialog_job-state_" + programSlugs[i], true);

                // Advances to 27 of the program's total steps and finishes at the fixed end time
                // before the finished shot.
                appManager.InjectJobProgress(record, InjectedStepsDone, stepsToDo);
                appManager.InjectJobFinished(record, InjectedJobEndTime);
                await CaptureProcessesPanelAsync("panel_processes_" + programSlugs[i] + "_finished");
            }
        }

        private async Task CaptureProcessesPanelAsync(string outputName)
        {
            // Clearing the selection keeps a highlighted row out of the panel shot.
            mainForm.ClearProcessesSelection();
            await SettleAsync();

            using (Bitmap bitmap = screenRegionCapturer.Capture(mainForm.GetProcessesPanelScreenBounds()))
            {
                Save(bitmap, outputName);
            }
        }

        /// <summary>
        /// Returns 1000 for ProgramUsed.GULP and 100 for any other program.
        /// </summary>
        private static int GetInjectedStepsToDo(ProgramUsed programUsed)
        {
            return programUsed == ProgramUsed.GULP ? InjectedGulpStepsToDo : InjectedStepsToDo;
        }

        private void CaptureWindow(Form form, string outputName)
        {
            // Clearing the active control removes the focus caret, and Refresh repaints
            // synchronously before the frame is captured.
            form.ActiveControl = null;
            form.Refresh();

            using (Bitmap bitmap = screenRegionCapturer.Capture(screenRegionCapturer.GetWindowFrameScreenBounds(form)))
            {
                Save(bitmap, outputName);
            }
        }

        // the Projects panel after the optimized structure is added
        private async Task CaptureProjectsPanelWithOutputAsync()
        {
            // Needs a focused project; the general optimized fixture becomes its output structure.
            appManager.OpenOutputStructureFile(
                GeneralFixturePath(OptimizedStructureFixture), appManager.FocusedProject);

            mainForm.FocusProjectsTreeView();
            await SettleAsync();

            using (Bitmap bitmap = screenRegionCapturer.Capture(mainForm.GetProjectsPanelScreenBounds()))
            {
                Save(bitmap, "panel_projects_with-output");
            }
        }

        // opens one structure file and waits until its import ends
        private async Task LoadStructuresAsync(string path)
        {
            // The completion source is set by the first ProgressEnded after subscription;
            // TrySetResult ignores any later events.
            TaskCompletionSource<bool> loadCompleted = new TaskCompletionSource<bool>();
            void onProgressEnded(ImportProgressEndedEventArgs e)
            {
                loadCompleted.TrySetResult(true);
            }
            // Subscribing before OpenStructureFiles keeps an event raised during that call from
            // being missed, and the handler is removed in finally even if opening throws. If the
            // event never fires, the await never completes.
            appManager.ProgressEnded += onProgressEnded;
            try
            {
                appManager.OpenStructureFiles(new[] { path });
                await loadCompleted.Task;
            }
            finally
            {
                appManager.ProgressEnded -= onProgressEnded;
            }
        }

        // paths of fixture files, which must exist
        private string GeneralFixturePath(string fileName)
        {
            // Resolves under the general folder of fixturesDirectory.
            return FixturePath(Path.Combine(GeneralFixturesFolder, fileName));
        }

        private string TutorialFixturePath(string tutorial, string relativePath)
        {
            // Resolves under the tutorials folder of fixturesDirectory; relativePath may hold
            // subfolders, such as a results program folder.
            return FixturePath(Path.Combine(TutorialFixturesFolder, tutorial, relativePath));
        }

        private string FixturePath(string relativePath)
        {
            string path = Path.Combine(fixturesDirectory, relativePath);
            // Existence is checked first, so a missing fixture fails with its full path before any
            // load starts.
            if (!File.Exists(path))
            {
                throw new FileNotFoundException("Screenshot fixture not found: " + path, path);
            }
            return path;
        }

        private void CaptureRegionWithCursor(Rectangle contentBounds, Rectangle itemScreen, Rectangle textScreen, string outputName)
        {
            // Frames the content together with the arrow's opaque rectangle, pads the frame and
            // clips it to the screen, then captures it and draws the arrow.
            Point tipScreen = GetCursorTipScreen(itemScreen, textScreen);
            Rectangle region = PadToScreen(Rectangle.Union(contentBounds, GetCursorScreenRect(tipScreen)));
            CaptureAndDrawCursor(region, tipScreen, outputName);
        }

        private void CaptureAndDrawCursor(Rectangle region, Point tipScreen, string outputName)
        {
            using (Bitmap bitmap = screenRegionCapturer.Capture(region))
            {
                // The tip is converted from screen to bitmap coordinates by subtracting the
                // region's origin: a tip at (312,62) in a region starting at (300,40) is drawn at
                // (12,22).
                cursorPainter.DrawArrow(bitmap, new Point(tipScreen.X - region.X, tipScreen.Y - region.Y));
                Save(bitmap, outputName);
            }
        }

        private Point GetCursorTipScreen(Rectangle itemScreen, Rectangle textScreen)
        {
            // Example at scale 1.0: a text right edge of 200 and an item top of 50 give a tip at
            // (212, 62); at 1.25 both offsets become 15, giving (215, 65).
            int gap = (int)(CursorGapAfterTextLogical * dpiScale);
            int topOffset = (int)(CursorTopOffsetLogical * dpiScale);

            return new Point(textScreen.Right + gap, itemScreen.Top + topOffset);
        }

        private Rectangle GetCursorScreenRect(Point tipScreen)
        {
            // OpaqueBounds is relative to the arrow tip, so it is shifted by the tip's screen
            // position to give the area the drawn arrow covers.
            Rectangle bounds = cursorPainter.OpaqueBounds;

            return new Rectangle(tipScreen.X + bounds.X, tipScreen.Y + bounds.Y, bounds.Width, bounds.Height);
        }

        private Rectangle PadToScreen(Rectangle bounds)
        {
            // Inflates each side by the scaled padding and clips to the screen holding most of the
            // original bounds; at scale 1.5, (100,100,50,20) becomes (94,94,62,32).
            int padding = (int)(MenuPaddingLogical * dpiScale);
            Rectangle padded = bounds;

            padded.Inflate(padding, padding);
            padded.Intersect(Screen.FromRectangle(bounds).Bounds);

            return padded;
        }

        // moves the real cursor to the working area's corner and waits for the repaints
        private async Task SettleAsync()
        {
            // Moves the real pointer to the bottom-right pixel of the working area so it does not
            // hover over the controls being captured, then waits SettleMilliseconds so the message
            // loop can repaint.
            Rectangle screen = Screen.FromControl(mainForm).WorkingArea;
            Cursor.Position = new Point(screen.Right - 1, screen.Bottom - 1);
            await Task.Delay(SettleMilliseconds);
        }

        private string GetOutputName(FileMenuItem item)
        {
            // Maps each item to its image name without extension, and Save adds .png; an unmapped
            // value throws ArgumentOutOfRangeException.
            switch (item)
            {
                case FileMenuItem.OpenCif: return "menu_file_open-cif";
                case FileMenuItem.OpenCifAddOpt: return "menu_file_open-cif-add-optimized";
                case FileMenuItem.AddOpt: return "menu_file_add-optimized-structure";
                case FileMenuItem.RemoveOpt: return "menu_file_remove-optimized-structure";
                case FileMenuItem.SaveAs: return "menu_file_save-as";
                case FileMenuItem.Exit: return "menu_file_exit";
                default: throw new ArgumentOutOfRangeException("item", item, "Unknown FileMenuItem value!");
            }
        }

        private string GetMenuEntryOutputName(MenuEntry entry)
        {
            // Same mapping for dialog entries; each name carries its menu's name after the prefix.
            switch (entry)
            {
                case MenuEntry.EditStruc: return "menu_edit_edit-structure";
                case MenuEntry.SetupCheckCifDft: return "menu_setup_setup-checkcif-dft";
                case MenuEntry.SetupSupercomp: return "menu_setup_super-computer-settings";
                case MenuEntry.SetupLocal: return "menu_setup_local-computer-settings";
                case MenuEntry.ViewDispOptions: return "menu_view_display-options";
                case MenuEntry.UtilAlerts: return "menu_utility_show-alerts";
                case MenuEntry.UtilCompTable: return "menu_utility_create-comparison-table";
                default: throw new ArgumentOutOfRangeException("entry", entry, "Unknown MenuEntry value!");
            }
        }

        private string GetSubMenuEntryOutputName(SubMenuEntry entry)
        {
            // Same mapping for cascade entries, each name holding menu, sub-menu and entry.
            switch (entry)
            {
                case SubMenuEntry.ViewAtomsVicinShow: return "submenu_view_atoms-vicinity_show-atoms-in-vicinity";
                case SubMenuEntry.RunRunCalcCurr: return "submenu_run_run-calculation_run-current-structure";
                case SubMenuEntry.RunRunCalcColl: return "submenu_run_run-calculation_run-collection";
                case SubMenuEntry.RunRunCalcVerifCurr: return "submenu_run_run-calculation-verification_run-current-structure";
                case SubMenuEntry.RunRunCalcVerifColl: return "submenu_run_run-calculation-verification_run-collection";
                case SubMenuEntry.RunStopProcCurr: return "submenu_run_stop-process_stop-current-process";
                case SubMenuEntry.RunStopProcAll: return "submenu_run_stop-process_stop-all";
                case SubMenuEntry.UtilGenQeInputCurr: return "submenu_utility_generate-qe-input_from-current-structure";
                case SubMenuEntry.UtilGenQeInputColl: return "submenu_utility_generate-qe-input_from-collection";
                case SubMenuEntry.UtilGenCastepInputCurr: return "submenu_utility_generate-castep-input_from-current-structure";
                case SubMenuEntry.UtilGenCastepInputColl: return "submenu_utility_generate-castep-input_from-collection";
                case SubMenuEntry.UtilGenGulpInputCurr: return "submenu_utility_generate-gulp-input_from-current-structure";
                case SubMenuEntry.UtilGenGulpInputColl: return "submenu_utility_generate-gulp-input_from-collection";
                case SubMenuEntry.SetupCaltorsQe: return "submenu_setup_setup-calculators_setup-qe";
                case SubMenuEntry.SetupCaltorsCastep: return "submenu_setup_setup-calculators_setup-castep";
                case SubMenuEntry.SetupCaltorsGulp: return "submenu_setup_setup-calculators_setup-gulp";
                case SubMenuEntry.UtilCompareStrucCurr: return "submenu_utility_compare-structures_from-current-project";
                case SubMenuEntry.UtilCompareStrucFiles: return "submenu_utility_compare-structures_select-files";
                case SubMenuEntry.ViewAtomsVicinRadRest: return "submenu_view_atoms-vicinity_radius-restriction-enabled";
                default: throw new ArgumentOutOfRangeException("entry", entry, "Unknown SubMenuEntry value!");
            }
        }

        private string GetVicinityToolOutputName(VicinityToolItem item)
        {
            // Same mapping for the vicinity toolbar items.
            switch (item)
            {
                case VicinityToolItem.ShowAtomsVicin: return "toolbar_show-atoms-in-vicinity_show-atoms-in-vicinity";
                case VicinityToolItem.RadRestEnab: return "toolbar_show-atoms-in-vicinity_radius-restriction-enabled";
                default: throw new ArgumentOutOfRangeException("item", item, "Unknown VicinityToolItem value!");
            }
        }

        private string GetContextMenuOutputName(ContextMenuShot shot)
        {
            // Same mapping for the context menu shots; the prefix after context_ names the area
            // the menu belongs to.
            switch (shot)
            {
                case ContextMenuShot.ProjectAddOptimized: return "context_project_add-optimized";
                case ContextMenuShot.ProjectRemoveProject: return "context_project_remove-project";
                case ContextMenuShot.ProjectStopProcess: return "context_project_stop-process";
                case ContextMenuShot.StructureEditStructure: return "context_structure_edit-structure";
                case ContextMenuShot.ViewportDisplayOptions: return "context_visualization_display-options";
                default: throw new ArgumentOutOfRangeException("shot", shot, "Unknown ContextMenuShot value!");
            }
        }

        private string GetProjectsToolOutputName(ProjectsToolItem item)
        {
            // Same mapping for the Projects panel drop-down items.
            switch (item)
            {
                case ProjectsToolItem.RemoveCurr: return "toolbar_remove-projects_remove-current-project";
                case ProjectsToolItem.RemoveAll: return "toolbar_remove-projects_remove-all-projects";
                default: throw new ArgumentOutOfRangeException("item", item, "Unknown ProjectsToolItem value!");
            }
        }

        private void Save(Bitmap bitmap, string name)
        {
            // Writes name.png into the output directory; names come from the mapping methods and
            // the shot tables.
            string path = Path.Combine(outputDirectory, name + ".png");
            bitmap.Save(path, ImageFormat.Png);
        }
    }
}
