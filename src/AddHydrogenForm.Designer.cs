using System;
using System.Windows.Forms;

namespace checkCIF_DFT
{
	partial class AddHydrogenForm
	{
		/// <summary>
		///  Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		///  Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		///  Required method for Designer support - do not modify
		///  the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			tableLayoutPanelMain = new TableLayoutPanel();
			pictureBoxScheme = new PictureBox();
			tableLayoutPanelNotes = new TableLayoutPanel();
			labelNoteCaptionUpper = new Label();
			labelNoteUpper = new Label();
			labelNoteCaptionLower = new Label();
			labelNoteLower = new Label();
			tableLayoutPanelAtoms = new TableLayoutPanel();
			labelX1 = new Label();
			labelX1_2 = new Label();
			validatedTextBoxX1 = new ValidatedTextBox();
			labelClickToSelectX1 = new Label();
			labelX2 = new Label();
			labelX2_2 = new Label();
			validatedTextBoxX2 = new ValidatedTextBox();
			labelClickToSelectX2 = new Label();
			radioButtonDistRatio = new RadioButton();
			validatedTextBoxDistRatio = new ValidatedTextBox();
			labelFractDist = new Label();
			radioButtonDistAbs = new RadioButton();
			validatedTextBoxDistAbs = new ValidatedTextBox();
			labelCartDist = new Label();
			flowLayoutPanelButtons = new FlowLayoutPanel();
			buttonClose = new Button();
			buttonApply = new Button();
			tableLayoutPanelMain.SuspendLayout();
			tableLayoutPanelNotes.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)pictureBoxScheme).BeginInit();
			tableLayoutPanelAtoms.SuspendLayout();
			flowLayoutPanelButtons.SuspendLayout();
			SuspendLayout();
			// 
			// tableLayoutPanelMain
			// 
			tableLayoutPanelMain.AutoSize = true;
			tableLayoutPanelMain.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			tableLayoutPanelMain.ColumnCount = 1;
			tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanelMain.Controls.Add(pictureBoxScheme, 0, 0);
			tableLayoutPanelMain.Controls.Add(tableLayoutPanelNotes, 0, 1);
			tableLayoutPanelMain.Controls.Add(tableLayoutPanelAtoms, 0, 2);
			tableLayoutPanelMain.Controls.Add(flowLayoutPanelButtons, 0, 3);
			tableLayoutPanelMain.Dock = DockStyle.Fill;
			tableLayoutPanelMain.Location = new System.Drawing.Point(9, 9);
			tableLayoutPanelMain.Name = "tableLayoutPanelMain";
			tableLayoutPanelMain.RowCount = 4;
			tableLayoutPanelMain.RowStyles.Add(new RowStyle());
			tableLayoutPanelMain.RowStyles.Add(new RowStyle());
			tableLayoutPanelMain.RowStyles.Add(new RowStyle());
			tableLayoutPanelMain.RowStyles.Add(new RowStyle());
			tableLayoutPanelMain.Size = new System.Drawing.Size(420, 280);
			tableLayoutPanelMain.TabIndex = 0;
			// 
			// pictureBoxScheme
			// 
			pictureBoxScheme.Anchor = AnchorStyles.None;
			pictureBoxScheme.BackColor = System.Drawing.Color.White;
			pictureBoxScheme.BorderStyle = BorderStyle.FixedSingle;
			pictureBoxScheme.Name = "pictureBoxScheme";
			pictureBoxScheme.Size = new System.Drawing.Size(144, 33);
			pictureBoxScheme.TabIndex = 0;
			pictureBoxScheme.TabStop = false;
			pictureBoxScheme.Paint += new PaintEventHandler(PictureBoxScheme_Paint);
			// 
			// tableLayoutPanelNotes
			// 
			tableLayoutPanelNotes.Anchor = AnchorStyles.None;
			tableLayoutPanelNotes.AutoSize = true;
			tableLayoutPanelNotes.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			tableLayoutPanelNotes.ColumnCount = 2;
			tableLayoutPanelNotes.ColumnStyles.Add(new ColumnStyle());
			tableLayoutPanelNotes.ColumnStyles.Add(new ColumnStyle());
			tableLayoutPanelNotes.Controls.Add(labelNoteCaptionUpper, 0, 0);
			tableLayoutPanelNotes.Controls.Add(labelNoteUpper, 1, 0);
			tableLayoutPanelNotes.Controls.Add(labelNoteCaptionLower, 0, 1);
			tableLayoutPanelNotes.Controls.Add(labelNoteLower, 1, 1);
			tableLayoutPanelNotes.Margin = new Padding(3, 3, 3, 9);
			tableLayoutPanelNotes.Name = "tableLayoutPanelNotes";
			tableLayoutPanelNotes.RowCount = 2;
			tableLayoutPanelNotes.RowStyles.Add(new RowStyle());
			tableLayoutPanelNotes.RowStyles.Add(new RowStyle());
			tableLayoutPanelNotes.TabIndex = 1;
			// 
			// labelNoteCaptionUpper
			// 
			labelNoteCaptionUpper.AutoSize = true;
			labelNoteCaptionUpper.Margin = new Padding(3, 3, 3, 3);
			labelNoteCaptionUpper.Name = "labelNoteCaptionUpper";
			labelNoteCaptionUpper.Text = "Note:";
			// 
			// labelNoteCaptionLower
			// 
			labelNoteCaptionLower.AutoSize = true;
			labelNoteCaptionLower.Margin = new Padding(3, 3, 3, 3);
			labelNoteCaptionLower.Name = "labelNoteCaptionLower";
			labelNoteCaptionLower.Text = "Note:";
			// 
			// labelNoteUpper
			// 
			labelNoteUpper.AutoSize = true;
			labelNoteUpper.Margin = new Padding(3, 3, 3, 3);
			labelNoteUpper.MaximumSize = new System.Drawing.Size(270, 0);
			labelNoteUpper.Name = "labelNoteUpper";
			labelNoteUpper.Text = "Use this tool to add a hydrogen atom on a line in between two other atoms.";
			// 
			// labelNoteLower
			// 
			labelNoteLower.AutoSize = true;
			labelNoteLower.Margin = new Padding(3, 3, 3, 3);
			labelNoteLower.MaximumSize = new System.Drawing.Size(270, 0);
			labelNoteLower.Name = "labelNoteLower";
			labelNoteLower.Text = "Atom X1 is the starting point, atom X2 is the ending point.";
			// 
			// tableLayoutPanelAtoms
			// 
			tableLayoutPanelAtoms.AutoSize = true;
			tableLayoutPanelAtoms.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			tableLayoutPanelAtoms.ColumnCount = 4;
			tableLayoutPanelAtoms.ColumnStyles.Add(new ColumnStyle());
			tableLayoutPanelAtoms.ColumnStyles.Add(new ColumnStyle());
			tableLayoutPanelAtoms.ColumnStyles.Add(new ColumnStyle());
			tableLayoutPanelAtoms.ColumnStyles.Add(new ColumnStyle());
			tableLayoutPanelAtoms.Controls.Add(labelX1, 0, 0);
			tableLayoutPanelAtoms.Controls.Add(labelX1_2, 1, 0);
			tableLayoutPanelAtoms.Controls.Add(validatedTextBoxX1, 2, 0);
			tableLayoutPanelAtoms.Controls.Add(labelClickToSelectX1, 3, 0);
			tableLayoutPanelAtoms.Controls.Add(labelX2, 0, 1);
			tableLayoutPanelAtoms.Controls.Add(labelX2_2, 1, 1);
			tableLayoutPanelAtoms.Controls.Add(validatedTextBoxX2, 2, 1);
			tableLayoutPanelAtoms.Controls.Add(labelClickToSelectX2, 3, 1);
			tableLayoutPanelAtoms.Controls.Add(radioButtonDistRatio, 0, 2);
			tableLayoutPanelAtoms.SetColumnSpan(radioButtonDistRatio, 2);
			tableLayoutPanelAtoms.Controls.Add(validatedTextBoxDistRatio, 2, 2);
			tableLayoutPanelAtoms.Controls.Add(labelFractDist, 3, 2);
			tableLayoutPanelAtoms.Controls.Add(radioButtonDistAbs, 0, 3);
			tableLayoutPanelAtoms.SetColumnSpan(radioButtonDistAbs, 2);
			tableLayoutPanelAtoms.Controls.Add(validatedTextBoxDistAbs, 2, 3);
			tableLayoutPanelAtoms.Controls.Add(labelCartDist, 3, 3);
			tableLayoutPanelAtoms.Name = "tableLayoutPanelAtoms";
			tableLayoutPanelAtoms.RowCount = 4;
			tableLayoutPanelAtoms.RowStyles.Add(new RowStyle());
			tableLayoutPanelAtoms.RowStyles.Add(new RowStyle());
			tableLayoutPanelAtoms.RowStyles.Add(new RowStyle());
			tableLayoutPanelAtoms.RowStyles.Add(new RowStyle());
			tableLayoutPanelAtoms.TabIndex = 3;
			// 
			// labelX1
			// 
			labelX1.Anchor = AnchorStyles.Left;
			labelX1.AutoSize = true;
			labelX1.Margin = new Padding(20, 0, 3, 0);
			labelX1.ForeColor = System.Drawing.Color.Blue;
			labelX1.Name = "labelX1";
			labelX1.TabIndex = 0;
			labelX1.Text = "X1";
			// 
			// labelX1_2
			// 
			labelX1_2.Anchor = AnchorStyles.Left;
			labelX1_2.AutoSize = true;
			labelX1_2.Name = "labelX1_2";
			labelX1_2.TabIndex = 1;
			labelX1_2.Text = "atom label:";
			// 
			// validatedTextBoxX1
			// 
			validatedTextBoxX1.Anchor = AnchorStyles.Left;
			validatedTextBoxX1.BorderStyle = BorderStyle.FixedSingle;
			validatedTextBoxX1.Name = "validatedTextBoxX1";
			validatedTextBoxX1.Size = new System.Drawing.Size(100, 20);
			validatedTextBoxX1.TabIndex = 0;
			validatedTextBoxX1.ValidateText += new System.ComponentModel.CancelEventHandler(ValidatedTextBoxX1_ValidateText);
			validatedTextBoxX1.Enter += new EventHandler(ValidatedTextBoxX1_Enter);
			validatedTextBoxX1.Leave += new EventHandler(ValidatedTextBoxX1_Leave);
			// 
			// labelClickToSelectX1
			// 
			labelClickToSelectX1.Anchor = AnchorStyles.Left;
			labelClickToSelectX1.AutoSize = true;
			labelClickToSelectX1.Name = "labelClickToSelectX1";
			labelClickToSelectX1.TabIndex = 2;
			labelClickToSelectX1.Text = "< Click an atom to select it";
			// 
			// labelX2
			// 
			labelX2.Anchor = AnchorStyles.Left;
			labelX2.AutoSize = true;
			labelX2.Margin = new Padding(20, 0, 3, 0);
			labelX2.ForeColor = System.Drawing.Color.Red;
			labelX2.Name = "labelX2";
			labelX2.TabIndex = 3;
			labelX2.Text = "X2";
			// 
			// labelX2_2
			// 
			labelX2_2.Anchor = AnchorStyles.Left;
			labelX2_2.AutoSize = true;
			labelX2_2.Name = "labelX2_2";
			labelX2_2.TabIndex = 4;
			labelX2_2.Text = "atom label:";
			// 
			// validatedTextBoxX2
			// 
			validatedTextBoxX2.Anchor = AnchorStyles.Left;
			validatedTextBoxX2.BorderStyle = BorderStyle.FixedSingle;
			validatedTextBoxX2.Name = "validatedTextBoxX2";
			validatedTextBoxX2.Size = new System.Drawing.Size(100, 20);
			validatedTextBoxX2.TabIndex = 1;
			validatedTextBoxX2.ValidateText += new System.ComponentModel.CancelEventHandler(ValidatedTextBoxX2_ValidateText);
			validatedTextBoxX2.Enter += new EventHandler(ValidatedTextBoxX2_Enter);
			validatedTextBoxX2.Leave += new EventHandler(ValidatedTextBoxX2_Leave);
			// 
			// labelClickToSelectX2
			// 
			labelClickToSelectX2.Anchor = AnchorStyles.Left;
			labelClickToSelectX2.AutoSize = true;
			labelClickToSelectX2.Name = "labelClickToSelectX2";
			labelClickToSelectX2.TabIndex = 5;
			labelClickToSelectX2.Text = "< Click an atom to select it";
			// 
			// radioButtonDistRatio
			// 
			radioButtonDistRatio.Anchor = AnchorStyles.Left;
			radioButtonDistRatio.Margin = new Padding(3, 9, 3, 3);
			radioButtonDistRatio.AutoSize = true;
			radioButtonDistRatio.Name = "radioButtonDistRatio";
			radioButtonDistRatio.TabIndex = 0;
			radioButtonDistRatio.Text = "Insert distance ratio:";
			radioButtonDistRatio.UseVisualStyleBackColor = true;
			// 
			// validatedTextBoxDistRatio
			// 
			validatedTextBoxDistRatio.Anchor = AnchorStyles.Left;
			validatedTextBoxDistRatio.Margin = new Padding(3, 9, 3, 3);
			validatedTextBoxDistRatio.BorderStyle = BorderStyle.FixedSingle;
			validatedTextBoxDistRatio.Enabled = false;
			validatedTextBoxDistRatio.Name = "validatedTextBoxDistRatio";
			validatedTextBoxDistRatio.Size = new System.Drawing.Size(100, 20);
			validatedTextBoxDistRatio.TabIndex = 1;
			validatedTextBoxDistRatio.ValidateText += new System.ComponentModel.CancelEventHandler(ValidatedTextBoxDistRatio_ValidateText);
			// 
			// labelFractDist
			// 
			labelFractDist.Anchor = AnchorStyles.Left;
			labelFractDist.Margin = new Padding(3, 9, 3, 3);
			labelFractDist.AutoSize = true;
			labelFractDist.Enabled = false;
			labelFractDist.Name = "labelFractDist";
			labelFractDist.TabIndex = 2;
			labelFractDist.Text = "(Range 0-1)";
			// 
			// radioButtonDistAbs
			// 
			radioButtonDistAbs.Anchor = AnchorStyles.Left;
			radioButtonDistAbs.AutoSize = true;
			radioButtonDistAbs.Checked = true;
			radioButtonDistAbs.Name = "radioButtonDistAbs";
			radioButtonDistAbs.TabIndex = 3;
			radioButtonDistAbs.TabStop = true;
			radioButtonDistAbs.Text = "Insert cartesian distance:";
			radioButtonDistAbs.UseVisualStyleBackColor = true;
			radioButtonDistAbs.CheckedChanged += new EventHandler(RadioButtonDistAbs_CheckedChanged);
			// 
			// validatedTextBoxDistAbs
			// 
			validatedTextBoxDistAbs.Anchor = AnchorStyles.Left;
			validatedTextBoxDistAbs.BorderStyle = BorderStyle.FixedSingle;
			validatedTextBoxDistAbs.Name = "validatedTextBoxDistAbs";
			validatedTextBoxDistAbs.Size = new System.Drawing.Size(100, 20);
			validatedTextBoxDistAbs.TabIndex = 4;
			validatedTextBoxDistAbs.ValidateText += new System.ComponentModel.CancelEventHandler(ValidatedTextBoxDistAbs_ValidateText);
			// 
			// labelCartDist
			// 
			labelCartDist.Anchor = AnchorStyles.Left;
			labelCartDist.AutoSize = true;
			labelCartDist.Name = "labelCartDist";
			labelCartDist.TabIndex = 5;
			labelCartDist.Text = "(Angstrom)";
			// 
			// flowLayoutPanelButtons
			// 
			flowLayoutPanelButtons.Anchor = AnchorStyles.Right;
			flowLayoutPanelButtons.AutoSize = true;
			flowLayoutPanelButtons.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			flowLayoutPanelButtons.Controls.Add(buttonClose);
			flowLayoutPanelButtons.Controls.Add(buttonApply);
			flowLayoutPanelButtons.FlowDirection = FlowDirection.RightToLeft;
			flowLayoutPanelButtons.Margin = new Padding(3, 9, 3, 3);
			flowLayoutPanelButtons.Name = "flowLayoutPanelButtons";
			flowLayoutPanelButtons.TabIndex = 5;
			// 
			// buttonClose
			// 
			buttonClose.AutoSize = true;
			buttonClose.MinimumSize = new System.Drawing.Size(75, 23);
			buttonClose.Name = "buttonClose";
			buttonClose.TabIndex = 1;
			buttonClose.Text = "Close";
			buttonClose.UseVisualStyleBackColor = true;
			buttonClose.Click += new EventHandler(ButtonClose_Click);
			// 
			// buttonApply
			// 
			buttonApply.AutoSize = true;
			buttonApply.MinimumSize = new System.Drawing.Size(75, 23);
			buttonApply.Name = "buttonApply";
			buttonApply.TabIndex = 0;
			buttonApply.Text = "Apply";
			buttonApply.UseVisualStyleBackColor = true;
			buttonApply.Click += new EventHandler(ButtonApply_Click);
			// 
			// AddHydrogenForm
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;
			ClientSize = new System.Drawing.Size(438, 298);
			Controls.Add(tableLayoutPanelMain);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "AddHydrogenForm";
			Padding = new Padding(9);
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			Text = "Add Hydrogen Atom";
			tableLayoutPanelMain.ResumeLayout(false);
			tableLayoutPanelMain.PerformLayout();
			tableLayoutPanelNotes.ResumeLayout(false);
			tableLayoutPanelNotes.PerformLayout();
			((System.ComponentModel.ISupportInitialize)pictureBoxScheme).EndInit();
			tableLayoutPanelAtoms.ResumeLayout(false);
			tableLayoutPanelAtoms.PerformLayout();
			flowLayoutPanelButtons.ResumeLayout(false);
			flowLayoutPanelButtons.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}

		private TableLayoutPanel tableLayoutPanelMain;
		private PictureBox pictureBoxScheme;
		private TableLayoutPanel tableLayoutPanelAtoms;
		private Label labelX1;
		private Label labelX1_2;
		private ValidatedTextBox validatedTextBoxX1;
		private Label labelClickToSelectX1;
		private Label labelX2;
		private Label labelX2_2;
		private ValidatedTextBox validatedTextBoxX2;
		private Label labelClickToSelectX2;
		private RadioButton radioButtonDistRatio;
		private ValidatedTextBox validatedTextBoxDistRatio;
		private Label labelFractDist;
		private RadioButton radioButtonDistAbs;
		private ValidatedTextBox validatedTextBoxDistAbs;
		private Label labelCartDist;
		private FlowLayoutPanel flowLayoutPanelButtons;
		private Button buttonApply;
		private Button buttonClose;
		private TableLayoutPanel tableLayoutPanelNotes;
		private Label labelNoteCaptionUpper;
		private Label labelNoteUpper;
		private Label labelNoteCaptionLower;
		private Label labelNoteLower;

		/// <summary>
		/// Raised when the user indicates their desire to apply the new data to the current checkCIF report.
		/// </summary>
		public event EventHandler ApplyChanges;

		/// <summary>
		/// Raises the <see cref="ApplyChanges"/> event.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
		private void OnApplyChanges(EventArgs e)
		{
			ApplyChanges?.Invoke(this, e);
		}
	}
}
