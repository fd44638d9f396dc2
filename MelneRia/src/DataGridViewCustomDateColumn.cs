namespace MelneRia
{
    using System;
    using System.Windows.Forms;

    /// <summary>A grid column of dates, edited with a date picker.</summary>
    public class DataGridViewCustomDateColumn : DataGridViewColumn
    {
        public DataGridViewCustomDateColumn() : base(new DateCell())
        {
        }

        protected override void OnDataGridViewChanged()
        {
            base.OnDataGridViewChanged();
            if (DataGridView != null)
                DataGridView.Sorted += KeepBlankRowsLast;
        }

        /// <summary>
        /// The grids keep their blank last row aside in SortCompare, which Mono's Sort(column,
        /// direction) does not raise: after a descending sort there, the rows without a date come
        /// first, and go back to the end. (On .NET they are last already.)
        /// </summary>
        void KeepBlankRowsLast(object sender, EventArgs e)
        {
            DataGridView grid = (DataGridView)sender;
            if (grid.SortedColumn != this || grid.SortOrder != SortOrder.Descending)
                return;
            int blank = 0;
            while (blank < grid.RowCount - 1 && grid.Rows[blank].Cells[Index].Value == null)
                blank++;
            for (int i = 0; i < blank; i++)
            {
                DataGridViewRow row = grid.Rows[0];
                grid.Rows.RemoveAt(0);
                grid.Rows.Add(row);
            }
        }

        public class DateCell : DataGridViewTextBoxCell
        {
            public DateCell()
            {
                Style.Format = "d";
            }

            public override Type EditType { get { return typeof(DateEditor); } }
            // Mono's Sort(column, direction) casts the value of a cell whose type is DateTime, so a
            // cell without a date answers as an empty cell, which sorts after the dates. While it
            // is edited it stays a date cell, so the date picked is parsed as a date.
            public override Type ValueType { get { return RowIndex >= 0 && !IsInEditMode && Value == null ? typeof(object) : typeof(DateTime); } }
            public override object DefaultNewRowValue { get { return null; } }

            public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
            {
                // The text cell's own editing box is not wanted: the grid made a DateEditor.
                var editor = DataGridView.EditingControl as DateEditor;
                if (editor == null)
                    return;
                object value = GetValue(rowIndex);
                editor.Value = value is DateTime ? (DateTime)value : DateTime.Today;
            }
        }

        public class DateEditor : DateTimePicker, IDataGridViewEditingControl
        {
            public DateEditor()
            {
                Format = DateTimePickerFormat.Short;
            }

            public DataGridView EditingControlDataGridView { get; set; }
            public object EditingControlFormattedValue
            {
                get { return Value.ToShortDateString(); }
                set { if (value is string) Value = DateTime.Parse((string)value); }
            }
            public int EditingControlRowIndex { get; set; }
            public bool EditingControlValueChanged { get; set; }
            public Cursor EditingPanelCursor { get { return Cursor; } }
            public bool RepositionEditingControlOnValueChange { get { return false; } }

            public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
            {
                return EditingControlFormattedValue;
            }

            public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
            {
                Font = dataGridViewCellStyle.Font;
            }

            public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
            {
                switch (key & Keys.KeyCode)
                {
                    case Keys.Left: case Keys.Up: case Keys.Down: case Keys.Right:
                    case Keys.Home: case Keys.End: case Keys.PageDown: case Keys.PageUp:
                        return true;
                    default:
                        return !dataGridViewWantsInputKey;
                }
            }

            public void PrepareEditingControlForEdit(bool selectAll)
            {
            }

            protected override void OnValueChanged(EventArgs eventargs)
            {
                EditingControlValueChanged = true;
                EditingControlDataGridView?.NotifyCurrentCellDirty(true);
                base.OnValueChanged(eventargs);
            }
        }
    }
}
