using ESRI.ArcGIS.Desktop.AddIns;
using System.Diagnostics;

namespace FenbeVo
{
    //This class opens the IXTALOR home page in bowser
    public class IXTALORHome : Button
    {
        public IXTALORHome()
        {
        }

        /// <summary>
        /// Opens the URL with the default browser registered with the shell.
        /// </summary>
        protected override void OnClick()
        {
            Process.Start("https://www.platform.example/ixtalor-pro");

        }

        protected override void OnUpdate()
        {
        }
    }
}
