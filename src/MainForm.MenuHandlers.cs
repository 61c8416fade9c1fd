using System;
using System.Collections.Generic;
using System.IO;
using System.Numerics;
using System.Text;
using System.Windows.Forms;
using System.Threading.Tasks;
using Microsoft.WindowsAPICodePack.Dialogs;

namespace checkCIF_DFT
{
    public partial class MainForm : Form
    {
        //Shortcuts
        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Keys are dispatched by the focused control. Arrows and Home act on the model only
            // when the OpenGL panel has focus.
            if (panelOpenGL.Focused)
            {
                if (e.KeyCode == Keys.Left)
                    appManager.OpenGlEngine.MoveModel(Direction.Left);
                else if (e.KeyCode == Keys.Right)
                    appManager.OpenGlEngine.MoveModel(Direction.Right);
                else if (e.KeyCode == Keys.Down)
                    appManager.OpenGlEngine.MoveModel(Direction.Down);
                else if (e.KeyCode == Keys.Up)
                    appManager.OpenGlEngine.MoveModel(Direction.Up);
                else if (e.KeyCode == Keys.Home)
                    appManager.OpenGlEngine.ResetModelPosition();
#if DEBUG
                // The view as a views.txt row for the media mode, pasted after the image name.
                else if (e.KeyCode == Keys.C && e.Control && e.Shift)
                    Clipboard.SetText(ViewFixture.FormatView(GetView()));
#endif
            }
            else if (treeViewProjects.Focused)
            {
                if (e.KeyCode == Keys.Return)
                {
                    // Return on a selected node acts like a left click on it.
                    if (treeViewProjects.SelectedNode != null)
                        TreeNode_LeftClick(treeViewProjects.SelectedNode);
                }
                else if (e.KeyCode == Keys.Delete)
                {
                    // The null-conditional makes both tests false when nothing is selected. Level
                    // 0 nodes are projects and get a confirmation; an output node removes the
                    // output from its parent project.
                    if (treeViewProjects.SelectedNode?.Level == 0)
                        RemoveProjectWithConfirmation(FindProject(treeViewProjects.SelectedNode));
                    else if (treeViewProjects.SelectedNode?.Name == TreeNodeCodeName.output.ToString())
                        appManager.RemoveOutputStructure(FindProject(treeViewProjects.SelectedNode.Parent));
                }
            }
        }

