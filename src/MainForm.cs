/*
 * Lets outside code drive the main window's menus, toolbar drop-downs, context menus, project tree
 * and dialogs without a user, and reports where each of them sits on screen. Each enum-driven
 * method first maps the enum to a concrete control through a switch lookup, then opens, selects or
 * closes it, or converts its bounds to screen coordinates. Menu-area rectangles are unions of the
 * owning item, converted from menu-strip coordinates, with the drop-down bounds, which are already
 * in screen coordinates. The Open…Form methods show modeless forms owned by this window and return
 * them so the caller can work with them and close them. A drop-down must be opened before any of
 * its items is highlighted or has its text measured.
 */
using System;
using System.Collections.Generic;

using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.WindowsAPICodePack.Dialogs;

namespace checkCIF_DFT
{
    public partial class MainForm : Form
    {
        private TextForm jobStateForm;
        private Action<TextForm> jobStateFormOwner;

        const int ZoomDragPixelsPerStep = 10;

        private bool dragging;
        private bool mouseDown;
        private bool zooming;
        private int zoomLastY;
        private int zoomPixelsPerStep;

        private Structure FocusedStructure;

        private DisplayOptionsForm displayOptionsForm;
        private AtomVicinityForm atomVicinityForm;
        private EditStructureForm editStructureForm;

        private const int MaxReportedFiles = 10;

        private readonly AppManager appManager;

