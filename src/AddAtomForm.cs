/*
 * Runs a dialog that adds one atom: an element symbol picked from a list ordered by atomic number,
 * a label, and three fractional coordinates. Whenever a known symbol is chosen, the label box gets
 * the symbol plus the smallest number not yet used as a label in the atomData list passed in. The
 * coordinate boxes filter keystrokes and clear text that does not parse when focus leaves them.
 * Add atom checks every field again, builds AddedAtom and asks before reusing a label; only then
 * does the dialog close with OK, after which callers read AddedAtom.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Numerics;
using System.Windows.Forms;

namespace checkCIF_DFT
{
    partial class AddAtomForm : Form
    {
        /// <summary>
        /// Atoms already present; this form only reads their labels and never changes the list.
        /// </summary>
        readonly List<AtomData> atomData;

        public Atom AddedAtom { get; private set; }

        public AddAtomForm(List<AtomData> atomData)
        {
            InitializeComponent();

            this.atomData = atomData;

            SetElementSymbolItems();
            // Must follow the assignment of atomData, because setting the combo text to "H" can
            // raise TextChanged, whose handler reads atomData to propose a label.
            SetInitialControlValues();
        }

        void SetElementSymbolItems()
        {
            List<ElementData> elementProperties = new List<ElementData>(ElementProperties.ElementDictionary.Values);
            // Sorting puts the symbols in atomic-number order instead of the dictionary's order.
            elementProperties.Sort((x, y) => x.elementNumber.CompareTo(y.elementNumber));
            for (int i = 0; i < elementProperties.Count; i++) comboBoxElementSymbol.Items.Add(elementProperties[i].elementSymbol);
        }
        void SetInitialControlValues()
        {
            comboBoxElementSymbol.Text = "H";
            textBoxX.Text = "0.000";
            textBoxY.Text = "0.000";
            textBoxZ.Text = "0.000";
        }

        void ButtonAddAtom_Click(object sender, EventArgs e)
        {
            if (!CheckDataValidity()) return;

            // AddedAtom is built before the label check because LabelAlreadyExists compares
            // against AddedAtom.Label; if the user answers No, AddedAtom stays set but the dialog
            // stays open.
            SetAddedAtomData();

            if (LabelAlreadyExists() && MessageBox.Show("An atom with this label already exists.\nDo you want to overwrite the existing data?", "Are you sure?", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes) return;

            DialogResult = DialogResult.OK;
        }

        void ComboBoxElementSymbol_TextChanged(object sender, EventArgs e)
        {
            // Text that is not a known symbol leaves the current label untouched.
            if (!ElementProperties.ElementDictionary.ContainsKey(comboBoxElementSymbol.Text)) return;

            string elementSymbol = comboBoxElementSymbol.Text;
            HashSet<string> labels = GetExistingLabels();

            int number = 1;
            // Example: if the labels C1 and C2 exist, the loop tries C1 and C2 and stops at C3;
            // the comparison is case-sensitive.
            string label = elementSymbol + number;
            while (labels.Contains(label)) label = elementSymbol + ++number;

            textBoxAtomLabel.Text = label;
        }
        void TextBoxCoordinate_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox textBox = (TextBox)sender;
            // Allowed keys: at most one '.', a single '-' only when the caret is at position 0,
            // the digits 0 to 9 (character codes 48 to 57) and backspace (code 8); every other key
            // is dropped.
            if (e.KeyChar == '.')
            {
                if (textBox.Text.IndexOf('.') >= 0) e.Handled = true;
            }
            else if (e.KeyChar == '-')
            {
                if (textBox.SelectionStart != 0 || textBox.Text.IndexOf('-') >= 0) e.Handled = true;
            }
            else if (e.KeyChar < 48 || 57 < e.KeyChar)
            {
                if (e.KeyChar != 8) e.Handled = true;
            }
        }
        void TextBoxCoordinate_Validating(object sender, CancelEventArgs e)
        {
            TextBox textBox = (TextBox)sender;
            // Text such as "-" or "." passes the key filter but does not parse; it is cleared
            // without cancelling the focus change, so CheckDataValidity later reports the empty
            // field.
            if (!float.TryParse(textBox.Text, out float coordinate)) textBox.Text = "";
        }

        bool CheckDataValidity()
        {
            // Starting from null makes the first appended error begin with "\n" when the symbol
            // check passed; TrimStart removes that before the message is shown.
            string message = null;

            string elementSymbol = comboBoxElementSymbol.Text.Trim();
            if (!ElementProperties.ElementDictionary.ContainsKey(elementSymbol)) message = "Symbol '" + elementSymbol + "' is not recognized as an existing element symbol!";

            if (string.IsNullOrWhiteSpace(textBoxAtomLabel.Text)) message += "\nThe atom label cannot be empty!";

            if (!(float.TryParse(textBoxX.Text, out float _))) message += "\nValue '" + textBoxX.Text + "' is not a valid x coordinate!";
            if (!(float.TryParse(textBoxY.Text, out float _))) message += "\nValue '" + textBoxY.Text + "' is not a valid y coordinate!";
            if (!(float.TryParse(textBoxZ.Text, out float _))) message += "\nValue '" + textBoxZ.Text + "' is not a valid z coordinate!";

            if (message != null)
            {
                MessageBox.Show(message.TrimStart('\n'), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else return true;
        }
        bool LabelAlreadyExists()
        {
            // Exact, case-sensitive match against the trimmed label.
            return atomData.Exists(atom => atom.Label == AddedAtom.Label);
        }
        void SetAddedAtomData()
        {
            // These parses only succeed because CheckDataValidity already passed, as
            // ButtonAddAtom_Click makes sure.
            float x = float.Parse(textBoxX.Text), y = float.Parse(textBoxY.Text), z = float.Parse(textBoxZ.Text);
            AddedAtom = new Atom
            {
                Symbol = comboBoxElementSymbol.Text.Trim(),
                Label = textBoxAtomLabel.Text.Trim(),
                CoordFract = new Vector3(x, y, z),
            };
        }

        HashSet<string> GetExistingLabels()
        {
            HashSet<string> labels = new HashSet<string>();
            for (int i = 0; i < atomData.Count; i++) labels.Add(atomData[i].Label);
            return labels;
        }
    }
}
