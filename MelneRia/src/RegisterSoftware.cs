/*
 * Shows a fixed dialog. Register opens the product's site through the shell and then closes with
 * OK, while Close or Escape closes with Cancel and opens nothing.
 */
namespace MelneRia
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>Sends the user to the product's site to register.</summary>
    public class RegisterSoftware : Form
    {
        public Label lblRegister = new Label();
        public Button btnRegister = new Button();
        public Button btnClose = new Button();

        public RegisterSoftware()
        {
            this.Text = "Register MelneRia";
            this.ClientSize = new Size(340, 110);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.lblRegister.Text = "Register MelneRia on the MelneRia website.";
            this.lblRegister.Location = new Point(12, 12);
            this.lblRegister.Size = new Size(316, 40);
            this.btnRegister.Text = "Register";
            this.btnRegister.Location = new Point(168, 75);
            this.btnRegister.Click += new EventHandler(this.btnRegister_Click);
            this.btnClose.Text = "Close";
            this.btnClose.Location = new Point(253, 75);
            // Close needs no handler: its DialogResult ends a modal ShowDialog with Cancel, and
            // CancelButton maps Escape to it.
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.CancelButton = this.btnClose;
            this.Controls.Add(this.lblRegister);
            this.Controls.Add(this.btnRegister);
            this.Controls.Add(this.btnClose);
        }

        private void btnRegister_Click(object sender, EventArgs e)
        {
            // The site is opened before DialogResult is set, so if starting it throws, the dialog
            // stays open without an OK result.
            System.Diagnostics.Process.Start("http://www.product-site.example");
            this.DialogResult = DialogResult.OK;
        }
    }
}
