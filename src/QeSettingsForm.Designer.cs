namespace checkCIF_DFT
{
    partial class QeSettingsForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private TemplateEditorBar templateEditorBar1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel panelRichTextBox;
        private System.Windows.Forms.RichTextBox richTextBoxEdit;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSettings;
        private checkCIF_DFT.Forms.Setup.UserControls.ParallelismControl parallelismControl1;
        private System.Windows.Forms.GroupBox groupBoxTemplate;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTemplate;
        private System.Windows.Forms.TextBox textBoxTemplate;
        private checkCIF_DFT.Forms.Setup.UserControls.DftAdditControl dftAdditControl1;
        private OkCancelControl okCancelControl1;

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージド リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナーサポートに必要なメソッドです。
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        private void InitializeComponent()
        {
            this.templateEditorBar1 = new checkCIF_DFT.TemplateEditorBar();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panelRichTextBox = new System.Windows.Forms.Panel();
            this.richTextBoxEdit = new System.Windows.Forms.RichTextBox();
            this.tableLayoutPanelSettings = new System.Windows.Forms.TableLayoutPanel();
            this.parallelismControl1 = new checkCIF_DFT.Forms.Setup.UserControls.ParallelismControl();
            this.groupBoxTemplate = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelTemplate = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxTemplate = new System.Windows.Forms.TextBox();
            this.dftAdditControl1 = new checkCIF_DFT.Forms.Setup.UserControls.DftAdditControl();
            this.okCancelControl1 = new checkCIF_DFT.OkCancelControl();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panelRichTextBox.SuspendLayout();
            this.tableLayoutPanelSettings.SuspendLayout();
            this.groupBoxTemplate.SuspendLayout();
            this.tableLayoutPanelTemplate.SuspendLayout();
            this.SuspendLayout();
            // 
            // templateEditorBar1
            // 
            this.templateEditorBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.templateEditorBar1.Location = new System.Drawing.Point(0, 0);
            this.templateEditorBar1.Name = "templateEditorBar1";
            this.templateEditorBar1.Size = new System.Drawing.Size(671, 49);
            this.templateEditorBar1.TabIndex = 0;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 49);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.panelRichTextBox);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanelSettings);
            this.splitContainer1.Size = new System.Drawing.Size(671, 477);
            this.splitContainer1.SplitterDistance = 468;
            this.splitContainer1.TabIndex = 1;
            // 
            // panelRichTextBox
            // 
            this.panelRichTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelRichTextBox.Controls.Add(this.richTextBoxEdit);
            this.panelRichTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRichTextBox.Location = new System.Drawing.Point(0, 0);
            this.panelRichTextBox.Name = "panelRichTextBox";
            this.panelRichTextBox.Size = new System.Drawing.Size(468, 477);
            this.panelRichTextBox.TabIndex = 0;
            // 
            // richTextBoxEdit
            // 
            this.richTextBoxEdit.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBoxEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBoxEdit.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.richTextBoxEdit.Location = new System.Drawing.Point(0, 0);
            this.richTextBoxEdit.Name = "richTextBoxEdit";
            this.richTextBoxEdit.Size = new System.Drawing.Size(466, 475);
            this.richTextBoxEdit.TabIndex = 0;
            this.richTextBoxEdit.Text = "";
            this.richTextBoxEdit.WordWrap = false;
            // 
            // tableLayoutPanelSettings
            // 
            this.tableLayoutPanelSettings.ColumnCount = 1;
            this.tableLayoutPanelSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelSettings.Controls.Add(this.parallelismControl1, 0, 0);
            this.tableLayoutPanelSettings.Controls.Add(this.groupBoxTemplate, 0, 1);
            this.tableLayoutPanelSettings.Controls.Add(this.dftAdditControl1, 0, 2);
            this.tableLayoutPanelSettings.Controls.Add(this.okCancelControl1, 0, 4);
            this.tableLayoutPanelSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelSettings.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelSettings.Name = "tableLayoutPanelSettings";
            this.tableLayoutPanelSettings.Padding = new System.Windows.Forms.Padding(9, 6, 6, 6);
            this.tableLayoutPanelSettings.RowCount = 5;
            this.tableLayoutPanelSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSettings.Size = new System.Drawing.Size(199, 477);
            this.tableLayoutPanelSettings.TabIndex = 0;
            // 
            // parallelismControl1
            // 
            this.parallelismControl1.AutoSize = true;
            this.parallelismControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.parallelismControl1.Name = "parallelismControl1";
            this.parallelismControl1.TabIndex = 0;
            // 
            // groupBoxTemplate
            // 
            this.groupBoxTemplate.AutoSize = true;
            this.groupBoxTemplate.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxTemplate.Controls.Add(this.tableLayoutPanelTemplate);
            this.groupBoxTemplate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxTemplate.Name = "groupBoxTemplate";
            this.groupBoxTemplate.TabIndex = 1;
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
            this.tableLayoutPanelTemplate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelTemplate.Name = "tableLayoutPanelTemplate";
            this.tableLayoutPanelTemplate.RowCount = 1;
            this.tableLayoutPanelTemplate.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelTemplate.TabIndex = 0;
            // 
            // textBoxTemplate
            // 
            this.textBoxTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
            this.textBoxTemplate.Name = "textBoxTemplate";
            this.textBoxTemplate.ReadOnly = true;
            this.textBoxTemplate.Size = new System.Drawing.Size(135, 20);
            this.textBoxTemplate.TabIndex = 0;
            this.textBoxTemplate.TabStop = false;
            // 
            // dftAdditControl1
            // 
            this.dftAdditControl1.AutoSize = true;
            this.dftAdditControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dftAdditControl1.Name = "dftAdditControl1";
            this.dftAdditControl1.TabIndex = 2;
            // 
            // okCancelControl1
            // 
            this.okCancelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okCancelControl1.AutoSize = true;
            this.okCancelControl1.Name = "okCancelControl1";
            this.okCancelControl1.TabIndex = 3;
            this.okCancelControl1.OkClick += new System.EventHandler(this.OkCancelControl1_OkClick);
            // 
            // QeSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(671, 526);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.templateEditorBar1);
            this.KeyPreview = true;
            this.Name = "QeSettingsForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Setup Quantum ESPRESSO";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.QeSettingsForm_KeyDown);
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
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
