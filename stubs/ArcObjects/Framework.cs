// Stand-in for ESRI ArcObjects' ESRI.ArcGIS.Framework, ESRI.ArcGIS.ArcMapUI and ESRI.ArcGIS.Editor:
// the interfaces the add-in calls, and the ArcMap application and document that a host or a test
// hands to the add-in. The document has no contents views: there is no Win32 table of contents here.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Framework
{
    public interface IApplication
    {
        IDocument Document { get; }
        object FindExtensionByCLSID(UID extensionCLSID);
    }

    public interface IDocument
    {
        ICommandBars CommandBars { get; }
    }

    public interface ICommandBars
    {
        ICommandItem Find(object identifier, bool noRecurse, bool noCreate);
    }

    public interface ICommandItem
    {
        bool Group { get; set; }
    }

    public interface ICommandBar
    {
        int Count { get; }
        ICommandItem this[object index] { get; }
    }

    public interface IDockableWindowManager
    {
        IDockableWindow GetDockableWindow(UID dockWindowID);
    }

    public interface IDockableWindow
    {
        void Show(bool show);
    }

    /// <summary>A dockable window of the add-in, with the control that its OnCreateChild made.</summary>
    public class DockableWindowClass : IDockableWindow
    {
        public DockableWindowClass(Desktop.AddIns.DockableWindow window)
        {
            Child = Control.FromHandle(window.CreateChild());
        }

        public Control Child { get; }
        public bool Visible { get; private set; }

        public void Show(bool show) => Visible = show;
    }
}

namespace ESRI.ArcGIS.Editor
{
    public interface IEditor
    {
        Framework.IApplication Parent { get; }
    }
}

namespace ESRI.ArcGIS.ArcMapUI
{
    using ESRI.ArcGIS.Framework;

    public interface IMxApplication
    {
    }

    public interface IContentsView
    {
        string Name { get; }
        int hWnd { get; }
    }

    public interface IMxDocument
    {
        IMap FocusMap { get; }
        IActiveView ActiveView { get; }
        int ContentsViewCount { get; }
        object SelectedItem { get; set; }
        IContentsView get_ContentsView(int index);
        void UpdateContents();
    }

    public delegate void IDocumentEvents_NewDocumentEventHandler();
    public delegate void IDocumentEvents_OpenDocumentEventHandler();
    public delegate void IDocumentEvents_CloseDocumentEventHandler();

    public interface IDocumentEvents_Event
    {
        event IDocumentEvents_NewDocumentEventHandler NewDocument;
        event IDocumentEvents_OpenDocumentEventHandler OpenDocument;
        event IDocumentEvents_CloseDocumentEventHandler CloseDocument;
    }

    public class MxDocumentClass : IMxDocument, IDocument, IDocumentEvents_Event
    {
        private readonly MapClass map = new MapClass();

        public IMap FocusMap => map;
        public IActiveView ActiveView => map;
        public int ContentsViewCount => 0;
        public object SelectedItem { get; set; }
        /// <summary>The stand-in host has no command bars.</summary>
        public ICommandBars CommandBars => null;

#pragma warning disable CS0067 // the stand-in opens no other document
        public event IDocumentEvents_NewDocumentEventHandler NewDocument;
        public event IDocumentEvents_OpenDocumentEventHandler OpenDocument;
        public event IDocumentEvents_CloseDocumentEventHandler CloseDocument;
#pragma warning restore CS0067

        public IContentsView get_ContentsView(int index) => throw new ArgumentOutOfRangeException(nameof(index));

        /// <summary>The stand-in host redraws its table of contents from the map on its own.</summary>
        public void UpdateContents() { }
    }

    /// <summary>The ArcMap application: its document and the add-in's dockable windows.</summary>
    public class MxApplicationClass : IApplication, IMxApplication, IDockableWindowManager
    {
        private readonly Dictionary<string, DockableWindowClass> windows = new Dictionary<string, DockableWindowClass>();

        public IDocument Document { get; } = new MxDocumentClass();
        /// <summary>The dockable window classes that the add-in's manifest names, by id.</summary>
        public Dictionary<string, Type> DockableWindowTypes { get; } = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
        public IEnumerable<DockableWindowClass> DockableWindows => windows.Values;

        /// <summary>The stand-in has no extensions.</summary>
        public object FindExtensionByCLSID(UID extensionCLSID) => null;

        /// <summary>Creates the manifest's window once, then gives the same one back.</summary>
        public IDockableWindow GetDockableWindow(UID dockWindowID)
        {
            string id = (string)dockWindowID.Value;
            if (!windows.TryGetValue(id, out DockableWindowClass window) && DockableWindowTypes.TryGetValue(id, out Type type))
            {
                window = new DockableWindowClass((Desktop.AddIns.DockableWindow)Activator.CreateInstance(type));
                windows.Add(id, window);
            }
            return window;
        }
    }
}
