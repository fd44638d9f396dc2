/*
 * Holds an editable grid of intervals. ShowIntervals loads Interval objects into rows, each row
 * keeping its Interval in Tag. GetIntervals validates the rows and builds fresh Interval objects,
 * carrying over fonts, shape and ID of loaded rows and giving new rows new IDs. A row's colour
 * lives in the colour cell's Tag as "B,G,R,ARGB,theme": a hidden colour plate sets it for the
 * current row, and a row first edited without one takes the plate's colour. errorMessage is
 * meaningful right after GetIntervals returned null.
 */
namespace MelneRia
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The interval rows shared by the interval editor and the wizard's last page: colour, name,
    /// start, finish and delete, with a blank row for a new interval.
    /// </summary>
    public class IntervalGrid : UserControl
    {
        public DataGridView dgvIntervals = new DataGridView();
        public Owf.Controls.ColorPlate office2007ColorPlate1 = new Owf.Controls.ColorPlate();
        /// <summary>What is wrong with the rows, after GetIntervals found a fault.</summary>
        public string errorMessage = "";

        public IntervalGrid()
        {
            dgvIntervals.Dock = DockStyle.Fill;
            dgvIntervals.AllowUserToResizeRows = false;
            dgvIntervals.RowHeadersVisible = false;
            // Other methods address cells by index, so this column order is fixed: 0 colour, 1
            // name, 2 start, 3 finish, 4 delete.
            dgvIntervals.Columns.Add(new DataGridViewButtonColumn { Name = "Color", HeaderText = "", Width = 30, FlatStyle = FlatStyle.Flat });
            dgvIntervals.Columns.Add(new DataGridViewTextBoxColumn { Name = "IntervalName", HeaderText = "Interval Name", Width = 200 });
            dgvIntervals.Columns.Add(new DataGridViewCustomDateColumn { Name = "StartDate", HeaderText = "Start Date", Width = 95 });
            dgvIntervals.Columns.Add(new DataGridViewCustomDateColumn { Name = "FinishDate", HeaderText = "Finish Date", Width = 95 });
            dgvIntervals.Columns.Add(new DataGridViewButtonColumn { Name = "Delete", HeaderText = "", Text = "Delete", UseColumnTextForButtonValue = true, Width = 60 });
            dgvIntervals.CellBeginEdit += dgvIntervals_CellBeginEdit;
            dgvIntervals.CellClick += dgvIntervals_CellClick;
            // This is the colour a row receives if it is edited before any colour was picked for
            // it.
            office2007ColorPlate1.SelectedColor = Color.FromArgb(0, 114, 188);
            // The plate is shown by a click on a colour cell and hides itself again once a colour
            // is chosen.
            office2007ColorPlate1.Visible = false;
            office2007ColorPlate1.Location = new Point(30, 40);
            office2007ColorPlate1.SelectedColorChanged += office2007ColorPlate1_SelectedColorChanged;
            office2007ColorPlate1.ColorPaletteSelected += office2007ColorPlate1_ColorPaletteSelected;
            Controls.Add(office2007ColorPlate1);
            // The grid fills the control, so CellClick brings the plate to the front to show it
            // above the grid.
            Controls.Add(dgvIntervals);
            Size = new Size(500, 250);
        }

        /// <summary>One row for each interval, which the row keeps for its fonts, shape and ID.</summary>
        public void ShowIntervals(List<Interval> intervals)
        {
            foreach (Interval interval in intervals)
            {
                // Rows.Add returns the new row's index; the grid's blank new row stays last.
                int index = dgvIntervals.Rows.Add();
                DataGridViewRow row = dgvIntervals.Rows[index];
                row.Tag = interval;
                row.Cells[1].Value = interval.IntrvlName;
                row.Cells[2].Value = interval.StartDate;
                row.Cells[3].Value = interval.FinishDate;
                SetColor(row, interval.ColorRGB);
            }
        }

        /// <summary>The colour cell shows the colour and keeps it as "B,G,R,ARGB,theme".</summary>
        static void SetColor(DataGridViewRow row, string colorTag)
        {
            // The tag is kept even when it is too short to paint. Part 3 is the signed ARGB value,
            // so "188,114,0,-16747844,False" paints RGB (0,114,188). Equal back and fore colours
            // hide the button's text.
            row.Cells[0].Tag = colorTag;
            string[] parts = colorTag.Split(',');
            if (parts.Length > 3)
            {
                Color color = Color.FromArgb(Convert.ToInt32(parts[3]));
                row.Cells[0].Style.BackColor = color;
                row.Cells[0].Style.ForeColor = color;
            }
        }

        /// <summary>
        /// Blue comes first, matching the order SetColor and the INTERVAL tag read; ToArgb gives
        /// the signed integer, negative when alpha is 255.
        /// </summary>
        static string ColorTag(Color color, bool theme)
        {
            return color.B + "," + color.G + "," + color.R + "," + color.ToArgb() + "," + theme;
        }

        /// <summary>
        /// Fires for any cell, so typing a name in the new row already fixes its colour.
        /// </summary>
        private void dgvIntervals_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // A row the user enters takes the plate's colour, unless one was picked for it.
            if (dgvIntervals.Rows[e.RowIndex].Cells[0].Tag == null)
                SetColor(dgvIntervals.Rows[e.RowIndex], ColorTag(office2007ColorPlate1.SelectedColor, office2007ColorPlate1.bColorTheme));
        }

        private void dgvIntervals_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks report row -1.
            if (e.RowIndex < 0)
                return;
            if (e.ColumnIndex == 0)
            {
                office2007ColorPlate1.BringToFront();
                office2007ColorPlate1.Show();
            }
            else if (e.ColumnIndex == 4 && !dgvIntervals.Rows[e.RowIndex].IsNewRow)
            {
                dgvIntervals.Rows.RemoveAt(e.RowIndex);
            }
        }

        private void office2007ColorPlate1_SelectedColorChanged(object sender, EventArgs e)
        {
            office2007ColorPlate1.Hide();
            // CurrentRow is null when the grid has no current cell, and the chosen colour is then
            // applied to no row.
            if (dgvIntervals.CurrentRow != null)
                SetColor(dgvIntervals.CurrentRow, ColorTag(office2007ColorPlate1.SelectedColor, office2007ColorPlate1.bColorTheme));
        }

        /// <summary>
        /// Answers the plate's palette request: color is replaced only when the dialog ends with
        /// OK, and Cancel leaves it unchanged; the using declaration disposes the dialog on return.
        /// </summary>
        DialogResult office2007ColorPlate1_ColorPaletteSelected(ref Color color)
        {
            using ColorDialog dlgColor = new ColorDialog();
            if (dlgColor.ShowDialog() != DialogResult.OK)
                return DialogResult.Cancel;
            color = dlgColor.Color;
            return DialogResult.OK;
        }

        /// <summary>
        /// The intervals of the rows; null when a row lacks its name or a date, or starts after it
        /// finishes: errorMessage then says why, and that cell is marked and current.
        /// </summary>
        public List<Interval> GetIntervals()
        {
            // Commits any cell still being edited, so a value being typed is validated too.
            dgvIntervals.EndEdit();
            var intervals = new List<Interval>();
            // New rows get IDs past the highest loaded one: loaded IDs 0 and 3 give new rows 4,
            // then 5, and no loaded rows start at 0. Deleted rows no longer count.
            int nextId = 0;
            foreach (DataGridViewRow row in dgvIntervals.Rows)
                if (row.Tag is Interval)
                    nextId = Math.Max(nextId, ((Interval)row.Tag).ID + 1);
            foreach (DataGridViewRow row in dgvIntervals.Rows)
            {
                if (row.IsNewRow)
                    continue;
                // Convert.ToString of a null cell value gives "", so an empty name cell is caught
                // here.
                string name = Convert.ToString(row.Cells[1].Value);
                if (name == "")
                    return Refuse(row, 1, "Please enter a name for the selected interval.");
                // Date cells hold null until a date is picked, so the type test catches a missing
                // date.
                if (!(row.Cells[2].Value is DateTime))
                    return Refuse(row, 2, "Please select a Start Date for the selected interval.");
                if (!(row.Cells[3].Value is DateTime))
                    return Refuse(row, 3, "Please select a Finish Date for the selected interval.");
                // Times are dropped, so a start and finish on the same day pass the order check.
                DateTime start = ((DateTime)row.Cells[2].Value).Date;
                DateTime finish = ((DateTime)row.Cells[3].Value).Date;
                if (start > finish)
                    return Refuse(row, 2, "The Start Date of the selected interval is after its Finish Date.");
                // A loaded row keeps its description only while its name is unchanged; a renamed
                // row takes the new name as its description too.
                var kept = row.Tag as Interval;
                // The name is also the interval's description (tag field 1), which the chronology lists.
                intervals.Add(kept == null
                    ? new Interval(name, Convert.ToString(row.Cells[0].Tag), name, start, finish, Interval.IntervalFormat.Square, "Calibri", 10, "Calibri", 10, "Calibri", 10, nextId++)
                    : new Interval(name, Convert.ToString(row.Cells[0].Tag), name == kept.IntrvlName ? kept.IntervalName : name, start, finish, kept.Format, kept.IntervalNameFontFamily, kept.IntervalNameFontSize,
                        kept.IntrvlNameStartDateFontFamily, kept.IntrvlNameStartDateFontSize, kept.IntrvlNameFinishDateFontFamily, kept.IntrvlNameFinishDateFontSize, kept.ID));
            }
            return intervals;
        }

        /// <summary>
        /// Returns null so callers can return its result directly; setting CurrentCell moves the
        /// selection to the cell that needs correcting.
        /// </summary>
        List<Interval> Refuse(DataGridViewRow row, int column, string message)
        {
            errorMessage = message;
            dgvIntervals.CurrentCell = row.Cells[column];
            row.Cells[column].Style.BackColor = Color.Pink;
            return null;
        }
    }
}
