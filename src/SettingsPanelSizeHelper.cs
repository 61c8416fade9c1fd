using System.Windows.Forms;

namespace checkCIF_DFT
{
    static class SettingsPanelSizeHelper
    {
        /// <summary>
        /// Moves the splitter so Panel2 gets the settings' preferred width.
        /// </summary>
        public static void FitPanel2(SplitContainer splitContainer, Control settings)
        {
            FitGroupBoxes(settings);
            // Mono measures a table's Percent columns only when the table is AutoSize; docked Fill,
            // the table is laid out the same either way.
            settings.AutoSize = true;
            int preferredWidth = settings.GetPreferredSize(System.Drawing.Size.Empty).Width;
            // Reserve the right splitter so the settings panel does not scroll horizontally.
            int availableForPanel2 = splitContainer.Width - splitContainer.SplitterWidth
                - preferredWidth;

            // The splitter stays put when Panel1 would shrink to its minimum or below.
            if (availableForPanel2 > splitContainer.Panel1MinSize)
            {
                splitContainer.SplitterDistance = availableForPanel2;
            }
        }

        /// <summary>
        /// Docks the Fill child of each AutoSize group box under parent to Top instead, and gives
        /// the box that child's preferred width as its minimum. Mono sizes a group box from its
        /// children's current bounds: a Fill child makes the box taller on every layout, and a Top
        /// child adds no width. On .NET an AutoSize box lays out a Top child as it does a Fill one,
        /// and is already that wide.
        /// </summary>
        public static void FitGroupBoxes(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                // Inner boxes first, so their minimum widths count in the outer boxes' children.
                FitGroupBoxes(child);
                if (parent is GroupBox && parent.AutoSize && child.Dock == DockStyle.Fill)
                {
                    child.Dock = DockStyle.Top;
                    parent.MinimumSize = new System.Drawing.Size(
                        child.GetPreferredSize(System.Drawing.Size.Empty).Width + parent.Padding.Horizontal, 0);
                }
            }
        }
    }
}
