/*
 * A user control that pairs a rich-text editor for a run-script template with a side panel showing
 * the template path and the setup-file check box and name. LoadTemplate binds a TemplateDocument
 * to the editor and the path box, and changes to the check box or the name are passed on as events
 * so a host can react to either.
 */
using System;
using System.Windows.Forms;

namespace checkCIF_DFT
{
    /// <summary>
    /// One program's page of the supercomputer setup: the run-script template in an editor, its
    /// file name, and the setup-file options.
    /// </summary>
    class ScProgramSetupControl : UserControl
    {
        public event EventHandler AddSetupChanged;
        public event EventHandler SetupFileNameChanged;

        /// <summary>
        /// Null until LoadTemplate runs; each call replaces it with a new document bound to the
        /// same editor and path box.
        /// </summary>
        public TemplateDocument Template { get; private set; }

        /// <summary>
        /// Setting this raises AddSetupChanged through the check box only when the value differs,
        /// because CheckBox fires CheckedChanged only on a real change.
        /// </summary>
        public bool AddSetup
        {
            get { return checkBoxAddSetup.Checked; }
            set { checkBoxAddSetup.Checked = value; }
        }

        public string SetupFileName
        {
            get { return textBoxFileName.Text; }
            set { textBoxFileName.Text = value; }
        }

        public ScProgramSetupControl()
        {
            InitializeComponent();
        }

        public void LoadTemplate(string storedPath, string defaultDirectory)
        {
            Template = new TemplateDocument(richTextBoxEdit, textBoxTemplate, storedPath, defaultDirectory);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Load comes when the control is first shown, so a page on a tab not yet selected is
            // fitted once it has its final size.
            SettingsPanelSizeHelper.FitPanel2(splitContainer1, tableLayoutPanelSettings);
        }

        private void CheckBoxAddSetup_CheckedChanged(object sender, EventArgs e)
        {
            AddSetupChanged?.Invoke(this, e);
        }

