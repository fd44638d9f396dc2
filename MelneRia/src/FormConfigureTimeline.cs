/*
 * Shows a PowerPoint settings dialog for the timeline on the current slide, with a second tab of
 * add-in preferences kept in the current user's registry. On load it reads the slide's tags for
 * stored date ranges, the automatic-timescale flag and the timescale unit, and fills the controls.
 * It then reads the registry preferences into the check boxes and rebuilds the date-format lists.
 * On OK it merges the interval and milestone date ranges, checks them against the chosen start and
 * end, and writes the settings back as slide tags. It also rebuilds milestone and interval lists
 * from tagged shapes and, for four timeline types, redraws the timeline. The preference check
 * boxes and LoadOrSavePreferences call each other, so each change writes one registry value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using PPT = Microsoft.Office.Interop.PowerPoint;

namespace MelneRia
{
    public class FormConfigureTimeline : Form
    {
        /// <summary>
        /// Read once when the form is created, before the constructor body runs; every slide access
        /// in this form goes through this application object.
        /// </summary>
        PPT.Application pptApplication = Globals.ThisAddIn.Application;
        /// <summary>
        /// Key/value pair used as a combo box item. FillDateFormats sets DisplayMember to "Value"
        /// and ValueMember to "Id", and WinForms resolves these by property name, so renaming
        /// either property changes what the lists show and what their Text returns.
        /// </summary>
        public class Item
        {
            private string _id;
            private string _value;
            public Item(string id, string value)
            {
                _id = id;
                _value = value;
            }
            public string Id
            {
                get { return _id; }
            }
            public string Value
            {
                get { return _value; }
            }
        }
        private IContainer components;
        private Label label1;
        private Button btnOK;
        private Button btncancel;
        private PictureBox imgHeader;
        private Label label2;
        private ImageList imgListSettingsDialog;
        private TabPage tabSettingsApp;
        private CheckBox chkMileOverlap;
        private CheckBox checkShowWelcomeScreen;
        private TabPage tabPage1;
        private Label lblTsDateFormat;
        private Label lblIntervalDateFmt;
        private ComboBox cmbIndtformat;
        private ComboBox cmbTsdtformat;
        private TrackBar trkbrTimeScale;
        private ComboBox cmbFormat;
        private Label lblDateFormat;
        public Label lblDays;
        public Label lblWeeks;
        public Label lblMonths;
        public Label lblQuarters;
        public Label lblYears;
        private Label lblTimeScale;
        private Label lblEndDate;
        private Label lblStartDate;
        public DateTimePicker usrDateTimeEndDate;
        public DateTimePicker usrDateTimeStartDate;
        private CheckBox chkautotimescale;
        private Label lblAutoScale;
        private TabControl tbctrlMain;
        private CheckBox chkShowBoltonsTaskPane;
        private CheckBox chkEuropeanDateFormat;
        /// <summary>
        /// Disposes the designer container, which owns the image list, along with the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The vertical trackbar runs from 1 to 5, with labels placed from Years at the bottom to
        /// Days at the top; the load code and btnOK_Click both map 1 to Years through 5 to Days.
        /// Both pickers have MaxDate set, so assigning a later date to them throws. Several check
        /// boxes have one handler wired to both CheckedChanged and CheckStateChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormConfigureTimeline));
            this.label1 = new System.Windows.Forms.Label();
            this.imgListSettingsDialog = new System.Windows.Forms.ImageList(this.components);
            this.btnOK = new System.Windows.Forms.Button();
            this.btncancel = new System.Windows.Forms.Button();
            this.imgHeader = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tabSettingsApp = new System.Windows.Forms.TabPage();
            this.chkShowBoltonsTaskPane = new System.Windows.Forms.CheckBox();
            this.chkMileOverlap = new System.Windows.Forms.CheckBox();
            this.checkShowWelcomeScreen = new System.Windows.Forms.CheckBox();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.chkEuropeanDateFormat = new System.Windows.Forms.CheckBox();
            this.lblTsDateFormat = new System.Windows.Forms.Label();
            this.lblIntervalDateFmt = new System.Windows.Forms.Label();
            this.cmbIndtformat = new System.Windows.Forms.ComboBox();
            this.cmbTsdtformat = new System.Windows.Forms.ComboBox();
            this.trkbrTimeScale = new System.Windows.Forms.TrackBar();
            this.cmbFormat = new System.Windows.Forms.ComboBox();
            this.lblDateFormat = new System.Windows.Forms.Label();
            this.lblDays = new System.Windows.Forms.Label();
            this.lblWeeks = new System.Windows.Forms.Label();
            this.lblMonths = new System.Windows.Forms.Label();
            this.lblQuarters = new System.Windows.Forms.Label();
            this.lblYears = new System.Windows.Forms.Label();
            this.lblTimeScale = new System.Windows.Forms.Label();
            this.lblEndDate = new System.Windows.Forms.Label();
            this.lblStartDate = new System.Windows.Forms.Label();
            this.usrDateTimeEndDate = new System.Windows.Forms.DateTimePicker();
            this.usrDateTimeStartDate = new System.Windows.Forms.DateTimePicker();
            this.chkautotimescale = new System.Windows.Forms.CheckBox();
            this.lblAutoScale = new System.Windows.Forms.Label();
            this.tbctrlMain = new System.Windows.Forms.TabControl();
            ((System.ComponentModel.ISupportInitialize)(this.imgHeader)).BeginInit();
            this.tabSettingsApp.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkbrTimeScale)).BeginInit();
            this.tbctrlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Century Gothic", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(230, 55, 0);
            this.label1.Location = new System.Drawing.Point(27, 93);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(173, 95);
            this.label1.TabIndex = 3;
            this.label1.Text = "Configure Timeline";
            // 
            // imgListSettingsDialog
            // 
            this.imgListSettingsDialog.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListSettingsDialog.ImageStream")));
            this.imgListSettingsDialog.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListSettingsDialog.Images.SetKeyName(0, "AppIconFinal.ico");
            this.imgListSettingsDialog.Images.SetKeyName(1, "Settings_L.ico");
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(495, 451);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(85, 27);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btncancel
            // 
            this.btncancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btncancel.Location = new System.Drawing.Point(586, 451);
            this.btncancel.Name = "btncancel";
            this.btncancel.Size = new System.Drawing.Size(85, 27);
            this.btncancel.TabIndex = 1;
            this.btncancel.Text = "Cancel";
            this.btncancel.UseVisualStyleBackColor = true;
            this.btncancel.Click += new System.EventHandler(this.btncancel_Click);
            // 
            // imgHeader
            // 
            this.imgHeader.BackColor = System.Drawing.Color.Transparent;
            this.imgHeader.Image = global::MelneRia.Properties.Resources.header_L;
            this.imgHeader.Location = new System.Drawing.Point(198, 1);
            this.imgHeader.Name = "imgHeader";
            this.imgHeader.Size = new System.Drawing.Size(500, 50);
            this.imgHeader.TabIndex = 151;
            this.imgHeader.TabStop = false;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.label2.Location = new System.Drawing.Point(31, 196);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(150, 160);
            this.label2.TabIndex = 152;
            this.label2.Text = "Adjust the settings for your timeline such as the timescale and date formats.";
            // 
            // tabSettingsApp
            // 
            this.tabSettingsApp.Controls.Add(this.chkShowBoltonsTaskPane);
            this.tabSettingsApp.Controls.Add(this.chkMileOverlap);
            this.tabSettingsApp.Controls.Add(this.checkShowWelcomeScreen);
            this.tabSettingsApp.ImageIndex = 1;
            this.tabSettingsApp.Location = new System.Drawing.Point(4, 34);
            this.tabSettingsApp.Name = "tabSettingsApp";
            this.tabSettingsApp.Padding = new System.Windows.Forms.Padding(3);
            this.tabSettingsApp.Size = new System.Drawing.Size(422, 325);
            this.tabSettingsApp.TabIndex = 1;
            this.tabSettingsApp.Text = "Application ";
            this.tabSettingsApp.UseVisualStyleBackColor = true;
            // 
            // chkShowBoltonsTaskPane
            // 
            this.chkShowBoltonsTaskPane.AutoSize = true;
            this.chkShowBoltonsTaskPane.Location = new System.Drawing.Point(27, 56);
            this.chkShowBoltonsTaskPane.Name = "chkShowBoltonsTaskPane";
            this.chkShowBoltonsTaskPane.Size = new System.Drawing.Size(347, 17);
            this.chkShowBoltonsTaskPane.TabIndex = 1;
            this.chkShowBoltonsTaskPane.Text = "Automatically show Bolt-Ons task pane after creating a new timeline.";
            this.chkShowBoltonsTaskPane.UseVisualStyleBackColor = true;
            this.chkShowBoltonsTaskPane.CheckedChanged += new System.EventHandler(this.chkShowBoltonsTaskPane_CheckedChanged);
            this.chkShowBoltonsTaskPane.CheckStateChanged += new System.EventHandler(this.chkShowBoltonsTaskPane_CheckStateChanged);
            // 
            // chkMileOverlap
            // 
            this.chkMileOverlap.AutoSize = true;
            this.chkMileOverlap.Location = new System.Drawing.Point(27, 79);
            this.chkMileOverlap.Name = "chkMileOverlap";
            this.chkMileOverlap.Size = new System.Drawing.Size(181, 17);
            this.chkMileOverlap.TabIndex = 2;
            this.chkMileOverlap.Text = "Show milestone overlap warning.\r\n";
            this.chkMileOverlap.UseVisualStyleBackColor = true;
            this.chkMileOverlap.CheckedChanged += new System.EventHandler(this.chkMileOverlap_CheckedChanged);
            this.chkMileOverlap.CheckStateChanged += new System.EventHandler(this.chkMileOverlap_CheckedChanged);
            // 
            // checkShowWelcomeScreen
            // 
            this.checkShowWelcomeScreen.AutoSize = true;
            this.checkShowWelcomeScreen.Location = new System.Drawing.Point(27, 33);
            this.checkShowWelcomeScreen.Name = "checkShowWelcomeScreen";
            this.checkShowWelcomeScreen.Size = new System.Drawing.Size(332, 17);
            this.checkShowWelcomeScreen.TabIndex = 0;
            this.checkShowWelcomeScreen.Text = "Show welcome screen and presentation when PowerPoint starts.";
            this.checkShowWelcomeScreen.UseVisualStyleBackColor = true;
            this.checkShowWelcomeScreen.CheckedChanged += new System.EventHandler(this.checkShowWelcomeScreen_CheckedChanged);
            this.checkShowWelcomeScreen.CheckStateChanged += new System.EventHandler(this.checkShowWelcomeScreen_CheckedChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.AllowDrop = true;
            this.tabPage1.Controls.Add(this.chkEuropeanDateFormat);
            this.tabPage1.Controls.Add(this.lblTsDateFormat);
            this.tabPage1.Controls.Add(this.lblIntervalDateFmt);
            this.tabPage1.Controls.Add(this.cmbIndtformat);
            this.tabPage1.Controls.Add(this.cmbTsdtformat);
            this.tabPage1.Controls.Add(this.trkbrTimeScale);
            this.tabPage1.Controls.Add(this.cmbFormat);
            this.tabPage1.Controls.Add(this.lblDateFormat);
            this.tabPage1.Controls.Add(this.lblDays);
            this.tabPage1.Controls.Add(this.lblWeeks);
            this.tabPage1.Controls.Add(this.lblMonths);
            this.tabPage1.Controls.Add(this.lblQuarters);
            this.tabPage1.Controls.Add(this.lblYears);
            this.tabPage1.Controls.Add(this.lblTimeScale);
            this.tabPage1.Controls.Add(this.lblEndDate);
            this.tabPage1.Controls.Add(this.lblStartDate);
            this.tabPage1.Controls.Add(this.usrDateTimeEndDate);
            this.tabPage1.Controls.Add(this.usrDateTimeStartDate);
            this.tabPage1.Controls.Add(this.chkautotimescale);
            this.tabPage1.Controls.Add(this.lblAutoScale);
            this.tabPage1.ImageKey = "AppIconFinal.ico";
            this.tabPage1.Location = new System.Drawing.Point(4, 34);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(422, 325);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Selected Timeline  ";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // lblTsDateFormat
            // 
            this.lblTsDateFormat.AutoSize = true;
            this.lblTsDateFormat.Location = new System.Drawing.Point(37, 291);
            this.lblTsDateFormat.Name = "lblTsDateFormat";
            this.lblTsDateFormat.Size = new System.Drawing.Size(111, 13);
            this.lblTsDateFormat.TabIndex = 152;
            this.lblTsDateFormat.Text = "Timescale date format";
            // 
            // lblIntervalDateFmt
            // 
            this.lblIntervalDateFmt.AutoSize = true;
            this.lblIntervalDateFmt.Location = new System.Drawing.Point(37, 263);
            this.lblIntervalDateFmt.Name = "lblIntervalDateFmt";
            this.lblIntervalDateFmt.Size = new System.Drawing.Size(98, 13);
            this.lblIntervalDateFmt.TabIndex = 151;
            this.lblIntervalDateFmt.Text = "Interval date format";
            // 
            // cmbIndtformat
            // 
            this.cmbIndtformat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIndtformat.FormattingEnabled = true;
            this.cmbIndtformat.Location = new System.Drawing.Point(154, 260);
            this.cmbIndtformat.Name = "cmbIndtformat";
            this.cmbIndtformat.Size = new System.Drawing.Size(207, 21);
            this.cmbIndtformat.TabIndex = 7;
            this.cmbIndtformat.KeyDown += new System.Windows.Forms.KeyEventHandler(this.control_KeyDown);
            // 
            // cmbTsdtformat
            // 
            this.cmbTsdtformat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTsdtformat.FormattingEnabled = true;
            this.cmbTsdtformat.Location = new System.Drawing.Point(154, 288);
            this.cmbTsdtformat.Name = "cmbTsdtformat";
            this.cmbTsdtformat.Size = new System.Drawing.Size(207, 21);
            this.cmbTsdtformat.TabIndex = 8;
            this.cmbTsdtformat.KeyDown += new System.Windows.Forms.KeyEventHandler(this.control_KeyDown);
            // 
            // trkbrTimeScale
            // 
            this.trkbrTimeScale.BackColor = System.Drawing.Color.White;
            this.trkbrTimeScale.Location = new System.Drawing.Point(154, 88);
            this.trkbrTimeScale.Maximum = 5;
            this.trkbrTimeScale.Minimum = 1;
            this.trkbrTimeScale.Name = "trkbrTimeScale";
            this.trkbrTimeScale.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trkbrTimeScale.Size = new System.Drawing.Size(45, 115);
            this.trkbrTimeScale.TabIndex = 5;
            this.trkbrTimeScale.Value = 1;
            this.trkbrTimeScale.KeyDown += new System.Windows.Forms.KeyEventHandler(this.control_KeyDown);
            // 
            // cmbFormat
            // 
            this.cmbFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFormat.FormattingEnabled = true;
            this.cmbFormat.Location = new System.Drawing.Point(154, 232);
            this.cmbFormat.Name = "cmbFormat";
            this.cmbFormat.Size = new System.Drawing.Size(207, 21);
            this.cmbFormat.TabIndex = 6;
            this.cmbFormat.KeyDown += new System.Windows.Forms.KeyEventHandler(this.control_KeyDown);
            // 
            // lblDateFormat
            // 
            this.lblDateFormat.AutoSize = true;
            this.lblDateFormat.Location = new System.Drawing.Point(37, 235);
            this.lblDateFormat.Name = "lblDateFormat";
            this.lblDateFormat.Size = new System.Drawing.Size(108, 13);
            this.lblDateFormat.TabIndex = 134;
            this.lblDateFormat.Text = "Milestone date format";
            // 
            // lblDays
            // 
            this.lblDays.AutoSize = true;
            this.lblDays.ForeColor = System.Drawing.Color.Black;
            this.lblDays.Location = new System.Drawing.Point(202, 94);
            this.lblDays.Name = "lblDays";
            this.lblDays.Size = new System.Drawing.Size(31, 13);
            this.lblDays.TabIndex = 140;
            this.lblDays.Text = "Days";
            // 
            // lblWeeks
            // 
            this.lblWeeks.AutoSize = true;
            this.lblWeeks.ForeColor = System.Drawing.Color.Black;
            this.lblWeeks.Location = new System.Drawing.Point(202, 116);
            this.lblWeeks.Name = "lblWeeks";
            this.lblWeeks.Size = new System.Drawing.Size(41, 13);
            this.lblWeeks.TabIndex = 141;
            this.lblWeeks.Text = "Weeks";
            // 
            // lblMonths
            // 
            this.lblMonths.AutoSize = true;
            this.lblMonths.ForeColor = System.Drawing.Color.Black;
            this.lblMonths.Location = new System.Drawing.Point(202, 138);
            this.lblMonths.Name = "lblMonths";
            this.lblMonths.Size = new System.Drawing.Size(42, 13);
            this.lblMonths.TabIndex = 142;
            this.lblMonths.Text = "Months";
            // 
            // lblQuarters
            // 
            this.lblQuarters.AutoSize = true;
            this.lblQuarters.ForeColor = System.Drawing.Color.Black;
            this.lblQuarters.Location = new System.Drawing.Point(202, 159);
            this.lblQuarters.Name = "lblQuarters";
            this.lblQuarters.Size = new System.Drawing.Size(47, 13);
            this.lblQuarters.TabIndex = 136;
            this.lblQuarters.Text = "Quarters";
            // 
            // lblYears
            // 
            this.lblYears.AutoSize = true;
            this.lblYears.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblYears.ForeColor = System.Drawing.Color.Black;
            this.lblYears.Location = new System.Drawing.Point(202, 182);
            this.lblYears.Name = "lblYears";
            this.lblYears.Size = new System.Drawing.Size(34, 13);
            this.lblYears.TabIndex = 135;
            this.lblYears.Text = "Years";
            // 
            // lblTimeScale
            // 
            this.lblTimeScale.AutoSize = true;
            this.lblTimeScale.Location = new System.Drawing.Point(36, 97);
            this.lblTimeScale.Name = "lblTimeScale";
            this.lblTimeScale.Size = new System.Drawing.Size(60, 13);
            this.lblTimeScale.TabIndex = 139;
            this.lblTimeScale.Text = "Time Scale";
            // 
            // lblEndDate
            // 
            this.lblEndDate.AutoSize = true;
            this.lblEndDate.Location = new System.Drawing.Point(265, 42);
            this.lblEndDate.Name = "lblEndDate";
            this.lblEndDate.Size = new System.Drawing.Size(52, 13);
            this.lblEndDate.TabIndex = 144;
            this.lblEndDate.Text = "End Date";
            // 
            // lblStartDate
            // 
            this.lblStartDate.AutoSize = true;
            this.lblStartDate.Location = new System.Drawing.Point(150, 42);
            this.lblStartDate.Name = "lblStartDate";
            this.lblStartDate.Size = new System.Drawing.Size(55, 13);
            this.lblStartDate.TabIndex = 143;
            this.lblStartDate.Text = "Start Date";
            // 
            // usrDateTimeEndDate
            // 
            this.usrDateTimeEndDate.CalendarMonthBackground = System.Drawing.Color.LightYellow;
            this.usrDateTimeEndDate.CustomFormat = "dddd, MMMM, d, yyyy  hh:mm:ss tt";
            this.usrDateTimeEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.usrDateTimeEndDate.Location = new System.Drawing.Point(268, 61);
            this.usrDateTimeEndDate.MaxDate = new System.DateTime(2030, 12, 31, 0, 0, 0, 0);
            this.usrDateTimeEndDate.Name = "usrDateTimeEndDate";
            this.usrDateTimeEndDate.Size = new System.Drawing.Size(92, 20);
            this.usrDateTimeEndDate.TabIndex = 4;
            this.usrDateTimeEndDate.Value = new System.DateTime(2012, 12, 1, 0, 0, 0, 0);
            this.usrDateTimeEndDate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.control_KeyDown);
            // 
            // usrDateTimeStartDate
            // 
            this.usrDateTimeStartDate.CalendarMonthBackground = System.Drawing.Color.LightYellow;
            this.usrDateTimeStartDate.CustomFormat = "dddd, MMMM, d, yyyy  hh:mm:ss tt";
            this.usrDateTimeStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.usrDateTimeStartDate.Location = new System.Drawing.Point(153, 61);
            this.usrDateTimeStartDate.MaxDate = new System.DateTime(2030, 12, 31, 0, 0, 0, 0);
            this.usrDateTimeStartDate.Name = "usrDateTimeStartDate";
            this.usrDateTimeStartDate.Size = new System.Drawing.Size(92, 20);
            this.usrDateTimeStartDate.TabIndex = 3;
            this.usrDateTimeStartDate.Value = new System.DateTime(2011, 1, 1, 0, 0, 0, 0);
            this.usrDateTimeStartDate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.control_KeyDown);
            // 
            // chkautotimescale
            // 
            this.chkautotimescale.AutoSize = true;
            this.chkautotimescale.Checked = true;
            this.chkautotimescale.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkautotimescale.Location = new System.Drawing.Point(154, 17);
            this.chkautotimescale.Name = "chkautotimescale";
            this.chkautotimescale.Size = new System.Drawing.Size(15, 14);
            this.chkautotimescale.TabIndex = 3;
            this.chkautotimescale.UseVisualStyleBackColor = true;
            this.chkautotimescale.CheckedChanged += new System.EventHandler(this.chkautotimescale_CheckedChanged);
            this.chkautotimescale.KeyDown += new System.Windows.Forms.KeyEventHandler(this.control_KeyDown);
            // 
            // lblAutoScale
            // 
            this.lblAutoScale.AutoSize = true;
            this.lblAutoScale.Location = new System.Drawing.Point(36, 17);
            this.lblAutoScale.Name = "lblAutoScale";
            this.lblAutoScale.Size = new System.Drawing.Size(105, 13);
            this.lblAutoScale.TabIndex = 4;
            this.lblAutoScale.Text = "Automatic Timescale";
            // 
            // tbctrlMain
            // 
            this.tbctrlMain.Controls.Add(this.tabPage1);
            this.tbctrlMain.Controls.Add(this.tabSettingsApp);
            this.tbctrlMain.ItemSize = new System.Drawing.Size(71, 30);
            this.tbctrlMain.Location = new System.Drawing.Point(245, 74);
            this.tbctrlMain.Margin = new System.Windows.Forms.Padding(0);
            this.tbctrlMain.Name = "tbctrlMain";
            this.tbctrlMain.Padding = new System.Drawing.Point(0, 0);
            this.tbctrlMain.SelectedIndex = 0;
            this.tbctrlMain.Size = new System.Drawing.Size(430, 363);
            this.tbctrlMain.TabIndex = 2;
            // 
            // chkEuropeanDateFormat
            // 
            this.chkEuropeanDateFormat.AutoSize = true;
            this.chkEuropeanDateFormat.Location = new System.Drawing.Point(154, 209);
            this.chkEuropeanDateFormat.Name = "chkEuropeanDateFormat";
            this.chkEuropeanDateFormat.Size = new System.Drawing.Size(155, 17);
            this.chkEuropeanDateFormat.TabIndex = 153;
            this.chkEuropeanDateFormat.Text = "Use European Date Format";
            this.chkEuropeanDateFormat.UseVisualStyleBackColor = true;
            this.chkEuropeanDateFormat.CheckedChanged += new System.EventHandler(this.chkEuropeanDateFormat_CheckedChanged);
            // 
            // FormConfigureTimeline
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.CancelButton = this.btncancel;
            this.ClientSize = new System.Drawing.Size(699, 490);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.imgHeader);
            this.Controls.Add(this.btncancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tbctrlMain);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Location = new System.Drawing.Point(250, 150);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormConfigureTimeline";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Settings";
            this.Load += new System.EventHandler(this.FormConfigureTimeline_Load);
            ((System.ComponentModel.ISupportInitialize)(this.imgHeader)).EndInit();
            this.tabSettingsApp.ResumeLayout(false);
            this.tabSettingsApp.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkbrTimeScale)).EndInit();
            this.tbctrlMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        /// <summary>
        /// Filled by LoadMilestones and LoadIntervals during OK and then passed to
        /// Timeline.CreateTimeline. They are fields, not locals, so btnOK_Click empties them first.
        /// </summary>
        List<Milestone> milestones = new List<Milestone>();
        List<Interval> intervals = new List<Interval>();
        /// <summary>
        /// Each date starts as the moment the form was created and is replaced only when its slide
        /// tag is found. For example, a slide with a milestone end tag but no start tag keeps
        /// milestoneStartDate at that creation time.
        /// </summary>
        DateTime milestoneStartDate = System.DateTime.Now;
        DateTime milestoneEndDate = System.DateTime.Now;
        DateTime intervalStartDate = System.DateTime.Now;
        DateTime intervalEndDate = System.DateTime.Now;
        /// <summary>
        /// Filled from the ActualTimescale tags; the pickers show these on load, and OK falls back
        /// to them in automatic mode when no interval or milestone range exists.
        /// </summary>
        DateTime actualStartDate = System.DateTime.Now;
        DateTime actualEndDate = System.DateTime.Now;
        DateTime configuredStartDate = System.DateTime.Now;
        DateTime configuredEndDate = System.DateTime.Now;
        /// <summary>
        /// Set once in the constructor; every tag read and write in this form targets this slide.
        /// </summary>
        PPT.Slide currentSlide;
        /// <summary>
        /// Becomes 1 when either the start or the end tag of that kind is found on load. Otherwise
        /// it stays 0, and btnOK_Click leaves that pair out of the data range.
        /// </summary>
        int hasMilestoneDates;
        int hasIntervalDates;
        /// <summary>
        /// Unit name taken from the slide tag on load and from the trackbar on OK.
        /// </summary>
        string timescalePoint = "";
        /// <summary>
        /// Uses the slide shown in the active window. If reading it throws, for example when no
        /// window is showing a slide, the first slide of the active presentation is used instead.
        /// currentSlide must be set before Load runs, because Load reads its tags at once.
        /// </summary>
        public FormConfigureTimeline()
        {
            try
            {
                currentSlide = (PPT.Slide)pptApplication.ActiveWindow.View.Slide;
            }
            catch (Exception)
            {
                currentSlide = pptApplication.ActivePresentation.Slides[1];
            }
            InitializeComponent();
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The form is only hidden after OK and can run this handler again, so the field lists
            // are emptied first; without this, shapes would be added twice.
            ClearLists();
            // A default DateTime is 1 Jan 0001, so the checks below use Year == 1 to mean "no data
            // date set yet".
            DateTime dataStartDate = new System.DateTime();
            DateTime dataEndDate = new System.DateTime();
            if (hasIntervalDates == 1)
            {
                dataStartDate = intervalStartDate;
                dataEndDate = intervalEndDate;
            }
            // Takes the widest span over both kinds. Intervals 2011-03-01 to 2011-06-30 and
            // milestones 2011-02-15 to 2011-05-01 give a data range of 2011-02-15 to 2011-06-30.
            if (hasMilestoneDates == 1)
            {
                if (dataStartDate.Year == 1 || dataStartDate > milestoneStartDate)
                {
                    dataStartDate = milestoneStartDate;
                }
                if (dataEndDate.Year == 1 || dataEndDate < milestoneEndDate)
                {
                    dataEndDate = milestoneEndDate;
                }
            }
            // In automatic mode the pickers are overwritten, so any dates the user typed are
            // ignored.
            if (chkautotimescale.Checked)
            {
                // Only interval or milestone tags can move the year off 1. If neither kind was
                // found on load, the actual timescale dates from the slide are used.
                if (dataStartDate.Year != 1 || dataEndDate.Year != 1)
                {
                    usrDateTimeStartDate.Value = dataStartDate;
                    usrDateTimeEndDate.Value = dataEndDate;
                }
                else
                {
                    usrDateTimeStartDate.Value = actualStartDate;
                    usrDateTimeEndDate.Value = actualEndDate;
                }
            }
            else
            {
                // Manual mode: the user's picker dates are kept unless they fail one of the two
                // checks below.
                if (usrDateTimeStartDate.Value > usrDateTimeEndDate.Value)
                {
                    MessageBox.Show("Timeline start date should be earlier than the end date.", "MelneRia 2010");
                    return;
                }

                // The chosen range must cover all data. With data from 2011-02-15 to 2011-06-30
                // and pickers from 2011-03-01 to 2011-12-31, the start is later than the data
                // start, so the user is asked. Yes switches to the data range in automatic mode;
                // No returns and leaves the form open and unchanged.
                if (dataStartDate.Year != 1 || dataEndDate.Year != 1)
                {
                    if (usrDateTimeStartDate.Value > Convert.ToDateTime(dataStartDate) || usrDateTimeEndDate.Value < Convert.ToDateTime(dataEndDate))
                    {
                        DialogResult result = MessageBox.Show("The existing timeline data cannot be plotted using the given start and end dates. Timeline can be drawn using Automatic timescale.", "MelneRia 2010", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.Yes)
                        {
                            usrDateTimeStartDate.Value = dataStartDate;
                            usrDateTimeEndDate.Value = dataEndDate;
                            chkautotimescale.Checked = true;
                        }
                        else
                        {
                            return;
                        }
                    }
                }
            }
            // Turns the trackbar position into the unit name stored on the slide; 6, 7 and any
            // other value give Months.
            switch (trkbrTimeScale.Value)
            {
                case 1:
                    timescalePoint = "Years";
                    break;
                case 2:
                    timescalePoint = "Quarters";
                    break;
                case 3:
                    timescalePoint = "Months";
                    break;
                case 4:
                    timescalePoint = "Weeks";
                    break;
                case 5:
                    timescalePoint = "Days";
                    break;
                case 6:
                    timescalePoint = "Months";
                    break;
                case 7:
                    timescalePoint = "Months";
                    break;
                default:
                    timescalePoint = "Months";
                    break;
            }
            // Rebuilt from the shapes on the slide as they are now.
            LoadMilestones();
            LoadIntervals();
            // Drops the time of day, so the tags hold midnight values. Convert.ToString formats
            // with the current culture, and Load parses these tags with Convert.ToDateTime in the
            // current culture, so the round trip relies on the culture staying the same.
            DateTime endDay = new DateTime(usrDateTimeEndDate.Value.Year, usrDateTimeEndDate.Value.Month, usrDateTimeEndDate.Value.Day);
            DateTime startDay = new DateTime(usrDateTimeStartDate.Value.Year, usrDateTimeStartDate.Value.Month, usrDateTimeStartDate.Value.Day);
            currentSlide.Tags.Add("ConfigureTimescaleEndDate", Convert.ToString(endDay));
            currentSlide.Tags.Add("ConfigureTimescaleStartDate", Convert.ToString(startDay));
            currentSlide.Tags.Add("Timescalepoint", timescalePoint);
            // The unit is also copied to the add-in's shared data object, besides the slide tag.
            Globals.ThisAddIn._Data.TimescalePoint = timescalePoint;
            // Stored as "True" or "False", which Convert.ToBoolean reads back in Load.
            if (chkautotimescale.Checked)
            {
                currentSlide.Tags.Add("ConfigureAutomaticflag", "True");
            }
            else
            {
                currentSlide.Tags.Add("ConfigureAutomaticflag", "False");
            }
            string milestonePosition = "";
            currentSlide.Tags.Add("MilestonePosition", milestonePosition);
            // Text is the Value of the selected Item, a format string such as "M/d/yy"; Load finds
            // it again by exact text match.
            currentSlide.Tags.Add("MilestoneDateFormat", cmbFormat.Text);
            currentSlide.Tags.Add("IntervalDateFormat", cmbIndtformat.Text);
            currentSlide.Tags.Add("TimescaleDateFormat", cmbTsdtformat.Text);
            // Only these four timeline-type tag values lead to a redraw. For any other or absent
            // type, the tags above are still written but nothing is redrawn.
            if (currentSlide.Tags["timelinetype"] == "Roadmap" || currentSlide.Tags["timelinetype"] == "Standard" || currentSlide.Tags["timelinetype"] == "Phases" || currentSlide.Tags["timelinetype"] == "Rounded")
            {
                Timeline builder = new Timeline();
                builder.CreateTimeline(milestones, intervals);
            }
            // Hides instead of closing, so the form instance and its field lists stay alive; focus
            // then goes back to the slide.
            Hide();
            currentSlide.Select();
            Activate();
        }
        /// <summary>
        /// Reads the slide's tags into fields and controls, then fills the preferences and format
        /// lists. PowerPoint tag collections are indexed from 1, and names are lowercased before
        /// comparing, so tag names match regardless of case.
        /// </summary>
        private void FormConfigureTimeline_Load(object sender, EventArgs e)
        {
            if (currentSlide.Tags.Count > 0)
            {
                for (int i = 1; i <= currentSlide.Tags.Count; i++)
                {
                    if (currentSlide.Tags.Name(i).ToLower() == "configuretimescalestartdate")
                    {
                        configuredStartDate = Convert.ToDateTime(currentSlide.Tags.Value(i));
                    }
                    else if (currentSlide.Tags.Name(i).ToLower() == "configuretimescaleenddate")
                    {
                        configuredEndDate = Convert.ToDateTime(currentSlide.Tags.Value(i));
                    }
                    else if (currentSlide.Tags.Name(i).ToLower() == "actualtimescalestartdate")
                    {
                        actualStartDate = Convert.ToDateTime(currentSlide.Tags.Value(i));
                    }
                    else if (currentSlide.Tags.Name(i).ToLower() == "actualtimescaleenddate")
                    {
                        actualEndDate = Convert.ToDateTime(currentSlide.Tags.Value(i));
                    }
                    else if (currentSlide.Tags.Name(i).ToLower() == "milestonetimescaleenddate")
                    {
                        hasMilestoneDates = 1;
                        milestoneEndDate = Convert.ToDateTime(currentSlide.Tags.Value(i));
                    }
                    else if (currentSlide.Tags.Name(i).ToLower() == "milestonetimescalestartdate")
                    {
                        hasMilestoneDates = 1;
                        milestoneStartDate = Convert.ToDateTime(currentSlide.Tags.Value(i));
                    }
                    else if (currentSlide.Tags.Name(i).ToLower() == "intervaltimescaleenddate")
                    {
                        hasIntervalDates = 1;
                        intervalEndDate = Convert.ToDateTime(currentSlide.Tags.Value(i));
                    }
                    else if (currentSlide.Tags.Name(i).ToLower() == "intervaltimescalestartdate")
                    {
                        hasIntervalDates = 1;
                        intervalStartDate = Convert.ToDateTime(currentSlide.Tags.Value(i));
                    }
                    else if (currentSlide.Tags.Name(i).ToLower() == "configureautomaticflag")
                    {
                        // The stored text must parse as a boolean; "True" and "False", as written
                        // by OK, both do.
                        chkautotimescale.Checked = Convert.ToBoolean(currentSlide.Tags.Value(i));
                    }
                    else if (currentSlide.Tags.Name(i).ToLower() == "timescalepoint")
                    {
                        timescalePoint = currentSlide.Tags.Value(i).ToString();
                    }
                }
            }
            // The pickers always open on the actual timescale dates, not on the configured ones.
            usrDateTimeStartDate.Value = actualStartDate;
            usrDateTimeEndDate.Value = actualEndDate;
            // Needed in addition to chkautotimescale_CheckedChanged. The designer sets the box
            // checked before wiring that handler, so a stored "True" changes nothing, raises no
            // event, and would otherwise leave the pickers enabled.
            if (chkautotimescale.Checked)
            {
                usrDateTimeStartDate.Enabled = false;
                usrDateTimeEndDate.Enabled = false;
            }
            // An unknown or missing unit leaves the trackbar at its designer value of 1 (Years).
            if (timescalePoint == "Years")
            {
                trkbrTimeScale.Value = 1;
            }
            else if (timescalePoint == "Quarters")
            {
                trkbrTimeScale.Value = 2;
            }
            else if (timescalePoint == "Months")
            {
                trkbrTimeScale.Value = 3;
            }
            else if (timescalePoint == "Weeks")
            {
                trkbrTimeScale.Value = 4;
            }
            else if (timescalePoint == "Days")
            {
                trkbrTimeScale.Value = 5;
            }
            else if (timescalePoint == "Hours")
            {
                trkbrTimeScale.Value = 6;
            }
            else if (timescalePoint == "Minutes")
            {
                trkbrTimeScale.Value = 7;
            }
            // All-null arguments select read mode. Setting the European box here raises
            // CheckedChanged when the stored value differs from the current state, and that
            // handler already calls FillDateFormats.
            LoadOrSavePreferences(null, null, null, null);
            // Called again regardless, so the lists are filled even when the European box did not
            // change.
            FillDateFormats();
            // FillDateFormats must run before this. It rebuilds every list and forces index 1,
            // which would overwrite the slide's stored formats. FindStringExact returns -1 when
            // nothing matches, which leaves the list with no selection.
            cmbFormat.SelectedIndex = cmbFormat.FindStringExact(currentSlide.Tags["MilestoneDateFormat"]);
            cmbIndtformat.SelectedIndex = cmbIndtformat.FindStringExact(currentSlide.Tags["IntervalDateFormat"]);
            cmbTsdtformat.SelectedIndex = cmbTsdtformat.FindStringExact(currentSlide.Tags["TimescaleDateFormat"]);
            new Timeline();
        }
        private void SelectApplicationTab(object sender, EventArgs e)
        {
            tbctrlMain.SelectedIndex = 1;
        }
        /// <summary>
        /// Rebuilds the milestone list from shapes whose first tag name starts with MILESTONE; the
        /// tag value is a semicolon-separated record. Slides with two or fewer shapes are skipped.
        /// Only each shape's first tag is examined.
        /// </summary>
        protected void LoadMilestones()
        {
            if (currentSlide.Shapes.Count > 2)
            {
                for (int i = 1; i <= currentSlide.Shapes.Count; i++)
                {
                    PPT.Shape shape = currentSlide.Shapes[i];
                    if (shape.Tags.Count > 0)
                    {
                        // The length check keeps Substring from throwing on short names; the match
                        // is on the prefix only.
                        if (shape.Tags.Name(1).Length >= 9 && shape.Tags.Name(1).Substring(0, 9) == "MILESTONE")
                        {
                            string tagValue = shape.Tags.Value(1);
                            // Fields used: 0 colour, 1 date, 2 name, 3 to 6 flags, 7 shape kind, 9
                            // to 12 fonts and sizes, 13 id. A record with fewer than 14 fields
                            // throws IndexOutOfRangeException, and nothing here or in btnOK_Click
                            // catches it.
                            string[] parts = tagValue.Split(new char[] { ';' });
                            string color = parts[0];
                            // Convert.ToDateTime and float.Parse both use the current culture, so
                            // the stored text must match it.
                            DateTime date = Convert.ToDateTime(parts[1]);
                            string name = parts[2];
                            bool excludeFromPosition = Convert.ToBoolean(parts[3]);
                            bool elapsedMarker = Convert.ToBoolean(parts[4]);
                            bool pointingUpRight = Convert.ToBoolean(parts[5]);
                            bool pointingDownLeft = Convert.ToBoolean(parts[6]);
                            string[] colorParts = color.Split(new char[] { ',' });
                            Convert.ToInt32(colorParts[0]);
                            Convert.ToInt32(colorParts[1]);
                            Convert.ToInt32(colorParts[2]);
                            Convert.ToInt32(colorParts[3]);
                            Convert.ToBoolean(colorParts[4]);
                            string fontName = parts[9];
                            float fontSize = float.Parse(parts[10]);
                            string dateFontName = parts[11];
                            float dateFontSize = float.Parse(parts[12]);
                            int id = Convert.ToInt32(parts[13]);
                            // Only shapes whose field 7 is "tbName" add a milestone; other shapes
                            // carrying the same kind of tag are passed over.
                            if (parts[7] == "tbName")
                            {
                                milestones.Add(new Milestone(name, color, date, excludeFromPosition, elapsedMarker, pointingUpRight, pointingDownLeft, fontName, fontSize, dateFontName, dateFontSize, id));
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same approach as LoadMilestones for shapes whose first tag name starts with INTERVAL.
        /// Fields used: 0 colour, 1 description, 2 and 3 start and end, 4 name, 5 format, 6 shape
        /// kind, 8 to 13 fonts and sizes, 14 id. At least 15 fields are needed.
        /// </summary>
        protected void LoadIntervals()
        {
            if (currentSlide.Shapes.Count > 0)
            {
                for (int i = 1; i <= currentSlide.Shapes.Count; i++)
                {
                    PPT.Shape shape = currentSlide.Shapes[i];
                    if (shape.Tags.Count > 0)
                    {
                        if (shape.Tags.Name(1).Length >= 8 && shape.Tags.Name(1).Substring(0, 8) == "INTERVAL")
                        {
                            string tagValue = shape.Tags.Value(1);
                            string[] parts = tagValue.Split(new char[] { ';' });
                            string color = parts[0];
                            string description = parts[1];
                            DateTime startDate = Convert.ToDateTime(parts[2]);
                            DateTime endDate = Convert.ToDateTime(parts[3]);
                            string name = parts[4];
                            // A plain integer cast to the enum; a number with no matching member
                            // still converts without error.
                            Interval.IntervalFormat format = (Interval.IntervalFormat)Convert.ToInt32(parts[5]);
                            string[] colorParts = color.Split(new char[] { ',' });
                            Convert.ToInt32(colorParts[0]);
                            Convert.ToInt32(colorParts[1]);
                            Convert.ToInt32(colorParts[2]);
                            Convert.ToInt32(colorParts[3]);
                            Convert.ToBoolean(colorParts[4]);
                            string nameFont = parts[8];
                            float nameFontSize = float.Parse(parts[9]);
                            string startDateFont = parts[10];
                            float startDateFontSize = float.Parse(parts[11]);
                            string finishDateFont = parts[12];
                            float finishDateFontSize = float.Parse(parts[13]);
                            int id = Convert.ToInt32(parts[14]);
                            // Only shapes whose field 6 is "Shape" add an interval.
                            if (parts[6] == "Shape")
                            {
                                intervals.Add(new Interval(name, color, description, startDate, endDate, format, nameFont, nameFontSize, startDateFont, startDateFontSize, finishDateFont, finishDateFontSize, id));
                            }
                        }
                    }
                }
            }
        }
        private void ClearLists()
        {
            intervals.Clear();
            milestones.Clear();
        }
        /// <summary>
        /// The pickers can be edited only in manual mode.
        /// </summary>
        private void chkautotimescale_CheckedChanged(object sender, EventArgs e)
        {
            if (chkautotimescale.Checked)
            {
                usrDateTimeStartDate.Enabled = false;
                usrDateTimeEndDate.Enabled = false;
            }
            else
            {
                usrDateTimeStartDate.Enabled = true;
                usrDateTimeEndDate.Enabled = true;
            }
        }
        /// <summary>
        /// Closes and disposes the form; currentSlide is still held afterwards, so the slide can be
        /// selected again.
        /// </summary>
        private void btncancel_Click(object sender, EventArgs e)
        {
            Close();
            Dispose();
            currentSlide.Select();
        }
        /// <summary>
        /// Enter in any timeline-tab control wired here runs the full OK path, including its
        /// prompts and early returns.
        /// </summary>
        private void control_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == System.Windows.Forms.Keys.Return)
            {
                btnOK_Click(sender, e);
            }
        }
        /// <summary>
        /// Enter flips the box; the resulting CheckedChanged then writes the preference.
        /// </summary>
        private void chkMileOverlap_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == System.Windows.Forms.Keys.Return)
            {
                if (chkMileOverlap.Checked)
                {
                    chkMileOverlap.Checked = false;
                }
                else
                {
                    chkMileOverlap.Checked = true;
                }
            }
        }
        private void checkShowWelcomeScreen_KeyDown(object sender, KeyEventArgs e)
        {
        }
        /// <summary>
        /// Wired to both CheckedChanged and CheckStateChanged, so one click writes the same value
        /// twice.
        /// </summary>
        private void chkMileOverlap_CheckedChanged(object sender, EventArgs e)
        {
            if (chkMileOverlap.Checked)
            {
                LoadOrSavePreferences(null, "1", null, null);
            }
            else
            {
                LoadOrSavePreferences(null, "0", null, null);
            }
        }
        /// <summary>
        /// Also wired to both events, so ShowIntro is written twice per click with the same value.
        /// </summary>
        private void checkShowWelcomeScreen_CheckedChanged(object sender, EventArgs e)
        {
            if (checkShowWelcomeScreen.Checked)
            {
                LoadOrSavePreferences("1", null, null, null);
            }
            else
            {
                LoadOrSavePreferences("0", null, null, null);
            }
        }
        private void chkShowBoltonsTaskPane_CheckedChanged(object sender, EventArgs e)
        {
            if (chkShowBoltonsTaskPane.Checked)
            {
                LoadOrSavePreferences(null, null, "1", null);
            }
            else
            {
                LoadOrSavePreferences(null, null, "0", null);
            }
        }
        /// <summary>
        /// Same body as the CheckedChanged handler above; one click raises both events, so the
        /// value is written twice.
        /// </summary>
        private void chkShowBoltonsTaskPane_CheckStateChanged(object sender, EventArgs e)
        {
            if (chkShowBoltonsTaskPane.Checked)
            {
                LoadOrSavePreferences(null, null, "1", null);
            }
            else
            {
                LoadOrSavePreferences(null, null, "0", null);
            }
        }
        /// <summary>
        /// Besides saving the choice, this rebuilds all three lists, which resets their selections.
        /// Ticking the box makes the milestone list show "d/M/yy", and the earlier choice is lost.
        /// </summary>
        private void chkEuropeanDateFormat_CheckedChanged(object sender, EventArgs e)
        {
            if (chkEuropeanDateFormat.Checked)
            {
                LoadOrSavePreferences(null, null, null, "1");
            }
            else
            {
                LoadOrSavePreferences(null, null, null, "0");
            }
            FillDateFormats();
        }
        /// <summary>
        /// Returns the stored European flag, or "0" on any failure. OpenSubKey returns null for a
        /// missing key and GetValue returns null for a missing value; either way the next member
        /// access throws and the catch returns "0".
        /// </summary>
        public string GetSelectedLocale()
        {
            string value = null;
            try
            {
                Microsoft.Win32.RegistryKey root = Microsoft.Win32.Registry.CurrentUser;
                Microsoft.Win32.RegistryKey key = root.OpenSubKey(@"Software\MelneRia");
                value = key.GetValue("EuropeanDateFormat").ToString();
                return value;
            }
            catch
            {
                return "0";
            }
        }
        /// <summary>
        /// Holds the add-in's four registry preferences under HKCU\Software\MelneRia. When all four
        /// arguments are null, it reads the preferences into the check boxes. Otherwise it writes
        /// each non-null argument and sets the matching box to it. The handlers call back into this
        /// method when a box changes. The loop stops because assigning Checked the value it already
        /// has raises no CheckedChanged.
        /// </summary>
        public void LoadOrSavePreferences(string showIntro, string showOverlapWarning, string showBoltonsTaskPane, string europeanDateFormat)
        {
            try
            {
                // Read mode.
                if (showIntro == null && showOverlapWarning == null && showBoltonsTaskPane == null && europeanDateFormat == null)
                {
                    Microsoft.Win32.RegistryKey root = Microsoft.Win32.Registry.CurrentUser;
                    using Microsoft.Win32.RegistryKey key = root.OpenSubKey(@"Software\MelneRia");
                    // Values are read in order: ShowIntro, ShowOverlapWarning,
                    // ShowBoltonsTaskPane, EuropeanDateFormat. A missing value throws into the
                    // empty catch, so it and all later ones are skipped and their boxes keep their
                    // current state.
                    showIntro = key.GetValue("ShowIntro").ToString();
                    if (showIntro == "1")
                    {
                        // The designer leaves this box unchecked. If the registry holds "1",
                        // setting it raises CheckedChanged, whose handler calls the write branch
                        // and stores "1" again.
                        checkShowWelcomeScreen.Checked = true;
                    }
                    else
                    {
                        checkShowWelcomeScreen.Checked = false;
                    }
                    showOverlapWarning = key.GetValue("ShowOverlapWarning").ToString();
                    if (showOverlapWarning == "1")
                    {
                        chkMileOverlap.Checked = true;
                    }
                    else
                    {
                        chkMileOverlap.Checked = false;
                    }
                    showBoltonsTaskPane = key.GetValue("ShowBoltonsTaskPane").ToString();
                    if (showBoltonsTaskPane == "1")
                    {
                        chkShowBoltonsTaskPane.Checked = true;
                    }
                    else
                    {
                        chkShowBoltonsTaskPane.Checked = false;
                    }
                    europeanDateFormat = key.GetValue("EuropeanDateFormat").ToString();
                    if (europeanDateFormat == "1")
                    {
                        chkEuropeanDateFormat.Checked = true;
                    }
                    else
                    {
                        chkEuropeanDateFormat.Checked = false;
                    }
                    return;
                }
                else
                {
                    // Write mode. Each non-null argument is written separately with a writable
                    // key. If the key cannot be opened, or a write throws, control jumps to the
                    // catch and the remaining arguments are not written.
                    if (showIntro != null)
                    {
                        Microsoft.Win32.RegistryKey introRoot = Microsoft.Win32.Registry.CurrentUser;
                        using Microsoft.Win32.RegistryKey introKey = introRoot.OpenSubKey(@"Software\MelneRia", true);
                        introKey.SetValue("ShowIntro", showIntro);
                        if (showIntro == "1")
                        {
                            checkShowWelcomeScreen.Checked = true;
                        }
                        else
                        {
                            checkShowWelcomeScreen.Checked = false;
                        }
                    }
                    if (showOverlapWarning != null)
                    {
                        Microsoft.Win32.RegistryKey overlapRoot = Microsoft.Win32.Registry.CurrentUser;
                        using Microsoft.Win32.RegistryKey overlapKey = overlapRoot.OpenSubKey(@"Software\MelneRia", true);
                        overlapKey.SetValue("ShowOverlapWarning", showOverlapWarning);
                        if (showOverlapWarning == "1")
                        {
                            chkMileOverlap.Checked = true;
                        }
                        else
                        {
                            chkMileOverlap.Checked = false;
                        }
                    }
                    if (showBoltonsTaskPane != null)
                    {
                        Microsoft.Win32.RegistryKey boltonsRoot = Microsoft.Win32.Registry.CurrentUser;
                        using Microsoft.Win32.RegistryKey boltonsKey = boltonsRoot.OpenSubKey(@"Software\MelneRia", true);
                        boltonsKey.SetValue("ShowBoltonsTaskPane", showBoltonsTaskPane);
                        if (showBoltonsTaskPane == "1")
                        {
                            chkShowBoltonsTaskPane.Checked = true;
                        }
                        else
                        {
                            chkShowBoltonsTaskPane.Checked = false;
                        }
                    }
                    if (europeanDateFormat != null)
                    {
                        Microsoft.Win32.RegistryKey europeanRoot = Microsoft.Win32.Registry.CurrentUser;
                        using Microsoft.Win32.RegistryKey europeanKey = europeanRoot.OpenSubKey(@"Software\MelneRia", true);
                        europeanKey.SetValue("EuropeanDateFormat", europeanDateFormat);
                        if (europeanDateFormat == "1")
                        {
                            chkEuropeanDateFormat.Checked = true;
                        }
                        else
                        {
                            chkEuropeanDateFormat.Checked = false;
                        }
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Rebuilds the milestone, interval and timescale format lists from scratch and selects
        /// index 1 in each. The European box picks between month-first and day-first sets for the
        /// first two lists. Load then reselects the slide's stored formats.
        /// </summary>
        private void FillDateFormats()
        {
            cmbFormat.Items.Clear();
            cmbFormat.DisplayMember = "Value";
            cmbFormat.ValueMember = "Id";
            if (chkEuropeanDateFormat.Checked == false)
            {
                cmbFormat.Items.Add(new Item("0", "M/d"));
                cmbFormat.Items.Add(new Item("1", "M/d/yy"));
                cmbFormat.Items.Add(new Item("2", "M.d.yy"));
                cmbFormat.Items.Add(new Item("3", "M-d-yy"));
                cmbFormat.Items.Add(new Item("4", "MM/dd/yy"));
                cmbFormat.Items.Add(new Item("5", "MM/dd/yyyy"));
                cmbFormat.Items.Add(new Item("6", "MMM d, yyyy"));
                cmbFormat.Items.Add(new Item("7", "ddd, MMM d, yyyy"));
                cmbFormat.Items.Add(new Item("8", "dddd, MMMM d, yyyy"));
                cmbFormat.Items.Add(new Item("9", "M/yy"));
                // The last two US milestone entries differ from the last two US interval entries,
                // so a format string from one list may not be found in the other.
                cmbFormat.Items.Add(new Item("10", "MM-dd-yy"));
                cmbFormat.Items.Add(new Item("11", "dd-MM-yyyy"));
            }
            else
            {
                cmbFormat.Items.Add(new Item("0", "d/M"));
                cmbFormat.Items.Add(new Item("1", "d/M/yy"));
                cmbFormat.Items.Add(new Item("2", "d.M.yy"));
                cmbFormat.Items.Add(new Item("3", "d-M-yy"));
                cmbFormat.Items.Add(new Item("4", "dd/MM/yy"));
                cmbFormat.Items.Add(new Item("5", "dd/MM/yyyy"));
                cmbFormat.Items.Add(new Item("6", "d MMM, yyyy"));
                cmbFormat.Items.Add(new Item("7", "dd MMMM yyyy"));
                cmbFormat.Items.Add(new Item("8", "d MMMM yyyy"));
                cmbFormat.Items.Add(new Item("9", "yy/M"));
                cmbFormat.Items.Add(new Item("10", "yy-MM-dd"));
                cmbFormat.Items.Add(new Item("11", "yyyy-MM-dd"));
            }
            // Index 1 selects "M/d/yy", or "d/M/yy" when the European box is ticked.
            cmbFormat.SelectedIndex = 1;
            cmbIndtformat.Items.Clear();
            cmbIndtformat.DisplayMember = "Value";
            cmbIndtformat.ValueMember = "Id";
            if (chkEuropeanDateFormat.Checked == false)
            {
                cmbIndtformat.Items.Add(new Item("0", "M/d"));
                cmbIndtformat.Items.Add(new Item("1", "M/d/yy"));
                cmbIndtformat.Items.Add(new Item("2", "M.d.yy"));
                cmbIndtformat.Items.Add(new Item("3", "M-d-yy"));
                cmbIndtformat.Items.Add(new Item("4", "MM/dd/yy"));
                cmbIndtformat.Items.Add(new Item("5", "MM/dd/yyyy"));
                cmbIndtformat.Items.Add(new Item("6", "MMM d, yyyy"));
                cmbIndtformat.Items.Add(new Item("7", "ddd, MMM d, yyyy"));
                cmbIndtformat.Items.Add(new Item("8", "dddd, MMMM d, yyyy"));
                cmbIndtformat.Items.Add(new Item("9", "M/yy"));
                cmbIndtformat.Items.Add(new Item("10", "yy-MM-dd"));
                cmbIndtformat.Items.Add(new Item("11", "yyyy-MM-dd"));
            }
            else
            {
                cmbIndtformat.Items.Add(new Item("0", "d/M"));
                cmbIndtformat.Items.Add(new Item("1", "d/M/yy"));
                cmbIndtformat.Items.Add(new Item("2", "d.M.yy"));
                cmbIndtformat.Items.Add(new Item("3", "d-M-yy"));
                cmbIndtformat.Items.Add(new Item("4", "dd/MM/yy"));
                cmbIndtformat.Items.Add(new Item("5", "dd/MM/yyyy"));
                cmbIndtformat.Items.Add(new Item("6", "d MMM, yyyy"));
                cmbIndtformat.Items.Add(new Item("7", "dd MMMM yyyy"));
                cmbIndtformat.Items.Add(new Item("8", "d MMMM yyyy"));
                cmbIndtformat.Items.Add(new Item("9", "yy/M"));
                cmbIndtformat.Items.Add(new Item("10", "yy-MM-dd"));
                cmbIndtformat.Items.Add(new Item("11", "yyyy-MM-dd"));
            }
            cmbIndtformat.SelectedIndex = 1;
            cmbTsdtformat.Items.Clear();
            cmbTsdtformat.DisplayMember = "Value";
            cmbTsdtformat.ValueMember = "Id";
            // The timescale list ignores the European setting; index 1 selects "MMM".
            cmbTsdtformat.Items.Add(new Item("0", "MM"));
            cmbTsdtformat.Items.Add(new Item("1", "MMM"));
            cmbTsdtformat.Items.Add(new Item("2", "MMMM"));
            cmbTsdtformat.SelectedIndex = 1;
        }
    }
}
