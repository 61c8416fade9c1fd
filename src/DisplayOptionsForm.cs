/*
 * Lets the user edit a shared VisualConfig through a two-tab dialog. The constructor copies the
 * config into the controls through the Set* methods, and the Apply or Default buttons copy every
 * control back through the SaveValues* methods and then raise ApplyChanges. The form keeps the
 * config object it was given and writes into that same instance, so subscribers read the new
 * values from their own reference. Radius sliders run from 0 to 100 and are mapped linearly onto
 * fixed float ranges. Slider scrolling and the lattice preset buttons change only the controls
 * until Apply is pressed.
 */
using System;
using System.Windows.Forms;

namespace checkCIF_DFT
{
    partial class DisplayOptionsForm : Form
    {
        /// <summary>
        /// Raised synchronously after the config has been written, so handlers always see the saved
        /// values.
        /// </summary>
        public event EventHandler ApplyChanges;    // event that gets passed on to the calling form

        /// <summary>
        /// Each Min/Max pair is the float value at slider position 0 and at position 100.
        /// </summary>
        private const float BallRadiusMin = 0.1f;
        private const float BallRadiusMax = 1.0f;
        private const float SpacefillRadiusMin = 0.5f;
        private const float SpacefillRadiusMax = 2.0f;
        private const float BondRadiusMin = 0.05f;
        private const float BondRadiusMax = 0.3f;

        /// <summary>
        /// The caller's config instance, written to in place on each save; the form never replaces
        /// it.
        /// </summary>
        private readonly VisualConfig visualConfig;

        public DisplayOptionsForm(VisualConfig visualConfig)
        {
            this.visualConfig = visualConfig;
            // InitializeComponent must run before SetControls, which writes to controls that it
            // creates.
            InitializeComponent();
            SetControls(visualConfig);
        }

        /// <summary>
        /// Loads both tabs. The Default button also calls this with a fresh config to reset every
        /// control.
        /// </summary>
        private void SetControls(VisualConfig visualConfig)
        {
            SetGeneralTab(visualConfig);
            SetLatticeTab(visualConfig);
        }

        /// <summary>
        /// Only the controls are loaded here; the config is not touched until SaveValues runs.
        /// </summary>
        private void SetGeneralTab(VisualConfig visualConfig)
        {
            SetLabelMode(visualConfig.RenderConfig.LabelMode);
            SetStyle(visualConfig);
            SetColoringMode(visualConfig.RenderConfig.ColoringMode);
            SetAtomSize(visualConfig.RenderConfig);
            SetBondCylinderRadius(visualConfig.RenderConfig);
            SetCrystal(visualConfig.SceneConfig);

            checkBoxInputStructureVisible.Checked = visualConfig.DualStructureConfig.ShowInputStructure;
            checkBoxOutputStructureVisible.Checked = visualConfig.DualStructureConfig.ShowOutputStructure;
        }

        private void SetLabelMode(LabelMode labelMode)
        {
            // An enum value with no matching case leaves the radio buttons as they are, and
            // SaveValuesLabelMode then keeps the old mode.
            switch (labelMode)
            {
                case LabelMode.NoLabel:
                    radioButtonNoLabel.Checked = true;
                    break;
                case LabelMode.Symbol:
                    radioButtonSymbol.Checked = true;
                    break;
                case LabelMode.Label:
                    radioButtonLabel.Checked = true;
                    break;
                case LabelMode.Name:
                    radioButtonName.Checked = true;
                    break;
                case LabelMode.Number:
                    radioButtonNumber.Checked = true;
                    break;
                case LabelMode.CartDisp:
                    radioButtonLabelCartDisp.Checked = true;
                    break;
            }
        }

        private void SetStyle(VisualConfig visualConfig)
        {
            switch (visualConfig.RenderConfig.MoleculeStyle)
            {
                case MoleculeStyle.Wireframe:
                    radioButtonWireframe.Checked = true;
                    break;
                case MoleculeStyle.CappedSticks:
                    radioCappedSticks.Checked = true;
                    break;
                case MoleculeStyle.BallAndStick:
                    radioButtonBallAndStick.Checked = true;
                    break;
                case MoleculeStyle.Spacefill:
                    radioButtonSpacefill.Checked = true;
                    break;
            }
            // The hydrogen, correspondence and alert check boxes are loaded here with the style,
            // and SaveValuesStyle saves them back the same way.
            checkBoxShowH.Checked = visualConfig.SceneConfig.ShowHydrogenAtoms;
            checkBoxShowAtomCorresp.Checked = visualConfig.DualStructureConfig.ShowAtomCorrespondence;
            checkBoxShowAlerts.Checked = visualConfig.DualStructureConfig.ShowAlerts;
        }

