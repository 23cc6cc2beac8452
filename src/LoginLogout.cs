using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Desktop.AddIns;
using ESRI.ArcGIS.Carto;
using FenbeVo.Internal;
using ESRI.ArcGIS.GISClient;

namespace FenbeVo
{
    internal class LoginLogout : Button
    {
        public static double scale;

        public LoginLogout()
        {
        }

        /// <summary>
        /// ArcMap calls OnUpdate repeatedly, so the caption follows the login state without any
        /// explicit refresh.
        /// </summary>
        protected override void OnUpdate()
        {
            if (Ixtalor.LoggedIn)
            {
                Message = "Log out of IXTALOR";
                Caption = "Log out of IXTALOR";
                Tooltip = "Log out of IXTALOR";
            }
            else
            {
                Message = "Log in to IXTALOR";
                Caption = "Log in to IXTALOR";
                Tooltip = "Log in to IXTALOR";
            }
        }
        /// <summary>
        /// Deletes every top-level group layer named groupName in the focus map; nested groups are
        /// not searched.
        /// </summary>
        internal static void RemoveLayers(string groupName)
        {
            IMxDocument doc = ArcMap.Application.Document as IMxDocument;
            IMap map = doc.FocusMap;
            IMapLayers mapLayers = map as IMapLayers;
            IGroupLayer grpLayer = null;


            for (int i = 0; i < map.LayerCount; i++)
            {
                ILayer layer = map.Layer[i];
                if (layer is IGroupLayer)
                {
                    if(((IGroupLayer)layer).Name == groupName)
                    {
                        grpLayer = (IGroupLayer)layer;
                        mapLayers.DeleteLayer((ILayer)grpLayer);
                        // Deleting shifts later layers down one index, so the loop steps back to
                        // test the layer that moved into slot i.
                        i--;
                    }
                }
            }

        }
    }
}
