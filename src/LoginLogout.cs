/*
 * A toggle button that logs in to or out of the imagery service and shows a caption that matches
 * the current state. Login uses a stored key from the credential store. If there is none, it asks
 * for a user name and password and gets a key from the sign-in service. It then sets the shared
 * token and the login flag that other buttons read to enable themselves. Logout closes the filter
 * and PCM forms, removes the imagery group layers from the map, deletes the stored credential, and
 * clears the token and flag.
 */
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Desktop.AddIns;
using ESRI.ArcGIS.Carto;
using FenbeVo.Internal;
using ESRI.ArcGIS.GISClient;
using System;
using System.Linq;
using System.Windows.Forms;
using Button = ESRI.ArcGIS.Desktop.AddIns.Button;

namespace FenbeVo
{
    internal class LoginLogout : Button
    {
        public static double scale;

        public LoginLogout()
        {
        }

        protected override void OnUpdate()
        {
            // The caption, message and tooltip are refreshed whenever the framework calls
            // OnUpdate, so they switch as soon as the flag changes.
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
        /// Logs in with the kept key, or with a key from the sign-in service for the name and
        /// password asked; when logged in, logs out and removes the imagery layers.
        /// </summary>
        protected override void OnClick()
        {
            try
            {
                if (!Ixtalor.LoggedIn)
                {
                    AddinEnv.OneTimeStartup();
                    CredentialManager credentialManager = new CredentialManager();
                    string key;
                    try
                    {
                        // Any exception from the lookup is treated as having no stored key, and
                        // the sign-in form is shown. A stored key skips the form entirely.
                        key = credentialManager.GetCredential();
                    }
                    catch (Exception)
                    {
                        // "Key Not Found": ask the user to sign in
                        LoginForm loginForm = new LoginForm();
                        // Cancelling the form ends the click without changing the login state.
                        if (loginForm.ShowDialog() != DialogResult.OK)
                        {
                            return;
                        }
                        key = Utilities.ReturnAccessToken(loginForm.UserName, loginForm.Password);
                        // The key is stored only if the service returned a non-empty one, so a
                        // failed sign-in stores nothing.
                        if (!string.IsNullOrEmpty(key))
                        {
                            credentialManager.SetCredential(loginForm.UserName, key);
                        }
                    }
                    // A null or empty key leaves the user logged out with no message.
                    if (!string.IsNullOrEmpty(key))
                    {
                        AddinEnv.ApiStreamToken = key;
                        Ixtalor.LoggedIn = true;
                    }
                }
                else
                {
                    // LoggingOut stays true while the forms close and the layers are removed, and
                    // is cleared only after the token and flag are reset.
                    AddinEnv.LoggingOut = true;
                    // The open-forms collection is copied to a list first, because closing a form
                    // removes it from Application.OpenForms during the loop.
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (form.Name == "PCMForm" || form.Name == "FilterForm")
                        {
                            form.Close();
                        }
                    }
                    // Removes the named group and then each group named in IMAGERY_GRP_LAYER_NAMES
                    // from the focus map.
                    RemoveLayers("Dorlavan Imagery");
                    foreach (string groupName in AddinEnv.IMAGERY_GRP_LAYER_NAMES)
                    {
                        RemoveLayers(groupName);
                    }
                    CredentialManager.DeleteIXTALORCredential();
                    AddinEnv.ApiStreamToken = null;
                    Ixtalor.LoggedIn = false;
                    AddinEnv.LoggingOut = false;
                }
            }
            catch (Exception ex)
            {
                // A failure in either path ends here and shows the exception message. Any state
                // set before the failure is kept.
                MessageBox.Show("Unable to log in or out of IXTALOR. " + ex.Message);
            }
        }

        /// <summary>
        /// Scans only the top-level layers of the focus map and deletes every group layer whose
        /// name matches exactly. Groups nested inside other groups are not searched.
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
                    if (layer.Name == groupName)
                    {
                        grpLayer = (IGroupLayer)layer;
                        mapLayers.DeleteLayer(grpLayer);
                        // Deleting a layer shifts the later layers down by one, so the index steps
                        // back to check the same position again. For example, with matching groups
                        // at 0 and 1, deleting the one at 0 moves the second to 0, and i-- makes
                        // the loop revisit it.
                        i--;
                    }
                }
            }

        }
    }
}