        private void SetColoringMode(ColoringMode coloringMode)
        {
            switch (coloringMode)
            {
                case ColoringMode.Element:
                    radioButtonElement.Checked = true;
                    break;
                case ColoringMode.Model:
                    radioButtonModel.Checked = true;
                    break;
                case ColoringMode.CartDisp:
                    radioButtonColoringCartDisp.Checked = true;
                    break;
            }
        }

        private void SetAtomSize(RenderConfig renderConfig)
        {
            // The slider is clamped to 0..100, but the label shows the config value itself. A
            // value outside the range therefore appears correctly in the label, yet it is saved as
            // the clamped slider value on the next Apply.
            trackBarBallRadius.Value = RecalcFloatToBar(BallRadiusMin, BallRadiusMax, renderConfig.BallCovRadMult);
            labelBallRadius.Text = renderConfig.BallCovRadMult.ToString("0.00");

            trackBarSpacefillRadius.Value = RecalcFloatToBar(SpacefillRadiusMin, SpacefillRadiusMax, renderConfig.SpacefillCovRadMult);
            labelSpacefillRadius.Text = renderConfig.SpacefillCovRadMult.ToString("0.00");
        }

        private void SetBondCylinderRadius(RenderConfig renderConfig)
        {
            // Example with the bond range 0.05..0.3: a radius of 0.175 gives (0.125 / 0.25) * 100
            // = 50 on the slider.
            trackBarBondCylinderRadius.Value = RecalcFloatToBar(BondRadiusMin, BondRadiusMax, renderConfig.BondCylinderRad);
            labelBondCylinderRadius.Text = renderConfig.BondCylinderRad.ToString("0.00");
        }

        private void SetCrystal(SceneConfig sceneConfig)
        {
            checkBoxShowPacking.Checked = sceneConfig.ShowPacking;
            checkBoxShowCell.Checked = sceneConfig.ShowCell;
        }

        private void SetLatticeTab(VisualConfig visualConfig)
        {
            SetLatticeSize(visualConfig.SceneConfig);
        }

        /// <summary>
        /// Vector2.X holds the minimum cell index and Y the maximum. The float is truncated to int,
        /// and NumericUpDown rejects values outside its designer range: the min fields allow at
        /// most 0 and the max fields at least 1.
        /// </summary>
        private void SetLatticeSize(SceneConfig sceneConfig)
        {
            numericUpDownMinA.Value = (int)sceneConfig.LatticeSize.sizeA.X;
            numericUpDownMaxA.Value = (int)sceneConfig.LatticeSize.sizeA.Y;

            numericUpDownMinB.Value = (int)sceneConfig.LatticeSize.sizeB.X;
            numericUpDownMaxB.Value = (int)sceneConfig.LatticeSize.sizeB.Y;

            numericUpDownMinC.Value = (int)sceneConfig.LatticeSize.sizeC.X;
            numericUpDownMaxC.Value = (int)sceneConfig.LatticeSize.sizeC.Y;
        }

        /// <summary>
        /// Updates only the readout label so the user sees the value while dragging; the config
        /// stays unchanged until Apply.
        /// </summary>
        private void TrackBarBallRadius_Scroll(object sender, EventArgs e)
        {
            var trackBarBallRadius = (TrackBar)sender;
            var ballRadius = RecalcBarToFloat(BallRadiusMin, BallRadiusMax, trackBarBallRadius.Value);
            labelBallRadius.Text = ballRadius.ToString("0.00");
        }

        private void TrackBarSpacefillRadius_Scroll(object sender, EventArgs e)
        {
            var trackBarSpacefillRadius = (TrackBar)sender;
            var spacefillRadius = RecalcBarToFloat(SpacefillRadiusMin, SpacefillRadiusMax, trackBarSpacefillRadius.Value);
            labelSpacefillRadius.Text = spacefillRadius.ToString("0.00");
        }

        private void TrackBarBondCylinderRadius_Scroll(object sender, EventArgs e)
        {
            var trackBarBondCylinderRadius = (TrackBar)sender;
            var bondCylinderRadius = RecalcBarToFloat(BondRadiusMin, BondRadiusMax, trackBarBondCylinderRadius.Value);
            labelBondCylinderRadius.Text = bondCylinderRadius.ToString("0.00");
        }

        private void ButtonApplyGeneral_Click(object sender, EventArgs e)
        {
            // The wait cursor stays on while subscribers of ApplyChanges run, because Invoke is
            // synchronous.
            Cursor = Cursors.WaitCursor;
            // SaveValues writes both tabs, so Apply here also commits any pending lattice edits.
            SaveValues();
            OnApplyChanges(EventArgs.Empty);
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// The controls are reloaded from a new VisualConfig and then saved to the config.
        /// SetControls also covers the Lattice tab, so this resets the lattice range too.
        /// </summary>
        private void ButtonDefaultGeneral_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            // Loading the controls from a new VisualConfig and then saving makes the defaults come
            // from VisualConfig's own initial values rather than from constants in this form.
            SetControls(new VisualConfig());
            SaveValues();
            OnApplyChanges(EventArgs.Empty);
            Cursor = Cursors.Default;
        }

