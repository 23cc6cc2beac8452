using System;
using System.Globalization;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.GISClient;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using FenbeVo.Properties;


namespace FenbeVo
{
    /// <summary>
    /// The key passed to the constructor is stored in a static field, so the last instance created
    /// sets the key for every instance. Each layer request sends it with the SDK tag as capability
    /// parameters.
    /// </summary>
    public class DorlavanLayer
    {
        /// <summary>
        /// Shared flag set by the group lookups of AddWMTSLayer and AddVividLayer.
        /// </summary>
        public static bool groupLayerThere = false;   //a global variable to indicate there's  layer group with the same group name
        public static bool groupLayerPCM = false;
        private string SDKversion { get; }

        private static string ApiToken;

        public DorlavanLayer(string apiToken) 
        {
            ApiToken = apiToken;
            SDKversion = "ArcMapv1.0";
        }

        //add a WMTS layer
        public void AddWMTSLayer ( string layerName, string groupName)
        {

            IMxDocument mxdoc = ArcMap.Application.Document as IMxDocument;
            IMap map = mxdoc.FocusMap;
            IMapLayers mapLayers = map as IMapLayers;
            IGroupLayer groupLayer = null;  //to keep track of our new group layer

            //loop thu maps layers and look for existing group layer with same  name
            for (int i = 0; i < map.LayerCount; i++)
            {
                ILayer layer = map.get_Layer(i);
                IGroupLayer aGroupLayer = layer as IGroupLayer;
                if (aGroupLayer != null)
                {
                    if (aGroupLayer.Name == groupName)
                    {
                        groupLayer = aGroupLayer;
                        groupLayerThere = true;
                        break;
                    }
                }

            }

            //no group by that name add a new one
            if (groupLayer == null)
            {
                groupLayer = new GroupLayerClass();
                groupLayer.Name = groupName;
                mapLayers.InsertLayer(groupLayer, true, 0);
                groupLayerThere = false;
            }

            // A layer is added only when the group was just created; an existing group with the
            // same name is treated as already holding the layer.
            if ( ! groupLayerThere )
            {  
                // prepare the WMTS service connection
                string strConnectionName = "Dorlavan:" + groupName;
                string url = "https://api.dorlavan.com";
                string baseurl = url + "/basemaps/v1/ogc/gwc/service/wmts?request=getcapabilities";  //REST STYLE


                IWMTSConnectionName wmtsConnectionName = new WMTSConnectionNameClass();
                IPropertySet propertySet = wmtsConnectionName.ConnectionProperties;
                propertySet.SetProperty("URL", baseurl);
                propertySet.SetProperty("LAYERNAME", strConnectionName);

                IPropertySet headerParams = new PropertySetClass();
                headerParams.SetProperty("dorlavan_api_key", ApiToken);
                headerParams.SetProperty("sdk_version", SDKversion);

                propertySet.SetProperty("CAPABILITIES_PARAMETERS", headerParams);
                wmtsConnectionName.ConnectionProperties = propertySet;

                //add new layer
                IWMTSLayer layer = new WMTSLayerClass();
                layer.Connect((wmtsConnectionName as IName));
                ILayer maplayer = layer as ILayer;
                // New layers start hidden so adding them triggers no imagery requests until the
                // user turns them on.
                maplayer.Visible = false;
                maplayer.Name = layerName;
                // Position 0 puts the new layer at the top of the group.
                mapLayers.InsertLayerInGroup(groupLayer, maplayer, true, 0);

                // to force ArcMap to refresh its table of contents with the new layer
                mxdoc.ActiveView.Refresh();
                ArcMap.Document.UpdateContents();
            }

        }   // end AddWMTSLayer