        /// <summary>
        /// Controls and menu items of the window. The methods below use them directly to open,
        /// select and measure them, so renaming or regrouping an item also means updating the
        /// switch lookups near the end of this part.
        /// </summary>
        private IContainer components;
        private MenuStrip menuStrip;
        private ToolStripMenuItem tsmi_File;
        private ToolStripMenuItem tsmi_File_OpenCif;
        private ToolStripMenuItem tsmi_File_AddOpt;
        private ToolStripMenuItem tsmi_File_SaveAs;
        private ToolStripSeparator tsmi_File_Separator1;
        private ToolStripMenuItem tsmi_File_Exit;
        private ToolStripMenuItem tsmi_Setup;
        private ToolStripMenuItem tsmi_Setup_CheckCifDft;
        private ToolStripMenuItem tsmi_Setup_Supercomp;
        private ToolStripMenuItem tsmi_Edit;
        private ToolStripMenuItem tsmi_Edit_EditStruc;
        private ToolStripMenuItem tsmi_Run;
        private ToolStripMenuItem tsmi_Run_RunCalc;
        private ToolStripMenuItem tsmi_Run_RunCalcCurr;
        private ToolStripMenuItem tsmi_Run_RunCalcColl;
        private ToolStripMenuItem tsmi_Run_RunCalcVerif;
        private ToolStripMenuItem tsmi_Run_RunCalcVerif_Curr;
        private ToolStripMenuItem tsmi_Run_RunCalcVerif_Coll;
        private ToolStripSeparator tsmi_Runt_Separator1;
        private ToolStripMenuItem tsmi_Run_StopProc;
        private ToolStripMenuItem tsmi_Run_StopProc_Curr;
        private ToolStripMenuItem tsmi_Run_StopProc_All;
        private ToolStripMenuItem tsmi_Util;
        private ToolStripMenuItem tsmi_Util_GenQeInput;
        private ToolStripMenuItem tsmi_Util_GenQeInput_Curr;
        private ToolStripMenuItem tsmi_Util_GenQeInput_Coll;
        private ToolStripMenuItem tsmi_Util_GenCastepInput;
        private ToolStripMenuItem tsmi_Util_GenCastepInput_Curr;
        private ToolStripMenuItem tsmi_Util_GenCastepInput_Coll;
        private ToolStripMenuItem tsmi_Util_ReconstrQe;
        private ToolStripMenuItem tsmi_Util_CompareStruc;
        private ToolStripMenuItem tsmi_View;
        private ToolStripMenuItem tsmi_View_DispOptions;
        private ToolStripMenuItem tsmi_About;
        private Panel panelOpenGL;
        private Panel panelStructureInfoLabel;
        private Panel panelRichTextBox;
        private Panel panelTreeView;
        private ReorderableTreeView treeViewProjects;
        private Panel panelProjectsLabel;
        private Label labelProjects;
        private RichTextBox richTextBoxInfo;
        private Label labelStructureInfo;
        private SplitContainer splitContainerBig;
        private SplitContainer splitContainerLeft;
        private ToolStripMenuItem tsmi_Util_CompareStruc_Files;
        private ToolStripMenuItem tsmi_Util_CompareStruc_Curr;
        private SplitContainer splitContainerRight;
        private DataGridView dataGridViewProcesses;
        private Panel panelProcessesParent;
        private Panel panelProcessesLabel;
        private Label labelProcesses;
        private Panel panelGridView;
        private Panel panelStructureInfoParent;
        private Panel panelProjectsParent;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel toolStripStatusLabel;
        private ToolStripProgressBar toolStripProgressBar;
        private ImageList imageList1;
        private Panel panelDummyFillLeft;
        private ToolStripMenuItem tsmi_View_Toolbars;
        private ToolStripMenuItem tsmi_View_Toolbars_StrucInfo;
        private ToolStripMenuItem tsmi_View_Toolbars_Projects;
        private ToolStripMenuItem tsmi_View_Toolbars_Processes;
        private BindingSource calcDataBindingSource;
        private ToolStripMenuItem tsmi_Util_ReconstrCastep;
        private ToolStrip toolStripVisuals;
        private ToolStripButton tsb_MoveLeft;
        private ToolStripButton tsb_MoveRight;
        private ToolStripButton tsb_MoveDown;
        private ToolStripButton tsb_MoveReset;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton tsb_MoveUp;
        private ToolStripMenuItem tsmi_Util_Comp_Table;
        private ToolStripMenuItem tsmi_Util_Alerts;
        private ToolStripSeparator tsmi_Util_Separator1;
        private ToolStripSeparator tsmi_Util_Separator2;
        private ToolStripMenuItem tsmi_Setup_Local;
        private ToolStripMenuItem tsmi_File_OpenCifAddOpt;
        private ToolStrip toolStripProcesses;
        private ToolStripButton toolStripButtonProcsStopProc;
        private ToolStripMenuItem tsmi_View_AtomsVicin;
        private ToolStripDropDownButton tsddb_AtomsVicin;
        private ToolStripMenuItem tsmi_AtomsVicin_ShowAtomsVicin;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem tsmi_AtomsVicin_RadRestEnab;
        private ToolStripMenuItem tsmi_View_AtomsVicin_ShowAtomsVicin;
        private ToolStripSeparator tsmi_View_AtomsVicin_Separator1;
        private ToolStripMenuItem tsmi_View_AtomsVicin_RadRestEnab;
        private DataGridViewTextBoxColumn ProjectName;
        private DataGridViewTextBoxColumn CifName;
        private DataGridViewTextBoxColumn State;
        private DataGridViewTextBoxColumn StepsDone;
        private DataGridViewTextBoxColumn Program;
        private ToolStrip toolStripProjects;
        private ToolStripDropDownButton tsddb_Projects;
        private ToolStripMenuItem tsmi_Projects_RemoveCurr;
        private ToolStripMenuItem tsmi_Projects_RemoveAll;
        private ToolStripMenuItem tsmi_Util_ReconstrCastep_Single;
        private ToolStripMenuItem tsmi_Util_ReconstrCastep_Multi;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripLabel toolStripLabelPickingMode;
        private ToolStripComboBox toolStripComboBoxPicking;
        private ToolStripButton tsb_ClearMeasure;
        private ToolStripMenuItem tsmi_Util_GenGulpInput;
        private ToolStripMenuItem tsmi_Util_GenGulpInput_Curr;
        private ToolStripMenuItem tsmi_Util_GenGulpInput_Coll;
        private ToolStripMenuItem tsmi_Setup_Caltors;
        private ToolStripMenuItem tsmi_Setup_Caltors_Qe;
        private ToolStripMenuItem tsmi_Setup_Caltors_Castep;
        private ToolStripMenuItem tsmi_Setup_Caltors_Gulp;
        private ToolStripMenuItem tsmi_Util_ReconstrQe_Single;
        private ToolStripMenuItem tsmi_Util_ReconstrQe_Multi;
        private ToolStripMenuItem tsmi_Util_CompTable_Projs;
        private ToolStripMenuItem tsmi_Util_CompTable_Folder;
        private ToolStripMenuItem tsmi_File_RemoveOpt;

        internal void ShowFileMenu()
        {
            tsmi_File.ShowDropDown();
        }

        internal void CloseMenus()
        {
            tsmi_File.HideDropDown();
        }

        /// <summary>
        /// Select only moves the highlight. The File drop-down should already be open through
        /// ShowFileMenu, or the item has no visible place to highlight.
        /// </summary>
        internal void HighlightFileItem(FileMenuItem item)
        {
            var menuItem = GetFileMenuItem(item);
            menuItem.Select();
        }

