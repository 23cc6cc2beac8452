/*
 * A fixed, centred dialog whose text boxes back UserName and Password. Enter presses Log in,
 * Escape presses Cancel, and the password box masks its input.
 */
using System.Drawing;
using System.Windows.Forms;

namespace FenbeVo
{
    /// <summary>
    /// Asks the IXTALOR username and password; OK closes it with DialogResult.OK.
    /// </summary>
    public class LoginForm : Form
    {
        internal TextBox userNameTextBox, passwordTextBox;

        public LoginForm()
        {
            InitializeComponent();
        }

        public string UserName => userNameTextBox.Text;
        public string Password => passwordTextBox.Text;

        private void InitializeComponent()
        {
            this.userNameTextBox = new TextBox { Location = new Point(90, 12), Size = new Size(180, 20) };
            this.passwordTextBox = new TextBox { Location = new Point(90, 40), Size = new Size(180, 20), UseSystemPasswordChar = true };
            Button okButton = new Button { Text = "Log in", Location = new Point(114, 72), Size = new Size(75, 23), DialogResult = DialogResult.OK };
            Button cancelButton = new Button { Text = "Cancel", Location = new Point(195, 72), Size = new Size(75, 23), DialogResult = DialogResult.Cancel };
            this.Controls.AddRange(new Control[] {
                new Label { Text = "Username", Location = new Point(12, 15), Size = new Size(75, 20) }, userNameTextBox,
                new Label { Text = "Password", Location = new Point(12, 43), Size = new Size(75, 20) }, passwordTextBox,
                okButton, cancelButton });
            this.AcceptButton = okButton;
            this.CancelButton = cancelButton;
            this.ClientSize = new Size(282, 107);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "LoginForm";
            this.Text = "Log in to IXTALOR";
        }
    }
}
