/*
 * A button that opens the documentation page in the default browser.
 */
using ESRI.ArcGIS.Desktop.AddIns;
using System.Diagnostics;

namespace FenbeVo
{
    //This class opens the IXTALOR Documentation in browser
    public class GettingStarted : Button
    {
        public GettingStarted()
        {
        }

        protected override void OnClick()
        {
            // On the .NET Framework, Process.Start passes a URL to the shell, which opens it with
            // the registered browser.
            Process.Start("https://developers.platform.example/docs/integrations/index.html");

        }

        protected override void OnUpdate()
        {
        }
    }
}
