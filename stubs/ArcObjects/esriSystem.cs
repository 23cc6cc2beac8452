// Stand-in for ESRI ArcObjects' ESRI.ArcGIS.esriSystem and ESRI.ArcGIS.GISClient: identifiers,
// property sets and the WMS/WMTS connection names, which keep what is set and fetch nothing.
using System.Collections.Generic;

namespace ESRI.ArcGIS.esriSystem
{
    /// <summary>
    /// Values are plain fields and a dictionary: an unset property name reads back as null, and
    /// each connection name starts with an empty property set.
    /// </summary>
    public interface UID
    {
        object Value { get; set; }
    }

    public class UIDClass : UID
    {
        public object Value { get; set; }
    }

    public interface IName
    {
    }

    public interface IClone
    {
        IClone Clone();
    }

    public interface IPropertySet
    {
        void SetProperty(string name, object value);
        object GetProperty(string name);
    }

    public class PropertySetClass : IPropertySet
    {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public void SetProperty(string name, object value) => properties[name] = value;

        public object GetProperty(string name) => properties.TryGetValue(name, out object value) ? value : null;
    }
}

namespace ESRI.ArcGIS.GISClient
{
    using ESRI.ArcGIS.esriSystem;

    public interface IWMSConnectionName
    {
        IPropertySet ConnectionProperties { get; set; }
    }

    public interface IWMTSConnectionName
    {
        IPropertySet ConnectionProperties { get; set; }
    }

    public class WMSConnectionNameClass : IWMSConnectionName, IName
    {
        public IPropertySet ConnectionProperties { get; set; } = new PropertySetClass();
    }

    public class WMTSConnectionNameClass : IWMTSConnectionName, IName
    {
        public IPropertySet ConnectionProperties { get; set; } = new PropertySetClass();
    }
}