        /// <summary>
        /// ToolStripDropDown is a top-level window, so its Bounds are already in screen
        /// coordinates, while the File item's Bounds are relative to the menu strip and must be
        /// converted first. Example: item at screen (10,25,37×20) and drop-down at (10,45,220×160)
        /// give a union of (10,25,220×180).
        /// </summary>
        internal Rectangle GetFileMenuScreenBounds()
        {
            var parentBounds = menuStrip.RectangleToScreen(tsmi_File.Bounds);
            var childBounds = tsmi_File.DropDown.Bounds;
            return Rectangle.Union(parentBounds, childBounds);
        }

        /// <summary>
        /// Item bounds are relative to the drop-down that hosts them, so the conversion goes
        /// through tsmi_File.DropDown rather than the menu strip.
        /// </summary>
        internal Rectangle GetFileItemScreenBounds(FileMenuItem item)
        {
            var menu = tsmi_File.DropDown;
            var menuItem = GetFileMenuItem(item);
            return menu.RectangleToScreen(menuItem.Bounds);
        }

        /// <summary>
        /// The item's full screen rectangle is passed to GetMenuItemTextScreenBounds together with
        /// the item, which narrows it to the text area.
        /// </summary>
        internal Rectangle GetFileItemTextScreenBounds(FileMenuItem item)
        {
            var menuItem = GetFileMenuItem(item);
            var menuItemBounds = tsmi_File.DropDown.RectangleToScreen(menuItem.Bounds);
            return GetMenuItemTextScreenBounds(menuItem, menuItemBounds);
        }

        /// <summary>
        /// A MenuEntry sits one level below a top-level menu, so opening its OwnerItem's drop-down
        /// makes the entry visible. The cast holds because every entry in GetMenuEntryItem belongs
        /// to a top-level ToolStripMenuItem.
        /// </summary>
        internal void ShowMenuEntry(MenuEntry entry)
        {
            var menuEntry = GetMenuEntryItem(entry);
            var ownerItem = (ToolStripMenuItem)menuEntry.OwnerItem;
            ownerItem.ShowDropDown();
        }

        internal void HighlightMenuEntry(MenuEntry entry)
        {
            var menuEntry = GetMenuEntryItem(entry);
            menuEntry.Select();
        }

        /// <summary>
        /// Hiding the owner's drop-down closes the whole menu containing the entry, not only the
        /// entry.
        /// </summary>
        internal void CloseMenuEntry(MenuEntry entry)
        {
            var menuEntry = GetMenuEntryItem(entry);
            var ownerItem = (ToolStripMenuItem)menuEntry.OwnerItem;
            ownerItem.HideDropDown();
        }

        /// <summary>
        /// OwnerItem is the top-level item on the menu strip, whose bounds need conversion. Owner
        /// is the drop-down holding the entry, whose bounds are already screen coordinates. The
        /// union covers the heading plus its open list.
        /// </summary>
        internal Rectangle GetMenuEntryMenuScreenBounds(MenuEntry entry)
        {
            var menuEntry = GetMenuEntryItem(entry);

            var ownerParentBounds = menuStrip.RectangleToScreen(menuEntry.OwnerItem.Bounds);
            var ownerChildBounds = menuEntry.Owner.Bounds;
            return Rectangle.Union(ownerParentBounds, ownerChildBounds);
        }

        internal Rectangle GetMenuEntryScreenBounds(MenuEntry entry)
        {
            var menuEntry = GetMenuEntryItem(entry);
            return menuEntry.Owner.RectangleToScreen(menuEntry.Bounds);
        }

        internal Rectangle GetMenuEntryTextScreenBounds(MenuEntry entry)
        {
            var menuEntry = GetMenuEntryItem(entry);
            var menuEntryBounds = menuEntry.Owner.RectangleToScreen(menuEntry.Bounds);
            return GetMenuItemTextScreenBounds(menuEntry, menuEntryBounds);
        }

        /// <summary>
        /// A SubMenuEntry sits two levels deep: top-level item, then the submenu item (OwnerItem),
        /// then the entry. The top-level drop-down is opened first so that the nested drop-down has
        /// an open parent to anchor to.
        /// </summary>
        internal void ShowSubMenuEntry(SubMenuEntry entry)
        {
            var subEntry = GetSubMenuEntryItem(entry);
            var ownerItem = (ToolStripMenuItem)subEntry.OwnerItem;

            ((ToolStripMenuItem)ownerItem.OwnerItem).ShowDropDown();

            // The stop-process submenu item is forced enabled before its drop-down opens, so its
            // entries can be shown whatever its prior state. The enabled state is not restored
            // afterward.
            if (ownerItem == tsmi_Run_StopProc)
            {
                tsmi_Run_StopProc.Enabled = true;
            }

            ownerItem.ShowDropDown();
        }

