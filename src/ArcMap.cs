/*
 * Gives the add-in static access to the running ArcMap application and to objects reached through
 * it. The application hook is looked up on first use and cached in a static field. The document,
 * window manager, editor and event properties are derived from it on each read, so they follow
 * whatever document is current.
 */
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Desktop.AddIns;
using FenbeVo.Internal;
using ESRI.ArcGIS.esriSystem;

namespace FenbeVo
{
    internal static class ArcMap
    {
        private static IApplication s_app = null;
        private static IDocumentEvents_Event s_docEvent;
        public static IApplication Application
        {
            get
            {
                if (s_app == null)
                {
                    s_app = AddInStartupObject.GetHook<IMxApplication>() as IApplication;
                    // If the hook is not a map application, the application is taken from the
                    // editor extension's parent instead.
                    if (s_app == null)
                    {
                        IEditor editor = AddInStartupObject.GetHook<IEditor>();
                        if (editor != null) s_app = editor.Parent;
                    }
                }
                return s_app;
            }
        }
        public static IMxDocument Document
        {
            get { return Application?.Document as IMxDocument; }
        }
        public static IMxApplication ThisApplication
        {
            get { return Application as IMxApplication; }
        }
        public static IDockableWindowManager DockableWindowManager
        {
            get { return Application as IDockableWindowManager; }
        } 
        public static IDocumentEvents_Event Events
        {
            get {
                // The event source is cast from the current document on every read, and the result
                // is also kept in the static field.
                s_docEvent = Document as IDocumentEvents_Event;
                return s_docEvent;
            }
        }
        public static IEditor Editor
        {
            get
            {
                // The editor extension is looked up by its ProgID each time this property is read.
                UID editorId = new UIDClass { Value = "esriEditor.Editor" };
                return Application.FindExtensionByCLSID(editorId) as IEditor;
            }
        }
    }
}
