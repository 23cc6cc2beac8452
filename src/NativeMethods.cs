/*
 * Declares user32 P/Invoke signatures for finding a child window and replacing its window
 * procedure. Messages can be passed on to the previous procedure through CallWindowProc, and
 * WinProc is the managed callback type that gets installed.
 */
using System;
using System.Runtime.InteropServices;

namespace FenbeVo
{
    public static class NativeMethods // *Assumes import of the System.Runtime.InteropServices library.
    {
        //WinProc function pointer
        public delegate IntPtr WinProc(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

        //Windows Messaging DLL calls needed to sub-class the ToolsOptions window
        [DllImport("user32", EntryPoint = "FindWindowEx",
        SetLastError = true,
        CharSet = CharSet.Unicode)]
        public static extern System.IntPtr
        FindWindowEx(System.IntPtr hwndParent, System.IntPtr hwndChildAfter,
        string lpszClass, string lpszWindow);

        /// <summary>
        /// The int overload takes a raw procedure address, such as a previously saved one; the
        /// delegate overload installs a managed callback, which must stay referenced so the garbage
        /// collector does not collect it while installed.
        /// </summary>
        [DllImport("user32", EntryPoint = "SetWindowLong")]
        public static extern int SetWindowLong(System.IntPtr hWnd, int nIndex, int newProc);
        [DllImport("user32", EntryPoint = "SetWindowLong")]
        public static extern int SetWindowLong(System.IntPtr hWnd, int nIndex, WinProc newProc);
        [DllImport("user32", EntryPoint = "CallWindowProc")]
        public static extern System.IntPtr CallWindowProc(System.IntPtr
        lpPrevWndFunc, System.IntPtr hWnd, int Msg, System.IntPtr wParam,
        System.IntPtr lParam);
    }
}
