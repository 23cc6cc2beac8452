/*
 * A button that shows the PCM form as a single instance. An open form named PCMForm is restored
 * and raised rather than creating another. The button is enabled only while the login flag is set.
 */
using ESRI.ArcGIS.Desktop.AddIns;
using FenbeVo.Internal;

namespace FenbeVo
{
    internal class PCMBtn : Button
    {
        public PCMBtn()
        {
        }

        protected override void OnClick()
        {
            var openForms = System.Windows.Forms.Application.OpenForms;
            foreach (System.Windows.Forms.Form item in openForms)
            {
                if (item.Name == "PCMForm")
                {
                    item.BringToFront();
                    item.TopMost = true;
                    item.WindowState = System.Windows.Forms.FormWindowState.Normal;
                    item.Focus();
                    return;
                }
            }

            PCMForm pcmForm = new PCMForm();


            // Show is modeless, so the click returns at once and the form stays open next to
            // ArcMap until it is closed, including by logout.
            pcmForm.Show();
            pcmForm.WindowState = System.Windows.Forms.FormWindowState.Normal;
            pcmForm.BringToFront();
            pcmForm.TopMost = true;
            pcmForm.Focus();
        }

        protected override void OnUpdate()
        {
            Enabled = Ixtalor.LoggedIn;

        }
    }
}
