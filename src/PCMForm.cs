/*
 * A small window lists Change Monitoring years as checkboxes and turns each tick into layer
 * changes in the ArcMap focus map. Checking a year builds a DorlavanLayer from the shared static
 * token and asks it for two WMS layers, one EO and one SAR, both under the group name "CM <year>".
 * Unchecking passes that same name to removePCMGroupLayer, which deletes matching top-level group
 * layers. Closing the form unchecks every box, which routes each ticked year through the same
 * removal path.
 */
using System;
using System.Windows.Forms;

using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;

namespace FenbeVo
{
    public partial class PCMForm : Form
    {
        /// <summary>
        /// Shared by every instance of this form. Each year handler passes it to a new
        /// DorlavanLayer, so a later form instance replaces the token for all of them.
        /// </summary>
        public static string apiToken;
        /// <summary>
        /// Type arguments for the EO and SAR calls in every year handler. Being public and static,
        /// a change here affects all instances and all later checks.
        /// </summary>
        public static string type = "EO";
        public static string typeSar = "SAR";

        public PCMForm()
        {
            // Creates the controls and attaches each CheckedChanged handler and the FormClosed
            // handler, so no handler can run before this returns.
            InitializeComponent();

            // Initialize the value. When logged out, apiToken is left untouched, so the year
            // handlers may run with a null or stale token.
            if (Ixtalor.LoggedIn)
            {
                apiToken = AddinEnv.ApiStreamToken;
            }
        }

        private void pcm2014CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Ids follow pcm_<kind>_<year>. Both layers share one group name, and unchecking
            // relies on that name alone to find what these two calls added.
            string pcid_eo = "pcm_eo_2014";
            string pcid_sar = "pcm_sar_2014";
            string groupname = "CM 2014";
            if (pcm2014CheckBox.Checked == true)
            {
                // A new DorlavanLayer is built on each check, so it uses the token current at that
                // moment.
                DorlavanLayer gp = new DorlavanLayer(apiToken);
                // EO is requested before SAR. Neither call's result is checked here.
                gp.AddWMSPCMLayer(pcid_eo, groupname, type);
                gp.AddWMSPCMLayer(pcid_sar, groupname, typeSar);
            }
            else
            {
                removePCMGroupLayer(groupname);
            }
        }
        /// <summary>
        /// Searches only the focus map's top-level layers, not layers nested inside other groups.
        /// Every group layer whose name matches exactly is deleted, so duplicates all go. If
        /// nothing matches, nothing happens. A layer with the same name that is not a group layer
        /// is left in place.
        /// </summary>
        public void removePCMGroupLayer(string groupName)
        {
            IMxDocument mxDocument = ArcMap.Application.Document as IMxDocument;
            IMap map = mxDocument.FocusMap;
            IMapLayers mapLayers = map as IMapLayers;
            IGroupLayer groupLayer = null;

            // LayerCount is read again on each pass, so the bound shrinks after a delete. Example:
            // [A, CM 2014, CM 2014, B]. At i=1 the first match goes, leaving [A, CM 2014, B], and
            // i drops to 0. The loop's ++ brings it back to 1, where the second match is deleted,
            // leaving [A, B]. B is then tested at i=1 and the loop ends at count 2.
            for (int i = 0; i < map.LayerCount; i++)
            {
                ILayer layer = map.get_Layer(i);
                // The name test is an ordinal, case-sensitive string equality.
                if (layer is IGroupLayer && layer.Name == groupName)
                {
                    groupLayer = layer as IGroupLayer;
                    mapLayers.DeleteLayer(groupLayer);
                    // The next layer moves into slot i, so it is tested next.
                    i--;
                }
            }
        }