        internal void HighlightSubMenuEntry(SubMenuEntry entry)
        {
            var subEntry = GetSubMenuEntryItem(entry);
            subEntry.Select();
        }

        /// <summary>
        /// Only the top-level drop-down is hidden. Closing a parent ToolStripDropDown also closes
        /// the nested drop-downs opened from it.
        /// </summary>
        internal void CloseSubMenuEntry(SubMenuEntry entry)
        {
            var subEntry = GetSubMenuEntryItem(entry);
            var ownerItem = (ToolStripMenuItem)subEntry.OwnerItem;
            var ownerParentItem = (ToolStripMenuItem)ownerItem.OwnerItem;
            ownerParentItem.HideDropDown();
        }

        /// <summary>
        /// Three rectangles are joined: the top-level heading converted from menu-strip
        /// coordinates, the first-level drop-down, and the submenu drop-down, the last two already
        /// in screen coordinates. Example: heading (100,30,40×20), first list (100,50,200×150),
        /// submenu (300,80,180×60) give (100,30,380×170), since the right edge is 480 and the
        /// bottom is 200.
        /// </summary>
        internal Rectangle GetSubMenuEntryMenuScreenBounds(SubMenuEntry entry)
        {
            var subEntry = GetSubMenuEntryItem(entry);
            var ownerItem = (ToolStripMenuItem)subEntry.OwnerItem;

            var menuStripParentBounds = menuStrip.RectangleToScreen(ownerItem.OwnerItem.Bounds);
            var ownerChildBounds = ownerItem.Owner.Bounds;
            var entryChildBounds = subEntry.Owner.Bounds;
            var allBounds = Rectangle.Union(Rectangle.Union(menuStripParentBounds, ownerChildBounds), entryChildBounds);
            return allBounds;
        }

        internal Rectangle GetSubMenuEntryScreenBounds(SubMenuEntry entry)
        {
            var subEntry = GetSubMenuEntryItem(entry);
            return subEntry.Owner.RectangleToScreen(subEntry.Bounds);
        }

        internal Rectangle GetSubMenuEntryTextScreenBounds(SubMenuEntry entry)
        {
            var subEntry = GetSubMenuEntryItem(entry);
            var subEntryBounds = subEntry.Owner.RectangleToScreen(subEntry.Bounds);
            return GetMenuItemTextScreenBounds(subEntry, subEntryBounds);
        }

        internal void ShowRunMenu()
        {
            tsmi_Run.ShowDropDown();
        }

        internal void CloseRunMenu()
        {
            tsmi_Run.HideDropDown();
        }

        internal Rectangle GetRunMenuScreenBounds()
        {
            var parentBounds = menuStrip.RectangleToScreen(tsmi_Run.Bounds);
            var childBounds = tsmi_Run.DropDown.Bounds;
            return Rectangle.Union(parentBounds, childBounds);
        }
        
        internal void ShowProjectsToolDropDown()
        {
            tsddb_Projects.ShowDropDown();
        }

        internal void HighlightProjectsToolItem(ProjectsToolItem item)
        {
            var menuItem = GetProjectsToolItem(item);
            menuItem.Select();
        }

        internal void CloseProjectsToolDropDown()
        {
            tsddb_Projects.HideDropDown();
        }

        /// <summary>
        /// The drop-down's Bounds are returned as they stand because a ToolStripDropDown is
        /// positioned in screen coordinates. Only the button itself lives inside the toolbar.
        /// </summary>
        internal Rectangle GetProjectsToolDropDownScreenBounds()
        {
            return tsddb_Projects.DropDown.Bounds;
        }

        internal Rectangle GetProjectsToolItemScreenBounds(ProjectsToolItem item)
        {
            var menu = tsddb_Projects.DropDown;
            var menuItem = GetProjectsToolItem(item);
            return menu.RectangleToScreen(menuItem.Bounds);
        }

        internal Rectangle GetProjectsToolItemTextScreenBounds(ProjectsToolItem item)
        {
            var menuItem = GetProjectsToolItem(item);
            var menuItemBounds = tsddb_Projects.DropDown.RectangleToScreen(menuItem.Bounds);
            return GetMenuItemTextScreenBounds(menuItem, menuItemBounds);
        }

        internal void ShowVicinityToolDropDown()
        {
            tsddb_AtomsVicin.ShowDropDown();
        }

