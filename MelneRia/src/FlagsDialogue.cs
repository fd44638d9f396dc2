/*
 * Shows a fixed Yes/No question. Yes asks Timeline to set the "Flag" exemption and then closes
 * with Yes, while No, or Escape through CancelButton, closes with No and changes nothing.
 */
namespace MelneRia
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Opened after a drawing in which some milestones stood too close together: offers to show
    /// every milestone as a flag.
    /// </summary>
    public class FlagsDialogue : Form
    {
        public Label lblMessage = new Label();
        public Button btnYes = new Button();
        public Button btnNo = new Button();

        public FlagsDialogue()
        {
            this.Text = "MelneRia";
            this.ClientSize = new Size(380, 120);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.lblMessage.Text = "Some milestones are so close together that they overlap.\n\nShow every milestone as a flag?";
            this.lblMessage.Location = new Point(12, 12);
            this.lblMessage.Size = new Size(356, 60);
            // The ampersands make Alt+Y and Alt+N access keys for the two buttons.
            this.btnYes.Text = "&Yes";
            this.btnYes.Location = new Point(200, 85);
            this.btnYes.Click += new EventHandler(this.btnYes_Click);
            this.btnNo.Text = "&No";
            this.btnNo.Location = new Point(285, 85);
            this.btnNo.DialogResult = DialogResult.No;
            this.CancelButton = this.btnNo;
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.btnNo);
        }

        private void btnYes_Click(object sender, EventArgs e)
        {
            // DialogResult is assigned only after this call returns, so if the call throws, the
            // dialog stays open and no Yes result is reported.
            new Timeline().DocheckAndSetExemption("Flag");
            this.DialogResult = DialogResult.Yes;
        }
    }
}