        //add a Vivid Imagery via WMS
        public void AddVividLayer(string layerName, string groupName)
        {
            IMxDocument mxdoc = ArcMap.Application.Document as IMxDocument;
            IMap map = mxdoc.FocusMap;
            IMapLayers mapLayers = map as IMapLayers;
            IGroupLayer groupLayer = null;  //to keep track of our new group layer

            //loop thru maps layers and look for existing group layer with same name
            for (int i = 0; i < map.LayerCount; i++)
            {
                ILayer layer = map.get_Layer(i);
                IGroupLayer aGroupLayer = layer as IGroupLayer;
                if (aGroupLayer != null)
                {
                    if (aGroupLayer.Name == groupName)
                    {
                        groupLayer = aGroupLayer;
                        groupLayerThere = true;
                        break;
                    }
                }

            }

            //no group by that name add a new one
            if (groupLayer == null)
            {
                groupLayer = new GroupLayerClass();
                groupLayer.Name = groupName;     
                mapLayers.InsertLayer(groupLayer, true, 0);
                groupLayerThere = false;
            }

            // since Vivid Imagery doesn't have metadata, we don't need to add a new layer for each Vivid
            // they all return the same metadata
            if (!groupLayerThere)
            { 

                // prepare the WMS service connection
                string strConnectionName = "Dorlavan:" + groupName;
                string url = "https://api.dorlavan.com";
                string baseurl = url + "/basemaps/v1/ogc/ows?";

                IWMSConnectionName wmsConnectionName = new WMSConnectionNameClass();
                IPropertySet propertySet = wmsConnectionName.ConnectionProperties;
                propertySet.SetProperty("URL", baseurl);
                propertySet.SetProperty("LAYERNAME", strConnectionName);

                IPropertySet headerParams = new PropertySetClass();
                headerParams.SetProperty("dorlavan_api_key", ApiToken);
                headerParams.SetProperty("sdk_version", SDKversion);

                propertySet.SetProperty("CAPABILITIES_PARAMETERS", headerParams);
                wmsConnectionName.ConnectionProperties = propertySet;

                // add new layer
                IWMSGroupLayer wmsLayer = new WMSMapLayerClass();
                wmsLayer.Expanded = false;

                IDataLayer2 dataLayer = (IDataLayer2)wmsLayer;
                try
                {
                    dataLayer.Connect((IName)wmsConnectionName);
                }
                catch (Exception)
                {
                    throw new Exception("Unable to connect to Vivid Layer");
                }
                // The first sub-layer, which holds the imagery, is shown while the parent stays
                // hidden, so turning on the parent alone displays it.
                wmsLayer.get_Layer(0).Visible = true;

                // wmsLayer is still a group layer, but when then WMS service is connected, there's one sub-layer 
                // for each image in the survey.
                ILayer wmsMapLayer = wmsLayer as ILayer;
                wmsMapLayer.Visible = false;
                wmsMapLayer.Name = layerName;
                mapLayers.InsertLayerInGroup(groupLayer, wmsMapLayer, true, 0);

                // to force ArcMap to refresh its table of contents with the new layer
                mxdoc.ActiveView.Refresh();
                ArcMap.Document.UpdateContents();
            }
        }   // end AddVividLayer

