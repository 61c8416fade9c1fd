namespace checkCIF_DFT
{
    partial class AddAtomForm
    {
        private System.ComponentModel.IContainer components = null;

        System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        System.Windows.Forms.TableLayoutPanel tableLayoutPanelFields;
        System.Windows.Forms.Label labelElementSymbol;
        System.Windows.Forms.Label labelAtomLabel;
        System.Windows.Forms.Label labelX;
        System.Windows.Forms.Label labelY;
        System.Windows.Forms.Label labelZ;
        System.Windows.Forms.ComboBox comboBoxElementSymbol;
        System.Windows.Forms.TextBox textBoxAtomLabel;
        System.Windows.Forms.TextBox textBoxX;
        System.Windows.Forms.TextBox textBoxY;
        System.Windows.Forms.TextBox textBoxZ;
        System.Windows.Forms.Label labelNote;
        System.Windows.Forms.FlowLayoutPanel flowLayoutPanelButtons;
        System.Windows.Forms.Button buttonAddAtom;
        System.Windows.Forms.Button buttonCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelFields = new System.Windows.Forms.TableLayoutPanel();
            this.labelElementSymbol = new System.Windows.Forms.Label();
            this.labelAtomLabel = new System.Windows.Forms.Label();
            this.labelX = new System.Windows.Forms.Label();
            this.labelY = new System.Windows.Forms.Label();
            this.labelZ = new System.Windows.Forms.Label();
            this.comboBoxElementSymbol = new System.Windows.Forms.ComboBox();
            this.textBoxAtomLabel = new System.Windows.Forms.TextBox();
            this.textBoxX = new System.Windows.Forms.TextBox();
            this.textBoxY = new System.Windows.Forms.TextBox();
            this.textBoxZ = new System.Windows.Forms.TextBox();
            this.labelNote = new System.Windows.Forms.Label();
            this.flowLayoutPanelButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonAddAtom = new System.Windows.Forms.Button();
            this.tableLayoutPanelMain.SuspendLayout();
            this.tableLayoutPanelFields.SuspendLayout();
            this.flowLayoutPanelButtons.SuspendLayout();
            this.SuspendLayout();

            this.tableLayoutPanelMain.AutoSize = true;
            this.tableLayoutPanelMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelMain.ColumnCount = 2;
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelFields, 0, 0);
            this.tableLayoutPanelMain.SetColumnSpan(this.tableLayoutPanelFields, 2);
            this.tableLayoutPanelMain.Controls.Add(this.labelNote, 0, 1);
            this.tableLayoutPanelMain.Controls.Add(this.flowLayoutPanelButtons, 1, 1);
            this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new System.Drawing.Point(9, 9);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 2;
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(430, 110);
            this.tableLayoutPanelMain.TabIndex = 0;

            this.tableLayoutPanelFields.AutoSize = true;
            this.tableLayoutPanelFields.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelFields.ColumnCount = 5;
            this.tableLayoutPanelFields.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelFields.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelFields.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelFields.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelFields.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelFields.Controls.Add(this.labelElementSymbol, 0, 0);
            this.tableLayoutPanelFields.Controls.Add(this.labelAtomLabel, 1, 0);
            this.tableLayoutPanelFields.Controls.Add(this.labelX, 2, 0);
            this.tableLayoutPanelFields.Controls.Add(this.labelY, 3, 0);
            this.tableLayoutPanelFields.Controls.Add(this.labelZ, 4, 0);
            this.tableLayoutPanelFields.Controls.Add(this.comboBoxElementSymbol, 0, 1);
            this.tableLayoutPanelFields.Controls.Add(this.textBoxAtomLabel, 1, 1);
            this.tableLayoutPanelFields.Controls.Add(this.textBoxX, 2, 1);
            this.tableLayoutPanelFields.Controls.Add(this.textBoxY, 3, 1);
            this.tableLayoutPanelFields.Controls.Add(this.textBoxZ, 4, 1);
            this.tableLayoutPanelFields.Name = "tableLayoutPanelFields";
            this.tableLayoutPanelFields.RowCount = 2;
            this.tableLayoutPanelFields.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelFields.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelFields.TabIndex = 0;

            this.labelElementSymbol.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.labelElementSymbol.AutoSize = true;
            this.labelElementSymbol.Name = "labelElementSymbol";
            this.labelElementSymbol.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.labelElementSymbol.TabIndex = 0;
            this.labelElementSymbol.Text = "Element\r\nsymbol:";

            this.labelAtomLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.labelAtomLabel.AutoSize = true;
            this.labelAtomLabel.Name = "labelAtomLabel";
            this.labelAtomLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.labelAtomLabel.TabIndex = 1;
            this.labelAtomLabel.Text = "Atom label:";

            this.labelX.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.labelX.AutoSize = true;
            this.labelX.Name = "labelX";
            this.labelX.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.labelX.TabIndex = 2;
            this.labelX.Text = "X:";

            this.labelY.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.labelY.AutoSize = true;
            this.labelY.Name = "labelY";
            this.labelY.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.labelY.TabIndex = 3;
            this.labelY.Text = "Y:";

            this.labelZ.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.labelZ.AutoSize = true;
            this.labelZ.Name = "labelZ";
            this.labelZ.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.labelZ.TabIndex = 4;
            this.labelZ.Text = "Z:";

            this.comboBoxElementSymbol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxElementSymbol.FormattingEnabled = true;
            this.comboBoxElementSymbol.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.comboBoxElementSymbol.Name = "comboBoxElementSymbol";
            this.comboBoxElementSymbol.Size = new System.Drawing.Size(75, 21);
            this.comboBoxElementSymbol.TabIndex = 0;
            this.comboBoxElementSymbol.TextChanged += new System.EventHandler(this.ComboBoxElementSymbol_TextChanged);

            this.textBoxAtomLabel.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.textBoxAtomLabel.Name = "textBoxAtomLabel";
            this.textBoxAtomLabel.Size = new System.Drawing.Size(75, 20);
            this.textBoxAtomLabel.TabIndex = 1;

            this.textBoxX.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.textBoxX.Name = "textBoxX";
            this.textBoxX.Size = new System.Drawing.Size(75, 20);
            this.textBoxX.TabIndex = 2;
            this.textBoxX.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxCoordinate_KeyPress);
            this.textBoxX.Validating += new System.ComponentModel.CancelEventHandler(this.TextBoxCoordinate_Validating);

            this.textBoxY.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.textBoxY.Name = "textBoxY";
            this.textBoxY.Size = new System.Drawing.Size(75, 20);
            this.textBoxY.TabIndex = 3;
            this.textBoxY.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxCoordinate_KeyPress);
            this.textBoxY.Validating += new System.ComponentModel.CancelEventHandler(this.TextBoxCoordinate_Validating);

            this.textBoxZ.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.textBoxZ.Name = "textBoxZ";
            this.textBoxZ.Size = new System.Drawing.Size(75, 20);
            this.textBoxZ.TabIndex = 4;
            this.textBoxZ.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxCoordinate_KeyPress);
            this.textBoxZ.Validating += new System.ComponentModel.CancelEventHandler(this.TextBoxCoordinate_Validating);

            this.labelNote.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelNote.AutoSize = true;
            this.labelNote.Margin = new System.Windows.Forms.Padding(3, 6, 12, 6);
            this.labelNote.Name = "labelNote";
            this.labelNote.TabIndex = 1;
            this.labelNote.Text = "Note: Inserted coordinates will be interpreted as fractional.";

            this.flowLayoutPanelButtons.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.flowLayoutPanelButtons.AutoSize = true;
            this.flowLayoutPanelButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanelButtons.Controls.Add(this.buttonCancel);
            this.flowLayoutPanelButtons.Controls.Add(this.buttonAddAtom);
            this.flowLayoutPanelButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanelButtons.WrapContents = false;
            this.flowLayoutPanelButtons.Name = "flowLayoutPanelButtons";
            this.flowLayoutPanelButtons.TabIndex = 2;

            this.buttonCancel.AutoSize = true;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.MinimumSize = new System.Drawing.Size(75, 23);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;

            this.buttonAddAtom.AutoSize = true;
            this.buttonAddAtom.MinimumSize = new System.Drawing.Size(75, 23);
            this.buttonAddAtom.Name = "buttonAddAtom";
            this.buttonAddAtom.TabIndex = 0;
            this.buttonAddAtom.Text = "Add atom";
            this.buttonAddAtom.UseVisualStyleBackColor = true;
            this.buttonAddAtom.Click += new System.EventHandler(this.ButtonAddAtom_Click);

            this.AcceptButton = this.buttonAddAtom;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(448, 128);
            this.Controls.Add(this.tableLayoutPanelMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddAtomForm";
            this.Padding = new System.Windows.Forms.Padding(9);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Add atom";

            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tableLayoutPanelMain.PerformLayout();
            this.tableLayoutPanelFields.ResumeLayout(false);
            this.tableLayoutPanelFields.PerformLayout();
            this.flowLayoutPanelButtons.ResumeLayout(false);
            this.flowLayoutPanelButtons.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
