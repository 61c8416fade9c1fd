/*
 * A bordered text box that changes its back colour while focused, lets subscribers reject an edit
 * so the text reverts, and moves focus onward on Enter. Entering saves the current colour and
 * text, leaving restores the colour, and validation acts only when ValidateText has handlers.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace checkCIF_DFT
{
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(TextBox))]
    public class ValidatedTextBox : TextBox
    {
        [DefaultValue(typeof(Color), "Window")]
        public Color BackColorOnEdit { get; set; }

        [DefaultValue(typeof(Color), "Control")]
        public override Color BackColor { get => base.BackColor; set => base.BackColor = value; }

        public event System.ComponentModel.CancelEventHandler ValidateText;

        private Color normalBackColor;
        private string lastValue = "";

        public ValidatedTextBox()
        {
            BorderStyle = BorderStyle.FixedSingle;
            BackColorOnEdit = SystemColors.Window;
            BackColor = SystemColors.Control;
        }

        protected override void OnEnter(System.EventArgs e)
        {
            base.OnEnter(e);
            // Saved on each entry, so leaving restores the colour in effect when focus arrived.
            normalBackColor = BackColor;
            BackColor = BackColorOnEdit;
            lastValue = Text;
        }

        protected override void OnLeave(System.EventArgs e)
        {
            base.OnLeave(e);
            BackColor = normalBackColor;
        }

        protected override void OnValidating(System.ComponentModel.CancelEventArgs e)
        {
            base.OnValidating(e);
            if (ValidateText == null) return;
            // Handlers get fresh arguments; only a handler's cancel restores the text from entry
            // and keeps focus here.
            var revert = new System.ComponentModel.CancelEventArgs();
            ValidateText(this, revert);
            if (revert.Cancel) { Text = lastValue; e.Cancel = true; }
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // Claiming Enter as input keeps the form's dialog keys from taking it, so OnKeyDown
            // receives it.
            if ((keyData & Keys.KeyCode) == Keys.Enter)
            {
                return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Enter)
            {
                var form = FindForm();
                if (form != null)
                    form.SelectNextControl(this, forward: true, tabStopOnly: true, nested: true, wrap: true);
                e.Handled = true;
                // Stops the Enter from also being delivered to the box as a character.
                e.SuppressKeyPress = true;
            }
        }
    }
}
