/*
 * Collects the milestones for a timeline on a wizard page of the PowerPoint add-in. A grid holds
 * one row per milestone, with a color swatch, event date, title, delete cell and marker
 * checkboxes, and it ends in an empty placeholder row. Clicks, Enter, Tab and the + button turn
 * that placeholder into a real row and append a new one. A floating color plate, opened from the
 * swatch column, paints a row and stores its color in the cell Tag. Checkbox edits are committed
 * at once so the marker handler can keep Diamond, Flag and Below Timeline consistent. When the
 * wizard moves on, ValidateMilestones checks the rows, sorts them by date and rebuilds the static
 * Milestones list and the static EarliestDate and LatestDate that the three getters return; a
 * failed check keeps the wizard on this page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using System.Linq;
using WizardDialog;
using System.Drawing.Text;
using MelneRia;
using Owf.Controls;

namespace MelneRia
{
    /// <summary>
    /// The column indices used by the handlers (0 color, 2 date, 3 title, 4 delete, 5 hide, 6 hide
    /// date, 7 diamond, 8 flag, 9 below timeline) hold only after Page2_Load has inserted the date
    /// column.
    /// </summary>
    public class SecondPage : WizardPage
    {
        public Microsoft.Office.Interop.PowerPoint.Application PowerPointApp = Globals.ThisAddIn.Application;
        /// <summary>
        /// Set by the constructor from the active window's view; any exception during that read
        /// leaves it null.
        /// </summary>
        public Microsoft.Office.Interop.PowerPoint.Slide CurrentSlide = null;
        /// <summary>
        /// Static, so every SecondPage instance shares it. It starts at the time the type is
        /// initialized and is overwritten by ValidateMilestones only when at least one valid
        /// milestone exists.
        /// </summary>
        public static DateTime LatestDate = System.DateTime.Now;
        public static DateTime EarliestDate = System.DateTime.Now;
        DateTime date3 = System.DateTime.Now;
        DateTime date4 = System.DateTime.Now;
        int number1;
        int number2;
        int number3;

        /// <summary>
        /// Static list rebuilt by each ValidateMilestones call. It is cleared first and filled only
        /// after every row passes, so a failed validation leaves it empty.
        /// </summary>
        public static List<Milestone> Milestones = new List<Milestone>();
        List<Interval> itemList = new List<Interval>();
        public Owf.Controls.ColorPlate office2007ColorPlate1;

        protected internal System.Windows.Forms.DataGridView dgvMileStone;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn2;
        public System.Windows.Forms.Label label2;
        public System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblTip;
        private System.Windows.Forms.PictureBox imgBulb;
        private System.Windows.Forms.PictureBox pictureBox8;
        private System.Windows.Forms.Button btnAddRow;
        private System.Windows.Forms.DataGridViewButtonColumn colColor;
        private System.Windows.Forms.DataGridViewImageColumn URL;
        private System.Windows.Forms.DataGridViewTextBoxColumn Title;
        private System.Windows.Forms.DataGridViewImageColumn Trash;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Hide;
        private System.Windows.Forms.DataGridViewCheckBoxColumn show_date;
        private System.Windows.Forms.DataGridViewCheckBoxColumn diamond_style;
        private System.Windows.Forms.DataGridViewCheckBoxColumn chk_Flag;
        private System.Windows.Forms.DataGridViewCheckBoxColumn BelowTimeband;
        public System.ComponentModel.IContainer components;

        public SecondPage()
        {
           
            try
            {
                CurrentSlide = (Microsoft.Office.Interop.PowerPoint.Slide)PowerPointApp.ActiveWindow.View.Slide;
            }
            catch (Exception) { }
            InitializeComponent();
            ToolTip toolTip1 = new ToolTip();
            toolTip1.ReshowDelay = 10;
            toolTip1.AutoPopDelay = 0;
            toolTip1.AutomaticDelay = 0;
            toolTip1.InitialDelay = 0;
            toolTip1.IsBalloon = true;
            toolTip1.ReshowDelay = 0;
            toolTip1.ShowAlways = true;
            toolTip1.ToolTipTitle = "Change Milestone Color";
            toolTip1.SetToolTip(this.imgBulb, "You can change the color of each milestone \nby clicking on the blue box next to the event date.");
            toolTip1.UseAnimation = true;
            toolTip1.UseFading = true;
        }

        public List<Milestone> GetMilestones()
        {
            // Returns the list object current at call time. ValidateMilestones replaces it with a
            // new sorted list, so a reference kept from an earlier call does not follow later
            // validations.
            return Milestones;
        }

        public DateTime GetEarliestDate()
        {
            return EarliestDate;
        }

        public DateTime GetLatestDate()
        {
            return LatestDate;
        }

        string addInValue = Globals.ThisAddIn._Data.TimescalePoint;
        /// <summary>
        /// Text of the latest validation failure, shown by OnWizardNext.
        /// </summary>
        string errorMessage = "";
        DateTime date1 = System.DateTime.Now;
        DateTime date2 = System.DateTime.Now;
        /// <summary>
        /// Back color a cell had before EndEnterDataGridView painted it pink. CellLeave writes it
        /// back to the cell being left; until an error occurs it holds the default Color.Empty.
        /// </summary>
        Color previousBackColor;
        bool hasError = false;
        bool flag1 = true;
        bool flag2 = true;
        int number4 = 1;

        protected override void Dispose(bool disposing)
        {
            if (disposing & (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the grid gets nine columns here, and Page2_Load later shifts Title and
        /// every column after it right by one. dgvMileStone_KeyDown is attached to both KeyDown and
        /// KeyUp.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle DataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle DataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle DataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle DataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle DataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle DataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SecondPage));
            System.Windows.Forms.DataGridViewCellStyle DataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle DataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle DataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvMileStone = new System.Windows.Forms.DataGridView();
            this.colColor = new System.Windows.Forms.DataGridViewButtonColumn();
            this.URL = new System.Windows.Forms.DataGridViewImageColumn();
            this.Title = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Trash = new System.Windows.Forms.DataGridViewImageColumn();
            this.Hide = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.show_date = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.diamond_style = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.chk_Flag = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.BelowTimeband = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblTip = new System.Windows.Forms.Label();
            this.imgBulb = new System.Windows.Forms.PictureBox();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.btnAddRow = new System.Windows.Forms.Button();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewImageColumn2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.office2007ColorPlate1 = new Owf.Controls.ColorPlate();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMileStone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgBulb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvMileStone
            // 
            this.dgvMileStone.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.dgvMileStone.AllowUserToAddRows = false;
            this.dgvMileStone.AllowUserToDeleteRows = false;
            this.dgvMileStone.AllowUserToResizeRows = false;
            DataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            DataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            DataGridViewCellStyle1.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            DataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            this.dgvMileStone.AlternatingRowsDefaultCellStyle = DataGridViewCellStyle1;
            this.dgvMileStone.BackgroundColor = System.Drawing.Color.White;
            this.dgvMileStone.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvMileStone.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            DataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            DataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            DataGridViewCellStyle2.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            DataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            DataGridViewCellStyle2.Padding = new System.Windows.Forms.Padding(1);
            DataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Transparent;
            DataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            DataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvMileStone.ColumnHeadersDefaultCellStyle = DataGridViewCellStyle2;
            this.dgvMileStone.ColumnHeadersHeight = 40;
            this.dgvMileStone.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvMileStone.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colColor,
            this.URL,
            this.Title,
            this.Trash,
            this.Hide,
            this.show_date,
            this.diamond_style,
            this.chk_Flag,
            this.BelowTimeband});
            this.dgvMileStone.Cursor = System.Windows.Forms.Cursors.Default;
            DataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            DataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            DataGridViewCellStyle3.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            DataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            DataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.Transparent;
            DataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            DataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvMileStone.DefaultCellStyle = DataGridViewCellStyle3;
            this.dgvMileStone.EnableHeadersVisualStyles = false;
            this.dgvMileStone.GridColor = System.Drawing.Color.Silver;
            this.dgvMileStone.Location = new System.Drawing.Point(209, 108);
            this.dgvMileStone.Margin = new System.Windows.Forms.Padding(2, 2, 0, 0);
            this.dgvMileStone.Name = "dgvMileStone";
            DataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            DataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            DataGridViewCellStyle4.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            DataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.Menu;
            DataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.LemonChiffon;
            DataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.DimGray;
            DataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvMileStone.RowHeadersDefaultCellStyle = DataGridViewCellStyle4;
            this.dgvMileStone.RowHeadersVisible = false;
            this.dgvMileStone.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            DataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            DataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            DataGridViewCellStyle5.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            DataGridViewCellStyle5.ForeColor = System.Drawing.Color.Black;
            this.dgvMileStone.RowsDefaultCellStyle = DataGridViewCellStyle5;
            this.dgvMileStone.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dgvMileStone.RowTemplate.Height = 26;
            this.dgvMileStone.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvMileStone.ShowCellToolTips = false;
            this.dgvMileStone.Size = new System.Drawing.Size(620, 258);
            this.dgvMileStone.TabIndex = 0;
            this.dgvMileStone.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMileStone_CellClick);
            this.dgvMileStone.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAddMileStone_CellContentClick);
            this.dgvMileStone.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMileStone_CellEnter);
            this.dgvMileStone.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvMileStone_CellFormatting);
            this.dgvMileStone.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMileStone_CellLeave);
            this.dgvMileStone.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMileStone_CellMouseLeave);
            this.dgvMileStone.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvMileStone_CellMouseMove);
            this.dgvMileStone.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMileStone_CellValueChanged);
            this.dgvMileStone.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgvMileStone_CurrentCellDirtyStateChanged);
            this.dgvMileStone.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvMileStone_RowsAdded);
            this.dgvMileStone.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.dgvMileStone_SortCompare);
            this.dgvMileStone.Sorted += new System.EventHandler(this.dgvMileStone_Sorted);
            this.dgvMileStone.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvMileStone_KeyDown);
            this.dgvMileStone.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dgvMileStone_KeyDown);
            // 
            // Color
            // 
            DataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            DataGridViewCellStyle7.Font = new System.Drawing.Font("Calibri", 0.1F);
            this.colColor.DefaultCellStyle = DataGridViewCellStyle7;
            this.colColor.DividerWidth = 1;
            this.colColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.colColor.HeaderText = "Color";
            this.colColor.MinimumWidth = 40;
            this.colColor.Name = "Color";
            this.colColor.ReadOnly = true;
            this.colColor.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colColor.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.colColor.ToolTipText = "Color of Milestone.";
            this.colColor.Width = 40;
            // 
            // URL
            // 
            this.URL.HeaderText = "URL";
            this.URL.Image = ((System.Drawing.Image)(resources.GetObject("URL.Image")));
            this.URL.Name = "URL";
            this.URL.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.URL.Visible = false;
            this.URL.Width = 36;
            // 
            // Title
            // 
            DataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Title.DefaultCellStyle = DataGridViewCellStyle8;
            this.Title.HeaderText = "Title";
            this.Title.MaxInputLength = 200;
            this.Title.MinimumWidth = 197;
            this.Title.Name = "Title";
            this.Title.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Title.Width = 197;
            // 
            // Trash
            // 
            this.Trash.HeaderText = "Delete";
            this.Trash.Image = global::MelneRia.Properties.Resources.delete_datagrid;
            this.Trash.MinimumWidth = 70;
            this.Trash.Name = "Trash";
            this.Trash.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Trash.Width = 70;
            // 
            // Hide
            // 
            this.Hide.HeaderText = "Hide Milestone";
            this.Hide.MinimumWidth = 65;
            this.Hide.Name = "Hide";
            this.Hide.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Hide.Visible = false;
            this.Hide.Width = 65;
            // 
            // show_date
            // 
            this.show_date.HeaderText = "Hide Date";
            this.show_date.MinimumWidth = 45;
            this.show_date.Name = "show_date";
            this.show_date.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.show_date.ToolTipText = "Hide the milestone date";
            this.show_date.Visible = false;
            this.show_date.Width = 45;
            // 
            // diamond_style
            // 
            this.diamond_style.HeaderText = "Diamond";
            this.diamond_style.MinimumWidth = 70;
            this.diamond_style.Name = "diamond_style";
            this.diamond_style.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.diamond_style.ToolTipText = "Draw this milestone as a diamond.";
            this.diamond_style.Width = 70;
            // 
            // chk_Flag
            // 
            this.chk_Flag.HeaderText = "Flag";
            this.chk_Flag.MinimumWidth = 70;
            this.chk_Flag.Name = "chk_Flag";
            this.chk_Flag.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.chk_Flag.ToolTipText = "Draw this milestone as a flag.";
            this.chk_Flag.Width = 70;
            // 
            // BelowTimeband
            // 
            this.BelowTimeband.HeaderText = "Below Timeline";
            this.BelowTimeband.MinimumWidth = 70;
            this.BelowTimeband.Name = "BelowTimeband";
            this.BelowTimeband.ToolTipText = "Place this milestone as a diamond below the timeline.";
            this.BelowTimeband.Width = 70;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label2.Location = new System.Drawing.Point(25, 198);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(150, 84);
            this.label2.TabIndex = 44;
            this.label2.Text = "Milestones are significant events that take place on a given date.";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Century Gothic", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(55)))), ((int)(((byte)(0)))));
            this.label1.Location = new System.Drawing.Point(22, 106);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(182, 86);
            this.label1.TabIndex = 43;
            this.label1.Text = "Enter Milestones";
            // 
            // lblTip
            // 
            this.lblTip.AutoSize = true;
            this.lblTip.BackColor = System.Drawing.Color.Transparent;
            this.lblTip.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTip.Location = new System.Drawing.Point(49, 354);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new System.Drawing.Size(29, 13);
            this.lblTip.TabIndex = 101;
            this.lblTip.Text = "Tip!";
            this.lblTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // imgBulb
            // 
            this.imgBulb.BackColor = System.Drawing.Color.Transparent;
            this.imgBulb.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgBulb.Image = global::MelneRia.Properties.Resources.bulb2;
            this.imgBulb.Location = new System.Drawing.Point(46, 319);
            this.imgBulb.Name = "imgBulb";
            this.imgBulb.Size = new System.Drawing.Size(32, 32);
            this.imgBulb.TabIndex = 100;
            this.imgBulb.TabStop = false;
            // 
            // pictureBox8
            // 
            this.pictureBox8.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox8.Image = global::MelneRia.Properties.Resources.MilestoneExample;
            this.pictureBox8.Location = new System.Drawing.Point(209, 363);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new System.Drawing.Size(620, 200);
            this.pictureBox8.TabIndex = 108;
            this.pictureBox8.TabStop = false;
            // 
            // btnAddRow
            // 
            this.btnAddRow.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddRow.Location = new System.Drawing.Point(789, 73);
            this.btnAddRow.Name = "btnAddRow";
            this.btnAddRow.Size = new System.Drawing.Size(40, 30);
            this.btnAddRow.TabIndex = 109;
            this.btnAddRow.Text = "+";
            this.btnAddRow.UseVisualStyleBackColor = true;
            this.btnAddRow.Click += new System.EventHandler(this.btnAddRow_Click);
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.HeaderText = "URL";
            this.dataGridViewImageColumn1.Image = ((System.Drawing.Image)(resources.GetObject("dataGridViewImageColumn1.Image")));
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewImageColumn1.Visible = false;
            this.dataGridViewImageColumn1.Width = 36;
            // 
            // dataGridViewTextBoxColumn1
            // 
            DataGridViewCellStyle9.Font = new System.Drawing.Font("Calibri", 0.1F);
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = DataGridViewCellStyle9;
            this.dataGridViewTextBoxColumn1.DividerWidth = 1;
            this.dataGridViewTextBoxColumn1.HeaderText = "Color";
            this.dataGridViewTextBoxColumn1.MaxInputLength = 0;
            this.dataGridViewTextBoxColumn1.MinimumWidth = 35;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn1.ToolTipText = "Color of Milestone.";
            this.dataGridViewTextBoxColumn1.Width = 35;
            // 
            // dataGridViewImageColumn2
            // 
            this.dataGridViewImageColumn2.HeaderText = "Trash";
            this.dataGridViewImageColumn2.Image = ((System.Drawing.Image)(resources.GetObject("dataGridViewImageColumn2.Image")));
            this.dataGridViewImageColumn2.MinimumWidth = 35;
            this.dataGridViewImageColumn2.Name = "dataGridViewImageColumn2";
            this.dataGridViewImageColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewImageColumn2.Width = 35;
            // 
            // dataGridViewTextBoxColumn2
            // 
            DataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn2.DefaultCellStyle = DataGridViewCellStyle10;
            this.dataGridViewTextBoxColumn2.HeaderText = "Title";
            this.dataGridViewTextBoxColumn2.MaxInputLength = 200;
            this.dataGridViewTextBoxColumn2.MinimumWidth = 163;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn2.Width = 163;
            // 
            // office2007ColorPlate1
            // 
            this.office2007ColorPlate1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.office2007ColorPlate1.BackColor = System.Drawing.Color.Transparent;
            this.office2007ColorPlate1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.office2007ColorPlate1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.office2007ColorPlate1.Location = new System.Drawing.Point(221, 159);
            this.office2007ColorPlate1.Name = "office2007ColorPlate1";
            this.office2007ColorPlate1.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(114)))), ((int)(((byte)(188)))));
            this.office2007ColorPlate1.Size = new System.Drawing.Size(203, 129);
            this.office2007ColorPlate1.TabIndex = 24;
            this.office2007ColorPlate1.Visible = false;
            this.office2007ColorPlate1.SelectedColorChanged += new System.EventHandler(this.office2007ColorPlate1_SelectedColorChanged);
            this.office2007ColorPlate1.ColorPaletteSelected += new Owf.Controls.ColorPlate.ColorPaletteSelectedHandler(this.office2007ColorPlate1_ColorPaletteSelected);
            this.office2007ColorPlate1.MouseLeave += new System.EventHandler(this.office2007ColorPlate1_MouseLeave);
            // 
            // SecondPage
            // 
            this.BackgroundImage = global::MelneRia.Properties.Resources.wizbg;
            this.Controls.Add(this.btnAddRow);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.imgBulb);
            this.Controls.Add(this.office2007ColorPlate1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dgvMileStone);
            this.Controls.Add(this.pictureBox8);
            this.Name = "SecondPage";
            this.Size = new System.Drawing.Size(853, 600);
            this.Load += new System.EventHandler(this.Page2_Load);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.SecondPage_MouseClick);
            this.MouseHover += new System.EventHandler(this.SecondPage_MouseHover);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMileStone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgBulb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Returns false and leaves the buttons alone when OnSetActive refuses; otherwise it
        /// enables Back and Next.
        /// </summary>
        protected internal Boolean ActivatePage()
        {
            if (!OnSetActive())
                return false;
            Wizard.SetWizardButtons(WizardButton.Back | WizardButton.Next);

            return true;
        }

        /// <summary>
        /// Hides the plate, then paints the swatch of the current row, which is the row whose color
        /// cell opened the plate. The chosen color goes into the Tag. Example: for RGB 0,114,188
        /// with bColorTheme false, the Tag becomes 188,114,0,-16747844,False.
        /// </summary>
        private void office2007ColorPlate1_SelectedColorChanged(object sender, EventArgs e)
        {
            int SelColor = 0;
            int R = this.office2007ColorPlate1.SelectedColor.R;
            int G = this.office2007ColorPlate1.SelectedColor.G;
            int B = this.office2007ColorPlate1.SelectedColor.B;
            bool isThemeColor = this.office2007ColorPlate1.bColorTheme;

            SelColor = office2007ColorPlate1.SelectedColor.ToArgb();

            this.office2007ColorPlate1.Hide();

            if (this.dgvMileStone.RowCount != -1 & this.dgvMileStone.CurrentRow.Index != -1)
            {

                int index = 0;

                index = this.dgvMileStone.CurrentRow.Index;

                DataGridViewRow row = this.dgvMileStone.Rows[index];

                row.Cells[0].Style.ForeColor = Color.FromArgb(SelColor);
                row.Cells[0].Style.BackColor = Color.FromArgb(SelColor);

                // The order is blue, green, red, then the signed ARGB integer and the theme flag.
                // Every writer of this Tag in the class uses this layout, and ValidateMilestones
                // passes the string to Milestone unchanged.
                row.Cells[0].Tag = B + "," + G + "," + R + "," + SelColor + ',' + isThemeColor;
            }
        }

        /// <summary>
        /// Called by the plate when a custom color is asked for. A confirmed ColorDialog choice is
        /// written back through the ref argument and OK is returned; otherwise Cancel is returned
        /// and color keeps its passed value.
        /// </summary>
        DialogResult office2007ColorPlate1_ColorPaletteSelected(ref Color color)
        {
            using ColorDialog dlgColor = new ColorDialog();
            if (dlgColor.ShowDialog() == DialogResult.OK)
            {
                color = dlgColor.Color;
                return DialogResult.OK;
            }
            else
            {
                return DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Each appended row starts with the plate's current color, so the last color picked
        /// carries over to new rows. Only the row at e.RowIndex is styled, which covers the
        /// single-row Rows.Add(1) calls in this class.
        /// </summary>
        private void dgvMileStone_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            DataGridViewRow row = dgvMileStone.Rows[e.RowIndex];

            int SelColor;
            SelColor = office2007ColorPlate1.SelectedColor.ToArgb();

            bool isThemeColor = this.office2007ColorPlate1.bColorTheme;

            row.Cells[0].Style.ForeColor = Color.FromArgb(SelColor);
            row.Cells[0].Style.BackColor = Color.FromArgb(SelColor);

            row.Cells[0].Tag = office2007ColorPlate1.SelectedColor.B + "," + office2007ColorPlate1.SelectedColor.G + "," + office2007ColorPlate1.SelectedColor.R + "," + SelColor + ',' + isThemeColor;
            // New rows default to the Diamond marker. When WizardShell.TimelineType is "Phases" or "Rounded", they
            // also start below the timeline.
            row.Cells[7].Value = true;

            if (WizardShell.TimelineType == "Phases" || WizardShell.TimelineType == "Rounded")
            {
                row.Cells[9].Value = true;
            }
        }

        /// <summary>
        /// Runs for real clicks and is also replayed with built arguments by the key handler, the +
        /// button and CellEnter. Column 0 opens the plate, column 4 deletes a row, and any other
        /// column on the placeholder row turns that row into a milestone.
        /// </summary>
        private void dgvMileStone_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            dgvMileStone.ClearSelection();
            int rSel = 0;
            rSel = e.RowIndex;

            if (rSel >= 0)
            {
                DataGridViewRow row = dgvMileStone.Rows[rSel];
                if (e.ColumnIndex == 0)
                {
                    row.Cells[0].Selected = false;
                    this.office2007ColorPlate1.Visible = true;
                    // Places the plate just under the clicked swatch. The cell bottom in grid
                    // coordinates plus the grid's top gives the page y, which is moved up 20
                    // pixels; x is fixed at 242.
                    int y = dgvMileStone.GetCellDisplayRectangle(e.ColumnIndex, rSel, false).Bottom + dgvMileStone.Top;
                    this.office2007ColorPlate1.Location = new Point(242, y - 20);
                }
                else if (e.ColumnIndex == 4)
                {
                    if (e.RowIndex != dgvMileStone.RowCount - 1)  // ie it is not the last row
                    {
                        // The placeholder row is never removed here, so one empty row stays
                        // available for adding.
                        dgvMileStone.Rows.RemoveAt(e.RowIndex);
                        dgvMileStone.Invalidate();
                    }
                }
            }

            if (e.ColumnIndex != 4 & e.RowIndex == dgvMileStone.RowCount - 1) //not delete column and last row, then add
            {
                // RowsAdded colors the new placeholder. The clicked row, the former placeholder,
                // then gets the current time as its date and the plate's color, so it is no longer
                // blank.
                dgvMileStone.Rows.Add(1);

                if (rSel >= 0)
                {
                    DataGridViewRow row = dgvMileStone.Rows[rSel];
                    row.Cells[2].Value = Convert.ToDateTime(System.DateTime.Now);

                    int SelColor;
                    SelColor = office2007ColorPlate1.SelectedColor.ToArgb();

                    bool isThemeColor = this.office2007ColorPlate1.bColorTheme;

                    row.Cells[0].Style.ForeColor = Color.FromArgb(SelColor);
                    row.Cells[0].Style.BackColor = Color.FromArgb(SelColor);

                    row.Cells[0].Tag = office2007ColorPlate1.SelectedColor.B + "," + office2007ColorPlate1.SelectedColor.G + "," + office2007ColorPlate1.SelectedColor.R + "," + SelColor + ',' + isThemeColor;
                }
            }
            // Opens the editor on the current cell after every click, including clicks on the
            // color and delete columns.
            dgvMileStone.BeginEdit(true);
        }

        /// <summary>
        /// Treats CurrentCell as the cell being left and writes previousBackColor back to it,
        /// undoing the pink set by EndEnterDataGridView. The swatch column keeps its painted color.
        /// </summary>
        public void dgvMileStone_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvMileStone.CurrentCell.ColumnIndex != 0)
            {
                dgvMileStone.CurrentCell.Style.BackColor = previousBackColor;
            }

            int rSel = e.RowIndex;
            if (rSel >= 0)
            {
                DataGridViewRow row = dgvMileStone.Rows[rSel];
                if (e.ColumnIndex == 2)
                {
                    // A date cell left empty is refilled with the current time, so a started row
                    // keeps a date.
                    if (row.Cells[2].Value == null)
                        row.Cells[2].Value = System.DateTime.Now;
                }
            }
        }

        /// <summary>
        /// Inserts the custom date column at index 2, which every index-based handler here depends
        /// on. It then adds the first row, which RowsAdded colors and marks as Diamond, and
        /// switches the grid to edit on enter.
        /// </summary>
        private void Page2_Load(object sender, EventArgs e)
        {
            DataGridViewCustomDateColumn v = new DataGridViewCustomDateColumn();
            v.HeaderText = "Event Date";
            v.SortMode = DataGridViewColumnSortMode.Automatic;
            v.Resizable = DataGridViewTriState.False;
            v.Width = 100;
            dgvMileStone.Columns.Insert(2, v);
            dgvMileStone.Rows.Add(1);
            dgvMileStone.ClearSelection();
            dgvMileStone.EditMode = DataGridViewEditMode.EditOnEnter;

        }

        /// <summary>
        /// Return replays a click on the current cell, which appends a row when that cell is on the
        /// placeholder. Tab on the last row replays a click on the next column, so tabbing through
        /// the placeholder also appends a row. Both key events call this handler, so a branch can
        /// run on press and on release.
        /// </summary>
        private void dgvMileStone_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Return)
            {
                dgvMileStone_CellClick(dgvMileStone, new DataGridViewCellEventArgs(dgvMileStone.CurrentCell.ColumnIndex, dgvMileStone.CurrentCell.RowIndex));
                dgvMileStone.BeginEdit(true);
            }

            int cntRows = dgvMileStone.Rows.Count;

            int sel = dgvMileStone.CurrentCell.RowIndex;
            int colSel = dgvMileStone.CurrentCell.ColumnIndex;

            if (e.KeyData == Keys.Tab)
                if (sel == cntRows - 1)
                {
                    dgvMileStone_CellClick(dgvMileStone, new DataGridViewCellEventArgs(dgvMileStone.CurrentCell.ColumnIndex + 1, dgvMileStone.CurrentCell.RowIndex));

                    dgvMileStone.BeginEdit(true);

                }
        }

        private void dgvMileStone_Sorted(object sender, EventArgs e)
        {
            dgvMileStone.ClearSelection();
        }

        /// <summary>
        /// A row counts once it has a date or a title, and it then needs both. The loop stops at
        /// the first incomplete row, moves to the missing cell and returns false with errorMessage
        /// set. Example: a row with a date and no title sets LastRequired to 3 and opens its title
        /// cell for editing.
        /// </summary>
        protected bool ValidateMilestones() //if return false, wizard will not keep going to next page. true, opposite
        {
            int LastRequired = -1;

            hasError = false;
            Milestones.Clear();
            for (int ix = 0; ix < dgvMileStone.RowCount; ix++)
            {
                DataGridViewRow row = dgvMileStone.Rows[ix];
                // Convert.ToString turns a null cell into an empty string, so the untouched
                // placeholder row is skipped.
                if (Convert.ToString(row.Cells[2].Value) != "" || Convert.ToString(row.Cells[3].Value) != "")
                {
                    if (Convert.ToString(row.Cells[2].Value) == "")
                    {
                        errorMessage = "Please select a Date for the selected Milestone.";
                        hasError = true;
                        if (LastRequired == -1)
                        {
                            LastRequired = 2;
                        }
                    }
                    else if (Convert.ToString(row.Cells[3].Value) == "")
                    {
                        errorMessage = "Please enter a title for the selected milestone or " + "\n" + "delete the milestone to continue.";
                        hasError = true;
                        if (LastRequired == -1)
                        {
                            LastRequired = 3;
                        }
                    }
                }
                if (hasError == true & ix <= dgvMileStone.RowCount - 1)
                {
                    if (LastRequired != -1)
                    {
                        EndEnterDataGridView(ix, LastRequired);
                    }
                    return false;
                }
            }

            // Sorts the grid by date, newest first; SortCompare keeps rows with a null date at the
            // bottom.
            dgvMileStone.Sort(dgvMileStone.Columns[2], System.ComponentModel.ListSortDirection.Descending);

            // Numbers the accepted milestones in sorted grid order, starting at 0.
            int SortOrder2 = 0;
            foreach (DataGridViewRow row in dgvMileStone.Rows)
            {
                if (row.Cells[2].Value != null)
                {
                    if (row.Cells[2].Value != null && Convert.ToString(row.Cells[2].Value) != "" && Convert.ToString(row.Cells[3].Value) != "")
                    {
                        DateTime enteredDate = Convert.ToDateTime(row.Cells[2].Value.ToString());
                        
                        // Drops the time of day, so milestones dated with DateTime.Now compare by
                        // day only.
                        DateTime dtDate = new DateTime(enteredDate.Year, enteredDate.Month, enteredDate.Day);
                        
                        // Arguments come from the row: the title from column 3, the color Tag from
                        // column 0, the day, Hide and Hide Date (5, 6), Diamond (7) and Below
                        // Timeline (9), then Calibri 10 twice and the sort index. A checkbox cell
                        // never set converts to false.
                        Milestone mileStone = new Milestone(row.Cells[3].Value.ToString(), Convert.ToString(row.Cells[0].Tag), dtDate, Convert.ToBoolean(row.Cells[5].Value), Convert.ToBoolean(row.Cells[6].Value), Convert.ToBoolean(row.Cells[7].Value), Convert.ToBoolean(row.Cells[9].Value), "Calibri", 10, "Calibri", 10, SortOrder2);
                        Milestones.Add(mileStone);
                        SortOrder2++;
                    }
                }
            }

            // OrderByDescending is a stable sort, so milestones on the same day keep their
            // SortOrder2 order.
            Milestones = Milestones.OrderByDescending(x => x.EventDate).ToList();

            //Determine Start date and End dates for GanttChart
            if ((Milestones.Count > 0) & (hasError == false))
            {
                // After the descending order, the first item's EventDate goes to LatestDate and the last
                // item's to EarliestDate. With one milestone both take the same value.
                LatestDate = Milestones[0].EventDate;
                EarliestDate = Milestones[Milestones.Count - 1].EventDate;
            }

            // Also returns true when no row holds a milestone; the two dates then keep their
            // earlier values.
            return true;

        }

        /// <summary>
        /// Setting CurrentCell first fires CellLeave for the old cell, using the color saved last
        /// time. Only after that is the target's own color saved, so leaving the pink cell later
        /// restores it. Painting errors are ignored so the editor still opens.
        /// </summary>
        private void EndEnterDataGridView(int ix, int LastRequired)
        {
            hasError = true;
            dgvMileStone.CurrentCell = dgvMileStone[LastRequired, ix];
            try
            {
                previousBackColor = dgvMileStone.CurrentCell.Style.BackColor;
                dgvMileStone.CurrentCell.Style.BackColor = Color.Pink;
            }
            catch (Exception) { }
            dgvMileStone.BeginEdit(true);
        }

        private void office2007ColorPlate1_MouseLeave(object sender, EventArgs e)
        {
            this.office2007ColorPlate1.Hide();
        }

        private void dgvMileStone_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            // The placeholder row sorts after every other row in either direction (the grid
            // negates a descending result). The grid moves rows while it sorts, so the placeholder
            // is known by its empty date, not by its index. All other pairs use the column's
            // default comparison.
            bool blank1 = dgvMileStone.Rows[e.RowIndex1].Cells[2].Value == null;
            bool blank2 = dgvMileStone.Rows[e.RowIndex2].Cells[2].Value == null;
            if (blank1 || blank2)
            {
                // Example: only row 1 is blank, giving 1 - 0 = 1. In descending order this becomes
                // -1, which the grid negates back to 1, so row 1 still goes last. Two blank rows
                // give 0.
                e.SortResult = (blank1 ? 1 : 0) - (blank2 ? 1 : 0);
                if (dgvMileStone.SortOrder == SortOrder.Descending)
                    e.SortResult = -e.SortResult;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Commits a checkbox toggle at once, so CellValueChanged fires on the click and not when
        /// the cell is left.
        /// </summary>
        private void dgvMileStone_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (dgvMileStone.IsCurrentCellDirty)
            {
                dgvMileStone.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private bool settingMarkerCells;
        /// <summary>
        /// Besides stopping the loop, the guard skips the nested events raised by the assignments
        /// below, so one change never cascades into another column's branch.
        /// </summary>
        private void dgvMileStone_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Mono raises CellValueChanged also for a cell set to the value it holds, so the cells
            // set below would raise this handler again without end.
            if (settingMarkerCells)
                return;
            settingMarkerCells = true;
            // Checking Flag clears Diamond and Below Timeline; unchecking Flag sets Diamond.
            if (e.RowIndex != -1 && e.ColumnIndex == 8)
            {
                if (Convert.ToBoolean(dgvMileStone.Rows[e.RowIndex].Cells[8].Value))
                {
                    dgvMileStone.Rows[e.RowIndex].Cells[7].Value = false;
                    dgvMileStone.Rows[e.RowIndex].Cells[9].Value = false;
                }
                else
                {
                    dgvMileStone.Rows[e.RowIndex].Cells[7].Value = true;
                }
            }
            else if (e.RowIndex != -1 && e.ColumnIndex == 9)
            {
                // Checking Below Timeline forces Diamond on and clears Flag; unchecking it changes
                // nothing else.
                if (Convert.ToBoolean(dgvMileStone.Rows[e.RowIndex].Cells[9].Value))
                {
                    dgvMileStone.Rows[e.RowIndex].Cells[7].Value = true;
                    dgvMileStone.Rows[e.RowIndex].Cells[8].Value = false;
                }
            }
            else if (e.RowIndex != -1 && e.ColumnIndex == 7)
            {
                // Diamond and Flag are kept opposite: checking Diamond clears Flag, and unchecking
                // it checks Flag.
                if (Convert.ToBoolean(dgvMileStone.Rows[e.RowIndex].Cells[7].Value))
                {
                    dgvMileStone.Rows[e.RowIndex].Cells[8].Value = false;
                }
                else
                {
                    dgvMileStone.Rows[e.RowIndex].Cells[8].Value = true;
                }
            }
            settingMarkerCells = false;
        }

        /// <summary>
        /// On success, the Finish button replaces Next and the wizard goes to ThirdPage. On
        /// failure, the message is shown and returning this page's name keeps the wizard here.
        /// </summary>
        protected override string OnWizardNext()
        {
            if (this.ValidateMilestones())
            {
                Wizard.SetWizardButtons(WizardButton.Back | WizardButton.Finish);
                return "ThirdPage";
            }
            else
            {
                MessageBox.Show(errorMessage, "Enter Milestones", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return "SecondPage";
            }
        }

        protected override string OnWizardBack()
        {
            return base.OnWizardBack();
        }

        private void dgvAddMileStone_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Runs for each cell being formatted and left-aligns that row's Title cell, overriding the
        /// centered alignment from the designer.
        /// </summary>
        private void dgvMileStone_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            DataGridViewCell d = dgvMileStone.Rows[e.RowIndex].Cells[3];
            d.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;

        }

        /// <summary>
        /// Shows a hand cursor while the mouse moves over any cell; CellMouseLeave restores the
        /// default.
        /// </summary>
        private void dgvMileStone_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            dgvMileStone.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// Handles Enter (WParam 13, the value of Keys.Return) before the grid does, following
        /// CellClick's logic for the current cell; Tab (9) re-enables the grid. The key always goes
        /// on to base.ProcessCmdKey, including after an exception.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            try
            {
                IntPtr wParam = msg.WParam;
                if (wParam.ToInt32() == 13)
                {
                    dgvMileStone.ClearSelection();
                    int rSel = 0;
                    rSel = dgvMileStone.CurrentCell.RowIndex;

                    // True only when a row follows the current one and its date cell is not null.
                    // An index past the end, or ToString on a null date, throws and leaves it
                    // false.
                    bool IsNextValue = false;
                    try
                    {
                        DataGridViewRow row2 = dgvMileStone.Rows[rSel + 1];
                        var nextDate = row2.Cells[2].Value.ToString();
                        IsNextValue = true;

                    }
                    catch
                    {
                        IsNextValue = false;
                    }


                    if (dgvMileStone.CurrentCell.ColumnIndex != 0)
                    {
                        // Not the Delete column, and the last row or no date in the next row. In
                        // that case Enter appends a row, dates the row just below the current one
                        // and recolors the current row with the plate's color.
                        if (dgvMileStone.CurrentCell.ColumnIndex != 4 & (dgvMileStone.CurrentCell.RowIndex == dgvMileStone.RowCount - 1 || IsNextValue == false)) //enter when only in last row
                        {
                            dgvMileStone.Rows.Add(1);

                            if (rSel >= 0)
                            {
                                DataGridViewRow row = dgvMileStone.Rows[rSel];
                                DataGridViewRow row2 = dgvMileStone.Rows[rSel + 1];
                                row2.Cells[2].Value = Convert.ToDateTime(System.DateTime.Now);

                                int SelColor;
                                SelColor = office2007ColorPlate1.SelectedColor.ToArgb();

                                bool isThemeColor = this.office2007ColorPlate1.bColorTheme;

                                row.Cells[0].Style.ForeColor = Color.FromArgb(SelColor);
                                row.Cells[0].Style.BackColor = Color.FromArgb(SelColor);

                                row.Cells[0].Tag = office2007ColorPlate1.SelectedColor.B + "," + office2007ColorPlate1.SelectedColor.G + "," + office2007ColorPlate1.SelectedColor.R + "," + SelColor + ',' + isThemeColor;
                            }

                            // When Enter was pressed on the last row, rSel + 1 is the row just
                            // appended; otherwise it is the existing next row whose date was
                            // missing.
                            DataGridViewRow rowfill = dgvMileStone.Rows[rSel + 1];
                            if (rowfill.Cells[2].Value == null)
                            {
                                rowfill.Cells[2].Value = System.DateTime.Now;
                            }

                        }
                        else if (dgvMileStone.CurrentCell.ColumnIndex == 4)
                        {
                            // Enter cannot delete the placeholder row either.
                            if (dgvMileStone.CurrentCell.RowIndex != dgvMileStone.RowCount - 1)  // ie it is not the last row
                            {
                                dgvMileStone.Rows.RemoveAt(dgvMileStone.CurrentCell.RowIndex);
                                dgvMileStone.Invalidate();
                            }

                        }
                    }
                }
                else if ((msg.WParam.ToInt32() == 9))    // Tab 
                {
                    this.dgvMileStone.Enabled = true;
                }

                return base.ProcessCmdKey(ref msg, keyData);
            }
            catch (Exception)
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }
        }

        private void SecondPage_MouseHover(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clicking the page background turns the grid back on if it was disabled.
        /// </summary>
        private void SecondPage_MouseClick(object sender, MouseEventArgs e)
        {
            if (dgvMileStone.Enabled == false)
            {
                dgvMileStone.Enabled = true;
            }
        }

        private void dgvMileStone_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            this.dgvMileStone.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Replays a click on the placeholder's date cell, which dates and colors that row and
        /// appends a new placeholder. It then puts the cursor in that row's title cell for typing.
        /// Example: with rows 0 to 2, r is 2; afterwards row 2 is the new milestone and row 3 the
        /// placeholder.
        /// </summary>
        private void btnAddRow_Click(object sender, EventArgs e)
        {
            int r = dgvMileStone.Rows.Count - 1;
            dgvMileStone_CellClick(dgvMileStone, new DataGridViewCellEventArgs(2, r));
            DataGridViewCell cell = dgvMileStone.Rows[r].Cells[3];
            dgvMileStone.CurrentCell = cell;
            cell.Selected = true;
            dgvMileStone.BeginEdit(true);
        }

        /// <summary>
        /// When the test on the URL cell (index 1) passes, entering a cell runs the same logic as
        /// clicking it and opens the editor.
        /// </summary>
        private void dgvMileStone_CellEnter(object sender, DataGridViewCellEventArgs e)
        {

            if (this.dgvMileStone.CurrentRow.Cells[1].ToString() == "")
            {
                dgvMileStone_CellClick(dgvMileStone, new DataGridViewCellEventArgs(dgvMileStone.CurrentCell.ColumnIndex, dgvMileStone.CurrentCell.RowIndex));
                dgvMileStone.BeginEdit(true);
            }
        }

    }
}
