/*
 * Keeps the projects tree view and its context menus in step with the application's project, job
 * and import events, and maps enum values to the form's menu items, tree nodes and their screen
 * rectangles. Each project gets one root node whose Name is its numeric id, with child nodes for
 * its input structure, output structure, job state and comparison, all found by their fixed Name
 * strings. Queued QE, CASTEP and GULP jobs get an entry in a per-program dictionary keyed by
 * JobRecord, holding the job-state node, a clone of the settings taken at queue time, the last
 * status received and any open text form. Status and finish events update those entries, and the
 * job-state text forms are rebuilt from them. A left click on a node is dispatched by that node's
 * Name to focus a structure or to open a job-state form.
 */
using checkCIF_DFT.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace checkCIF_DFT
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Maps each SubMenuEntry value to its menu item field; any value without a case throws
        /// ArgumentOutOfRangeException, so a new enum member needs its own case here.
        /// </summary>
        private ToolStripMenuItem GetSubMenuEntryItem(SubMenuEntry entry)
        {
            switch (entry)
            {
                case SubMenuEntry.ViewAtomsVicinShow:
                    return tsmi_View_AtomsVicin_ShowAtomsVicin;
                case SubMenuEntry.RunRunCalcCurr:
                    return tsmi_Run_RunCalcCurr;
                case SubMenuEntry.RunRunCalcColl:
                    return tsmi_Run_RunCalcColl;
                case SubMenuEntry.RunRunCalcVerifCurr:
                    return tsmi_Run_RunCalcVerif_Curr;
                case SubMenuEntry.RunRunCalcVerifColl:
                    return tsmi_Run_RunCalcVerif_Coll;
                case SubMenuEntry.RunStopProcCurr:
                    return tsmi_Run_StopProc_Curr;
                case SubMenuEntry.RunStopProcAll:
                    return tsmi_Run_StopProc_All;
                case SubMenuEntry.UtilGenQeInputCurr:
                    return tsmi_Util_GenQeInput_Curr;
                case SubMenuEntry.UtilGenQeInputColl:
                    return tsmi_Util_GenQeInput_Coll;
                case SubMenuEntry.UtilGenCastepInputCurr:
                    return tsmi_Util_GenCastepInput_Curr;
                case SubMenuEntry.UtilGenCastepInputColl:
                    return tsmi_Util_GenCastepInput_Coll;
                case SubMenuEntry.UtilGenGulpInputCurr:
                    return tsmi_Util_GenGulpInput_Curr;
                case SubMenuEntry.UtilGenGulpInputColl:
                    return tsmi_Util_GenGulpInput_Coll;
                case SubMenuEntry.SetupCaltorsQe:
                    return tsmi_Setup_Caltors_Qe;
                case SubMenuEntry.SetupCaltorsCastep:
                    return tsmi_Setup_Caltors_Castep;
                case SubMenuEntry.SetupCaltorsGulp:
                    return tsmi_Setup_Caltors_Gulp;
                case SubMenuEntry.UtilCompareStrucCurr:
                    return tsmi_Util_CompareStruc_Curr;
                case SubMenuEntry.UtilCompareStrucFiles:
                    return tsmi_Util_CompareStruc_Files;
                case SubMenuEntry.ViewAtomsVicinRadRest:
                    return tsmi_View_AtomsVicin_RadRestEnab;
                default:
                    throw new ArgumentOutOfRangeException(nameof(entry), entry, "Unknown SubMenuEntry value!");
            }
        }

        /// <summary>
        /// Maps the two ProjectsToolItem values to their Projects menu items; any other value
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        private ToolStripMenuItem GetProjectsToolItem(ProjectsToolItem item)
        {
            switch (item)
            {
                case ProjectsToolItem.RemoveCurr:
                    return tsmi_Projects_RemoveCurr;
                case ProjectsToolItem.RemoveAll:
                    return tsmi_Projects_RemoveAll;
                default:
                    throw new ArgumentOutOfRangeException(nameof(item), item, "Unknown ProjectsToolItem value!");
            }
        }

        /// <summary>
        /// Finds the project's root node, then scans only its direct children for one whose Name
        /// equals the enum's text, which is the Name the Create*TreeNode methods assign. The first
        /// match wins, so with several job-state nodes the oldest one added is returned. Throws
        /// InvalidOperationException when the project has no such child.
        /// </summary>
        private TreeNode FindProjectChildNode(Project project, TreeNodeCodeName name)
        {
            TreeNode projectNode = FindProjectTreeNode(project);

            for (int i = 0; i < projectNode.Nodes.Count; i++)
            {
                if (projectNode.Nodes[i].Name == name.ToString())
                {
                    return projectNode.Nodes[i];
                }
            }

            throw new InvalidOperationException(string.Format("Project '{0}' has no '{1}' node.", project.Name, name));
        }

        /// <summary>
        /// Selects the child node and returns its bounds in screen coordinates; TreeNode.Bounds is
        /// relative to the tree view's client area, so RectangleToScreen is needed before the
        /// rectangle can be compared with other on-screen positions.
        /// </summary>
        private Rectangle SelectProjectChildNode(Project project, TreeNodeCodeName name)
        {
            TreeNode childNode = FindProjectChildNode(project, name);
            treeViewProjects.SelectedNode = childNode;
            return treeViewProjects.RectangleToScreen(childNode.Bounds);
        }

        /// <summary>
        /// Maps each VicinityToolItem value to its atoms-vicinity menu item; unknown values throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        private ToolStripMenuItem GetVicinityToolItem(VicinityToolItem item)
        {
            switch (item)
            {
                case VicinityToolItem.ShowAtomsVicin:
                    return tsmi_AtomsVicin_ShowAtomsVicin;
                case VicinityToolItem.RadRestEnab:
                    return tsmi_AtomsVicin_RadRestEnab;
                default:
                    throw new ArgumentOutOfRangeException(nameof(item), item, "Unknown VicinityToolItem value!");
            }
        }

        /// <summary>
        /// Returns the tree node whose context menu belongs to the given shot. The add and remove
        /// shots use the focused project's root node, the stop shot uses the first project in the
        /// manager's list, so at least one project must exist, and the edit shot uses the focused
        /// project's input node.
        /// </summary>
        private TreeNode GetContextMenuTreeNode(ContextMenuShot shot)
        {
            switch (shot)
            {
                case ContextMenuShot.ProjectAddOptimized:
                case ContextMenuShot.ProjectRemoveProject:
                    return FindProjectTreeNode(appManager.FocusedProject);
                case ContextMenuShot.ProjectStopProcess:
                    return FindProjectTreeNode(appManager.GetProjects()[0]);
                case ContextMenuShot.StructureEditStructure:
                    return FindInputStructureTreeNode(appManager.FocusedProject);
                default:
                    throw new ArgumentOutOfRangeException(nameof(shot), shot, "ContextMenuShot has no tree node!");
            }
        }

        /// <summary>
        /// The viewport display options menu is the OpenGL panel's own menu; every other shot uses
        /// the menu attached to a tree node when that node was created.
        /// </summary>
        private ContextMenuStrip GetContextMenu(ContextMenuShot shot)
        {
            if (shot == ContextMenuShot.ViewportDisplayOptions)
            {
                return panelOpenGL.ContextMenuStrip;
            }
            else
            {
                return GetContextMenuTreeNode(shot).ContextMenuStrip;
            }
        }

        /// <summary>
        /// Project and structure menu items are found by the Name set in the Create*ContextItem
        /// methods, so reordering menu items does not affect them. The viewport menu is read by
        /// position instead: its first item must be a ToolStripMenuItem or the cast throws
        /// InvalidCastException.
        /// </summary>
        private ToolStripMenuItem GetContextMenuItem(ContextMenuShot shot)
        {
            ContextMenuStrip contextMenu = GetContextMenu(shot);

            switch (shot)
            {
                case ContextMenuShot.ProjectAddOptimized:
                    return FindContextMenuItemByName(contextMenu, ContextMenuItemName.addOptimStruc);
                case ContextMenuShot.ProjectRemoveProject:
                    return FindContextMenuItemByName(contextMenu, ContextMenuItemName.removeProj);
                case ContextMenuShot.ProjectStopProcess:
                    return FindContextMenuItemByName(contextMenu, ContextMenuItemName.stopProcess);
                case ContextMenuShot.StructureEditStructure:
                    return FindContextMenuItemByName(contextMenu, ContextMenuItemName.editStruc);
                case ContextMenuShot.ViewportDisplayOptions:
                    return (ToolStripMenuItem)contextMenu.Items[0];
                default:
                    throw new ArgumentOutOfRangeException(nameof(shot), shot, "Unknown ContextMenuShot value!");
            }
        }

        /// <summary>
        /// Estimates where a menu item's text appears on screen by skipping a square image margin
        /// as wide as the item is tall and centring the measured text vertically. For an item at
        /// (100, 200) sized 150×22 with text measuring 60×15, x = 100 + 22 = 122 and y = 200 + (22
        /// − 15) / 2 = 203, since integer division gives 3.
        /// </summary>
        private Rectangle GetMenuItemTextScreenBounds(ToolStripMenuItem item, Rectangle itemScreen)
        {
            Size textSize = TextRenderer.MeasureText(item.Text, item.Font);
            int xScreen = itemScreen.Left + itemScreen.Height; // height == width
            int yScreen = itemScreen.Top + (itemScreen.Height - textSize.Height) / 2;
            return new Rectangle(xScreen, yScreen, textSize.Width, textSize.Height);
        }

        /// <summary>
        /// Returns a copy of the item's image with its transparent colour applied; Color.Empty
        /// means no transparent colour was set, so the copy is returned unchanged. The caller owns
        /// the new bitmap.
        /// </summary>
        private Image GetToolbarItemImage(ToolStripItem item)
        {
            Bitmap bitmap = new Bitmap(item.Image); // we don't want to modify the original picture
            if (item.ImageTransparentColor != Color.Empty)
            {
                bitmap.MakeTransparent(item.ImageTransparentColor);
            }
            return bitmap;
        }

        // App Manager event handling methods
        private void JobManager_JobQueued(JobRecord record)
        {
            // Every queued job gets a calculation-data row, but only QE, CASTEP and GULP jobs get
            // a job-state node and a display entry; jobs from any other program have neither.
            AddCalcDataRow(record);

            if (record.ProgramUsed == ProgramUsed.QE)
            {
                // The job-state node goes under the project's root node with the record in its
                // Tag. The entry is stored with the indexer, so a record queued again replaces its
                // earlier entry rather than throwing.
                TreeNode jobStateNode = AddJobStateTreeNode(record);
                // Store the checkCIF-DFT settings used for this job
                QeConfig clonedQe = appManager.Configuration.QeConfig.Clone();
                qeJobDisplayEntries[record] = new QeJobDisplayEntry(jobStateNode, clonedQe);
            }
            else if (record.ProgramUsed == ProgramUsed.CASTEP)
            {
                TreeNode jobStateNode = AddJobStateTreeNode(record);
                CastepConfig clonedCastep = appManager.Configuration.CastepConfig.Clone();
                castepJobDisplayEntries[record] = new CastepJobDisplayEntry(jobStateNode, clonedCastep);
            }
            else if (record.ProgramUsed == ProgramUsed.GULP)
            {
                TreeNode jobStateNode = AddJobStateTreeNode(record);
                GulpConfig clonedGulp = appManager.Configuration.GulpConfig.Clone();
                gulpJobDisplayEntries[record] = new GulpJobDisplayEntry(jobStateNode, clonedGulp);
            }
        }

        /// <summary>
        /// All three refresh calls are made because each returns at once unless the record is in
        /// its own dictionary, so only the matching program's form is updated. A null status means
        /// the summary is built with no progress yet.
        /// </summary>
        private void JobManager_JobStarted(JobRecord record)
        {
            // Display status
            UpdateCalcDataStatus(record);
            RefreshQeJobStateForm(record, null);
            RefreshCastepJobStateForm(record, null);
            RefreshGulpJobStateForm(record, null);
        }

        /// <summary>
        /// A job that ends in any status other than Finished is taken out of verificationProjects,
        /// so VerifyFinishedJob will not compare its structures. The forms are refreshed with each
        /// entry's LastStatus so they keep the final progress shown instead of reverting to the
        /// null status used at start.
        /// </summary>
        private void JobManager_JobFinished(JobRecord record)
        {
            UpdateCalcDataStatus(record);

            if (record.JobInfo.Status != JobStatus.Finished)
            {
                verificationProjects.Remove(record.ProjectStructurePair.Project);
            }

            //// QE job state
            if (qeJobDisplayEntries.TryGetValue(record, out QeJobDisplayEntry qeEntry))
            {
                RefreshQeJobStateForm(record, qeEntry.LastStatus);
            }

            //// Castep job state
            if (castepJobDisplayEntries.TryGetValue(record, out CastepJobDisplayEntry castepEntry))
            {
                RefreshCastepJobStateForm(record, castepEntry.LastStatus);
            }

            //// Gulp job state
            if (gulpJobDisplayEntries.TryGetValue(record, out GulpJobDisplayEntry gulpEntry))
            {
                RefreshGulpJobStateForm(record, gulpEntry.LastStatus);
            }
        }

        /// <summary>
        /// Updates the step counts in the calculation-data row, then keeps the status as LastStatus
        /// so a job-state form opened later, or refreshed when the job finishes, still shows this
        /// progress.
        /// </summary>
        private void JobManager_QeStatusUpdated(JobRecord record, QeStatusInfo status)
        {
            UpdateCalcDataStepsDone(record, status.NumStepsDone, status.NumStepsToDo);

            // Job state form
            if (qeJobDisplayEntries.TryGetValue(record, out QeJobDisplayEntry entry))
            {
                entry.LastStatus = status;
                RefreshQeJobStateForm(record, status);
            }
        }

        /// <summary>
        /// A finished QE calculation triggers the structure comparison when the project was queued
        /// for verification.
        /// </summary>
        private void JobManager_QeCalculationFinished(JobRecord record, QeStatusInfo status)
        {
            VerifyFinishedJob(record);
        }

        /// <summary>
        /// Same flow as the QE handler: steps-done row first, then the stored LastStatus and any
        /// open CASTEP form.
        /// </summary>
        private void JobManager_CastepStatusUpdated(JobRecord record, CastepStatusInfo status)
        {
            UpdateCalcDataStepsDone(record, status.NumStepsDone, status.NumStepsToDo);

            if (castepJobDisplayEntries.TryGetValue(record, out CastepJobDisplayEntry entry))
            {
                entry.LastStatus = status;
                RefreshCastepJobStateForm(record, status);
            }
        }

        /// <summary>
        /// A finished CASTEP calculation triggers the same verification check as QE.
        /// </summary>
        private void JobManager_CastepCalculationFinished(JobRecord record, CastepStatusInfo status)
        {
            VerifyFinishedJob(record);
        }

        /// <summary>
        /// Same flow as the QE handler for GULP status updates.
        /// </summary>
        private void JobManager_GulpStatusUpdated(JobRecord record, GulpStatusInfo status)
        {
            UpdateCalcDataStepsDone(record, status.NumStepsDone, status.NumStepsToDo);

            if (gulpJobDisplayEntries.TryGetValue(record, out GulpJobDisplayEntry entry))
            {
                entry.LastStatus = status;
                RefreshGulpJobStateForm(record, status);
            }
        }

        /// <summary>
        /// A finished GULP calculation triggers the same verification check as QE.
        /// </summary>
        private void JobManager_GulpCalculationFinished(JobRecord record, GulpStatusInfo status)
        {
            VerifyFinishedJob(record);
        }

        /// <summary>
        /// Remove both tests and clears the project's verification request, so the comparison runs
        /// at most once per request. It runs only when an output structure is present, and with
        /// showWindow false.
        /// </summary>
        private void VerifyFinishedJob(JobRecord record)
        {
            Project project = record.ProjectStructurePair.Project;

            // Do comparison
            if (verificationProjects.Remove(project) && project.StructureOutput != null)
            {
                CompareProjectStructures(project, showWindow: false);
            }
        }

        // Job state form creation & update
        private void RefreshQeJobStateForm(JobRecord record, QeStatusInfo status)
        {
            if (!qeJobDisplayEntries.TryGetValue(record, out QeJobDisplayEntry entry))
            {
                return;
            }

            if (entry.TextForm != null && !entry.TextForm.IsDisposed)
            {
                var lines = QeJobSummaryBuilder.Build(record, entry.QeConfig, status);
                entry.TextForm.SetLines(lines);
            }
        }

        /// <summary>
        /// CASTEP version of the QE refresh: no entry means not a CASTEP job, and closed or missing
        /// forms are skipped.
        /// </summary>
        private void RefreshCastepJobStateForm(JobRecord record, CastepStatusInfo status)
        {
            if (!castepJobDisplayEntries.TryGetValue(record, out CastepJobDisplayEntry entry))
            {
                return;
            }

            if (entry.TextForm != null && !entry.TextForm.IsDisposed)
            {
                var lines = CastepJobSummaryBuilder.Build(record, entry.CastepConfig, status);
                entry.TextForm.SetLines(lines);
            }
        }

        /// <summary>
        /// GULP version of the QE refresh, with the same checks.
        /// </summary>
        private void RefreshGulpJobStateForm(JobRecord record, GulpStatusInfo status)
        {
            if (!gulpJobDisplayEntries.TryGetValue(record, out GulpJobDisplayEntry entry))
            {
                return;
            }

            if (entry.TextForm != null && !entry.TextForm.IsDisposed)
            {
                var lines = GulpJobSummaryBuilder.Build(record, entry.GulpConfig, status);
                entry.TextForm.SetLines(lines);
            }
        }

        /// <summary>
        /// Sets the progress bar range to the total step count and shows a wait cursor until
        /// ProgressEnded restores it.
        /// </summary>
        private void ImportManager_ProgressStarted(ProgressStartedEventArgs e)
        {
            ShowProgressBar(e.StepsToDo);
            Cursor = Cursors.WaitCursor;
        }

        /// <summary>
        /// Shows a running count and the bare file name, for example "(2/5) sample.cif".
        /// </summary>
        private void ImportManager_StartedProcessingFile(FileProcessingEventArgs e)
        {
            SetStatusStripText($"({e.FilesProcessed}/{e.FilesToProcess}) {Path.GetFileName(e.PathFile)}");
        }

        /// <summary>
        /// DoEvents processes pending window messages so the progress bar and status text repaint
        /// while the import keeps running on the UI thread.
        /// </summary>
        private void ImportManager_ProgressUpdated(ProgressMadeEventArgs e)
        {
            UpdateProgressBar(e.StepsDone);
            Application.DoEvents();
        }

        /// <summary>
        /// Restores the cursor and status bar first. Any diagnostics are shown as a load summary.
        /// Only when there are none and nothing loaded does an error box appear, with text that
        /// depends on the import mode; an unlisted mode throws NotSupportedException.
        /// </summary>
        private void ImportManager_ProgressEnded(ImportProgressEndedEventArgs e)
        {
            Cursor = Cursors.Default;
            HideProgressBar();
            SetStatusStripText("Ready");

            // If problem(s) occurred, display log
            if (e.FileDiagnostics.Count > 0)
            {
                ShowLoadSummary(e);
            }
            // If there are not problems & the user was trying to open files, but none was valid
            else if (e.SuccessCount == 0)
            {
                string message;
                switch (e.ImportMode)
                {
                    case ImportMode.Input:
                        message = "No valid files were found!";
                        break;
                    case ImportMode.Pairs:
                        message = "No valid input pairs were found!\nLoad pairs of files in the form: \"file.cif\" and \"file-out.cif\"";
                        break;
                    default:
                        throw new NotSupportedException("ImportMode");
                }

                MessageBox.Show(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        // =====================
        // ProjectManager events
        // =====================
        private void ProjectManager_NewProjectAdded(Project project)
        {
            // Builds the project's nodes in order: root, then input, then output. Menu
            // availability is set here only when an output exists. An input-only project keeps the
            // menu defaults from creation, where "Add Optimized Structure" is enabled and "Remove
            // Optimized Structure" is disabled.
            TreeNode projectNode = AddProjectTreeNode(project);
            TreeNode inputNode = null;

            if (project.StructureInput != null)
            {
                inputNode = AddInputStructureTreeNode(project, projectNode);
            }

            if (project.StructureOutput != null)
            {
                AddOutputStructureTreeNode(project);
                SetProjectTreeNodeState(project, projectNode);
            }

            // If it was a properly import like a file pair (input + output)
            if (project.StructureInput != null && inputNode != null)
            {
                SetFocus(StructureModel.Input, project, inputNode);
            }
        }

        /// <summary>
        /// Clears the comparison display, tree node and calculation rows for the project, then
        /// calls Refocus after the project's nodes are removed from the tree.
        /// </summary>
        private void ProjectManager_ProjectRemoved(Project project)
        {
            RemoveComparisonDisplay(project);
            RemoveProjectTreeNode(project);
            RemoveCalcDataForProject(project);
            Refocus();
        }

        /// <summary>
        /// The old comparison is removed before the new output node is added, so a comparison made
        /// against an earlier output does not stay visible.
        /// </summary>
        private void ProjectManager_OutputStructureAdded(Project project)
        {
            // Remove previous comparison tree node if one exists
            RemoveComparisonDisplay(project);

            // The out parameter returns the project's root node, so the menu state can be updated
            // without searching the tree a second time.
            var outputNode = AddOutputStructureTreeNode(project, out TreeNode projectNode);
            SetFocus(StructureModel.Output, project, outputNode);

            // With an output now present, "Add Optimized Structure" is disabled and "Remove
            // Optimized Structure" is enabled.
            SetProjectTreeNodeState(project, projectNode);
        }

        /// <summary>
        /// Handles an output-structure removal by delegating to AfterOutputStructureRemoved.
        /// </summary>
        private void ProjectManager_OutputStructureRemoved(Project project)
        {
            AfterOutputStructureRemoved(project);
        }

        /// <summary>
        /// The node's Name holds the project id as text; FindProject parses it back with int.Parse.
        /// ImageKey values refer to the tree view's image list.
        /// </summary>
        private TreeNode CreateProjectTreeNode(string nodeText, int projectId)
        {
            return new TreeNode()
            {
                Text = nodeText,
                Name = projectId.ToString(),
                ImageKey = "folder_16x16.ico",
                SelectedImageKey = "folder_16x16.ico"
            };
        }

        /// <summary>
        /// Every input node has the same Name, so input nodes can only be told apart by searching
        /// inside a given project's root node.
        /// </summary>
        private TreeNode CreateInputStrucTreeNode(string inputFileName)
        {
            return new TreeNode()
            {
                Text = inputFileName,
                Name = TreeNodeCodeName.input.ToString(),
                ImageKey = "structure_16x16.ico",
                SelectedImageKey = "structure_16x16.ico"
            };
        }

        /// <summary>
        /// " (out)" is added to the display text only; the fixed Name is what lookups and
        /// left-click dispatch compare against.
        /// </summary>
        private TreeNode CreateOutputStrucTreeNode(string outputFileName)
        {
            return new TreeNode()
            {
                Text = outputFileName + " (out)",
                Name = TreeNodeCodeName.output.ToString(),
                ImageKey = "structure_16x16.ico",
                SelectedImageKey = "structure_16x16.ico"
            };
        }

        /// <summary>
        /// Tag holds the job record, which TreeNodeJobState_LeftClick casts back to find the job's
        /// display entry.
        /// </summary>
        private TreeNode CreateJobStateTreeNode(JobRecord record)
        {
            return new TreeNode()
            {
                Text = "Job State",
                Name = TreeNodeCodeName.jobState.ToString(),
                Tag = record,
                ImageKey = "note_16x16.ico",
                SelectedImageKey = "note_16x16.ico"
            };
        }

        /// <summary>
        /// Comparison nodes carry no Tag and no context menu.
        /// </summary>
        private TreeNode CreateComparisonTreeNode()
        {
            return new TreeNode()
            {
                Name = TreeNodeCodeName.comparison.ToString(),
                Text = "Comparison",
                ImageKey = "note_16x16.ico",
                SelectedImageKey = "note_16x16.ico"
            };
        }

        /// <summary>
        /// The project's context menu is built before the node is added at the top level of the
        /// tree.
        /// </summary>
        private TreeNode AddProjectTreeNode(Project project)
        {
            TreeNode projectNode = CreateProjectTreeNode(project.Name, project.Id);
            projectNode.ContextMenuStrip = CreateContextMenuProjectNode(project, projectNode);
            treeViewProjects.Nodes.Add(projectNode);

            return projectNode;
        }

        /// <summary>
        /// Returns null without changing the tree when the project, its input or the parent node is
        /// null. Expanding the parent makes the new input node visible.
        /// </summary>
        private TreeNode AddInputStructureTreeNode(Project project, TreeNode projectTreeNode)
        {
            if (project == null || project.StructureInput == null || projectTreeNode == null)
            {
                return null;
            }

            string inputFileName = Path.GetFileName(project.StructureInput.PathFile);
            TreeNode inputNode = CreateInputStrucTreeNode(inputFileName);
            inputNode.ContextMenuStrip = CreateContextMenuInputStructNode(project, inputNode);
            projectTreeNode.Nodes.Add(inputNode);

            projectTreeNode.Expand();

            return inputNode;
        }

        /// <summary>
        /// The job-state node is appended after any existing children of the project's root node.
        /// </summary>
        private TreeNode AddJobStateTreeNode(JobRecord record)
        {
            TreeNode stateNode = CreateJobStateTreeNode(record);
            TreeNode projectNode = FindProjectTreeNode(record.ProjectStructurePair.Project);
            projectNode.Nodes.Add(stateNode);

            return stateNode;
        }

        /// <summary>
        /// Overload for callers that do not need the project node.
        /// </summary>
        private TreeNode AddOutputStructureTreeNode(Project project)
        {
            return AddOutputStructureTreeNode(project, out TreeNode projNode);
        }

        /// <summary>
        /// Returns null with a null out node when there is no output structure.
        /// </summary>
        private TreeNode AddOutputStructureTreeNode(Project project, out TreeNode projectTreeNode)
        {
            projectTreeNode = null;
            if (project == null || project.StructureOutput == null)
            {
                return null;
            }

            string outputFileName = Path.GetFileName(project.StructureOutput.PathFile);
            TreeNode outputNode = CreateOutputStrucTreeNode(outputFileName);
            outputNode.ContextMenuStrip = CreateContextMenuOutputStructNode(project);

            projectTreeNode = FindProjectTreeNode(project);
            // Inserting at index 1 places the output right after the first child, normally the
            // input node; for example [input, Job State] becomes [input, output, Job State]. With
            // no children it is simply appended.
            if(projectTreeNode.Nodes.Count > 0)
            {
                projectTreeNode.Nodes.Insert(1, outputNode);
            }
            else
            {
                projectTreeNode.Nodes.Add(outputNode);
            }

            return outputNode;
        }

        /// <summary>
        /// Appends a comparison node at the end of the project's children.
        /// </summary>
        private TreeNode AddComparisonTreeNode(Project project)
        {
            TreeNode projectNode = FindProjectTreeNode(project);
            TreeNode comparisonNode = CreateComparisonTreeNode();
            projectNode.Nodes.Add(comparisonNode);

            return comparisonNode;
        }

        /// <summary>
        /// Each project node gets its own menu, whose handlers capture that project and node, so a
        /// click always acts on the project it was opened from.
        /// </summary>
        private ContextMenuStrip CreateContextMenuProjectNode(Project project, TreeNode projectNode)
        {
            ContextMenuStrip menu = new ContextMenuStrip();

            ToolStripMenuItem renameItem = CreateRenameProjContextItem();
            renameItem.Click += (s, e) => ContextMenuTreeNodeRenameProj_Click(s, e, projectNode);

            ToolStripMenuItem removeItem = CreateRemoveProjContextItem();
            removeItem.Click += (s, e) => ContextMenuTreeNodeRemoveProj_Click(s, e, project);

            ToolStripMenuItem addOptimStrucItem = CreateAddOptimStructureContextItem();
            addOptimStrucItem.Click += (s, e) => ContextMenuTreeNodeAddOptimStruc_Click(s, e, project);

            ToolStripMenuItem removeOptimStrucItem = CreateRemoveOptStrucContextItem();
            removeOptimStrucItem.Click += (s, e) => ContextMenuTreeNodeRemoveOptStruc_Click(s, e, project);

            ToolStripMenuItem stopProcess = CreateStopProcessContextItem();
            stopProcess.Click += (s, e) => ContextMenuTreeNodeStopProcess_Click(s, e, project);

            // Order: Rename, Remove, Add, Remove Optimized, separator, Stop. Lookups elsewhere use
            // item Names, not positions.
            menu.Items.Add(renameItem);
            menu.Items.Add(removeItem);
            menu.Items.Add(addOptimStrucItem);
            menu.Items.Add(removeOptimStrucItem);
            menu.Items.Add(new ToolStripSeparator());
            menu.Items.Add(stopProcess);

            // Update availability of commands based on project state
            menu.Opening += (s, e) => stopProcess.Enabled = appManager.IsCalculationConnectedToProject(project);

            return menu;
        }

        /// <summary>
        /// The file path is read when the item is clicked, not when the menu is built, so it
        /// reflects the input structure current at that moment.
        /// </summary>
        private ContextMenuStrip CreateContextMenuInputStructNode(Project project, TreeNode inputStrucNode)
        {
            ContextMenuStrip menu = new ContextMenuStrip();

            ToolStripMenuItem openFileLocItem = CreateOpenFileLocContextItem();
            openFileLocItem.Click += (s, e) => ContextMenuTreeNodeOpenFileLoc_Click(s, e, project.StructureInput.PathFile);

            ToolStripMenuItem itemEditStructure = CreateEditStructureContextItem();
            itemEditStructure.Click += (s, e) => ContextMenuTreeNodeEditStructure_Click(s, e, project, inputStrucNode);

            // Editing is disabled while a calculation is connected to the project, checked again
            // on every opening.
            menu.Opening += (s, e) => itemEditStructure.Enabled = !appManager.IsCalculationConnectedToProject(project);

            menu.Items.Add(openFileLocItem);
            menu.Items.Add(itemEditStructure);

            return menu;
        }

        /// <summary>
        /// The output menu has only an open-file-location item; the path is read at click time.
        /// </summary>
        private ContextMenuStrip CreateContextMenuOutputStructNode(Project project)
        {
            ContextMenuStrip menu = new ContextMenuStrip();

            ToolStripMenuItem openFileLocItem = CreateOpenFileLocContextItem();
            openFileLocItem.Click += (s, e) => ContextMenuTreeNodeOpenFileLoc_Click(s, e, project.StructureOutput.PathFile);

            menu.Items.Add(openFileLocItem);

            return menu;
        }

        private ToolStripMenuItem CreateRenameProjContextItem()
        {
            return new ToolStripMenuItem()
            {
                Text = "Rename",
                Name = ContextMenuItemName.renameProj.ToString()
            };
        }

        private ToolStripMenuItem CreateRemoveProjContextItem()
        {
            return new ToolStripMenuItem()
            {
                Text = "Remove Project",
                Image = Resources.removeProject_16x16.ToBitmap(),
                Name = ContextMenuItemName.removeProj.ToString()
            };
        }

        private ToolStripMenuItem CreateAddOptimStructureContextItem()
        {
            return new ToolStripMenuItem()
            {
                Text = "Add Optimized Structure...",
                Image = Resources.addStructure_16x16.ToBitmap(),
                Name = ContextMenuItemName.addOptimStruc.ToString()
            };
        }

        private ToolStripMenuItem CreateRemoveOptStrucContextItem()
        {
            return new ToolStripMenuItem()
            {
                Text = "Remove Optimized Structure",
                Image = Resources.removeStructure_16x16.ToBitmap(),
                Name = ContextMenuItemName.removeOptimStruc.ToString(),
                Enabled = false
            };
        }

        private ToolStripMenuItem CreateStopProcessContextItem()
        {
            return new ToolStripMenuItem()
            {
                Text = "Stop Process",
                Image = Resources.stopProcess_16x16.ToBitmap(),
                Name = ContextMenuItemName.stopProcess.ToString(),
                Enabled = false
            };
        }

        private ToolStripMenuItem CreateOpenFileLocContextItem()
        {
            return new ToolStripMenuItem()
            {
                Text = "Open File Location...",
                Image = Resources.folder_20x20.ToBitmap(),
                Name = ContextMenuItemName.openFileLoc.ToString()
            };
        }

        private ToolStripMenuItem CreateEditStructureContextItem()
        {
            return new ToolStripMenuItem()
            {
                Text = "Edit Structure...",
                Image = Resources.edit_16x16.ToBitmap(),
                Name = ContextMenuItemName.editStruc.ToString()
            };
        }

        private void ContextMenuTreeNodeRenameProj_Click(object sender, EventArgs e, TreeNode projectNode)
        {
            // BeginEdit needs LabelEdit to be true on the tree view, so it is enabled first.
            projectNode.TreeView.LabelEdit = true; // the tree's LabelEdit just set to false after each change
            projectNode.BeginEdit();
        }

        private void ContextMenuTreeNodeRemoveProj_Click(object sender, EventArgs e, Project project)
        {
            RemoveProjectWithConfirmation(project);
        }

        private void ContextMenuTreeNodeAddOptimStruc_Click(object sender, EventArgs e, Project project)
        {
            // A null path means no file was chosen, so nothing is opened.
            string filePath = PickFile("CIF|*.cif", null);
            if (filePath == null)
            {
                return;
            }

            appManager.OpenOutputStructureFile(filePath, project);
        }

        private void ContextMenuTreeNodeRemoveOptStruc_Click(object sender, EventArgs e, Project project)
        {
            appManager.RemoveOutputStructure(project);
        }

        private void ContextMenuTreeNodeStopProcess_Click(object sender, EventArgs e, Project project)
        {
            // With Yes/No buttons the result is Yes or No, so only an explicit No cancels the
            // stop.
            if (MessageBox.Show("Are you sure you want to stop this process? All progress will be lost!", "Are you sure?", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }

            appManager.StopJobForProject(project);
        }

        private void ContextMenuTreeNodeOpenFileLoc_Click(object sender, EventArgs e, string path)
        {
            FormHelper.OpenFileLocation(path);
        }

        private void ContextMenuTreeNodeEditStructure_Click(object sender, EventArgs e, Project project, TreeNode inputStrucNode)
        {
            // The object casts force a reference comparison, so the input structure is focused
            // first only when a different structure is in focus, and then edited.
            if ((object)FocusedStructure != (object)project.StructureInput)
            {
                SetFocus(StructureModel.Input, project, inputStrucNode);
            }

            EditStructure(project);
        }

        /// <summary>
        /// Combines flags: a project with both structures yields InputLoaded | OutputLoaded, and
        /// one with neither yields None.
        /// </summary>
        private ProjectState GetProjectState(Project project)
        {
            ProjectState state = ProjectState.None;

            if (project.StructureInput != null)
            {
                state |= ProjectState.InputLoaded;
            }
            if (project.StructureOutput != null)
            {
                state |= ProjectState.OutputLoaded;
            }

            return state;
        }

        /// <summary>
        /// Input only gives Add enabled and Remove disabled; input and output give Add disabled and
        /// Remove enabled; an output without an input disables Add.
        /// </summary>
        private void SetProjectTreeNodeState(Project project, TreeNode treeNode)
        {
            ProjectState state = GetProjectState(project);

            FindContextMenuItemByName(treeNode.ContextMenuStrip, ContextMenuItemName.addOptimStruc).Enabled = (state.HasFlag(ProjectState.InputLoaded) && !state.HasFlag(ProjectState.OutputLoaded));
            FindContextMenuItemByName(treeNode.ContextMenuStrip, ContextMenuItemName.removeOptimStruc).Enabled = state.HasFlag(ProjectState.OutputLoaded);
        }

        /// <summary>
        /// The clicked node is selected first, then dispatched by its Name; project root nodes have
        /// numeric Names, match no branch and do nothing further.
        /// </summary>
        private void TreeNode_LeftClick(TreeNode treeNode)
        {
            treeViewProjects.SelectedNode = treeNode;

            if (treeNode.Name == TreeNodeCodeName.input.ToString())
            {
                TreeNodeStructure_LeftClick(treeNode, StructureModel.Input);
            }
            else if (treeNode.Name == TreeNodeCodeName.output.ToString())
            {
                TreeNodeStructure_LeftClick(treeNode, StructureModel.Output);
            }
            else if (treeNode.Name == TreeNodeCodeName.jobState.ToString())
            {
                TreeNodeJobState_LeftClick(treeNode);
            }
            else if (treeNode.Name == TreeNodeCodeName.comparison.ToString())
            {
                TreeNodeComparison_LeftClick(treeNode);
            }
        }

        /// <summary>
        /// A structure node's parent is its project's root node, whose Name holds the project id.
        /// </summary>
        private void TreeNodeStructure_LeftClick(TreeNode treeNode, StructureModel structureModel)
        {
            Project project = FindProject(treeNode.Parent);
            SetFocus(structureModel, project, treeNode);
        }

        /// <summary>
        /// int.Parse throws FormatException if the node's Name is not numeric, so this must only be
        /// given a project root node.
        /// </summary>
        private Project FindProject(TreeNode projectNode)
        {
            string projectId = projectNode.Name;
            return appManager.ProjectManager.GetProject(int.Parse(projectId));
        }

        /// <summary>
        /// JobQueued puts a record in only one dictionary, based on the program used, so the
        /// else-if chain finds at most one entry. The setter lambda stores any newly created form
        /// back into the entry, which lets the Refresh methods update it on later status events.
        /// </summary>
        private void TreeNodeJobState_LeftClick(TreeNode treeNode)
        {
            JobRecord record = (JobRecord)treeNode.Tag;

            // QE state form
            if (qeJobDisplayEntries.TryGetValue(record, out QeJobDisplayEntry qeEntry))
            {
                ShowOrFocusJobStateForm(record,
                    qeEntry.TextForm,
                    () => QeJobSummaryBuilder.Build(record, qeEntry.QeConfig, qeEntry.LastStatus),
                    textForm => qeEntry.TextForm = textForm);
            }

            // Castep state form
            else if (castepJobDisplayEntries.TryGetValue(record, out CastepJobDisplayEntry castepEntry))
            {
                ShowOrFocusJobStateForm(record,
                    castepEntry.TextForm,
                    () => CastepJobSummaryBuilder.Build(record, castepEntry.CastepConfig, castepEntry.LastStatus),
                    textForm => castepEntry.TextForm = textForm);
            }

            // Gulp state form
            else if (gulpJobDisplayEntries.TryGetValue(record, out GulpJobDisplayEntry gulpEntry))
            {
                ShowOrFocusJobStateForm(record,
                    gulpEntry.TextForm,
                    () => GulpJobSummaryBuilder.Build(record, gulpEntry.GulpConfig, gulpEntry.LastStatus),
                    textForm => gulpEntry.TextForm = textForm);
            }
        }
    }
}
