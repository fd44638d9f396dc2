namespace MelneRia
{
    [System.ComponentModel.DesignTimeVisible(false)]
    public class FormEnterMilestone : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MelneRia.FormEnterMilestone));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnOK = new System.Windows.Forms.Button();
            this.dgvEnterMileStone = new System.Windows.Forms.DataGridView();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.office2007ColorPlate1 = new Owf.Controls.ColorPlate();
            this.imgHeader = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnAddRow = new System.Windows.Forms.Button();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewImageColumn2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Color = new System.Windows.Forms.DataGridViewButtonColumn();
            this.URL = new System.Windows.Forms.DataGridViewImageColumn();
            this.Title = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Trash = new System.Windows.Forms.DataGridViewImageColumn();
            this.colHide = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.show_date = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.diamond_style = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.chk_Flag = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.belowband = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Tags = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEnterMileStone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgHeader)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(659, 418);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(85, 27);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // dgvEnterMileStone
            // 
            this.dgvEnterMileStone.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.dgvEnterMileStone.AllowUserToAddRows = false;
            this.dgvEnterMileStone.AllowUserToDeleteRows = false;
            this.dgvEnterMileStone.AllowUserToResizeColumns = false;
            this.dgvEnterMileStone.AllowUserToResizeRows = false;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            this.dgvEnterMileStone.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvEnterMileStone.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.dgvEnterMileStone.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvEnterMileStone.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(100, 100, 100);
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.Padding = new System.Windows.Forms.Padding(1);
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvEnterMileStone.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvEnterMileStone.ColumnHeadersHeight = 40;
            this.dgvEnterMileStone.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvEnterMileStone.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Color,
            this.URL,
            this.Title,
            this.Trash,
            this.colHide,
            this.show_date,
            this.diamond_style,
            this.chk_Flag,
            this.belowband,
            this.Tags});
            this.dgvEnterMileStone.Cursor = System.Windows.Forms.Cursors.Default;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvEnterMileStone.DefaultCellStyle = dataGridViewCellStyle6;
            this.dgvEnterMileStone.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvEnterMileStone.EnableHeadersVisualStyles = false;
            this.dgvEnterMileStone.GridColor = System.Drawing.Color.Silver;
            this.dgvEnterMileStone.Location = new System.Drawing.Point(222, 101);
            this.dgvEnterMileStone.Margin = new System.Windows.Forms.Padding(2, 2, 0, 0);
            this.dgvEnterMileStone.Name = "dgvEnterMileStone";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.Menu;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvEnterMileStone.RowHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.dgvEnterMileStone.RowHeadersVisible = false;
            this.dgvEnterMileStone.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.Color.Black;
            this.dgvEnterMileStone.RowsDefaultCellStyle = dataGridViewCellStyle8;
            this.dgvEnterMileStone.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dgvEnterMileStone.RowTemplate.Height = 26;
            this.dgvEnterMileStone.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvEnterMileStone.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvEnterMileStone.ShowCellToolTips = false;
            this.dgvEnterMileStone.Size = new System.Drawing.Size(613, 298);
            this.dgvEnterMileStone.TabIndex = 0;
            this.dgvEnterMileStone.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvEnterMileStone_CellBeginEdit);
            this.dgvEnterMileStone.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvEnterMileStone_CellClick);
            this.dgvEnterMileStone.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvEnterMileStone_CellFormatting);
            this.dgvEnterMileStone.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvEnterMileStone_CellLeave);
            this.dgvEnterMileStone.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvEnterMileStone_CellMouseLeave);
            this.dgvEnterMileStone.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvEnterMileStone_CellMouseMove);
            this.dgvEnterMileStone.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvEnterMileStone_CellValueChanged);
            this.dgvEnterMileStone.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgvEnterMileStone_CurrentCellDirtyStateChanged);
            this.dgvEnterMileStone.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvEnterMileStone_RowsAdded);
            this.dgvEnterMileStone.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.dgvEnterMileStone_SortCompare);
            this.dgvEnterMileStone.Sorted += new System.EventHandler(this.dgvEnterMileStone_Sorted);
            this.dgvEnterMileStone.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dgvEnterMileStone_KeyUp);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(750, 418);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 27);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Century Gothic", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(230, 55, 0);
            this.label1.Location = new System.Drawing.Point(21, 93);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(178, 95);
            this.label1.TabIndex = 0;
            this.label1.Text = "Edit Milestones";
            // 
            // office2007ColorPlate1
            // 
            this.office2007ColorPlate1.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.office2007ColorPlate1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.office2007ColorPlate1.BackColor = System.Drawing.Color.Transparent;
            this.office2007ColorPlate1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.office2007ColorPlate1.Location = new System.Drawing.Point(235, 152);
            this.office2007ColorPlate1.Name = "office2007ColorPlate1";
            this.office2007ColorPlate1.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(114)))), ((int)(((byte)(188)))));
            this.office2007ColorPlate1.Size = new System.Drawing.Size(201, 127);
            this.office2007ColorPlate1.TabIndex = 14;
            this.office2007ColorPlate1.Visible = false;
            this.office2007ColorPlate1.SelectedColorChanged += new System.EventHandler(this.office2007ColorPlate1_SelectedColorChanged);
            this.office2007ColorPlate1.ColorPaletteSelected += new Owf.Controls.ColorPlate.ColorPaletteSelectedHandler(this.office2007ColorPlate1_ColorPaletteSelected);
            this.office2007ColorPlate1.MouseLeave += new System.EventHandler(this.office2007ColorPlate1_MouseLeave);
            // 
            // imgHeader
            // 
            this.imgHeader.BackColor = System.Drawing.Color.Transparent;
            this.imgHeader.Image = global::MelneRia.Properties.Resources.header_L;
            this.imgHeader.Location = new System.Drawing.Point(360, 1);
            this.imgHeader.Name = "imgHeader";
            this.imgHeader.Size = new System.Drawing.Size(500, 50);
            this.imgHeader.TabIndex = 17;
            this.imgHeader.TabStop = false;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(25, 188);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(150, 173);
            this.label2.TabIndex = 18;
            this.label2.Text = "Enter or edit milestones in this table.  \r\n\r\nYou can choose the color of your mil" +
                "estone by clicking on the Color box for that milestone.";
            // 
            // btnAddRow
            // 
            this.btnAddRow.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddRow.Location = new System.Drawing.Point(795, 66);
            this.btnAddRow.Name = "btnAddRow";
            this.btnAddRow.Size = new System.Drawing.Size(40, 30);
            this.btnAddRow.TabIndex = 19;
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
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle9;
            this.dataGridViewTextBoxColumn1.Frozen = true;
            this.dataGridViewTextBoxColumn1.HeaderText = "URL";
            this.dataGridViewTextBoxColumn1.MaxInputLength = 0;
            this.dataGridViewTextBoxColumn1.MinimumWidth = 195;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn1.ToolTipText = "Select the color of each Milestone.";
            this.dataGridViewTextBoxColumn1.Width = 195;
            // 
            // dataGridViewImageColumn2
            // 
            this.dataGridViewImageColumn2.HeaderText = "Trash";
            this.dataGridViewImageColumn2.Image = ((System.Drawing.Image)(resources.GetObject("dataGridViewImageColumn2.Image")));
            this.dataGridViewImageColumn2.MinimumWidth = 45;
            this.dataGridViewImageColumn2.Name = "dataGridViewImageColumn2";
            this.dataGridViewImageColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewImageColumn2.Width = 45;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle10;
            this.dataGridViewTextBoxColumn2.Frozen = true;
            this.dataGridViewTextBoxColumn2.HeaderText = "Title";
            this.dataGridViewTextBoxColumn2.MaxInputLength = 200;
            this.dataGridViewTextBoxColumn2.MinimumWidth = 153;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn2.Visible = false;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.Frozen = true;
            this.dataGridViewTextBoxColumn3.HeaderText = "Title";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.Visible = false;
            this.dataGridViewTextBoxColumn3.Width = 150;
            // 
            // Color
            // 
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle11.Font = new System.Drawing.Font("Calibri", 0.1F);
            this.Color.DefaultCellStyle = dataGridViewCellStyle11;
            this.Color.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Color.HeaderText = "Color";
            this.Color.MinimumWidth = 40;
            this.Color.Name = "Color";
            this.Color.ReadOnly = true;
            this.Color.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Color.ToolTipText = "Select the color of each Milestone.";
            this.Color.Width = 40;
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
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Title.DefaultCellStyle = dataGridViewCellStyle12;
            this.Title.HeaderText = "Title";
            this.Title.MaxInputLength = 200;
            this.Title.MinimumWidth = 195;
            this.Title.Name = "Title";
            this.Title.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Title.Width = 195;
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
            // colHide
            // 
            this.colHide.HeaderText = "Hide";
            this.colHide.MinimumWidth = 65;
            this.colHide.Name = "Hide";
            this.colHide.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colHide.Visible = false;
            this.colHide.Width = 65;
            // 
            // show_date
            // 
            this.show_date.HeaderText = "Hide Date";
            this.show_date.MinimumWidth = 50;
            this.show_date.Name = "show_date";
            this.show_date.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.show_date.ToolTipText = "Hide the milestone date.";
            this.show_date.Visible = false;
            this.show_date.Width = 50;
            // 
            // diamond_style
            // 
            this.diamond_style.HeaderText = "Diamond";
            this.diamond_style.MinimumWidth = 70;
            this.diamond_style.Name = "diamond_style";
            this.diamond_style.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.diamond_style.Width = 70;
            // 
            // chk_Flag
            // 
            this.chk_Flag.HeaderText = "Flag";
            this.chk_Flag.MinimumWidth = 70;
            this.chk_Flag.Name = "chk_Flag";
            this.chk_Flag.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.chk_Flag.Width = 70;
            // 
            // belowband
            // 
            this.belowband.HeaderText = "Below Timeline";
            this.belowband.MinimumWidth = 70;
            this.belowband.Name = "belowband";
            this.belowband.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.belowband.Width = 70;
            // 
            // Tags
            // 
            this.Tags.HeaderText = "Tags";
            this.Tags.Name = "Tags";
            this.Tags.Visible = false;
            // 
            // FormEnterMilestone
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = global::MelneRia.Properties.Resources.wizbg;
            this.ClientSize = new System.Drawing.Size(861, 457);
            this.Controls.Add(this.btnAddRow);
            this.Controls.Add(this.office2007ColorPlate1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.imgHeader);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.dgvEnterMileStone);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(250, 150);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormEnterMilestone";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit Milestones";
            this.Load += new System.EventHandler(this.EnterMileStoneForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvEnterMileStone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgHeader)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Button btnOK;
        /// <summary>
        /// Cell indices used in this class assume Load has inserted the event date column at index
        /// 2, which shifts every designer column from Title on by one: 0 color, 1 URL (hidden), 2
        /// event date, 3 title, 4 delete, 5 hide, 6 hide date, 7 diamond, 8 flag, 9 below timeline,
        /// 10 Tags (read by name). Inserting or moving a column changes all of these indices.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvEnterMileStone;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private Owf.Controls.ColorPlate office2007ColorPlate1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn2;
        private System.Windows.Forms.PictureBox imgHeader;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnAddRow;
        /// <summary>
        /// Each cell shows the milestone color as both fore and back color in a 0.1 pt font, so the
        /// cell reads as a plain swatch. The color data itself is kept in the cell's Tag.
        /// </summary>
        private System.Windows.Forms.DataGridViewButtonColumn Color;
        private System.Windows.Forms.DataGridViewImageColumn URL;
        private System.Windows.Forms.DataGridViewTextBoxColumn Title;
        private System.Windows.Forms.DataGridViewImageColumn Trash;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colHide;
        private System.Windows.Forms.DataGridViewCheckBoxColumn show_date;
        private System.Windows.Forms.DataGridViewCheckBoxColumn diamond_style;
        private System.Windows.Forms.DataGridViewCheckBoxColumn chk_Flag;
        private System.Windows.Forms.DataGridViewCheckBoxColumn belowband;
        private System.Windows.Forms.DataGridViewTextBoxColumn Tags;

        public Microsoft.Office.Interop.PowerPoint.Application pptApplication = Globals.ThisAddIn.Application;

        /// <summary>
        /// Date fields start at today's midnight until LoadMilestone and LoadInterval overwrite
        /// them.
        /// </summary>
        private System.DateTime _Plotted_Start_Date = new System.DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day);
        private System.DateTime _Plotted_End_Date = new System.DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day);

        private System.DateTime _Milestone_Start_Date = new System.DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day);
        private System.DateTime _Milestone_End_Date = new System.DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day);

        private System.DateTime _Config_TS_Start_Date = new System.DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day);
        private System.DateTime _Config_TS_End_Date = new System.DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day);

        public Microsoft.Office.Interop.PowerPoint.Slide slide;
        /// <summary>
        /// 1 once LoadMilestone has found a complete row, 0 after a blank date or title. It decides
        /// whether OK writes or deletes the MilestoneTimescale tags.
        /// </summary>
        int is_TS_Configure_exist;
        int milestone_flag;
        int interval_flag;
        System.Drawing.Color GVCellBackColor;
        System.Collections.Generic.List<Milestone> orderMilestoneArr = new System.Collections.Generic.List<Milestone>();
        System.Collections.Generic.List<Interval> intervalArr = new System.Collections.Generic.List<Interval>();
        /// <summary>
        /// Starts from the add-in's value and is replaced by the slide's timescalepoint tag when
        /// one exists.
        /// </summary>
        string _TS_Point = Globals.ThisAddIn._Data.TimescalePoint;
        string datachk = "";
        /// <summary>
        /// True means validation failed, not passed.
        /// </summary>
        bool dataValidateFlag;
        bool toadyMarkerFlag = true;
        bool elapsedFlag = true;
        private int autofitdata = 1;
        #region "#### Constructor ####"
        public FormEnterMilestone()
        {
            try
            {
                // Uses the slide shown in the active window. If that lookup throws, the first
                // slide of the active presentation is used; Slides is 1-based.
                this.slide = (Microsoft.Office.Interop.PowerPoint.Slide)this.pptApplication.ActiveWindow.View.Slide;
            }
            catch (System.Exception)
            {
                this.slide = this.pptApplication.ActivePresentation.Slides[1];
            }
            // slide is set before InitializeComponent, because RowsAdded reads its tags as soon as
            // rows exist.
            this.InitializeComponent();

        }
        #endregion
        #region "#### Button OK click event ####"

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // OK can be pressed again after a failed validation, so both lists are rebuilt from
            // the grid and the slide on every press.
            this.clearArrays();
            this.LoadMilestone();
            this.LoadInterval();
            if (!dataValidateFlag)
            {

                // The MilestoneTimescale tags are written before the interval widening below, so
                // they hold only the milestone range. They are deleted when no milestone was
                // loaded. LoadInterval lowercases tag names before comparing them, so tag name
                // casing does not matter there.
                if (this.is_TS_Configure_exist == 0)
                {
                    this.slide.Tags.Delete("milestonetimescaleenddate");
                    this.slide.Tags.Delete("milestonetimescalestartdate");
                }
                else if (this.is_TS_Configure_exist == 1)
                {
                    this.slide.Tags.Add("MilestoneTimescaleEndDate", System.Convert.ToString(this._Milestone_End_Date));
                    this.slide.Tags.Add("MilestoneTimescaleStartDate", System.Convert.ToString(this._Milestone_Start_Date));

                }
                // Plotted interval dates only ever widen the milestone range. Example: milestones
                // 1 Mar to 30 Jun and intervals 15 Feb to 31 May give 15 Feb to 30 Jun. With no
                // milestones, the interval range is used as it stands.
                if (this.interval_flag == 1 && this.is_TS_Configure_exist == 1)
                {
                    if (this._Plotted_Start_Date < this._Milestone_Start_Date)
                    {
                        this._Milestone_Start_Date = this._Plotted_Start_Date;
                    }
                    if (this._Plotted_End_Date > this._Milestone_End_Date)
                    {
                        this._Milestone_End_Date = this._Plotted_End_Date;
                    }
                }
                else if (this.interval_flag == 1 && this.is_TS_Configure_exist == 0)
                {
                    this._Milestone_Start_Date = this._Plotted_Start_Date;
                    this._Milestone_End_Date = this._Plotted_End_Date;
                }
                // The slide must carry ConfigureAutomaticflag as "True" or "False" text. When it
                // is False, the configured range is written back unchanged if it already covers
                // the milestone range. Otherwise the milestone range replaces it.
                if (!System.Convert.ToBoolean(this.slide.Tags["ConfigureAutomaticflag"].ToString()))
                {
                    System.DateTime _csd = System.Convert.ToDateTime(this.slide.Tags["ConfigureTimescaleStartDate"]);
                    System.DateTime _ced = System.Convert.ToDateTime(this.slide.Tags["ConfigureTimescaleEndDate"]);
                    if (_csd <= this._Milestone_Start_Date && _ced >= this._Milestone_End_Date)
                    {
                        this.slide.Tags.Add("ConfigureTimescaleEndDate", System.Convert.ToString(_ced));
                        this.slide.Tags.Add("ConfigureTimescaleStartDate", System.Convert.ToString(_csd));

                    }
                    else
                    {
                        this.slide.Tags.Add("ConfigureTimescaleEndDate", System.Convert.ToString(this._Milestone_End_Date));
                        this.slide.Tags.Add("ConfigureTimescaleStartDate", System.Convert.ToString(this._Milestone_Start_Date));

                    }
                }
                else
                {
                    this.slide.Tags.Add("ConfigureTimescaleEndDate", System.Convert.ToString(this._Milestone_End_Date));
                    this.slide.Tags.Add("ConfigureTimescaleStartDate", System.Convert.ToString(this._Milestone_Start_Date));
                }
             
                // The timeline is redrawn only for these four slide types. For any other type,
                // only the tags are updated.
                if (this.slide.Tags["timelinetype"] == "Roadmap" || this.slide.Tags["timelinetype"] == "Standard" || this.slide.Tags["timelinetype"] == "Phases" || this.slide.Tags["timelinetype"] == "Rounded")
                {
                    MelneRia.Timeline ts = new MelneRia.Timeline();
                    ts.CreateTimeline(this.orderMilestoneArr, this.intervalArr);
                }
                // The form hides only when validation passed. On failure the message is shown and
                // the offending cell stays pink and in edit mode, so the user can fix it and press
                // OK again.
                this.Hide();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(this.datachk, "Edit Milestones", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
            this.slide.Select();
            this.Activate();
            Globals.ThisAddIn.ShowTaskPane();
        }
        #endregion

        #region "#### TimeScale Point for Plotted Milestone ####"
        /// <summary>
        /// TimeScale Point for Plotted interval
        /// </summary>
        protected void TimeScalePoint()
        {
            // Runs only when both lists are non-empty. The configured range becomes the union of
            // the interval range, from the earliest start to the latest finish, and the milestone
            // range.
            if (this.orderMilestoneArr.Count > 0 && this.intervalArr.Count > 0)
            {
                System.Collections.Generic.List<System.DateTime> _LMSD = new System.Collections.Generic.List<System.DateTime>();
                System.Collections.Generic.List<System.DateTime> _LMED = new System.Collections.Generic.List<System.DateTime>();
                for (int i = 0; i < this.intervalArr.Count; i++)
                {
                    System.DateTime _LMSSD = System.Convert.ToDateTime(this.intervalArr[i].StartDate.ToString());
                    System.DateTime _LMSED = System.Convert.ToDateTime(this.intervalArr[i].FinishDate.ToString());
                    _LMSD.Add(_LMSSD);
                    _LMED.Add(_LMSED);
                }
                _LMSD.Sort();
                _LMED.Sort();
                this._Plotted_Start_Date = System.Convert.ToDateTime(_LMSD[0]); this._Plotted_End_Date = System.Convert.ToDateTime(_LMED[_LMED.Count - 1]);

                // Relies on orderMilestoneArr being latest first, as LoadMilestone leaves it.
                this._Milestone_End_Date = this.orderMilestoneArr[0].EventDate;
                this._Milestone_Start_Date = this.orderMilestoneArr[this.orderMilestoneArr.Count - 1].EventDate;
                if (this._Plotted_Start_Date < this._Milestone_Start_Date)
                {
                    this.slide.Tags.Add("ConfigureTimescaleStartDate", System.Convert.ToString(this._Plotted_Start_Date));
                }
                else
                {
                    this.slide.Tags.Add("ConfigureTimescaleStartDate", System.Convert.ToString(this._Milestone_Start_Date));
                }
                if (this._Milestone_End_Date < this._Plotted_End_Date)
                {
                    this.slide.Tags.Add("ConfigureTimescaleEndDate", System.Convert.ToString(this._Plotted_End_Date));
                }
                else
                {
                    this.slide.Tags.Add("ConfigureTimescaleEndDate", System.Convert.ToString(this._Milestone_End_Date));
                }
            }
        }
        #endregion

        #region "#### MileStone color picker Color Selected event ####"
        /// <summary>
        /// MileStone color picker Color Selected event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void office2007ColorPlate1_SelectedColorChanged(object sender, System.EventArgs e)
        {
            int retvalDec = 0;
            System.Drawing.Color SelectedColor = office2007ColorPlate1.SelectedColor;
            int R, G, B;
            R = SelectedColor.R;
            G = SelectedColor.G;
            B = SelectedColor.B;
            bool Themecolor = office2007ColorPlate1.bColorTheme;
            retvalDec = office2007ColorPlate1.SelectedColor.ToArgb();
            // The plate closes as soon as a color is picked. The new color applies only to the
            // current row's swatch, in the same "B,G,R,ARGB,theme" layout.
            this.office2007ColorPlate1.Hide();
            if (this.dgvEnterMileStone.RowCount != -1 && this.dgvEnterMileStone.CurrentRow.Index != -1)
            {
                int _RowNum = 0;
                _RowNum = this.dgvEnterMileStone.CurrentRow.Index;
                System.Windows.Forms.DataGridViewRow row = this.dgvEnterMileStone.Rows[_RowNum];
                row.Cells[0].Style.ForeColor = System.Drawing.Color.FromArgb(retvalDec);
                row.Cells[0].Style.BackColor = System.Drawing.Color.FromArgb(retvalDec);
                row.Cells[0].Tag = B + "," + G + "," + R + "," + retvalDec + "," + Themecolor;
            }

        }
        #endregion
        #region "#### ColorPicker color pallet - Select color from ColorPicker Dialog to change color of Milestone bullet ####"
        private System.Windows.Forms.DialogResult office2007ColorPlate1_ColorPaletteSelected(ref System.Drawing.Color selectedColor)
        {
            using System.Windows.Forms.ColorDialog colorDialog = new System.Windows.Forms.ColorDialog();

            // On cancel, selectedColor is left as it was.
            if (colorDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                selectedColor = colorDialog.Color;
                return System.Windows.Forms.DialogResult.OK;
            }
            else
            {
                return System.Windows.Forms.DialogResult.Cancel;
            }
        }
        #endregion
        #region "#### DGV Add rows ####"
        /// <summary>
        /// Every new row takes the plate's current color and starts as a diamond. Setting cell 7
        /// raises CellValueChanged, which clears the flag cell. On Phases and Rounded timelines the
        /// row is also placed below the band.
        /// </summary>
        private void dgvEnterMileStone_RowsAdded(object sender, System.Windows.Forms.DataGridViewRowsAddedEventArgs e)
        {

            System.Windows.Forms.DataGridViewRow _changedRow = this.dgvEnterMileStone.Rows[e.RowIndex];

            System.Drawing.Color SelectedColor = office2007ColorPlate1.SelectedColor;
            int retvalDec = SelectedColor.ToArgb();
            bool Themecolor = office2007ColorPlate1.bColorTheme;
            _changedRow.Cells[0].Style.ForeColor = System.Drawing.Color.FromArgb(retvalDec);
            _changedRow.Cells[0].Style.BackColor = System.Drawing.Color.FromArgb(retvalDec);
            // Color text layout is "B,G,R,ARGB,theme". Example: the default color (0,114,188)
            // gives "188,114,0,-16747844,False".
            _changedRow.Cells[0].Tag = office2007ColorPlate1.SelectedColor.B + "," + office2007ColorPlate1.SelectedColor.G + "," + office2007ColorPlate1.SelectedColor.R + "," + retvalDec + "," + Themecolor;
            _changedRow.Cells[7].Value = true;
            if (this.slide.Tags["timelinetype"] == "Phases" || this.slide.Tags["timelinetype"] == "Rounded")
            {
                _changedRow.Cells[9].Value = true;
            }
        }
        #endregion

        #region "#### DGV Cell Click ####"
        private void dgvEnterMileStone_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            this.dgvEnterMileStone.ClearSelection();

            int rowRightClicked = 0;
            rowRightClicked = e.RowIndex;
            if (rowRightClicked >= 0)
            {
                System.Windows.Forms.DataGridViewRow RightClickedRow = this.dgvEnterMileStone.Rows[rowRightClicked];
                if (e.ColumnIndex == 0)
                {
                    RightClickedRow.Cells[0].Selected = false;

                    this.office2007ColorPlate1.Visible = true;
                    int base_Y = this.dgvEnterMileStone.GetCellDisplayRectangle(e.ColumnIndex, rowRightClicked, false).Bottom + this.dgvEnterMileStone.Top;
                    // Rows 0 to 6 open the plate 20 px above the clicked cell's bottom edge. Later
                    // rows lift it 70 px, so its 127 px height stays inside the 457 px client
                    // area.
                    if (e.RowIndex <= 6)
                    {
                        this.office2007ColorPlate1.Location = new System.Drawing.Point(242, base_Y - 20);
                    }
                    else
                    {
                        this.office2007ColorPlate1.Location = new System.Drawing.Point(242, base_Y - 70);
                    }
                }
                else if (e.ColumnIndex == 4 && e.RowIndex != this.dgvEnterMileStone.RowCount - 1)
                {
                    this.dgvEnterMileStone.Rows.RemoveAt(e.RowIndex);
                }
            }
            ////////////if cell clicked is not in delete column and is in the last row then add new row
            if (e.ColumnIndex != 4 && e.RowIndex == this.dgvEnterMileStone.RowCount - 1)
            {
                this.dgvEnterMileStone.Rows.Add(1);
                if (rowRightClicked >= 0)
                {
                    ////////////get color schemes for milestone bullet color pic
                    System.Windows.Forms.DataGridViewRow RightClickedRow = this.dgvEnterMileStone.Rows[rowRightClicked];
                    RightClickedRow.Cells[2].Value = System.Convert.ToDateTime(System.DateTime.Now);

                    System.Drawing.Color SelectedColor = office2007ColorPlate1.SelectedColor;
                    int retvalDec = SelectedColor.ToArgb();
                    bool Themecolor = office2007ColorPlate1.bColorTheme;
                    RightClickedRow.Cells[0].Style.ForeColor = System.Drawing.Color.FromArgb(retvalDec);
                    RightClickedRow.Cells[0].Style.BackColor = System.Drawing.Color.FromArgb(retvalDec);
                    RightClickedRow.Cells[0].Tag = office2007ColorPlate1.SelectedColor.B + "," + office2007ColorPlate1.SelectedColor.G + "," + office2007ColorPlate1.SelectedColor.R + "," + retvalDec + "," + Themecolor;
                }
            }
        }
        #endregion

        #region "#### DateGridview Cell Leave event ####"
        private void dgvEnterMileStone_CellLeave(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // The color column is excluded because its back color is the milestone swatch.
            if (this.dgvEnterMileStone.CurrentCell.ColumnIndex != 0)
            {
                this.dgvEnterMileStone.CurrentCell.Style.BackColor = GVCellBackColor;
            }
            int rowRightClicked = (int)e.RowIndex;
            if (rowRightClicked >= 0)
            {
                System.Windows.Forms.DataGridViewRow RightClickedRow = this.dgvEnterMileStone.Rows[rowRightClicked];
                // Leaving an empty date cell fills it with the current date and time.
                // LoadMilestone later drops the time part.
                if (e.ColumnIndex == 2)
                {
                    if (RightClickedRow.Cells[2].Value == null)
                    {
                        RightClickedRow.Cells[2].Value = System.DateTime.Now;
                    }
                }
            }

        }
        #endregion

        #region "#### Load Enter MileStone Form ####"
        private void EnterMileStoneForm_Load(object sender, System.EventArgs e)
        {
            int cnt = 0;
            // KeyDown is wired here instead of in InitializeComponent.
            this.dgvEnterMileStone.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvEnterMileStone_KeyDown);

            DataGridViewCustomDateColumn evtDt = new DataGridViewCustomDateColumn();
            evtDt.HeaderText = "Event Date";
            evtDt.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            evtDt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            evtDt.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            evtDt.Width = 95;
            // The date column is created at run time and inserted at index 2. Every later cell
            // index depends on this insert running before any row is added.
            this.dgvEnterMileStone.Columns.Insert(2, evtDt);
            int _couter = 0;
            if (this.slide.Shapes.Count > 2)
            {
                for (int i = 1; i <= this.slide.Shapes.Count; i++)
                {
                    Microsoft.Office.Interop.PowerPoint.Shape shape = this.slide.Shapes[i];
                    // Milestone shapes carry their data in their first tag, whose name starts with
                    // MILESTONE. The value is ';'-separated: 0 color, 1 date, 2 title, 3 hide, 4
                    // hide date, 5 diamond, 6 below band, 7 shape part, 9 to 12 name and date
                    // fonts and sizes, 13 id. At least 14 fields are required.
                    if (shape.Tags.Count > 0 && shape.Tags.Name(1).Length >= 9 && shape.Tags.Name(1).Substring(0, 9) == "MILESTONE")
                    {
                        cnt++;
                        string shapeTags = shape.Tags.Value(1);
                        string[] _tag = shapeTags.Split(new char[] { ';' });
                        string[] _tagcolor = _tag[0].Split(new char[] { ',' });
                        int B = System.Convert.ToInt32(_tagcolor[0]);
                        int G = System.Convert.ToInt32(_tagcolor[1]);
                        int R = System.Convert.ToInt32(_tagcolor[2]);
                        int retvalDec = System.Convert.ToInt32(_tagcolor[3]);
                        bool chkbool = System.Convert.ToBoolean(_tagcolor[4]);
                        string nameFont = _tag[9];
                        float nameFontSize = float.Parse(_tag[10]);
                        string dateFont = _tag[11];
                        float dateFontSize = float.Parse(_tag[12]);
                        int id = System.Convert.ToInt32(_tag[13]);
                        _couter += 1;
                        System.Windows.Forms.DataGridViewRow GridviewRow = new System.Windows.Forms.DataGridViewRow();
                        // Several shapes share one milestone's tag, so only the shape whose part
                        // is tbName adds a grid row. This gives one row per milestone.
                        if (_tag[7] == "tbName")
                        {
                            _couter = 0;
                            this.dgvEnterMileStone.Rows.Add(1);
                            this.dgvEnterMileStone.CurrentCell = dgvEnterMileStone[0, this.dgvEnterMileStone.Rows.Count-1];
                            GridviewRow = this.dgvEnterMileStone.Rows[this.dgvEnterMileStone.Rows.Count - 1];
                            GridviewRow.Cells[0].Style.ForeColor = System.Drawing.Color.FromArgb(retvalDec);
                            GridviewRow.Cells[0].Style.BackColor = System.Drawing.Color.FromArgb(retvalDec);
                            GridviewRow.Cells[0].Tag = B + "," + G + "," + R + "," + retvalDec + "," + chkbool;
                            GridviewRow.Cells[2].Value = System.Convert.ToDateTime(_tag[1]);//Date
                            GridviewRow.Cells[3].Value = _tag[2];//This is title
                            GridviewRow.Cells[5].Value = System.Convert.ToBoolean(_tag[3]);//Hide
                            GridviewRow.Cells[6].Value = System.Convert.ToBoolean(_tag[4]);//Show Date
                            // Fonts and id are kept in the hidden Tags column as
                            // "nameFont;nameSize;dateFont;dateSize;id". LoadMilestone reads back
                            // the first four fields.
                            GridviewRow.Cells["Tags"].Value = nameFont + ";" + nameFontSize + ";" + dateFont + ";" + dateFontSize + ";" + id;
                            // A non-diamond milestone is shown as a flag, and a flag is never
                            // placed below the band.
                            if (System.Convert.ToBoolean(_tag[5]))
                            {
                                GridviewRow.Cells[7].Value = true;
                                GridviewRow.Cells[8].Value = false;
                                GridviewRow.Cells[9].Value = System.Convert.ToBoolean(_tag[6]); //BelowBand
                            }
                            else
                            {
                                GridviewRow.Cells[7].Value = false;
                                GridviewRow.Cells[8].Value = true;
                                GridviewRow.Cells[9].Value = false ; //BelowBand
                            }

                            // The last loaded color becomes the default for rows added later,
                            // since RowsAdded takes the plate's current color.
                            this.office2007ColorPlate1.SelectedColor = System.Drawing.Color.FromArgb(retvalDec);
                        }
                    }
                }
                // The grid always ends with one blank row, which stands in for the built-in new
                // row that AllowUserToAddRows disables. Slides with fewer than three shapes get
                // only this row.
                this.dgvEnterMileStone.Rows.Add(1);

            }
            else
            {
                this.dgvEnterMileStone.Rows.Add(1);
            }
            this.dgvEnterMileStone.ClearSelection();
            // Ascending by date for display. SortCompare keeps the blank row last in either
            // direction.
            this.dgvEnterMileStone.Sort(evtDt, System.ComponentModel.ListSortDirection.Ascending);
            this.dgvEnterMileStone.Focus();
        }

        private void dgvEnterMileStone_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Enter behaves like a click on the current cell. Tab in the last row behaves like a
            // click on the next column, which adds a row unless that column is delete.
            if (e.KeyData == System.Windows.Forms.Keys.Return)
            {
                this.dgvEnterMileStone_CellClick(this.dgvEnterMileStone, new System.Windows.Forms.DataGridViewCellEventArgs(this.dgvEnterMileStone.CurrentCell.ColumnIndex, this.dgvEnterMileStone.CurrentCell.RowIndex));
                this.dgvEnterMileStone.BeginEdit(true);
            }
            int iRowCnt = this.dgvEnterMileStone.Rows.Count;
            int iCRRow = this.dgvEnterMileStone.CurrentCell.RowIndex;
            int iCurrentCol = this.dgvEnterMileStone.CurrentCell.ColumnIndex;
            if (e.KeyData == System.Windows.Forms.Keys.Tab && iCRRow == iRowCnt - 1)
            {
                this.dgvEnterMileStone_CellClick(this.dgvEnterMileStone, new System.Windows.Forms.DataGridViewCellEventArgs(this.dgvEnterMileStone.CurrentCell.ColumnIndex + 1, this.dgvEnterMileStone.CurrentCell.RowIndex));
                this.dgvEnterMileStone.BeginEdit(true);
            }
        }
        #endregion

        #region "### DGV Sorted event ####"
        private void dgvEnterMileStone_Sorted(object sender, System.EventArgs e)
        {
            this.dgvEnterMileStone.ClearSelection();
        }
        #endregion
        #region "#### Validate Function ####"
        protected void LoadMilestone()
        {
            this.dataValidateFlag = false;
            string _Font_Name="Calibri";
            float _Font_Size = 11 ;
            string _Meta_Font = "Calibri";
            float _Meta_Font_Size = 11;
            ////////////////////if date is not added and clicked on ok then give message to enter the date 
            int _row;
            System.Windows.Forms.DataGridViewRow dgvrow;
            // The last grid row is always the blank entry row, so validation stops one row short
            // of it. The first blank date or title ends the method with orderMilestoneArr empty
            // and dataValidateFlag true.
            for (_row = 0; _row <= this.dgvEnterMileStone.RowCount - 2; _row++)
            {
                dgvrow = this.dgvEnterMileStone.Rows[_row];
                if (System.Convert.ToString(dgvrow.Cells[2].Value) == "")
                {
                    this.is_TS_Configure_exist = 0;
                    this.datachk = "Milestone Date field cannot be blank.";
                    this.rowColVisisble(_row, 2);
                    return;
                }
                else if (System.Convert.ToString(dgvrow.Cells[3].Value) == "")
                {
                    this.is_TS_Configure_exist = 0;
                    this.datachk = "Please enter a Title for your Miletone.";
                    this.rowColVisisble(_row, 3);
                    return;
                }
            }
            // Sorting latest first makes orderMilestoneArr[0] the latest milestone and the last
            // entry the earliest. The range at the end of this method and the one in
            // TimeScalePoint both depend on that order. The grid stays in this order after OK.
            this.dgvEnterMileStone.Sort(this.dgvEnterMileStone.Columns[2], System.ComponentModel.ListSortDirection.Descending);
            this.dataValidateFlag = false;
            int arrayCounter = 0;
            foreach (System.Windows.Forms.DataGridViewRow row in this.dgvEnterMileStone.Rows)
            {

                // Only rows loaded from the slide carry stored fonts. A row without them reuses
                // the fonts of the row just above it in this descending order, or Calibri 11 when
                // no earlier row had any.
                if (row.Cells["Tags"].Value != null)
                {
                    string[] Tags = row.Cells["Tags"].Value.ToString().Split(new char[] { ';' });
                    _Font_Name = Tags[0];
                    _Font_Size = float.Parse(Tags[1]);
                    _Meta_Font = Tags[2];
                    _Meta_Font_Size = float.Parse(Tags[3]);
                }
                // Rows without a date or title are skipped here, so the trailing blank row never
                // becomes a milestone. arrayCounter numbers milestones from the latest one down,
                // starting at 0.
                if ((row.Cells[2].Value != null) && (row.Cells[2].Value != null) && System.Convert.ToString(row.Cells[2].Value) != "" && System.Convert.ToString(row.Cells[3].Value) != "")
                {
                    System.DateTime _tDt = System.Convert.ToDateTime(row.Cells[2].Value.ToString());
                    System.DateTime _dRowDt = new System.DateTime(_tDt.Year, _tDt.Month, _tDt.Day);
                    Milestone arrMilestone = new Milestone(row.Cells[3].Value.ToString(), System.Convert.ToString(row.Cells[0].Tag), _dRowDt, System.Convert.ToBoolean(row.Cells[5].Value), System.Convert.ToBoolean(row.Cells[6].Value), System.Convert.ToBoolean(row.Cells[7].Value), System.Convert.ToBoolean(row.Cells[9].Value), _Font_Name, _Font_Size, _Meta_Font, _Meta_Font_Size, arrayCounter);
                    this.orderMilestoneArr.Add(arrMilestone);
                    arrayCounter += 1;
                    this.is_TS_Configure_exist = 1;
                }
            }
            // Example: with rows dated 30 Jun, 12 Apr and 1 Mar, the end date is 30 Jun and the
            // start date is 1 Mar.
            if (this.is_TS_Configure_exist == 1 && !this.dataValidateFlag)
            {
                this._Milestone_End_Date = this.orderMilestoneArr[0].EventDate;
                this._Milestone_Start_Date = this.orderMilestoneArr[this.orderMilestoneArr.Count - 1].EventDate;
            }
        }
        /// <summary>
        /// To show appropriate message box if Event Date or Title missing
        /// </summary>
        /// <param name="_row">Row Nubmber</param>
        /// <param name="_col">Column Number</param>
        private void rowColVisisble(int _row, int _col)
        {
            // Marks validation as failed. The cell's own back color is saved before the cell is
            // painted pink, and CellLeave restores it.
            this.dataValidateFlag = true;
            this.dgvEnterMileStone.CurrentCell = this.dgvEnterMileStone[_col, _row];
            this.GVCellBackColor = this.dgvEnterMileStone.CurrentCell.Style.BackColor;
            this.dgvEnterMileStone.CurrentCell.Style.BackColor = System.Drawing.Color.Pink;
            this.dgvEnterMileStone.BeginEdit(true);

        }
        #endregion

        #region "#### Load Interval ####"
        /// <summary>
        /// Method to get interval which will be used to find start date and end date
        /// </summary>
        protected void LoadInterval()
        {
            if (this.slide.Shapes.Count > 0)
            {
                for (int i = 1; i <= this.slide.Shapes.Count; i++)
                {
                    Microsoft.Office.Interop.PowerPoint.Shape shape = this.slide.Shapes[i];
                    // Interval shapes carry their data in their first tag, whose name starts with
                    // INTERVAL. The value is ';'-separated: 0 color "R,G,B,ARGB,theme", 1 name, 2
                    // start, 3 finish, 4 interval name, 5 format, 6 shape part, 8 to 13 fonts and
                    // sizes, 14 id. At least 15 fields are required.
                    if (shape.Tags.Count > 0 && shape.Tags.Name(1).Length >= 8 && shape.Tags.Name(1).Substring(0, 8) == "INTERVAL")
                    {
                        string shapeTags = shape.Tags.Value(1);
                        string[] _tag = shapeTags.Split(new char[] { ';' });
                        string strColor = _tag[0];
                        string strIntervalName = _tag[1];
                        System.DateTime _Interval_Start_Date = System.Convert.ToDateTime(_tag[2]);
                        System.DateTime _Interval_End_Date = System.Convert.ToDateTime(_tag[3]);
                        string intrvlName = _tag[4];
                        string[] _tagcolor = strColor.Split(new char[] { ',' });
                        int R = System.Convert.ToInt32(_tagcolor[0]);
                        int G = System.Convert.ToInt32(_tagcolor[1]);
                        int B = System.Convert.ToInt32(_tagcolor[2]);
                        int retvalDec = System.Convert.ToInt32(_tagcolor[3]);
                        bool chkbool = System.Convert.ToBoolean(_tagcolor[4]);
                        Interval.IntervalFormat intervalFormat = (Interval.IntervalFormat)System.Convert.ToInt32(_tag[5]);
                        string nameFont = _tag[8];
                        float nameFontSize = float.Parse(_tag[9]);
                        string startDateFont = _tag[10];
                        float startDateFontSize = float.Parse(_tag[11]);
                        string finishDateFont = _tag[12];
                        float finishDateFontSize = float.Parse(_tag[13]);
                        int id = System.Convert.ToInt32(_tag[14]);
                        // Only the part named Shape adds an interval, giving one entry per
                        // interval.
                        if (_tag[6] == "Shape")
                        {
                            this.intervalArr.Add(new Interval(intrvlName, strColor, strIntervalName, _Interval_Start_Date, _Interval_End_Date, intervalFormat, nameFont, nameFontSize, startDateFont, startDateFontSize, finishDateFont, finishDateFontSize, id));
                        }
                    }
                }
            }
            if (this.slide.Tags.Count > 0)
            {
                for (int i = 1; i <= this.slide.Tags.Count; i++)
                {
                    // interval_flag becomes 1 when either interval timescale tag is present, which
                    // lets OK widen the milestone range.
                    if (this.slide.Tags.Name(i).ToLower() == "intervaltimescaleenddate")
                    {
                        this._Plotted_End_Date = System.Convert.ToDateTime(this.slide.Tags.Value(i));
                        this.interval_flag = 1;
                    }
                    if (this.slide.Tags.Name(i).ToLower() == "intervaltimescalestartdate")
                    {
                        this._Plotted_Start_Date = System.Convert.ToDateTime(this.slide.Tags.Value(i));
                        this.interval_flag = 1;
                    }
                    if (this.slide.Tags.Name(i).ToLower() == "timescalepoint")
                    {
                        this._TS_Point = this.slide.Tags.Value(i).ToString();
                    }
                    if (this.slide.Tags.Name(i).ToLower() == "configuretimescalestartdate")
                    {
                        this._Config_TS_Start_Date = System.Convert.ToDateTime(this.slide.Tags.Value(i));
                    }
                    if (this.slide.Tags.Name(i).ToLower() == "configuretimescaleenddate")
                    {
                        this._Config_TS_End_Date = System.Convert.ToDateTime(this.slide.Tags.Value(i));
                    }
                    if (System.Convert.ToBoolean(this.slide.Tags["configureautomaticflag"]) == false)
                    {
                        this.milestone_flag = 1;
                    }
                    if (this.slide.Tags.Name(i).ToLower() == "todaymarker")
                    {
                        this.toadyMarkerFlag = System.Convert.ToBoolean(this.slide.Tags.Value(i));
                    }
                    if (this.slide.Tags.Name(i).ToLower() == "elapsed")
                    {
                        this.elapsedFlag = System.Convert.ToBoolean(this.slide.Tags.Value(i));
                    }

                    if (this.slide.Tags.Name(i).ToLower() == "autofit")
                    {
                        this.autofitdata = System.Convert.ToInt32(this.slide.Tags.Value(i));
                    }
                }
            }
        }
        #endregion
        #region "#### hide ColorPlate when leaving MouseMove ####"

        private void office2007ColorPlate1_MouseLeave(object sender, System.EventArgs e)
        {
            // The plate closes as soon as the mouse leaves it, which cancels the pick.
            this.office2007ColorPlate1.Hide();
        }
        #endregion
        #region "#### Clear Arrays ####"
        private void clearArrays()
        {
            this.intervalArr.Clear();
            this.orderMilestoneArr.Clear();
        }
        #endregion
        #region "#### Cancel button click ####"
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Nothing from the grid is written to the slide.
            this.Hide();
            this.slide.Select();
            this.Activate();
        }
        #endregion
        /// <summary>
        /// DateGridview sort
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvEnterMileStone_SortCompare(object sender, System.Windows.Forms.DataGridViewSortCompareEventArgs e)
        {
            // The blank last row sorts after every other row in either direction (the grid negates
            // a descending result). The grid moves rows while it sorts, so that row is known by its
            // empty date, not by its index.
            bool blank1 = this.dgvEnterMileStone.Rows[e.RowIndex1].Cells[2].Value == null;
            bool blank2 = this.dgvEnterMileStone.Rows[e.RowIndex2].Cells[2].Value == null;
            if (blank1 || blank2)
            {
                e.SortResult = (blank1 ? 1 : 0) - (blank2 ? 1 : 0);
                if (this.dgvEnterMileStone.SortOrder == System.Windows.Forms.SortOrder.Descending)
                    e.SortResult = -e.SortResult;
                e.Handled = true;
            }
        }

        private void dgvEnterMileStone_CurrentCellDirtyStateChanged(object sender, System.EventArgs e)
        {
            // Committing at once makes a checkbox toggle raise CellValueChanged immediately
            // instead of when the cell is left, so the marker rules apply as soon as the user
            // clicks.
            if (this.dgvEnterMileStone.IsCurrentCellDirty)
            {
                this.dgvEnterMileStone.CommitEdit(System.Windows.Forms.DataGridViewDataErrorContexts.Commit);
            }
        }
        private bool settingMarkerCells;
        /// <summary>
        /// Datagridvew chcekbox and below band event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvEnterMileStone_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // Mono raises CellValueChanged also for a cell set to the value it holds, so the cells
            // set below would raise this handler again without end.
            if (settingMarkerCells)
                return;
            // Set before any cell is written below and cleared at the end, so the writes to
            // sibling cells return at once instead of applying the rules again.
            settingMarkerCells = true;
            // Keeps the marker columns consistent per row: exactly one of diamond (7) and flag (8)
            // is checked, and below timeline (9) is only checked together with diamond. Checking 9
            // forces diamond on and flag off; checking flag clears both 7 and 9; unchecking either
            // 7 or 8 checks the other.
            if (e.RowIndex != -1 && e.ColumnIndex == 8)
            {
                if (System.Convert.ToBoolean(this.dgvEnterMileStone.Rows[e.RowIndex].Cells[8].Value))
                {
                    this.dgvEnterMileStone.Rows[e.RowIndex].Cells[7].Value = false;
                    this.dgvEnterMileStone.Rows[e.RowIndex].Cells[9].Value = false;
                }
                else
                {
                    this.dgvEnterMileStone.Rows[e.RowIndex].Cells[7].Value = true;
                }
            }
            else if (e.RowIndex != -1 && e.ColumnIndex == 9)
            {
                if (System.Convert.ToBoolean(this.dgvEnterMileStone.Rows[e.RowIndex].Cells[9].Value))
                {
                    this.dgvEnterMileStone.Rows[e.RowIndex].Cells[7].Value = true;
                    this.dgvEnterMileStone.Rows[e.RowIndex].Cells[8].Value = false;
                }
            }
            else if (e.RowIndex != -1 && e.ColumnIndex == 7)
            {
                if (System.Convert.ToBoolean(this.dgvEnterMileStone.Rows[e.RowIndex].Cells[7].Value))
                {
                    this.dgvEnterMileStone.Rows[e.RowIndex].Cells[8].Value = false;
                }
                else
                {
                    this.dgvEnterMileStone.Rows[e.RowIndex].Cells[8].Value = true;
                }
            }
            settingMarkerCells = false;
        }
        #region "#### DGV cell events ####"
        /// <summary>
        /// Dgv cell formatting
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvEnterMileStone_CellFormatting(object sender, System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
        {
            // A column header cell is formatted with row index -1.
            if (e.RowIndex == -1)
                return;
            // The title column is forced to left alignment over the grid-wide MiddleCenter
            // defaults on every formatting pass.
            System.Windows.Forms.DataGridViewCell evalCell = this.dgvEnterMileStone.Rows[e.RowIndex].Cells[3];
            evalCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        }

        private void dgvEnterMileStone_CellMouseMove(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
        {
            this.dgvEnterMileStone.Cursor = System.Windows.Forms.Cursors.Hand;
        }

        private void dgvEnterMileStone_CellBeginEdit(object sender, System.Windows.Forms.DataGridViewCellCancelEventArgs e)
        {

        }
        #endregion

        /// <summary>
        /// Enter is handled here before the grid sees it. Any exception falls back to the base
        /// handling, so the key is never swallowed.
        /// </summary>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            try
            {
                if (msg.WParam.ToInt32() == (int)System.Windows.Forms.Keys.Enter)
                {
                    this.dgvEnterMileStone.ClearSelection();
                    int crntRow = 0;
                    crntRow = this.dgvEnterMileStone.CurrentCell.RowIndex;
                    bool isExist = false;

                    // isExist is true only when a next row exists and has a date. A missing row or
                    // a null date throws and leaves it false.
                    try
                    {
                        System.Windows.Forms.DataGridViewRow exitCheckRow = this.dgvEnterMileStone.Rows[crntRow + 1];
                        string x = exitCheckRow.Cells[2].Value.ToString();
                        isExist = true;
                    }
                    catch
                    {
                        isExist = false;
                    }

                    ////////////if cell is not in delete column and is in the last row then add new row else if cell is in delete column then delete the row
                    if (this.dgvEnterMileStone.CurrentCell.ColumnIndex != 0)
                    {
                        // On a non-delete column, Enter in the last row, or before a row without a
                        // date, appends a blank row. It also dates the row after the current one
                        // with today and recolors the current row. On the delete column, Enter
                        // removes the current row unless it is the blank last row.
                        if (this.dgvEnterMileStone.CurrentCell.ColumnIndex != 4 && (this.dgvEnterMileStone.CurrentCell.RowIndex == this.dgvEnterMileStone.RowCount - 1 || !isExist))
                        {
                            this.dgvEnterMileStone.Rows.Add(1);
                            if (crntRow >= 0)
                            {
                                ////////////get color schemes for milestone bullet color pic
                                System.Windows.Forms.DataGridViewRow RightClickedRow = this.dgvEnterMileStone.Rows[crntRow];
                                System.Windows.Forms.DataGridViewRow nextRow = this.dgvEnterMileStone.Rows[crntRow + 1];
                                nextRow.Cells[2].Value = System.Convert.ToDateTime(System.DateTime.Now);

                                System.Drawing.Color SelectedColor = office2007ColorPlate1.SelectedColor;
                                int retvalDec = SelectedColor.ToArgb();
                                bool Themecolor = office2007ColorPlate1.bColorTheme;
                                RightClickedRow.Cells[0].Style.ForeColor = System.Drawing.Color.FromArgb(retvalDec);
                                RightClickedRow.Cells[0].Style.BackColor = System.Drawing.Color.FromArgb(retvalDec);
                                RightClickedRow.Cells[0].Tag = office2007ColorPlate1.SelectedColor.B + "," + office2007ColorPlate1.SelectedColor.G + "," + office2007ColorPlate1.SelectedColor.R + "," + retvalDec + "," + Themecolor;
                            }
                            System.Windows.Forms.DataGridViewRow _Hightinglastrow = this.dgvEnterMileStone.Rows[crntRow + 1];
                            if (_Hightinglastrow.Cells[2].Value == null)
                            {
                                _Hightinglastrow.Cells[2].Value = System.DateTime.Now;
                            }
                        }
                        else if (this.dgvEnterMileStone.CurrentCell.ColumnIndex == 4 && this.dgvEnterMileStone.CurrentCell.RowIndex != this.dgvEnterMileStone.RowCount - 1)
                        {
                            this.dgvEnterMileStone.Rows.RemoveAt(this.dgvEnterMileStone.CurrentCell.RowIndex);
                            this.dgvEnterMileStone.Invalidate();
                        }
                    }
                }
                return base.ProcessCmdKey(ref msg, keyData);
            }
            catch (System.Exception)
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }
        }

        private void dgvEnterMileStone_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Tabbing onto the delete column of a row that has a title but no date fills the date
            // with today.
            if (e.KeyData == System.Windows.Forms.Keys.Tab)
            {
                this.dgvEnterMileStone.ClearSelection();
                int crntRow = 0;
                crntRow = this.dgvEnterMileStone.CurrentCell.RowIndex;
                System.Windows.Forms.DataGridViewRow next_curnt_row = this.dgvEnterMileStone.Rows[crntRow];
                if (this.dgvEnterMileStone.CurrentCell.ColumnIndex == 4 && next_curnt_row.Cells[3].Value != null && next_curnt_row.Cells[2].Value == null)
                {
                    next_curnt_row.Cells[2].Value = System.DateTime.Now;
                }
            }
        }

        private void dgvEnterMileStone_CellMouseLeave(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            this.dgvEnterMileStone.Cursor = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// new_row_no is taken before the simulated click. It therefore names the former blank row,
        /// which the click has just dated, and editing starts in that row's title cell.
        /// </summary>
        private void btnAddRow_Click(object sender, System.EventArgs e)
        {
            int new_row_no = dgvEnterMileStone.Rows.Count-1;
            // Column 2 is used so that the click takes the add-row path and not the color or
            // delete path.
            dgvEnterMileStone_CellClick(dgvEnterMileStone, new System.Windows.Forms.DataGridViewCellEventArgs(2, new_row_no));
            System.Windows.Forms.DataGridViewRow next_curnt_row = this.dgvEnterMileStone.Rows[new_row_no];
            System.Windows.Forms.DataGridViewCell cell = next_curnt_row.Cells[3];
            dgvEnterMileStone.CurrentCell = cell;
            cell.Selected = true;
            this.dgvEnterMileStone.BeginEdit(true);
        }
    }
}