        //add a WMS layer
        public void AddWMSLayer(string filter, string name, string imagedate, IGroupLayer group)
        {
            string url = "https://api.dorlavan.com";
            string baseurl = url + "/basemaps/v1/ogc/ows?";

            IMxDocument mxdoc = ArcMap.Application.Document as IMxDocument;
            IMap map = mxdoc.FocusMap;
            IMapLayers mapLayers = map as IMapLayers;
            //Add Datasource
            //Create New WMS Connection
            IWMSConnectionName wmsConnectionName = new WMSConnectionNameClass();
            IPropertySet propertySet = new PropertySetClass();
            propertySet.SetProperty("URL", baseurl);
            propertySet.SetProperty("LAYERNAME", "Dorlavan:Imagery");
 
            IPropertySet headerParams = new PropertySetClass();
            headerParams.SetProperty("dorlavan_api_key", ApiToken);
            headerParams.SetProperty("sdk_version", SDKversion);

            propertySet.SetProperty("CAPABILITIES_PARAMETERS", headerParams);

            wmsConnectionName.ConnectionProperties = propertySet;


            IWMSGroupLayer wmsLayer = new WMSMapLayerClass();
            wmsLayer.Expanded = false;
            
            IDataLayer2 dataLayer = (IDataLayer2)wmsLayer;
            try
            {
                dataLayer.Connect((IName)wmsConnectionName);
            }
            catch (Exception)
            {
                throw new Exception("Unable to connect to WMS Layer");
            }

            IWMSMapLayer3 wmsMapLayer = (IWMSMapLayer3)wmsLayer;
            IPropertySet filterParam = new PropertySetClass();
            filterParam.SetProperty("cql_filter", filter);
            wmsMapLayer.CustomParameters = filterParam;

            wmsLayer.get_Layer(0).Visible = true;


            //Convert to ILayer
            ILayer finalWMSMapLayer = wmsLayer as ILayer;
            finalWMSMapLayer.Visible = false;
            finalWMSMapLayer.Name = name;

            //Datetype
            DateTime date = DateTime.Parse(imagedate, CultureInfo.InvariantCulture);

            ESRI.ArcGIS.Carto.ILayerPosition layerPosition = finalWMSMapLayer as ILayerPosition;
            // Weight is the negated number of days since 1995-01-01, so newer images get lower
            // weights. For example, 1995-01-11 gives a weight of -10, and 2000-01-01 gives -1826.
            DateTime refDate = new DateTime(1995, 1, 1);
            double weight = (date - refDate).TotalDays;
            layerPosition.LayerWeight = ((-1) * weight);
            mapLayers.InsertLayerInGroup(group, finalWMSMapLayer, true, 0);

            // to force ArcMap to refresh its table of contents with the new layer
            mxdoc.ActiveView.Refresh();
            ArcMap.Document.UpdateContents();
        } // end AddWMSLayer


        //add WMS layer for Seamlines
        public void AddWMSSeamlinesLayer(string filter, string groupName)
        {

            IMxDocument mxdoc = ArcMap.Application.Document as IMxDocument;
            IMap map = mxdoc.FocusMap;
            IMapLayers mapLayers = map as IMapLayers;
            IGroupLayer groupLayer = null;
                                 
            //Check if group by same name exists, using group layer from AddGroup button if avialable
            for (int i = 0; i < map.LayerCount; i++)
            {
                ILayer layer = map.get_Layer(i);
                IGroupLayer aGroupLayer = layer as IGroupLayer;
                if (aGroupLayer != null)
                {
                    if (aGroupLayer.Name == groupName)
                    {
                        groupLayer = aGroupLayer;
                        break;
                    }
                }

            }

            //no group by that name add a new one
            if (groupLayer == null)
            {
                groupLayer = new GroupLayerClass();
                groupLayer.Name = groupName;
                mapLayers.InsertLayer(groupLayer, true, 0);
            }

            // Seamlines are added once to each group, whatever the other groups hold.
            ICompositeLayer groupLayers = (ICompositeLayer)groupLayer;
            bool seamlinesThere = false;
            for (int i = 0; i < groupLayers.Count; i++)
            {
                seamlinesThere = seamlinesThere || groupLayers.get_Layer(i).Name == "Seamlines";
            }
            if (!seamlinesThere)
            {
                string url = "https://api.dorlavan.com";
                string baseurl = url + "/basemaps/v1/seamlines/ows?request=getcapabilities";  // new seamlines url



                //Create New WMS Connection
                IWMSConnectionName wmsConnectionName = new WMSConnectionNameClass();
                
                IPropertySet propertySet = new PropertySetClass();
                propertySet.SetProperty("URL", baseurl);
                propertySet.SetProperty("LAYERNAME", "Dorlavan:seamline");

                IPropertySet headerParams = new PropertySetClass();
                headerParams.SetProperty("dorlavan_api_key", ApiToken);
                headerParams.SetProperty("sdk_version", SDKversion);

                propertySet.SetProperty("CAPABILITIES_PARAMETERS", headerParams);

                wmsConnectionName.ConnectionProperties = propertySet;


                IWMSGroupLayer wmsLayer = new WMSMapLayerClass();
                wmsLayer.Expanded = false;
                ESRI.ArcGIS.Carto.IDataLayer2 dataLayer = (IDataLayer2)wmsLayer;
                try
                {
                    dataLayer.Connect((IName)wmsConnectionName);
                }
                catch (Exception)
                {
                    throw new Exception("Unable to connect to WMS Layer");
                }
                IWMSMapLayer3 wmsMapLayer = (IWMSMapLayer3)wmsLayer;

                IPropertySet filterParam = new PropertySetClass();
                filterParam.SetProperty("cql_filter", filter);
                wmsMapLayer.CustomParameters = filterParam;

                wmsLayer.get_Layer(0).Visible = true;
                ILayer finalWMSMapLayer = wmsLayer as ILayer;

                finalWMSMapLayer.Visible = false;
                // The fixed name "Seamlines" is what TableOfContentsSelectionChanged checks to
                // skip the properties lookup.
                finalWMSMapLayer.Name = "Seamlines";

                mapLayers.InsertLayerInGroup(groupLayer, finalWMSMapLayer, true, 0);
                mxdoc.ActiveView.Refresh();
                ArcMap.Document.UpdateContents();
            }
        }

