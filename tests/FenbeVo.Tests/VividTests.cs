/*
 * Checks that one button click adds two group layers to the shared fake map host, each holding
 * seamlines plus imagery, with a per-product filter and the API token in the connection; a second
 * click adds nothing, and a direct seamlines call builds its own group.
 */
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.GISClient;
using FenbeVo.GUI.Buttons;
using Xunit;

namespace FenbeVo.Tests
{
    public class VividTests
    {
        [Fact]
        public void VividButtonAddsBothBasemapGroupsWithTheirSeamlines()
        {
            // Host state is shared between tests, so it is cleared before the login flag and token
            // are set for Update to read.
            Host.Reset();
            Ixtalor.LoggedIn = true;
            AddinEnv.ApiStreamToken = "key-1";
            WMTSLayer button = new WMTSLayer();

            button.Update();
            Assert.True(button.Enabled);
            button.Click();

            Assert.Equal(new[] { "Seamlines", "Vivid Standard Imagery" }, Host.Names(Host.Group("VividStandard")));
            Assert.Equal(new[] { "Seamlines", "Vivid Advanced (15 cm HD) Imagery" }, Host.Names(Host.Group("VividAdvanced15")));
            // Index 0 is the seamlines layer, matching its first place in the names asserted
            // above.
            IWMSMapLayer3 seamlines = (IWMSMapLayer3)((ICompositeLayer)Host.Group("VividAdvanced15")).get_Layer(0);
            Assert.Equal("product_name='VIVID_ADVANCED_15'", seamlines.CustomParameters.GetProperty("cql_filter"));
            var connection = ((IWMSConnectionName)((IDataLayer2)seamlines).DataSourceName).ConnectionProperties;
            Assert.Equal("key-1", ((ESRI.ArcGIS.esriSystem.IPropertySet)connection.GetProperty("CAPABILITIES_PARAMETERS")).GetProperty("dorlavan_api_key"));

            // A second click finds both groups and adds nothing.
            button.Click();
            Assert.Equal(2, Host.Names(Host.Group("VividStandard")).Length);

            // Seamlines for a group not on the map make it, whatever the last group lookup found.
            new DorlavanLayer("key-1").AddWMSSeamlinesLayer("product_name='VIVID_STANDARD'", "Other");
            Assert.Equal(new[] { "Seamlines" }, Host.Names(Host.Group("Other")));
        }
    }
}
