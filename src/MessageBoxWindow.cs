/*
 * Finds a standard Windows dialog by its exact title and answers it with No by posting a command
 * message. Find must return a non-zero handle before AnswerNo has a window to send to.
 */
using System;
using System.Runtime.InteropServices;

namespace checkCIF_DFT
{
    internal static class MessageBoxWindow
    {
        /// <summary>
        /// Window class name that Windows uses for standard dialog boxes, message boxes among them.
        /// </summary>
        private const string DialogClassName = "#32770";
        private const int WM_COMMAND = 0x0111;
        private const int IDNO = 7;

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll")]
        private static extern bool PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Both class and title must match; FindWindow returns IntPtr.Zero when no such window
        /// exists.
        /// </summary>
        internal static IntPtr Find(string title)
        {
            return FindWindow(DialogClassName, title);
        }

        /// <summary>
        /// PostMessage queues the command and returns at once, so the dialog may still be open when
        /// this method returns.
        /// </summary>
        internal static void AnswerNo(IntPtr hwnd)
        {
            PostMessage(hwnd, WM_COMMAND, new IntPtr(IDNO), IntPtr.Zero);
        }
    }
}