        internal void HighlightVicinityToolItem(VicinityToolItem item)
        {
            var menuItem = GetVicinityToolItem(item);
            menuItem.Select();
        }

        internal void CloseVicinityToolDropDown()
        {
            tsddb_AtomsVicin.HideDropDown();
        }

        internal Rectangle GetVicinityToolDropDownScreenBounds()
        {
            return tsddb_AtomsVicin.DropDown.Bounds;
        }

        /// <summary>
        /// Unlike the drop-down, the button's Bounds are relative to toolStripVisuals and are
        /// converted through that toolbar.
        /// </summary>
        internal Rectangle GetVicinityToolButtonScreenBounds()
        {
            return toolStripVisuals.RectangleToScreen(tsddb_AtomsVicin.Bounds);
        }

        internal Rectangle GetVicinityToolItemScreenBounds(VicinityToolItem item)
        {
            var menu = tsddb_AtomsVicin.DropDown;
            var menuItem = GetVicinityToolItem(item);
            return menu.RectangleToScreen(menuItem.Bounds);
        }

        internal Rectangle GetVicinityToolItemTextScreenBounds(VicinityToolItem item)
        {
            var menuItem = GetVicinityToolItem(item);
            var menuItemBounds = tsddb_AtomsVicin.DropDown.RectangleToScreen(menuItem.Bounds);
            return GetMenuItemTextScreenBounds(menuItem, menuItemBounds);
        }

        /// <summary>
        /// ClientRectangle starts at (0,0), so converting it yields the strip's visible area in
        /// screen coordinates.
        /// </summary>
        internal Rectangle GetMenuStripScreenBounds()
        {
            var client = menuStrip.ClientRectangle;
            return menuStrip.RectangleToScreen(client);
        }

        internal Rectangle GetProjectsPanelScreenBounds()
        {
            return panelProjectsParent.RectangleToScreen(panelProjectsParent.ClientRectangle);
        }

        internal Rectangle GetMainFormClientScreenBounds()
        {
            return RectangleToScreen(ClientRectangle);
        }

        /// <summary>
        /// The count check avoids indexing Nodes[0] on an empty tree, which would throw. With nodes
        /// present, the first root becomes the top visible node.
        /// </summary>
        internal void ScrollProjectsTreeToTop()
        {
            if (treeViewProjects.Nodes.Count > 0)
            {
                treeViewProjects.TopNode = treeViewProjects.Nodes[0];
            }
        }

        internal void FocusProjectsTreeView()
        {
            treeViewProjects.Focus();
        }

        internal void ClearProcessesSelection()
        {
            dataGridViewProcesses.ClearSelection();
        }

        internal Rectangle GetProcessesPanelScreenBounds()
        {
            return panelProcessesParent.RectangleToScreen(panelProcessesParent.ClientRectangle);
        }

        /// <summary>
        /// StructureModel.Input selects the project's input child node. Every other model value
        /// selects the output node. Both the node and the model go to SetFocus for the currently
        /// focused project.
        /// </summary>
        internal void FocusStructure(StructureModel model)
        {
            var project = appManager.FocusedProject;
            var nodeCodeName = model == StructureModel.Input ? TreeNodeCodeName.input : TreeNodeCodeName.output;
            var structureNode = FindProjectChildNode(project, nodeCodeName);
            SetFocus(model, project, structureNode);
        }

        internal ViewState GetView()
        {
            return appManager.OpenGlEngine.GetView();
        }

        internal void SetView(ViewState view)
        {
            appManager.OpenGlEngine.SetView(view);
        }

        /// <summary>
        /// The scene is invalidated before Redraw so the redraw rebuilds from current data instead
        /// of reusing what was last drawn.
        /// </summary>
        internal void RefreshVisualization()
        {
            appManager.OpenGlEngine.InvalidateScene();
            appManager.OpenGlEngine.Redraw();
        }

        internal Rectangle GetViewportScreenBounds()
        {
            return panelOpenGL.RectangleToScreen(panelOpenGL.ClientRectangle);
        }

        /// <summary>
        /// EditStructure runs for the focused project before the editStructureForm field is
        /// returned, so the caller receives whatever form that call left in the field.
        /// </summary>
        internal Form OpenEditStructureForm()
        {
            EditStructure(appManager.FocusedProject);
            return editStructureForm;
        }

        /// <summary>
        /// Delegates to the open edit form, so OpenEditStructureForm has to come first, otherwise
        /// editStructureForm has nothing to delegate to.
        /// </summary>
        internal Form OpenAddHydrogenForm()
        {
            return editStructureForm.OpenAddHydrogenForm();
        }

