/*
 * Lets the user choose a central atom by label and a radius, then raises ApplyChanges so a
 * listener can act on those two values. OK and Apply both resolve the typed label against the atom
 * list and copy the spin box value into Radius before raising the event; OK also closes the
 * dialog. Label lookups that don't match CentralAtom read the atoms list, which only the
 * three-argument constructor assigns.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace checkCIF_DFT
{
    internal partial class AtomVicinityForm : Form
    {
        public Atom CentralAtom { get; set; }
        public float Radius { get; set; } = 3;
        readonly IReadOnlyList<Atom> atoms;

        public AtomVicinityForm() {
            InitializeComponent();
        }

        public AtomVicinityForm(Atom centralAtom, float radius, IReadOnlyList<Atom> atoms)
            : this() {
            this.CentralAtom = centralAtom;
            this.atoms = atoms;
            // A radius of 0 keeps the default of 3, so callers can pass 0 to mean unset.
            if (radius != 0)
            {
                this.Radius = radius;
            }

            SetControls();
        }

        #region Control population

        private void SetControls()
        {
            // The spin box accepts 0 to 5, so a Radius outside that range makes this assignment
            // throw.
            numericUpDownRadius.Value = (decimal)Radius;
            textBoxCentralAtomLabel.Text = CentralAtom?.Label ?? string.Empty;
        }

        #endregion Control population

        #region Events

        private void ButtonOk_Click(object sender, EventArgs e) {
            if (!TryResolveCentralAtom())
            {
                // buttonOk's DialogResult of OK would close the form; resetting it to None keeps
                // the dialog open after a failed lookup.
                DialogResult = DialogResult.None;
                return;
            }

            SetValues();
            OnApplyChanges(EventArgs.Empty);
            DialogResult = DialogResult.OK;
        }

        private void ButtonApply_Click(object sender, EventArgs e)
        {
            if (!TryResolveCentralAtom())
            {
                return;
            }

            SetValues();
            OnApplyChanges(EventArgs.Empty);
        }

        private void PictureBoxVicinity_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            e.Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

            var bounds = pictureBoxVicinity.ClientRectangle;
            // The smaller ratio lets the whole image fit without distortion, and it is then
            // centred; e.g. a 200×100 client area and a 400×100 image give scale = min(0.5, 1) =
            // 0.5, so it is drawn 200×50 at (0, 25).
            float scale = Math.Min(
                (float)bounds.Width / vicinityImage.Width,
                (float)bounds.Height / vicinityImage.Height
            );
            int width = (int)Math.Round(vicinityImage.Width * scale);
            int height = (int)Math.Round(vicinityImage.Height * scale);
            int x = (bounds.Width - width) / 2;
            int y = (bounds.Height - height) / 2;

            e.Graphics.DrawImage(vicinityImage, x, y, width, height);
        }

        #endregion Events

        private void SetValues()
        {
            // Only Radius is copied here because TryResolveCentralAtom has already set
            // CentralAtom, so it must run first.
            Radius = (float)numericUpDownRadius.Value;
        }

        private bool TryResolveCentralAtom() {
            var queriedLabel = textBoxCentralAtomLabel.Text.Trim();
            if (queriedLabel.Length == 0)
            {
                MessageBox.Show(
                  "Enter or pick a central atom.",
                  "Error",
                  MessageBoxButtons.OK,
                  MessageBoxIcon.Hand
                );
                return false;
            }

            // Skips the list scan when the text still names the current atom, e.g. after
            // SetCentralAtom.
            if (CentralAtom != null && CentralAtom.Label == queriedLabel)
            {
                return true;
            }

            // The match is exact and case-sensitive on the trimmed text, and the first matching
            // atom wins.
            for (int i = 0; i < atoms.Count; i++)
            {
                if (atoms[i].Label == queriedLabel)
                {
                    CentralAtom = atoms[i];
                    return true;
                }
            }

            MessageBox.Show(
              "No valid atom found under the label \"" + queriedLabel + "\"!",
              "Error",
              MessageBoxButtons.OK,
              MessageBoxIcon.Hand
            );
            return false;
        }

        public void SetCentralAtom(Atom atom)
        {
            CentralAtom = atom;
            textBoxCentralAtomLabel.Text = atom.Label;
        }
    }
}