        private void TextBoxFileName_TextChanged(object sender, EventArgs e)
        {
            SetupFileNameChanged?.Invoke(this, e);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Panel2 is fixed and the splitter locked, so resizing the control grows or shrinks only
        /// the editor side; the settings table's last row, at 100 percent, takes the height left
        /// below the two group boxes.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panelRichTextBox = new System.Windows.Forms.Panel();
            this.richTextBoxEdit = new System.Windows.Forms.RichTextBox();
            this.tableLayoutPanelSettings = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxTemplate = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelTemplate = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxTemplate = new System.Windows.Forms.TextBox();
            this.groupBoxSetupFile = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelSetupFile = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxAddSetup = new System.Windows.Forms.CheckBox();
            this.labelFileName = new System.Windows.Forms.Label();
            this.textBoxFileName = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panelRichTextBox.SuspendLayout();
            this.tableLayoutPanelSettings.SuspendLayout();
            this.groupBoxTemplate.SuspendLayout();
            this.tableLayoutPanelTemplate.SuspendLayout();
            this.groupBoxSetupFile.SuspendLayout();
            this.tableLayoutPanelSetupFile.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.panelRichTextBox);
            this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanelSettings);
            this.splitContainer1.Size = new System.Drawing.Size(600, 400);
            this.splitContainer1.SplitterDistance = 400;
            this.splitContainer1.TabIndex = 0;
            // 
            // panelRichTextBox
            // 
            this.panelRichTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelRichTextBox.Controls.Add(this.richTextBoxEdit);
            this.panelRichTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRichTextBox.Name = "panelRichTextBox";
            this.panelRichTextBox.TabIndex = 0;
            // 
            // richTextBoxEdit
            // 
            this.richTextBoxEdit.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBoxEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBoxEdit.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.richTextBoxEdit.Name = "richTextBoxEdit";
            this.richTextBoxEdit.TabIndex = 0;
            this.richTextBoxEdit.Text = "";
            this.richTextBoxEdit.WordWrap = false;
            // 
            // tableLayoutPanelSettings
            // 
            this.tableLayoutPanelSettings.ColumnCount = 1;
            this.tableLayoutPanelSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelSettings.Controls.Add(this.groupBoxTemplate, 0, 0);
            this.tableLayoutPanelSettings.Controls.Add(this.groupBoxSetupFile, 0, 1);
            this.tableLayoutPanelSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelSettings.Name = "tableLayoutPanelSettings";
            this.tableLayoutPanelSettings.Padding = new System.Windows.Forms.Padding(9, 6, 6, 6);
            this.tableLayoutPanelSettings.RowCount = 3;
            this.tableLayoutPanelSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelSettings.TabIndex = 1;
            // 
            // groupBoxTemplate
            // 
            this.groupBoxTemplate.AutoSize = true;
            this.groupBoxTemplate.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxTemplate.Controls.Add(this.tableLayoutPanelTemplate);
            this.groupBoxTemplate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxTemplate.Name = "groupBoxTemplate";
            this.groupBoxTemplate.TabIndex = 0;
            this.groupBoxTemplate.TabStop = false;
            this.groupBoxTemplate.Text = "Template currently used:";
            // 
            // tableLayoutPanelTemplate
            // 
            this.tableLayoutPanelTemplate.AutoSize = true;
            this.tableLayoutPanelTemplate.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelTemplate.ColumnCount = 1;
            this.tableLayoutPanelTemplate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTemplate.Controls.Add(this.textBoxTemplate, 0, 0);
            this.tableLayoutPanelTemplate.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanelTemplate.Name = "tableLayoutPanelTemplate";
            this.tableLayoutPanelTemplate.RowCount = 1;
            this.tableLayoutPanelTemplate.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelTemplate.TabIndex = 0;
            // 
            // textBoxTemplate
            // 
            this.textBoxTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxTemplate.Name = "textBoxTemplate";
            this.textBoxTemplate.ReadOnly = true;
            this.textBoxTemplate.Size = new System.Drawing.Size(150, 20);
            this.textBoxTemplate.TabIndex = 0;
            this.textBoxTemplate.TabStop = false;
            // 
            // groupBoxSetupFile
            // 
            this.groupBoxSetupFile.AutoSize = true;
            this.groupBoxSetupFile.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxSetupFile.Controls.Add(this.tableLayoutPanelSetupFile);
            this.groupBoxSetupFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxSetupFile.Name = "groupBoxSetupFile";
            this.groupBoxSetupFile.TabIndex = 1;
            this.groupBoxSetupFile.TabStop = false;
            this.groupBoxSetupFile.Text = "Setup file";
            // 
            // tableLayoutPanelSetupFile
            // 
            this.tableLayoutPanelSetupFile.AutoSize = true;
            this.tableLayoutPanelSetupFile.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelSetupFile.ColumnCount = 2;
            this.tableLayoutPanelSetupFile.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelSetupFile.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelSetupFile.Controls.Add(this.checkBoxAddSetup, 0, 0);
            this.tableLayoutPanelSetupFile.SetColumnSpan(this.checkBoxAddSetup, 2);
            this.tableLayoutPanelSetupFile.Controls.Add(this.labelFileName, 0, 1);
            this.tableLayoutPanelSetupFile.Controls.Add(this.textBoxFileName, 1, 1);
            this.tableLayoutPanelSetupFile.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanelSetupFile.Name = "tableLayoutPanelSetupFile";
            this.tableLayoutPanelSetupFile.RowCount = 2;
            this.tableLayoutPanelSetupFile.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSetupFile.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSetupFile.TabIndex = 0;
            // 
            // checkBoxAddSetup
            // 
            this.checkBoxAddSetup.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxAddSetup.AutoSize = true;
            this.checkBoxAddSetup.Name = "checkBoxAddSetup";
            this.checkBoxAddSetup.TabIndex = 0;
            this.checkBoxAddSetup.Text = "Add setup to input files";
            this.checkBoxAddSetup.UseVisualStyleBackColor = true;
            this.checkBoxAddSetup.CheckedChanged += new System.EventHandler(this.CheckBoxAddSetup_CheckedChanged);
            // 
            // labelFileName
            // 
            this.labelFileName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelFileName.AutoSize = true;
            this.labelFileName.Name = "labelFileName";
            this.labelFileName.TabIndex = 1;
            this.labelFileName.Text = "File name:";
            // 
            // textBoxFileName
            // 
            this.textBoxFileName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxFileName.Name = "textBoxFileName";
            this.textBoxFileName.Size = new System.Drawing.Size(90, 20);
            this.textBoxFileName.TabIndex = 2;
            this.textBoxFileName.TextChanged += new System.EventHandler(this.TextBoxFileName_TextChanged);
            // 
            // ScProgramSetupControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "ScProgramSetupControl";
            this.Size = new System.Drawing.Size(600, 400);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panelRichTextBox.ResumeLayout(false);
            this.tableLayoutPanelSettings.ResumeLayout(false);
            this.tableLayoutPanelSettings.PerformLayout();
            this.groupBoxTemplate.ResumeLayout(false);
            this.groupBoxTemplate.PerformLayout();
            this.tableLayoutPanelTemplate.ResumeLayout(false);
            this.tableLayoutPanelTemplate.PerformLayout();
            this.groupBoxSetupFile.ResumeLayout(false);
            this.groupBoxSetupFile.PerformLayout();
            this.tableLayoutPanelSetupFile.ResumeLayout(false);
            this.tableLayoutPanelSetupFile.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel panelRichTextBox;
        private System.Windows.Forms.RichTextBox richTextBoxEdit;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSettings;
        private System.Windows.Forms.GroupBox groupBoxTemplate;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTemplate;
        private System.Windows.Forms.TextBox textBoxTemplate;
        private System.Windows.Forms.GroupBox groupBoxSetupFile;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSetupFile;
        private System.Windows.Forms.CheckBox checkBoxAddSetup;
        private System.Windows.Forms.Label labelFileName;
        private System.Windows.Forms.TextBox textBoxFileName;
    }
}
