using System.Windows.Forms;

namespace checkCIF_DFT {
  public partial class MainForm : Form {
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
      this.menuStrip = new System.Windows.Forms.MenuStrip();
      this.tsmi_File = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_File_OpenCif = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_File_OpenCifAddOpt = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_File_AddOpt = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_File_RemoveOpt = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_File_SaveAs = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_File_Separator1 = new System.Windows.Forms.ToolStripSeparator();
      this.tsmi_File_Exit = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_Edit = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_Edit_EditStruc = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_View = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_View_DispOptions = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_View_Toolbars = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_View_Toolbars_StrucInfo = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_View_Toolbars_Projects = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_View_Toolbars_Processes = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_View_AtomsVicin = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_View_AtomsVicin_ShowAtomsVicin = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_View_AtomsVicin_Separator1 = new System.Windows.Forms.ToolStripSeparator();
      this.tsmi_View_AtomsVicin_RadRestEnab = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_Setup = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_Setup_Caltors = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_Setup_Caltors_Qe = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_Setup_Caltors_Castep = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_Setup_Caltors_Gulp = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_Setup_CheckCifDft = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_Setup_Supercomp = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_Setup_Local = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_Run = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_Run_RunCalc = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_Run_RunCalcCurr = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_Run_RunCalcColl = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_Run_RunCalcVerif = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_Run_RunCalcVerif_Curr = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_Run_RunCalcVerif_Coll = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_Runt_Separator1 = new System.Windows.Forms.ToolStripSeparator();
      this.tsmi_Run_StopProc = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_Run_StopProc_Curr = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_Run_StopProc_All = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_Util = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_Util_GenQeInput = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_Util_GenQeInput_Curr = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_Util_GenQeInput_Coll = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_Util_GenCastepInput = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_Util_GenCastepInput_Curr = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_Util_GenCastepInput_Coll = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_Util_GenGulpInput = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_Util_GenGulpInput_Curr = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_Util_GenGulpInput_Coll = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_Util_ReconstrQe = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_Util_ReconstrQe_Single = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_Util_ReconstrQe_Multi = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_Util_ReconstrCastep = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_Util_ReconstrCastep_Single = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_Util_ReconstrCastep_Multi = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_Util_Separator1 = new System.Windows.Forms.ToolStripSeparator();
      this.tsmi_Util_CompareStruc = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_Util_CompareStruc_Curr = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_Util_CompareStruc_Files = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_Util_Comp_Table = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_Util_CompTable_Projs = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_Util_CompTable_Folder = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_Util_Separator2 = new System.Windows.Forms.ToolStripSeparator();
      this.tsmi_Util_Alerts = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_About = new System.Windows.Forms.ToolStripMenuItem();
      this.panelRichTextBox = new System.Windows.Forms.Panel();
      this.richTextBoxInfo = new System.Windows.Forms.RichTextBox();
      this.panelProjectsLabel = new System.Windows.Forms.Panel();
      this.labelProjects = new System.Windows.Forms.Label();
      this.panelTreeView = new System.Windows.Forms.Panel();
      this.treeViewProjects = new ReorderableTreeView();
      this.imageList1 = new System.Windows.Forms.ImageList(this.components);
      this.panelStructureInfoLabel = new System.Windows.Forms.Panel();
      this.labelStructureInfo = new System.Windows.Forms.Label();
      this.panelOpenGL = new System.Windows.Forms.Panel();
      this.splitContainerBig = new System.Windows.Forms.SplitContainer();
      this.splitContainerLeft = new System.Windows.Forms.SplitContainer();
      this.panelStructureInfoParent = new System.Windows.Forms.Panel();
      this.panelProjectsParent = new System.Windows.Forms.Panel();
      this.toolStripProjects = new System.Windows.Forms.ToolStrip();
      this.tsddb_Projects = new System.Windows.Forms.ToolStripDropDownButton();
      this.tsmi_Projects_RemoveCurr = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmi_Projects_RemoveAll = new System.Windows.Forms.ToolStripMenuItem();
      this.splitContainerRight = new System.Windows.Forms.SplitContainer();
      this.panelProcessesParent = new System.Windows.Forms.Panel();
      this.panelGridView = new System.Windows.Forms.Panel();
      this.dataGridViewProcesses = new System.Windows.Forms.DataGridView();
      this.ProjectName = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.CifName = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.State = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.StepsDone = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Program = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.calcDataBindingSource = new System.Windows.Forms.BindingSource(this.components);
      this.panelProcessesLabel = new System.Windows.Forms.Panel();
      this.labelProcesses = new System.Windows.Forms.Label();
      this.toolStripProcesses = new System.Windows.Forms.ToolStrip();
      this.toolStripButtonProcsStopProc = new System.Windows.Forms.ToolStripButton();
      this.panelDummyFillLeft = new System.Windows.Forms.Panel();
      this.statusStrip = new System.Windows.Forms.StatusStrip();
      this.toolStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
      this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
      this.toolStripVisuals = new System.Windows.Forms.ToolStrip();
      this.tsb_MoveLeft = new System.Windows.Forms.ToolStripButton();
      this.tsb_MoveRight = new System.Windows.Forms.ToolStripButton();
      this.tsb_MoveDown = new System.Windows.Forms.ToolStripButton();
      this.tsb_MoveUp = new System.Windows.Forms.ToolStripButton();
      this.tsb_MoveReset = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.tsddb_AtomsVicin = new System.Windows.Forms.ToolStripDropDownButton();
      this.tsmi_AtomsVicin_ShowAtomsVicin = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
      this.tsmi_AtomsVicin_RadRestEnab = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripLabelPickingMode = new System.Windows.Forms.ToolStripLabel();
      this.toolStripComboBoxPicking = new System.Windows.Forms.ToolStripComboBox();
      this.tsb_ClearMeasure = new System.Windows.Forms.ToolStripButton();
      this.menuStrip.SuspendLayout();
      this.panelRichTextBox.SuspendLayout();
      this.panelProjectsLabel.SuspendLayout();
      this.panelTreeView.SuspendLayout();
      this.panelStructureInfoLabel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainerBig)).BeginInit();
      this.splitContainerBig.Panel1.SuspendLayout();
      this.splitContainerBig.Panel2.SuspendLayout();
      this.splitContainerBig.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainerLeft)).BeginInit();
      this.splitContainerLeft.Panel1.SuspendLayout();
      this.splitContainerLeft.Panel2.SuspendLayout();
      this.splitContainerLeft.SuspendLayout();
      this.panelStructureInfoParent.SuspendLayout();
      this.panelProjectsParent.SuspendLayout();
      this.toolStripProjects.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainerRight)).BeginInit();
      this.splitContainerRight.Panel1.SuspendLayout();
      this.splitContainerRight.Panel2.SuspendLayout();
      this.splitContainerRight.SuspendLayout();
      this.panelProcessesParent.SuspendLayout();
      this.panelGridView.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewProcesses)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.calcDataBindingSource)).BeginInit();
      this.panelProcessesLabel.SuspendLayout();
      this.toolStripProcesses.SuspendLayout();
      this.statusStrip.SuspendLayout();
      this.toolStripVisuals.SuspendLayout();
      this.SuspendLayout();
      // 
      // menuStrip
      // 
      this.menuStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
      this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_File,
            this.tsmi_Edit,
            this.tsmi_View,
            this.tsmi_Setup,
            this.tsmi_Run,
            this.tsmi_Util,
            this.tsmi_About});
      this.menuStrip.Location = new System.Drawing.Point(0, 0);
      this.menuStrip.Name = "menuStrip";
      this.menuStrip.Padding = new System.Windows.Forms.Padding(8, 2, 0, 2);
      this.menuStrip.Size = new System.Drawing.Size(1332, 24);
      this.menuStrip.TabIndex = 1;
      this.menuStrip.Text = "menuStrip1";
      // 
      // tsmi_File
      // 
      this.tsmi_File.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_File_OpenCif,
            this.tsmi_File_OpenCifAddOpt,
            this.tsmi_File_AddOpt,
            this.tsmi_File_RemoveOpt,
            this.tsmi_File_SaveAs,
            this.tsmi_File_Separator1,
            this.tsmi_File_Exit});
      this.tsmi_File.Name = "tsmi_File";
      this.tsmi_File.Size = new System.Drawing.Size(37, 20);
      this.tsmi_File.Text = "File";
      this.tsmi_File.DropDownOpening += new System.EventHandler(this.Tsmi_File_DropDownOpening);
      // 
      // tsmi_File_OpenCif
      // 
      this.tsmi_File_OpenCif.Name = "tsmi_File_OpenCif";
      this.tsmi_File_OpenCif.Size = new System.Drawing.Size(226, 22);
      this.tsmi_File_OpenCif.Text = "Open CIF...";
      this.tsmi_File_OpenCif.Click += new System.EventHandler(this.Tsmi_File_OpenCif_Click);
      // 
      // tsmi_File_OpenCifAddOpt
      // 
      this.tsmi_File_OpenCifAddOpt.Name = "tsmi_File_OpenCifAddOpt";
      this.tsmi_File_OpenCifAddOpt.Size = new System.Drawing.Size(226, 22);
      this.tsmi_File_OpenCifAddOpt.Text = "Open CIF + Add Optimized...";
      this.tsmi_File_OpenCifAddOpt.Click += new System.EventHandler(this.Tsmi_File_OpenCifAddOpt_Click);
      // 
      // tsmi_File_AddOpt
      // 
      this.tsmi_File_AddOpt.Name = "tsmi_File_AddOpt";
      this.tsmi_File_AddOpt.Size = new System.Drawing.Size(226, 22);
      this.tsmi_File_AddOpt.Text = "Add Optimized Structure...";
      this.tsmi_File_AddOpt.Click += new System.EventHandler(this.Tsmi_File_AddOpt_Click);
      // 
      // tsmi_File_RemoveOpt
      // 
      this.tsmi_File_RemoveOpt.Name = "tsmi_File_RemoveOpt";
      this.tsmi_File_RemoveOpt.Size = new System.Drawing.Size(226, 22);
      this.tsmi_File_RemoveOpt.Text = "Remove Optimized Structure";
      this.tsmi_File_RemoveOpt.Click += new System.EventHandler(this.Tsmi_File_RemoveOpt_Click);
      // 
      // tsmi_File_SaveAs
      // 
      this.tsmi_File_SaveAs.Name = "tsmi_File_SaveAs";
      this.tsmi_File_SaveAs.Size = new System.Drawing.Size(226, 22);
      this.tsmi_File_SaveAs.Text = "Save As...";
      this.tsmi_File_SaveAs.Click += new System.EventHandler(this.Tsmi_File_SaveAs_Click);
      // 
      // tsmi_File_Separator1
      // 
      this.tsmi_File_Separator1.Name = "tsmi_File_Separator1";
      this.tsmi_File_Separator1.Size = new System.Drawing.Size(223, 6);
      // 
      // tsmi_File_Exit
      // 
      this.tsmi_File_Exit.Name = "tsmi_File_Exit";
      this.tsmi_File_Exit.Size = new System.Drawing.Size(226, 22);
      this.tsmi_File_Exit.Text = "Exit";
      this.tsmi_File_Exit.Click += new System.EventHandler(this.Tsmi_File_Exit_Click);
      // 
      // tsmi_Edit
      // 
      this.tsmi_Edit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_Edit_EditStruc});
      this.tsmi_Edit.Name = "tsmi_Edit";
      this.tsmi_Edit.Size = new System.Drawing.Size(39, 20);
      this.tsmi_Edit.Text = "Edit";
      this.tsmi_Edit.DropDownOpening += new System.EventHandler(this.Tsmi_Edit_DropDownOpening);
      // 
      // tsmi_Edit_EditStruc
      // 
      this.tsmi_Edit_EditStruc.Name = "tsmi_Edit_EditStruc";
      this.tsmi_Edit_EditStruc.Size = new System.Drawing.Size(154, 22);
      this.tsmi_Edit_EditStruc.Text = "Edit Structure...";
      this.tsmi_Edit_EditStruc.Click += new System.EventHandler(this.Tsmi_Edit_EditStruc_Click);
      // 
      // tsmi_View
      // 
      this.tsmi_View.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_View_DispOptions,
            this.tsmi_View_Toolbars,
            this.tsmi_View_AtomsVicin});
      this.tsmi_View.Name = "tsmi_View";
      this.tsmi_View.Size = new System.Drawing.Size(44, 20);
      this.tsmi_View.Text = "View";
      this.tsmi_View.DropDownOpening += new System.EventHandler(this.Tsmi_View_DropDownOpening);
      // 
      // tsmi_View_DispOptions
      // 
      this.tsmi_View_DispOptions.Name = "tsmi_View_DispOptions";
      this.tsmi_View_DispOptions.Size = new System.Drawing.Size(166, 22);
      this.tsmi_View_DispOptions.Text = "Display Options...";
      this.tsmi_View_DispOptions.Click += new System.EventHandler(this.Tsmi_View_DispOptions_Click);
      // 
      // tsmi_View_Toolbars
      // 
      this.tsmi_View_Toolbars.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_View_Toolbars_StrucInfo,
            this.tsmi_View_Toolbars_Projects,
            this.tsmi_View_Toolbars_Processes});
      this.tsmi_View_Toolbars.Name = "tsmi_View_Toolbars";
      this.tsmi_View_Toolbars.Size = new System.Drawing.Size(166, 22);
      this.tsmi_View_Toolbars.Text = "Toolbars";
      // 
      // tsmi_View_Toolbars_StrucInfo
      // 
      this.tsmi_View_Toolbars_StrucInfo.Checked = true;
      this.tsmi_View_Toolbars_StrucInfo.CheckState = System.Windows.Forms.CheckState.Checked;
      this.tsmi_View_Toolbars_StrucInfo.Name = "tsmi_View_Toolbars_StrucInfo";
      this.tsmi_View_Toolbars_StrucInfo.Size = new System.Drawing.Size(188, 22);
      this.tsmi_View_Toolbars_StrucInfo.Text = "Structure Information";
      this.tsmi_View_Toolbars_StrucInfo.Click += new System.EventHandler(this.Tsmi_View_Toolbars_StrucInfo_Click);
      // 
      // tsmi_View_Toolbars_Projects
      // 
      this.tsmi_View_Toolbars_Projects.Checked = true;
      this.tsmi_View_Toolbars_Projects.CheckState = System.Windows.Forms.CheckState.Checked;
      this.tsmi_View_Toolbars_Projects.Name = "tsmi_View_Toolbars_Projects";
      this.tsmi_View_Toolbars_Projects.Size = new System.Drawing.Size(188, 22);
      this.tsmi_View_Toolbars_Projects.Text = "Projects";
      this.tsmi_View_Toolbars_Projects.Click += new System.EventHandler(this.Tsmi_View_Toolbars_Projects_Click);
      // 
      // tsmi_View_Toolbars_Processes
      // 
      this.tsmi_View_Toolbars_Processes.Checked = true;
      this.tsmi_View_Toolbars_Processes.CheckState = System.Windows.Forms.CheckState.Checked;
      this.tsmi_View_Toolbars_Processes.Name = "tsmi_View_Toolbars_Processes";
      this.tsmi_View_Toolbars_Processes.Size = new System.Drawing.Size(188, 22);
      this.tsmi_View_Toolbars_Processes.Text = "Processes";
      this.tsmi_View_Toolbars_Processes.Click += new System.EventHandler(this.Tsmi_View_Toolbars_Processes_Click);
      // 
      // tsmi_View_AtomsVicin
      // 
      this.tsmi_View_AtomsVicin.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_View_AtomsVicin_ShowAtomsVicin,
            this.tsmi_View_AtomsVicin_Separator1,
            this.tsmi_View_AtomsVicin_RadRestEnab});
      this.tsmi_View_AtomsVicin.Name = "tsmi_View_AtomsVicin";
      this.tsmi_View_AtomsVicin.Size = new System.Drawing.Size(166, 22);
      this.tsmi_View_AtomsVicin.Text = "Atoms Vicinity";
      this.tsmi_View_AtomsVicin.DropDownOpening += new System.EventHandler(this.Tsmi_View_AtomsVicin_DropDownOpening);
      // 
      // tsmi_View_AtomsVicin_ShowAtomsVicin
      // 
      this.tsmi_View_AtomsVicin_ShowAtomsVicin.Name = "tsmi_View_AtomsVicin_ShowAtomsVicin";
      this.tsmi_View_AtomsVicin_ShowAtomsVicin.Size = new System.Drawing.Size(213, 22);
      this.tsmi_View_AtomsVicin_ShowAtomsVicin.Text = "Show Atoms In Vicinity...";
      this.tsmi_View_AtomsVicin_ShowAtomsVicin.Click += new System.EventHandler(this.Tsmi_View_AtomsVicin_ShowAtomsVicin_Click);
      // 
      // tsmi_View_AtomsVicin_Separator1
      // 
      this.tsmi_View_AtomsVicin_Separator1.Name = "tsmi_View_AtomsVicin_Separator1";
      this.tsmi_View_AtomsVicin_Separator1.Size = new System.Drawing.Size(210, 6);
      // 
      // tsmi_View_AtomsVicin_RadRestEnab
      // 
      this.tsmi_View_AtomsVicin_RadRestEnab.CheckOnClick = true;
      this.tsmi_View_AtomsVicin_RadRestEnab.Enabled = false;
      this.tsmi_View_AtomsVicin_RadRestEnab.Name = "tsmi_View_AtomsVicin_RadRestEnab";
      this.tsmi_View_AtomsVicin_RadRestEnab.Size = new System.Drawing.Size(213, 22);
      this.tsmi_View_AtomsVicin_RadRestEnab.Text = "Radius Restriction Enabled";
      this.tsmi_View_AtomsVicin_RadRestEnab.Click += new System.EventHandler(this.Tsmi_View_AtomsVicin_RadRestEnab_Click);
      // 
      // tsmi_Setup
      // 
      this.tsmi_Setup.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_Setup_Caltors,
            this.tsmi_Setup_CheckCifDft,
            this.tsmi_Setup_Supercomp,
            this.tsmi_Setup_Local});
      this.tsmi_Setup.Name = "tsmi_Setup";
      this.tsmi_Setup.Size = new System.Drawing.Size(49, 20);
      this.tsmi_Setup.Text = "Setup";
      // 
      // tsmi_Setup_Caltors
      // 
      this.tsmi_Setup_Caltors.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_Setup_Caltors_Qe,
            this.tsmi_Setup_Caltors_Castep,
            this.tsmi_Setup_Caltors_Gulp});
      this.tsmi_Setup_Caltors.Name = "tsmi_Setup_Caltors";
      this.tsmi_Setup_Caltors.Size = new System.Drawing.Size(215, 22);
      this.tsmi_Setup_Caltors.Text = "Setup Calculators";
      // 
      // tsmi_Setup_Caltors_Qe
      // 
      this.tsmi_Setup_Caltors_Qe.Name = "tsmi_Setup_Caltors_Qe";
      this.tsmi_Setup_Caltors_Qe.Size = new System.Drawing.Size(158, 22);
      this.tsmi_Setup_Caltors_Qe.Text = "Setup QE...";
      this.tsmi_Setup_Caltors_Qe.Click += new System.EventHandler(this.Tsmi_Setup_Caltors_Qe_Click);
      // 
      // tsmi_Setup_Caltors_Castep
      // 
      this.tsmi_Setup_Caltors_Castep.Name = "tsmi_Setup_Caltors_Castep";
      this.tsmi_Setup_Caltors_Castep.Size = new System.Drawing.Size(158, 22);
      this.tsmi_Setup_Caltors_Castep.Text = "Setup CASTEP...";
      this.tsmi_Setup_Caltors_Castep.Click += new System.EventHandler(this.Tsmi_Setup_Caltors_Castep_Click);
      // 
      // tsmi_Setup_Caltors_Gulp
      // 
      this.tsmi_Setup_Caltors_Gulp.Name = "tsmi_Setup_Caltors_Gulp";
      this.tsmi_Setup_Caltors_Gulp.Size = new System.Drawing.Size(158, 22);
      this.tsmi_Setup_Caltors_Gulp.Text = "Setup GULP...";
      this.tsmi_Setup_Caltors_Gulp.Click += new System.EventHandler(this.Tsmi_Setup_Caltors_Gulp_Click);
      // 
      // tsmi_Setup_CheckCifDft
      // 
      this.tsmi_Setup_CheckCifDft.Name = "tsmi_Setup_CheckCifDft";
      this.tsmi_Setup_CheckCifDft.Size = new System.Drawing.Size(215, 22);
      this.tsmi_Setup_CheckCifDft.Text = "Setup checkCIF-DFT...";
      this.tsmi_Setup_CheckCifDft.Click += new System.EventHandler(this.Tsmi_Setup_CheckCifDft_Click);
      // 
      // tsmi_Setup_Supercomp
      // 
      this.tsmi_Setup_Supercomp.Name = "tsmi_Setup_Supercomp";
      this.tsmi_Setup_Supercomp.Size = new System.Drawing.Size(215, 22);
      this.tsmi_Setup_Supercomp.Text = "Super Computer Settings...";
      this.tsmi_Setup_Supercomp.Click += new System.EventHandler(this.Tsmi_Setup_Supercomp_Click);
      // 
      // tsmi_Setup_Local
      // 
      this.tsmi_Setup_Local.Name = "tsmi_Setup_Local";
      this.tsmi_Setup_Local.Size = new System.Drawing.Size(215, 22);
      this.tsmi_Setup_Local.Text = "Local Computer Settings...";
      this.tsmi_Setup_Local.Click += new System.EventHandler(this.tsmi_Setup_Local_Click);
      // 
      // tsmi_Run
      // 
      this.tsmi_Run.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_Run_RunCalc,
            this.tsmi_Run_RunCalcVerif,
            this.tsmi_Runt_Separator1,
            this.tsmi_Run_StopProc});
      this.tsmi_Run.Name = "tsmi_Run";
      this.tsmi_Run.Size = new System.Drawing.Size(40, 20);
      this.tsmi_Run.Text = "Run";
      this.tsmi_Run.DropDownOpening += new System.EventHandler(this.Tsmi_Run_DropDownOpening);
      // 
      // tsmi_Run_RunCalc
      // 
      this.tsmi_Run_RunCalc.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_Run_RunCalcCurr,
            this.tsmi_Run_RunCalcColl});
      this.tsmi_Run_RunCalc.Name = "tsmi_Run_RunCalc";
      this.tsmi_Run_RunCalc.Size = new System.Drawing.Size(231, 22);
      this.tsmi_Run_RunCalc.Text = "Run Calculation";
      // 
      // tsmi_Run_RunCalcCurr
      // 
      this.tsmi_Run_RunCalcCurr.Name = "tsmi_Run_RunCalcCurr";
      this.tsmi_Run_RunCalcCurr.Size = new System.Drawing.Size(189, 22);
      this.tsmi_Run_RunCalcCurr.Text = "Run Current Structure";
      this.tsmi_Run_RunCalcCurr.Click += new System.EventHandler(this.Tsmi_Run_Run_Calc_Curr_Click);
      // 
      // tsmi_Run_RunCalcColl
      // 
      this.tsmi_Run_RunCalcColl.Name = "tsmi_Run_RunCalcColl";
      this.tsmi_Run_RunCalcColl.Size = new System.Drawing.Size(189, 22);
      this.tsmi_Run_RunCalcColl.Text = "Run Collection...";
      this.tsmi_Run_RunCalcColl.Click += new System.EventHandler(this.Tsmi_Run_Run_Calc_Coll_Click);
      // 
      // tsmi_Run_RunCalcVerif
      // 
      this.tsmi_Run_RunCalcVerif.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_Run_RunCalcVerif_Curr,
            this.tsmi_Run_RunCalcVerif_Coll});
      this.tsmi_Run_RunCalcVerif.Name = "tsmi_Run_RunCalcVerif";
      this.tsmi_Run_RunCalcVerif.Size = new System.Drawing.Size(231, 22);
      this.tsmi_Run_RunCalcVerif.Text = "Run Calculation + Verification";
      // 
      // tsmi_Run_RunCalcVerif_Curr
      // 
      this.tsmi_Run_RunCalcVerif_Curr.Name = "tsmi_Run_RunCalcVerif_Curr";
      this.tsmi_Run_RunCalcVerif_Curr.Size = new System.Drawing.Size(189, 22);
      this.tsmi_Run_RunCalcVerif_Curr.Text = "Run Current Structure";
      this.tsmi_Run_RunCalcVerif_Curr.Click += new System.EventHandler(this.Tsmi_Run_Run_Calc_Verif_Curr_Click);
      // 
      // tsmi_Run_RunCalcVerif_Coll
      // 
      this.tsmi_Run_RunCalcVerif_Coll.Name = "tsmi_Run_RunCalcVerif_Coll";
      this.tsmi_Run_RunCalcVerif_Coll.Size = new System.Drawing.Size(189, 22);
      this.tsmi_Run_RunCalcVerif_Coll.Text = "Run Collection...";
      this.tsmi_Run_RunCalcVerif_Coll.Click += new System.EventHandler(this.Tsmi_Run_Run_Calc_Verif_Coll_Click);
      // 
      // tsmi_Runt_Separator1
      // 
      this.tsmi_Runt_Separator1.Name = "tsmi_Runt_Separator1";
      this.tsmi_Runt_Separator1.Size = new System.Drawing.Size(228, 6);
      // 
      // tsmi_Run_StopProc
      // 
      this.tsmi_Run_StopProc.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_Run_StopProc_Curr,
            this.tsmi_Run_StopProc_All});
      this.tsmi_Run_StopProc.Name = "tsmi_Run_StopProc";
      this.tsmi_Run_StopProc.Size = new System.Drawing.Size(231, 22);
      this.tsmi_Run_StopProc.Text = "Stop Process";
      // 
      // tsmi_Run_StopProc_Curr
      // 
      this.tsmi_Run_StopProc_Curr.Name = "tsmi_Run_StopProc_Curr";
      this.tsmi_Run_StopProc_Curr.Size = new System.Drawing.Size(184, 22);
      this.tsmi_Run_StopProc_Curr.Text = "Stop Current Process";
      this.tsmi_Run_StopProc_Curr.Click += new System.EventHandler(this.Tsmi_Run_StopProc_Curr_Click);
      // 
      // tsmi_Run_StopProc_All
      // 
      this.tsmi_Run_StopProc_All.Name = "tsmi_Run_StopProc_All";
      this.tsmi_Run_StopProc_All.Size = new System.Drawing.Size(184, 22);
      this.tsmi_Run_StopProc_All.Text = "Stop All";
      this.tsmi_Run_StopProc_All.Click += new System.EventHandler(this.Tsmi_Run_StopProc_All_Click);
      // 
      // tsmi_Util
      // 
      this.tsmi_Util.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_Util_GenQeInput,
            this.tsmi_Util_GenCastepInput,
            this.tsmi_Util_GenGulpInput,
            this.tsmi_Util_ReconstrQe,
            this.tsmi_Util_ReconstrCastep,
            this.tsmi_Util_Separator1,
            this.tsmi_Util_CompareStruc,
            this.tsmi_Util_Comp_Table,
            this.tsmi_Util_Separator2,
            this.tsmi_Util_Alerts});
      this.tsmi_Util.Name = "tsmi_Util";
      this.tsmi_Util.Size = new System.Drawing.Size(50, 20);
      this.tsmi_Util.Text = "Utility";
      this.tsmi_Util.DropDownOpening += new System.EventHandler(this.Tsmi_Util_DropDownOpening);
      // 
      // tsmi_Util_GenQeInput
      // 
      this.tsmi_Util_GenQeInput.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_Util_GenQeInput_Curr,
            this.tsmi_Util_GenQeInput_Coll});
      this.tsmi_Util_GenQeInput.Name = "tsmi_Util_GenQeInput";
      this.tsmi_Util_GenQeInput.Size = new System.Drawing.Size(238, 22);
      this.tsmi_Util_GenQeInput.Text = "Generate QE Input";
      // 
      // tsmi_Util_GenQeInput_Curr
      // 
      this.tsmi_Util_GenQeInput_Curr.Name = "tsmi_Util_GenQeInput_Curr";
      this.tsmi_Util_GenQeInput_Curr.Size = new System.Drawing.Size(205, 22);
      this.tsmi_Util_GenQeInput_Curr.Text = "From Current Structure...";
      this.tsmi_Util_GenQeInput_Curr.Click += new System.EventHandler(this.Tsmi_Util_Gen_Qe_Input_Curr_Click);
      // 
      // tsmi_Util_GenQeInput_Coll
      // 
      this.tsmi_Util_GenQeInput_Coll.Name = "tsmi_Util_GenQeInput_Coll";
      this.tsmi_Util_GenQeInput_Coll.Size = new System.Drawing.Size(205, 22);
      this.tsmi_Util_GenQeInput_Coll.Text = "From Collection...";
      this.tsmi_Util_GenQeInput_Coll.Click += new System.EventHandler(this.Tsmi_Util_Gen_Qe_Input_Coll_Click);
      // 
      // tsmi_Util_GenCastepInput
      // 
      this.tsmi_Util_GenCastepInput.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_Util_GenCastepInput_Curr,
            this.tsmi_Util_GenCastepInput_Coll});
      this.tsmi_Util_GenCastepInput.ForeColor = System.Drawing.SystemColors.ControlText;
      this.tsmi_Util_GenCastepInput.Name = "tsmi_Util_GenCastepInput";
      this.tsmi_Util_GenCastepInput.Size = new System.Drawing.Size(238, 22);
      this.tsmi_Util_GenCastepInput.Text = "Generate CASTEP Input";
      // 
      // tsmi_Util_GenCastepInput_Curr
      // 
      this.tsmi_Util_GenCastepInput_Curr.Name = "tsmi_Util_GenCastepInput_Curr";
      this.tsmi_Util_GenCastepInput_Curr.Size = new System.Drawing.Size(205, 22);
      this.tsmi_Util_GenCastepInput_Curr.Text = "From Current Structure...";
      this.tsmi_Util_GenCastepInput_Curr.Click += new System.EventHandler(this.Tsmi_Util_Gen_Castep_Input_Curr_Click);
      // 
      // tsmi_Util_GenCastepInput_Coll
      // 
      this.tsmi_Util_GenCastepInput_Coll.Name = "tsmi_Util_GenCastepInput_Coll";
      this.tsmi_Util_GenCastepInput_Coll.Size = new System.Drawing.Size(205, 22);
      this.tsmi_Util_GenCastepInput_Coll.Text = "From Collection...";
      this.tsmi_Util_GenCastepInput_Coll.Click += new System.EventHandler(this.Tsmi_Util_Gen_Castep_Input_Coll_Click);
      // 
      // tsmi_Util_GenGulpInput
      // 
      this.tsmi_Util_GenGulpInput.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_Util_GenGulpInput_Curr,
            this.tsmi_Util_GenGulpInput_Coll});
      this.tsmi_Util_GenGulpInput.Name = "tsmi_Util_GenGulpInput";
      this.tsmi_Util_GenGulpInput.Size = new System.Drawing.Size(238, 22);
      this.tsmi_Util_GenGulpInput.Text = "Generate GULP Input";
      // 
      // tsmi_Util_GenGulpInput_Curr
      // 
      this.tsmi_Util_GenGulpInput_Curr.Name = "tsmi_Util_GenGulpInput_Curr";
      this.tsmi_Util_GenGulpInput_Curr.Size = new System.Drawing.Size(196, 22);
      this.tsmi_Util_GenGulpInput_Curr.Text = "From Current Structure";
      this.tsmi_Util_GenGulpInput_Curr.Click += new System.EventHandler(this.Tsmi_Util_Gen_Gulp_Input_Curr_Click);
      // 
      // tsmi_Util_GenGulpInput_Coll
      // 
      this.tsmi_Util_GenGulpInput_Coll.Name = "tsmi_Util_GenGulpInput_Coll";
      this.tsmi_Util_GenGulpInput_Coll.Size = new System.Drawing.Size(196, 22);
      this.tsmi_Util_GenGulpInput_Coll.Text = "From Collection";
      this.tsmi_Util_GenGulpInput_Coll.Click += new System.EventHandler(this.Tsmi_Util_Gen_Gulp_Input_Coll_Click);
      // 
      // tsmi_Util_ReconstrQe
      // 
      this.tsmi_Util_ReconstrQe.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_Util_ReconstrQe_Single,
            this.tsmi_Util_ReconstrQe_Multi});
      this.tsmi_Util_ReconstrQe.Name = "tsmi_Util_ReconstrQe";
      this.tsmi_Util_ReconstrQe.Size = new System.Drawing.Size(238, 22);
      this.tsmi_Util_ReconstrQe.Text = "Convert QE Output To CIF...";
      // 
      // tsmi_Util_ReconstrQe_Single
      // 
      this.tsmi_Util_ReconstrQe_Single.Name = "tsmi_Util_ReconstrQe_Single";
      this.tsmi_Util_ReconstrQe_Single.Size = new System.Drawing.Size(153, 22);
      this.tsmi_Util_ReconstrQe_Single.Text = "Single File...";
      this.tsmi_Util_ReconstrQe_Single.Click += new System.EventHandler(this.Tsmi_Util_Conv_Qe_Single_Click);
      // 
      // tsmi_Util_ReconstrQe_Multi
      // 
      this.tsmi_Util_ReconstrQe_Multi.Name = "tsmi_Util_ReconstrQe_Multi";
      this.tsmi_Util_ReconstrQe_Multi.Size = new System.Drawing.Size(153, 22);
      this.tsmi_Util_ReconstrQe_Multi.Text = "Multiple Files...";
      this.tsmi_Util_ReconstrQe_Multi.Click += new System.EventHandler(this.Tsmi_Util_Conv_Qe_Multi_Click);
      // 
      // tsmi_Util_ReconstrCastep
      // 
      this.tsmi_Util_ReconstrCastep.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_Util_ReconstrCastep_Single,
            this.tsmi_Util_ReconstrCastep_Multi});
      this.tsmi_Util_ReconstrCastep.Name = "tsmi_Util_ReconstrCastep";
      this.tsmi_Util_ReconstrCastep.Size = new System.Drawing.Size(238, 22);
      this.tsmi_Util_ReconstrCastep.Text = "Convert CASTEP Output To CIF";
      // 
      // tsmi_Util_ReconstrCastep_Single
      // 
      this.tsmi_Util_ReconstrCastep_Single.Name = "tsmi_Util_ReconstrCastep_Single";
      this.tsmi_Util_ReconstrCastep_Single.Size = new System.Drawing.Size(180, 22);
      this.tsmi_Util_ReconstrCastep_Single.Text = "Single File...";
      this.tsmi_Util_ReconstrCastep_Single.Click += new System.EventHandler(this.Tsmi_Util_Conv_Castep_Single_Click);
      // 
      // tsmi_Util_ReconstrCastep_Multi
      // 
      this.tsmi_Util_ReconstrCastep_Multi.Name = "tsmi_Util_ReconstrCastep_Multi";
      this.tsmi_Util_ReconstrCastep_Multi.Size = new System.Drawing.Size(180, 22);
      this.tsmi_Util_ReconstrCastep_Multi.Text = "Multiple Files...";
      this.tsmi_Util_ReconstrCastep_Multi.Click += new System.EventHandler(this.Tsmi_Util_Conv_Castep_Multi_Click);
      // 
      // tsmi_Util_Separator1
      // 
      this.tsmi_Util_Separator1.Name = "tsmi_Util_Separator1";
      this.tsmi_Util_Separator1.Size = new System.Drawing.Size(235, 6);
      // 
      // tsmi_Util_CompareStruc
      // 
      this.tsmi_Util_CompareStruc.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_Util_CompareStruc_Curr,
            this.tsmi_Util_CompareStruc_Files});
      this.tsmi_Util_CompareStruc.Name = "tsmi_Util_CompareStruc";
      this.tsmi_Util_CompareStruc.Size = new System.Drawing.Size(238, 22);
      this.tsmi_Util_CompareStruc.Text = "Compare Structures";
      this.tsmi_Util_CompareStruc.DropDownOpening += new System.EventHandler(this.Tsmi_Util_CompareStruc_DropDownOpening);
      // 
      // tsmi_Util_CompareStruc_Curr
      // 
      this.tsmi_Util_CompareStruc_Curr.Name = "tsmi_Util_CompareStruc_Curr";
      this.tsmi_Util_CompareStruc_Curr.Size = new System.Drawing.Size(185, 22);
      this.tsmi_Util_CompareStruc_Curr.Text = "From Current Project";
      this.tsmi_Util_CompareStruc_Curr.Click += new System.EventHandler(this.CompareCurrProjToolStripMenuItem_Click);
      // 
      // tsmi_Util_CompareStruc_Files
      // 
      this.tsmi_Util_CompareStruc_Files.Name = "tsmi_Util_CompareStruc_Files";
      this.tsmi_Util_CompareStruc_Files.Size = new System.Drawing.Size(185, 22);
      this.tsmi_Util_CompareStruc_Files.Text = "Select Files...";
      this.tsmi_Util_CompareStruc_Files.Click += new System.EventHandler(this.Tsmi_Util_CompareStruc_Files_Click);
      // 
      // tsmi_Util_Comp_Table
      // 
      this.tsmi_Util_Comp_Table.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_Util_CompTable_Projs,
            this.tsmi_Util_CompTable_Folder});
      this.tsmi_Util_Comp_Table.Name = "tsmi_Util_Comp_Table";
      this.tsmi_Util_Comp_Table.Size = new System.Drawing.Size(238, 22);
      this.tsmi_Util_Comp_Table.Text = "Create Comparison Table";
      // 
      // tsmi_Util_CompTable_Projs
      // 
      this.tsmi_Util_CompTable_Projs.Name = "tsmi_Util_CompTable_Projs";
      this.tsmi_Util_CompTable_Projs.Size = new System.Drawing.Size(147, 22);
      this.tsmi_Util_CompTable_Projs.Text = "From Projects";
      this.tsmi_Util_CompTable_Projs.Click += new System.EventHandler(this.Tsmi_Util_Comp_Table_Projs_Click);
      // 
      // tsmi_Util_CompTable_Folder
      // 
      this.tsmi_Util_CompTable_Folder.Name = "tsmi_Util_CompTable_Folder";
      this.tsmi_Util_CompTable_Folder.Size = new System.Drawing.Size(147, 22);
      this.tsmi_Util_CompTable_Folder.Text = "From Folder";
      this.tsmi_Util_CompTable_Folder.Click += new System.EventHandler(this.Tsmi_Util_Comp_Table_Folder_Click);
      // 
      // tsmi_Util_Separator2
      // 
      this.tsmi_Util_Separator2.Name = "tsmi_Util_Separator2";
      this.tsmi_Util_Separator2.Size = new System.Drawing.Size(235, 6);
      // 
      // tsmi_Util_Alerts
      // 
      this.tsmi_Util_Alerts.Name = "tsmi_Util_Alerts";
      this.tsmi_Util_Alerts.Size = new System.Drawing.Size(238, 22);
      this.tsmi_Util_Alerts.Text = "Show Alerts";
      this.tsmi_Util_Alerts.Click += new System.EventHandler(this.ShowAlertsToolStripMenuItem_Click);
      // 
      // tsmi_About
      // 
      this.tsmi_About.Name = "tsmi_About";
      this.tsmi_About.Size = new System.Drawing.Size(52, 20);
      this.tsmi_About.Text = "About";
      this.tsmi_About.Click += new System.EventHandler(this.AboutToolStripMenuItem_Click);
      // 
      // panelRichTextBox
      // 
      this.panelRichTextBox.Controls.Add(this.richTextBoxInfo);
      this.panelRichTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelRichTextBox.Location = new System.Drawing.Point(0, 25);
      this.panelRichTextBox.Name = "panelRichTextBox";
      this.panelRichTextBox.Size = new System.Drawing.Size(317, 387);
      this.panelRichTextBox.TabIndex = 3;
      // 
      // richTextBoxInfo
      // 
      this.richTextBoxInfo.BackColor = System.Drawing.SystemColors.ControlLightLight;
      this.richTextBoxInfo.Dock = System.Windows.Forms.DockStyle.Fill;
      this.richTextBoxInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.richTextBoxInfo.Location = new System.Drawing.Point(0, 0);
      this.richTextBoxInfo.Name = "richTextBoxInfo";
      this.richTextBoxInfo.ReadOnly = true;
      this.richTextBoxInfo.Size = new System.Drawing.Size(317, 387);
      this.richTextBoxInfo.TabIndex = 0;
      this.richTextBoxInfo.TabStop = false;
      this.richTextBoxInfo.Text = "";
      // 
      // panelProjectsLabel
      // 
      this.panelProjectsLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panelProjectsLabel.Controls.Add(this.labelProjects);
      this.panelProjectsLabel.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelProjectsLabel.Location = new System.Drawing.Point(0, 0);
      this.panelProjectsLabel.Name = "panelProjectsLabel";
      this.panelProjectsLabel.Size = new System.Drawing.Size(317, 25);
      this.panelProjectsLabel.TabIndex = 5;
      // 
      // labelProjects
      // 
      this.labelProjects.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelProjects.Location = new System.Drawing.Point(0, 0);
      this.labelProjects.Name = "labelProjects";
      this.labelProjects.Size = new System.Drawing.Size(315, 23);
      this.labelProjects.TabIndex = 0;
      this.labelProjects.Text = "Projects";
      this.labelProjects.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // panelTreeView
      // 
      this.panelTreeView.Controls.Add(this.treeViewProjects);
      this.panelTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelTreeView.Location = new System.Drawing.Point(0, 56);
      this.panelTreeView.Name = "panelTreeView";
      this.panelTreeView.Size = new System.Drawing.Size(317, 210);
      this.panelTreeView.TabIndex = 4;
      // 
      // treeViewProjects
      // 
      this.treeViewProjects.BackColor = System.Drawing.SystemColors.HighlightText;
      this.treeViewProjects.Cursor = System.Windows.Forms.Cursors.Default;
      this.treeViewProjects.Dock = System.Windows.Forms.DockStyle.Fill;
      this.treeViewProjects.HideSelection = false;
      this.treeViewProjects.ImageIndex = 0;
      this.treeViewProjects.ImageList = this.imageList1;
      this.treeViewProjects.ItemHeight = 18;
      this.treeViewProjects.Location = new System.Drawing.Point(0, 0);
      this.treeViewProjects.Name = "treeViewProjects";
      this.treeViewProjects.SelectedImageIndex = 0;
      this.treeViewProjects.Size = new System.Drawing.Size(317, 210);
      this.treeViewProjects.TabIndex = 0;
      this.treeViewProjects.TabStop = false;
      this.treeViewProjects.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.TreeViewProjects_NodeMouseClick);
      this.treeViewProjects.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TreeViewProjects_KeyPress);
      // 
      // imageList1
      // 
      this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
      this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
      this.imageList1.Images.SetKeyName(0, "structure_16x16.ico");
      this.imageList1.Images.SetKeyName(1, "folder_16x16.ico");
      this.imageList1.Images.SetKeyName(2, "note_16x16.ico");
      // 
      // panelStructureInfoLabel
      // 
      this.panelStructureInfoLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panelStructureInfoLabel.Controls.Add(this.labelStructureInfo);
      this.panelStructureInfoLabel.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelStructureInfoLabel.Location = new System.Drawing.Point(0, 0);
      this.panelStructureInfoLabel.Name = "panelStructureInfoLabel";
      this.panelStructureInfoLabel.Size = new System.Drawing.Size(317, 25);
      this.panelStructureInfoLabel.TabIndex = 2;
      // 
      // labelStructureInfo
      // 
      this.labelStructureInfo.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelStructureInfo.Location = new System.Drawing.Point(0, 0);
      this.labelStructureInfo.Name = "labelStructureInfo";
      this.labelStructureInfo.Size = new System.Drawing.Size(315, 23);
      this.labelStructureInfo.TabIndex = 0;
      this.labelStructureInfo.Text = "Structure Information";
      this.labelStructureInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // panelOpenGL
      // 
      this.panelOpenGL.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.panelOpenGL.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelOpenGL.Location = new System.Drawing.Point(0, 0);
      this.panelOpenGL.Name = "panelOpenGL";
      this.panelOpenGL.Size = new System.Drawing.Size(1007, 490);
      this.panelOpenGL.TabIndex = 3;
      // 
      // splitContainerBig
      // 
      this.splitContainerBig.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitContainerBig.Location = new System.Drawing.Point(0, 55);
      this.splitContainerBig.Name = "splitContainerBig";
      // 
      // splitContainerBig.Panel1
      // 
      this.splitContainerBig.Panel1.Controls.Add(this.splitContainerLeft);
      // 
      // splitContainerBig.Panel2
      // 
      this.splitContainerBig.Panel2.BackColor = System.Drawing.Color.Transparent;
      this.splitContainerBig.Panel2.Controls.Add(this.splitContainerRight);
      this.splitContainerBig.Size = new System.Drawing.Size(1332, 686);
      this.splitContainerBig.SplitterDistance = 317;
      this.splitContainerBig.SplitterWidth = 8;
      this.splitContainerBig.TabIndex = 4;
      this.splitContainerBig.TabStop = false;
      // 
      // splitContainerLeft
      // 
      this.splitContainerLeft.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitContainerLeft.Location = new System.Drawing.Point(0, 0);
      this.splitContainerLeft.Name = "splitContainerLeft";
      this.splitContainerLeft.Orientation = System.Windows.Forms.Orientation.Horizontal;
      // 
      // splitContainerLeft.Panel1
      // 
      this.splitContainerLeft.Panel1.Controls.Add(this.panelStructureInfoParent);
      // 
      // splitContainerLeft.Panel2
      // 
      this.splitContainerLeft.Panel2.Controls.Add(this.panelProjectsParent);
      this.splitContainerLeft.Size = new System.Drawing.Size(317, 686);
      this.splitContainerLeft.SplitterDistance = 412;
      this.splitContainerLeft.SplitterWidth = 8;
      this.splitContainerLeft.TabIndex = 0;
      this.splitContainerLeft.TabStop = false;
      // 
      // panelStructureInfoParent
      // 
      this.panelStructureInfoParent.Controls.Add(this.panelRichTextBox);
      this.panelStructureInfoParent.Controls.Add(this.panelStructureInfoLabel);
      this.panelStructureInfoParent.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelStructureInfoParent.Location = new System.Drawing.Point(0, 0);
      this.panelStructureInfoParent.Name = "panelStructureInfoParent";
      this.panelStructureInfoParent.Size = new System.Drawing.Size(317, 412);
      this.panelStructureInfoParent.TabIndex = 5;
      // 
      // panelProjectsParent
      // 
      this.panelProjectsParent.Controls.Add(this.panelTreeView);
      this.panelProjectsParent.Controls.Add(this.toolStripProjects);
      this.panelProjectsParent.Controls.Add(this.panelProjectsLabel);
      this.panelProjectsParent.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelProjectsParent.Location = new System.Drawing.Point(0, 0);
      this.panelProjectsParent.Name = "panelProjectsParent";
      this.panelProjectsParent.Size = new System.Drawing.Size(317, 266);
      this.panelProjectsParent.TabIndex = 0;
      // 
      // toolStripProjects
      // 
      this.toolStripProjects.ImageScalingSize = new System.Drawing.Size(20, 20);
      this.toolStripProjects.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsddb_Projects});
      this.toolStripProjects.Location = new System.Drawing.Point(0, 25);
      this.toolStripProjects.Name = "toolStripProjects";
      this.toolStripProjects.Size = new System.Drawing.Size(317, 31);
      this.toolStripProjects.TabIndex = 6;
      this.toolStripProjects.Text = "toolStrip1";
      // 
      // tsddb_Projects
      // 
      this.tsddb_Projects.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsddb_Projects.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_Projects_RemoveCurr,
            this.tsmi_Projects_RemoveAll});
      this.tsddb_Projects.Image = ((System.Drawing.Image)(resources.GetObject("tsddb_Projects.Image")));
      this.tsddb_Projects.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsddb_Projects.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsddb_Projects.Name = "tsddb_Projects";
      this.tsddb_Projects.Size = new System.Drawing.Size(37, 28);
      this.tsddb_Projects.Text = "Remove Projects";
      // 
      // tsmi_Projects_RemoveCurr
      // 
      this.tsmi_Projects_RemoveCurr.Name = "tsmi_Projects_RemoveCurr";
      this.tsmi_Projects_RemoveCurr.Size = new System.Drawing.Size(198, 22);
      this.tsmi_Projects_RemoveCurr.Text = "Remove current project";
      this.tsmi_Projects_RemoveCurr.Click += new System.EventHandler(this.Tsmi_Projects_RemoveCurr_Click);
      // 
      // tsmi_Projects_RemoveAll
      // 
      this.tsmi_Projects_RemoveAll.Name = "tsmi_Projects_RemoveAll";
      this.tsmi_Projects_RemoveAll.Size = new System.Drawing.Size(198, 22);
      this.tsmi_Projects_RemoveAll.Text = "Remove all projects";
      this.tsmi_Projects_RemoveAll.Click += new System.EventHandler(this.Tsmi_Projects_RemoveAll_Click);
      // 
      // splitContainerRight
      // 
      this.splitContainerRight.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitContainerRight.Location = new System.Drawing.Point(0, 0);
      this.splitContainerRight.Name = "splitContainerRight";
      this.splitContainerRight.Orientation = System.Windows.Forms.Orientation.Horizontal;
      // 
      // splitContainerRight.Panel1
      // 
      this.splitContainerRight.Panel1.BackColor = System.Drawing.Color.Black;
      this.splitContainerRight.Panel1.Controls.Add(this.panelOpenGL);
      // 
      // splitContainerRight.Panel2
      // 
      this.splitContainerRight.Panel2.Controls.Add(this.panelProcessesParent);
      this.splitContainerRight.Panel2.Controls.Add(this.toolStripProcesses);
      this.splitContainerRight.Panel2.Controls.Add(this.panelDummyFillLeft);
      this.splitContainerRight.Size = new System.Drawing.Size(1007, 686);
      this.splitContainerRight.SplitterDistance = 490;
      this.splitContainerRight.SplitterWidth = 8;
      this.splitContainerRight.TabIndex = 4;
      this.splitContainerRight.TabStop = false;
      // 
      // panelProcessesParent
      // 
      this.panelProcessesParent.Controls.Add(this.panelGridView);
      this.panelProcessesParent.Controls.Add(this.panelProcessesLabel);
      this.panelProcessesParent.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelProcessesParent.Location = new System.Drawing.Point(0, 0);
      this.panelProcessesParent.Name = "panelProcessesParent";
      this.panelProcessesParent.Size = new System.Drawing.Size(999, 188);
      this.panelProcessesParent.TabIndex = 1;
      // 
      // panelGridView
      // 
      this.panelGridView.Controls.Add(this.dataGridViewProcesses);
      this.panelGridView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelGridView.Location = new System.Drawing.Point(0, 25);
      this.panelGridView.Name = "panelGridView";
      this.panelGridView.Size = new System.Drawing.Size(999, 163);
      this.panelGridView.TabIndex = 2;
      // 
      // dataGridViewProcesses
      // 
      this.dataGridViewProcesses.AutoGenerateColumns = false;
      this.dataGridViewProcesses.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
      dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dataGridViewProcesses.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
      this.dataGridViewProcesses.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dataGridViewProcesses.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ProjectName,
            this.CifName,
            this.State,
            this.StepsDone,
            this.Program});
      this.dataGridViewProcesses.DataSource = this.calcDataBindingSource;
      this.dataGridViewProcesses.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dataGridViewProcesses.Location = new System.Drawing.Point(0, 0);
      this.dataGridViewProcesses.MultiSelect = false;
      this.dataGridViewProcesses.Name = "dataGridViewProcesses";
      this.dataGridViewProcesses.ReadOnly = true;
      this.dataGridViewProcesses.RowHeadersVisible = false;
      this.dataGridViewProcesses.RowTemplate.Height = 24;
      this.dataGridViewProcesses.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.dataGridViewProcesses.Size = new System.Drawing.Size(999, 163);
      this.dataGridViewProcesses.TabIndex = 0;
      this.dataGridViewProcesses.TabStop = false;
      // 
      // ProjectName
      // 
      this.ProjectName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.ProjectName.DataPropertyName = "ProjectName";
      this.ProjectName.FillWeight = 1F;
      this.ProjectName.HeaderText = "Project Name";
      this.ProjectName.Name = "ProjectName";
      this.ProjectName.ReadOnly = true;
      // 
      // CifName
      // 
      this.CifName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.CifName.DataPropertyName = "CifName";
      this.CifName.FillWeight = 1F;
      this.CifName.HeaderText = "File Name";
      this.CifName.Name = "CifName";
      this.CifName.ReadOnly = true;
      // 
      // State
      // 
      this.State.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.State.DataPropertyName = "State";
      this.State.FillWeight = 2F;
      this.State.HeaderText = "State";
      this.State.Name = "State";
      this.State.ReadOnly = true;
      // 
      // StepsDone
      // 
      this.StepsDone.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.StepsDone.DataPropertyName = "StepsDone";
      this.StepsDone.FillWeight = 0.75F;
      this.StepsDone.HeaderText = "Steps Done";
      this.StepsDone.Name = "StepsDone";
      this.StepsDone.ReadOnly = true;
      // 
      // Program
      // 
      this.Program.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.Program.DataPropertyName = "Program";
      this.Program.FillWeight = 0.75F;
      this.Program.HeaderText = "Program";
      this.Program.Name = "Program";
      this.Program.ReadOnly = true;
      // 
      // calcDataBindingSource
      // 
      this.calcDataBindingSource.DataSource = typeof(checkCIF_DFT.CalcData);
      // 
      // panelProcessesLabel
      // 
      this.panelProcessesLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panelProcessesLabel.Controls.Add(this.labelProcesses);
      this.panelProcessesLabel.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelProcessesLabel.Location = new System.Drawing.Point(0, 0);
      this.panelProcessesLabel.Name = "panelProcessesLabel";
      this.panelProcessesLabel.Size = new System.Drawing.Size(999, 25);
      this.panelProcessesLabel.TabIndex = 1;
      // 
      // labelProcesses
      // 
      this.labelProcesses.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelProcesses.Location = new System.Drawing.Point(0, 0);
      this.labelProcesses.Name = "labelProcesses";
      this.labelProcesses.Size = new System.Drawing.Size(997, 23);
      this.labelProcesses.TabIndex = 0;
      this.labelProcesses.Text = "Processes";
      this.labelProcesses.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // toolStripProcesses
      // 
      this.toolStripProcesses.Dock = System.Windows.Forms.DockStyle.Left;
      this.toolStripProcesses.ImageScalingSize = new System.Drawing.Size(26, 24);
      this.toolStripProcesses.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonProcsStopProc});
      this.toolStripProcesses.Location = new System.Drawing.Point(0, 0);
      this.toolStripProcesses.Name = "toolStripProcesses";
      this.toolStripProcesses.Size = new System.Drawing.Size(47, 182);
      this.toolStripProcesses.TabIndex = 2;
      this.toolStripProcesses.Text = "toolStrip1";
      this.toolStripProcesses.Visible = false;
      // 
      // toolStripButtonProcsStopProc
      // 
      this.toolStripButtonProcsStopProc.AutoSize = false;
      this.toolStripButtonProcsStopProc.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolStripButtonProcsStopProc.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonProcsStopProc.Image")));
      this.toolStripButtonProcsStopProc.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.toolStripButtonProcsStopProc.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButtonProcsStopProc.Name = "toolStripButtonProcsStopProc";
      this.toolStripButtonProcsStopProc.Size = new System.Drawing.Size(28, 28);
      this.toolStripButtonProcsStopProc.Text = "Stop Process";
      // 
      // panelDummyFillLeft
      // 
      this.panelDummyFillLeft.Dock = System.Windows.Forms.DockStyle.Right;
      this.panelDummyFillLeft.Location = new System.Drawing.Point(999, 0);
      this.panelDummyFillLeft.Name = "panelDummyFillLeft";
      this.panelDummyFillLeft.Size = new System.Drawing.Size(8, 188);
      this.panelDummyFillLeft.TabIndex = 1;
      // 
      // statusStrip
      // 
      this.statusStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
      this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar,
            this.toolStripStatusLabel});
      this.statusStrip.Location = new System.Drawing.Point(0, 741);
      this.statusStrip.Name = "statusStrip";
      this.statusStrip.Size = new System.Drawing.Size(1332, 22);
      this.statusStrip.TabIndex = 1;
      this.statusStrip.Text = "Ready...";
      // 
      // toolStripProgressBar
      // 
      this.toolStripProgressBar.Name = "toolStripProgressBar";
      this.toolStripProgressBar.Size = new System.Drawing.Size(100, 24);
      this.toolStripProgressBar.Visible = false;
      // 
      // toolStripStatusLabel
      // 
      this.toolStripStatusLabel.Name = "toolStripStatusLabel";
      this.toolStripStatusLabel.Size = new System.Drawing.Size(48, 17);
      this.toolStripStatusLabel.Text = "Ready...";
      // 
      // toolStripVisuals
      // 
      this.toolStripVisuals.ImageScalingSize = new System.Drawing.Size(20, 20);
      this.toolStripVisuals.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsb_MoveLeft,
            this.tsb_MoveRight,
            this.tsb_MoveDown,
            this.tsb_MoveUp,
            this.tsb_MoveReset,
            this.toolStripSeparator2,
            this.tsddb_AtomsVicin,
            this.toolStripSeparator1,
            this.toolStripLabelPickingMode,
            this.toolStripComboBoxPicking,
            this.tsb_ClearMeasure});
      this.toolStripVisuals.Location = new System.Drawing.Point(0, 24);
      this.toolStripVisuals.Name = "toolStripVisuals";
      this.toolStripVisuals.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.toolStripVisuals.Size = new System.Drawing.Size(1332, 31);
      this.toolStripVisuals.TabIndex = 6;
      this.toolStripVisuals.Text = "toolStrip1";
      // 
      // tsb_MoveLeft
      // 
      this.tsb_MoveLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsb_MoveLeft.Image = ((System.Drawing.Image)(resources.GetObject("tsb_MoveLeft.Image")));
      this.tsb_MoveLeft.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsb_MoveLeft.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsb_MoveLeft.Name = "tsb_MoveLeft";
      this.tsb_MoveLeft.Size = new System.Drawing.Size(28, 28);
      this.tsb_MoveLeft.Text = "Shift 3D model to the left";
      this.tsb_MoveLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripButtonMoveLeft_MouseDown);
      // 
      // tsb_MoveRight
      // 
      this.tsb_MoveRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsb_MoveRight.Image = ((System.Drawing.Image)(resources.GetObject("tsb_MoveRight.Image")));
      this.tsb_MoveRight.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsb_MoveRight.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsb_MoveRight.Name = "tsb_MoveRight";
      this.tsb_MoveRight.Size = new System.Drawing.Size(28, 28);
      this.tsb_MoveRight.Text = "Shift 3D model to the right";
      this.tsb_MoveRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripButtonMoveRight_MouseDown);
      // 
      // tsb_MoveDown
      // 
      this.tsb_MoveDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsb_MoveDown.Image = ((System.Drawing.Image)(resources.GetObject("tsb_MoveDown.Image")));
      this.tsb_MoveDown.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsb_MoveDown.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsb_MoveDown.Name = "tsb_MoveDown";
      this.tsb_MoveDown.Size = new System.Drawing.Size(28, 28);
      this.tsb_MoveDown.Text = "Shift 3D model down";
      this.tsb_MoveDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripButtonMoveDown_MouseDown);
      // 
      // tsb_MoveUp
      // 
      this.tsb_MoveUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsb_MoveUp.Image = ((System.Drawing.Image)(resources.GetObject("tsb_MoveUp.Image")));
      this.tsb_MoveUp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsb_MoveUp.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsb_MoveUp.Name = "tsb_MoveUp";
      this.tsb_MoveUp.Size = new System.Drawing.Size(28, 28);
      this.tsb_MoveUp.Text = "Shift 3D model up";
      this.tsb_MoveUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ToolStripButtonMoveUp_MouseDown);
      // 
      // tsb_MoveReset
      // 
      this.tsb_MoveReset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsb_MoveReset.Image = ((System.Drawing.Image)(resources.GetObject("tsb_MoveReset.Image")));
      this.tsb_MoveReset.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsb_MoveReset.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsb_MoveReset.Name = "tsb_MoveReset";
      this.tsb_MoveReset.Size = new System.Drawing.Size(28, 28);
      this.tsb_MoveReset.Text = "Return 3D model back to center";
      this.tsb_MoveReset.Click += new System.EventHandler(this.ToolStripButtonMoveReset_Click);
      // 
      // toolStripSeparator2
      // 
      this.toolStripSeparator2.Name = "toolStripSeparator2";
      this.toolStripSeparator2.Size = new System.Drawing.Size(6, 31);
      // 
      // tsddb_AtomsVicin
      // 
      this.tsddb_AtomsVicin.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsddb_AtomsVicin.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_AtomsVicin_ShowAtomsVicin,
            this.toolStripMenuItem1,
            this.tsmi_AtomsVicin_RadRestEnab});
      this.tsddb_AtomsVicin.Image = ((System.Drawing.Image)(resources.GetObject("tsddb_AtomsVicin.Image")));
      this.tsddb_AtomsVicin.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsddb_AtomsVicin.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsddb_AtomsVicin.Enabled = false;
      this.tsddb_AtomsVicin.Name = "tsddb_AtomsVicin";
      this.tsddb_AtomsVicin.Size = new System.Drawing.Size(37, 28);
      this.tsddb_AtomsVicin.Text = "Show Atoms In Vicinity";
      this.tsddb_AtomsVicin.DropDownOpening += new System.EventHandler(this.Tsmi_AtomsVicin_DropDownOpening);
      // 
      // tsmi_AtomsVicin_ShowAtomsVicin
      // 
      this.tsmi_AtomsVicin_ShowAtomsVicin.Name = "tsmi_AtomsVicin_ShowAtomsVicin";
      this.tsmi_AtomsVicin_ShowAtomsVicin.Size = new System.Drawing.Size(210, 22);
      this.tsmi_AtomsVicin_ShowAtomsVicin.Text = "Show atoms in vicinity...";
      this.tsmi_AtomsVicin_ShowAtomsVicin.Click += new System.EventHandler(this.Tsmi_AtomsVicin_ShowAtomsVicin_Click);
      // 
      // toolStripMenuItem1
      // 
      this.toolStripMenuItem1.Name = "toolStripMenuItem1";
      this.toolStripMenuItem1.Size = new System.Drawing.Size(207, 6);
      // 
      // tsmi_AtomsVicin_RadRestEnab
      // 
      this.tsmi_AtomsVicin_RadRestEnab.CheckOnClick = true;
      this.tsmi_AtomsVicin_RadRestEnab.Enabled = false;
      this.tsmi_AtomsVicin_RadRestEnab.Name = "tsmi_AtomsVicin_RadRestEnab";
      this.tsmi_AtomsVicin_RadRestEnab.Size = new System.Drawing.Size(210, 22);
      this.tsmi_AtomsVicin_RadRestEnab.Text = "Radius restriction enabled";
      this.tsmi_AtomsVicin_RadRestEnab.Click += new System.EventHandler(this.Tsmi_AtomsVicin_RadRestEnab_Click);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new System.Drawing.Size(6, 31);
      // 
      // toolStripLabelPickingMode
      // 
      this.toolStripLabelPickingMode.Name = "toolStripLabelPickingMode";
      this.toolStripLabelPickingMode.Size = new System.Drawing.Size(83, 28);
      this.toolStripLabelPickingMode.Text = "Picking Mode:";
      // 
      // toolStripComboBoxPicking
      // 
      this.toolStripComboBoxPicking.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.toolStripComboBoxPicking.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
      this.toolStripComboBoxPicking.Items.AddRange(new object[] {
            "None",
            "Pick Atoms",
            "Measure Distances",
            "Measure Angles",
            "Measure Torsions"});
      this.toolStripComboBoxPicking.Name = "toolStripComboBoxPicking";
      this.toolStripComboBoxPicking.Size = new System.Drawing.Size(150, 31);
      this.toolStripComboBoxPicking.SelectedIndexChanged += new System.EventHandler(this.ToolStripComboBoxPicking_SelectedIndexChanged);
      // 
      // tsb_ClearMeasure
      // 
      this.tsb_ClearMeasure.AutoSize = false;
      this.tsb_ClearMeasure.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsb_ClearMeasure.Image = ((System.Drawing.Image)(resources.GetObject("tsb_ClearMeasure.Image")));
      this.tsb_ClearMeasure.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsb_ClearMeasure.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsb_ClearMeasure.Name = "tsb_ClearMeasure";
      this.tsb_ClearMeasure.Size = new System.Drawing.Size(28, 28);
      this.tsb_ClearMeasure.Text = "Clear Measurements";
      this.tsb_ClearMeasure.Click += new System.EventHandler(this.ToolStripButtonClearMeasure_Click);
      // 
      // MainForm
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.ClientSize = new System.Drawing.Size(1332, 763);
      this.Controls.Add(this.splitContainerBig);
      this.Controls.Add(this.toolStripVisuals);
      this.Controls.Add(this.statusStrip);
      this.Controls.Add(this.menuStrip);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.KeyPreview = true;
      this.MainMenuStrip = this.menuStrip;
      this.Margin = new System.Windows.Forms.Padding(4);
      this.Name = "MainForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "checkCIF-DFT";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
      this.Load += new System.EventHandler(this.MainForm_Load);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
      this.menuStrip.ResumeLayout(false);
      this.menuStrip.PerformLayout();
      this.panelRichTextBox.ResumeLayout(false);
      this.panelProjectsLabel.ResumeLayout(false);
      this.panelTreeView.ResumeLayout(false);
      this.panelStructureInfoLabel.ResumeLayout(false);
      this.splitContainerBig.Panel1.ResumeLayout(false);
      this.splitContainerBig.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.splitContainerBig)).EndInit();
      this.splitContainerBig.ResumeLayout(false);
      this.splitContainerLeft.Panel1.ResumeLayout(false);
      this.splitContainerLeft.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.splitContainerLeft)).EndInit();
      this.splitContainerLeft.ResumeLayout(false);
      this.panelStructureInfoParent.ResumeLayout(false);
      this.panelProjectsParent.ResumeLayout(false);
      this.panelProjectsParent.PerformLayout();
      this.toolStripProjects.ResumeLayout(false);
      this.toolStripProjects.PerformLayout();
      this.splitContainerRight.Panel1.ResumeLayout(false);
      this.splitContainerRight.Panel2.ResumeLayout(false);
      this.splitContainerRight.Panel2.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainerRight)).EndInit();
      this.splitContainerRight.ResumeLayout(false);
      this.panelProcessesParent.ResumeLayout(false);
      this.panelGridView.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewProcesses)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.calcDataBindingSource)).EndInit();
      this.panelProcessesLabel.ResumeLayout(false);
      this.toolStripProcesses.ResumeLayout(false);
      this.toolStripProcesses.PerformLayout();
      this.statusStrip.ResumeLayout(false);
      this.statusStrip.PerformLayout();
      this.toolStripVisuals.ResumeLayout(false);
      this.toolStripVisuals.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
