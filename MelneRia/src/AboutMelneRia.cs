/*
 * Builds a fixed-size About dialog whose title and label come from the running assembly's own name
 * and version, read once in the constructor; its single button closes the dialog with an OK
 * result.
 */
namespace MelneRia
{
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;

    /// <summary>The product's name and version, from the assembly.</summary>
    public class AboutMelneRia : Form
    {
        public Label lblProduct = new Label();
        public Button btnOK = new Button();

        public AboutMelneRia()
        {
            AssemblyName assembly = typeof(AboutMelneRia).Assembly.GetName();
            this.Text = "About " + assembly.Name;
            this.ClientSize = new Size(300, 110);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            // The "\n" splits the label into two lines, name above version, which its 50-pixel
            // height leaves room for.
            this.lblProduct.Text = assembly.Name + "\nVersion " + assembly.Version;
            this.lblProduct.Location = new Point(12, 12);
            this.lblProduct.Size = new Size(276, 50);
            this.btnOK.Text = "OK";
            this.btnOK.Location = new Point(213, 75);
            // Setting DialogResult closes a modal ShowDialog with OK without a click handler, and
            // AcceptButton makes Enter do the same.
            this.btnOK.DialogResult = DialogResult.OK;
            this.AcceptButton = this.btnOK;
            this.Controls.Add(this.lblProduct);
            this.Controls.Add(this.btnOK);
        }
    }
}
