/*
 * A dialog for GULP settings that lets the user edit a template file in a rich text box and pick
 * thread and process counts. The constructor that takes a config builds the controls, fills them
 * from that config, and binds the editor, the path box and the stored path through a
 * TemplateDocument. On OK the template is saved if modified, and the chosen values are written
 * back into the same config object the caller passed in. Ctrl+S saves through the editor bar.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using checkCIF_DFT.Forms.Setup.UserControls;

namespace checkCIF_DFT
{
    public class GulpSettingsForm : Form
    {
        /// <summary>
        /// Shared with the caller. SetValues writes into it directly. It is set only by the
        /// constructor that takes a config.
        /// </summary>
        private readonly GulpConfig config;

        private TemplateDocument template;

        /// <summary>
        /// Becomes true after the first activation, so focus is cleared only that one time.
        /// </summary>
        private bool formFirstActived;

        private IContainer components;
        private TemplateEditorBar templateEditorBar1;
        private SplitContainer splitContainer1;
        private Panel panelRichTextBox;
        private RichTextBox richTextBoxEdit;
        private TableLayoutPanel tableLayoutPanelSettings;
        private ParallelismControl parallelismControl1;
        private GroupBox groupBoxTemplate;
        private TableLayoutPanel tableLayoutPanelTemplate;
        private TextBox textBoxTemplate;
        private OkCancelControl okCancelControl1;

        public GulpSettingsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chaining to this() runs InitializeComponent first, so the controls exist before they are
        /// referenced below.
        /// </summary>
        public GulpSettingsForm(GulpConfig config) : this()
        {
            this.config = config;

            AcceptButton = okCancelControl1.OkButton;
            CancelButton = okCancelControl1.CancelButton;

            SetInitialControlValues();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            SettingsPanelSizeHelper.FitPanel2(splitContainer1, tableLayoutPanelSettings);
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);

            if (!formFirstActived)
            {
                // With no focused control, the form opens without selecting anything. Later
                // activations keep the user's focus.
                ActiveControl = null;
                formFirstActived = true;
            }
        }

        private void SetInitialControlValues()
        {
            SetInitialTemplate();
            SetInitialParallelism();
        }

        private void SetInitialTemplate()
        {
            template = new TemplateDocument(
                richTextBoxEdit,
                textBoxTemplate,
                config.PathInputTemplate,
                @"Configuration/Calculators_calculation_setup/GULP");

            templateEditorBar1.Document = template;
        }

        private void SetInitialParallelism()
        {
            int processorCount = Environment.ProcessorCount;
            // Each count is capped at the processor count. For example, 16 threads configured on 8
            // processors starts at 8.
            int initialNumThreads = Math.Min(config.OmpNumThreads, processorCount);
            int initialNumProcesses = Math.Min(config.MpiNumProcesses, processorCount);

            parallelismControl1.SetValues(initialNumThreads, initialNumProcesses, processorCount);
        }

        private void GulpSettingsForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so the form sees Ctrl+S before the focused control.
            // SuppressKeyPress stops the key from reaching the editor.
            if (e.Control && e.KeyCode == Keys.S)
            {
                templateEditorBar1.Save();
                e.SuppressKeyPress = true;
            }
        }

        private void OkCancelControl1_OkClick(object sender, EventArgs e)
        {
            // Saving runs before SetValues, so StoredPath is read after any save.
            template.SaveIfModified();
            SetValues();
        }

        private void SetValues()
        {
            parallelismControl1.GetValues(
                out int numThreads,
                out int numProcesses);

            config.PathInputTemplate = template.StoredPath;
            config.OmpNumThreads = numThreads;
            config.MpiNumProcesses = numProcesses;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            templateEditorBar1 = new TemplateEditorBar();
            splitContainer1 = new SplitContainer();
            panelRichTextBox = new Panel();
            richTextBoxEdit = new RichTextBox();
            tableLayoutPanelSettings = new TableLayoutPanel();
            parallelismControl1 = new ParallelismControl();
            groupBoxTemplate = new GroupBox();
            tableLayoutPanelTemplate = new TableLayoutPanel();
            textBoxTemplate = new TextBox();
            okCancelControl1 = new OkCancelControl();
            ((ISupportInitialize)splitContainer1).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            panelRichTextBox.SuspendLayout();
            tableLayoutPanelSettings.SuspendLayout();
            groupBoxTemplate.SuspendLayout();
            tableLayoutPanelTemplate.SuspendLayout();
            SuspendLayout();
            // 
            // templateEditorBar1
            // 
            templateEditorBar1.Dock = DockStyle.Top;
            templateEditorBar1.Location = new Point(0, 0);
            templateEditorBar1.Name = "templateEditorBar1";
            templateEditorBar1.Size = new Size(671, 49);
            templateEditorBar1.TabIndex = 0;
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.FixedPanel = FixedPanel.Panel2;
            splitContainer1.IsSplitterFixed = true;
            splitContainer1.Location = new Point(0, 49);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Panel1.Controls.Add(panelRichTextBox);
            splitContainer1.Panel2.Controls.Add(tableLayoutPanelSettings);
            splitContainer1.Size = new Size(671, 477);
            splitContainer1.SplitterDistance = 468;
            splitContainer1.TabIndex = 1;
            // 
            // panelRichTextBox
            // 
            panelRichTextBox.BorderStyle = BorderStyle.FixedSingle;
            panelRichTextBox.Controls.Add(richTextBoxEdit);
            panelRichTextBox.Dock = DockStyle.Fill;
            panelRichTextBox.Location = new Point(0, 0);
            panelRichTextBox.Name = "panelRichTextBox";
            panelRichTextBox.Size = new Size(468, 477);
            panelRichTextBox.TabIndex = 0;
            // 
            // richTextBoxEdit
            // 
            richTextBoxEdit.BorderStyle = BorderStyle.None;
            richTextBoxEdit.Dock = DockStyle.Fill;
            richTextBoxEdit.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            richTextBoxEdit.Location = new Point(0, 0);
            richTextBoxEdit.Name = "richTextBoxEdit";
            richTextBoxEdit.Size = new Size(466, 475);
            richTextBoxEdit.TabIndex = 0;
            richTextBoxEdit.Text = "";
            richTextBoxEdit.WordWrap = false;
            // 
            // tableLayoutPanelSettings
            // 
            tableLayoutPanelSettings.ColumnCount = 1;
            tableLayoutPanelSettings.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelSettings.Controls.Add(parallelismControl1, 0, 0);
            tableLayoutPanelSettings.Controls.Add(groupBoxTemplate, 0, 1);
            tableLayoutPanelSettings.Controls.Add(okCancelControl1, 0, 4);
            tableLayoutPanelSettings.Dock = DockStyle.Fill;
            tableLayoutPanelSettings.Location = new Point(0, 0);
            tableLayoutPanelSettings.Name = "tableLayoutPanelSettings";
            tableLayoutPanelSettings.Padding = new Padding(9, 6, 6, 6);
            tableLayoutPanelSettings.RowCount = 5;
            tableLayoutPanelSettings.RowStyles.Add(new RowStyle());
            tableLayoutPanelSettings.RowStyles.Add(new RowStyle());
            tableLayoutPanelSettings.RowStyles.Add(new RowStyle());
            tableLayoutPanelSettings.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelSettings.RowStyles.Add(new RowStyle());
            tableLayoutPanelSettings.Size = new Size(199, 477);
            tableLayoutPanelSettings.TabIndex = 0;
            // 
            // parallelismControl1
            // 
            parallelismControl1.AutoSize = true;
            parallelismControl1.Dock = DockStyle.Fill;
            parallelismControl1.Name = "parallelismControl1";
            parallelismControl1.TabIndex = 0;
            // 
            // groupBoxTemplate
            // 
            groupBoxTemplate.AutoSize = true;
            groupBoxTemplate.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            groupBoxTemplate.Controls.Add(tableLayoutPanelTemplate);
            groupBoxTemplate.Dock = DockStyle.Fill;
            groupBoxTemplate.Name = "groupBoxTemplate";
            groupBoxTemplate.TabIndex = 1;
            groupBoxTemplate.TabStop = false;
            groupBoxTemplate.Text = "Template currently used:";
            // 
            // tableLayoutPanelTemplate
            // 
            tableLayoutPanelTemplate.AutoSize = true;
            tableLayoutPanelTemplate.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelTemplate.ColumnCount = 1;
            tableLayoutPanelTemplate.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelTemplate.Controls.Add(textBoxTemplate, 0, 0);
            tableLayoutPanelTemplate.Dock = DockStyle.Fill;
            tableLayoutPanelTemplate.Name = "tableLayoutPanelTemplate";
            tableLayoutPanelTemplate.RowCount = 1;
            tableLayoutPanelTemplate.RowStyles.Add(new RowStyle());
            tableLayoutPanelTemplate.TabIndex = 0;
            // 
            // textBoxTemplate
            // 
            textBoxTemplate.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxTemplate.Name = "textBoxTemplate";
            textBoxTemplate.ReadOnly = true;
            textBoxTemplate.Size = new Size(135, 20);
            textBoxTemplate.TabIndex = 0;
            textBoxTemplate.TabStop = false;
            // 
            // okCancelControl1
            // 
            okCancelControl1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            okCancelControl1.AutoSize = true;
            okCancelControl1.Name = "okCancelControl1";
            okCancelControl1.TabIndex = 3;
            okCancelControl1.OkClick += new EventHandler(OkCancelControl1_OkClick);
            // 
            // GulpSettingsForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(671, 526);
            Controls.Add(splitContainer1);
            Controls.Add(templateEditorBar1);
            KeyPreview = true;
            Name = "GulpSettingsForm";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Setup GULP";
            KeyDown += new KeyEventHandler(GulpSettingsForm_KeyDown);
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            panelRichTextBox.ResumeLayout(false);
            tableLayoutPanelSettings.ResumeLayout(false);
            tableLayoutPanelSettings.PerformLayout();
            groupBoxTemplate.ResumeLayout(false);
            groupBoxTemplate.PerformLayout();
            tableLayoutPanelTemplate.ResumeLayout(false);
            tableLayoutPanelTemplate.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
