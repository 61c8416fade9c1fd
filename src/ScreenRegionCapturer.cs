/*
 * Captures screen regions as bitmaps and finds the visible frame rectangle of windows. Before each
 * capture it walks all visible top-level windows of the current process. For each one it hides
 * focus and keyboard-cue drawing, forces a repaint, and asks the window manager to draw no rounded
 * corners, backdrop or border colour. If any of those requests succeeded, it waits for the window
 * manager to finish composing and then copies the screen pixels. Frame bounds come from the window
 * manager's extended frame rectangle and are shrunk by one pixel on each side. The window changes
 * stay in place after the capture.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace checkCIF_DFT
{
    internal sealed class ScreenRegionCapturer
    {
        private const int DWMWA_EXTENDED_FRAME_BOUNDS = 9;
        private const int DWMWA_WINDOW_CORNER_PREFERENCE = 33;
        private const int DWMWCP_DONOTROUND = 1;
        private const int DWMWA_SYSTEMBACKDROP_TYPE = 38;
        private const int DWMSBT_NONE = 1;
        private const int DWMWA_BORDER_COLOR = 34;
        private const int DWMWA_COLOR_NONE = -2;
        private const int WM_CHANGEUISTATE = 0x0127;
        private const int UIS_SET = 1;
        private const int UISF_HIDEFOCUS = 0x0001;
        private const int UISF_HIDEACCEL = 0x0002;
        private const uint RDW_INVALIDATE = 0x0001;
        private const uint RDW_ALLCHILDREN = 0x0080;
        private const uint RDW_UPDATENOW = 0x0100;

        [DllImport("user32.dll")]
        private static extern bool GetWindowRect(IntPtr hWnd, out Rect lpRect);

        [DllImport("dwmapi.dll")]
        private static extern int DwmGetWindowAttribute(
            IntPtr hwnd,
            int dwAttribute,
            out Rect pvAttribute,
            int cbAttribute);

        [DllImport("dwmapi.dll")]
        private static extern int DwmSetWindowAttribute(
            IntPtr hwnd,
            int dwAttribute,
            ref int pvAttribute,
            int cbAttribute);

        [DllImport("dwmapi.dll")]
        private static extern int DwmFlush();

        [DllImport("user32.dll")]
        private static extern bool EnumWindows(EnumWindowsProc lpEnumFunc, IntPtr lParam);

        [DllImport("user32.dll")]
        private static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint lpdwProcessId);

        [DllImport("user32.dll")]
        private static extern bool IsWindowVisible(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        private static extern bool RedrawWindow(IntPtr hWnd, IntPtr lprcUpdate, IntPtr hrgnUpdate, uint flags);

        private delegate bool EnumWindowsProc(IntPtr hwnd, IntPtr lParam);

        private struct Rect
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        /// <summary>
        /// Each capture prepares the windows again, so windows opened since the last call are
        /// included. The result is 24-bit RGB with no alpha, and the caller owns and disposes the
        /// bitmap.
        /// </summary>
        internal Bitmap Capture(Rectangle screenBounds)
        {
            PrepareVisibleWindows();

            var bitmap = new Bitmap(screenBounds.Width, screenBounds.Height, PixelFormat.Format24bppRgb);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.CopyFromScreen(screenBounds.Location, Point.Empty, screenBounds.Size);
            }

            return bitmap;
        }

        /// <summary>
        /// The extended frame rectangle leaves out the invisible resize border. If the window
        /// manager call fails, form.Bounds is returned as it is, without the one-pixel inset.
        /// </summary>
        internal Rectangle GetWindowFrameScreenBounds(Form form)
        {
            Rect rect;
            if (DwmGetWindowAttribute(
                form.Handle,
                DWMWA_EXTENDED_FRAME_BOUNDS,
                out rect,
                Marshal.SizeOf(typeof(Rect))) != 0)
            {
                return form.Bounds;
            }

            return InsetFrame(rect);
        }

        /// <summary>
        /// Unlike the Form overload, this one falls back to GetWindowRect, insets that result too,
        /// and throws only when both reads fail.
        /// </summary>
        internal Rectangle GetWindowFrameScreenBounds(IntPtr hwnd)
        {
            Rect rect;
            if (DwmGetWindowAttribute(
                hwnd,
                DWMWA_EXTENDED_FRAME_BOUNDS,
                out rect,
                Marshal.SizeOf(typeof(Rect))) != 0 &&
                !GetWindowRect(hwnd, out rect))
            {
                throw new InvalidOperationException("Cannot read the bounds of the window.");
            }

            return InsetFrame(rect);
        }

        /// <summary>
        /// Trims one pixel from every edge. Example: frame edges (100,50)-(900,650) give a
        /// rectangle at (101,51) with size 798×598.
        /// </summary>
        private static Rectangle InsetFrame(Rect rect)
        {
            return Rectangle.FromLTRB(
                rect.Left + 1,
                rect.Top + 1,
                rect.Right - 1,
                rect.Bottom - 1);
        }

        private static void PrepareVisibleWindows()
        {
            // The low word is the action (UIS_SET) and the high word holds the flags, so this asks
            // the window to hide focus rectangles and accelerator underlines.
            IntPtr hideCues = new IntPtr((UISF_HIDEFOCUS | UISF_HIDEACCEL) << 16 | UIS_SET);
            // Only windows owned by this process are changed; windows of other programs are
            // skipped.
            uint processId = (uint)Process.GetCurrentProcess().Id;
            int preference = DWMWCP_DONOTROUND;
            int backdrop = DWMSBT_NONE;
            int borderColor = DWMWA_COLOR_NONE;
            bool changed = false;
            // The callback always returns true so enumeration goes on through every top-level
            // window. The delegate is used only during this synchronous call.
            EnumWindows(delegate(IntPtr hwnd, IntPtr lParam)
            {
                uint windowProcessId;
                GetWindowThreadProcessId(hwnd, out windowProcessId);
                if (windowProcessId != processId || !IsWindowVisible(hwnd))
                {
                    return true;
                }

                // The repaint runs after the cue change and uses RDW_UPDATENOW, so child controls
                // are redrawn without focus cues before the screen is copied.
                SendMessage(hwnd, WM_CHANGEUISTATE, hideCues, IntPtr.Zero);
                RedrawWindow(
                    hwnd,
                    IntPtr.Zero,
                    IntPtr.Zero,
                    RDW_INVALIDATE | RDW_ALLCHILDREN | RDW_UPDATENOW);
                // Each attribute is set separately, and a failed call, which returns a non-zero
                // HRESULT, is ignored. changed records whether at least one call succeeded.
                if (DwmSetWindowAttribute(
                    hwnd,
                    DWMWA_WINDOW_CORNER_PREFERENCE,
                    ref preference,
                    Marshal.SizeOf(typeof(int))) == 0)
                {
                    changed = true;
                }

                if (DwmSetWindowAttribute(
                    hwnd,
                    DWMWA_SYSTEMBACKDROP_TYPE,
                    ref backdrop,
                    Marshal.SizeOf(typeof(int))) == 0)
                {
                    changed = true;
                }

                if (DwmSetWindowAttribute(
                    hwnd,
                    DWMWA_BORDER_COLOR,
                    ref borderColor,
                    Marshal.SizeOf(typeof(int))) == 0)
                {
                    changed = true;
                }

                return true;
            }, IntPtr.Zero);
            // DwmFlush is called only when some attribute changed, so the capture happens after
            // the window manager has applied the new look.
            if (changed)
            {
                DwmFlush();
            }
        }
    }
}
