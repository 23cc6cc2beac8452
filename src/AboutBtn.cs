/*
 * A toolbar button that shows the about form as a modal dialog and disposes it once the dialog
 * closes.
 */
using ESRI.ArcGIS.Desktop.AddIns;

namespace FenbeVo
{
    //This class opens the about form
    public class AboutBtn : Button
    {
        public AboutBtn()
        {
        }

        protected override void OnClick()
        {
            AboutFrm aboutForm = new AboutFrm();
            aboutForm.ShowDialog();
            // A form shown with ShowDialog is hidden rather than disposed when it closes, so it is
            // released here.
            aboutForm.Dispose();
        }

        protected override void OnUpdate()
        {
        }
    }
}
