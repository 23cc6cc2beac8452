using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using System;
using System.Runtime.InteropServices;

namespace FenbeVo
{
    public class TreeViewListen
    {
        public TreeViewListen()
        {
            ArcMap.Events.NewDocument += TreeViewListenOnNewDocument;
            ArcMap.Events.OpenDocument += TreeViewListenOnOpenDocument;
            ArcMap.Events.CloseDocument += TreeViewListenOnCloseDocument;
        }

        #region Callbacks

        private void TreeViewListenOnNewDocument()
        {
            SubclassTOC();
        }

        private void TreeViewListenOnOpenDocument()
        {
            SubclassTOC();
        }
        #endregion

        #region Subclassing Code

        /// <summary>
        /// hDispParent is the window actually subclassed and restored, while hDisplayHwnd only
        /// gates whether subclassing happens.
        /// </summary>
        private IntPtr hDispParent = (IntPtr)0;
        private IntPtr hDisplayHwnd = (IntPtr)0;
        /// <summary>
        /// Starts null, so a first selection of a non-layer item raises no event.
        /// </summary>
        private ILayer lastLayerSelected = null;
        private IntPtr lpOldDisplayWndProc = (IntPtr)0;
        private const int GWL_WNDPROC = -4;
        /// <summary>
        /// Holding the delegate in a field keeps it alive for as long as native code may call it.
        /// </summary>
        NativeMethods.WinProc newDisplayWndProc = null;

        // Raised when the current layer is changed
        public event EventHandler<TreeViewListenEventArgs> TocSelectionChanged;
        public enum TreeViewNotification
        {
            TVN_FIRST = -400,
            /// <summary>
            /// TVN_FIRST - 2 is -402 (ANSI) and TVN_FIRST - 51 is -451 (Unicode); both forms are
            /// checked.
            /// </summary>
            TVN_SELCHANGEDA = TVN_FIRST - 2,
            TVN_SELCHANGEDW = TVN_FIRST - 51
        }

        internal const int WM_NOTIFY = 0x4E;
        private struct NMHDR   // MSDN: NMHDR structure
        {
            public IntPtr hwndFrom;
            public int idFrom;
            public int code;
        }

        private void TreeViewListenOnCloseDocument()
        {
            UnSubclassTOC();
        }

        /// <summary>
        /// Setup subclassing on TOC to allow monitoring of the TOC for selection changes via the mouse click,
        /// but passes back any events back to the TOC that it is interested in.
        /// </summary>
        public void SubclassTOC()
        {
            FindTreeViewHwnds(); // HWND for the ESRI Tree Control within ESRI.ArcMap.Window
            if (hDisplayHwnd != IntPtr.Zero)
            {
                // Setup sub-classing so that we can process API calls to the TOC.
                // We have to store each sub-class instance against something so that it does
                // not get garbage collected away while the ArcGIS Desktop app thinks its still there!
                newDisplayWndProc = new NativeMethods.WinProc(DisplayWndProc);
                // The return value is the previous window procedure, which every message is
                // forwarded to.
                lpOldDisplayWndProc = (IntPtr)NativeMethods.SetWindowLong(hDispParent, GWL_WNDPROC, newDisplayWndProc);
            }
        }

        private void UnSubclassTOC()
        {
            // Stays zero when no tree window was found, so nothing is restored in that case.
            if (lpOldDisplayWndProc != IntPtr.Zero)
            {
                // restore previous wnd proc
                NativeMethods.SetWindowLong(hDispParent, GWL_WNDPROC, (int)lpOldDisplayWndProc);
            }
        }

        private void FindTreeViewHwnds()
        {
            IMxDocument pMxDoc = ArcMap.Document;

            // Has no break, so the last view named "Display" wins.
            for (int i = 0; i < pMxDoc.ContentsViewCount; i++)
            {
                if (pMxDoc.get_ContentsView(i).Name.Equals("Display"))
                {
                    hDispParent = new IntPtr(pMxDoc.get_ContentsView(i).hWnd);
                    hDisplayHwnd = NativeMethods.FindWindowEx(hDispParent, IntPtr.Zero, null, "Tree1");
                }
            }
        }

        private IntPtr DisplayWndProc(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam)
        {
            if (Msg == WM_NOTIFY)
            {
                // lParam of WM_NOTIFY points to an NMHDR header, and only its code field is read
                // here.
                NMHDR nmhdr = (NMHDR)Marshal.PtrToStructure(lParam, typeof(NMHDR));
                if (nmhdr.code == (int)TreeViewNotification.TVN_SELCHANGEDA ||
                    nmhdr.code == (int)TreeViewNotification.TVN_SELCHANGEDW)
                {
                    // SelectedItem may be a non-layer item, and then pLayer is null.
                    object obj = ArcMap.Document.SelectedItem;
                    ILayer pLayer = obj as ILayer;

                    // This is a reference comparison, so the event fires only when the selected
                    // object differs, including a change to or from null.
                    if (pLayer != lastLayerSelected)
                    {
                        lastLayerSelected = pLayer;
                        // Send event in case anyone is interested
                        if (TocSelectionChanged != null)
                        {
                            TreeViewListenEventArgs e = new TreeViewListenEventArgs();
                            e.Layer = pLayer;
                            TocSelectionChanged(this, e);
                        }
                    }
                }

                // Every message, handled or not, is passed on to the original procedure so the
                // tree keeps working.
                return NativeMethods.CallWindowProc(lpOldDisplayWndProc, hWnd, Msg, wParam, lParam);
            }
            else
                return NativeMethods.CallWindowProc(lpOldDisplayWndProc, hWnd, Msg, wParam, lParam);
        }
        #endregion
    }
}
