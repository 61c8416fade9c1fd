/*
 * MainForm wires the project tree, the OpenGL drawing panel, the processes grid and the result
 * text windows to appManager, turning control events into manager calls and manager state into
 * text and rows. The panel's mouse handlers share the mouseDown, dragging and zooming flags to
 * tell a click from a camera drag or a Shift+drag zoom. Grid rows live both in a BindingList bound
 * to the grid and in a dictionary keyed by JobRecord, and every change here updates both together.
 * The job state window and each comparison window are reused while still open. The constructor
 * initialises the OpenGL engine before wiring any event; MainForm_Load calls appManager.Initialize
 * before subscribing to its events; closing confirms and stops running jobs, then disposes the
 * manager and saves configuration.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Numerics;
using System.Text;
using System.Windows.Forms;

namespace checkCIF_DFT
{
    /// <summary>
    /// Class that interacts with all controls (panelOpenGL / treeView / dataGridView).
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Keeps one shared job state window for all jobs. It creates the window when none is
        /// alive, or refreshes and restores the existing one. Then it hands the window to
        /// setTextForm: the previous owner is called with null first, and the new owner receives
        /// the form. buildLines is invoked exactly once on either path.
        /// </summary>
        private void ShowOrFocusJobStateForm(JobRecord record, TextForm existingForm, Func<string[]> buildLines, Action<TextForm> setTextForm)
        {
            // The reference can still be set while the form is disposed, so both conditions lead
            // to a fresh window.
            if (jobStateForm == null || jobStateForm.IsDisposed)
            {
                jobStateForm = new TextForm("Job State", buildLines())
                {
                    IsReadOnly = true,
                    ShowMenu = false
                };
                { jobStateForm.SetLogicalClientSize(442, 495); }
                // On close, the current owner is told the window is gone by passing null. Both
                // fields are then cleared so the next call builds a new window instead of touching
                // a disposed one.
                jobStateForm.FormClosed += (s, e) =>
                {
                    jobStateFormOwner?.Invoke(null);
                    jobStateFormOwner = null;
                    jobStateForm = null;
                };
                // Show(this) makes the main form the owner, so the window stays above it and
                // closes with it.
                jobStateForm.Show(this);
            }
            else
            {
                // An open window keeps its position but gets freshly built lines.
                jobStateForm.SetLines(buildLines());
                if (jobStateForm.WindowState == FormWindowState.Minimized)
                {
                    //bring to normal state
                    jobStateForm.WindowState = FormWindowState.Normal;
                }
                //bring to foreground
                jobStateForm.Focus();
            }
            // Move Save Results button from the previously associated window to the new one
            if (jobStateFormOwner != null && jobStateFormOwner != setTextForm)
            {
                // Delegate equality compares target and method, so re-passing the same callback
                // skips this null call and the owner is not detached and reattached.
                jobStateFormOwner(null);
            }
            jobStateFormOwner = setTextForm;
            // This runs on both paths, so the owner is set even when an existing window was only
            // refreshed.
            setTextForm(jobStateForm);
        }

        /// <summary>
        /// The clicked node's parent is mapped back to its project. A project without a comparison
        /// entry does nothing.
        /// </summary>
        private void TreeNodeComparison_LeftClick(TreeNode treeNode)
        {
            var project = FindProject(treeNode.Parent);
            if (!comparisonDisplayEntries.TryGetValue(project, out var entry))
            {
                return; // should not happen
            }

            ShowOrFocusComparisonForm(entry, project);
        }

        /// <summary>
        /// Items match when their Name equals the enum value's name. The first match is returned,
        /// and the cast throws if that item is not a ToolStripMenuItem. Returns null when nothing
        /// matches.
        /// </summary>
        private ToolStripMenuItem FindContextMenuItemByName(ContextMenuStrip contextMenuStrip, ContextMenuItemName name)
        {
            for (var i = 0; i < contextMenuStrip.Items.Count; i++)
            {
                if (contextMenuStrip.Items[i].Name == name.ToString())
                {
                    return (ToolStripMenuItem) contextMenuStrip.Items[i];
                }
            }

            return null;
        }

        private void RemoveProjectTreeNode(Project project)
        {
            var projectNode = FindProjectTreeNode(project);
            treeViewProjects.Nodes.Remove(projectNode);
        }

        /// <summary>
        /// Only root nodes are scanned, and each root's Name holds its project's Id as a string.
        /// Returns null when no root matches.
        /// </summary>
        private TreeNode FindProjectTreeNode(Project project)
        {
            for (var i = 0; i < treeViewProjects.Nodes.Count; i++)
            {
                // Look for the same project ID saved as node's name
                if (treeViewProjects.Nodes[i].Name == project.Id.ToString())
                {
                    return treeViewProjects.Nodes[i];
                }
            }

            return null;
        }

        private TreeNode FindInputStructureTreeNode(Project project)
        {
            var projectNode = FindProjectTreeNode(project);
            return FindInputStructureTreeNode(projectNode);
        }

        /// <summary>
        /// searchAllChildren is false, so only direct children of the project node are checked. The
        /// first node named after the input code is returned, or null if there is none.
        /// </summary>
        private TreeNode FindInputStructureTreeNode(TreeNode projectTreeNode)
        {
            var found = projectTreeNode.Nodes.Find(TreeNodeCodeName.input.ToString(), false);
            if (found.Length != 0)
            {
                return found[0];
            }

            return null;
        }

        /// <summary>
        /// The message warns about stopping a job only when one is connected to the project. Any
        /// answer other than No goes on to remove the project.
        /// </summary>
        private void RemoveProjectWithConfirmation(Project project)
        {
            string message = "Are you sure you want to remove this project?";
            if (appManager.IsCalculationConnectedToProject(project))
            {
                message += "\nA calculation job is connected to this project and will be stopped!";
            }

            var confirm = MessageBox.Show(message, "Are you sure?", MessageBoxButtons.YesNo);
            if (confirm == DialogResult.No)
            {
                return;
            }

            appManager.RemoveProject(project);
        }

        /// <summary>
        /// The custom RootNodeMoved event provides the dragged root node and its new index. These
        /// are passed to the manager as a project and position.
        /// </summary>
        private void TreeViewProjects_RootNodeMoved(TreeNode node, int newIndex)
        {
            appManager.MoveProject(FindProject(node), newIndex);
        }

        /// <summary>
        /// LabelEdit is switched off through BeginInvoke, so it changes only after this event has
        /// finished. Editing therefore stays disabled until something enables it again.
        /// </summary>
        private void TreeViewProjects_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            BeginInvoke(new MethodInvoker(() => treeViewProjects.LabelEdit = false));

            // A null Label means the edit was cancelled or the text was left unchanged, so there
            // is nothing to rename.
            if (e.Label == null)
            {
                return;
            }

            // A blank or whitespace-only name is rejected, and cancelling restores the old label.
            // Non-blank names are passed on untrimmed.
            if (e.Label.Trim().Length == 0)
            {
                e.CancelEdit = true;
                return;
            }

            var project = FindProject(e.Node);
            appManager.RenameProject(project, e.Label);

            // Update just labels if the project is present in focused structure
            if (FocusedStructure != null && FocusedStructure.AssociatedProject == project)
            {
                // The info box shows the project name, so it is rebuilt only when the focused
                // structure belongs to the renamed project.
                ShowStructureTextInfo(FocusedStructure);
            }
        }

        /// <summary>
        /// Rebuilds the whole info text in a StringBuilder and assigns it once. The box is cleared
        /// first, so a null structure leaves it empty.
        /// </summary>
        private void ShowStructureTextInfo(Structure structure)
        {
            richTextBoxInfo.Clear();
            if (structure == null)
            {
                return;
            }

            var sb = new StringBuilder();

            sb.AppendLine("------------------------------------------------------------------------");
            sb.AppendLine("Structure Name: " + structure.Name);
            sb.AppendLine("------------------------------------------------------------------------");
            sb.AppendLine("Project Name: " + structure.AssociatedProject.Name);
            sb.AppendLine("------------------------------------------------------------------------");
            AppendLoadWarnings(sb, structure);
            sb.AppendLine("");
            // Absent nullable values print "Not Specified". A temperature of 293.15 prints "293.15
            // K".
            var temp = structure.TemperatureK.HasValue ?  $"{structure.TemperatureK} K" : "Not Specified";
            sb.AppendLine("Experiment Temperature: " + temp);
            var press = structure.PressureKpa.HasValue ?  $"{structure.PressureKpa} kPa" : "Not Specified";
            sb.AppendLine("Experiment Pressure: " + press);
            var rFac = structure.RFactor.HasValue ? $"{structure.RFactor}" : "Not Specified";
            sb.AppendLine("R-Factor: " + rFac);

            sb.AppendLine("");
            sb.AppendLine("Cell parameters:");
            sb.AppendLine("");
            sb.AppendLine($"   cell length A = {structure.CellParameters.cellLengthA} Å");
            sb.AppendLine($"   cell length B = {structure.CellParameters.cellLengthB} Å");
            sb.AppendLine($"   cell length C = {structure.CellParameters.cellLengthC} Å");
            sb.AppendLine($"   cell angle alpha = {structure.CellParameters.cellAngleAlpha}°");
            sb.AppendLine($"   cell angle beta = {structure.CellParameters.cellAngleBeta}°");
            sb.AppendLine($"   cell angle gamma = {structure.CellParameters.cellAngleGamma}°");
            sb.AppendLine($"   cell volume = {structure.CellParameters.CellVolume()} Å³");

            sb.AppendLine("");
            sb.AppendLine("Space group:");
            sb.AppendLine("");
            sb.AppendLine($"   number: {structure.SpaceGroup.IntNumber}");
            sb.AppendLine("   name in Hall notation: " + structure.SpaceGroup.HallSymbol);
            // Only the first entry of the full Hermann-Mauguin symbols is shown.
            sb.AppendLine("   name in Hermann-Mauguin notation: " + structure.SpaceGroup.HmSymbolsFull[0]);
            // The origin line appears only when an origin choice is set. The switch below writes a
            // setting line only for Hexagonal or Rhombohedral, and nothing for any other value.
            if (structure.SpaceGroup.Origin != Origin.None)
            {
                sb.AppendLine($"   origin choice: {structure.SpaceGroup.Origin}");
            }

            switch (structure.SpaceGroup.RhSetting)
            {
                case RhSetting.Hexagonal:
                    sb.AppendLine("   setting: Hexagonal");
                    break;
                case RhSetting.Rhombohedral:
                    sb.AppendLine("   setting: Rhombohedral");
                    break;
            }

            sb.AppendLine("   symmetry operations:");
            for (var i = 0; i < structure.SpaceGroup.SymmetryOperations.Count; i++)
            {
                // Each symmetry operation is written on its own line, with "," passed as the
                // separator.
                sb.AppendLine("   " + structure.SpaceGroup.SymmetryOperations[i].GetString(","));
            }

            sb.AppendLine("");
            sb.AppendLine("Atoms:");
            sb.AppendLine("");
            for (var i = 0; i < structure.Atoms.Count; i++)
            {
                // Fractional coordinates use F5 in the current culture, so 0.25 prints as
                // "0.25000". The decimal separator follows the user's locale.
                sb.AppendLine("      " + structure.Atoms[i].Label + "      " + structure.Atoms[i].Symbol + "      " +
                              structure.Atoms[i].CoordFract.X.ToString("F5") + "      " +
                              structure.Atoms[i].CoordFract.Y.ToString("F5") + "      " +
                              structure.Atoms[i].CoordFract.Z.ToString("F5"));
            }

            sb.AppendLine("");
            richTextBoxInfo.Text = sb.ToString();
        }

        private void AppendLoadWarnings(StringBuilder sb, Structure structure)
        {
            // Only diagnostics with Warning severity are listed. With none, nothing is written,
            // not even the closing rule line.
            var warnings = structure.LoadDiagnostics.FindAll(d => d.Severity == DiagnosticSeverity.Warning);
            if (warnings.Count == 0)
            {
                return;
            }

            sb.AppendLine($"Warnings ({warnings.Count}):");
            for (var i = 0; i < warnings.Count; i++)
            {
                var loc = warnings[i].Location != null ? $" (line {warnings[i].Location.LineNumber})" : "";
                // Every line after the first in a multi-line message gets six extra spaces, so
                // continuations sit indented under the entry.
                var message = warnings[i].Message.Replace(Environment.NewLine, Environment.NewLine + "      ");
                // For this code the text is replaced by a shorter message, but the location suffix
                // is still appended.
                if (warnings[i].Code == "SPACE_GROUP.UNRECOGNIZED_SYMMETRY_OPERATIONS")
                {
                    // Replace the warning message with a simpler one for the user.
                    message = "The given symmetry operations could not be recognized.";
                }
                sb.AppendLine("   " + message + loc);
            }

            sb.AppendLine("------------------------------------------------------------------------");
        }

        private ContextMenuStrip CreateContextMenuPanelOpenGl()
        {
            var contextMenu = new ContextMenuStrip();
            var displayOptionsItem = CreateDisplayOptContextItem();
            displayOptionsItem.Click += ContextMenuOglPanelDisplayOptions_Click;
            contextMenu.Items.Add(displayOptionsItem);
            return contextMenu;
        }

        private ToolStripMenuItem CreateDisplayOptContextItem()
        {
            return new ToolStripMenuItem {Text = "Display Options..."};
        }

        public void ContextMenuOglPanelDisplayOptions_Click(object sender, EventArgs e)
        {
            OpenDisplayOptions();
        }

        /// <summary>
        /// Each call adds handlers again, so this must run once per panel, as the constructor does.
        /// </summary>
        private void SetPanelOpenGlEvents()
        {
            panelOpenGL.Click += PanelOpenGL_Click;
            panelOpenGL.Paint += PanelOpenGL_Paint;
            panelOpenGL.Resize += PanelOpenGL_Resize;
            panelOpenGL.MouseMove += PanelOpenGL_MouseMove;
            panelOpenGL.MouseUp += PanelOpenGL_MouseUp;
            panelOpenGL.MouseDown += PanelOpenGL_MouseDown;
            panelOpenGL.MouseWheel += PanelOpenGL_MouseWheel;
        }

        private void PanelOpenGL_Click(object sender, EventArgs e)
        {
            // Giving the panel focus matters, because the Shift+drag zoom check and the arrow-key
            // routing in ProcessCmdKey both require panelOpenGL.Focused.
            panelOpenGL.Focus();
        }

        private void PanelOpenGL_Paint(object sender, PaintEventArgs e)
        {
            // Painting is delegated to the engine; the PaintEventArgs graphics are not used.
            appManager.OpenGlEngine.Redraw();
        }

        private void PanelOpenGL_Resize(object sender, EventArgs e)
        {
            // The engine size must match the panel's client area before the redraw, or the frame
            // is drawn at the old size.
            appManager.OpenGlEngine.Size = panelOpenGL.ClientRectangle.Size;
            appManager.OpenGlEngine.Redraw();
        }

        private void PanelOpenGL_MouseMove(object sender, MouseEventArgs e)
        {
            // mouseDown is set only for the left button, so other buttons never drag. Any movement
            // while it is held marks a drag, so even slight jitter makes the release end a drag
            // rather than count as a click.
            if (mouseDown)
            {
                dragging = true; // Not yet sure if the mouse moved due to a click or drag
                if (zooming)
                {
                    ZoomByDrag(e.Y);
                }
                else
                {
                    appManager.OpenGlEngine.Camera?.UpdateDrag(e.X, e.Y);
                }
                appManager.OpenGlEngine.Redraw();
            }
        }

        private void PanelOpenGL_MouseUp(object sender, MouseEventArgs e)
        {
            // Releases of other buttons leave all flags untouched.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            // A press released with no movement counts as a click, and its position goes to the
            // manager for picking. Every other left release, including one with no press recorded,
            // ends a camera drag unless zooming, and resets all three flags.
            if (dragging == false && mouseDown)
            {
                // The mouse did click on the panel
                mouseDown = false;
                zooming = false;
                appManager.HandlePanelClick(e.X, e.Y);
            }
            else
            {
                // The mouse did drag the panel (rotate camera around)
                dragging = false;
                if (!zooming) appManager.OpenGlEngine.Camera?.EndDrag();
                zooming = false;
                mouseDown = false;
            }
        }

        private void PanelOpenGL_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                mouseDown = true;
                // A left press starts a zoom drag only while the panel is focused and Shift is
                // held. Otherwise it starts a camera rotation drag from the press point.
                if (panelOpenGL.Focused && (ModifierKeys & Keys.Shift) == Keys.Shift)
                {
                    BeginZoomDrag(e.Y);
                }
                else
                {
                    appManager.OpenGlEngine.Camera?.BeginDrag(e.X, e.Y);
                }
            }
        }

        private void PanelOpenGL_MouseWheel(object sender, MouseEventArgs e)
        {
            // The wheel delta is scaled by the system's scroll-line setting. One notch (120) with
            // 3 lines sends 360 to Zoom, and a downward notch sends a negative value.
            var count = e.Delta * SystemInformation.MouseWheelScrollLines;
            appManager.OpenGlEngine.Camera.Zoom(count);
            appManager.OpenGlEngine.Redraw();
        }

        #region Shift+drag line zoom

        /// <summary>
        /// Starts a zoom drag from the press position. One zoom step is 10 pixels at 96 DPI, scaled
        /// with the screen's vertical DPI and never below 1. At 144 DPI a step is round(15) = 15
        /// pixels.
        /// </summary>
        private void BeginZoomDrag(int y)
        {
            zooming = true;
            zoomLastY = y;
            using (var g = panelOpenGL.CreateGraphics())
            {
                zoomPixelsPerStep = Math.Max(1, (int) Math.Round(10f * g.DpiY / 96f));
            }
        }

        /// <summary>
        /// Integer division truncates toward zero. With 10 px per step, zoomLastY 200 and y 173,
        /// steps = 27/10 = 2, giving two Zoom(+1) calls and zoomLastY 180. With y 215, steps =
        /// -15/10 = -1, giving one Zoom(-1) and zoomLastY 210.
        /// </summary>
        private void ZoomByDrag(int y)
        {
            // Mouse up (smaller y) zooms in; mouse down zooms out.
            var steps = (zoomLastY - y) / zoomPixelsPerStep;
            if (steps == 0)
            {
                return;
            }

            for (var i = 0; i < Math.Abs(steps); i++)
            {
                appManager.OpenGlEngine.Camera?.Zoom(Math.Sign(steps));
            }

            // Retain the leftover partial step so fast drags aren't lost.
            zoomLastY -= steps * zoomPixelsPerStep;
        }

        #endregion

        #region DataGridView - Calculation data

        /// <summary>
        /// Display entries per job for each calculation engine, keyed by the job's record.
        /// </summary>
        private readonly Dictionary<JobRecord, QeJobDisplayEntry> qeJobDisplayEntries =
            new Dictionary<JobRecord, QeJobDisplayEntry>();

        private readonly Dictionary<JobRecord, CastepJobDisplayEntry> castepJobDisplayEntries =
            new Dictionary<JobRecord, CastepJobDisplayEntry>();

        private readonly Dictionary<JobRecord, GulpJobDisplayEntry> gulpJobDisplayEntries =
            new Dictionary<JobRecord, GulpJobDisplayEntry>();

        private readonly HashSet<Project> verificationProjects = new HashSet<Project>();
        /// <summary>
        /// One comparison entry per project, holding the tree node and the currently open results
        /// window, if any.
        /// </summary>
        private readonly Dictionary<Project, ComparisonDisplayEntry> comparisonDisplayEntries =
            new Dictionary<Project, ComparisonDisplayEntry>();

        /// <summary>
        /// calcDataRows is the list the grid shows through the binding source, and calcDataByJob
        /// finds a job's row. Every add and removal here changes both, so they stay in step.
        /// </summary>
        private readonly BindingList<CalcData> calcDataRows = new BindingList<CalcData>();
        private readonly Dictionary<JobRecord, CalcData> calcDataByJob = new Dictionary<JobRecord, CalcData>();

        /// <summary>
        /// The summary is recomputed on every call, so a reused window also shows current results.
        /// A new window saves whatever lines it holds when Save Results runs. Closing it clears
        /// entry.TextForm so the next call creates a new one.
        /// </summary>
        private void ShowOrFocusComparisonForm(ComparisonDisplayEntry entry, Project project)
        {
            var summary = appManager.GetComparisonSummary(project.StructuresAnalysis);
            if (entry.TextForm != null && !entry.TextForm.IsDisposed)
            {
                entry.TextForm.SetLines(summary);
                if (entry.TextForm.WindowState == FormWindowState.Minimized)
                {
                    entry.TextForm.WindowState = FormWindowState.Normal;
                }

                entry.TextForm.Focus();
                return;
            }

            var form = new TextForm("Comparison results", summary) {IsReadOnly = true, ShowMenu = false};
            form.SaveResults = () => SaveComparisonResults(project, form.GetLines());
            { form.SetLogicalClientSize(1026, 602); }
            form.FormClosed += (s, e) => entry.TextForm = null;
            entry.TextForm = form;
            form.Show(this);
        }

        /// <summary>
        /// Suggests a file named after the project, in the directory of the project's structure
        /// input file. Cancelling the dialog returns silently. The file holds the shared header, a
        /// blank line and the given lines, written with LF line breaks.
        /// </summary>
        private void SaveComparisonResults(Project project, string[] lines)
        {
            string fileName;
            using (var saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.Filter = "TXT|*.txt";
                saveFileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(project.StructureInput.PathFile);
                saveFileDialog.FileName = project.Name + "_comparison_results";
                if (saveFileDialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                fileName = saveFileDialog.FileName;
            }

            var builder = new List<string>(FileExportHelper.FileHeader);
            builder.Add(string.Empty);
            builder.AddRange(lines);
            try
            {
                FileExportHelper.CreateFile(fileName, LineBreak.LF, builder);
            }
            catch (Exception ex)
            {
                // On a write failure only the error is shown, and the success message is skipped.
                MessageBox.Show(
                    $"Comparison results file could not be created at {fileName}!\n{ex.Message}",
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            MessageBox.Show("Comparison results were saved!");
        }

        private void RemoveComparisonDisplay(Project project)
        {
            // Does nothing for a project without a comparison entry.
            if (!comparisonDisplayEntries.TryGetValue(project, out var entry))
            {
                return;
            }

            comparisonDisplayEntries.Remove(project);
            entry.TreeNode.Remove();
            // Closing an open window fires its FormClosed handler, which clears TextForm on the
            // entry that has just been dropped from the dictionary.
            entry.TextForm?.Close();
        }

        private void InitializeDataGridView()
        {
            // The grid reads calcDataRows through the binding source. The two handlers colour the
            // State cell and build each row's context menu.
            calcDataBindingSource.DataSource = calcDataRows;
            dataGridViewProcesses.CellFormatting += DataGridViewProcesses_CellFormatting;
            dataGridViewProcesses.CellContextMenuStripNeeded += DataGridViewProcesses_CellContextMenuStripNeeded;
        }

        private void DataGridViewProcesses_CellContextMenuStripNeeded(object sender,
            DataGridViewCellContextMenuStripNeededEventArgs e)
        {
            // Header cells have index -1 and get no menu.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            if (!(dataGridViewProcesses.Rows[e.RowIndex].DataBoundItem is CalcData calcData))
            {
                return;
            }

            // A new menu is built for each request, and its handlers capture that row's CalcData.
            // Stop is enabled only while the job is Waiting or Running.
            var stopItem = new ToolStripMenuItem("Stop process", null, (s, args) => StopCalcDataJob(calcData))
            {
                Enabled = calcData.Status == JobStatus.Waiting || calcData.Status == JobStatus.Running
            };
            var menu = new ContextMenuStrip();
            menu.Items.Add(stopItem);
            menu.Items.Add(new ToolStripMenuItem("Hide from list", null, (s, args) => HideCalcDataRow(calcData)));
            // Defer disposing the menu until it has finished closing.
            menu.Closed += (s, args) => BeginInvoke(new MethodInvoker(menu.Dispose));
            e.ContextMenuStrip = menu;
        }

        private void HideCalcDataRow(CalcData calcData)
        {
            // Hiding removes the row and its index entry but leaves the job alone. Later status
            // updates for that record find no row and are dropped.
            calcDataRows.Remove(calcData);
            calcDataByJob.Remove(calcData.JobRecord);
        }

        private void StopCalcDataJob(CalcData calcData)
        {
            var confirm = MessageBox.Show(
                "Are you sure you want to stop this process? All progress will be lost!",
                "Are you sure?",
                MessageBoxButtons.YesNo);
            if (confirm == DialogResult.No)
            {
                return;
            }

            // Stop the job connected to the row's project.
            appManager.StopJobForProject(calcData.JobRecord.ProjectStructurePair.Project);
        }

        private void DataGridViewProcesses_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Only cells of the column named "State" are coloured; the column is looked up by name
            // on every call.
            if (e.RowIndex < 0 || e.ColumnIndex != dataGridViewProcesses.Columns["State"].Index)
            {
                return;
            }

            if (!(dataGridViewProcesses.Rows[e.RowIndex].DataBoundItem is CalcData calcData))
            {
                return;
            }

            e.CellStyle.BackColor = GetStateCellColor(calcData.Status);
        }

        /// <summary>
        /// Waiting is grey, Running is yellow, and user stops, external stops and crashes share one
        /// red. Finished is lime, and any other status is light blue.
        /// </summary>
        private static Color GetStateCellColor(JobStatus status)
        {
            switch (status)
            {
                case JobStatus.Waiting:
                    return Color.FromArgb(192, 192, 192);
                case JobStatus.Running:
                    return Color.FromArgb(255, 255, 128);
                case JobStatus.StoppedByUser:
                    return Color.FromArgb(255, 70, 70);
                case JobStatus.StoppedExternally:
                    return Color.FromArgb(255, 70, 70);
                case JobStatus.Crashed:
                    return Color.FromArgb(255, 70, 70);
                case JobStatus.Finished:
                    return Color.Lime;
                default:
                    return Color.LightBlue;
            }
        }

        private void AddCalcDataRow(JobRecord record)
        {
            var calcData = new CalcData(record);
            calcDataRows.Add(calcData);
            // The indexer overwrites an existing mapping. Adding the same record twice leaves the
            // earlier row in the grid but no longer reachable through the dictionary.
            calcDataByJob[record] = calcData;
        }

        private void UpdateCalcDataStatus(JobRecord record)
        {
            // Records whose row was hidden or removed are ignored.
            if (calcDataByJob.TryGetValue(record, out var calcData))
            {
                calcData.UpdateStatus(record.JobInfo.Status);
            }
        }

        private void UpdateCalcDataStepsDone(JobRecord record, int numStepsDone, int? numStepsToDo)
        {
            if (calcDataByJob.TryGetValue(record, out var calcData))
            {
                calcData.UpdateStepsDone(numStepsDone, numStepsToDo);
            }
        }

        /// <summary>
        /// Removes every calc data row tied to the project.
        /// </summary>
        private void RemoveCalcDataForProject(Project project)
        {
            // Matching keys are collected first, because removing from a Dictionary while
            // enumerating it throws InvalidOperationException.
            var recordsToRemove = new List<JobRecord>();
            foreach (var entry in calcDataByJob)
            {
                if (entry.Key.ProjectStructurePair.Project == project)
                {
                    recordsToRemove.Add(entry.Key);
                }
            }

            for (var i = 0; i < recordsToRemove.Count; i++)
            {
                calcDataRows.Remove(calcDataByJob[recordsToRemove[i]]);
                calcDataByJob.Remove(recordsToRemove[i]);
            }
        }

        private void ClearCalcData()
        {
            calcDataRows.Clear();
            calcDataByJob.Clear();
        }

        #endregion

        #region File menu

        /// <summary>
        /// GetFullPath resolves "structures" against the process's current directory at the moment
        /// the form is constructed.
        /// </summary>
        private string openCifInitDir = System.IO.Path.GetFullPath("structures");
        private string openCifAddOptInitDir = System.IO.Path.GetFullPath("structures");

        #endregion

        public MainForm()
        {
            // Builds only the designer controls. The manager constructor chains to this one before
            // wiring anything.
            InitializeComponent();
        }

        internal MainForm(AppManager appManager) : this()
        {
            this.appManager = appManager;
            try
            {
                // The engine needs the panel's native handle and client size, so every panel
                // handler is wired only after this succeeds.
                this.appManager.InitializeOpenGlEngine(panelOpenGL.Handle, panelOpenGL.ClientRectangle.Size);
            }
            catch (GlContextException ex)
            {
                MessageBox.Show(ex.Message, "Rendering Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // On a context failure, the form closes as soon as it is first shown. The early
                // return leaves all events unwired, so nothing reaches the engine.
                Shown += (s, e) => Close();
                return;
            }

            SetPanelOpenGlEvents();
            panelOpenGL.ContextMenuStrip = CreateContextMenuPanelOpenGl();
            InitializeDataGridView();
            treeViewProjects.RootNodeMoved += TreeViewProjects_RootNodeMoved;
            treeViewProjects.AfterLabelEdit += TreeViewProjects_AfterLabelEdit;
            // The picking combo box starts on its first entry.
            toolStripComboBoxPicking.SelectedIndex = 0;
        }

        /// <summary>
        /// Arrow keys would otherwise be consumed for focus navigation before any KeyDown. While
        /// the panel has focus they go straight to MainForm_KeyDown, and returning true marks them
        /// handled. Arrows with modifiers carry extra key bits, fail the equality checks and go to
        /// the base handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Arrow keys on the focused panel are handled by the form instead of moving the focus
            if (panelOpenGL.Focused &&
                (keyData == Keys.Up || keyData == Keys.Down || keyData == Keys.Left || keyData == Keys.Right))
            {
                var control = FromHandle(msg.HWnd);
                var keyEventArgs = new KeyEventArgs(keyData);
                MainForm_KeyDown(control, keyEventArgs);
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void SetManagersEvents()
        {
            // Subscriptions covering project changes, picking mode, imports, job lifecycle and
            // per-engine progress. This runs once from MainForm_Load.
            appManager.NewProjectAdded += ProjectManager_NewProjectAdded;
            appManager.ProjectRemoved += ProjectManager_ProjectRemoved;
            appManager.OutputStructureAdded += ProjectManager_OutputStructureAdded;
            appManager.OutputStructureRemoved += ProjectManager_OutputStructureRemoved;
            appManager.AllProjectsRemoved += AppManager_AllProjectsRemoved;
            appManager.PickingModeChanged += AppManager_PickingModeChanged;
            appManager.ProgressStarted += ImportManager_ProgressStarted;
            appManager.StartedProcessingFile += ImportManager_StartedProcessingFile;
            appManager.ProgressUpdated += ImportManager_ProgressUpdated;
            appManager.ProgressEnded += ImportManager_ProgressEnded;
            appManager.JobQueued += JobManager_JobQueued;
            appManager.JobStarted += JobManager_JobStarted;
            appManager.JobFinished += JobManager_JobFinished;
            appManager.QeStatusUpdated += JobManager_QeStatusUpdated;
            appManager.QeCalculationFinished += JobManager_QeCalculationFinished;
            appManager.CastepStatusUpdated += JobManager_CastepStatusUpdated;
            appManager.CastepCalculationFinished += JobManager_CastepCalculationFinished;
            appManager.GulpStatusUpdated += JobManager_GulpStatusUpdated;
            appManager.GulpCalculationFinished += JobManager_GulpCalculationFinished;
            appManager.ComparisonTableStartedProcessingFile += AppManager_ComparisonTableStartedProcessingFile;
            appManager.ComparisonTableProgressMade += AppManager_ComparisonTableProgressMade;
            appManager.ComparisonTableFinished += AppManager_ComparisonTableFinished;
            appManager.CastepConversionStartedProcessingFile += AppManager_CastepConversionStartedProcessingFile;
            appManager.CastepConversionProgressMade += AppManager_CastepConversionProgressMade;
            appManager.QeConversionStartedProcessingFile += AppManager_QeConversionStartedProcessingFile;
            appManager.QeConversionProgressMade += AppManager_QeConversionProgressMade;
            appManager.CastepInputStartedProcessingFile += AppManager_CastepInputStartedProcessingFile;
            appManager.CastepInputProgressMade += AppManager_CastepInputProgressMade;
            appManager.QeInputStartedProcessingFile += AppManager_QeInputStartedProcessingFile;
            appManager.QeInputProgressMade += AppManager_QeInputProgressMade;
            appManager.GulpInputStartedProcessingFile += AppManager_GulpInputStartedProcessingFile;
            appManager.GulpInputProgressMade += AppManager_GulpInputProgressMade;
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Initialize runs before subscribing, so any manager events raised during it reach
            // none of these handlers.
            appManager.Initialize();
            SetManagersEvents();
            SetWindowTitle(null);
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // With no job running the form closes without a prompt. If the user declines, closing
            // is cancelled; otherwise all jobs are stopped before the form closes.
            if (!appManager.IsJobRunning())
            {
                return;
            }

            if (!ConfirmCloseWhileRunning())
            {
                e.Cancel = true;
                return;
            }

            appManager.StopAllJobs();
        }

        private bool ConfirmCloseWhileRunning()
        {
            var confirm = MessageBox.Show(
                "A calculation job is running.\nAre you sure you want to close this window and stop calculation job?",
                "Are you sure?",
                MessageBoxButtons.YesNo);
            return confirm == DialogResult.Yes;
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The manager is disposed before saving. A save failure only shows a warning and does
            // not stop the close.
            appManager.Dispose();
            try
            {
                appManager.SaveConfiguration();
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    "Configuration could not be saved to Configuration\\checkCIF-DFT_configuration\\config.xml.\nYour settings will not persist.\n\n" + ex.Message,
                    "Failed to Save Configuration", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