        private void ButtonDefaultLattice_Click(object sender, EventArgs e)
        {
            // Only the controls are reset; the range reaches the config only when Apply is
            // pressed.
            numericUpDownMinA.Value = 0;
            numericUpDownMaxA.Value = 1;

            numericUpDownMinB.Value = 0;
            numericUpDownMaxB.Value = 1;

            numericUpDownMinC.Value = 0;
            numericUpDownMaxC.Value = 1;
        }

        private void Button2x2x2_Click(object sender, EventArgs e)
        {
            numericUpDownMinA.Value = 0;
            numericUpDownMaxA.Value = 2;

            numericUpDownMinB.Value = 0;
            numericUpDownMaxB.Value = 2;

            numericUpDownMinC.Value = 0;
            numericUpDownMaxC.Value = 2;
        }

        private void Button3x3x3_Click(object sender, EventArgs e)
        {
            // The range -1..2 gives three cells along each axis, for example indices -1, 0 and 1
            // if the maximum is exclusive, just as 0..2 gives two cells for 2x2x2.
            numericUpDownMinA.Value = -1;
            numericUpDownMaxA.Value = 2;

            numericUpDownMinB.Value = -1;
            numericUpDownMaxB.Value = 2;

            numericUpDownMinC.Value = -1;
            numericUpDownMaxC.Value = 2;
        }

        private void ButtonApplyLattice_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            SaveValues();
            OnApplyChanges(EventArgs.Empty);
            Cursor = Cursors.Default;
        }

        private void NumericUpDownMinA_Leave(object sender, EventArgs e)
        {
            // Rounds to a whole number when focus leaves. Example: -0.5 becomes -1 (away from
            // zero), whereas the int cast in SaveValuesLatticeSize would truncate it to 0.
            numericUpDownMinA.Value = Math.Round(numericUpDownMinA.Value, 0, MidpointRounding.AwayFromZero);
        }

        private void NumericUpDownMaxA_Leave(object sender, EventArgs e)
        {
            numericUpDownMaxA.Value = Math.Round(numericUpDownMaxA.Value, 0, MidpointRounding.AwayFromZero);
        }

        private void NumericUpDownMinB_Leave(object sender, EventArgs e)
        {
            numericUpDownMinB.Value = Math.Round(numericUpDownMinB.Value, 0, MidpointRounding.AwayFromZero);
        }

        private void NumericUpDownMaxB_Leave(object sender, EventArgs e)
        {
            numericUpDownMaxB.Value = Math.Round(numericUpDownMaxB.Value, 0, MidpointRounding.AwayFromZero);
        }

        private void NumericUpDownMinC_Leave(object sender, EventArgs e)
        {
            numericUpDownMinC.Value = Math.Round(numericUpDownMinC.Value, 0, MidpointRounding.AwayFromZero);
        }

        private void NumericUpDownMaxC_Leave(object sender, EventArgs e)
        {
            numericUpDownMaxC.Value = Math.Round(numericUpDownMaxC.Value, 0, MidpointRounding.AwayFromZero);
        }

        private void SaveValues()
        {
            // The general tab is saved first, then the lattice range; the two write separate
            // properties, so neither overwrites the other.
            SaveValuesGeneralTab();
            SaveValuesLatticeTab();
        }

        private void SaveValuesGeneralTab()
        {
            SaveValuesLabelMode();
            SaveValuesStyle();
            SaveValuesColoringMode();
            SaveValuesAtomSize();
            SaveValuesBondCylinderRadius();
            SaveValuesCrystal();

            visualConfig.DualStructureConfig.ShowInputStructure = checkBoxInputStructureVisible.Checked;
            visualConfig.DualStructureConfig.ShowOutputStructure = checkBoxOutputStructureVisible.Checked;
        }

        private void SaveValuesLabelMode()
        {
            // If no radio button in the group is checked, no branch runs and the previous
            // LabelMode is kept.
            if (radioButtonNoLabel.Checked)
            {
                visualConfig.RenderConfig.LabelMode = LabelMode.NoLabel;
            }
            else if (radioButtonSymbol.Checked)
            {
                visualConfig.RenderConfig.LabelMode = LabelMode.Symbol;
            }
            else if (radioButtonLabel.Checked)
            {
                visualConfig.RenderConfig.LabelMode = LabelMode.Label;
            }
            else if (radioButtonName.Checked)
            {
                visualConfig.RenderConfig.LabelMode = LabelMode.Name;
            }
            else if (radioButtonNumber.Checked)
            {
                visualConfig.RenderConfig.LabelMode = LabelMode.Number;
            }
            else if (radioButtonLabelCartDisp.Checked)
            {
                visualConfig.RenderConfig.LabelMode = LabelMode.CartDisp;
            }
        }

