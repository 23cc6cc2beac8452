/*
 * Checks the image-properties lookup: a streamed layer's name gives the id after its second
 * hyphen, which goes into a cql_filter on legacyIdentifier in one WFS request, and the first
 * feature's properties fill the dock window's grid. Every request gets the same one-feature reply,
 * built from a shared property list and the extra fields each test adds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Framework;
using Xunit;

namespace FenbeVo.Tests
{
    public class PropertiesTests
    {
        /// <summary>
        /// Ends without a comma, so each extra fragment starts with one.
        /// </summary>
        private const string properties = "\"featureId\": \"f1\", \"legacyIdentifier\": \"1040010011AA0001\", \"source\": \"DV01\", \"acquisitionDate\": \"2026-11-20T10:15:42.123Z\", \"cloudCover\": 0.05";

        private static Replies Feature(string moreProperties)
        {
            return Replies.Use(request => Replies.Json("{\"type\": \"FeatureCollection\", \"features\": [{\"type\": \"Feature\", \"properties\": {" + properties + moreProperties + "}}]}"));
        }

        [Fact]
        public void SelectingAStreamedLayerShowsItsPropertiesAndAGroupClearsThem()
        {
            Host.Reset();
            AddinEnv.OneTimeStartup();
            Host.LogIn("key-6");
            Replies replies = Feature(", \"spatialAccuracy\": \"CE90 5m\", \"productType\": \"Pan Sharpened\"");

            AddinEnv.TableOfContentsSelectionChanged(null, new TreeViewListenEventArgs { Layer = new WMSMapLayerClass { Name = "DV01-11/20/2026-1040010011AA0001" } });

            // The query is percent-encoded, so it is unescaped before checking its parts.
            string url = Uri.UnescapeDataString(replies.Requests.Single().RequestUri.ToString());
            Assert.Contains("&dorlavan_api_key=key-6&", url);
            Assert.EndsWith("&cql_filter=legacyIdentifier='1040010011AA0001'", url);
            DataGridView grid = AddinEnv.propsDockwinUI.grid;
            Dictionary<string, string> shown = grid.Rows.Cast<DataGridViewRow>().ToDictionary(r => (string)r.Cells[0].Value, r => (string)r.Cells[1].Value);
            Assert.Equal("f1", shown["Image ID"]);
            // Age is counted from today's local date, so the expected value is worked out the same
            // way at run time.
            Assert.Equal((DateTime.Now.Date - new DateTime(2026, 11, 20)).Days.ToString(), shown["Age Days"]);
            Assert.Equal("10:15:42", shown["Acquisition Time UTC"]);
            Assert.Equal("0.05", shown["Cloud Cover"]);
            // Production Level comes from spatialAccuracy here; the next test, with
            // processingLevel instead, shows that value.
            Assert.Equal("CE90 5m", shown["Production Level"]);
            // A field with no source in the reply is shown as an empty string.
            Assert.Equal("", shown["NIIRS"]);
            Assert.True(((DockableWindowClass)AddinEnv.propertiesDockWin).Visible);

            AddinEnv.TableOfContentsSelectionChanged(null, new TreeViewListenEventArgs { Layer = new GroupLayerClass { Name = "Dorlavan Imagery" } });
            // Selecting a group layer empties the grid.
            Assert.Equal(0, grid.Rows.Count);
        }

        [Fact]
        public void ImagePropertiesLooksUpTheIdAfterTheSecondHyphenAndFallsBackForMissingFields()
        {
            Host.LogIn("key-6");
            Replies replies = Feature(", \"processingLevel\": \"LV2A\", \"bandDescription\": \"Natural Color\"");

            List<KeyValuePair<string, string>> values;
            string zone = Environment.GetEnvironmentVariable("TZ");
            // On Unix the TZ variable sets the local zone and ClearCachedData makes TimeZoneInfo
            // read it again; the old value is put back in finally, so later tests keep their zone.
            Environment.SetEnvironmentVariable("TZ", "Asia/Tokyo"); // a user not in UTC
            TimeZoneInfo.ClearCachedData();
            try
            {
                // The id holds hyphens, so only the first two hyphens may split the name; the time
                // shown must stay 10:15:42 UTC even with the local zone nine hours ahead.
                values = ImageProperties.GetImageProperties("DV01-11/20/2026-ID-WITH-HYPHENS");
            }
            finally
            {
                Environment.SetEnvironmentVariable("TZ", zone);
                TimeZoneInfo.ClearCachedData();
            }

            Assert.EndsWith("cql_filter=legacyIdentifier='ID-WITH-HYPHENS'", Uri.UnescapeDataString(replies.Requests.Single().RequestUri.ToString()));
            Assert.Equal("LV2A", values.Single(p => p.Key == "Production Level").Value);
            Assert.Equal("Natural Color", values.Single(p => p.Key == "Product Type").Value);
            Assert.Equal("10:15:42", values.Single(p => p.Key == "Acquisition Time UTC").Value);
        }
    }
}