        /// <summary>
        /// Looks up the atom by exact Label in the focused project's input structure. List.Find
        /// returns the first match, so with duplicate labels the earliest atom wins. An unknown
        /// label throws before the edit form is touched, leaving its state unchanged.
        /// </summary>
        internal void PickAtomForStructureEdit(string label)
        {
            var atom = appManager.FocusedProject.StructureInput.Atoms.Find(a => a.Label == label);
            if (atom == null)
            {
                throw new InvalidOperationException($"Atom '{label}' not found in the focused structure.");
            }

            editStructureForm.HandleAtomPicked(atom);
        }

        internal Form OpenAddAtomForm()
        {
            return editStructureForm.OpenAddAtomForm();
        }

        /// <summary>
        /// The null-conditional makes this a no-op when no edit form has been created.
        /// </summary>
        internal void CloseEditStructureForm()
        {
            editStructureForm?.Close();
        }

        /// <summary>
        /// Each call builds a new setup form over the shared supercomputer configuration, with
        /// ProgramUsed.QE passed as the program, and shows it modeless with this window as owner.
        /// </summary>
        internal SuperCompSetupForm OpenSuperCompSetupForm()
        {
            var form = new SuperCompSetupForm(appManager.Configuration.SuperCompConfig, ProgramUsed.QE);
            form.Show(this);
            return form;
        }

        /// <summary>
        /// Every Open…Form call of this kind creates a fresh instance. Calling twice leaves two
        /// forms open, each of which the caller must close.
        /// </summary>
        internal Form OpenCastepConvertForm()
        {
            var form = new CastepCifConvertForm();
            form.Show(this);
            return form;
        }

        internal Form OpenQeConvertForm()
        {
            var form = new QeCifConvertForm();
            form.Show(this);
            return form;
        }

        internal QeSettingsForm OpenQeSettingsForm()
        {
            var form = new QeSettingsForm(appManager.Configuration.QeConfig);
            form.Show(this);
            return form;
        }

        internal Form OpenCastepSettingsForm()
        {
            var form = new CastepSettingsForm(appManager.Configuration.CastepConfig);
            form.Show(this);
            return form;
        }

        internal Form OpenGulpSettingsForm()
        {
            var form = new GulpSettingsForm(appManager.Configuration.GulpConfig);
            form.Show(this);
            return form;
        }

        internal CheckCifDftSetupForm OpenCheckCifDftSetupForm()
        {
            var form = new CheckCifDftSetupForm(appManager.Configuration);
            form.Show(this);
            return form;
        }

        /// <summary>
        /// Like the supercomputer setup, the local settings form is always started with
        /// ProgramUsed.QE as its program.
        /// </summary>
        internal LocalCompSettingsForm OpenLocalCompSettingsForm()
        {
            var form = new LocalCompSettingsForm(appManager.Configuration.LocalCompConfig, ProgramUsed.QE);
            form.Show(this);
            return form;
        }

        internal Form OpenQeExportForm()
        {
            var form = new QeExportForm();
            form.Show(this);
            return form;
        }

        /// <summary>
        /// The form is built from the pairs returned by GetRunnableStructurePairs and shown
        /// modeless, so the caller can make a selection in it before closing.
        /// </summary>
        internal ChooseFromStructuresForm OpenRunCollectionForm()
        {
            var form = CreateRunCollectionForm(GetRunnableStructurePairs());
            form.Show(this);
            return form;
        }

        /// <summary>
        /// Only projects holding both an input and an output structure are offered. A project
        /// missing either one is left out of the table choice.
        /// </summary>
        internal ChooseFromProjectsForm OpenComparisonTableForm()
        {
            var projectsWithStructures = appManager.GetProjects()
                .Where(project => project.StructureInput != null && project.StructureOutput != null)
                .ToList();
            var form = CreateComparisonTableForm(projectsWithStructures);
            form.Show(this);
            return form;
        }

        internal ChooseFromStructuresForm OpenGenerateInputCollectionForm(ProgramUsed program)
        {
            var form = CreateGenerateInputForm(GetInputStructurePairs(), program);
            form.Show(this);
            return form;
        }

        /// <summary>
        /// Works on the project of FocusedStructure, so a structure must be focused first. The
        /// comparison runs with its window shown, and the returned TextForm is read from
        /// comparisonDisplayEntries under that project.
        /// </summary>
        internal TextForm CompareFocusedProject()
        {
            var project = FocusedStructure.AssociatedProject;
            CompareProjectStructures(project, true);
            return comparisonDisplayEntries[project].TextForm;
        }

