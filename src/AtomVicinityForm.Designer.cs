using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace checkCIF_DFT
{
    partial class AtomVicinityForm
    {
        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel tableLayoutPanelMain;
        private PictureBox pictureBoxVicinity;
        private Label labelNote;
        private TableLayoutPanel tableLayoutPanelFields;
        private Label labelCentralAtom;
        private TextBox textBoxCentralAtomLabel;
        private Label labelRadius;
        private NumericUpDown numericUpDownRadius;
        private Label labelUnit;
        private FlowLayoutPanel flowLayoutPanelButtons;
        private Button buttonOk;
        private Button buttonApply;
        private readonly Image vicinityImage = Properties.Resources.Atoms_vicinity_314x181;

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
            this.tableLayoutPanelMain = new TableLayoutPanel();
            this.pictureBoxVicinity = new PictureBox();
            this.labelNote = new Label();
            this.tableLayoutPanelFields = new TableLayoutPanel();
            this.labelCentralAtom = new Label();
            this.textBoxCentralAtomLabel = new TextBox();
            this.labelRadius = new Label();
            this.numericUpDownRadius = new NumericUpDown();
            this.labelUnit = new Label();
            this.flowLayoutPanelButtons = new FlowLayoutPanel();
            this.buttonOk = new Button();
            this.buttonApply = new Button();

            this.tableLayoutPanelMain.SuspendLayout();
            ((ISupportInitialize)(this.pictureBoxVicinity)).BeginInit();
            this.tableLayoutPanelFields.SuspendLayout();
            ((ISupportInitialize)(this.numericUpDownRadius)).BeginInit();
            this.flowLayoutPanelButtons.SuspendLayout();
            this.SuspendLayout();

            // tableLayoutPanelMain
            this.tableLayoutPanelMain.AutoSize = true;
            this.tableLayoutPanelMain.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelMain.ColumnCount = 1;
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Controls.Add(this.pictureBoxVicinity, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.labelNote, 0, 1);
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelFields, 0, 2);
            this.tableLayoutPanelMain.Controls.Add(this.flowLayoutPanelButtons, 0, 3);
            this.tableLayoutPanelMain.Dock = DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new Point(9, 9);
            this.tableLayoutPanelMain.MinimumSize = new Size(240, 0);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 4;
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelMain.Size = new Size(260, 280);
            this.tableLayoutPanelMain.TabIndex = 0;

            // pictureBoxVicinity
            this.pictureBoxVicinity.Anchor = AnchorStyles.None;
            this.pictureBoxVicinity.BackColor = Color.White;
            this.pictureBoxVicinity.BorderStyle = BorderStyle.FixedSingle;
            this.pictureBoxVicinity.Location = new Point(24, 3);
            this.pictureBoxVicinity.Name = "pictureBoxVicinity";
            this.pictureBoxVicinity.Size = new Size(211, 123);
            this.pictureBoxVicinity.TabIndex = 0;
            this.pictureBoxVicinity.TabStop = false;
            this.pictureBoxVicinity.Paint += (sender, e) => this.PictureBoxVicinity_Paint(sender, e);

            // labelNote
            this.labelNote.AutoSize = true;
            this.labelNote.Dock = DockStyle.Fill;
            this.labelNote.Location = new Point(3, 135);
            this.labelNote.Margin = new Padding(3, 6, 3, 0);
            this.labelNote.MaximumSize = new Size(240, 0);
            this.labelNote.Name = "labelNote";
            this.labelNote.Size = new Size(240, 26);
            this.labelNote.TabIndex = 1;
            this.labelNote.Text = "Note: Use this tool to only visualize atoms in a selected radius around a chosen atom. ";

            // tableLayoutPanelFields
            this.tableLayoutPanelFields.AutoSize = true;
            this.tableLayoutPanelFields.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelFields.ColumnCount = 3;
            this.tableLayoutPanelFields.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelFields.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelFields.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanelFields.Controls.Add(this.labelCentralAtom, 0, 0);
            this.tableLayoutPanelFields.Controls.Add(this.textBoxCentralAtomLabel, 1, 0);
            this.tableLayoutPanelFields.Controls.Add(this.labelRadius, 0, 1);
            this.tableLayoutPanelFields.Controls.Add(this.numericUpDownRadius, 1, 1);
            this.tableLayoutPanelFields.Controls.Add(this.labelUnit, 2, 1);
            this.tableLayoutPanelFields.Dock = DockStyle.Top;
            this.tableLayoutPanelFields.Location = new Point(3, 170);
            this.tableLayoutPanelFields.Margin = new Padding(3, 9, 3, 0);
            this.tableLayoutPanelFields.Name = "tableLayoutPanelFields";
            this.tableLayoutPanelFields.RowCount = 2;
            this.tableLayoutPanelFields.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelFields.RowStyles.Add(new RowStyle());
            this.tableLayoutPanelFields.Size = new Size(254, 52);
            this.tableLayoutPanelFields.TabIndex = 2;

            // labelCentralAtom
            this.labelCentralAtom.Anchor = AnchorStyles.Left;
            this.labelCentralAtom.AutoSize = true;
            this.labelCentralAtom.Location = new Point(3, 6);
            this.labelCentralAtom.Name = "labelCentralAtom";
            this.labelCentralAtom.Size = new Size(95, 13);
            this.labelCentralAtom.TabIndex = 0;
            this.labelCentralAtom.Text = "Central atom label:";

            // textBoxCentralAtomLabel
            this.textBoxCentralAtomLabel.Anchor = AnchorStyles.Left;
            this.textBoxCentralAtomLabel.BorderStyle = BorderStyle.FixedSingle;
            this.textBoxCentralAtomLabel.Location = new Point(104, 3);
            this.textBoxCentralAtomLabel.Name = "textBoxCentralAtomLabel";
            this.textBoxCentralAtomLabel.Size = new Size(80, 20);
            this.textBoxCentralAtomLabel.TabIndex = 0;

            // labelRadius
            this.labelRadius.Anchor = AnchorStyles.Left;
            this.labelRadius.AutoSize = true;
            this.labelRadius.Location = new Point(3, 32);
            this.labelRadius.Name = "labelRadius";
            this.labelRadius.Size = new Size(43, 13);
            this.labelRadius.TabIndex = 2;
            this.labelRadius.Text = "Radius:";

            // numericUpDownRadius
            this.numericUpDownRadius.Anchor = AnchorStyles.Left;
            this.numericUpDownRadius.DecimalPlaces = 3;
            this.numericUpDownRadius.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numericUpDownRadius.Location = new Point(104, 29);
            this.numericUpDownRadius.Maximum = new decimal(new int[] { 5, 0, 0, 0 });
            this.numericUpDownRadius.Name = "numericUpDownRadius";
            this.numericUpDownRadius.Size = new Size(80, 20);
            this.numericUpDownRadius.TabIndex = 1;

            // labelUnit
            this.labelUnit.Anchor = AnchorStyles.Left;
            this.labelUnit.AutoSize = true;
            this.labelUnit.Location = new Point(190, 32);
            this.labelUnit.Name = "labelUnit";
            this.labelUnit.Size = new Size(14, 13);
            this.labelUnit.TabIndex = 3;
            this.labelUnit.Text = "Å";

            // flowLayoutPanelButtons
            this.flowLayoutPanelButtons.Anchor = AnchorStyles.Right;
            this.flowLayoutPanelButtons.AutoSize = true;
            this.flowLayoutPanelButtons.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanelButtons.Controls.Add(this.buttonOk);
            this.flowLayoutPanelButtons.Controls.Add(this.buttonApply);
            this.flowLayoutPanelButtons.Location = new Point(92, 231);
            this.flowLayoutPanelButtons.Margin = new Padding(3, 9, 0, 3);
            this.flowLayoutPanelButtons.Name = "flowLayoutPanelButtons";
            this.flowLayoutPanelButtons.Size = new Size(168, 29);
            this.flowLayoutPanelButtons.TabIndex = 3;

            // buttonOk
            this.buttonOk.AutoSize = true;
            this.buttonOk.DialogResult = DialogResult.OK;
            this.buttonOk.Location = new Point(3, 3);
            this.buttonOk.MinimumSize = new Size(75, 23);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(75, 23);
            this.buttonOk.TabIndex = 0;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(this.ButtonOk_Click);

            // buttonApply
            this.buttonApply.AutoSize = true;
            this.buttonApply.Location = new Point(87, 3);
            this.buttonApply.MinimumSize = new Size(75, 23);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new Size(75, 23);
            this.buttonApply.TabIndex = 1;
            this.buttonApply.Text = "Apply";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new EventHandler(this.ButtonApply_Click);

            // AtomVicinityForm
            this.AcceptButton = this.buttonApply;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.ClientSize = new Size(278, 298);
            this.Controls.Add(this.tableLayoutPanelMain);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AtomVicinityForm";
            this.Padding = new Padding(9);
            this.ShowInTaskbar = false;
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Show Atoms In Vicinity";

            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tableLayoutPanelMain.PerformLayout();
            ((ISupportInitialize)(this.pictureBoxVicinity)).EndInit();
            this.tableLayoutPanelFields.ResumeLayout(false);
            this.tableLayoutPanelFields.PerformLayout();
            ((ISupportInitialize)(this.numericUpDownRadius)).EndInit();
            this.flowLayoutPanelButtons.ResumeLayout(false);
            this.flowLayoutPanelButtons.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region Events

        public event EventHandler ApplyChanges;

        private void OnApplyChanges(EventArgs e)
        {
            this.ApplyChanges?.Invoke(this, e);
        }

        #endregion
    }
}
