/*
 * Lets the user edit a list of atoms through a grid bound to AtomData rows, where each row's Index
 * points at its atom in AtomsNew, so the grid can be sorted without reordering AtomsNew. A cell
 * edit runs through CellBeginEdit, which remembers the old text, then CellValidating, which
 * rejects empty text, duplicate labels and unparsable coordinates, then CellEndEdit, which writes
 * the row back to its atom. Adding, removing or editing atoms keeps atomData and AtomsNew in step
 * and then raises ApplyChanges. A modeless hydrogen form is held in one field while it is open and
 * adds atoms through its own ApplyChanges event.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Numerics;
using System.Windows.Forms;

using checkCIF_DFT.Properties;

namespace checkCIF_DFT
{
    internal partial class EditStructureForm : Form
    {
        /// <summary>
        /// Title prefix; the Load handler appends the structure name after " - ".
        /// </summary>
        private const string DefaultFormName = "Edit Structure";

        /// <summary>
        /// These must equal the Name values given to the grid columns, because the edit handlers
        /// compare against cell.OwningColumn.Name.
        /// </summary>
        private const string ColumnNameSymbol = "Symbol";
        private const string ColumnNameLabel = "Label";
        private const string ColumnNameX = "X";
        private const string ColumnNameY = "Y";
        private const string ColumnNameZ = "Z";

        /// <summary>
        /// Horizontal DPI divided by 96, e.g. 144 DPI gives 1.5; it scales the toolbar images, the
        /// row height and the minimum form size.
        /// </summary>
        private readonly float dpiScale;
        /// <summary>
        /// Non-null only while the hydrogen form is open; AddHydrogenForm_Disposed sets it back to
        /// null.
        /// </summary>
        private AddHydrogenForm addHydrogenForm;
        private ImageList imageListAtoms;
        /// <summary>
        /// Cell text captured when editing began, or null if the value was not a string; the
        /// validating and end-edit handlers use it to skip unchanged cells and to restore rejected
        /// ones.
        /// </summary>
        private string cellLastValue;

        public Project Project { get; }
        public List<Atom> AtomsNew { get; }
        /// <summary>
        /// Grid rows in display order; both grid row numbers and BindingSource positions are
        /// positions in this list, not atom indices.
        /// </summary>
        private readonly List<AtomData> atomData = new List<AtomData>();

        /// <summary>
        /// Raised after every accepted cell edit, atom addition and atom removal.
        /// </summary>
        public event EventHandler ApplyChanges;

        public EditStructureForm(Project project)
        {
            InitializeComponent();

            Project = project;
            AtomsNew = new List<Atom>(project.StructureInput.Atoms);
            using (Graphics graphics = CreateGraphics())
            {
                // Order matters below: the image list must exist before SetScaledAppearance reads
                // its ImageSize and before SetAtomData calls GetAtomImage.
                dpiScale = graphics.DpiX / 96.0f;
            }
            SetAtomImageList();
            SetScaledAppearance();
            SetSymbolColumnItems();
            SetAtomData();
            atomDataBindingSource.DataSource = atomData;
        }

        /// <summary>
        /// Forwards the pick to an open hydrogen form, then selects the first row whose label
        /// matches; a label with no row leaves the selection unchanged.
        /// </summary>
        public void HandleAtomPicked(Atom atom)
        {
            if (addHydrogenForm != null)
            {
                addHydrogenForm.HandleAtomPicked(atom);
            }

            int index = atomData.FindIndex(a => a.Label == atom.Label);
            if (index == -1)
            {
                return;
            }
            SelectGridViewRow(index);
        }

        internal Form OpenAddHydrogenForm()
        {
            // Goes through the click handler so an already open hydrogen form is brought forward
            // instead of a second one being created.
            ToolStripButtonAddHAtom_Click(this, EventArgs.Empty);
            return addHydrogenForm;
        }

        /// <summary>
        /// Shows the dialog modelessly and returns it; unlike the toolbar handler, this method does
        /// not add its result to the atom lists.
        /// </summary>
        internal Form OpenAddAtomForm()
        {
            AddAtomForm addAtomDialog = new AddAtomForm(atomData);
            addAtomDialog.Show(this);
            return addAtomDialog;
        }

        /// <summary>
        /// Builds an icon array indexed by atomic number, so GetElementNumber's result can be used
        /// directly as an image index; slot 0 and any number without an "atom_" resource get the
        /// unknown icon.
        /// </summary>
        private void SetAtomImageList()
        {
            List<ElementData> elementsByNumbers = GetElementsByNumber();
            int lastElementNumber = elementsByNumbers[elementsByNumbers.Count - 1].elementNumber;
            Icon unknownIcon = (Icon)Resources.ResourceManager.GetObject("atom_unknown");
            Icon[] iconsForImageList = new Icon[lastElementNumber + 1];  // Index 0 holds the unknown icon.
            iconsForImageList[0] = unknownIcon;
            for (int index = 0; index < elementsByNumbers.Count; ++index)
            {
                string elementSymbol = ElementProperties.GetChemicalSymbol(elementsByNumbers[index].elementSymbol);
                iconsForImageList[elementsByNumbers[index].elementNumber] = (Icon)Resources.ResourceManager.GetObject("atom_" + elementSymbol);
            }
            for (int index = 0; index < iconsForImageList.Length; ++index)
            {
                if (iconsForImageList[index] == null)
                {
                    iconsForImageList[index] = unknownIcon;
                }
            }
            // Adding the list to components means Dispose releases it along with the form.
            imageListAtoms = ImageListHelper.CreateScaled(this, 16, iconsForImageList);
            components.Add(imageListAtoms);
        }

        private void SetScaledAppearance()
        {
            // For example, at dpiScale 1.5 the toolbar images are drawn at 30 by 30 pixels.
            int x = (int)(20.0f * dpiScale);
            toolStrip1.ImageScalingSize = new Size(x, x);
            toolStripDropDownButtonSort.Image = (Image)Resources.ResourceManager.GetObject("sortAtoms_24x24");
            toolStripButtonAddAtom.Image = (Image)Resources.ResourceManager.GetObject("addAtom_24x24");
            toolStripButtonAddHAtom.Image = (Image)Resources.ResourceManager.GetObject("addHAtom_24x24");
            toolStripButtonRemoveAtoms.Image = (Image)Resources.ResourceManager.GetObject("removeAtoms_24x24");

            // Rows are as tall as an atom image plus 8 scaled pixels of padding.
            dataGridViewAtoms.RowTemplate.Height = imageListAtoms.ImageSize.Height + (int)(8.0f * dpiScale);
        }

        /// <summary>
        /// Combo box choices appear in atomic number order.
        /// </summary>
        private void SetSymbolColumnItems()
        {
            List<ElementData> elementsByNumber = GetElementsByNumber();
            for (int index = 0; index < elementsByNumber.Count; ++index)
            {
                columnSymbol.Items.Add(elementsByNumber[index].elementSymbol);
            }
        }

        private void SetAtomData()
        {
            for (int index = 0; index < AtomsNew.Count; ++index)
            {
                AddAtomData(AtomsNew[index], index);
            }
        }

        /// <summary>
        /// The index passed in becomes AtomData.Index, which must be the atom's position in
        /// AtomsNew.
        /// </summary>
        private void AddAtomData(Atom addedAtom, int index)
        {
            Image atomImage = GetAtomImage(addedAtom.Symbol);
            atomData.Add(new AtomData(index, addedAtom, atomImage));
        }

        private void EditStructureForm_Load(object sender, EventArgs e)
        {
            // Keeps the grid from opening with a row already selected.
            dataGridViewAtoms.ClearSelection();
            MinimumSize = new Size((int)(400.0f * dpiScale), (int)(300.0f * dpiScale));
            Text = DefaultFormName + " - " + Project.StructureInput.Name;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // The hydrogen form is owned by this form's owner, so it is closed here with this form.
            addHydrogenForm?.Close();
            base.OnFormClosed(e);
        }

        private void DataGridViewAtoms_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            object cellValue = dataGridViewAtoms.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            cellLastValue = cellValue as string;
        }

        /// <summary>
        /// Unchanged text skips every check; on rejection e.Cancel keeps the editor open and the
        /// cell is reset to the text it had when editing began.
        /// </summary>
        private void DataGridViewAtoms_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            string cellValue = e.FormattedValue?.ToString();
            if (Equals(cellValue, cellLastValue))
            {
                return;
            }

            DataGridViewCell cell = dataGridViewAtoms.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if (string.IsNullOrWhiteSpace(cellValue))
            {
                MessageBox.Show("Cell cannot be empty!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
                cell.Value = cellLastValue;
                return;
            }

            string columnName = cell.OwningColumn.Name;
            if (columnName == ColumnNameLabel)
            {
                // The BindingSource is over atomData, so the row number indexes the same row
                // object the grid shows.
                AtomData editedData = (AtomData)atomDataBindingSource[e.RowIndex];
                if (!ValidateLabel(editedData, cellValue))
                {
                    e.Cancel = true;
                    cell.Value = cellLastValue;
                }
            }
            else if (columnName == ColumnNameX || columnName == ColumnNameY || columnName == ColumnNameZ)
            {
                if (!ValidateCoordinate(cellValue))
                {
                    e.Cancel = true;
                    cell.Value = cellLastValue;
                }
            }
        }

        /// <summary>
        /// Runs after the value is committed; a Symbol change also swaps the row image, and every
        /// accepted change copies the whole row back to its atom before notifying listeners.
        /// </summary>
        private void DataGridViewAtoms_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell cell = dataGridViewAtoms.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if (Equals(cell.Value?.ToString(), cellLastValue))
            {
                return;
            }

            AtomData data = (AtomData)atomDataBindingSource[e.RowIndex];
            string columnName = cell.OwningColumn.Name;
            if (columnName == ColumnNameSymbol)
            {
                data.Image = GetAtomImage(data.Symbol);
                atomDataBindingSource.ResetBindings(false);
            }
            ApplyAtomDataToAtom(data);
            OnApplyChanges(EventArgs.Empty);
        }

        /// <summary>
        /// Acts only when the item becomes checked, so the unchecking done in
        /// SortToolStripMenuItem_Click does not trigger a sort.
        /// </summary>
        private void LabelToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            if (!labelToolStripMenuItem.Checked)
            {
                return;
            }
            SortItemsByLabels();
        }

        private void IndexToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            if (!defaultToolStripMenuItem.Checked)
            {
                return;
            }
            SortItemsByIndex();
        }

        /// <summary>
        /// Makes the sort items behave like radio buttons: when the clicked item ends up checked,
        /// every other menu item in the same drop-down is unchecked.
        /// </summary>
        private void SortToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem pressedMenuItem = (ToolStripMenuItem)sender;
            if (!pressedMenuItem.Checked)
            {
                return;
            }

            for (int index = 0; index < pressedMenuItem.Owner.Items.Count; ++index)
            {
                ToolStripItem item = pressedMenuItem.Owner.Items[index];
                if (item == pressedMenuItem)
                {
                    continue;
                }

                if (item is ToolStripMenuItem toolStripMenuItem)
                {
                    toolStripMenuItem.Checked = false;
                }
            }
        }

        /// <summary>
        /// atomData and AtomsNew always have equal length here, so the new row's Index, taken from
        /// atomData.Count, equals the position the atom takes when appended to AtomsNew.
        /// </summary>
        private void ToolStripButtonAddAtom_Click(object sender, EventArgs e)
        {
            using (AddAtomForm addAtomDialog = new AddAtomForm(atomData))
            {
                if (addAtomDialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                Atom addedAtom = addAtomDialog.AddedAtom;
                AddAtomDataToEnd(addedAtom);
                AtomsNew.Add(addedAtom);

                OnApplyChanges(EventArgs.Empty);
            }
        }

        private void ToolStripButtonAddHAtom_Click(object sender, EventArgs e)
        {
            if (addHydrogenForm != null)
            {
                addHydrogenForm.BringToFront();
                addHydrogenForm.Focus();
                return;
            }

            // The form is owned by this form's Owner rather than by this form, which is why
            // OnFormClosed closes it explicitly.
            addHydrogenForm = new AddHydrogenForm(AtomsNew);
            addHydrogenForm.ApplyChanges += AddHydrogenForm_ApplyChanges;
            addHydrogenForm.Disposed += AddHydrogenForm_Disposed;
            addHydrogenForm.Show(Owner);
        }

        /// <summary>
        /// Works in two index spaces: selected grid rows are removed from atomData from the highest
        /// position down so lower positions stay valid, then their atom indices are removed from
        /// AtomsNew the same way. Each remaining Index is then lowered by the number of removed
        /// indices below it.
        /// </summary>
        private void ToolStripButtonRemoveAtoms_Click(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection selectedRows = dataGridViewAtoms.SelectedRows;
            List<int> selectedIndeces = new List<int>();
            for (int index = 0; index < selectedRows.Count; ++index)
            {
                selectedIndeces.Add(selectedRows[index].Index);
            }
            selectedIndeces.Sort();

            List<int> removedIndeces = new List<int>();
            for (int index = selectedIndeces.Count - 1; index >= 0; --index)
            {
                int selectedIndex = selectedIndeces[index];
                removedIndeces.Add(atomData[selectedIndex].Index);
                atomData.RemoveAt(selectedIndex);
            }
            removedIndeces.Sort();
            for (int index = removedIndeces.Count - 1; index >= 0; --index)
            {
                AtomsNew.RemoveAt(removedIndeces[index]);
            }

            for (int index = 0; index < atomData.Count; ++index)
            {
                // Remaining indices are never in the removed list, so the search always misses;
                // e.g. with removed [1, 3], Index 4 gives ~2, becomes 2 and ends as 2, while Index
                // 2 ends as 1.
                int adjustment = removedIndeces.BinarySearch(atomData[index].Index);
                if (adjustment < 0)
                {
                    // The index of the first element greater than the item.
                    adjustment = ~adjustment;
                }
                atomData[index].Index -= adjustment;
            }
            atomDataBindingSource.ResetBindings(false);
            OnApplyChanges(EventArgs.Empty);
        }

        /// <summary>
        /// Builds one hydrogen atom from the settings of the form that raised the event and the
        /// current AtomsNew, then appends it exactly as an added atom is.
        /// </summary>
        private void AddHydrogenForm_ApplyChanges(object sender, EventArgs e)
        {
            AddHydrogenForm addHydrogen = (AddHydrogenForm)sender;
            AddHydrogen addHydrogenCalculator = new AddHydrogen();
            Atom addedAtom = addHydrogenCalculator.CreateHydrogenAtom(addHydrogen.DistanceMode, addHydrogen.AtomX1, addHydrogen.AtomX2, addHydrogen.Distance, AtomsNew);
            AddAtomDataToEnd(addedAtom);
            AtomsNew.Add(addedAtom);
            OnApplyChanges(EventArgs.Empty);
        }

        /// <summary>
        /// Clearing the field lets the next Add H click create a fresh form.
        /// </summary>
        private void AddHydrogenForm_Disposed(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }
            addHydrogenForm = null;
        }

        /// <summary>
        /// The edited row is excluded so keeping its own label passes; the string comparison is
        /// case-sensitive, so "C1" and "c1" may coexist.
        /// </summary>
        private bool ValidateLabel(AtomData edited, string label)
        {
            bool isUnique = !atomData.Exists(atom => atom != edited && atom.Label == label);
            if (!isUnique)
            {
                MessageBox.Show("The label '" + label + "' is already represented in this atom list!\n"
                    + "Please find a different unique label to identify the edited atom.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return isUnique;
        }

        /// <summary>
        /// Uses the current culture's number format; ApplyAtomDataToAtom parses with float.Parse
        /// under the same culture, so any text accepted here parses there too.
        /// </summary>
        private bool ValidateCoordinate(string coordinateStr)
        {
            bool isValid = float.TryParse(coordinateStr, out _);
            if (!isValid)
            {
                MessageBox.Show("'" + coordinateStr + "' is an invalid coordinate value!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return isValid;
        }

        private void SortItemsByLabels()
        {
            atomData.Sort((x, y) => CompareAtomDataByLabels(x, y));
            atomDataBindingSource.ResetBindings(false);
        }

        private void SortItemsByIndex()
        {
            atomData.Sort((x, y) => { return x.Index.CompareTo(y.Index); });
            atomDataBindingSource.ResetBindings(false);
        }

        /// <summary>
        /// Orders by atomic number first, with unknown symbols (number 0) first, then by the number
        /// following the symbol, so C2 comes before C10, which a plain string comparison would
        /// reverse.
        /// </summary>
        private int CompareAtomDataByLabels(AtomData x, AtomData y)
        {
            int xAtomicNumber = GetElementNumber(x.Symbol);
            int yAtomicNumber = GetElementNumber(y.Symbol);
            if (xAtomicNumber > yAtomicNumber)
            {
                return 1;
            }
            if (yAtomicNumber > xAtomicNumber)
            {
                return -1;
            }

            if (x.Label.Length == 1 && y.Label.Length == 1)
            {
                // We can't further separate these atoms as the label equals the symbol (e.g. H and H).
                return 0;
            }

            // Labels that do not begin with their symbol, ignoring case, fall back to plain string
            // comparison.
            if (!x.Label.StartsWith(x.Symbol, StringComparison.OrdinalIgnoreCase)
                || !y.Label.StartsWith(y.Symbol, StringComparison.OrdinalIgnoreCase))
            {
                return x.Label.CompareTo(y.Label);
            }

            if (TryGetStartingNumber(x.Label.Substring(x.Symbol.Length), out int xNumber)
                && TryGetStartingNumber(y.Label.Substring(y.Symbol.Length), out int yNumber))
            {
                return xNumber.CompareTo(yNumber);
            }
            return x.Label.CompareTo(y.Label);
        }

        /// <summary>
        /// Reads the digits at the start of the text, e.g. "12A" gives 12 and "A1" gives false; a
        /// digit run too long for int fails int.TryParse and the caller falls back to string
        /// comparison.
        /// </summary>
        private bool TryGetStartingNumber(string line, out int number)
        {
            number = 0;

            if (string.IsNullOrEmpty(line))
            {
                return false;
            }

            int lastDigitIndex;
            // The loop has no body; it stops with lastDigitIndex equal to the count of leading
            // digits.
            for (lastDigitIndex = 0; lastDigitIndex < line.Length && char.IsDigit(line[lastDigitIndex]); ++lastDigitIndex) ;

            if (lastDigitIndex == 0)
            {
                return false;
            }
            return int.TryParse(line.Substring(0, lastDigitIndex), out number);
        }

        /// <summary>
        /// The new row goes to the end of atomData even when the grid is sorted by label, and is
        /// selected and scrolled into view.
        /// </summary>
        private void AddAtomDataToEnd(Atom addedAtom)
        {
            int index = atomData.Count;
            AddAtomData(addedAtom, index);
            atomDataBindingSource.ResetBindings(false);
            SelectGridViewRow(atomData.Count - 1);
        }

        /// <summary>
        /// data.Index locates the atom regardless of grid order; the coordinate text was already
        /// checked by ValidateCoordinate.
        /// </summary>
        private void ApplyAtomDataToAtom(AtomData data)
        {
            Atom atom = AtomsNew[data.Index];
            atom.Symbol = data.Symbol;
            atom.Label = data.Label;
            atom.CoordFract = new Vector3(float.Parse(data.X), float.Parse(data.Y), float.Parse(data.Z));
        }

        private List<ElementData> GetElementsByNumber()
        {
            List<ElementData> elementsByNumber = new List<ElementData>(ElementProperties.ElementDictionary.Values);
            elementsByNumber.Sort((x, y) => x.elementNumber.CompareTo(y.elementNumber));
            return elementsByNumber;
        }

        /// <summary>
        /// Returns 0 for unknown symbols, which is also the unknown icon's slot in the image list.
        /// </summary>
        private int GetElementNumber(string symbol)
        {
            if (ElementProperties.ElementDictionary.TryGetValue(symbol, out ElementData mapValue))
            {
                return mapValue.elementNumber;
            }
            return 0;
        }

        private Image GetAtomImage(string symbol)
        {
            // Get element number by symbol.
            int imageIndex = GetElementNumber(symbol);

            // Fall back to unknown.
            if (imageIndex >= imageListAtoms.Images.Count)
            {
                imageIndex = 0;
            }

            return imageListAtoms.Images[imageIndex];
        }

        /// <summary>
        /// Index is a position in atomData, which equals the grid row number.
        /// </summary>
        private void SelectGridViewRow(int index)
        {
            dataGridViewAtoms.ClearSelection();
            dataGridViewAtoms.Rows[index].Selected = true;
            dataGridViewAtoms.FirstDisplayedScrollingRowIndex = index;
        }

        private void OnApplyChanges(EventArgs e)
        {
            ApplyChanges?.Invoke(this, e);
        }
    }
}
