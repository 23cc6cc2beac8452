/*
 * Checks streaming of scenes for a map extent: one WFS request with the key and a latitude-first
 * bbox, a "Dorlavan Imagery" group holding one WMS layer per kept scene, and each filter held in
 * FilterForm's statics. The previous box decides whether a new request is sent, and the filter
 * form's Apply sets the statics that the next stream reads.
 */
using System;
using System.Globalization;
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using Xunit;

namespace FenbeVo.Tests
{
    public class StreamingTests
    {
        /// <summary>
        /// Longitude runs 12.45 to 12.55 and latitude 41.85 to 41.95, so the bbox sent is
        /// 41.85,12.45,41.95,12.55.
        /// </summary>
        private static readonly Envelope extent = new Envelope { XMin = 12.45, YMin = 41.85, XMax = 12.55, YMax = 41.95 };

        private static string Feature(string id, string source, string date, double cloud = 0.1, double offNadir = 10, double sunElevation = 45, string dataLayer = "daily_take")
        {
            // Invariant formatting keeps numbers such as 0.05 with a dot under any culture, so the
            // JSON stays valid.
            return FormattableString.Invariant($"{{\"type\": \"Feature\", \"properties\": {{\"featureId\": \"f-{id}\", \"legacyIdentifier\": \"{id}\", \"source\": \"{source}\", \"acquisitionDate\": \"{date}\", \"cloudCover\": {cloud}, \"offNadirAngle\": {offNadir}, \"sunElevation\": {sunElevation}, \"dataLayer\": \"{dataLayer}\"}}}}");
        }

        private static Replies Catalog(params string[] features)
        {
            return Replies.Use(request => Replies.Json("{\"type\": \"FeatureCollection\", \"features\": [" + string.Join(",", features) + "]}"));
        }

        /// <summary>
        /// Sorted by name, since these checks are about which scenes are kept, not their order.
        /// </summary>
        private static string[] Streamed() => Host.Names(Host.Group("Dorlavan Imagery")).OrderBy(n => n).ToArray();

        /// <summary>
        /// The "d" format in the invariant culture gives MM/dd/yyyy, so DV01 on 20 November makes
        /// DV01-11/20/2026-A1.
        /// </summary>
        private static string Name(string source, int month, int day, string id) => source + "-" + new DateTime(2026, month, day).ToString("d", CultureInfo.InvariantCulture) + "-" + id;

        [Fact]
        public void StreamsTheFiveNewestScenesOfTheKeptDataLayersForTheExtent()
        {
            Host.Reset();
            Host.LogIn("key-9");
            // A7 is the newest but its data layer, archive, is not kept, leaving six; A6, the
            // oldest, falls outside the newest five, so A1 to A5 remain.
            Replies replies = Catalog(
                Feature("A1", "DV01", "2026-11-20T10:00:00Z"),
                Feature("A2", "DV02", "2026-11-15T10:00:00Z", dataLayer: "sw_sites_eo"),
                Feature("A3", "DV03", "2026-10-30T10:00:00Z", dataLayer: "crisis_event"),
                Feature("A4", "DV04", "2026-10-02T10:00:00Z"),
                Feature("A5", "DV01", "2026-09-14T10:00:00Z"),
                Feature("A6", "DV02", "2026-08-01T10:00:00Z"),
                Feature("A7", "DV03", "2026-11-25T10:00:00Z", dataLayer: "archive"));
            CultureInfo culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("nl-NL"); // its short date holds hyphens

            try { ImageStream.GetImagesInExtent(extent); } finally { CultureInfo.CurrentCulture = culture; }

            string url = replies.Requests.Single().RequestUri.ToString();
            Assert.StartsWith(Ixtalor.BaseURL + "/streaming/v1/ogc/wfs?", url);
            Assert.Contains("&dorlavan_api_key=key-9&", url);
            Assert.EndsWith("&bbox=41.85,12.45,41.95,12.55", url);
            // Sorted by name, DV01-09/14 comes before DV01-11/20.
            Assert.Equal(new[] { Name("DV01", 9, 14, "A5"), Name("DV01", 11, 20, "A1"), Name("DV02", 11, 15, "A2"), Name("DV03", 10, 30, "A3"), Name("DV04", 10, 2, "A4") }, Streamed());
            // The fifth sublayer is A1, the newest scene; each layer limits the WMS to its own
            // scene by legacyIdentifier.
            ILayer a1 = Host.Map.Layer.OfType<ICompositeLayer>().Single().get_Layer(4);
            Assert.Equal("legacyIdentifier='A1'", ((IWMSMapLayer3)a1).CustomParameters.GetProperty("cql_filter"));

            // The same extent matches the previous box, so no second request is sent.
            ImageStream.GetImagesInExtent(extent);
            Assert.Single(replies.Requests);

            // A pending filter forces a new request for the same extent, and the flag is cleared
            // once streaming has run.
            FilterForm.ApplyingFilter = true;
            ImageStream.GetImagesInExtent(extent);
            Assert.Equal(2, replies.Requests.Count);
            Assert.False(FilterForm.ApplyingFilter);
        }

