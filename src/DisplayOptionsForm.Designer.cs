namespace checkCIF_DFT
{
    partial class DisplayOptionsForm
    {
        private System.ComponentModel.IContainer components = null;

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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButtonLabel = new System.Windows.Forms.RadioButton();
            this.radioButtonLabelCartDisp = new System.Windows.Forms.RadioButton();
            this.radioButtonNumber = new System.Windows.Forms.RadioButton();
            this.radioButtonName = new System.Windows.Forms.RadioButton();
            this.radioButtonSymbol = new System.Windows.Forms.RadioButton();
            this.radioButtonNoLabel = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radioButtonSpacefill = new System.Windows.Forms.RadioButton();
            this.radioButtonBallAndStick = new System.Windows.Forms.RadioButton();
            this.radioCappedSticks = new System.Windows.Forms.RadioButton();
            this.radioButtonWireframe = new System.Windows.Forms.RadioButton();
            this.checkBoxShowAlerts = new System.Windows.Forms.CheckBox();
            this.checkBoxShowAtomCorresp = new System.Windows.Forms.CheckBox();
            this.checkBoxShowH = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.radioButtonColoringCartDisp = new System.Windows.Forms.RadioButton();
            this.radioButtonModel = new System.Windows.Forms.RadioButton();
            this.radioButtonElement = new System.Windows.Forms.RadioButton();
            this.buttonApplyGeneral = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.labelSpacefillRadius = new System.Windows.Forms.Label();
            this.labelBallRadius = new System.Windows.Forms.Label();
            this.trackBarSpacefillRadius = new System.Windows.Forms.TrackBar();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.trackBarBallRadius = new System.Windows.Forms.TrackBar();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.labelBondCylinderRadius = new System.Windows.Forms.Label();
            this.trackBarBondCylinderRadius = new System.Windows.Forms.TrackBar();
            this.checkBoxInputStructureVisible = new System.Windows.Forms.CheckBox();
            this.checkBoxOutputStructureVisible = new System.Windows.Forms.CheckBox();
            this.buttonDefaultGeneral = new System.Windows.Forms.Button();
            this.groupBoxCrystal = new System.Windows.Forms.GroupBox();
            this.checkBoxShowCell = new System.Windows.Forms.CheckBox();
            this.checkBoxShowPacking = new System.Windows.Forms.CheckBox();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.groupBoxVisibility = new System.Windows.Forms.GroupBox();
            this.tabPageLattice = new System.Windows.Forms.TabPage();
            this.button3x3x3 = new System.Windows.Forms.Button();
            this.button2x2x2 = new System.Windows.Forms.Button();
            this.buttonDefaultLattice = new System.Windows.Forms.Button();
            this.buttonApplyLattice = new System.Windows.Forms.Button();
            this.groupBoxLatticeSize = new System.Windows.Forms.GroupBox();
            this.labelC = new System.Windows.Forms.Label();
            this.labelB = new System.Windows.Forms.Label();
            this.labelRange = new System.Windows.Forms.Label();
            this.numericUpDownMinB = new System.Windows.Forms.NumericUpDown();
            this.labelA = new System.Windows.Forms.Label();
            this.labelMin = new System.Windows.Forms.Label();
            this.numericUpDownMinC = new System.Windows.Forms.NumericUpDown();
            this.labelMax = new System.Windows.Forms.Label();
            this.numericUpDownMinA = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownMaxA = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownMaxB = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownMaxC = new System.Windows.Forms.NumericUpDown();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSpacefillRadius)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBallRadius)).BeginInit();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBondCylinderRadius)).BeginInit();
            this.groupBoxCrystal.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.groupBoxVisibility.SuspendLayout();
            this.tabPageLattice.SuspendLayout();
            this.groupBoxLatticeSize.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxC)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButtonLabel);
            this.groupBox1.Controls.Add(this.radioButtonLabelCartDisp);
            this.groupBox1.Controls.Add(this.radioButtonNumber);
            this.groupBox1.Controls.Add(this.radioButtonName);
            this.groupBox1.Controls.Add(this.radioButtonSymbol);
            this.groupBox1.Controls.Add(this.radioButtonNoLabel);
            this.groupBox1.Location = new System.Drawing.Point(9, 7);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(137, 171);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Label Mode";
            // 
            // radioButtonLabel
            // 
            this.radioButtonLabel.AutoSize = true;
            this.radioButtonLabel.Location = new System.Drawing.Point(8, 71);
            this.radioButtonLabel.Margin = new System.Windows.Forms.Padding(4);
            this.radioButtonLabel.Name = "radioButtonLabel";
            this.radioButtonLabel.Size = new System.Drawing.Size(64, 21);
            this.radioButtonLabel.TabIndex = 7;
            this.radioButtonLabel.TabStop = true;
            this.radioButtonLabel.Text = "Label";
            this.radioButtonLabel.UseVisualStyleBackColor = true;
            // 
            // radioButtonLabelCartDisp
            // 
            this.radioButtonLabelCartDisp.AutoSize = true;
            this.radioButtonLabelCartDisp.Location = new System.Drawing.Point(8, 146);
            this.radioButtonLabelCartDisp.Margin = new System.Windows.Forms.Padding(4);
            this.radioButtonLabelCartDisp.Name = "radioButtonLabelCartDisp";
            this.radioButtonLabelCartDisp.Size = new System.Drawing.Size(125, 21);
            this.radioButtonLabelCartDisp.TabIndex = 6;
            this.radioButtonLabelCartDisp.TabStop = true;
            this.radioButtonLabelCartDisp.Text = "Cartesian Disp.";
            this.radioButtonLabelCartDisp.UseVisualStyleBackColor = true;
            // 
            // radioButtonNumber
            // 
            this.radioButtonNumber.AutoSize = true;
            this.radioButtonNumber.Location = new System.Drawing.Point(8, 121);
            this.radioButtonNumber.Margin = new System.Windows.Forms.Padding(4);
            this.radioButtonNumber.Name = "radioButtonNumber";
            this.radioButtonNumber.Size = new System.Drawing.Size(79, 21);
            this.radioButtonNumber.TabIndex = 5;
            this.radioButtonNumber.TabStop = true;
            this.radioButtonNumber.Text = "Number";
            this.radioButtonNumber.UseVisualStyleBackColor = true;
            // 
            // radioButtonName
            // 
            this.radioButtonName.AutoSize = true;
            this.radioButtonName.Location = new System.Drawing.Point(8, 96);
            this.radioButtonName.Margin = new System.Windows.Forms.Padding(4);
            this.radioButtonName.Name = "radioButtonName";
            this.radioButtonName.Size = new System.Drawing.Size(66, 21);
            this.radioButtonName.TabIndex = 4;
            this.radioButtonName.TabStop = true;
            this.radioButtonName.Text = "Name";
            this.radioButtonName.UseVisualStyleBackColor = true;
            // 
            // radioButtonSymbol
            // 
            this.radioButtonSymbol.AutoSize = true;
            this.radioButtonSymbol.Location = new System.Drawing.Point(8, 46);
            this.radioButtonSymbol.Margin = new System.Windows.Forms.Padding(4);
            this.radioButtonSymbol.Name = "radioButtonSymbol";
            this.radioButtonSymbol.Size = new System.Drawing.Size(75, 21);
            this.radioButtonSymbol.TabIndex = 3;
            this.radioButtonSymbol.TabStop = true;
            this.radioButtonSymbol.Text = "Symbol";
            this.radioButtonSymbol.UseVisualStyleBackColor = true;
            // 
            // radioButtonNoLabel
            // 
            this.radioButtonNoLabel.AutoSize = true;
            this.radioButtonNoLabel.Location = new System.Drawing.Point(8, 21);
            this.radioButtonNoLabel.Margin = new System.Windows.Forms.Padding(4);
            this.radioButtonNoLabel.Name = "radioButtonNoLabel";
            this.radioButtonNoLabel.Size = new System.Drawing.Size(86, 21);
            this.radioButtonNoLabel.TabIndex = 2;
            this.radioButtonNoLabel.TabStop = true;
            this.radioButtonNoLabel.Text = "No Label";
            this.radioButtonNoLabel.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radioButtonSpacefill);
            this.groupBox2.Controls.Add(this.radioButtonBallAndStick);
            this.groupBox2.Controls.Add(this.radioCappedSticks);
            this.groupBox2.Controls.Add(this.radioButtonWireframe);
            this.groupBox2.Location = new System.Drawing.Point(154, 7);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox2.Size = new System.Drawing.Size(153, 171);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Style";
            // 
            // radioButtonSpacefill
            // 
            this.radioButtonSpacefill.AutoSize = true;
            this.radioButtonSpacefill.Location = new System.Drawing.Point(8, 96);
            this.radioButtonSpacefill.Margin = new System.Windows.Forms.Padding(4);
            this.radioButtonSpacefill.Name = "radioButtonSpacefill";
            this.radioButtonSpacefill.Size = new System.Drawing.Size(82, 21);
            this.radioButtonSpacefill.TabIndex = 6;
            this.radioButtonSpacefill.TabStop = true;
            this.radioButtonSpacefill.Text = "Spacefill";
            this.radioButtonSpacefill.UseVisualStyleBackColor = true;
            // 
            // radioButtonBallAndStick
            // 
            this.radioButtonBallAndStick.AutoSize = true;
            this.radioButtonBallAndStick.Location = new System.Drawing.Point(8, 71);
            this.radioButtonBallAndStick.Margin = new System.Windows.Forms.Padding(4);
            this.radioButtonBallAndStick.Name = "radioButtonBallAndStick";
            this.radioButtonBallAndStick.Size = new System.Drawing.Size(114, 21);
            this.radioButtonBallAndStick.TabIndex = 5;
            this.radioButtonBallAndStick.Text = "Ball and Stick";
            this.radioButtonBallAndStick.UseVisualStyleBackColor = true;
            // 
            // radioCappedSticks
            // 
            this.radioCappedSticks.AutoSize = true;
            this.radioCappedSticks.Location = new System.Drawing.Point(8, 46);
            this.radioCappedSticks.Margin = new System.Windows.Forms.Padding(4);
            this.radioCappedSticks.Name = "radioCappedSticks";
            this.radioCappedSticks.Size = new System.Drawing.Size(119, 21);
            this.radioCappedSticks.TabIndex = 4;
            this.radioCappedSticks.TabStop = true;
            this.radioCappedSticks.Text = "Capped Sticks";
            this.radioCappedSticks.UseVisualStyleBackColor = true;
            // 
            // radioButtonWireframe
            // 
            this.radioButtonWireframe.AutoSize = true;
            this.radioButtonWireframe.Location = new System.Drawing.Point(8, 21);
            this.radioButtonWireframe.Margin = new System.Windows.Forms.Padding(4);
            this.radioButtonWireframe.Name = "radioButtonWireframe";
            this.radioButtonWireframe.Size = new System.Drawing.Size(94, 21);
            this.radioButtonWireframe.TabIndex = 3;
            this.radioButtonWireframe.TabStop = true;
            this.radioButtonWireframe.Text = "Wireframe";
            this.radioButtonWireframe.UseVisualStyleBackColor = true;
            // 
            // checkBoxShowAlerts
            // 
            this.checkBoxShowAlerts.AutoSize = true;
            this.checkBoxShowAlerts.Location = new System.Drawing.Point(315, 33);
            this.checkBoxShowAlerts.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkBoxShowAlerts.Name = "checkBoxShowAlerts";
            this.checkBoxShowAlerts.Size = new System.Drawing.Size(103, 21);
            this.checkBoxShowAlerts.TabIndex = 9;
            this.checkBoxShowAlerts.Text = "Show alerts";
            this.checkBoxShowAlerts.UseVisualStyleBackColor = true;
            // 
            // checkBoxShowAtomCorresp
            // 
            this.checkBoxShowAtomCorresp.Location = new System.Drawing.Point(153, 23);
            this.checkBoxShowAtomCorresp.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkBoxShowAtomCorresp.Name = "checkBoxShowAtomCorresp";
            this.checkBoxShowAtomCorresp.Size = new System.Drawing.Size(137, 39);
            this.checkBoxShowAtomCorresp.TabIndex = 6;
            this.checkBoxShowAtomCorresp.Text = "Show atom correspondence";
            this.checkBoxShowAtomCorresp.UseVisualStyleBackColor = true;
            // 
            // checkBoxShowH
            // 
            this.checkBoxShowH.Location = new System.Drawing.Point(8, 19);
            this.checkBoxShowH.Name = "checkBoxShowH";
            this.checkBoxShowH.Size = new System.Drawing.Size(138, 47);
            this.checkBoxShowH.TabIndex = 13;
            this.checkBoxShowH.Text = "Show hydrogen atoms";
            this.checkBoxShowH.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.radioButtonColoringCartDisp);
            this.groupBox3.Controls.Add(this.radioButtonModel);
            this.groupBox3.Controls.Add(this.radioButtonElement);
            this.groupBox3.Location = new System.Drawing.Point(318, 7);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox3.Size = new System.Drawing.Size(136, 171);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Coloring Mode";
            // 
            // radioButtonColoringCartDisp
            // 
            this.radioButtonColoringCartDisp.AutoSize = true;
            this.radioButtonColoringCartDisp.Location = new System.Drawing.Point(5, 71);
            this.radioButtonColoringCartDisp.Margin = new System.Windows.Forms.Padding(4);
            this.radioButtonColoringCartDisp.Name = "radioButtonColoringCartDisp";
            this.radioButtonColoringCartDisp.Size = new System.Drawing.Size(125, 21);
            this.radioButtonColoringCartDisp.TabIndex = 5;
            this.radioButtonColoringCartDisp.TabStop = true;
            this.radioButtonColoringCartDisp.Text = "Cartesian Disp.";
            this.radioButtonColoringCartDisp.UseVisualStyleBackColor = true;
            // 
            // radioButtonModel
            // 
            this.radioButtonModel.AutoSize = true;
            this.radioButtonModel.Location = new System.Drawing.Point(5, 46);
            this.radioButtonModel.Margin = new System.Windows.Forms.Padding(4);
            this.radioButtonModel.Name = "radioButtonModel";
            this.radioButtonModel.Size = new System.Drawing.Size(67, 21);
            this.radioButtonModel.TabIndex = 4;
            this.radioButtonModel.TabStop = true;
            this.radioButtonModel.Text = "Model";
            this.radioButtonModel.UseVisualStyleBackColor = true;
            // 
            // radioButtonElement
            // 
            this.radioButtonElement.AutoSize = true;
            this.radioButtonElement.Location = new System.Drawing.Point(5, 21);
            this.radioButtonElement.Margin = new System.Windows.Forms.Padding(4);
            this.radioButtonElement.Name = "radioButtonElement";
            this.radioButtonElement.Size = new System.Drawing.Size(80, 21);
            this.radioButtonElement.TabIndex = 3;
            this.radioButtonElement.TabStop = true;
            this.radioButtonElement.Text = "Element";
            this.radioButtonElement.UseVisualStyleBackColor = true;
            // 
            // buttonApplyGeneral
            // 
            this.buttonApplyGeneral.Location = new System.Drawing.Point(283, 553);
            this.buttonApplyGeneral.Margin = new System.Windows.Forms.Padding(4);
            this.buttonApplyGeneral.Name = "buttonApplyGeneral";
            this.buttonApplyGeneral.Size = new System.Drawing.Size(100, 28);
            this.buttonApplyGeneral.TabIndex = 3;
            this.buttonApplyGeneral.Text = "Apply";
            this.buttonApplyGeneral.UseVisualStyleBackColor = true;
            this.buttonApplyGeneral.Click += new System.EventHandler(this.ButtonApplyGeneral_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.labelSpacefillRadius);
            this.groupBox4.Controls.Add(this.labelBallRadius);
            this.groupBox4.Controls.Add(this.trackBarSpacefillRadius);
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Controls.Add(this.trackBarBallRadius);
            this.groupBox4.Location = new System.Drawing.Point(9, 263);
            this.groupBox4.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox4.Size = new System.Drawing.Size(445, 123);
            this.groupBox4.TabIndex = 4;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Atom Size (times Covalent radius)";
            // 
            // labelSpacefillRadius
            // 
            this.labelSpacefillRadius.AutoSize = true;
            this.labelSpacefillRadius.Location = new System.Drawing.Point(391, 71);
            this.labelSpacefillRadius.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelSpacefillRadius.Name = "labelSpacefillRadius";
            this.labelSpacefillRadius.Size = new System.Drawing.Size(37, 17);
            this.labelSpacefillRadius.TabIndex = 5;
            this.labelSpacefillRadius.Text = "Num";
            // 
            // labelBallRadius
            // 
            this.labelBallRadius.AutoSize = true;
            this.labelBallRadius.Location = new System.Drawing.Point(391, 20);
            this.labelBallRadius.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelBallRadius.Name = "labelBallRadius";
            this.labelBallRadius.Size = new System.Drawing.Size(37, 17);
            this.labelBallRadius.TabIndex = 4;
            this.labelBallRadius.Text = "Num";
            // 
            // trackBarSpacefillRadius
            // 
            this.trackBarSpacefillRadius.Location = new System.Drawing.Point(72, 62);
            this.trackBarSpacefillRadius.Margin = new System.Windows.Forms.Padding(0);
            this.trackBarSpacefillRadius.Maximum = 100;
            this.trackBarSpacefillRadius.Name = "trackBarSpacefillRadius";
            this.trackBarSpacefillRadius.Size = new System.Drawing.Size(315, 56);
            this.trackBarSpacefillRadius.TabIndex = 3;
            this.trackBarSpacefillRadius.Scroll += new System.EventHandler(this.TrackBarSpacefillRadius_Scroll);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 71);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 17);
            this.label2.TabIndex = 2;
            this.label2.Text = "Spacefill";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 32);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(31, 17);
            this.label1.TabIndex = 1;
            this.label1.Text = "Ball";
            // 
            // trackBarBallRadius
            // 
            this.trackBarBallRadius.Location = new System.Drawing.Point(75, 18);
            this.trackBarBallRadius.Margin = new System.Windows.Forms.Padding(0);
            this.trackBarBallRadius.Maximum = 100;
            this.trackBarBallRadius.Name = "trackBarBallRadius";
            this.trackBarBallRadius.Size = new System.Drawing.Size(312, 56);
            this.trackBarBallRadius.TabIndex = 0;
            this.trackBarBallRadius.Scroll += new System.EventHandler(this.TrackBarBallRadius_Scroll);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.labelBondCylinderRadius);
            this.groupBox5.Controls.Add(this.trackBarBondCylinderRadius);
            this.groupBox5.Location = new System.Drawing.Point(6, 388);
            this.groupBox5.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox5.Size = new System.Drawing.Size(445, 78);
            this.groupBox5.TabIndex = 5;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Bond Cylinder Radius (Angstrom)";
            // 
            // labelBondCylinderRadius
            // 
            this.labelBondCylinderRadius.AutoSize = true;
            this.labelBondCylinderRadius.Location = new System.Drawing.Point(385, 20);
            this.labelBondCylinderRadius.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelBondCylinderRadius.Name = "labelBondCylinderRadius";
            this.labelBondCylinderRadius.Size = new System.Drawing.Size(37, 17);
            this.labelBondCylinderRadius.TabIndex = 5;
            this.labelBondCylinderRadius.Text = "Num";
            // 
            // trackBarBondCylinderRadius
            // 
            this.trackBarBondCylinderRadius.Location = new System.Drawing.Point(69, 20);
            this.trackBarBondCylinderRadius.Margin = new System.Windows.Forms.Padding(0);
            this.trackBarBondCylinderRadius.Maximum = 100;
            this.trackBarBondCylinderRadius.Name = "trackBarBondCylinderRadius";
            this.trackBarBondCylinderRadius.Size = new System.Drawing.Size(312, 56);
            this.trackBarBondCylinderRadius.TabIndex = 4;
            this.trackBarBondCylinderRadius.Scroll += new System.EventHandler(this.TrackBarBondCylinderRadius_Scroll);
            // 
            // checkBoxInputStructureVisible
            // 
            this.checkBoxInputStructureVisible.AutoSize = true;
            this.checkBoxInputStructureVisible.Location = new System.Drawing.Point(38, 527);
            this.checkBoxInputStructureVisible.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxInputStructureVisible.Name = "checkBoxInputStructureVisible";
            this.checkBoxInputStructureVisible.Size = new System.Drawing.Size(182, 21);
            this.checkBoxInputStructureVisible.TabIndex = 5;
            this.checkBoxInputStructureVisible.Text = "Original structure visible";
            this.checkBoxInputStructureVisible.UseVisualStyleBackColor = true;
            // 
            // checkBoxOutputStructureVisible
            // 
            this.checkBoxOutputStructureVisible.AutoSize = true;
            this.checkBoxOutputStructureVisible.Location = new System.Drawing.Point(239, 527);
            this.checkBoxOutputStructureVisible.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxOutputStructureVisible.Name = "checkBoxOutputStructureVisible";
            this.checkBoxOutputStructureVisible.Size = new System.Drawing.Size(196, 21);
            this.checkBoxOutputStructureVisible.TabIndex = 6;
            this.checkBoxOutputStructureVisible.Text = "Optimized structure visible";
            this.checkBoxOutputStructureVisible.UseVisualStyleBackColor = true;
            // 
            // buttonDefaultGeneral
            // 
            this.buttonDefaultGeneral.Location = new System.Drawing.Point(79, 553);
            this.buttonDefaultGeneral.Margin = new System.Windows.Forms.Padding(4);
            this.buttonDefaultGeneral.Name = "buttonDefaultGeneral";
            this.buttonDefaultGeneral.Size = new System.Drawing.Size(100, 28);
            this.buttonDefaultGeneral.TabIndex = 7;
            this.buttonDefaultGeneral.Text = "Default";
            this.buttonDefaultGeneral.UseVisualStyleBackColor = true;
            this.buttonDefaultGeneral.Click += new System.EventHandler(this.ButtonDefaultGeneral_Click);
            // 
            // groupBoxCrystal
            // 
            this.groupBoxCrystal.Controls.Add(this.checkBoxShowCell);
            this.groupBoxCrystal.Controls.Add(this.checkBoxShowPacking);
            this.groupBoxCrystal.Location = new System.Drawing.Point(9, 467);
            this.groupBoxCrystal.Name = "groupBoxCrystal";
            this.groupBoxCrystal.Size = new System.Drawing.Size(445, 54);
            this.groupBoxCrystal.TabIndex = 8;
            this.groupBoxCrystal.TabStop = false;
            this.groupBoxCrystal.Text = "Crystal";
            // 
            // checkBoxShowCell
            // 
            this.checkBoxShowCell.AutoSize = true;
            this.checkBoxShowCell.Location = new System.Drawing.Point(257, 21);
            this.checkBoxShowCell.Name = "checkBoxShowCell";
            this.checkBoxShowCell.Size = new System.Drawing.Size(117, 21);
            this.checkBoxShowCell.TabIndex = 1;
            this.checkBoxShowCell.Text = "Show cell axis";
            this.checkBoxShowCell.UseVisualStyleBackColor = true;
            // 
            // checkBoxShowPacking
            // 
            this.checkBoxShowPacking.AutoSize = true;
            this.checkBoxShowPacking.Location = new System.Drawing.Point(57, 21);
            this.checkBoxShowPacking.Name = "checkBoxShowPacking";
            this.checkBoxShowPacking.Size = new System.Drawing.Size(117, 21);
            this.checkBoxShowPacking.TabIndex = 0;
            this.checkBoxShowPacking.Text = "Show packing";
            this.checkBoxShowPacking.UseVisualStyleBackColor = true;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPageGeneral);
            this.tabControl.Controls.Add(this.tabPageLattice);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(470, 621);
            this.tabControl.TabIndex = 9;
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageGeneral.Controls.Add(this.groupBoxVisibility);
            this.tabPageGeneral.Controls.Add(this.groupBox1);
            this.tabPageGeneral.Controls.Add(this.groupBoxCrystal);
            this.tabPageGeneral.Controls.Add(this.groupBox2);
            this.tabPageGeneral.Controls.Add(this.buttonDefaultGeneral);
            this.tabPageGeneral.Controls.Add(this.groupBox3);
            this.tabPageGeneral.Controls.Add(this.checkBoxOutputStructureVisible);
            this.tabPageGeneral.Controls.Add(this.buttonApplyGeneral);
            this.tabPageGeneral.Controls.Add(this.checkBoxInputStructureVisible);
            this.tabPageGeneral.Controls.Add(this.groupBox4);
            this.tabPageGeneral.Controls.Add(this.groupBox5);
            this.tabPageGeneral.Location = new System.Drawing.Point(4, 25);
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageGeneral.Size = new System.Drawing.Size(462, 592);
            this.tabPageGeneral.TabIndex = 0;
            this.tabPageGeneral.Text = "General";
            // 
            // groupBoxVisibility
            // 
            this.groupBoxVisibility.Controls.Add(this.checkBoxShowAlerts);
            this.groupBoxVisibility.Controls.Add(this.checkBoxShowH);
            this.groupBoxVisibility.Controls.Add(this.checkBoxShowAtomCorresp);
            this.groupBoxVisibility.Location = new System.Drawing.Point(9, 185);
            this.groupBoxVisibility.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBoxVisibility.Name = "groupBoxVisibility";
            this.groupBoxVisibility.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBoxVisibility.Size = new System.Drawing.Size(445, 72);
            this.groupBoxVisibility.TabIndex = 9;
            this.groupBoxVisibility.TabStop = false;
            this.groupBoxVisibility.Text = "Visibility";
            // 
            // tabPageLattice
            // 
            this.tabPageLattice.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageLattice.Controls.Add(this.button3x3x3);
            this.tabPageLattice.Controls.Add(this.button2x2x2);
            this.tabPageLattice.Controls.Add(this.buttonDefaultLattice);
            this.tabPageLattice.Controls.Add(this.buttonApplyLattice);
            this.tabPageLattice.Controls.Add(this.groupBoxLatticeSize);
            this.tabPageLattice.Location = new System.Drawing.Point(4, 25);
            this.tabPageLattice.Name = "tabPageLattice";
            this.tabPageLattice.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageLattice.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tabPageLattice.Size = new System.Drawing.Size(462, 592);
            this.tabPageLattice.TabIndex = 1;
            this.tabPageLattice.Text = "Lattice";
            // 
            // button3x3x3
            // 
            this.button3x3x3.Location = new System.Drawing.Point(306, 88);
            this.button3x3x3.Name = "button3x3x3";
            this.button3x3x3.Size = new System.Drawing.Size(100, 28);
            this.button3x3x3.TabIndex = 13;
            this.button3x3x3.Text = "3x3x3";
            this.button3x3x3.UseVisualStyleBackColor = true;
            this.button3x3x3.Click += new System.EventHandler(this.Button3x3x3_Click);
            // 
            // button2x2x2
            // 
            this.button2x2x2.Location = new System.Drawing.Point(306, 54);
            this.button2x2x2.Name = "button2x2x2";
            this.button2x2x2.Size = new System.Drawing.Size(100, 28);
            this.button2x2x2.TabIndex = 12;
            this.button2x2x2.Text = "2x2x2";
            this.button2x2x2.UseVisualStyleBackColor = true;
            this.button2x2x2.Click += new System.EventHandler(this.Button2x2x2_Click);
            // 
            // buttonDefaultLattice
            // 
            this.buttonDefaultLattice.Location = new System.Drawing.Point(248, 229);
            this.buttonDefaultLattice.Name = "buttonDefaultLattice";
            this.buttonDefaultLattice.Size = new System.Drawing.Size(100, 28);
            this.buttonDefaultLattice.TabIndex = 11;
            this.buttonDefaultLattice.Text = "Default";
            this.buttonDefaultLattice.UseVisualStyleBackColor = true;
            this.buttonDefaultLattice.Click += new System.EventHandler(this.ButtonDefaultLattice_Click);
            // 
            // buttonApplyLattice
            // 
            this.buttonApplyLattice.Location = new System.Drawing.Point(354, 229);
            this.buttonApplyLattice.Name = "buttonApplyLattice";
            this.buttonApplyLattice.Size = new System.Drawing.Size(100, 28);
            this.buttonApplyLattice.TabIndex = 10;
            this.buttonApplyLattice.Text = "Apply";
            this.buttonApplyLattice.UseVisualStyleBackColor = true;
            this.buttonApplyLattice.Click += new System.EventHandler(this.ButtonApplyLattice_Click);
            // 
            // groupBoxLatticeSize
            // 
            this.groupBoxLatticeSize.Controls.Add(this.labelC);
            this.groupBoxLatticeSize.Controls.Add(this.labelB);
            this.groupBoxLatticeSize.Controls.Add(this.labelRange);
            this.groupBoxLatticeSize.Controls.Add(this.numericUpDownMinB);
            this.groupBoxLatticeSize.Controls.Add(this.labelA);
            this.groupBoxLatticeSize.Controls.Add(this.labelMin);
            this.groupBoxLatticeSize.Controls.Add(this.numericUpDownMinC);
            this.groupBoxLatticeSize.Controls.Add(this.labelMax);
            this.groupBoxLatticeSize.Controls.Add(this.numericUpDownMinA);
            this.groupBoxLatticeSize.Controls.Add(this.numericUpDownMaxA);
            this.groupBoxLatticeSize.Controls.Add(this.numericUpDownMaxB);
            this.groupBoxLatticeSize.Controls.Add(this.numericUpDownMaxC);
            this.groupBoxLatticeSize.Location = new System.Drawing.Point(8, 6);
            this.groupBoxLatticeSize.Name = "groupBoxLatticeSize";
            this.groupBoxLatticeSize.Size = new System.Drawing.Size(252, 145);
            this.groupBoxLatticeSize.TabIndex = 9;
            this.groupBoxLatticeSize.TabStop = false;
            this.groupBoxLatticeSize.Text = "Lattice Size";
            // 
            // labelC
            // 
            this.labelC.AutoSize = true;
            this.labelC.Location = new System.Drawing.Point(43, 107);
            this.labelC.Name = "labelC";
            this.labelC.Size = new System.Drawing.Size(21, 17);
            this.labelC.TabIndex = 11;
            this.labelC.Text = "C:";
            // 
            // labelB
            // 
            this.labelB.AutoSize = true;
            this.labelB.Location = new System.Drawing.Point(43, 79);
            this.labelB.Name = "labelB";
            this.labelB.Size = new System.Drawing.Size(21, 17);
            this.labelB.TabIndex = 12;
            this.labelB.Text = "B:";
            // 
            // labelRange
            // 
            this.labelRange.AutoSize = true;
            this.labelRange.Location = new System.Drawing.Point(16, 27);
            this.labelRange.Name = "labelRange";
            this.labelRange.Size = new System.Drawing.Size(54, 17);
            this.labelRange.TabIndex = 0;
            this.labelRange.Text = "Range:";
            // 
            // numericUpDownMinB
            // 
            this.numericUpDownMinB.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownMinB.Location = new System.Drawing.Point(70, 75);
            this.numericUpDownMinB.Maximum = new decimal(new int[] { 0, 0, 0, 0 });
            this.numericUpDownMinB.Minimum = new decimal(new int[] { 5, 0, 0, -2147483648 });
            this.numericUpDownMinB.Name = "numericUpDownMinB";
            this.numericUpDownMinB.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.numericUpDownMinB.Size = new System.Drawing.Size(83, 24);
            this.numericUpDownMinB.TabIndex = 8;
            this.numericUpDownMinB.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
            this.numericUpDownMinB.Leave += new System.EventHandler(this.NumericUpDownMinB_Leave);
            // 
            // labelA
            // 
            this.labelA.AutoSize = true;
            this.labelA.Location = new System.Drawing.Point(43, 51);
            this.labelA.Name = "labelA";
            this.labelA.Size = new System.Drawing.Size(21, 17);
            this.labelA.TabIndex = 10;
            this.labelA.Text = "A:";
            // 
            // labelMin
            // 
            this.labelMin.AutoSize = true;
            this.labelMin.Location = new System.Drawing.Point(99, 27);
            this.labelMin.Name = "labelMin";
            this.labelMin.Size = new System.Drawing.Size(34, 17);
            this.labelMin.TabIndex = 1;
            this.labelMin.Text = "Min.";
            // 
            // numericUpDownMinC
            // 
            this.numericUpDownMinC.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownMinC.Location = new System.Drawing.Point(70, 103);
            this.numericUpDownMinC.Maximum = new decimal(new int[] { 0, 0, 0, 0 });
            this.numericUpDownMinC.Minimum = new decimal(new int[] { 5, 0, 0, -2147483648 });
            this.numericUpDownMinC.Name = "numericUpDownMinC";
            this.numericUpDownMinC.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.numericUpDownMinC.Size = new System.Drawing.Size(83, 24);
            this.numericUpDownMinC.TabIndex = 7;
            this.numericUpDownMinC.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
            this.numericUpDownMinC.Leave += new System.EventHandler(this.NumericUpDownMinC_Leave);
            // 
            // labelMax
            // 
            this.labelMax.AutoSize = true;
            this.labelMax.Location = new System.Drawing.Point(179, 27);
            this.labelMax.Name = "labelMax";
            this.labelMax.Size = new System.Drawing.Size(37, 17);
            this.labelMax.TabIndex = 2;
            this.labelMax.Text = "Max.";
            // 
            // numericUpDownMinA
            // 
            this.numericUpDownMinA.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownMinA.Location = new System.Drawing.Point(70, 47);
            this.numericUpDownMinA.Maximum = new decimal(new int[] { 0, 0, 0, 0 });
            this.numericUpDownMinA.Minimum = new decimal(new int[] { 5, 0, 0, -2147483648 });
            this.numericUpDownMinA.Name = "numericUpDownMinA";
            this.numericUpDownMinA.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.numericUpDownMinA.Size = new System.Drawing.Size(83, 24);
            this.numericUpDownMinA.TabIndex = 6;
            this.numericUpDownMinA.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
            this.numericUpDownMinA.Leave += new System.EventHandler(this.NumericUpDownMinA_Leave);
            // 
            // numericUpDownMaxA
            // 
            this.numericUpDownMaxA.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownMaxA.Location = new System.Drawing.Point(159, 47);
            this.numericUpDownMaxA.Maximum = new decimal(new int[] { 5, 0, 0, 0 });
            this.numericUpDownMaxA.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownMaxA.Name = "numericUpDownMaxA";
            this.numericUpDownMaxA.Size = new System.Drawing.Size(83, 24);
            this.numericUpDownMaxA.TabIndex = 3;
            this.numericUpDownMaxA.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownMaxA.Leave += new System.EventHandler(this.NumericUpDownMaxA_Leave);
            // 
            // numericUpDownMaxB
            // 
            this.numericUpDownMaxB.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownMaxB.Location = new System.Drawing.Point(159, 75);
            this.numericUpDownMaxB.Maximum = new decimal(new int[] { 5, 0, 0, 0 });
            this.numericUpDownMaxB.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownMaxB.Name = "numericUpDownMaxB";
            this.numericUpDownMaxB.Size = new System.Drawing.Size(83, 24);
            this.numericUpDownMaxB.TabIndex = 5;
            this.numericUpDownMaxB.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownMaxB.Leave += new System.EventHandler(this.NumericUpDownMaxB_Leave);
            // 
            // numericUpDownMaxC
            // 
            this.numericUpDownMaxC.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownMaxC.Location = new System.Drawing.Point(159, 103);
            this.numericUpDownMaxC.Maximum = new decimal(new int[] { 5, 0, 0, 0 });
            this.numericUpDownMaxC.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownMaxC.Name = "numericUpDownMaxC";
            this.numericUpDownMaxC.Size = new System.Drawing.Size(83, 24);
            this.numericUpDownMaxC.TabIndex = 4;
            this.numericUpDownMaxC.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownMaxC.Leave += new System.EventHandler(this.NumericUpDownMaxC_Leave);
            // 
            // DisplayOptionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(470, 621);
            this.Controls.Add(this.tabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DisplayOptionsForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Display Options";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSpacefillRadius)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBallRadius)).EndInit();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBondCylinderRadius)).EndInit();
            this.groupBoxCrystal.ResumeLayout(false);
            this.groupBoxCrystal.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.tabPageGeneral.PerformLayout();
            this.groupBoxVisibility.ResumeLayout(false);
            this.groupBoxVisibility.PerformLayout();
            this.tabPageLattice.ResumeLayout(false);
            this.groupBoxLatticeSize.ResumeLayout(false);
            this.groupBoxLatticeSize.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxC)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioButtonName;
        private System.Windows.Forms.RadioButton radioButtonSymbol;
        private System.Windows.Forms.RadioButton radioButtonNoLabel;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton radioButtonBallAndStick;
        private System.Windows.Forms.RadioButton radioCappedSticks;
        private System.Windows.Forms.RadioButton radioButtonWireframe;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton radioButtonColoringCartDisp;
        private System.Windows.Forms.RadioButton radioButtonModel;
        private System.Windows.Forms.RadioButton radioButtonElement;
        private System.Windows.Forms.RadioButton radioButtonLabelCartDisp;
        private System.Windows.Forms.RadioButton radioButtonNumber;
        private System.Windows.Forms.RadioButton radioButtonLabel;
        private System.Windows.Forms.Button buttonApplyGeneral;
        private System.Windows.Forms.RadioButton radioButtonSpacefill;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TrackBar trackBarSpacefillRadius;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TrackBar trackBarBallRadius;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.TrackBar trackBarBondCylinderRadius;
        private System.Windows.Forms.CheckBox checkBoxInputStructureVisible;
        private System.Windows.Forms.CheckBox checkBoxOutputStructureVisible;
        private System.Windows.Forms.Label labelSpacefillRadius;
        private System.Windows.Forms.Label labelBallRadius;
        private System.Windows.Forms.Label labelBondCylinderRadius;
        private System.Windows.Forms.Button buttonDefaultGeneral;
        private System.Windows.Forms.GroupBox groupBoxCrystal;
        private System.Windows.Forms.CheckBox checkBoxShowCell;
        private System.Windows.Forms.CheckBox checkBoxShowPacking;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPageGeneral;
        private System.Windows.Forms.TabPage tabPageLattice;
        private System.Windows.Forms.Label labelMax;
        private System.Windows.Forms.Label labelMin;
        private System.Windows.Forms.Label labelRange;
        private System.Windows.Forms.GroupBox groupBoxLatticeSize;
        private System.Windows.Forms.NumericUpDown numericUpDownMinB;
        private System.Windows.Forms.NumericUpDown numericUpDownMinC;
        private System.Windows.Forms.NumericUpDown numericUpDownMinA;
        private System.Windows.Forms.NumericUpDown numericUpDownMaxA;
        private System.Windows.Forms.NumericUpDown numericUpDownMaxB;
        private System.Windows.Forms.NumericUpDown numericUpDownMaxC;
        private System.Windows.Forms.Label labelC;
        private System.Windows.Forms.Label labelB;
        private System.Windows.Forms.Label labelA;
        private System.Windows.Forms.Button buttonDefaultLattice;
        private System.Windows.Forms.Button buttonApplyLattice;
        private System.Windows.Forms.CheckBox checkBoxShowH;
        private System.Windows.Forms.Button button3x3x3;
        private System.Windows.Forms.Button button2x2x2;
        private System.Windows.Forms.CheckBox checkBoxShowAtomCorresp;
        private System.Windows.Forms.CheckBox checkBoxShowAlerts;
        private System.Windows.Forms.GroupBox groupBoxVisibility;
    }
}
