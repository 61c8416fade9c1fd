/*
 * Collects an output directory, a pseudopotential directory and a copy flag for generating QE
 * input. The controls are filled from QeExportParams. The edited values are written back into that
 * same object only when OK is clicked, so Cancel or closing the form leaves it unchanged. The copy
 * flag is also kept in a static field, so the next form opened in the same process starts with the
 * last confirmed choice.
 */
using Microsoft.WindowsAPICodePack.Dialogs;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace checkCIF_DFT
{
    class QeExportForm : Form
    {
        /// <summary>
        /// Shared by every instance; it is written only by SaveValues and read when the next form
        /// builds its params.
        /// </summary>
        static bool LastCopyPseudo = false;

        /// <summary>
        /// Field initializers run before the constructor body, so SetControls already sees these
        /// defaults.
        /// </summary>
        public QeExportParams QeExportParams { get; } = new QeExportParams(@"./out", @"./pseudo", LastCopyPseudo);

        public QeExportForm()
        {
            InitializeComponent();
            SetControls();
            buttonOK.Select();
        }

        void SetControls()
        {
            checkBoxCopyPseudo.Checked = QeExportParams.CopyPseudo;
            textBoxOut.Text = QeExportParams.DirSave;
            textBoxPseudo.Text = QeExportParams.DirPseudo;
        }

        /// <summary>
        /// Returns null when the user cancels, which the browse handlers treat as keeping the
        /// current text.
        /// </summary>
        static string PickFolder(string title)
        {
            using (var dialog = new CommonOpenFileDialog())
            {
                dialog.IsFolderPicker = true;
                dialog.Title = title;
                if (dialog.ShowDialog() == CommonFileDialogResult.Ok)
                    return dialog.FileName;
                else
                    return null;
            }
        }

        private void ButtonBrowseOut_Click(object sender, EventArgs e)
        {
            string directory = PickFolder("Select out directory");
            if (directory == null)
                return;
            textBoxOut.Text = directory;
        }

        private void ButtonBrowsePseudo_Click(object sender, EventArgs e)
        {
            string directory = PickFolder("Select pseudopotential directory");
            if (directory == null)
                return;
            textBoxPseudo.Text = directory;
        }

        /// <summary>
        /// OK also carries DialogResult.OK and is the AcceptButton, so pressing Enter runs this
        /// handler as well.
        /// </summary>
        private void ButtonOK_Click(object sender, EventArgs e)
        {
            SaveValues();
        }

        void SaveValues()
        {
            QeExportParams.DirSave = textBoxOut.Text;
            QeExportParams.DirPseudo = textBoxPseudo.Text;
            // The chained assignment stores the confirmed choice both in the params and in the
            // static field used by later forms.
            QeExportParams.CopyPseudo = LastCopyPseudo = checkBoxCopyPseudo.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.labelOut1 = new System.Windows.Forms.Label();
            this.textBoxOut = new System.Windows.Forms.TextBox();
            this.tableLayoutPanelOut = new System.Windows.Forms.TableLayoutPanel();
            this.labelOut2 = new System.Windows.Forms.Label();
            this.buttonBrowseOut = new System.Windows.Forms.Button();
            this.labelPseudo1 = new System.Windows.Forms.Label();
            this.textBoxPseudo = new System.Windows.Forms.TextBox();
            this.tableLayoutPanelPseudo = new System.Windows.Forms.TableLayoutPanel();
            this.labelPseudo2 = new System.Windows.Forms.Label();
            this.buttonBrowsePseudo = new System.Windows.Forms.Button();
            this.checkBoxCopyPseudo = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanelButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.tableLayoutPanelMain.SuspendLayout();
            this.tableLayoutPanelOut.SuspendLayout();
            this.tableLayoutPanelPseudo.SuspendLayout();
            this.flowLayoutPanelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.AutoSize = true;
            this.tableLayoutPanelMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelMain.ColumnCount = 1;
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Controls.Add(this.labelOut1, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.textBoxOut, 0, 1);
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelOut, 0, 2);
            this.tableLayoutPanelMain.Controls.Add(this.labelPseudo1, 0, 3);
            this.tableLayoutPanelMain.Controls.Add(this.textBoxPseudo, 0, 4);
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelPseudo, 0, 5);
            this.tableLayoutPanelMain.Controls.Add(this.checkBoxCopyPseudo, 0, 6);
            this.tableLayoutPanelMain.Controls.Add(this.flowLayoutPanelButtons, 0, 7);
            this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new System.Drawing.Point(18, 9);
            this.tableLayoutPanelMain.MinimumSize = new System.Drawing.Size(290, 0);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 8;
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(290, 210);
            this.tableLayoutPanelMain.TabIndex = 0;
            // 
            // labelOut1
            // 
            this.labelOut1.AutoSize = true;
            this.labelOut1.Location = new System.Drawing.Point(3, 0);
            this.labelOut1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.labelOut1.Name = "labelOut1";
            this.labelOut1.Size = new System.Drawing.Size(68, 13);
            this.labelOut1.TabIndex = 0;
            this.labelOut1.Text = "Out directory";
            // 
            // textBoxOut
            // 
            this.textBoxOut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxOut.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxOut.Location = new System.Drawing.Point(5, 16);
            this.textBoxOut.Margin = new System.Windows.Forms.Padding(5, 3, 12, 0);
            this.textBoxOut.Name = "textBoxOut";
            this.textBoxOut.Size = new System.Drawing.Size(273, 20);
            this.textBoxOut.TabIndex = 1;
            // 
            // tableLayoutPanelOut
            // 
            this.tableLayoutPanelOut.AutoSize = true;
            this.tableLayoutPanelOut.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelOut.ColumnCount = 2;
            this.tableLayoutPanelOut.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelOut.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelOut.Controls.Add(this.labelOut2, 0, 0);
            this.tableLayoutPanelOut.Controls.Add(this.buttonBrowseOut, 1, 0);
            this.tableLayoutPanelOut.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelOut.Location = new System.Drawing.Point(0, 36);
            this.tableLayoutPanelOut.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelOut.Name = "tableLayoutPanelOut";
            this.tableLayoutPanelOut.RowCount = 1;
            this.tableLayoutPanelOut.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelOut.Size = new System.Drawing.Size(290, 29);
            this.tableLayoutPanelOut.TabIndex = 2;
            // 
            // labelOut2
            // 
            this.labelOut2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.labelOut2.AutoSize = true;
            this.labelOut2.Location = new System.Drawing.Point(3, 3);
            this.labelOut2.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.labelOut2.Name = "labelOut2";
            this.labelOut2.Size = new System.Drawing.Size(96, 13);
            this.labelOut2.TabIndex = 0;
            this.labelOut2.Text = "(default set to \\out)";
            // 
            // buttonBrowseOut
            // 
            this.buttonBrowseOut.AutoSize = true;
            this.buttonBrowseOut.Location = new System.Drawing.Point(212, 12);
            this.buttonBrowseOut.Margin = new System.Windows.Forms.Padding(3, 12, 3, 3);
            this.buttonBrowseOut.MinimumSize = new System.Drawing.Size(75, 23);
            this.buttonBrowseOut.Name = "buttonBrowseOut";
            this.buttonBrowseOut.Size = new System.Drawing.Size(75, 23);
            this.buttonBrowseOut.TabIndex = 1;
            this.buttonBrowseOut.Text = "Browse...";
            this.buttonBrowseOut.UseVisualStyleBackColor = true;
            this.buttonBrowseOut.Click += new System.EventHandler(this.ButtonBrowseOut_Click);
            // 
            // labelPseudo1
            // 
            this.labelPseudo1.AutoSize = true;
            this.labelPseudo1.Location = new System.Drawing.Point(3, 71);
            this.labelPseudo1.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.labelPseudo1.Name = "labelPseudo1";
            this.labelPseudo1.Size = new System.Drawing.Size(125, 13);
            this.labelPseudo1.TabIndex = 3;
            this.labelPseudo1.Text = "Pseudopotential directory";
            // 
            // textBoxPseudo
            // 
            this.textBoxPseudo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPseudo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxPseudo.Location = new System.Drawing.Point(5, 87);
            this.textBoxPseudo.Margin = new System.Windows.Forms.Padding(5, 3, 12, 0);
            this.textBoxPseudo.Name = "textBoxPseudo";
            this.textBoxPseudo.Size = new System.Drawing.Size(273, 20);
            this.textBoxPseudo.TabIndex = 4;
            // 
            // tableLayoutPanelPseudo
            // 
            this.tableLayoutPanelPseudo.AutoSize = true;
            this.tableLayoutPanelPseudo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelPseudo.ColumnCount = 2;
            this.tableLayoutPanelPseudo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelPseudo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelPseudo.Controls.Add(this.labelPseudo2, 0, 0);
            this.tableLayoutPanelPseudo.Controls.Add(this.buttonBrowsePseudo, 1, 0);
            this.tableLayoutPanelPseudo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelPseudo.Location = new System.Drawing.Point(0, 107);
            this.tableLayoutPanelPseudo.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelPseudo.Name = "tableLayoutPanelPseudo";
            this.tableLayoutPanelPseudo.RowCount = 1;
            this.tableLayoutPanelPseudo.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelPseudo.Size = new System.Drawing.Size(290, 29);
            this.tableLayoutPanelPseudo.TabIndex = 5;
            // 
            // labelPseudo2
            // 
            this.labelPseudo2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.labelPseudo2.AutoSize = true;
            this.labelPseudo2.Location = new System.Drawing.Point(3, 3);
            this.labelPseudo2.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.labelPseudo2.Name = "labelPseudo2";
            this.labelPseudo2.Size = new System.Drawing.Size(113, 13);
            this.labelPseudo2.TabIndex = 0;
            this.labelPseudo2.Text = "(default set to \\pseudo)";
            // 
            // buttonBrowsePseudo
            // 
            this.buttonBrowsePseudo.AutoSize = true;
            this.buttonBrowsePseudo.Location = new System.Drawing.Point(212, 12);
            this.buttonBrowsePseudo.Margin = new System.Windows.Forms.Padding(3, 12, 3, 3);
            this.buttonBrowsePseudo.MinimumSize = new System.Drawing.Size(75, 23);
            this.buttonBrowsePseudo.Name = "buttonBrowsePseudo";
            this.buttonBrowsePseudo.Size = new System.Drawing.Size(75, 23);
            this.buttonBrowsePseudo.TabIndex = 1;
            this.buttonBrowsePseudo.Text = "Browse...";
            this.buttonBrowsePseudo.UseVisualStyleBackColor = true;
            this.buttonBrowsePseudo.Click += new System.EventHandler(this.ButtonBrowsePseudo_Click);
            // 
            // checkBoxCopyPseudo
            // 
            this.checkBoxCopyPseudo.AutoSize = true;
            this.checkBoxCopyPseudo.Location = new System.Drawing.Point(5, 139);
            this.checkBoxCopyPseudo.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
            this.checkBoxCopyPseudo.Name = "checkBoxCopyPseudo";
            this.checkBoxCopyPseudo.Size = new System.Drawing.Size(135, 17);
            this.checkBoxCopyPseudo.TabIndex = 6;
            this.checkBoxCopyPseudo.Text = "Copy pseudopotentials";
            this.checkBoxCopyPseudo.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanelButtons
            // 
            this.flowLayoutPanelButtons.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.flowLayoutPanelButtons.AutoSize = true;
            this.flowLayoutPanelButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanelButtons.Controls.Add(this.buttonOK);
            this.flowLayoutPanelButtons.Controls.Add(this.buttonCancel);
            this.flowLayoutPanelButtons.Location = new System.Drawing.Point(64, 171);
            this.flowLayoutPanelButtons.Margin = new System.Windows.Forms.Padding(3, 12, 3, 3);
            this.flowLayoutPanelButtons.Name = "flowLayoutPanelButtons";
            this.flowLayoutPanelButtons.Size = new System.Drawing.Size(162, 29);
            this.flowLayoutPanelButtons.TabIndex = 7;
            // 
            // buttonOK
            // 
            this.buttonOK.AutoSize = true;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(3, 3);
            this.buttonOK.MinimumSize = new System.Drawing.Size(75, 23);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.AutoSize = true;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(84, 3);
            this.buttonCancel.MinimumSize = new System.Drawing.Size(75, 23);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // QeExportForm
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(320, 228);
            this.Controls.Add(this.tableLayoutPanelMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "QeExportForm";
            this.Padding = new System.Windows.Forms.Padding(18, 9, 12, 9);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Generate QE input";
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tableLayoutPanelMain.PerformLayout();
            this.tableLayoutPanelOut.ResumeLayout(false);
            this.tableLayoutPanelOut.PerformLayout();
            this.tableLayoutPanelPseudo.ResumeLayout(false);
            this.tableLayoutPanelPseudo.PerformLayout();
            this.flowLayoutPanelButtons.ResumeLayout(false);
            this.flowLayoutPanelButtons.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        IContainer components;
        TableLayoutPanel tableLayoutPanelMain;
        Label labelOut1;
        TableLayoutPanel tableLayoutPanelOut;
        TextBox textBoxOut;
        Button buttonBrowseOut;
        Label labelOut2;
        Label labelPseudo1;
        TableLayoutPanel tableLayoutPanelPseudo;
        TextBox textBoxPseudo;
        Button buttonBrowsePseudo;
        Label labelPseudo2;
        CheckBox checkBoxCopyPseudo;
        FlowLayoutPanel flowLayoutPanelButtons;
        Button buttonOK;
        Button buttonCancel;
    }
}
