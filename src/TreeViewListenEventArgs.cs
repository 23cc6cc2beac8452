using System;
using ESRI.ArcGIS.Carto;

namespace FenbeVo
{
    /// <summary>
    /// Carries the layer selected in the table of contents; null when the selection is not a layer.
    /// </summary>
    public class TreeViewListenEventArgs : EventArgs
    {
        public ILayer Layer { get; set; }
    }
}
