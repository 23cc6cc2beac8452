/*
 * Lays out a fixed About dialog with the Logo resource, a text label and an OK button that Enter
 * also presses. The constructor fills the label only after InitializeComponent has created it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace FenbeVo
{
    /// <summary>
    /// Shows the add-in's name, version, company, author, date and description from ThisAddIn.
    /// </summary>
    public class AboutFrm : Form
    {
        internal Label detailsLabel;
        private PictureBox logoPictureBox;
        private Button okButton;

        public AboutFrm()
        {
            InitializeComponent();
            detailsLabel.Text = string.Format("{0}\nVersion {1}\n{2}\nAuthor: {3}\nDate: {4}\n\n{5}",
                ThisAddIn.Name, ThisAddIn.Version, ThisAddIn.Company, ThisAddIn.Author, ThisAddIn.Date, ThisAddIn.Description);
        }

        private void InitializeComponent()
        {
            this.logoPictureBox = new PictureBox();
            this.detailsLabel = new Label();
            this.okButton = new Button();
            this.logoPictureBox.Image = Properties.Resources.Logo;
            this.logoPictureBox.Location = new Point(12, 12);
            this.logoPictureBox.Size = new Size(100, 100);
            this.logoPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            this.detailsLabel.Location = new Point(124, 12);
            this.detailsLabel.Size = new Size(300, 160);
            this.okButton.Location = new Point(349, 180);
            this.okButton.Size = new Size(75, 23);
            this.okButton.Text = "OK";
            this.okButton.DialogResult = DialogResult.OK;
            this.AcceptButton = this.okButton;
            this.ClientSize = new Size(436, 215);
            this.Controls.Add(this.logoPictureBox);
            this.Controls.Add(this.detailsLabel);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutFrm";
            this.Text = "About " + ThisAddIn.Name;
        }
    }
}
