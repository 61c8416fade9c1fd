/*
 * Dialog for editing the local-launch run templates of three calculators (QE, CASTEP and GULP),
 * one tab each, with a rich text editor and a read-only path box per tab. The constructor wraps
 * each tab's controls and its configured path in a TemplateDocument, picks the starting tab, and
 * points the single shared TemplateEditorBar at the visible tab's document; switching tabs
 * repoints it. On OK, each modified document is saved and then all three stored paths are copied
 * into the config object. Ctrl+S asks the editor bar to save.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace checkCIF_DFT
{
    public class LocalCompSettingsForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Shared with the caller. Only the OK handler writes to it, so Cancel leaves the caller's
        /// paths unchanged.
        /// </summary>
        private readonly LocalCompConfig config;
        private TemplateDocument templateQe;
        private TemplateDocument templateCastep;
        private TemplateDocument templateGulp;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Any programUsed other than CASTEP or GULP keeps the designer's SelectedIndex of 0, the
        /// QE tab.
        /// </summary>
        public LocalCompSettingsForm(LocalCompConfig localCompConfig, ProgramUsed programUsed = ProgramUsed.QE)
        {
            InitializeComponent();

            config = localCompConfig;

            // Enter triggers the OK button and Escape triggers the Cancel button.
            AcceptButton = okCancelControl1.OkButton;
            CancelButton = okCancelControl1.CancelButton;

            // Must run before any tab selection below, because SetActiveTemplate reads the three
            // template fields.
            SetInitialControlValues();

            // Set which calculator tab is open first
            if (programUsed == ProgramUsed.CASTEP)
            {
                tabControlPrograms.SelectedTab = tabPageCastep;
            }
            else if (programUsed == ProgramUsed.GULP)
            {
                tabControlPrograms.SelectedTab = tabPageGulp;
            }

            // Called explicitly because when QE stays selected the tab index never changes, so
            // SelectedIndexChanged does not fire.
            SetActiveTemplate();
        }

        /// <summary>
        /// Changing SelectedTab raises SelectedIndexChanged, which rebinds the editor bar. Focus
        /// moves to the tab strip.
        /// </summary>
        internal void SelectCastepTab()
        {
            tabControlPrograms.SelectedTab = tabPageCastep;
            tabControlPrograms.Focus();
        }

        internal void SelectGulpTab()
        {
            tabControlPrograms.SelectedTab = tabPageGulp;
            tabControlPrograms.Focus();
        }

        /// <summary>
        /// Runs after InitializeComponent has built every tab, so all three split containers are
        /// fitted, including those on tabs not yet shown.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            SettingsPanelSizeHelper.FitPanel2(splitContainerQe, tableLayoutPanelSettingsQe);
            SettingsPanelSizeHelper.FitPanel2(splitContainerCastep, tableLayoutPanelSettingsCastep);
            SettingsPanelSizeHelper.FitPanel2(splitContainerGulp, tableLayoutPanelSettingsGulp);
        }

        /// <summary>
        /// Each document receives its editor, its path box, the path currently held in config and a
        /// fixed per-calculator string.
        /// </summary>
        private void SetInitialControlValues()
        {
            templateQe = new TemplateDocument(richTextBoxQe, textBoxTemplateQe,
                config.PathQeRunTempl, "Configuration/Calculators_local_launch/QE");
            templateCastep = new TemplateDocument(richTextBoxCastep, textBoxTemplateCastep,
                config.PathCastepRunTempl, "Configuration/Calculators_local_launch/CASTEP");
            templateGulp = new TemplateDocument(richTextBoxGulp, textBoxTemplateGulp,
                config.PathGulpRunTempl, "Configuration/Calculators_local_launch/GULP");
        }

        /// <summary>
        /// KeyPreview is set in the designer, so the form sees Ctrl+S before the focused editor
        /// does. SuppressKeyPress stops the S keystroke from reaching the rich text box.
        /// </summary>
        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+S
            if (e.Control && e.KeyCode == Keys.S)
            {
                templateEditorBar1.Save();
                e.SuppressKeyPress = true;
            }
        }

        private void TabControl_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            SetActiveTemplate();
        }

        /// <summary>
        /// Saving comes first so that SetValues reads each StoredPath after any save has run.
        /// Unmodified documents are left alone.
        /// </summary>
        private void OkCancelControl1_OkClick(object sender, System.EventArgs e)
        {
            templateQe.SaveIfModified();
            templateCastep.SaveIfModified();
            templateGulp.SaveIfModified();
            SetValues();
        }

        /// <summary>
        /// Any tab other than CASTEP or GULP falls back to the QE document, so the bar always has a
        /// document assigned.
        /// </summary>
        private void SetActiveTemplate()
        {
            if (tabControlPrograms.SelectedTab == tabPageCastep)
            {
                templateEditorBar1.Document = templateCastep;
            }
            else if (tabControlPrograms.SelectedTab == tabPageGulp)
            {
                templateEditorBar1.Document = templateGulp;
            }
            else /* tabPageQe */
            {
                templateEditorBar1.Document = templateQe;
            }
        }

        /// <summary>
        /// Copies the three paths back in one step. This is the only place the form changes config.
        /// </summary>
        private void SetValues()
        {
            config.PathQeRunTempl = templateQe.StoredPath;
            config.PathCastepRunTempl = templateCastep.StoredPath;
            config.PathGulpRunTempl = templateGulp.StoredPath;
        }

        /// <summary>
        /// Disposes the designer container, then lets the base form dispose its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            templateEditorBar1 = new TemplateEditorBar();
            tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            tabControlPrograms = new System.Windows.Forms.TabControl();
            tabPageQe = new System.Windows.Forms.TabPage();
            splitContainerQe = new System.Windows.Forms.SplitContainer();
            panelRichTextBoxQe = new System.Windows.Forms.Panel();
            richTextBoxQe = new System.Windows.Forms.RichTextBox();
            tableLayoutPanelSettingsQe = new System.Windows.Forms.TableLayoutPanel();
            groupBoxTemplateQe = new System.Windows.Forms.GroupBox();
            tableLayoutPanelTemplateQe = new System.Windows.Forms.TableLayoutPanel();
            textBoxTemplateQe = new System.Windows.Forms.TextBox();
            tabPageCastep = new System.Windows.Forms.TabPage();
            splitContainerCastep = new System.Windows.Forms.SplitContainer();
            panelRichTextBoxCastep = new System.Windows.Forms.Panel();
            richTextBoxCastep = new System.Windows.Forms.RichTextBox();
            tableLayoutPanelSettingsCastep = new System.Windows.Forms.TableLayoutPanel();
            groupBoxTemplateCastep = new System.Windows.Forms.GroupBox();
            tableLayoutPanelTemplateCastep = new System.Windows.Forms.TableLayoutPanel();
            textBoxTemplateCastep = new System.Windows.Forms.TextBox();
            tabPageGulp = new System.Windows.Forms.TabPage();
            splitContainerGulp = new System.Windows.Forms.SplitContainer();
            panelRichTextBoxGulp = new System.Windows.Forms.Panel();
            richTextBoxGulp = new System.Windows.Forms.RichTextBox();
            tableLayoutPanelSettingsGulp = new System.Windows.Forms.TableLayoutPanel();
            groupBoxTemplateGulp = new System.Windows.Forms.GroupBox();
            tableLayoutPanelTemplateGulp = new System.Windows.Forms.TableLayoutPanel();
            textBoxTemplateGulp = new System.Windows.Forms.TextBox();
            okCancelControl1 = new OkCancelControl();
            tableLayoutPanelMain.SuspendLayout();
            tabControlPrograms.SuspendLayout();
            tabPageQe.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(splitContainerQe)).BeginInit();
            splitContainerQe.Panel1.SuspendLayout();
            splitContainerQe.Panel2.SuspendLayout();
            splitContainerQe.SuspendLayout();
            panelRichTextBoxQe.SuspendLayout();
            tableLayoutPanelSettingsQe.SuspendLayout();
            groupBoxTemplateQe.SuspendLayout();
            tableLayoutPanelTemplateQe.SuspendLayout();
            tabPageCastep.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(splitContainerCastep)).BeginInit();
            splitContainerCastep.Panel1.SuspendLayout();
            splitContainerCastep.Panel2.SuspendLayout();
            splitContainerCastep.SuspendLayout();
            panelRichTextBoxCastep.SuspendLayout();
            tableLayoutPanelSettingsCastep.SuspendLayout();
            groupBoxTemplateCastep.SuspendLayout();
            tableLayoutPanelTemplateCastep.SuspendLayout();
            tabPageGulp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(splitContainerGulp)).BeginInit();
            splitContainerGulp.Panel1.SuspendLayout();
            splitContainerGulp.Panel2.SuspendLayout();
            splitContainerGulp.SuspendLayout();
            panelRichTextBoxGulp.SuspendLayout();
            tableLayoutPanelSettingsGulp.SuspendLayout();
            groupBoxTemplateGulp.SuspendLayout();
            tableLayoutPanelTemplateGulp.SuspendLayout();
            SuspendLayout();
            // 
            // templateEditorBar1
            // 
            templateEditorBar1.Dock = System.Windows.Forms.DockStyle.Top;
            templateEditorBar1.Name = "templateEditorBar1";
            templateEditorBar1.TabIndex = 0;
            // 
            // tableLayoutPanelMain
            // 
            tableLayoutPanelMain.ColumnCount = 1;
            tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelMain.Controls.Add(tabControlPrograms, 0, 0);
            tableLayoutPanelMain.Controls.Add(okCancelControl1, 0, 1);
            tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            tableLayoutPanelMain.Padding = new System.Windows.Forms.Padding(3, 3, 3, 6);
            tableLayoutPanelMain.RowCount = 2;
            tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelMain.TabIndex = 1;
            // 
            // tabControlPrograms
            // 
            tabControlPrograms.Controls.Add(tabPageQe);
            tabControlPrograms.Controls.Add(tabPageCastep);
            tabControlPrograms.Controls.Add(tabPageGulp);
            tabControlPrograms.Dock = System.Windows.Forms.DockStyle.Fill;
            tabControlPrograms.Name = "tabControlPrograms";
            tabControlPrograms.SelectedIndex = 0;
            tabControlPrograms.TabIndex = 0;
            tabControlPrograms.SelectedIndexChanged += TabControl_SelectedIndexChanged;
            // 
            // tabPageQe
            // 
            tabPageQe.Controls.Add(splitContainerQe);
            tabPageQe.Name = "tabPageQe";
            tabPageQe.Padding = new System.Windows.Forms.Padding(3);
            tabPageQe.TabIndex = 0;
            tabPageQe.Text = "QE settings";
            tabPageQe.UseVisualStyleBackColor = true;
            // 
            // splitContainerQe
            // 
            splitContainerQe.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainerQe.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            splitContainerQe.IsSplitterFixed = true;
            splitContainerQe.Name = "splitContainerQe";
            splitContainerQe.Panel1.Controls.Add(panelRichTextBoxQe);
            splitContainerQe.Panel2.Controls.Add(tableLayoutPanelSettingsQe);
            splitContainerQe.Size = new System.Drawing.Size(600, 400);
            splitContainerQe.SplitterDistance = 400;
            splitContainerQe.TabIndex = 0;
            // 
            // panelRichTextBoxQe
            // 
            panelRichTextBoxQe.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panelRichTextBoxQe.Controls.Add(richTextBoxQe);
            panelRichTextBoxQe.Dock = System.Windows.Forms.DockStyle.Fill;
            panelRichTextBoxQe.Name = "panelRichTextBoxQe";
            panelRichTextBoxQe.TabIndex = 0;
            // 
            // richTextBoxQe
            // 
            richTextBoxQe.BorderStyle = System.Windows.Forms.BorderStyle.None;
            richTextBoxQe.Dock = System.Windows.Forms.DockStyle.Fill;
            richTextBoxQe.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            richTextBoxQe.Name = "richTextBoxQe";
            richTextBoxQe.TabIndex = 0;
            richTextBoxQe.Text = "";
            richTextBoxQe.WordWrap = false;
            // 
            // tableLayoutPanelSettingsQe
            // 
            tableLayoutPanelSettingsQe.ColumnCount = 1;
            tableLayoutPanelSettingsQe.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelSettingsQe.Controls.Add(groupBoxTemplateQe, 0, 0);
            tableLayoutPanelSettingsQe.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelSettingsQe.Name = "tableLayoutPanelSettingsQe";
            tableLayoutPanelSettingsQe.Padding = new System.Windows.Forms.Padding(9, 6, 6, 6);
            tableLayoutPanelSettingsQe.RowCount = 2;
            tableLayoutPanelSettingsQe.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelSettingsQe.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelSettingsQe.TabIndex = 1;
            // 
            // groupBoxTemplateQe
            // 
            groupBoxTemplateQe.AutoSize = true;
            groupBoxTemplateQe.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            groupBoxTemplateQe.Controls.Add(tableLayoutPanelTemplateQe);
            groupBoxTemplateQe.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBoxTemplateQe.Name = "groupBoxTemplateQe";
            groupBoxTemplateQe.TabIndex = 0;
            groupBoxTemplateQe.TabStop = false;
            groupBoxTemplateQe.Text = "Template currently used:";
            // 
            // tableLayoutPanelTemplateQe
            // 
            tableLayoutPanelTemplateQe.AutoSize = true;
            tableLayoutPanelTemplateQe.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            tableLayoutPanelTemplateQe.ColumnCount = 1;
            tableLayoutPanelTemplateQe.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelTemplateQe.Controls.Add(textBoxTemplateQe, 0, 0);
            tableLayoutPanelTemplateQe.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelTemplateQe.Name = "tableLayoutPanelTemplateQe";
            tableLayoutPanelTemplateQe.RowCount = 1;
            tableLayoutPanelTemplateQe.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelTemplateQe.TabIndex = 0;
            // 
            // textBoxTemplateQe
            // 
            textBoxTemplateQe.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxTemplateQe.Name = "textBoxTemplateQe";
            textBoxTemplateQe.ReadOnly = true;
            textBoxTemplateQe.Size = new System.Drawing.Size(150, 20);
            textBoxTemplateQe.TabIndex = 0;
            textBoxTemplateQe.TabStop = false;
            // 
            // tabPageCastep
            // 
            tabPageCastep.Controls.Add(splitContainerCastep);
            tabPageCastep.Name = "tabPageCastep";
            tabPageCastep.Padding = new System.Windows.Forms.Padding(3);
            tabPageCastep.TabIndex = 1;
            tabPageCastep.Text = "CASTEP settings";
            tabPageCastep.UseVisualStyleBackColor = true;
            // 
            // splitContainerCastep
            // 
            splitContainerCastep.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainerCastep.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            splitContainerCastep.IsSplitterFixed = true;
            splitContainerCastep.Name = "splitContainerCastep";
            splitContainerCastep.Panel1.Controls.Add(panelRichTextBoxCastep);
            splitContainerCastep.Panel2.Controls.Add(tableLayoutPanelSettingsCastep);
            splitContainerCastep.Size = new System.Drawing.Size(600, 400);
            splitContainerCastep.SplitterDistance = 400;
            splitContainerCastep.TabIndex = 0;
            // 
            // panelRichTextBoxCastep
            // 
            panelRichTextBoxCastep.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panelRichTextBoxCastep.Controls.Add(richTextBoxCastep);
            panelRichTextBoxCastep.Dock = System.Windows.Forms.DockStyle.Fill;
            panelRichTextBoxCastep.Name = "panelRichTextBoxCastep";
            panelRichTextBoxCastep.TabIndex = 0;
            // 
            // richTextBoxCastep
            // 
            richTextBoxCastep.BorderStyle = System.Windows.Forms.BorderStyle.None;
            richTextBoxCastep.Dock = System.Windows.Forms.DockStyle.Fill;
            richTextBoxCastep.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            richTextBoxCastep.Name = "richTextBoxCastep";
            richTextBoxCastep.TabIndex = 0;
            richTextBoxCastep.Text = "";
            richTextBoxCastep.WordWrap = false;
            // 
            // tableLayoutPanelSettingsCastep
            // 
            tableLayoutPanelSettingsCastep.ColumnCount = 1;
            tableLayoutPanelSettingsCastep.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelSettingsCastep.Controls.Add(groupBoxTemplateCastep, 0, 0);
            tableLayoutPanelSettingsCastep.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelSettingsCastep.Name = "tableLayoutPanelSettingsCastep";
            tableLayoutPanelSettingsCastep.Padding = new System.Windows.Forms.Padding(9, 6, 6, 6);
            tableLayoutPanelSettingsCastep.RowCount = 2;
            tableLayoutPanelSettingsCastep.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelSettingsCastep.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelSettingsCastep.TabIndex = 1;
            // 
            // groupBoxTemplateCastep
            // 
            groupBoxTemplateCastep.AutoSize = true;
            groupBoxTemplateCastep.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            groupBoxTemplateCastep.Controls.Add(tableLayoutPanelTemplateCastep);
            groupBoxTemplateCastep.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBoxTemplateCastep.Name = "groupBoxTemplateCastep";
            groupBoxTemplateCastep.TabIndex = 0;
            groupBoxTemplateCastep.TabStop = false;
            groupBoxTemplateCastep.Text = "Template currently used:";
            // 
            // tableLayoutPanelTemplateCastep
            // 
            tableLayoutPanelTemplateCastep.AutoSize = true;
            tableLayoutPanelTemplateCastep.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            tableLayoutPanelTemplateCastep.ColumnCount = 1;
            tableLayoutPanelTemplateCastep.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelTemplateCastep.Controls.Add(textBoxTemplateCastep, 0, 0);
            tableLayoutPanelTemplateCastep.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelTemplateCastep.Name = "tableLayoutPanelTemplateCastep";
            tableLayoutPanelTemplateCastep.RowCount = 1;
            tableLayoutPanelTemplateCastep.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelTemplateCastep.TabIndex = 0;
            // 
            // textBoxTemplateCastep
            // 
            textBoxTemplateCastep.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxTemplateCastep.Name = "textBoxTemplateCastep";
            textBoxTemplateCastep.ReadOnly = true;
            textBoxTemplateCastep.Size = new System.Drawing.Size(150, 20);
            textBoxTemplateCastep.TabIndex = 0;
            textBoxTemplateCastep.TabStop = false;
            // 
            // tabPageGulp
            // 
            tabPageGulp.Controls.Add(splitContainerGulp);
            tabPageGulp.Name = "tabPageGulp";
            tabPageGulp.Padding = new System.Windows.Forms.Padding(3);
            tabPageGulp.TabIndex = 2;
            tabPageGulp.Text = "GULP settings";
            tabPageGulp.UseVisualStyleBackColor = true;
            // 
            // splitContainerGulp
            // 
            splitContainerGulp.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainerGulp.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            splitContainerGulp.IsSplitterFixed = true;
            splitContainerGulp.Name = "splitContainerGulp";
            splitContainerGulp.Panel1.Controls.Add(panelRichTextBoxGulp);
            splitContainerGulp.Panel2.Controls.Add(tableLayoutPanelSettingsGulp);
            splitContainerGulp.Size = new System.Drawing.Size(600, 400);
            splitContainerGulp.SplitterDistance = 400;
            splitContainerGulp.TabIndex = 0;
            // 
            // panelRichTextBoxGulp
            // 
            panelRichTextBoxGulp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panelRichTextBoxGulp.Controls.Add(richTextBoxGulp);
            panelRichTextBoxGulp.Dock = System.Windows.Forms.DockStyle.Fill;
            panelRichTextBoxGulp.Name = "panelRichTextBoxGulp";
            panelRichTextBoxGulp.TabIndex = 0;
            // 
            // richTextBoxGulp
            // 
            richTextBoxGulp.BorderStyle = System.Windows.Forms.BorderStyle.None;
            richTextBoxGulp.Dock = System.Windows.Forms.DockStyle.Fill;
            richTextBoxGulp.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            richTextBoxGulp.Name = "richTextBoxGulp";
            richTextBoxGulp.TabIndex = 0;
            richTextBoxGulp.Text = "";
            richTextBoxGulp.WordWrap = false;
            // 
            // tableLayoutPanelSettingsGulp
            // 
            tableLayoutPanelSettingsGulp.ColumnCount = 1;
            tableLayoutPanelSettingsGulp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelSettingsGulp.Controls.Add(groupBoxTemplateGulp, 0, 0);
            tableLayoutPanelSettingsGulp.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelSettingsGulp.Name = "tableLayoutPanelSettingsGulp";
            tableLayoutPanelSettingsGulp.Padding = new System.Windows.Forms.Padding(9, 6, 6, 6);
            tableLayoutPanelSettingsGulp.RowCount = 2;
            tableLayoutPanelSettingsGulp.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelSettingsGulp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelSettingsGulp.TabIndex = 1;
            // 
            // groupBoxTemplateGulp
            // 
            groupBoxTemplateGulp.AutoSize = true;
            groupBoxTemplateGulp.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            groupBoxTemplateGulp.Controls.Add(tableLayoutPanelTemplateGulp);
            groupBoxTemplateGulp.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBoxTemplateGulp.Name = "groupBoxTemplateGulp";
            groupBoxTemplateGulp.TabIndex = 0;
            groupBoxTemplateGulp.TabStop = false;
            groupBoxTemplateGulp.Text = "Template currently used:";
            // 
            // tableLayoutPanelTemplateGulp
            // 
            tableLayoutPanelTemplateGulp.AutoSize = true;
            tableLayoutPanelTemplateGulp.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            tableLayoutPanelTemplateGulp.ColumnCount = 1;
            tableLayoutPanelTemplateGulp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelTemplateGulp.Controls.Add(textBoxTemplateGulp, 0, 0);
            tableLayoutPanelTemplateGulp.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelTemplateGulp.Name = "tableLayoutPanelTemplateGulp";
            tableLayoutPanelTemplateGulp.RowCount = 1;
            tableLayoutPanelTemplateGulp.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelTemplateGulp.TabIndex = 0;
            // 
            // textBoxTemplateGulp
            // 
            textBoxTemplateGulp.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxTemplateGulp.Name = "textBoxTemplateGulp";
            textBoxTemplateGulp.ReadOnly = true;
            textBoxTemplateGulp.Size = new System.Drawing.Size(150, 20);
            textBoxTemplateGulp.TabIndex = 0;
            textBoxTemplateGulp.TabStop = false;
            // 
            // okCancelControl1
            // 
            okCancelControl1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            okCancelControl1.AutoSize = true;
            okCancelControl1.Name = "okCancelControl1";
            okCancelControl1.TabIndex = 1;
            okCancelControl1.OkClick += OkCancelControl1_OkClick;
            // 
            // LocalCompSettingsForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(788, 502);
            Controls.Add(tableLayoutPanelMain);
            Controls.Add(templateEditorBar1);
            KeyPreview = true;
            Name = "LocalCompSettingsForm";
            ShowIcon = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Local Computer Settings";
            KeyDown += Form_KeyDown;
            tableLayoutPanelMain.ResumeLayout(false);
            tableLayoutPanelMain.PerformLayout();
            tabControlPrograms.ResumeLayout(false);
            tabPageQe.ResumeLayout(false);
            splitContainerQe.Panel1.ResumeLayout(false);
            splitContainerQe.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(splitContainerQe)).EndInit();
            splitContainerQe.ResumeLayout(false);
            panelRichTextBoxQe.ResumeLayout(false);
            tableLayoutPanelSettingsQe.ResumeLayout(false);
            tableLayoutPanelSettingsQe.PerformLayout();
            groupBoxTemplateQe.ResumeLayout(false);
            groupBoxTemplateQe.PerformLayout();
            tableLayoutPanelTemplateQe.ResumeLayout(false);
            tableLayoutPanelTemplateQe.PerformLayout();
            tabPageCastep.ResumeLayout(false);
            splitContainerCastep.Panel1.ResumeLayout(false);
            splitContainerCastep.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(splitContainerCastep)).EndInit();
            splitContainerCastep.ResumeLayout(false);
            panelRichTextBoxCastep.ResumeLayout(false);
            tableLayoutPanelSettingsCastep.ResumeLayout(false);
            tableLayoutPanelSettingsCastep.PerformLayout();
            groupBoxTemplateCastep.ResumeLayout(false);
            groupBoxTemplateCastep.PerformLayout();
            tableLayoutPanelTemplateCastep.ResumeLayout(false);
            tableLayoutPanelTemplateCastep.PerformLayout();
            tabPageGulp.ResumeLayout(false);
            splitContainerGulp.Panel1.ResumeLayout(false);
            splitContainerGulp.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(splitContainerGulp)).EndInit();
            splitContainerGulp.ResumeLayout(false);
            panelRichTextBoxGulp.ResumeLayout(false);
            tableLayoutPanelSettingsGulp.ResumeLayout(false);
            tableLayoutPanelSettingsGulp.PerformLayout();
            groupBoxTemplateGulp.ResumeLayout(false);
            groupBoxTemplateGulp.PerformLayout();
            tableLayoutPanelTemplateGulp.ResumeLayout(false);
            tableLayoutPanelTemplateGulp.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
        /// <summary>
        /// Designer-created controls. The Qe, Castep and Gulp groups mirror one another and differ
        /// only in the tab they belong to.
        /// </summary>
        private TemplateEditorBar templateEditorBar1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        private System.Windows.Forms.TabControl tabControlPrograms;
        private System.Windows.Forms.TabPage tabPageQe;
        private System.Windows.Forms.SplitContainer splitContainerQe;
        private System.Windows.Forms.Panel panelRichTextBoxQe;
        private System.Windows.Forms.RichTextBox richTextBoxQe;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSettingsQe;
        private System.Windows.Forms.GroupBox groupBoxTemplateQe;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTemplateQe;
        private System.Windows.Forms.TextBox textBoxTemplateQe;
        private System.Windows.Forms.TabPage tabPageCastep;
        private System.Windows.Forms.SplitContainer splitContainerCastep;
        private System.Windows.Forms.Panel panelRichTextBoxCastep;
        private System.Windows.Forms.RichTextBox richTextBoxCastep;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSettingsCastep;
        private System.Windows.Forms.GroupBox groupBoxTemplateCastep;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTemplateCastep;
        private System.Windows.Forms.TextBox textBoxTemplateCastep;
        private System.Windows.Forms.TabPage tabPageGulp;
        private System.Windows.Forms.SplitContainer splitContainerGulp;
        private System.Windows.Forms.Panel panelRichTextBoxGulp;
        private System.Windows.Forms.RichTextBox richTextBoxGulp;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSettingsGulp;
        private System.Windows.Forms.GroupBox groupBoxTemplateGulp;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTemplateGulp;
        private System.Windows.Forms.TextBox textBoxTemplateGulp;
        private OkCancelControl okCancelControl1;
    }


}
