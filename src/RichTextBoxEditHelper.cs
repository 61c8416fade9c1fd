/*
 * Gives a RichTextBox a standard edit context menu whose items follow the box's state.
 * AttachContextMenu builds the menu once and wires each item to the matching RichTextBox action.
 * Its Opening handler calls SetItemsEnabled, so enabled states are worked out again each time the
 * menu opens rather than tracked.
 */
using System.Windows.Forms;

namespace checkCIF_DFT
{
    static class RichTextBoxEditHelper
    {
        /// <summary>
        /// A read-only box allows only Copy and Select All. Select All is disabled when the text is
        /// empty or already fully selected.
        /// </summary>
        public static void SetItemsEnabled(
            RichTextBox rtb,
            ToolStripItem undo, ToolStripItem redo, ToolStripItem cut, ToolStripItem copy,
            ToolStripItem paste, ToolStripItem delete, ToolStripItem selectAll)
        {
            undo.Enabled = !rtb.ReadOnly && rtb.CanUndo;
            redo.Enabled = !rtb.ReadOnly && rtb.CanRedo;
            cut.Enabled = !rtb.ReadOnly && rtb.SelectionLength > 0;
            copy.Enabled = rtb.SelectionLength > 0;
            paste.Enabled = !rtb.ReadOnly && Clipboard.ContainsText();
            delete.Enabled = !rtb.ReadOnly && rtb.SelectionLength > 0;
            selectAll.Enabled = rtb.TextLength > 0 && rtb.SelectionLength < rtb.TextLength;
        }

        public static void AttachContextMenu(RichTextBox rtb)
        {
            // A box that already has any context menu is left alone, so a second call neither
            // replaces nor duplicates the menu.
            if (rtb.ContextMenuStrip != null)
            {
                return;
            }

            var menu = new ContextMenuStrip();
            var undo = new ToolStripMenuItem("Undo", null, (s, e) => rtb.Undo());
            var redo = new ToolStripMenuItem("Redo", null, (s, e) => rtb.Redo());
            var cut = new ToolStripMenuItem("Cut", null, (s, e) => rtb.Cut());
            var copy = new ToolStripMenuItem("Copy", null, (s, e) => rtb.Copy());
            var paste = new ToolStripMenuItem("Paste", null, (s, e) => rtb.Paste());
            // Setting the selected text to empty deletes it without touching the clipboard.
            var delete = new ToolStripMenuItem("Delete", null, (s, e) => rtb.SelectedText = "");
            var selectAll = new ToolStripMenuItem("Select All", null, (s, e) => rtb.SelectAll());

            menu.Items.Add(undo);
            menu.Items.Add(redo);
            menu.Items.Add(new ToolStripSeparator());
            menu.Items.Add(cut);
            menu.Items.Add(copy);
            menu.Items.Add(paste);
            menu.Items.Add(delete);
            menu.Items.Add(new ToolStripSeparator());
            menu.Items.Add(selectAll);

            menu.Opening += (s, e) => SetItemsEnabled(rtb, undo, redo, cut, copy, paste, delete, selectAll);
            rtb.ContextMenuStrip = menu;
        }
    }
}
