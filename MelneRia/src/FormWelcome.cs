/*
 * Shows a Getting Started dialog with a tutorial video button, feedback pictures, an OK button and
 * a don't-show-again checkbox. The video button hands a web address to the shell, and the checkbox
 * writes a ShowIntro value under the current user's registry key as soon as it changes, not when
 * the form closes.
 */
namespace MelneRia
{
    using Microsoft.Win32;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class FormWelcome : Form
    {
        private IContainer components;
        private CheckBox chkDontShow;
        private Button buttonOK;
        private Label label3;
        private PictureBox pictureBox2;
        private PictureBox pictureBox3;
        private Button btnWatchVideo;
        private PictureBox imgHeader;
        private Label label5;
        private Label label6;
        private PictureBox pictureBox1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormWelcome));
            this.chkDontShow = new CheckBox();
            this.buttonOK = new Button();
            this.label3 = new Label();
            this.pictureBox2 = new PictureBox();
            this.pictureBox3 = new PictureBox();
            this.btnWatchVideo = new Button();
            this.imgHeader = new PictureBox();
            this.label5 = new Label();
            this.label6 = new Label();
            this.pictureBox1 = new PictureBox();
            ((ISupportInitialize) this.pictureBox2).BeginInit();
            ((ISupportInitialize) this.pictureBox3).BeginInit();
            ((ISupportInitialize) this.imgHeader).BeginInit();
            ((ISupportInitialize) this.pictureBox1).BeginInit();
            this.SuspendLayout();
            this.chkDontShow.AutoSize = true;
            this.chkDontShow.BackColor = Color.Transparent;
            this.chkDontShow.BackgroundImageLayout = ImageLayout.None;
            this.chkDontShow.ForeColor = Color.FromArgb(0x40, 0x40, 0x40);
            this.chkDontShow.Location = new Point(0x194, 0x188);
            this.chkDontShow.Name = "chkDontShow";
            this.chkDontShow.Size = new Size(130, 0x11);
            this.chkDontShow.TabIndex = 0;
            this.chkDontShow.Text = "Don't show this again.";
            this.chkDontShow.UseVisualStyleBackColor = false;
            this.chkDontShow.CheckedChanged += new EventHandler(this.chkDontShow_CheckedChanged);
            this.buttonOK.DialogResult = DialogResult.Cancel;
            this.buttonOK.Location = new Point(0x21c, 0x180);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(0x73, 30);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.label3.BackColor = Color.Transparent;
            this.label3.Font = new Font("Calibri", 11f);
            this.label3.ForeColor = Color.Black;
            this.label3.Location = new Point(0x1aa, 0x7a);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0xe5, 0x42);
            this.label3.TabIndex = 5;
            this.label3.Text = "Show your support for us on the social network of your choice and give us feedback!";
            this.pictureBox2.BackColor = Color.Transparent;
            this.pictureBox2.Image = (Image) resources.GetObject("pictureBox2.Image");
            this.pictureBox2.Location = new Point(0x24, 0x5e);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(0x1c, 0x1c);
            this.pictureBox2.TabIndex = 7;
            this.pictureBox2.TabStop = false;
            this.pictureBox3.BackColor = Color.Transparent;
            this.pictureBox3.Image = (Image) resources.GetObject("pictureBox3.Image");
            this.pictureBox3.Location = new Point(0x187, 0x5e);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new Size(0x1c, 0x1c);
            this.pictureBox3.TabIndex = 8;
            this.pictureBox3.TabStop = false;
            this.btnWatchVideo.BackColor = Color.Transparent;
            this.btnWatchVideo.BackgroundImage = (Image) resources.GetObject("btnWatchVideo.BackgroundImage");
            this.btnWatchVideo.BackgroundImageLayout = ImageLayout.Center;
            this.btnWatchVideo.Cursor = Cursors.Hand;
            this.btnWatchVideo.Location = new Point(0x24, 0x8b);
            this.btnWatchVideo.Name = "btnWatchVideo";
            this.btnWatchVideo.Size = new Size(0x142, 0xd9);
            this.btnWatchVideo.TabIndex = 0x11;
            this.btnWatchVideo.TextAlign = ContentAlignment.BottomCenter;
            this.btnWatchVideo.UseVisualStyleBackColor = false;
            this.btnWatchVideo.Click += new EventHandler(this.btnWatchVideo_Click);
            this.imgHeader.Image = MelneRia.Properties.Resources.header_L;
            this.imgHeader.Location = new Point(0xb3, 0);
            this.imgHeader.Name = "imgHeader";
            this.imgHeader.Size = new Size(500, 50);
            this.imgHeader.TabIndex = 0x13;
            this.imgHeader.TabStop = false;
            this.label5.BackColor = Color.Transparent;
            this.label5.Font = new Font("Segoe UI Semibold", 13.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label5.ForeColor = Color.Black;
            this.label5.Location = new Point(70, 0x5e);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x12a, 0x1c);
            this.label5.TabIndex = 0x15;
            this.label5.Text = "Click to Watch 3 Minute Tutorial";
            this.label5.TextAlign = ContentAlignment.MiddleLeft;
            this.label6.BackColor = Color.Transparent;
            this.label6.Font = new Font("Segoe UI Semibold", 13.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label6.ForeColor = Color.Black;
            this.label6.Location = new Point(0x1a9, 0x5e);
            this.label6.Name = "label6";
            this.label6.Size = new Size(0xbd, 0x1c);
            this.label6.TabIndex = 20;
            this.label6.Text = "Give Feedback";
            this.label6.TextAlign = ContentAlignment.MiddleLeft;
            this.pictureBox1.BackColor = Color.Transparent;
            this.pictureBox1.Image = MelneRia.Properties.Resources.givefeedback;
            this.pictureBox1.Location = new Point(0x198, 0xbf);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(0xe4, 0x76);
            this.pictureBox1.TabIndex = 0x16;
            this.pictureBox1.TabStop = false;
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.BackgroundImage = MelneRia.Properties.Resources.wizbg;
            this.BackgroundImageLayout = ImageLayout.Center;
            this.ClientSize = new Size(0x2a7, 0x1aa);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.imgHeader);
            this.Controls.Add(this.btnWatchVideo);
            this.Controls.Add(this.chkDontShow);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.buttonOK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormWelcome";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Getting Started";
            this.Load += new EventHandler(this.FormWelcome_Load);
            ((ISupportInitialize) this.pictureBox2).EndInit();
            ((ISupportInitialize) this.pictureBox3).EndInit();
            ((ISupportInitialize) this.imgHeader).EndInit();
            ((ISupportInitialize) this.pictureBox1).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public FormWelcome()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Left empty because the button's DialogResult.Cancel closes the form, and as
        /// AcceptButton, Enter also closes it with Cancel.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
        }

        private void btnWatchVideo_Click(object sender, EventArgs e)
        {
            // UseShellExecute must be true so the shell opens the address in its default handler
            // instead of trying to run it as a program.
            new Process { StartInfo = { UseShellExecute = true, FileName = "http://www.product-site.example/fwlinkvideo.aspx" } }.Start();
        }

        private void chkDontShow_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the box turns the welcome screen off, and unchecking it turns it on again.
            try
            {
                RegistryKey currentUser = Registry.CurrentUser;
                using RegistryKey key2 = currentUser.OpenSubKey(@"Software\MelneRia", true);
                if (key2 != null)
                {
                    // Stored as the string "0" or "1", not as a number.
                    key2.SetValue("ShowIntro", this.chkDontShow.Checked ? "0" : "1");
                }
            }
            catch
            {
                // Any failure ends here, and the checkbox keeps its new state although nothing was
                // saved.
                MessageBox.Show("There was an error accessing the registry.  You may not have permission to modify the registry.  Try running this application as an Administrator.", "MelneRia");
            }
        }

        private void FormWelcome_Load(object sender, EventArgs e)
        {
        }
    }
}
