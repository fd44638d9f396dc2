/*
 * Shows a fixed-size dialog with a heading, a short text and an embedded web page in a bordered
 * panel, closed by a Done button. Its Load handler hooks the browser so the page cannot open
 * separate windows.
 */
namespace MelneRia
{
    using Microsoft.VisualBasic;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class FormShowLove : Form
    {
        private IContainer components;
        private PictureBox imgHeader;
        private Label label2;
        private Label label1;
        private PictureBox pictureBox1;
        private Button btnOK;
        private Panel panelMain;
        private WebBrowser webBrowser1;
        /// <summary>
        /// Set to 0 by the Done button just before the form closes.
        /// </summary>
        public int Result;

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormShowLove));
            this.imgHeader = new PictureBox();
            this.label2 = new Label();
            this.label1 = new Label();
            this.pictureBox1 = new PictureBox();
            this.btnOK = new Button();
            this.panelMain = new Panel();
            this.webBrowser1 = new WebBrowser();
            ((ISupportInitialize) this.imgHeader).BeginInit();
            ((ISupportInitialize) this.pictureBox1).BeginInit();
            this.panelMain.SuspendLayout();
            this.SuspendLayout();
            this.imgHeader.BackColor = Color.Transparent;
            this.imgHeader.Image = MelneRia.Properties.Resources.header_L;
            this.imgHeader.Location = new Point(320, 0);
            this.imgHeader.Name = "imgHeader";
            this.imgHeader.Size = new Size(500, 50);
            this.imgHeader.TabIndex = 0x10;
            this.imgHeader.TabStop = false;
            this.label2.BackColor = Color.Transparent;
            this.label2.Font = new Font("Calibri", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label2.ForeColor = Color.FromArgb(0x40, 0x40, 0x40);
            this.label2.Location = new Point(0x17, 0xbc);
            this.label2.Name = "label2";
            this.label2.Size = new Size(150, 0x55);
            this.label2.TabIndex = 0x15;
            this.label2.Text = "An interval or \"phase\" is a period in time that has a begin and end date.\r\n";
            this.label1.BackColor = Color.Transparent;
            this.label1.Font = new Font("Century Gothic", 24f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label1.ForeColor = Color.FromArgb(230, 0x37, 0);
            this.label1.Location = new Point(0x13, 0x5d);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0xb8, 0x8a);
            this.label1.TabIndex = 20;
            this.label1.Text = "Show Your Love!";
            this.pictureBox1.BackColor = Color.Transparent;
            this.pictureBox1.Image = MelneRia.Properties.Resources.heart_gel;
            this.pictureBox1.Location = new Point(0x30, 0x114);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(0x5f, 0x5b);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 0x17;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Visible = false;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(0x2ce, 400);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(0x55, 0x1b);
            this.btnOK.TabIndex = 19;
            this.btnOK.Text = "Done!";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.panelMain.BorderStyle = BorderStyle.FixedSingle;
            this.panelMain.Controls.Add(this.webBrowser1);
            this.panelMain.Location = new Point(0xc2, 0x65);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new Size(0x260, 280);
            this.panelMain.TabIndex = 0x18;
            this.webBrowser1.AllowWebBrowserDrop = false;
            this.webBrowser1.Dock = DockStyle.Fill;
            this.webBrowser1.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser1.Location = new Point(0, 0);
            this.webBrowser1.MinimumSize = new Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new Size(0x25e, 0x116);
            this.webBrowser1.TabIndex = 0;
            this.webBrowser1.Url = new Uri("http://www.product-site.example/showlove.html", UriKind.Absolute);
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = MelneRia.Properties.Resources.wizbg;
            this.ClientSize = new Size(830, 0x1b7);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.imgHeader);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon) resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormShowLove";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Show Your Love";
            this.Load += new EventHandler(this.FormShowLove_Load);
            ((ISupportInitialize) this.imgHeader).EndInit();
            ((ISupportInitialize) this.pictureBox1).EndInit();
            this.panelMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public FormShowLove()
        {
            this.InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Result = 0;
            base.Close();
            base.Dispose();
        }

        private void FormShowLove_Load(object sender, EventArgs e)
        {
            // The handler cancels every new-window request, so a link or script that asks for a
            // popup gets no window at all.
            this.webBrowser1.NewWindow += new CancelEventHandler(this.webBrowser1_NewWindow);
        }

        private void webBrowser1_NewWindow(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
            MessageBox.Show("something");
        }
    }
}
