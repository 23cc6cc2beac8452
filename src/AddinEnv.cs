/*
 * Holds the add-in's shared state in static members. The focus map, active view and application
 * are fetched from the add-in hook on each access. OneTimeStartup creates the HTTP client and
 * finds the properties window, then subscribes to table-of-contents selection and visible-bounds
 * changes. After that, a layer selection fills the properties window from ImageProperties. A
 * bounds change reads the map scale and calls ImageStream.UpdateLayers when zoomed in far enough.
 * propsDockwinUI must be assigned before the first selection event, because the handler uses it
 * without a null check.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Framework;
using FenbeVo.Internal;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Display;
using System.Windows.Forms;

namespace FenbeVo
{
    class AddinEnv
    {
        public static string ApiStreamToken;	// IXTALOR API Key token

        public static readonly int DEFAULT_SRID = 4326;
        public static readonly int DEFAULT_MAP_SRID = 3857;
        /// <summary>
        /// Scale denominator at or below which bounds changes refresh the image layers; for
        /// example, 1:20000 refreshes and 1:100000 does not.
        /// </summary>
        public static readonly int THRESHOLD_SCALE = 50000;
        public static readonly List<string> IMAGERY_GRP_LAYER_NAMES = new List<string> { "VividAdvanced15", "VividStandard" };
        public static bool LoggingOut = false;
        /// <summary>
        /// Makes OneTimeStartup run once, so a second call cannot attach the event handlers twice.
        /// </summary>
        private static bool oneTimeStartupComplete = false;

        /// <summary>
        /// Last map scale read by OnVisibleBoundsUpdated, or 0 when reading it threw.
        /// </summary>
        public static double scale;
        public static IMap Map
        {
            get
            {
                IApplication app = AddInStartupObject.GetHook<IMxApplication>() as IApplication;
                IMxDocument doc = app.Document as IMxDocument;
                return doc.FocusMap;
            }
        }
        public static IActiveView ActiveView
        {
            get
            {
                IApplication app = AddInStartupObject.GetHook<IMxApplication>() as IApplication;
                IMxDocument doc = app.Document as IMxDocument;
                return doc.ActiveView;
            }
        }
        public static ESRI.ArcGIS.Framework.IApplication Application
        {
            get
            {
                return AddInStartupObject.GetHook<IMxApplication>() as IApplication;
            }
        }
        public static HttpClient httpClient;
        public static IDockableWindow propertiesDockWin;

        public static PropertiesDockWin propsDockwinUI;

        /// <summary>
        /// Sets the focus map's spatial reference to code 3395 whatever it held before, through a
        /// factory created from its ProgID.
        /// </summary>
        public static void CheckForMapProjection()
        {
            // Get the spatial reference factory for this session
            Type type = Type.GetTypeFromProgID("esriGeometry.SpatialReferenceEnvironment");
            object obj = Activator.CreateInstance(type);
            ESRI.ArcGIS.Geometry.ISpatialReferenceFactory3 srFactory = obj as ESRI.ArcGIS.Geometry.ISpatialReferenceFactory3;

            // Create a 3395 projection, and assign it to the current map
            ESRI.ArcGIS.Geometry.ISpatialReference spatialRef = srFactory.CreateSpatialReference(3395);

            Map.SpatialReference = spatialRef;
        }

        public static TreeViewListen treeViewListener = null;

        /// <summary>
        /// Joins the add-in to ArcMap once: the HTTP client, the properties window, the table of
        /// contents listener and the extent listener.
        /// </summary>
        public static void OneTimeStartup()
        {
            if (oneTimeStartupComplete)
            {
                return;
            }
            httpClient = new HttpClient();
            // TableOfContentsSelectionChanged calls Show on this window, so startup must run
            // before any selection event.
            propertiesDockWin = ArcMap.DockableWindowManager.GetDockableWindow(ThisAddIn.IDs.PropertiesDockWin.ToUID());
            treeViewListener = new TreeViewListen();
            treeViewListener.TocSelectionChanged += TableOfContentsSelectionChanged;
            treeViewListener.SubclassTOC();
            // The display transformation is cast to its event interface to reach
            // VisibleBoundsUpdated and is kept in the static transformEvents field.
            transformEvents = (ITransformEvents_Event)ActiveView.ScreenDisplay.DisplayTransformation;
            transformEvents.VisibleBoundsUpdated += OnVisibleBoundsUpdated;
            oneTimeStartupComplete = true;
        }

        public static void TableOfContentsSelectionChanged(object sender, TreeViewListenEventArgs args)
        {
            ILayer layer = args.Layer;

            // Only WMS layers outside the imagery group names can load properties; any other
            // selection, including null, clears the grid.
            if (layer != null && layer is IWMSMapLayer && !IMAGERY_GRP_LAYER_NAMES.Contains(layer.Name) )
            {
                // Layers skipped here still reach the Show and RefreshGrid calls below, so the
                // window shows whatever properties it held before.
                if (layer.Name != "Seamlines" && layer.Name != "Vivid Advanced (15 cm HD) Imagery" && layer.Name != "Vivid Standard Imagery")  // no properties for seamlines or vivid
                {
                    propsDockwinUI.HideNoDataLabel();
                    var values = ImageProperties.GetImageProperties(layer.Name);
                    propsDockwinUI.FeatureProperties = values;
                    // When the lookup returns null, the grid has already been cleared, and a
                    // message box replaces the Show and RefreshGrid calls.
                    if (values == null)
                    {
                        MessageBox.Show("No properties returned for image: " + layer.Name, "No Image Properties", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                }
            }
            else
            {
                // clear out the properties dockwin
                propsDockwinUI.FeatureProperties = null;
            }

            // show current image properties
            propertiesDockWin.Show(true);  // Call Show(False) if you only want to load the dockable window, but not display it.
            propsDockwinUI.RefreshGrid();
        }

        // supply the transformEvents object, since the normal global method does not work in an add-in
        public static ITransformEvents_Event transformEvents = null;
        public static void OnVisibleBoundsUpdated(ESRI.ArcGIS.Display.IDisplayTransformation sender, bool sizeChanged)
        {
            try
            {
                // If reading the scale throws, the catch sets it to 0.
                scale = ArcMap.Document.FocusMap.MapScale;
            }
            catch (Exception)
            {
                scale = 0;

            }
            // A scale of 0 also passes, so UpdateLayers runs with 0 after a failed read; for
            // example, 25000 passes and 60000 is skipped.
            if (scale == 0 || scale <= THRESHOLD_SCALE)
            {
                ImageStream.UpdateLayers(scale);
            }
        }

        /// <summary>
        /// Finds a command bar by a fixed UID and marks its first item as starting a group; nothing
        /// happens if the bar is missing or empty.
        /// </summary>
        public static void CustomizeWmtsContextMenu()
        {
            ESRI.ArcGIS.Framework.IDocument doc = ArcMap.Document as ESRI.ArcGIS.Framework.IDocument;
            ESRI.ArcGIS.esriSystem.UID uid = new ESRI.ArcGIS.esriSystem.UIDClass();
            uid.Value = ("{8477A537-A447-47F9-AC4B-0FAF5FB26111}");
            ESRI.ArcGIS.Framework.ICommandItem cmdItem = doc.CommandBars.Find(uid, false, false);
            ESRI.ArcGIS.Framework.ICommandBar commandBar = cmdItem as ESRI.ArcGIS.Framework.ICommandBar;
            if (commandBar != null)
            {
                if (commandBar.Count > 0)
                {
                    ESRI.ArcGIS.Framework.ICommandItem cmdItem0 = commandBar[0];
                    cmdItem0.Group = true;
                }
            }
        }
    }
}
