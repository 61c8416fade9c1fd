/*
 * Finds the screen rectangles of a WinForms combo box's drop-down list and of single items in it,
 * using Win32 calls. Both public methods first ask Windows for the combo box's internal list
 * window through GetInfo, then measure that window. The list rectangle comes straight from
 * GetWindowRect in screen coordinates. An item rectangle comes from the list box in client
 * coordinates, so its corner is shifted to screen coordinates. Any failed read raises
 * InvalidOperationException rather than returning an empty rectangle.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace checkCIF_DFT
{
    internal static class ComboBoxDropDown
    {
        /// <summary>
        /// Asks a list box for one item's rectangle, which comes back in the list box's client
        /// coordinates.
        /// </summary>
        private const int LB_GETITEMRECT = 0x0198;
        private const int LB_ERR = -1;

        [DllImport("user32.dll")]
        private static extern bool GetComboBoxInfo(IntPtr hwndCombo, ref ComboBoxInfo pcbi);

        [DllImport("user32.dll")]
        private static extern bool GetWindowRect(IntPtr hWnd, out Rect lpRect);

        [DllImport("user32.dll")]
        private static extern bool ClientToScreen(IntPtr hWnd, ref Point lpPoint);

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, ref Rect lParam);

        /// <summary>
        /// GetWindowRect already yields screen coordinates, so the native left, top, right and
        /// bottom map straight onto a Rectangle with no conversion.
        /// </summary>
        internal static Rectangle GetListScreenBounds(ComboBox comboBox)
        {
            var info = GetInfo(comboBox);
            Rect rect;
            if (!GetWindowRect(info.hwndList, out rect))
            {
                throw new InvalidOperationException("Cannot read the bounds of the combo box list.");
            }

            return Rectangle.FromLTRB(rect.Left, rect.Top, rect.Right, rect.Bottom);
        }

        /// <summary>
        /// The index goes to the list box unchecked; an index the list box rejects makes it return
        /// LB_ERR, which becomes an exception here.
        /// </summary>
        internal static Rectangle GetItemScreenBounds(ComboBox comboBox, int index)
        {
            var info = GetInfo(comboBox);
            Rect rect = default(Rect);
            if (SendMessage(info.hwndList, LB_GETITEMRECT, new IntPtr(index), ref rect) == new IntPtr(LB_ERR))
            {
                throw new InvalidOperationException(string.Format(
                    "Cannot read the bounds of combo box item {0}.",
                    index));
            }

            // Only the top-left corner is converted to screen coordinates; width and height are
            // the same in both coordinate systems, so they come from the client rectangle.
            var topLeft = new Point(rect.Left, rect.Top);
            ClientToScreen(info.hwndList, ref topLeft);
            return new Rectangle(topLeft.X, topLeft.Y, rect.Right - rect.Left, rect.Bottom - rect.Top);
        }

        /// <summary>
        /// cbSize must be set before the call so Windows knows which structure layout is passed.
        /// Reading comboBox.Handle creates the native control if it does not exist yet. A zero list
        /// handle is treated as failure, as is a false return.
        /// </summary>
        private static ComboBoxInfo GetInfo(ComboBox comboBox)
        {
            ComboBoxInfo info = new ComboBoxInfo();
            info.cbSize = Marshal.SizeOf(typeof(ComboBoxInfo));
            if (!GetComboBoxInfo(comboBox.Handle, ref info) || info.hwndList == IntPtr.Zero)
            {
                throw new InvalidOperationException("The combo box has no list window.");
            }

            return info;
        }

        /// <summary>
        /// Field order and types must match the native layout, because Windows fills this structure
        /// in place.
        /// </summary>
        private struct ComboBoxInfo
        {
            public int cbSize;
            public Rect rcItem;
            public Rect rcButton;
            public int stateButton;
            public IntPtr hwndCombo;
            public IntPtr hwndEdit;
            public IntPtr hwndList;
        }

        /// <summary>
        /// Native rectangle stored as edges rather than position and size; Right and Bottom lie one
        /// past the last pixel.
        /// </summary>
        private struct Rect
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }
    }
}