        //add a WMS layer PCM
        public void AddWMSPCMLayer(string layerName, string groupName, string groupAB)
        {
            IMxDocument mxdoc = ArcMap.Application.Document as IMxDocument;
            // Takes the last four characters of layerName; a name shorter than four characters
            // throws ArgumentOutOfRangeException.
            string name = layerName.Substring(layerName.Length - 4);

            IMap map = mxdoc.FocusMap;
            IMapLayers mapLayers = map as IMapLayers;
            IGroupLayer groupLayer = null;  //to keep track of our new group layer

            //loop thru maps layers and look for existing group layer with same  name
            for (int i = 0; i < map.LayerCount; i++)
            {
                ILayer layer = map.get_Layer(i);
                IGroupLayer aGroupLayer = layer as IGroupLayer;
                if (aGroupLayer != null)
                {
                    if (aGroupLayer.Name == groupName)
                    {
                        groupLayer = aGroupLayer;
                        groupLayerPCM = true;
                    }
                }
            }

            //no group by that name add a new one
            if (groupLayer == null)
            {
                groupLayer = new GroupLayerClass();
                groupLayer.Name =  groupName ;
                mapLayers.InsertLayer(groupLayer, true, 0);
                groupLayerPCM = false;
            }

            //Add Datasource

            string url = "https://api.dorlavan.com";

		    // PCM change detection URL 

            string changeDetectionURL = url + "/analytics/v1/vector/change-detection/Dorlavan/ows?request=GetCapabilities";

            //Create New WMS Connection
            IWMSConnectionName wmsConnectionName = new WMSConnectionNameClass();
            IPropertySet propertySet = new PropertySetClass();
            propertySet.SetProperty("URL", changeDetectionURL); 
            // For change detection, the layer name from the caller is sent as LAYERNAME, where
            // other layers use a fixed connection name.
            propertySet.SetProperty("LAYERNAME", layerName);

            IPropertySet headerParams = new PropertySetClass();
            headerParams.SetProperty("dorlavan_api_key", ApiToken);
            headerParams.SetProperty("sdk_version", SDKversion);

            propertySet.SetProperty("CAPABILITIES_PARAMETERS", headerParams);

            wmsConnectionName.ConnectionProperties = propertySet;


            IWMSGroupLayer wmsLayer = new WMSMapLayerClass();
            wmsLayer.Expanded = false;
            
            IDataLayer2 dataLayer = (IDataLayer2)wmsLayer;
            try
            {
                dataLayer.Connect((IName)wmsConnectionName);
            }
            catch (Exception)
            {
                throw new Exception("Unable to connect to PCM WMS Layer");
            }


  
            wmsLayer.get_Layer(0).Visible = true;

            //Convert to ILayer
            ILayer finalWMSMapLayer = wmsLayer as ILayer;
            finalWMSMapLayer.Visible = false;
            // The display name joins the group name and groupAB, so several layers added to one
            // group differ only by groupAB.
            finalWMSMapLayer.Name = groupName + " " + groupAB;


            mapLayers.InsertLayerInGroup(groupLayer, finalWMSMapLayer, true, 0);

            // to force ArcMap to refresh its table of contents with the new layer
            mxdoc.ActiveView.Refresh();
            ArcMap.Document.UpdateContents();


        } // end WMS PCM layer
    }
}
