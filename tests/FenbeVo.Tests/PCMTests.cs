/*
 * Checks the change-map form: checking a year's box adds a group with a SAR and an EO layer for
 * that year, whose WMS connection carries the logged-in key, and unchecking it removes the group.
 * Logging out removes every such group and disposes the form.
 */
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.GISClient;
using Xunit;

namespace FenbeVo.Tests
{
    public class PCMTests
    {
        /// <summary>
        /// Searches child controls at any depth; Single throws unless exactly one box has that
        /// name.
        /// </summary>
        private static CheckBox YearBox(Form form, int year) => (CheckBox)form.Controls.Find("pcm" + year + "CheckBox", true).Single();

        [Fact]
        public void AYearsBoxAddsAndRemovesItsGroupAndLoggingOutRemovesAll()
        {
            Host.Reset();
            Host.LogIn("key-5");
            PCMForm form = new PCMForm();
            form.Show();

            YearBox(form, 2014).Checked = true;
            ILayer group = Host.Group("CM 2014");
            Assert.Equal(new[] { "CM 2014 SAR", "CM 2014 EO" }, Host.Names(group));
            // The second sublayer, the EO one, is a WMS layer whose data source name holds the
            // connection properties.
            IPropertySet connection = ((IWMSConnectionName)((IDataLayer2)((ICompositeLayer)group).get_Layer(1)).DataSourceName).ConnectionProperties;
            Assert.Equal("https://api.dorlavan.com/analytics/v1/vector/change-detection/Dorlavan/ows?request=GetCapabilities", connection.GetProperty("URL"));
            Assert.Equal("pcm_eo_2014", connection.GetProperty("LAYERNAME"));
            // The key is passed in a nested property set under CAPABILITIES_PARAMETERS.
            Assert.Equal("key-5", ((IPropertySet)connection.GetProperty("CAPABILITIES_PARAMETERS")).GetProperty("dorlavan_api_key"));

            YearBox(form, 2014).Checked = false;
            Assert.Null(Host.Group("CM 2014"));

            YearBox(form, 2015).Checked = true;
            YearBox(form, 2022).Checked = true;
            Assert.Equal(2, Host.Map.LayerCount);
            new LoginLogout().Click(); // logging out closes the form without its notice
            Assert.Equal(0, Host.Map.LayerCount);
            Assert.True(form.IsDisposed);
        }
    }
}
