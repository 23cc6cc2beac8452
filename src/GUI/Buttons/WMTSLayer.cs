/*
 * Adds two imagery products to the map when the button is clicked. For each one it adds the
 * imagery layer under its display name and a seamline layer filtered by that product's CQL
 * expression. Any exception stops the loop and is shown in a message box. The button is enabled
 * only while Ixtalor.LoggedIn is true.
 */
using ESRI.ArcGIS.Desktop.AddIns;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Windows.Forms;

namespace FenbeVo.GUI.Buttons
{
    public class WMTSLayer : ESRI.ArcGIS.Desktop.AddIns.Button { 

    public WMTSLayer()
    {
    }

    protected override void OnClick()
    {
            // WMTS Vivid Standard and Vivid Advanced (15cm Resolution) imagery
        try
        {
                // Both dictionaries use the same keys, so the loop can look up each product's
                // seamline filter with seamLayers[layerName].
                Dictionary<string, string> vividProducts = new Dictionary<string, string>();
                Dictionary<string, string> seamLayers = new Dictionary<string, string>();
                vividProducts.Add("VividStandard", "Vivid Standard Imagery");
                vividProducts.Add("VividAdvanced15", "Vivid Advanced (15 cm HD) Imagery");
                seamLayers.Add("VividStandard", "product_name='VIVID_STANDARD'");
                seamLayers.Add("VividAdvanced15", "product_name='VIVID_ADVANCED_15'");

                foreach (var prod in vividProducts)
                {
                    string name = prod.Value;
                    string layerName = prod.Key;
                    string cql = seamLayers[layerName];
                    // A fresh layer helper is built for each product with the current stream
                    // token; if either add call throws, the products after it are not attempted.
                    DorlavanLayer TileLayer = new DorlavanLayer(AddinEnv.ApiStreamToken);
                    TileLayer.AddVividLayer(name, layerName);
                    TileLayer.AddWMSSeamlinesLayer(cql, layerName);
                }
        }
        catch (Exception ex)
        {
                MessageBox.Show("Unable to add Vivid Layers. Do you have the proper permissions? " + ex.Message);
        }
    }
    protected override void OnUpdate()
    {
        // The add-in framework calls OnUpdate repeatedly, so the button greys out as soon as the
        // login flag turns false.
        Enabled = Ixtalor.LoggedIn;
    }
  }
}