        /// <summary>
        /// Same comparison as CompareFocusedProject, but with the window flag false and nothing
        /// returned.
        /// </summary>
        internal void CompareProjectWithoutWindow(Project project)
        {
            CompareProjectStructures(project, false);
        }

        internal TextForm OpenAlertReport()
        {
            return ShowAlertReport();
        }

        /// <summary>
        /// Runs the tree node's left-click handling, then reads the node's Tag as a JobRecord and
        /// looks it up in the QE, CASTEP and GULP display tables in that order. The first table
        /// holding the job supplies the TextForm. A job found in none of them throws instead of
        /// returning null.
        /// </summary>
        internal TextForm OpenJobStateForm(Project project)
        {
            var node = FindProjectChildNode(project, TreeNodeCodeName.jobState);
            TreeNodeJobState_LeftClick(node);
            var job = (JobRecord)node.Tag;
            if (qeJobDisplayEntries.TryGetValue(job, out var qeEntry))
            {
                return qeEntry.TextForm;
            }
            if (castepJobDisplayEntries.TryGetValue(job, out var castepEntry))
            {
                return castepEntry.TextForm;
            }
            if (gulpJobDisplayEntries.TryGetValue(job, out var gulpEntry))
            {
                return gulpEntry.TextForm;
            }
            throw new InvalidOperationException("The Job State node has no job display entry.");
        }

        /// <summary>
        /// Reuses the tree context-menu click handler, with this window as sender and empty event
        /// args, so the stop request follows the same path as a user click.
        /// </summary>
        internal void RequestStopProcess(Project project)
        {
            ContextMenuTreeNodeStopProcess_Click(this, EventArgs.Empty, project);
        }

        internal void RequestCloseWhileRunning()
        {
            ConfirmCloseWhileRunning();
        }

        /// <summary>
        /// Both selection helpers find the project's child node by its code name and return a
        /// rectangle from SelectProjectChildNode.
        /// </summary>
        internal Rectangle SelectJobStateNode(Project project)
        {
            return SelectProjectChildNode(project, TreeNodeCodeName.jobState);
        }

        internal Rectangle SelectComparisonNode(Project project)
        {
            return SelectProjectChildNode(project, TreeNodeCodeName.comparison);
        }

        internal Form OpenCompareFilesForm()
        {
            var form = new ChooseComparedStructuresForm();
            form.Show(this);
            return form;
        }

        internal Form OpenDisplayOptionsForm()
        {
            OpenDisplayOptions();
            return displayOptionsForm;
        }

        internal Form OpenAtomVicinityForm()
        {
            OpenShowAtomVicinity();
            return atomVicinityForm;
        }

        /// <summary>
        /// The viewport menu is shown at the centre of the OpenGL panel's client area. For an
        /// 800×600 panel it appears at (400,300). Every other shot value goes to a tree node's
        /// menu.
        /// </summary>
        internal void ShowContextMenu(ContextMenuShot shot)
        {
            if (shot == ContextMenuShot.ViewportDisplayOptions)
            {
                var nearPoint = new Point(panelOpenGL.ClientSize.Width / 2, panelOpenGL.ClientSize.Height / 2);
                panelOpenGL.ContextMenuStrip.Show(panelOpenGL, nearPoint);
                return;
            }

            var node = GetContextMenuTreeNode(shot);
            // The node is selected before its menu opens, so anything acting on the selected node
            // sees this one. The menu appears at the node's bottom-left corner in tree-view
            // coordinates.
            treeViewProjects.SelectedNode = node;
            node.ContextMenuStrip.Show(treeViewProjects, new Point(node.Bounds.Left, node.Bounds.Bottom));
            // The stop-process item is forced enabled after the menu opens, whatever state it had,
            // and is not reset afterward.
            if (shot == ContextMenuShot.ProjectStopProcess)
            {
                GetContextMenuItem(shot).Enabled = true;
            }
        }

        internal void CloseContextMenu(ContextMenuShot shot)
        {
            GetContextMenu(shot).Close();
        }

        internal void HighlightContextMenuItem(ContextMenuShot shot)
        {
            GetContextMenuItem(shot).Select();
        }

        /// <summary>
        /// Context menus are ToolStripDropDowns, so their Bounds are used directly as screen
        /// coordinates, while items inside them need conversion through the menu.
        /// </summary>
        internal Rectangle GetContextMenuScreenBounds(ContextMenuShot shot)
        {
            return GetContextMenu(shot).Bounds;
        }

