/*
 * Drives the main window's menus, toolbar buttons, child windows and structure focus, handing the
 * actual work to appManager and its OpenGlEngine. Comparison tables are built on a worker thread
 * through Task.Run, and progress events from that work are marshalled back to the UI thread with
 * Invoke before they touch the progress bar and status strip. The atom-vicinity and structure-edit
 * windows both turn on atom picking and lock the picking combo box; each window's close handler
 * turns picking off again only when the other window is not open. SetFocus and ClearFocus keep
 * FocusedStructure, the tree selection, the text panel, the toolbar, the window title and the app
 * manager's focused project in step.
 */
using Microsoft.WindowsAPICodePack.Dialogs;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace checkCIF_DFT
{
  public partial class MainForm : Form
  {
    /// <summary>
    /// Recomputes the descriptors for the focused structure's project, renders the alert summary as
    /// RTF and opens it in a non-modal read-only window owned by this form. The window is returned
    /// so the caller can keep a reference to it.
    /// </summary>
    TextForm ShowAlertReport()
    {
      var project = FocusedStructure.AssociatedProject;
      StructuresAnalysis structuresAnalysis = (appManager.CalculateDescriptors(project, true));
      string rtf = AlertRtfBuilder.Build(
        appManager.GetAlertsSummary(structuresAnalysis));
      var alertReportForm = new TextForm("Alert Report", rtf)
      {
        IsReadOnly = true,
        ShowMenu = false,
        ShowOkButton = true,
      };
      // The lambda reads alertReportForm.Rtf when a save is requested, so it saves the text the
      // window shows at that moment together with the project captured here.
      alertReportForm.SaveResults = () => SaveAlertResults(project, alertReportForm.Rtf);
      alertReportForm.SetLogicalClientSize(804, 658);
      alertReportForm.FitWidthToLines();
      alertReportForm.Show(this);

      return alertReportForm;
    }

    /// <summary>
    /// Asks for a target file, then writes an RTF file made of the program's header lines followed
    /// by the alert report. Cancelling the dialog returns before anything is written, and a failed
    /// write shows an error box instead of the success message.
    /// </summary>
    void SaveAlertResults(Project project, string rtf)
    {
      string pathToSave;
      using (SaveFileDialog saveFileDialog = new SaveFileDialog())
      {
        saveFileDialog.Filter = "RTF|*.rtf";
        // The dialog opens in the folder of the project's input structure file.
        saveFileDialog.InitialDirectory = Path.GetDirectoryName(project.StructureInput.PathFile);
        saveFileDialog.FileName = project.Name + "_alert_results";
        if (saveFileDialog.ShowDialog() == DialogResult.OK)
          pathToSave = saveFileDialog.FileName;
        else
          return;
      }

      try
      {
        using (var richTextBox = new RichTextBox())
        {
          richTextBox.Font = new System.Drawing.Font("Consolas", 10); // Need monospace font for formatting!
          // The header goes in as plain text first, so it takes the Consolas font set just above.
          richTextBox.Text = string.Join("\n", FileExportHelper.FileHeader) + "\n\n";
          // Placing the caret at the end with a zero-length selection makes the following
          // SelectedRtf assignment append the report after the header rather than replace it.
          richTextBox.Select(richTextBox.TextLength, 0);
          richTextBox.SelectedRtf = rtf;
          richTextBox.SaveFile(pathToSave, RichTextBoxStreamType.RichText);
        }
      }
      catch (Exception e)
      {
        MessageBox.Show("Alert results file could not be created at " + pathToSave + "!\n" + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

        return;
      }

      MessageBox.Show("Alert results were saved!");
    }

    private async void Tsmi_Util_Comp_Table_Projs_Click(object sender, EventArgs e)
    {
      // Only projects with both an input and an output structure are offered, because the table
      // compares the two.
      var projects = appManager.GetProjects();       // NOTE: These two steps (opening the ChooseFromProjectsForm and then the Save dialog)
                                                     // could be done separately, with this, you are forced to open the selection form first.

      var projectsOutputLoaded = new List<Project>();
      for (int i = 0; i < projects.Count; ++i)
        if (projects[i].StructureInput != null && projects[i].StructureOutput != null)
          projectsOutputLoaded.Add(projects[i]);

      using (ChooseFromProjectsForm chooseFromProjectsForm = CreateComparisonTableForm(projectsOutputLoaded))
        if (chooseFromProjectsForm.ShowDialog() == DialogResult.OK)
        {
          List<Project> projectsChosen = chooseFromProjectsForm.ProjectsChosen;

          // Choosing nothing and pressing OK ends the handler without opening the save dialog.
          if (projectsChosen.Count == 0)
            return;

          string pathToSave;
          using (SaveFileDialog saveFileDialog = new SaveFileDialog())
          {
            saveFileDialog.Filter = "CSV|*.csv";
            // The save dialog starts in the folder of the first chosen project's input file.
            saveFileDialog.InitialDirectory = Path.GetDirectoryName(projectsChosen[0].StructureInput.PathFile);
            saveFileDialog.FileName = "comparison_table.csv";
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
              pathToSave = saveFileDialog.FileName;
            else
              return;
          }

          // The wait cursor, progress bar and status text are set before the await and restored
          // after the try/catch, so they are reset whether the export succeeds or throws.
          Cursor = Cursors.WaitCursor;
          ShowProgressBar(projectsChosen.Count);
          SetStatusStripText("Creating comparison table...");
          try
          {
            // The export runs on a thread-pool thread so the window keeps repainting. Its progress
            // events come back through the AppManager_ComparisonTable handlers, which call Invoke.
            await Task.Run(() => appManager.ExportComparisonTableFromProjects(pathToSave, projectsChosen));
          }
          catch (Exception ex)
          {
            MessageBox.Show("Unable to create comparison table!\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
          Cursor = Cursors.Default;
          HideProgressBar();
          SetStatusStripText("Ready");
        }
    }

    /// <summary>
    /// Builds the selection dialog for the table in bulk mode, with button and panel captions
    /// specific to comparison tables.
    /// </summary>
    static ChooseFromProjectsForm CreateComparisonTableForm(List<Project> projects)
    {
      return new ChooseFromProjectsForm(projects, isBulk: true)
      {
        ButtonOkText = "OK...",
        PanelRightText = "Include in comparison table"
      };
    }

    /// <summary>
    /// Builds a comparison table from the files of a chosen folder rather than from loaded
    /// projects. Cancelling either the folder picker or the save dialog ends the handler.
    /// </summary>
    private async void Tsmi_Util_Comp_Table_Folder_Click(object sender, EventArgs e)
    {
      string dirFolder = PickFolder(null);
      if (dirFolder == null)
        return;

      string pathToSave;
      using (SaveFileDialog saveFileDialog = new SaveFileDialog())
      {
        saveFileDialog.Filter = "CSV|*.csv";
        saveFileDialog.InitialDirectory = dirFolder;
        saveFileDialog.FileName = "comparison_table.csv";
        if (saveFileDialog.ShowDialog() == DialogResult.OK)
          pathToSave = saveFileDialog.FileName;
        else
          return;
      }

      Cursor = Cursors.WaitCursor;
      // The total is unknown here. AppManager_ComparisonTableStartedProcessingFile shows the bar
      // again with the real file count when the first file starts.
      ShowProgressBar(0);
      SetStatusStripText("Creating comparison table...");
      try
      {
        await Task.Run(() => appManager.ExportComparisonTableFromFolder(dirFolder, pathToSave));
      }
      catch (Exception ex)
      {
        MessageBox.Show("Unable to create comparison table!\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      Cursor = Cursors.Default;
      HideProgressBar();
      SetStatusStripText("Ready");
    }

    /// <summary>
    /// Reports the outcome of a comparison-table run. For example, 7 successes and 3 failures give
    /// "Successfully compared 7/10 structures!" and "Comparison failed in 3/10 structures.",
    /// followed by the three failed pairs.
    /// </summary>
    void ShowComparisonTableFinishedMessage(ComparisonTableFinishedEventArgs e)
    {
      int total = e.SuccessCount + e.FailedCount;
      var message = new System.Text.StringBuilder();
      message.AppendLine($"Successfully compared {e.SuccessCount}/{total} structures!");
      if (e.FailedCount > 0)
        message.AppendLine($"Comparison failed in {e.FailedCount}/{total} structures.");
      else
        message.Append("\n");
      message.AppendLine($"Time spent: {e.ElapsedTime}");

      if (e.FailedCount > 0)
      {
        message.AppendLine();
        message.AppendLine("Failed pairs (comparison values left empty in the table):");
        // At most 10 failed pairs are listed. With 13 failures, 10 lines are shown followed by
        // "... and 3 more".
        int shownCount = Math.Min(e.FailedCount, 10);
        for (int i = 0; i < shownCount; i++)
          message.AppendLine(e.Failures[i]);
        if (e.FailedCount > shownCount)
          message.AppendLine($"... and {e.FailedCount - shownCount} more");
      }

      var warningFiles = e.FileWarnings.ToList();
      AppendLoadSummarySection(message, $"Loaded with warnings ({warningFiles.Count}):", warningFiles, DiagnosticSeverity.Warning);

      // The warning icon is used when any pair failed or any file loaded with warnings. Otherwise
      // the information icon is used.
      MessageBoxIcon icon = e.FailedCount > 0 || warningFiles.Count > 0
        ? MessageBoxIcon.Warning
        : MessageBoxIcon.Information;
      MessageBox.Show(message.ToString(), "Comparison Table Created", MessageBoxButtons.OK, icon);
    }

    private void AboutToolStripMenuItem_Click(object sender, EventArgs e)
    {
      using (AboutForm aboutForm = new AboutForm())
      {
        aboutForm.FormBorderStyle = FormBorderStyle.FixedSingle;
        aboutForm.ShowDialog(this);
      }
    }

    /// <summary>
    /// Imitates key auto-repeat: one move right away, a pause, then repeated moves until the button
    /// is released. The awaits keep the UI thread free, so Pressed can change. KeyboardDelay (0-3)
    /// and KeyboardSpeed (0-31) are setting indices, turned here into 250-1000 ms and 400-28 ms.
    /// </summary>
    private async void ToolStripButtonMoveLeft_MouseDown(object sender, MouseEventArgs e)
    {
      appManager.OpenGlEngine.MoveModel(Direction.Left);

      // With a KeyboardDelay of 1, the first repeat comes after 500 ms. With a KeyboardSpeed of
      // 31, repeats then come every 400 - 372 = 28 ms.
      await Task.Delay(250 * (SystemInformation.KeyboardDelay + 1));
      while (tsb_MoveLeft.Pressed)
      {
        appManager.OpenGlEngine.MoveModel(Direction.Left);
        await Task.Delay(400 - 12 * SystemInformation.KeyboardSpeed);
      }
    }

    /// <summary>
    /// Same press-and-hold repeat as the left button, polling tsb_MoveRight.Pressed.
    /// </summary>
    private async void ToolStripButtonMoveRight_MouseDown(object sender, MouseEventArgs e)
    {
      appManager.OpenGlEngine.MoveModel(Direction.Right);

      await Task.Delay(250 * (SystemInformation.KeyboardDelay + 1));
      while (tsb_MoveRight.Pressed)
      {
        appManager.OpenGlEngine.MoveModel(Direction.Right);
        await Task.Delay(400 - 12 * SystemInformation.KeyboardSpeed);
      }
    }

    /// <summary>
    /// Same press-and-hold repeat as the left button, polling tsb_MoveDown.Pressed.
    /// </summary>
    private async void ToolStripButtonMoveDown_MouseDown(object sender, MouseEventArgs e)
    {
      appManager.OpenGlEngine.MoveModel(Direction.Down);

      await Task.Delay(250 * (SystemInformation.KeyboardDelay + 1));
      while (tsb_MoveDown.Pressed)
      {
        appManager.OpenGlEngine.MoveModel(Direction.Down);
        await Task.Delay(400 - 12 * SystemInformation.KeyboardSpeed);
      }
    }

    /// <summary>
    /// Same press-and-hold repeat as the left button, polling tsb_MoveUp.Pressed.
    /// </summary>
    private async void ToolStripButtonMoveUp_MouseDown(object sender, MouseEventArgs e)
    {
      appManager.OpenGlEngine.MoveModel(Direction.Up);

      await Task.Delay(250 * (SystemInformation.KeyboardDelay + 1));
      while (tsb_MoveUp.Pressed)
      {
        appManager.OpenGlEngine.MoveModel(Direction.Up);
        await Task.Delay(400 - 12 * SystemInformation.KeyboardSpeed);
      }
    }

    private void ToolStripButtonMoveReset_Click(object sender, EventArgs e)
    {
      appManager.OpenGlEngine.ResetModelPosition();
    }

    private void ToolStripComboBoxPicking_SelectedIndexChanged(object sender, EventArgs e)
    {
      // The combo box index is cast straight to PickingMode, so the order of the items must match
      // the enum's values. AppManager_PickingModeChanged relies on the same mapping in the other
      // direction.
      var selectedMode = (PickingMode)toolStripComboBoxPicking.SelectedIndex;
      appManager.SetPickingMode(selectedMode);
    }

    private void Tsmi_AtomsVicin_DropDownOpening(object sender, EventArgs e)
    {
      // Necessary since the toolstrip and menustrip are synced.
      tsmi_AtomsVicin_RadRestEnab.Enabled = appManager.RestrictionCenter.HasValue;
      // The radius-restriction item can be enabled only once a restriction center exists, and it
      // shows a check mark only while that mode is active.
      tsmi_AtomsVicin_RadRestEnab.Checked = appManager.DisplayMode == DisplayMode.RadiusRestricted;
    }

    private void Tsmi_AtomsVicin_ShowAtomsVicin_Click(object sender, EventArgs e)
    {
      OpenShowAtomVicinity();
    }

    private void Tsmi_AtomsVicin_RadRestEnab_Click(object sender, EventArgs e)
    {
      ToggleRadiusRestriction();
    }

    private void ToolStripButtonClearMeasure_Click(object sender, EventArgs e)
    {
      appManager.ClearMeasurements();
    }

    private void Tsmi_Projects_RemoveCurr_Click(object sender, EventArgs e)
    {
      RemoveProjectWithConfirmation(appManager.FocusedProject);
    }

    private void Tsmi_Projects_RemoveAll_Click(object sender, EventArgs e)
    {
      // Only a Yes answer continues to the removal.
      if (MessageBox.Show(
      "Are you sure you want to remove all projects?",
      "Are you sure?",
      MessageBoxButtons.YesNo) == DialogResult.No)
        return;

      appManager.RemoveAllProjects();
    }

    private void TreeViewProjects_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
    {
      // Only left clicks change focus. Other buttons are ignored here.
      if (e.Button != MouseButtons.Left)
        return;

      TreeNode_LeftClick(e.Node);
    }

    private void TreeViewProjects_KeyPress(object sender, KeyPressEventArgs e)
    {
      e.Handled = true; // Disables programatic selecting of nodes during keypress (e.g. Sy when looking for "Symmetry")
    }

    private void DisplayOptionsForm_ApplyChanges(object sender, EventArgs e)
    {
      // Invalidate.
      appManager.OpenGlEngine.InvalidateScene();
      appManager.OpenGlEngine.Redraw();
    }

    private void AtomVicinityForm_ApplyChanges(object sender, EventArgs e)
    {
      // Applies the central atom and radius chosen in the vicinity window and marks the View menu
      // item as checked.
      appManager.SetDisplayModeRadiusRestricted(atomVicinityForm.CentralAtom, atomVicinityForm.Radius);
      tsmi_View_AtomsVicin_RadRestEnab.Checked = true;
    }

    private void AppManager_AtomPicked(Atom atom, StructureModel structureModel)
    {
      atomVicinityForm.SetCentralAtom(atom);
    }

    private void AppManager_AtomPickedForStructureEdit(Atom atom, StructureModel structureModel)
    {
      // Only atoms picked in the input model reach the edit window, since edits apply to the input
      // structure.
      if (structureModel != StructureModel.Input)
        return;
      editStructureForm.HandleAtomPicked(atom);
    }

    private void EditStructureForm_ApplyChanges(object sender, EventArgs e)
    {
      // The sender is the edit window that raised the event, and its Project tells which project
      // to update.
      var editStructureForm = (EditStructureForm)sender;
      appManager.ApplyStructureEdit(editStructureForm.Project, editStructureForm.AtomsNew);

      // Any comparison display for the project is removed, because the input it was computed from
      // has changed.
      RemoveComparisonDisplay(editStructureForm.Project);
      // The text panel is refreshed only when the edited project's input is the structure now in
      // focus.
      if (FocusedStructure == editStructureForm.Project.StructureInput)
        ShowStructureTextInfo(FocusedStructure);
    }

    private void AppManager_AllProjectsRemoved()
    {
      // The keys are copied into a list first, so the loop does not enumerate
      // comparisonDisplayEntries while entries may be removed from it.
      var projectsWithCompare = new List<Project>(comparisonDisplayEntries.Keys);
      for (int i = 0; i < projectsWithCompare.Count; ++i)
        RemoveComparisonDisplay(projectsWithCompare[i]);

      treeViewProjects.Nodes.Clear();
      ClearCalcData();
      ClearFocus();
    }

    private void AppManager_PickingModeChanged(PickingMode mode)
    {
      toolStripComboBoxPicking.SelectedIndex = (int)mode;
    }

    private void AppManager_ComparisonTableStartedProcessingFile(FileProcessingEventArgs e)
    {
      // Invoke runs the update on the UI thread and blocks the calling worker until it finishes.
      // When FilesProcessed is 0 the bar is reset to the real total. The counter is shown 1-based,
      // so 2 files done out of 5 displays "(3/5) name".
      this.Invoke(new Action(() =>
      {
        if (e.FilesProcessed == 0)
          ShowProgressBar(e.FilesToProcess);
        SetStatusStripText($"({e.FilesProcessed + 1}/{e.FilesToProcess}) {Path.GetFileName(e.PathFile)}");
      }));
    }
    private void AppManager_ComparisonTableProgressMade(ProgressMadeEventArgs e)
    {
      this.Invoke(new Action(() =>
      {
        UpdateProgressBar(e.StepsDone);
      }));
    }
    private void AppManager_ComparisonTableFinished(ComparisonTableFinishedEventArgs e)
    {
      this.Invoke(new Action(() =>
      {
        // The summary box opens from the UI thread, so the worker that raised the event waits
        // until the user closes it.
        ShowComparisonTableFinishedMessage(e);
      }));
    }

    /// <summary>
    /// The conversion and input-generation handlers below follow the same pattern as the
    /// comparison-table handlers above, each wired to its own appManager event.
    /// </summary>
    private void AppManager_CastepConversionStartedProcessingFile(FileProcessingEventArgs e)
    {
      this.Invoke(new Action(() =>
      {
        if (e.FilesProcessed == 0)
          ShowProgressBar(e.FilesToProcess);
        SetStatusStripText($"({e.FilesProcessed + 1}/{e.FilesToProcess}) {Path.GetFileName(e.PathFile)}");
      }));
    }

    private void AppManager_CastepConversionProgressMade(ProgressMadeEventArgs e)
    {
      this.Invoke(new Action(() =>
      {
        UpdateProgressBar(e.StepsDone);
      }));
    }

    private void AppManager_QeConversionStartedProcessingFile(FileProcessingEventArgs e)
    {
      this.Invoke(new Action(() =>
      {
        if (e.FilesProcessed == 0)
          ShowProgressBar(e.FilesToProcess);
        SetStatusStripText($"({e.FilesProcessed + 1}/{e.FilesToProcess}) {Path.GetFileName(e.PathFile)}");
      }));
    }

    private void AppManager_QeConversionProgressMade(ProgressMadeEventArgs e)
    {
      this.Invoke(new Action(() =>
      {
        UpdateProgressBar(e.StepsDone);
      }));
    }

    private void AppManager_CastepInputStartedProcessingFile(FileProcessingEventArgs e)
    {
      this.Invoke(new Action(() =>
      {
        if (e.FilesProcessed == 0)
          ShowProgressBar(e.FilesToProcess);
        SetStatusStripText($"({e.FilesProcessed + 1}/{e.FilesToProcess}) {Path.GetFileName(e.PathFile)}");
      }));
    }

    private void AppManager_CastepInputProgressMade(ProgressMadeEventArgs e)
    {
      this.Invoke(new Action(() =>
      {
        UpdateProgressBar(e.StepsDone);
      }));
    }

    private void AppManager_QeInputStartedProcessingFile(FileProcessingEventArgs e)
    {
      this.Invoke(new Action(() =>
      {
        if (e.FilesProcessed == 0)
          ShowProgressBar(e.FilesToProcess);
        SetStatusStripText($"({e.FilesProcessed + 1}/{e.FilesToProcess}) {Path.GetFileName(e.PathFile)}");
      }));
    }

    private void AppManager_QeInputProgressMade(ProgressMadeEventArgs e)
    {
      this.Invoke(new Action(() =>
      {
        UpdateProgressBar(e.StepsDone);
      }));
    }

    private void AppManager_GulpInputStartedProcessingFile(FileProcessingEventArgs e)
    {
      this.Invoke(new Action(() =>
      {
        if (e.FilesProcessed == 0)
          ShowProgressBar(e.FilesToProcess);
        SetStatusStripText($"({e.FilesProcessed + 1}/{e.FilesToProcess}) {Path.GetFileName(e.PathFile)}");
      }));
    }

    private void AppManager_GulpInputProgressMade(ProgressMadeEventArgs e)
    {
      this.Invoke(new Action(() =>
      {
        UpdateProgressBar(e.StepsDone);
      }));
    }

    /// <summary>
    /// Shows or collapses the side panels to match the View &gt; Toolbars check boxes.
    /// </summary>
    void ApplyToolbarVisibility()
    {
      bool showStrucInfo = tsmi_View_Toolbars_StrucInfo.Checked;
      bool showProjects = tsmi_View_Toolbars_Projects.Checked;

      splitContainerLeft.Panel1Collapsed = !showStrucInfo;
      splitContainerLeft.Panel2Collapsed = !showProjects;
      // The whole left side of the main splitter collapses only when both the structure-info panel
      // and the projects panel are hidden.
      splitContainerBig.Panel1Collapsed = !showStrucInfo && !showProjects;
      splitContainerRight.Panel2Collapsed = !tsmi_View_Toolbars_Processes.Checked;
    }

    /// <summary>
    /// Remove all GUI representations of output from the project (including evaluator).
    /// </summary>
    /// <remarks>
    /// Called either after output is re-calculated (old output must be removed to create room
    /// for up-to-date one), or after RemoveOutputFromProject (output no longer exists in project).
    /// </remarks>
    void AfterOutputStructureRemoved(Project project)
    {
      TreeNode projectTreeNode = FindProjectTreeNode(project);
      // The output node, the comparison display and the job-state node are all removed before
      // refocusing, so focus lands on the input node of a tree that no longer shows output.
      projectTreeNode.Nodes.RemoveByKey(TreeNodeCodeName.output.ToString());
      RemoveComparisonDisplay(project);

      projectTreeNode.Nodes.RemoveByKey(TreeNodeCodeName.jobState.ToString());

      // If output was focused (even if output was recalulated), refocus on input.
      TreeNode inputTreeNode = FindInputStructureTreeNode(projectTreeNode);
      SetFocus(StructureModel.Input, project, inputTreeNode);

      // Components of project have changed, update project color and font.
      SetProjectTreeNodeState(project, projectTreeNode);
    }

    /// <summary>
    /// Keeps at most one display-options window. A new one is created only when none exists or the
    /// previous one was disposed. Otherwise the existing window is brought to the front.
    /// </summary>
    void OpenDisplayOptions()
    {
      if (displayOptionsForm == null || displayOptionsForm.IsDisposed)
      {
        displayOptionsForm = new DisplayOptionsForm(appManager.Configuration.VisualConfig);

        displayOptionsForm.ApplyChanges += DisplayOptionsForm_ApplyChanges;
        displayOptionsForm.FormClosed += (s, f) =>
        {
          // The handler is detached on close, so a closed window no longer drives redraws.
          displayOptionsForm.ApplyChanges -= DisplayOptionsForm_ApplyChanges;
        };

        displayOptionsForm.Show(); // It is literally just display options.
      }
      else
      {
        displayOptionsForm.BringToFront();
      }
    }

    /// <summary>
    /// Keeps at most one atom-vicinity window. While it is open, atom picking is forced on and the
    /// picking combo box is locked.
    /// </summary>
    void OpenShowAtomVicinity()
    {
      if (atomVicinityForm == null || atomVicinityForm.IsDisposed)
      {
        // Input parameters for form depnd on DisplayMode
        Atom atom;
        // The starting central atom is chosen in this order: the current restriction atom when
        // radius restriction is on, then the first picked atom, then the first atom of the focused
        // structure.
        if (appManager.DisplayMode == DisplayMode.RadiusRestricted)
          atom = appManager.RestrictionAtom;
        else if (appManager.SelectionState.PickedAtoms.Count > 0)
          atom = appManager.SelectionState.PickedAtoms[0].Atom;
        else
          atom = FocusedStructure.Atoms[0];
        float radius = appManager.RestrictionRadius;

        atomVicinityForm = new AtomVicinityForm(atom, radius, FocusedStructure.Atoms);

        // The move of picking left-click to Vicinity Form.
        atomVicinityForm.ApplyChanges += AtomVicinityForm_ApplyChanges;
        appManager.AtomPicked += AppManager_AtomPicked;

        atomVicinityForm.FormClosed += (s, f) =>
        {
          atomVicinityForm.ApplyChanges -= AtomVicinityForm_ApplyChanges;
          appManager.AtomPicked -= AppManager_AtomPicked;

          // The edit window also needs atom picking. Picking is released only when that window is
          // closed, which its own close handler marks by setting editStructureForm to null.
          if (editStructureForm == null)
          {
            appManager.SetPickingMode(PickingMode.None);
            toolStripComboBoxPicking.Enabled = true;
          }
          appManager.OpenGlEngine.Redraw(); // Full redraw to remove the image of RrCircle
        };

        atomVicinityForm.Show(this); // Should be non-modal.
        appManager.SetPickingMode(PickingMode.PickAtoms);
        toolStripComboBoxPicking.Enabled = false;
      }
      else
      {
        atomVicinityForm.BringToFront();
      }
    }

    /// <summary>
    /// Keeps at most one edit window. When one is already open, it is restored and brought forward
    /// and the project argument is not used.
    /// </summary>
    void EditStructure(Project project)
    {
      if (editStructureForm != null)
      {
        if (editStructureForm.WindowState == FormWindowState.Minimized)
          editStructureForm.WindowState = FormWindowState.Normal;
        editStructureForm.BringToFront();
      }
      else
      {
        editStructureForm = new EditStructureForm(project)
        {
          Owner = this // To be unminimized when this is minimized.
        };
        editStructureForm.ApplyChanges += EditStructureForm_ApplyChanges;
        appManager.AtomPicked += AppManager_AtomPickedForStructureEdit;
        editStructureForm.FormClosed += (s, f) =>
        {
          appManager.AtomPicked -= AppManager_AtomPickedForStructureEdit;
          // Setting the field to null is what both this method and the vicinity window's close
          // handler test to decide whether an edit window is open.
          editStructureForm = null;

          // Picking stays on while the vicinity window is still open, because that window also
          // uses it.
          if (atomVicinityForm == null || atomVicinityForm.IsDisposed)
          {
            appManager.SetPickingMode(PickingMode.None);
            toolStripComboBoxPicking.Enabled = true;
          }
        };

        editStructureForm.Show(this);
        appManager.SetPickingMode(PickingMode.PickAtoms);
        toolStripComboBoxPicking.Enabled = false;
      }
    }

    void ToggleRadiusRestriction()
    {
      if (appManager.DisplayMode == DisplayMode.RadiusRestricted)
      {
        appManager.SetDisplayModeRegular();
      }
      else
      {
        appManager.SetDisplayModeRadiusRestricted();
      }
    }

    /// <summary>
    /// Returns every selected path, or null when the dialog is cancelled. On success, setDefaultDir
    /// receives the folder of the dialog's FileName, so the caller can remember that folder.
    /// </summary>
    string[] PickFiles(string initialDirectory, string filter, Action<string> setDefaultDir)
    {
      using (OpenFileDialog openFileDialog = new OpenFileDialog())
      {
        openFileDialog.Filter = filter;
        openFileDialog.InitialDirectory = initialDirectory;
        openFileDialog.Multiselect = true;
        if (openFileDialog.ShowDialog() == DialogResult.OK)
        {
          setDefaultDir.Invoke(Path.GetDirectoryName(openFileDialog.FileName));
          return openFileDialog.FileNames;
        }
        else // User exits dialog.
        {
          return null;
        }
      }
    }

    /// <summary>
    /// Single-file picker with no starting folder. It returns null on cancel and applies a title
    /// only when one is given.
    /// </summary>
    string PickFile(string filter, string title = null)
    {
      using (var dlg = new OpenFileDialog
      {
        Filter = filter
      })
      {
        if (title != null)
          dlg.Title = title;

        return dlg.ShowDialog() == DialogResult.OK
          ? dlg.FileName
          : null;
      }
    }

    /// <summary>
    /// Uses the Windows API Code Pack dialog in folder-picker mode, because the WinForms file
    /// dialogs cannot select folders. Returns null on cancel.
    /// </summary>
    string PickFolder(string initialDirectory)
    {
      using (var commonOpenFileDialog = new CommonOpenFileDialog())
      {
        commonOpenFileDialog.IsFolderPicker = true;
        commonOpenFileDialog.InitialDirectory = initialDirectory;
        commonOpenFileDialog.Title = "Select output folder";
        if (commonOpenFileDialog.ShowDialog() == CommonFileDialogResult.Ok)
        {
          return commonOpenFileDialog.FileName;
        }
        else
        {
          return null;
        }
      }
    }

    /// <summary>
    /// The right-hand panel caption includes the program name, for example "Generate Castep input
    /// files" when the enum value is named that way.
    /// </summary>
    static ChooseFromStructuresForm CreateGenerateInputForm(IReadOnlyList<ProjectStructurePair> pairs, ProgramUsed program)
    {
      return new ChooseFromStructuresForm(pairs)
      {
        ButtonOkText = "OK...",
        PanelRightText = $"Generate {program} input files"
      };
    }

    /// <summary>
    /// Pairs every project that has an input structure with that input. Projects without an input
    /// are skipped.
    /// </summary>
    List<ProjectStructurePair> GetInputStructurePairs()
    {
      var projects = appManager.GetProjects();
      var pairs = new List<ProjectStructurePair>();
      for (int i = 0; i < projects.Count; i++)
        if (projects[i].StructureInput != null)
          pairs.Add(new ProjectStructurePair(projects[i], projects[i].StructureInput));
      return pairs;
    }

    /// <summary>
    /// Focuses one structure of a project. The focused model is drawn as Active and the other as
    /// Passive, or as None when the project has no output.
    /// </summary>
    void SetFocus(StructureModel structureModel, Project project, TreeNode structureTreeNode)
    {
      Structure structureFocused;
      switch (structureModel)
      {
        case StructureModel.Input:
          structureFocused = project.StructureInput;
          appManager.OpenGlEngine.SetStructureColoring(StructureModel.Input, StructureColoring.Active);
          appManager.OpenGlEngine.SetStructureColoring(StructureModel.Output, project.StructureOutput == null
            ? StructureColoring.None
            : StructureColoring.Passive);
          break;
        case StructureModel.Output:
          structureFocused = project.StructureOutput;
          appManager.OpenGlEngine.SetStructureColoring(StructureModel.Input, StructureColoring.Passive);
          appManager.OpenGlEngine.SetStructureColoring(StructureModel.Output, StructureColoring.Active);
          break;
        default: throw new ArgumentOutOfRangeException(nameof(StructureModel), structureModel, "Unknown StructureModel value!");
      }
      // FocusedStructure is assigned before the calls below, because SetToolbarState and the text
      // panel read it.
      FocusedStructure = structureFocused;

      // Highlight the selected node.
      treeViewProjects.SelectedNode = structureTreeNode;

      ShowStructureTextInfo(structureFocused);
      SetToolbarState();
      SetWindowTitle(structureFocused.Name);
      // The app manager is told last, after the form's own state is consistent.
      appManager.FocusProject(project);
    }

    /// <summary>
    /// Undoes every step of SetFocus, leaving no structure, no tree selection and the placeholder
    /// window title.
    /// </summary>
    void ClearFocus()
    {
      FocusedStructure = null;
      treeViewProjects.SelectedNode = null;
      ShowStructureTextInfo(null);
      SetToolbarState();
      SetWindowTitle(null);
      appManager.ClearFocus();
    }

    void SetToolbarState()
    {
      // The atom-vicinity dropdown is usable only while a structure is focused.
      tsddb_AtomsVicin.Enabled = (FocusedStructure != null);
    }

    void SetWindowTitle(string structureName)
    {
      // A null name gives the placeholder text. The title also shows the configured program mode.
      string titleStructurePart = structureName ?? "No CIF loaded";
      Text = $"{titleStructurePart} - {appManager.Configuration.ProgramUsed} mode - checkCIF-DFT v0.102-alpha";
    }

    /// <summary>
    /// Moves focus to the input of the last project. When there is no project, or the last one has
    /// no input, focus is cleared instead.
    /// </summary>
    void Refocus()
    {
      Project projectLast = appManager.ProjectManager.GetLastProject();
      if (projectLast == null || projectLast.StructureInput == null)
      {
        ClearFocus();
        return;
      }

      TreeNode structureTreeNode = FindInputStructureTreeNode(projectLast);
      SetFocus(StructureModel.Input, projectLast, structureTreeNode);
    }

    void ShowLoadSummary(ImportProgressEndedEventArgs e)
    {
      var filesWithErrors = new List<FileLoadDiagnostics>();
      var filesWithWarnings = new List<FileLoadDiagnostics>();
      // A file goes to the error list if it has any error. Every other listed file counts as
      // loaded with warnings.
      for (int i = 0; i < e.FileDiagnostics.Count; i++)
      {
        if (e.FileDiagnostics[i].HasErrors)
          filesWithErrors.Add(e.FileDiagnostics[i]);
        else
          filesWithWarnings.Add(e.FileDiagnostics[i]);
      }

      string entityName = e.ImportMode == ImportMode.Pairs
        ? "structure pairs"
        : "structures";

      var message = new System.Text.StringBuilder();
      message.AppendLine($"Loaded {e.SuccessCount}/{e.TotalCount} {entityName}.");

      AppendLoadSummarySection(message, $"Failed to load ({filesWithErrors.Count}):", filesWithErrors, DiagnosticSeverity.Error);
      AppendLoadSummarySection(message, $"Loaded with warnings ({filesWithWarnings.Count}):", filesWithWarnings, DiagnosticSeverity.Warning);

      // Any failed file turns both the title and the icon into Error. Otherwise both are Warning,
      // so this box never uses the information icon.
      string title = filesWithErrors.Count > 0 ? "Error" : "Warning";
      MessageBoxIcon icon = filesWithErrors.Count > 0
        ? MessageBoxIcon.Error
        : MessageBoxIcon.Warning;

      MessageBox.Show(message.ToString(), title, MessageBoxButtons.OK, icon);
    }

    /// <summary>
    /// Adds nothing for an empty list. Otherwise it adds a blank line, the heading and up to 10
    /// file lines, then a count of the rest. With 14 files, 10 lines are followed by "... and 4
    /// more".
    /// </summary>
    void AppendLoadSummarySection(System.Text.StringBuilder builder, string heading, List<FileLoadDiagnostics> files, DiagnosticSeverity severity)
    {
      if (files.Count == 0)
        return;

      builder.AppendLine();
      builder.AppendLine(heading);

      const int shownCount = 10;
      int itemsToShow = Math.Min(files.Count, shownCount);
      for (int i = 0; i < itemsToShow; i++)
        builder.AppendLine(GetLoadSummaryLine(files[i], severity));

      if (files.Count > shownCount)
        builder.AppendLine($"... and {files.Count - shownCount} more");
    }

    string GetLoadSummaryLine(FileLoadDiagnostics file, DiagnosticSeverity severity)
    {
      // Prefers the first diagnostic of the section's severity and falls back to the file's first
      // diagnostic. This fallback needs Diagnostics to be non-empty.
      Diagnostic diagnostic = file.Diagnostics.Find(d => d.Severity == severity)
        ?? file.Diagnostics[0];

      string locationPart = diagnostic.Location != null
        ? $" (line {diagnostic.Location.LineNumber})"
        : "";

      // Show only the first line of a multi-line message.
      string messagePart = diagnostic.Message.Split(new[] { Environment.NewLine }, StringSplitOptions.None)[0].TrimEnd(':');

      string line = Path.GetFileName(file.PathFile) + ": " + messagePart + locationPart;
      // The count covers every other diagnostic of the file, whatever its severity. A file with 3
      // diagnostics gets "(+2 more)".
      int otherDiagnosticCount = file.Diagnostics.Count - 1;
      if (otherDiagnosticCount > 0)
        line += $" (+{otherDiagnosticCount} more)";

      return line;
    }

    /// <summary>
    /// Disposes the designer's components container when disposing is true, then lets the base Form
    /// release the rest.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
        components.Dispose();

      base.Dispose(disposing);
    }

  }
}