        /// <summary>
        /// Same steps as the 2014 handler; only the year in the ids and the group name differs.
        /// </summary>
        private void pcm2015CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            string pcid_eo = "pcm_eo_2015";
            string pcid_sar = "pcm_sar_2015";
            string groupname = "CM 2015";
            if (pcm2015CheckBox.Checked == true)
            {
                DorlavanLayer gp = new DorlavanLayer(apiToken);
                gp.AddWMSPCMLayer(pcid_eo, groupname, type);
                gp.AddWMSPCMLayer(pcid_sar, groupname, typeSar);
            }
            else
            {
                removePCMGroupLayer(groupname);
            }
        }

        private void pcm2016CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            string pcid_eo = "pcm_eo_2016";
            string pcid_sar = "pcm_sar_2016";
            string groupname = "CM 2016";
            if (pcm2016CheckBox.Checked == true)
            {
                DorlavanLayer gp = new DorlavanLayer(apiToken);
                gp.AddWMSPCMLayer(pcid_eo, groupname, type);
                gp.AddWMSPCMLayer(pcid_sar, groupname, typeSar);
            }
            else
            {
                removePCMGroupLayer(groupname);
            }
        }

        private void pcm2017CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            string pcid_eo = "pcm_eo_2017";
            string pcid_sar = "pcm_sar_2017";
            string groupname = "CM 2017";
            if (pcm2017CheckBox.Checked == true)
            {
                DorlavanLayer gp = new DorlavanLayer(apiToken);
                gp.AddWMSPCMLayer(pcid_eo, groupname, type);
                gp.AddWMSPCMLayer(pcid_sar, groupname, typeSar);
            }
            else
            {
                removePCMGroupLayer(groupname);
            }
        }

        /// <summary>
        /// Same pattern again; each year's handler is self-contained and shares only the static
        /// token and type strings.
        /// </summary>
        private void pcm2018CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            string pcid_eo = "pcm_eo_2018";
            string pcid_sar = "pcm_sar_2018";
            string groupname = "CM 2018";
            if (pcm2018CheckBox.Checked == true)
            {
                DorlavanLayer gp = new DorlavanLayer(apiToken);
                gp.AddWMSPCMLayer(pcid_eo, groupname, type);
                gp.AddWMSPCMLayer(pcid_sar, groupname, typeSar);
            }
            else
            {
                removePCMGroupLayer(groupname);
            }
        }

        private void pcm2019CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            string pcid_eo = "pcm_eo_2019";
            string pcid_sar = "pcm_sar_2019";
            string groupname = "CM 2019";
            if (pcm2019CheckBox.Checked == true)
            {
                DorlavanLayer gp = new DorlavanLayer(apiToken);
                gp.AddWMSPCMLayer(pcid_eo, groupname, type);
                gp.AddWMSPCMLayer(pcid_sar, groupname, typeSar);
            }
            else
            {
                removePCMGroupLayer(groupname);
            }
        }

        private void pcm2020CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            string pcid_eo = "pcm_eo_2020";
            string pcid_sar = "pcm_sar_2020";
            string groupname = "CM 2020";
            if (pcm2020CheckBox.Checked == true)
            {
                DorlavanLayer gp = new DorlavanLayer(apiToken);
                gp.AddWMSPCMLayer(pcid_eo, groupname, type);
                gp.AddWMSPCMLayer(pcid_sar, groupname, typeSar);
            }
            else
            {
                removePCMGroupLayer(groupname);
            }
        }

        private void pcm2021CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            string pcid_eo = "pcm_eo_2021";
            string pcid_sar = "pcm_sar_2021";
            string groupname = "CM 2021";
            if (pcm2021CheckBox.Checked == true)
            {
                DorlavanLayer gp = new DorlavanLayer(apiToken);
                gp.AddWMSPCMLayer(pcid_eo, groupname, type);
                gp.AddWMSPCMLayer(pcid_sar, groupname, typeSar);
            }
            else
            {
                removePCMGroupLayer(groupname);
            }
        }

        /// <summary>
        /// The last year that adds layers; 2023 below behaves differently.
        /// </summary>
        private void pcm2022CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            string pcid_eo = "pcm_eo_2022";
            string pcid_sar = "pcm_sar_2022";
            string groupname = "CM 2022";
            if (pcm2022CheckBox.Checked == true)
            {
                DorlavanLayer gp = new DorlavanLayer(apiToken);
                gp.AddWMSPCMLayer(pcid_eo, groupname, type);
                gp.AddWMSPCMLayer(pcid_sar, groupname, typeSar);
            }
            else
            {
                removePCMGroupLayer(groupname);
            }
        }

        /// <summary>
        /// For this year, checking only shows a notice and adds no layers.
        /// </summary>
        private void pcm2023CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            string groupname = "CM 2023";
            if (pcm2023CheckBox.Checked == true)
            {
                // Since nothing is added, a later uncheck calls removal for "CM 2023" and deletes
                // only a group of that name that came from elsewhere.
                MessageBox.Show("PCM 2023 data not read yet!!");                
            }
            else
            {
                // Reached on manual uncheck and when the form closes.
                removePCMGroupLayer(groupname);
            }
        }
        /// <summary>
        /// The notice is skipped while AddinEnv.LoggingOut is set, but the layer removal below runs
        /// either way.
        /// </summary>
        private void PCMForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (!AddinEnv.LoggingOut)
            {
                MessageBox.Show("Removing all CM data layers as CM form has been closed");
            }
            // Assigning false raises CheckedChanged only for boxes that are currently checked, so
            // only ticked years go through removePCMGroupLayer; boxes already clear stay silent.
            // The years run in order from 2014 to 2023, and each removal is independent of the
            // others.
            pcm2014CheckBox.Checked = false;
            pcm2015CheckBox.Checked = false;
            pcm2016CheckBox.Checked = false;
            pcm2017CheckBox.Checked = false;
            pcm2018CheckBox.Checked = false;
            pcm2019CheckBox.Checked = false;
            pcm2020CheckBox.Checked = false;
            pcm2021CheckBox.Checked = false;
            pcm2022CheckBox.Checked = false;
            pcm2023CheckBox.Checked = false;
        }
    }
}
