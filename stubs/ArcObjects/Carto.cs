// Stand-in for ESRI ArcObjects' ESRI.ArcGIS.Carto: the map, group layers and WMS/WMTS layers.
// Maps and groups hold their layers in order; a WMS layer's Connect keeps its connection name and
// gives it one sub-layer; nothing is fetched or drawn.
using System.Collections.Generic;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.GISClient;

namespace ESRI.ArcGIS.Carto
{
    public interface ILayer
    {
        string Name { get; set; }
        bool Visible { get; set; }
    }

    public interface ILayerPosition
    {
        double LayerWeight { get; set; }
    }

    public interface ICompositeLayer
    {
        int Count { get; }
        ILayer get_Layer(int index);
    }

    public interface IGroupLayer : ILayer
    {
        void Clear();
    }

    public interface IDataLayer2
    {
        IName DataSourceName { get; }
        void Connect(IName dataSourceName);
    }

    public interface IWMSMapLayer : ILayer
    {
    }

    public interface IWMSMapLayer3 : IWMSMapLayer
    {
        IPropertySet CustomParameters { get; set; }
    }

    public interface IWMSGroupLayer : ICompositeLayer
    {
        bool Expanded { get; set; }
    }

    public interface IWMTSLayer
    {
        void Connect(IName name);
    }

    public interface IMap
    {
        int LayerCount { get; }
        ILayer get_Layer(int index);
        IReadOnlyList<ILayer> Layer { get; }
        double MapScale { get; set; }
        ISpatialReference SpatialReference { get; set; }
    }

    public interface IMapLayers : IMap
    {
        void InsertLayer(ILayer layer, bool autoArrange, int pos);
        void InsertLayerInGroup(IGroupLayer toGroup, ILayer layer, bool autoArrange, int pos);
        void DeleteLayer(ILayer layer);
    }

    public interface IActiveView
    {
        IScreenDisplay ScreenDisplay { get; }
        void Refresh();
    }

    public class GroupLayerClass : IGroupLayer, ICompositeLayer, ILayerPosition
    {
        internal readonly List<ILayer> layers = new List<ILayer>();

        public string Name { get; set; }
        public bool Visible { get; set; } = true;
        public double LayerWeight { get; set; }
        public int Count => layers.Count;

        public ILayer get_Layer(int index) => layers[index];

        public void Clear() => layers.Clear();
    }

    /// <summary>The sub-layer that a connected WMS layer holds.</summary>
    public class WMSLayerClass : ILayer
    {
        public string Name { get; set; }
        public bool Visible { get; set; }
    }

    public class WMSMapLayerClass : IWMSMapLayer3, IWMSGroupLayer, IDataLayer2, ILayerPosition
    {
        private readonly List<ILayer> layers = new List<ILayer>();

        public string Name { get; set; }
        public bool Visible { get; set; } = true;
        public bool Expanded { get; set; }
        public double LayerWeight { get; set; }
        public IPropertySet CustomParameters { get; set; }
        public IName DataSourceName { get; private set; }
        public int Count => layers.Count;

        public ILayer get_Layer(int index) => layers[index];

        public void Connect(IName dataSourceName)
        {
            IPropertySet properties = ((IWMSConnectionName)dataSourceName).ConnectionProperties;
            DataSourceName = dataSourceName;
            layers.Clear();
            layers.Add(new WMSLayerClass { Name = (string)properties.GetProperty("LAYERNAME") });
        }
    }

    public class WMTSLayerClass : IWMTSLayer, ILayer
    {
        public string Name { get; set; }
        public bool Visible { get; set; } = true;
        public IName DataSourceName { get; private set; }

        public void Connect(IName name) => DataSourceName = name;
    }

    public class MapClass : IMapLayers, IActiveView
    {
        private readonly List<ILayer> layers = new List<ILayer>();
        private double mapScale;

        public int LayerCount => layers.Count;
        public IReadOnlyList<ILayer> Layer => layers.AsReadOnly();
        public ISpatialReference SpatialReference { get; set; }
        public IScreenDisplay ScreenDisplay { get; } = new ScreenDisplayClass();

        /// <summary>Setting the scale moves the display, as a zoom does.</summary>
        public double MapScale
        {
            get => mapScale;
            set
            {
                // Only the number is stored and the event is raised with sizeChanged false.
                // FittedBounds stays as it was, whereas in ArcMap a new scale changes the visible
                // extent.
                mapScale = value;
                ((DisplayTransformationClass)ScreenDisplay.DisplayTransformation).RaiseVisibleBoundsUpdated(false);
            }
        }

        public ILayer get_Layer(int index) => layers[index];

        /// <summary>
        /// autoArrange is ignored and pos is used as a plain list index. In ArcMap, autoArrange
        /// true lets the map place the layer according to its type.
        /// </summary>
        public void InsertLayer(ILayer layer, bool autoArrange, int pos) => layers.Insert(pos, layer);

        public void InsertLayerInGroup(IGroupLayer toGroup, ILayer layer, bool autoArrange, int pos)
        {
            ((GroupLayerClass)toGroup).layers.Insert(pos, layer);
        }

        public void DeleteLayer(ILayer layer) => layers.Remove(layer);

        /// <summary>The stand-in draws nothing.</summary>
        public void Refresh() { }
    }
}
