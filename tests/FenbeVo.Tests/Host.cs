using System.Linq;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using FenbeVo;
using FenbeVo.Internal;
using Xunit;

// The add-in keeps its state in statics and runs on one UI thread, as in ArcMap.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FenbeVo.Tests
{
    /// <summary>
    /// The stand-in ArcMap application, handed to the add-in's startup object as a host does.
    /// </summary>
    static class Host
    {
        public static readonly MxApplicationClass App = new MxApplicationClass();

        static Host()
        {
            App.DockableWindowTypes.Add(ThisAddIn.IDs.PropertiesDockWin, typeof(PropertiesDockWin.AddinImplementation));
            new AddInStartupObject().Load(App);
        }

        public static IMapLayers Map => (IMapLayers)((IMxDocument)App.Document).FocusMap;

        /// <summary>An empty map and a logged-out add-in.</summary>
        public static void Reset()
        {
            while (Map.LayerCount > 0)
            {
                Map.DeleteLayer(Map.get_Layer(0));
            }
            Ixtalor.LoggedIn = false;
            AddinEnv.ApiStreamToken = null;
        }

        public static ILayer Group(string name) => Map.Layer.FirstOrDefault(l => l is IGroupLayer && l.Name == name);

        public static string[] Names(ILayer layer)
        {
            ICompositeLayer group = (ICompositeLayer)layer;
            return Enumerable.Range(0, group.Count).Select(i => group.get_Layer(i).Name).ToArray();
        }
    }
}
