/*
 * Collects two endpoint atoms, X1 and X2, from the supplied atom list, plus a distance that is
 * either absolute or a ratio, and exposes them through read-only properties for whoever handles
 * ApplyChanges. An atom can be typed as a label, which is looked up in the list on validation, or
 * passed in from outside through HandleAtomPicked. atomSelectionIndex decides which slot the next
 * pick fills and which "click to select" hint is shown. The radio buttons set DistanceMode, which
 * controls the enabled text box and the value Distance returns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;

using checkCIF_DFT.Properties;

namespace checkCIF_DFT
{
	internal partial class AddHydrogenForm : Form
	{
		private const float DistanceAbsDefault = 0.95f;
		private const float DistanceRatioDefault = 0.5f;

		public AddHydrogenDistMode DistanceMode { get; private set; } = AddHydrogenDistMode.Absolute;

		public Atom AtomX1 { get; private set; }

		public Atom AtomX2 { get; private set; }

		/// <summary>
		/// Both distances are kept, so switching modes restores the last valid value for the other
		/// mode.
		/// </summary>
		public float Distance
		{
			get
			{
				switch(DistanceMode)
				{
					case AddHydrogenDistMode.Absolute:
						return distAbsolute;
					case AddHydrogenDistMode.Ratio:
						return distRatio;
					default:
						throw new ArgumentOutOfRangeException();
				}
			}
		}

		private readonly Image schemeImage = Resources.AddH_216x50;

		private readonly List<Atom> atoms;
		private readonly string clickToSelectText;

		private float distAbsolute = DistanceAbsDefault;
		private float distRatio = DistanceRatioDefault;
		/// <summary>
		/// 0 means the next pick fills X1, 1 means it fills X2, and -1 means picks are ignored.
		/// </summary>
		private int atomSelectionIndex;

		public AddHydrogenForm(List<Atom> atoms)
		{
			InitializeComponent();

			// The caller's list is held by reference, so later lookups see any changes made to it.
			this.atoms = atoms;

			labelX1.Font = new Font(Font.FontFamily, Font.Size * 1.3f);
			labelX2.Font = new Font(Font.FontFamily, Font.Size * 1.3f);

			// This must run before SetAtomSelection blanks the hints. The minimum sizes hold the
			// hint column's width when the hint text is cleared.
			clickToSelectText = labelClickToSelectX1.Text;
			labelClickToSelectX1.MinimumSize = labelClickToSelectX1.PreferredSize;
			labelClickToSelectX2.MinimumSize = labelClickToSelectX2.PreferredSize;

			SetAtomSelection(atomSelectionIndex);

			SetInitialControlValues();

			SetDistanceSelection();
		}

		/// <summary>
		/// After X2 is filled the index becomes -1, so further picks do nothing until a label box
		/// gets focus again. The focus move below fires the boxes' Enter and Leave handlers, which
		/// can reset the index again.
		/// </summary>
		public void HandleAtomPicked(Atom atom)
		{
			if(atomSelectionIndex == 0)
			{
				AtomX1 = atom;
				validatedTextBoxX1.Text = atom.Label;
				SetAtomSelection(1);
			}
			else if(atomSelectionIndex == 1)
			{
				AtomX2 = atom;
				validatedTextBoxX2.Text = atom.Label;
				SetAtomSelection(-1);
			}
			else
			{
				return; // selection must not change
			}

			SelectNextControl(ActiveControl, forward: true, tabStopOnly: true, nested: true, wrap: true);
		}

		private void SetInitialControlValues()
		{
			validatedTextBoxDistRatio.Text = DistanceRatioDefault.ToString();
			validatedTextBoxDistAbs.Text = DistanceAbsDefault.ToString();

			// With fewer than two atoms both slots stay null, and Apply refuses until the user
			// fills them.
			if(atoms.Count < 2)
			{
				return;
			}

			AtomX1 = atoms[0];
			AtomX2 = atoms[1];

			validatedTextBoxX1.Text = AtomX1.Label;
			validatedTextBoxX2.Text = AtomX2.Label;
		}

		private void PictureBoxScheme_Paint(object sender, PaintEventArgs e)
		{
			e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
			e.Graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;

			// ClientSize excludes the border. Example: a 200x50 image in a 142x31 client area
			// gives a scale of min(0.71, 0.62) = 0.62, so it is drawn at 124x31, offset (9, 0).
			// The aspect ratio is kept and the image is centred.
			Size pbSize = pictureBoxScheme.ClientSize; // actual available space, not pbox size
			float scaleFactor = Math.Min(pbSize.Width / (float)schemeImage.Width,
										 pbSize.Height / (float)schemeImage.Height);
			int imageWidth = (int)(schemeImage.Width * scaleFactor);
			int imageHeight = (int)(schemeImage.Height * scaleFactor);
			Rectangle imageRect = new Rectangle(
				(pbSize.Width - imageWidth) / 2,
				(pbSize.Height - imageHeight) / 2,
				imageWidth,
				imageHeight);

			e.Graphics.DrawImage(schemeImage, imageRect);
		}

		/// <summary>
		/// On an unknown label the handler cancels and leaves AtomX1 unchanged.
		/// </summary>
		private void ValidatedTextBoxX1_ValidateText(object sender, CancelEventArgs e)
		{
			ValidatedTextBox validatedTextBox = (ValidatedTextBox)sender;
			if(!ValidateAtomLabel(validatedTextBox.Text, out Atom atom))
			{
				e.Cancel = true;
				return;
			}

			AtomX1 = atom;
		}

		private void ValidatedTextBoxX2_ValidateText(object sender, CancelEventArgs e)
		{
			ValidatedTextBox validatedTextBox = (ValidatedTextBox)sender;
			if(!ValidateAtomLabel(validatedTextBox.Text, out Atom atom))
			{
				e.Cancel = true;
				return;
			}

			AtomX2 = atom;
		}

		/// <summary>
		/// Any value that TryParse accepts in the current culture is stored. This matches the
		/// culture of the default text written in SetInitialControlValues.
		/// </summary>
		private void ValidatedTextBoxDistRatio_ValidateText(object sender, CancelEventArgs e)
		{
			if(!float.TryParse(((ValidatedTextBox)sender).Text, out float value))
			{
				e.Cancel = true;
				return;
			}

			distRatio = value;
		}

		private void ValidatedTextBoxDistAbs_ValidateText(object sender, CancelEventArgs e)
		{
			if(!float.TryParse(((ValidatedTextBox)sender).Text, out float value))
			{
				e.Cancel = true;
				return;
			}

			distAbsolute = value;
		}

		/// <summary>
		/// These handlers make focus choose the slot that clicked atoms fill.
		/// </summary>
		private void ValidatedTextBoxX1_Enter(object sender, EventArgs e)
		{
			SetAtomSelection(0);
		}

		private void ValidatedTextBoxX1_Leave(object sender, EventArgs e)
		{
			SetAtomSelection(1);
		}

		private void ValidatedTextBoxX2_Enter(object sender, EventArgs e)
		{
			SetAtomSelection(1);
		}

		private void ValidatedTextBoxX2_Leave(object sender, EventArgs e)
		{
			SetAtomSelection(-1);
		}

		/// <summary>
		/// Only this radio button is wired. Because the two buttons are exclusive, it also fires
		/// when the ratio button is chosen.
		/// </summary>
		private void RadioButtonDistAbs_CheckedChanged(object sender, EventArgs e)
		{
			if(radioButtonDistAbs.Checked)
			{
				DistanceMode = AddHydrogenDistMode.Absolute;
			}
			else
			{
				DistanceMode = AddHydrogenDistMode.Ratio;
			}

			SetDistanceSelection();
		}

		private void ButtonApply_Click(object sender, EventArgs e)
		{
			if(AtomX1 == null || AtomX2 == null)
			{
				MessageBox.Show("Both X1 and X2 atoms must be selected!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			if(AtomX1 == AtomX2)
			{
				MessageBox.Show("X1 and X2 must be two different atoms!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			OnApplyChanges(EventArgs.Empty);
		}

		private void ButtonClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		private bool ValidateAtomLabel(string text, out Atom atom)
		{
			// The label must match exactly, and if labels repeat, the first matching atom wins.
			atom = atoms.Find(a => a.Label == text);
			if(atom == null)
			{
				MessageBox.Show($"Unable to find the atom label {text}!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			return true;
		}

		private void SetAtomSelection(int index)
		{
			atomSelectionIndex = index;
			labelClickToSelectX1.Text = (index == 0) ? clickToSelectText : "";
			labelClickToSelectX2.Text = (index == 1) ? clickToSelectText : "";
		}

		private void SetDistanceSelection()
		{
			switch(DistanceMode)
			{
				case AddHydrogenDistMode.Absolute:
				{
					validatedTextBoxDistAbs.Enabled = true;
					labelCartDist.Enabled = true;

					validatedTextBoxDistRatio.Enabled = false;
					labelFractDist.Enabled = false;
					break;
				}
				case AddHydrogenDistMode.Ratio:
				{
					validatedTextBoxDistAbs.Enabled = false;
					labelCartDist.Enabled = false;

					validatedTextBoxDistRatio.Enabled = true;
					labelFractDist.Enabled = true;
					break;
				}
				default:
					throw new ArgumentOutOfRangeException();
			}
		}
	}
}