        private void SaveValuesStyle()
        {
            // The first checked button wins. WinForms radio buttons in one GroupBox are normally
            // exclusive, so only one branch applies.
            if (radioButtonWireframe.Checked)
            {
                visualConfig.RenderConfig.MoleculeStyle = MoleculeStyle.Wireframe;
            }
            else if (radioCappedSticks.Checked)
            {
                visualConfig.RenderConfig.MoleculeStyle = MoleculeStyle.CappedSticks;
            }
            else if (radioButtonBallAndStick.Checked)
            {
                visualConfig.RenderConfig.MoleculeStyle = MoleculeStyle.BallAndStick;
            }
            else if (radioButtonSpacefill.Checked)
            {
                visualConfig.RenderConfig.MoleculeStyle = MoleculeStyle.Spacefill;
            }

            visualConfig.SceneConfig.ShowHydrogenAtoms = checkBoxShowH.Checked;
            visualConfig.DualStructureConfig.ShowAtomCorrespondence = checkBoxShowAtomCorresp.Checked;
            visualConfig.DualStructureConfig.ShowAlerts = checkBoxShowAlerts.Checked;
        }

        private void SaveValuesColoringMode()
        {
            if (radioButtonElement.Checked)
            {
                visualConfig.RenderConfig.ColoringMode = ColoringMode.Element;
            }
            else if (radioButtonModel.Checked)
            {
                visualConfig.RenderConfig.ColoringMode = ColoringMode.Model;
            }
            else if (radioButtonColoringCartDisp.Checked)
            {
                visualConfig.RenderConfig.ColoringMode = ColoringMode.CartDisp;
            }
        }

        private void SaveValuesAtomSize()
        {
            // The value is read back from the slider, not from the label. Example with the ball
            // range: position 50 saves 0.1 + 0.9 * 0.5 = 0.55.
            visualConfig.RenderConfig.BallCovRadMult = RecalcBarToFloat(BallRadiusMin, BallRadiusMax, trackBarBallRadius.Value);
            visualConfig.RenderConfig.SpacefillCovRadMult = RecalcBarToFloat(SpacefillRadiusMin, SpacefillRadiusMax, trackBarSpacefillRadius.Value);
        }

        private void SaveValuesBondCylinderRadius()
        {
            visualConfig.RenderConfig.BondCylinderRad = RecalcBarToFloat(BondRadiusMin, BondRadiusMax, trackBarBondCylinderRadius.Value);
        }

        private void SaveValuesCrystal()
        {
            visualConfig.SceneConfig.ShowPacking = checkBoxShowPacking.Checked;
            visualConfig.SceneConfig.ShowCell = checkBoxShowCell.Checked;
        }

        private void SaveValuesLatticeTab()
        {
            SaveValuesLatticeSize();
        }

        private void SaveValuesLatticeSize()
        {
            // A new LatticeSize object replaces the old one instead of changing it. The int casts
            // truncate any fraction that the Leave handlers have not already rounded away.
            visualConfig.SceneConfig.LatticeSize = new LatticeSize
            {
                sizeA = new System.Numerics.Vector2((int)numericUpDownMinA.Value, (int)numericUpDownMaxA.Value),
                sizeB = new System.Numerics.Vector2((int)numericUpDownMinB.Value, (int)numericUpDownMaxB.Value),
                sizeC = new System.Numerics.Vector2((int)numericUpDownMinC.Value, (int)numericUpDownMaxC.Value)
            };
        }

        /// <summary>
        /// Linear map from slider position to float. Each step is 1% of the range, for example
        /// 0.0025 for bond radius, so values between steps cannot be stored.
        /// </summary>
        private float RecalcBarToFloat(float min, float max, int value)
        {
            float range = max - min;
            // Dividing by 100f forces float division; with integer division, every position below
            // 100 would give min.
            float result = min + range * (value / 100f);
            return result;
        }

        private int RecalcFloatToBar(float min, float max, float float_value)
        {
            float range = max - min;
            // Math.Round here uses the default midpoint rule (to even). Example with the spacefill
            // range 0.5..2.0: 1.25 gives (0.75 / 1.5) * 100 = 50.
            int result = (int)Math.Round((float_value - min) / range * 100);
            // Clamped because TrackBar.Value throws when it is set outside 0..100, the range set
            // in the designer.
            result = Math.Max(0, Math.Min(100, result));
            return result;
        }

        private void OnApplyChanges(EventArgs e)
        {
            // When no handler is attached, the null-conditional call does nothing.
            ApplyChanges?.Invoke(this, e);
        }
    }
}
