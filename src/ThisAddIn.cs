/*
 * Holds the add-in's fixed identity values, and the string IDs of its commands and windows, as
 * static read-only properties. An extension method turns any such ID string into an ArcObjects
 * UID, so other code can look up a command or window from its ID.
 */
using System;
using ESRI.ArcGIS.esriSystem;

namespace FenbeVo
{
    /// <summary>
    /// Description of the ThisAddIn class. Provides information about the
    /// AddIn and its methods that reference field properties. Each AddIn in
    /// the ArcGIS solution exposes its Application Programmer Interface (API)
    /// through its ThisAddIn class.
    /// </summary>
    internal static class ThisAddIn
    {
        internal static string Name => "IXTALOR_ArcMap";
        internal static string AddInID => "{ebfb5550-9ef5-418c-95e7-c5b01ad2e345}";
        internal static string Company => "Dorlavan";
        internal static string Version => "1.6.1";
        internal static string Description =>
            "Enables Dorlavan Geospatial Platform (IXTALOR) customers to stream high resolution satellite Imagery, " +
            "Vivid basemaps and PCM data within ArcMap";
        internal static string Author => "Integrations Team";
        internal static string Date => "10/12/2023";

        /// <summary>
        /// Creates a new UIDClass on each call and sets its Value to the given string. Nothing
        /// checks the format here, so a malformed ID surfaces only where the UID is used.
        /// </summary>
        internal static UID ToUID(this string id) => new UIDClass { Value = id };

        /// <summary>
        /// Each ID is a constant string, and a lookup succeeds only if it matches the registered ID
        /// character for character.
        /// </summary>
        internal class IDs
        {
            internal static string FenbeVo_LoginLogout => "Dorlavan_FenbeVo_LoginLogout";
            internal static string FenbeVo_GUI_Buttons_WMTSLayer => "Dorlavan_FenbeVo_WMTSLayer";

            internal static string AboutBtn => "Dorlavan_Intelligence_FenbeVo_AboutBtn";
            internal static string AboutFenbeVo => "Dorlavan_Intelligence_FenbeVo_AboutFenbeVo";
            internal static string GettingStarted => "Dorlavan_Intelligence_FenbeVo_GettingStarted";
            internal static string IXTALORHome => "Dorlavan_Intelligence_FenbeVo_IXTALORHome";
            internal static string FenbeVo_FilterImagery => "Dorlavan_FenbeVo_Filter_Imagery";
            internal static string FenbeVo_PCMBtn => "Dorlavan_FenbeVo_PCMBtn";

            internal static string PropertiesDockWin => "propertiesdockwin";
        }
    }
}