        //File tab
        private void Tsmi_File_DropDownOpening(object sender, EventArgs e)
        {
            // Adding an output needs an input without an output, and removing needs both. With no
            // focused project, both items are disabled.
            tsmi_File_AddOpt.Enabled = appManager.FocusedProject?.StructureInput != null && appManager.FocusedProject?.StructureOutput == null;
            tsmi_File_RemoveOpt.Enabled = appManager.FocusedProject?.StructureInput != null && appManager.FocusedProject?.StructureOutput != null;
            tsmi_File_SaveAs.Enabled = FocusedStructure != null;
        }
        private void Tsmi_File_OpenCif_Click(object sender, System.EventArgs e)
        {
            SetStatusStripText("Loading structures...");
            // The callback stores the chosen folder, so the next open dialog starts there.
            string[] files = PickFiles(openCifInitDir, "CIF|*.cif", dir => openCifInitDir = dir);
            // Cancel or an empty selection resets the status to Ready; nothing is opened.
            if (files == null || files.Length == 0)
            {
                SetStatusStripText("Ready");
                return;
            }
            appManager.OpenStructureFiles(files);
        }
        private void Tsmi_File_OpenCifAddOpt_Click(object sender, System.EventArgs e)
        {
            SetStatusStripText("Loading structures...");
            string[] files = PickFiles(openCifAddOptInitDir, "CIF|*.cif", dir => openCifAddOptInitDir = dir);
            if (files == null || files.Length == 0)
            {
                SetStatusStripText("Ready");
                return;
            }
            appManager.ImportManager.OpenStructureFilePairs(files);
        }
        private void Tsmi_File_AddOpt_Click(object sender, System.EventArgs e)
        {
            SetStatusStripText("Loading structures...");
            string file = PickFile("CIF|*.cif");
            if (file == null)
            {
                SetStatusStripText("Ready");
                return;
            }
            // The loaded file becomes the output of the focused structure's project.
            appManager.OpenOutputStructureFile(file, FocusedStructure.AssociatedProject);
        }
        private void Tsmi_File_RemoveOpt_Click(object sender, System.EventArgs e)
        {
            appManager.RemoveOutputStructure(FocusedStructure.AssociatedProject);
        }
        private void Tsmi_File_SaveAs_Click(object sender, System.EventArgs e)
        {
            // The dialog opens in the structure's own folder with its name minus extension. The
            // file type comes from the filter the user picks.
            string dirPath = Path.GetDirectoryName(FocusedStructure.PathFile);
            string fileName = Path.GetFileNameWithoutExtension(FocusedStructure.PathFile);
            // The two entries are combined into one dialog filter by
            // DialogHelper.CreateMultiFilter.
            string[] extensions = new string[2] { "CIF|*.cif", "XYZ|*.xyz" };

            string fileSave;
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.InitialDirectory = dirPath;
                sfd.FileName = fileName;
                sfd.Filter = DialogHelper.CreateMultiFilter(extensions);

                if (sfd.ShowDialog() != DialogResult.OK)
                    return;

                fileSave = sfd.FileName;
            }
            // The success message is shown only if the export returns without an exception.
            try
            {
                appManager.ExportStructure(fileSave, FocusedStructure);
            } 
            catch (Exception ex)
            {
                MessageBox.Show($"Unable to save structure!\n{ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            MessageBox.Show($"Structure was successfully saved!", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        private void Tsmi_File_Exit_Click(object sender, System.EventArgs e)
        {
            Application.Exit();
        }

        //Edit tab
        private void Tsmi_Edit_DropDownOpening(object sender, EventArgs e)
        {
            //Ensure a structure is selected and does not already have output structure
            tsmi_Edit_EditStruc.Enabled = FocusedStructure != null && FocusedStructure == appManager.FocusedProject.StructureInput
                                                                    && !appManager.IsCalculationConnectedToProject(appManager.FocusedProject);
        }
        
        private void Tsmi_Edit_EditStruc_Click(object sender, System.EventArgs e)
        {
            EditStructure(appManager.FocusedProject);
        }

        //View tab
        private void Tsmi_View_DropDownOpening(object sender, EventArgs e)
        {
            tsmi_View_AtomsVicin.Enabled = FocusedStructure != null;
        }
        private void Tsmi_View_AtomsVicin_DropDownOpening(object sender, EventArgs e)
        {
            //Ensure a focused atom exists
            tsmi_View_AtomsVicin_RadRestEnab.Enabled = appManager.RestrictionCenter != null;
            // The check mark is re-read from the current display mode each time the menu opens.
            tsmi_View_AtomsVicin_RadRestEnab.Checked = appManager.DisplayMode == DisplayMode.RadiusRestricted;
        }
        private void Tsmi_View_DispOptions_Click(object sender, System.EventArgs e) => OpenDisplayOptions();
        private void Tsmi_View_AtomsVicin_ShowAtomsVicin_Click(object sender, System.EventArgs e) => OpenShowAtomVicinity();
        private void Tsmi_View_AtomsVicin_RadRestEnab_Click(object sender, System.EventArgs e) => ToggleRadiusRestriction();
        private void Tsmi_View_Toolbars_StrucInfo_Click(object sender, System.EventArgs e)
        {
            // The check state is flipped before ApplyToolbarVisibility is called.
            tsmi_View_Toolbars_StrucInfo.Checked = !tsmi_View_Toolbars_StrucInfo.Checked;
            ApplyToolbarVisibility();
        }
        private void Tsmi_View_Toolbars_Projects_Click(object sender, System.EventArgs e)
        {
            tsmi_View_Toolbars_Projects.Checked = !tsmi_View_Toolbars_Projects.Checked;
            ApplyToolbarVisibility();
        }
        private void Tsmi_View_Toolbars_Processes_Click(object sender, System.EventArgs e)
        {
            tsmi_View_Toolbars_Processes.Checked = !tsmi_View_Toolbars_Processes.Checked;
            ApplyToolbarVisibility();
        }

        //Setup tab
        private void Tsmi_Setup_Caltors_Qe_Click(object sender, EventArgs e)
        {
            //Open setup window
            using (QeSettingsForm qsf = new QeSettingsForm(appManager.Configuration.QeConfig))
            {
                // The configuration is saved only when the dialog closes with OK.
                if (qsf.ShowDialog() == DialogResult.OK)
                    appManager.SaveConfiguration();
            }
        }
        private void Tsmi_Setup_Caltors_Castep_Click(object sender, EventArgs e)
        {
            //Open setup window
            using (CastepSettingsForm cast = new CastepSettingsForm(appManager.Configuration.CastepConfig))
            {
                // The configuration is saved only when the dialog closes with OK.
                if (cast.ShowDialog() == DialogResult.OK)
                    appManager.SaveConfiguration();
            }
        }
        private void Tsmi_Setup_Caltors_Gulp_Click(object sender, EventArgs e)
        {
            //Open setup window
            using (GulpSettingsForm gsf = new GulpSettingsForm(appManager.Configuration.GulpConfig))
            {
                // The configuration is saved only when the dialog closes with OK.
                if (gsf.ShowDialog() == DialogResult.OK)
                    appManager.SaveConfiguration();
            }
        }
        private void Tsmi_Setup_CheckCifDft_Click(object sender, EventArgs e)
        {
            //Open setup window
            BondsConfig bondsConfigOld = appManager.Configuration.BondsConfig.Clone();
            ThermalExpansionConfig thermalSettingsOld = appManager.Configuration.StructuresAnalysisConfig.ThermalExpansionConfig.Clone();
            using (CheckCifDftSetupForm ccdsf = new CheckCifDftSetupForm(appManager.Configuration))
            {
                // Cancel returns before saving, re-analysis or redraw, so the stored configuration
                // is left as it was.
                if (ccdsf.ShowDialog() != DialogResult.OK)
                    return;
            }
            appManager.SaveConfiguration();

            // Re-analysis runs only when the bond or thermal expansion settings differ from the
            // copies. bondsChanged is passed on so the manager can tell which of the two changed.
            bool bondsChanged = !appManager.Configuration.BondsConfig.HasSameValues(bondsConfigOld);
            bool thermalChanged = !appManager.Configuration.StructuresAnalysisConfig.ThermalExpansionConfig.HasSameValues(thermalSettingsOld);
            if (bondsChanged || thermalChanged)
            {
                appManager.ApplyAnalysisSettingsChange(bondsChanged);

                //Comparison windows still display the previous analysis settings
                var projects = appManager.GetProjects();
                for (int i = 0; i < projects.Count; i++)
                    RemoveComparisonDisplay(projects[i]);
            }
            // The title and scene are refreshed after any OK, even when no analysis setting
            // changed, because the form can change other configuration too.
            SetWindowTitle(FocusedStructure?.Name);
            appManager.OpenGlEngine.InvalidateScene();
            appManager.OpenGlEngine.Redraw();
        }
        private void Tsmi_Setup_Supercomp_Click(object sender, EventArgs e)
        {
            //Open setup window
            using (SuperCompSetupForm scsf = new SuperCompSetupForm(appManager.Configuration.SuperCompConfig, appManager.Configuration.ProgramUsed))
            {
                // The configuration is saved only when the dialog closes with OK.
                if (scsf.ShowDialog() == DialogResult.OK)
                    appManager.SaveConfiguration();
            }
        }
        private void tsmi_Setup_Local_Click(object sender, EventArgs e)
        {
            //Open setup window
            using (LocalCompSettingsForm lcsf = new LocalCompSettingsForm(appManager.Configuration.LocalCompConfig, appManager.Configuration.ProgramUsed))
            {
                // The configuration is saved only when the dialog closes with OK.
                if (lcsf.ShowDialog() == DialogResult.OK)
                    appManager.SaveConfiguration();
            }
        }

        //Run tab
        private void Tsmi_Run_DropDownOpening(object sender, EventArgs e)
        {
            // FocusedStructure is checked first, so the rest is evaluated only when a structure is
            // focused. The rule matches GetRunnableStructurePairs: the structure is the input,
            // there is no output, and no queued or running calculation is tied to the project.
            tsmi_Run_RunCalcCurr.Enabled = FocusedStructure != null && FocusedStructure == appManager.FocusedProject.StructureInput
                                                                    && appManager.FocusedProject.StructureOutput == null
                                                                    && !appManager.IsCalculationConnectedToProject(appManager.FocusedProject);
            // The verification variants follow the plain run items exactly.
            tsmi_Run_RunCalcVerif_Curr.Enabled = tsmi_Run_RunCalcCurr.Enabled;
            // Unlike the single-structure item, this is enabled whenever any project exists, even
            // if none can run. The click handler then reports "Nothing to run" instead of opening
            // an empty chooser.
            tsmi_Run_RunCalcColl.Enabled = appManager.GetProjects().Count > 0;
            tsmi_Run_RunCalcVerif_Coll.Enabled = tsmi_Run_RunCalcColl.Enabled;

            tsmi_Run_RunCalc.Enabled = tsmi_Run_RunCalcCurr.Enabled || tsmi_Run_RunCalcColl.Enabled;
            tsmi_Run_RunCalcVerif.Enabled = tsmi_Run_RunCalc.Enabled;

            // Stopping is offered only while a job is running.
            tsmi_Run_StopProc.Enabled = appManager.IsJobRunning();
        }
        private void Tsmi_Run_Run_Calc_Curr_Click(object sender, System.EventArgs e)
        {
            var pair = new ProjectStructurePair(appManager.FocusedProject, FocusedStructure);
            appManager.QueueJob(pair);
        }
        private void Tsmi_Run_Run_Calc_Coll_Click(object sender, EventArgs e)
        {
            // An empty list shows a message instead of the chooser, so the user is never asked to
            // pick from nothing.
            List<ProjectStructurePair> pairs = GetRunnableStructurePairs();
            if (pairs.Count == 0)
            {
                MessageBox.Show($"There are no input structures to calculate: every one already has an optimized structure or a running or queued calculation.",
                              "Nothing to run",
                              MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            using (ChooseFromStructuresForm csf = CreateRunCollectionForm(pairs))
            {
                if (csf.ShowDialog() != DialogResult.OK)
                    return;

                List<Structure> structuresToRun = csf.StructuresChosen;
                for (int i = 0; i < structuresToRun.Count; i++)
                    appManager.QueueJob(new ProjectStructurePair(structuresToRun[i].AssociatedProject, structuresToRun[i]));
            }
        }
        private void Tsmi_Run_Run_Calc_Verif_Curr_Click(object sender, System.EventArgs e)
        {
            Project project = appManager.FocusedProject;
            // The project is added to verificationProjects before its job is queued, so it is
            // already marked when the queue receives it.
            verificationProjects.Add(project);
            appManager.QueueJob(new ProjectStructurePair(project, FocusedStructure));
        }
        private void Tsmi_Run_Run_Calc_Verif_Coll_Click(object sender, EventArgs e)
        {
            List<ProjectStructurePair> pairs = GetRunnableStructurePairs();
            if (pairs.Count == 0)
            {
                MessageBox.Show($"There are no input structures to calculate: every one already has an optimized structure or a running or queued calculation.",
                              "Nothing to run",
                              MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            using (ChooseFromStructuresForm csf = CreateRunCollectionForm(pairs))
            {
                if (csf.ShowDialog() != DialogResult.OK)
                    return;

                List<Structure> structuresToRun = csf.StructuresChosen;
                for (int i = 0; i < structuresToRun.Count; i++)
                {
                    Project project = structuresToRun[i].AssociatedProject;
                    // Each chosen structure's own project is marked for verification, not the
                    // focused one.
                    verificationProjects.Add(project);
                    appManager.QueueJob(new ProjectStructurePair(project, structuresToRun[i]));
                }
            }
        }

        //Input structures that can still be sent off for calculation
        private List<ProjectStructurePair> GetRunnableStructurePairs()
        {
            IReadOnlyList<Project> projects = appManager.GetProjects();
            var pairsRunnable = new List<ProjectStructurePair>();
            for (int i = 0; i < projects.Count; i++)
            {
                // Same three conditions as the run-current menu item. A project appears at most
                // once, paired with its input structure.
                if (projects[i].StructureInput != null && projects[i].StructureOutput == null && !appManager.IsCalculationConnectedToProject(projects[i]))
                    pairsRunnable.Add(new ProjectStructurePair(projects[i], projects[i].StructureInput));
            }
            return pairsRunnable;
        }
        /// <summary>
        /// Both collection-run handlers share this chooser; only the button and panel text are set
        /// here.
        /// </summary>
        private static ChooseFromStructuresForm CreateRunCollectionForm(IReadOnlyList<ProjectStructurePair> pairs) => new ChooseFromStructuresForm(pairs)
        {
            ButtonOkText = "Run",
            PanelRightText = "Perform calculation"
        };
        private void Tsmi_Run_StopProc_Curr_Click(object sender, System.EventArgs e)
        {
            DialogResult dialogResult = MessageBox.Show("Are you sure you want to stop this process? All progress will be lost!", "Are you sure?", MessageBoxButtons.YesNo);
            // Only an explicit No cancels; Yes stops the job.
            if (dialogResult == DialogResult.No)
                return;

            appManager.StopCurrentJob();
        }
        private void Tsmi_Run_StopProc_All_Click(object sender, System.EventArgs e)
        {
            DialogResult dialogResult = MessageBox.Show("Are you sure you want to stop current process and all waiting processes?", "Are you sure?", MessageBoxButtons.YesNo);
            if (dialogResult == DialogResult.No)
                return;

            appManager.StopAllJobs();
        }

        //Utilities tab
        private void Tsmi_Util_DropDownOpening(object sender, EventArgs e)
        {
            tsmi_Util_GenQeInput.Enabled = tsmi_Util_GenCastepInput.Enabled = 
                tsmi_Util_GenGulpInput.Enabled = FocusedStructure != null;
            tsmi_Util_CompTable_Projs.Enabled =  appManager.ProjectManager.Projects.Count != 0;
            // Alerts need both an input and an output structure in the focused project.
            tsmi_Util_Alerts.Enabled = appManager.FocusedProject?.StructureInput != null && appManager.FocusedProject?.StructureOutput != null;
        }
        private void Tsmi_Util_CompareStruc_DropDownOpening(object sender, EventArgs e)
        {
            //This structure has output structure to compare to
            tsmi_Util_CompareStruc_Curr.Enabled = appManager.FocusedProject?.StructureInput != null && appManager.FocusedProject?.StructureOutput != null;
        }
        private void Tsmi_Util_Gen_Qe_Input_Curr_Click(object sender, System.EventArgs e)
        {
            // Export parameters are asked for before the folder, so cancelling either dialog
            // creates no files.
            QeExportParams qeExportParams;
            using (QeExportForm qef = new QeExportForm())
            {
                if (qef.ShowDialog() != DialogResult.OK)
                    return;
                qeExportParams = qef.QeExportParams;
            }
            // The folder picker starts in the structure's folder; cancel creates nothing.
            string dirParent = PickFolder(Path.GetDirectoryName(FocusedStructure.PathFile));
            if (dirParent == null)
                return;

            try
            {
                appManager.ExportManager.ExportQeInputSingle(dirParent, FocusedStructure, qeExportParams);
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Unable to create Quantum ESPRESSO input!\n{ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            MessageBox.Show($"Quantum ESPRESSO input file was successfully created!", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        private async void Tsmi_Util_Gen_Qe_Input_Coll_Click(object sender, System.EventArgs e)
        {
            //Select which structures to include
            List<Structure> structuresChosen;
            using (ChooseFromStructuresForm csf = CreateGenerateInputForm(GetInputStructurePairs(), ProgramUsed.QE))
            {
                if (csf.ShowDialog() != DialogResult.OK)
                    return;
                structuresChosen = csf.StructuresChosen;
            }
            // An OK with nothing ticked ends silently, before any further dialogs.
            if (structuresChosen.Count == 0) //No selection made
                return;

            //Select export parameters
            QeExportParams qeExportParams;
            using (QeExportForm qef = new QeExportForm())
            {
                if (qef.ShowDialog() != DialogResult.OK) 
                    return;
                qeExportParams = qef.QeExportParams;
            }

            //Select save location
            string dirParent = PickFolder(Path.GetDirectoryName(structuresChosen[0].PathFile));
            if (dirParent == null)
                return;

            // The UI is put into busy state before the await. The finally restores it on success
            // and failure, and it also runs when the catch returns.
            Cursor = Cursors.WaitCursor;
            // The progress bar is sized to the number of structures chosen, one step each.
            ShowProgressBar(structuresChosen.Count);
            SetStatusStripText("Generating Quantum ESPRESSO input...");
            try
            {
                // The export runs off the UI thread so the form stays responsive. Awaiting it
                // brings its exception back into the try here.
                await Task.Run(() => appManager.ExportQeInputMulti(dirParent, structuresChosen, qeExportParams));
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Some Quantum ESPRESSO input files could not be created:\n{ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            finally
            {
                Cursor = Cursors.Default;
                HideProgressBar();
                SetStatusStripText("Ready");
            }

            MessageBox.Show($"Quantum ESPRESSO input files were successfully created!", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        private void Tsmi_Util_Gen_Castep_Input_Curr_Click(object sender, System.EventArgs e)
        {
            string dirParent = PickFolder(Path.GetDirectoryName(FocusedStructure.PathFile));
            if (dirParent == null)
                return;

            try
            {
                appManager.ExportManager.ExportCastepInputSingle(dirParent, FocusedStructure);
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Unable to create CASTEP input!\n{ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            MessageBox.Show($"CASTEP input files were successfully created!", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        private async void Tsmi_Util_Gen_Castep_Input_Coll_Click(object sender, System.EventArgs e)
        {
            //Select which structures to include
            List<Structure> structuresChosen;
            using (ChooseFromStructuresForm csf = CreateGenerateInputForm(GetInputStructurePairs(), ProgramUsed.CASTEP))
            {
                if (csf.ShowDialog() != DialogResult.OK) 
                    return;
                structuresChosen = csf.StructuresChosen;
            }
            if (structuresChosen.Count == 0) //No selection made
                return;

            //Select save location
            string dirParent = PickFolder(Path.GetDirectoryName(structuresChosen[0].PathFile));
            if (dirParent == null)
                return;

            Cursor = Cursors.WaitCursor;
            ShowProgressBar(structuresChosen.Count);
            SetStatusStripText("Generating CASTEP input...");
            try
            {
                await Task.Run(() => appManager.ExportCastepInputMulti(dirParent, structuresChosen));
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Some CASTEP input files could not be created:\n{ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            finally
            {
                Cursor = Cursors.Default;
                HideProgressBar();
                SetStatusStripText("Ready");    
            }

            MessageBox.Show($"CASTEP input files were successfully created!", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        private void Tsmi_Util_Gen_Gulp_Input_Curr_Click(object sender, System.EventArgs e)
        {
            string dirParent = PickFolder(Path.GetDirectoryName(FocusedStructure.PathFile));
            if (dirParent == null)
                return;

            try
            {
                appManager.ExportManager.ExportGulpInputSingle(dirParent, FocusedStructure);
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Unable to create GULP input!\n{ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            MessageBox.Show($"GULP input file was successfully created!", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        private async void Tsmi_Util_Gen_Gulp_Input_Coll_Click(object sender, System.EventArgs e)
        {
            //Select which structures to include
            List<Structure> structuresChosen;
            using (ChooseFromStructuresForm csf = CreateGenerateInputForm(GetInputStructurePairs(), ProgramUsed.GULP))
            {
                if (csf.ShowDialog() != DialogResult.OK) 
                    return;
                structuresChosen = csf.StructuresChosen;
            }
            if (structuresChosen.Count == 0) //No selection made
                return;

            //Select save location
            string dirParent = PickFolder(Path.GetDirectoryName(structuresChosen[0].PathFile));
            if (dirParent == null)
                return;

            Cursor = Cursors.WaitCursor;
            ShowProgressBar(structuresChosen.Count);
            SetStatusStripText("Generating GULP input...");
            try
            {
                await Task.Run(() => appManager.ExportGulpInputMulti(dirParent, structuresChosen));
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Some GULP input files could not be created:\n{ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            finally
            {
                Cursor = Cursors.Default;
                HideProgressBar();
                SetStatusStripText("Ready");
            }

            MessageBox.Show($"GULP input files were successfully created!", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        private void Tsmi_Util_Conv_Qe_Single_Click(object sender, System.EventArgs e)
        {
            //Pick and validate paths for QE calculation files and the original CIF
            string pathCif, pathOut;
            using (QeCifConvertForm cif = new QeCifConvertForm())
            {
                if (cif.ShowDialog() != DialogResult.OK)
                    return;

                pathCif = cif.PathCif;
                pathOut = cif.PathOut;
            }

            //Select save location
            string pathCifOut = PickOutputCifPath(pathCif);
            if (pathCifOut == null)
                return;

            //Convert
            try
            {
                appManager.ConvertQeOutputToCifSingle(pathCif, pathOut, pathCifOut);
            }
            catch (Exception ex)
            {
                // The exception message is shown as it stands, with no added heading.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            MessageBox.Show("Structure converted successfully!", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        private async void Tsmi_Util_Conv_Qe_Multi_Click(object sender, System.EventArgs e)
        {
            string dir = PickFolder(null);
            if (dir == null)
                return;

            Cursor = Cursors.WaitCursor;
            // 0 is passed because the number of structures in the folder is not known before the
            // background conversion scans it.
            ShowProgressBar(0);
            SetStatusStripText("Converting Quantum ESPRESSO output...");

            // result stays null when the conversion throws. The summary is then skipped and only
            // the exception message is shown.
            MultiConversionResult result = null;
            try
            {
                result = await Task.Run(() => appManager.ConvertQeOutputToCifMulti(dir));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // No finally is needed here: the catch does not return or rethrow, so this reset is
            // reached on both success and failure.
            Cursor = Cursors.Default;
            HideProgressBar();
            SetStatusStripText("Ready");

            if (result != null)
                ShowMultiConversionResult(result);
        }
        private void Tsmi_Util_Conv_Castep_Single_Click(object sender, System.EventArgs e)
        {
            //Pick and validate paths for CASTEP calculation files and the original CIF
            string pathCif, pathInCell, pathOutCell;
            using (CastepCifConvertForm cif = new CastepCifConvertForm())
            {
                if (cif.ShowDialog() != DialogResult.OK)
                    return;

                pathCif = cif.PathCif;
                pathInCell = cif.PathInCell;
                pathOutCell = cif.PathOutCell;
            }

            //Select save location
            string pathCifOut = PickOutputCifPath(pathCif);
            if (pathCifOut == null)
                return;

            //Convert
            try
            {
                appManager.ConvertCastepOutputToCifSingle(pathCif, pathInCell, pathOutCell, pathCifOut);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            MessageBox.Show("Structure converted successfully!", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        //Save location for a converted single structure, beside its original CIF
        private static string PickOutputCifPath(string pathCifOriginal)
        {
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.Filter = "CIF|*.cif";
                sfd.InitialDirectory = Path.GetDirectoryName(pathCifOriginal);
                // The default name sits beside the original with "-out" added, e.g. "abc.cif"
                // becomes "abc-out.cif".
                sfd.FileName = Path.GetFileNameWithoutExtension(pathCifOriginal) + "-out.cif";
                // Returns null on cancel, and callers then stop before converting.
                return sfd.ShowDialog() == DialogResult.OK ? sfd.FileName : null;
            }
        }
        private async void Tsmi_Util_Conv_Castep_Multi_Click(object sender, System.EventArgs e)
        {
            string dir = PickFolder(null);
            if (dir == null)
                return;

            Cursor = Cursors.WaitCursor;
            ShowProgressBar(0);
            SetStatusStripText("Converting CASTEP output...");

            MultiConversionResult result = null;
            try
            {
                result = await Task.Run(() => appManager.ConvertCastepOutputToCifMulti(dir));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            Cursor = Cursors.Default;
            HideProgressBar();
            SetStatusStripText("Ready");

            if (result != null)
                ShowMultiConversionResult(result);
        }

        //Message box summing up a batch conversion
        private void ShowMultiConversionResult(MultiConversionResult result)
        {
            var sb = new StringBuilder();
            // Example: 3 of 5 converted gives "Successfully converted 3/5 structures!", followed
            // by the errors.
            sb.AppendLine($"Successfully converted {result.SuccessCount}/{result.TotalCount} structures!");
            if (result.Errors.Count > 0)
            {
                sb.AppendLine();
                sb.AppendLine("Errors:");
                for (int i = 0; i < result.Errors.Count; i++)
                    sb.AppendLine(result.Errors[i]);
            }

            // Any error switches the icon to a warning and the title to "Completed with errors".
            MessageBoxIcon icon = result.Errors.Count == 0 ? MessageBoxIcon.Information : MessageBoxIcon.Warning;
            string title = result.Errors.Count == 0 ? "Success" : "Completed with errors";
            MessageBox.Show(sb.ToString(), title, MessageBoxButtons.OK, icon);
        }
        private void CompareCurrProjToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CompareProjectStructures(FocusedStructure.AssociatedProject, true);
        }
        private void Tsmi_Util_CompareStruc_Files_Click(object sender, System.EventArgs e)
        {
            //Select structures to compare
            string pathOrig, pathOptim;
            using (ChooseComparedStructuresForm ccsf = new ChooseComparedStructuresForm())
            {
                if (ccsf.ShowDialog() != DialogResult.OK)
                    return;

                pathOrig = ccsf.PathOrig;
                pathOptim = ccsf.PathOptim;
            }

            Project project;
            try
            {
                // The two files are opened as a new project. If either fails to load, nothing is
                // compared.
                project = appManager.OpenStructurePairAsProject(pathOrig, pathOptim);
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Unable to load the structures!\n{ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            CompareProjectStructures(project, true);
        }
        private void CompareProjectStructures(Project project, bool showWindow = true)
        {
            // Descriptors are recalculated on every call, including when a display entry already
            // exists.
            appManager.CalculateDescriptors(project, false);

            //Add node for comparison in tree view.
            if (!comparisonDisplayEntries.TryGetValue(project, out ComparisonDisplayEntry display))
            {
                display = new ComparisonDisplayEntry(AddComparisonTreeNode(project));
                comparisonDisplayEntries[project] = display;
            }

            // With false (job verification), only the tree node and descriptors are prepared.
            if (showWindow)
                ShowOrFocusComparisonForm(display, project);
        }
        private void ShowAlertsToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            ShowAlertReport();
        }
    }
}