        internal Rectangle GetContextMenuItemScreenBounds(ContextMenuShot shot)
        {
            var menu = GetContextMenu(shot);
            var item = GetContextMenuItem(shot);
            return menu.RectangleToScreen(item.Bounds);
        }

        internal Rectangle GetContextMenuItemTextScreenBounds(ContextMenuShot shot)
        {
            var menu = GetContextMenu(shot);
            var item = GetContextMenuItem(shot);
            var itemBounds = menu.RectangleToScreen(item.Bounds);
            return GetMenuItemTextScreenBounds(item, itemBounds);
        }

        /// <summary>
        /// Images are looked up by key in imageList1, so the key strings must match the names
        /// stored in that list. Enum values not handled here throw ArgumentOutOfRangeException.
        /// </summary>
        internal Image GetTreeNodeIconImage(TreeNodeIcon icon)
        {
            switch (icon)
            {
                case TreeNodeIcon.Project:
                    return imageList1.Images["folder_16x16.ico"];
                case TreeNodeIcon.Structure:
                    return imageList1.Images["structure_16x16.ico"];
                case TreeNodeIcon.Note:
                    return imageList1.Images["note_16x16.ico"];
                default:
                    throw new ArgumentOutOfRangeException("icon", icon, "Unknown TreeNodeIcon value!");
            }
        }

        /// <summary>
        /// Toolbar images are read from the existing buttons through GetToolbarItemImage rather
        /// than loaded separately, so they always match what the toolbars show.
        /// </summary>
        internal Image GetToolbarIconImage(ToolbarIcon icon)
        {
            switch (icon)
            {
                case ToolbarIcon.MoveLeft:
                    return GetToolbarItemImage(tsb_MoveLeft);
                case ToolbarIcon.MoveRight:
                    return GetToolbarItemImage(tsb_MoveRight);
                case ToolbarIcon.MoveDown:
                    return GetToolbarItemImage(tsb_MoveDown);
                case ToolbarIcon.MoveUp:
                    return GetToolbarItemImage(tsb_MoveUp);
                case ToolbarIcon.MoveReset:
                    return GetToolbarItemImage(tsb_MoveReset);
                case ToolbarIcon.Projects:
                    return GetToolbarItemImage(tsddb_Projects);
                case ToolbarIcon.ClearMeasure:
                    return GetToolbarItemImage(tsb_ClearMeasure);
                case ToolbarIcon.AtomsVicinity:
                    return GetToolbarItemImage(tsddb_AtomsVicin);
                default:
                    throw new ArgumentOutOfRangeException("icon", icon, "Unknown ToolbarIcon value!");
            }
        }

        /// <summary>
        /// Maps each FileMenuItem to its menu item. The File-menu methods above all go through
        /// here, and a value with no case throws instead of returning null.
        /// </summary>
        private ToolStripMenuItem GetFileMenuItem(FileMenuItem item)
        {
            switch (item)
            {
                case FileMenuItem.OpenCif:
                    return tsmi_File_OpenCif;
                case FileMenuItem.OpenCifAddOpt:
                    return tsmi_File_OpenCifAddOpt;
                case FileMenuItem.AddOpt:
                    return tsmi_File_AddOpt;
                case FileMenuItem.RemoveOpt:
                    return tsmi_File_RemoveOpt;
                case FileMenuItem.SaveAs:
                    return tsmi_File_SaveAs;
                case FileMenuItem.Exit:
                    return tsmi_File_Exit;
                default:
                    throw new ArgumentOutOfRangeException("item", item, "Unknown FileMenuItem value!");
            }
        }

        /// <summary>
        /// Only these seven top-level entries can be shown, highlighted or measured through the
        /// MenuEntry methods. Any other value throws ArgumentOutOfRangeException.
        /// </summary>
        private ToolStripMenuItem GetMenuEntryItem(MenuEntry entry)
        {
            switch (entry)
            {
                case MenuEntry.EditStruc:
                    return tsmi_Edit_EditStruc;
                case MenuEntry.SetupCheckCifDft:
                    return tsmi_Setup_CheckCifDft;
                case MenuEntry.SetupSupercomp:
                    return tsmi_Setup_Supercomp;
                case MenuEntry.SetupLocal:
                    return tsmi_Setup_Local;
                case MenuEntry.ViewDispOptions:
                    return tsmi_View_DispOptions;
                case MenuEntry.UtilAlerts:
                    return tsmi_Util_Alerts;
                case MenuEntry.UtilCompTable:
                    return tsmi_Util_Comp_Table;
                default:
                    throw new ArgumentOutOfRangeException("entry", entry, "Unknown MenuEntry value!");
            }
        }
    }
}
