/*
 * A button that shows the imagery filter form as a single instance. An open form named FilterForm
 * is restored and raised instead of opening a second one. The button is enabled only while the
 * login flag is set.
 */
using ESRI.ArcGIS.Desktop.AddIns;
using FenbeVo.Internal;

namespace FenbeVo
{
    internal class FilterImagery : Button
    {
        public FilterImagery()
        {
        }

        protected override void OnClick()
        {
            var openForms = System.Windows.Forms.Application.OpenForms;
            foreach (System.Windows.Forms.Form item in openForms)
            {
                // Matching is by the form's Name, the same name LoginLogout uses to close this
                // form on logout.
                if (item.Name=="FilterForm")
                {
                    item.BringToFront();
                    item.TopMost = true;
                    item.WindowState = System.Windows.Forms.FormWindowState.Normal;
                    item.Focus();
                    return;
                }
            }

            FilterForm filterForm = new FilterForm();
            
            
            filterForm.Show();
            filterForm.WindowState=System.Windows.Forms.FormWindowState.Normal;
            filterForm.BringToFront();
            filterForm.TopMost = true;
            filterForm.Focus();
        }

        protected override void OnUpdate()
        {
            Enabled = Ixtalor.LoggedIn;
        }
    }
}