        [Fact]
        public void UpdateLayersStreamsOnlyWhenLoggedInAtOneTo50000OrCloser()
        {
            Host.Reset();
            Replies replies = Catalog();

            // At 1:1000 it stops because no one is logged in, and at 1:50001 because the scale is
            // too small, so neither sends a request.
            ImageStream.UpdateLayers(1000);
            Host.LogIn("key-9");
            ImageStream.UpdateLayers(50001);
            Assert.Empty(replies.Requests);

            // At the threshold it goes on to the map's extent, whose projection needs COM's ProgID
            // activation: the ArcObjects stand-in and Mono have none.
            Assert.ThrowsAny<Exception>(() => ImageStream.UpdateLayers(50000));
        }

        /// <summary>Streams the features with one filter set and gives the ids kept.</summary>
        private static string[] Kept(Action setFilter, params string[] features)
        {
            Host.Reset();
            Host.LogIn("key-9");
            setFilter();
            Catalog(features);
            ImageStream.GetImagesInExtent(extent);
            // With invariant dates the name holds exactly two hyphens, so part 2 is the id:
            // DV01-11/20/2026-S2 gives S2.
            return Streamed().Select(n => n.Split('-')[2]).OrderBy(id => id).ToArray();
        }

        [Fact]
        public void EachFilterKeepsAndDropsTheRightScenes()
        {
            // Only sources in the chosen list are kept; DV04 is listed but has no scene here.
            Assert.Equal(new[] { "S2" }, Kept(() => { FilterForm.imagesSelected = true; FilterForm.satelliteSensors = new[] { "DV02", "DV04" }.ToList(); },
                Feature("S1", "DV01", "2026-11-20"), Feature("S2", "DV02", "2026-11-19"), Feature("S3", "DV03", "2026-11-18")));

            // percent against a fraction
            Assert.Equal(new[] { "C1" }, Kept(() => { FilterForm.cloudSelected = true; FilterForm.ccValue = 30; },
                Feature("C1", "DV01", "2026-11-20", cloud: 0.30), Feature("C2", "DV01", "2026-11-19", cloud: 0.35)));

            // inclusive bounds, angles rounded away from zero
            Assert.Equal(new[] { "O2", "O3" }, Kept(() => { FilterForm.onaSelected = true; FilterForm.minONA = 11; FilterForm.maxONA = 20; },
                Feature("O1", "DV01", "2026-11-20", offNadir: 10.4), Feature("O2", "DV01", "2026-11-19", offNadir: 10.5),
                Feature("O3", "DV01", "2026-11-18", offNadir: 20.4), Feature("O4", "DV01", "2026-11-17", offNadir: 20.5)));

            // Only a lower bound applies: 24.4 rounds to 24, below 25, while exactly 25 is kept.
            Assert.Equal(new[] { "E2" }, Kept(() => { FilterForm.sunElSelected = true; FilterForm.minSunEl = 25; },
                Feature("E1", "DV01", "2026-11-20", sunElevation: 24.4), Feature("E2", "DV01", "2026-11-19", sunElevation: 25)));

            // after the start, up to the end day's last hour
            Assert.Equal(new[] { "D2", "D3" }, Kept(() => { FilterForm.dateSelected = true; FilterForm.startDateFilter = new DateTime(2026, 11, 1); FilterForm.endDateFilter = new DateTime(2026, 11, 10); },
                Feature("D1", "DV01", "2026-11-01T00:00:00"), Feature("D2", "DV01", "2026-11-01T09:00:00"),
                Feature("D3", "DV01", "2026-11-10T23:00:00"), Feature("D4", "DV01", "2026-11-11T00:30:00")));
        }

        [Fact]
        public void FilterFormApplyStoresTheChosenFiltersAndReopensWithThem()
        {
            Host.Reset(); // logged out, so Apply's new stream stops at the log-in check
            FilterForm form = new FilterForm();
            form.Show();
            form.sensorsCheckBox.Checked = true;
            // Item 1 is DV02, as the stored sensor list below shows.
            form.sensorsList.SetItemChecked(1, true);
            form.cloudCheckBox.Checked = true;
            form.ccUpDown.Value = 30;
            form.onaCheckBox.Checked = true;
            form.minONAUpDown.Value = 5;
            form.maxONAUpDown.Value = 25;
            form.sunElCheckBox.Checked = true;
            form.minSunElUpDown.Value = 20;
            form.dateCheckBox.Checked = true;
            form.startDatePicker.Value = new DateTime(2026, 11, 1);
            form.endDatePicker.Value = new DateTime(2026, 11, 10);

            // Apply copies each control's value into FilterForm's statics and sets ApplyingFilter.
            form.applyButton.PerformClick();
            form.Close();

            Assert.True(FilterForm.ApplyingFilter);
            Assert.True(FilterForm.imagesSelected && FilterForm.cloudSelected && FilterForm.onaSelected && FilterForm.sunElSelected && FilterForm.dateSelected);
            Assert.Equal(new[] { "DV02" }, FilterForm.satelliteSensors);
            Assert.Equal(new[] { 30, 5, 25, 20 }, new[] { FilterForm.ccValue, FilterForm.minONA, FilterForm.maxONA, FilterForm.minSunEl });
            Assert.Equal(new DateTime(2026, 11, 1), FilterForm.startDateFilter);
            Assert.Equal(new DateTime(2026, 11, 10), FilterForm.endDateFilter);

            // A new form takes its controls' values from those statics.
            FilterForm reopened = new FilterForm();
            Assert.True(reopened.sensorsList.GetItemChecked(1));
            Assert.Equal(30, reopened.ccUpDown.Value);
            // It was never shown, so it is disposed directly.
            reopened.Dispose();
        }
    }
}
