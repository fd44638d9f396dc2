using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Win32;
using PowerPointHost;
using TestSupport;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace MelneRia.Tests
{
    /// <summary>The add-in started in the PowerPoint host example, and what the tests look at.</summary>
    public static class AddIn
    {
        /// <summary>Starts the host with the welcome screen turned off (or closed, when shown).</summary>
        public static Host Start(bool showIntro = false)
        {
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\MelneRia", false);
            RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\MelneRia");
            key.SetValue("ShowIntro", showIntro ? "1" : "0");
            key.Close();
            var host = new Host();
            TestDialogs.Run(host.Start);
            return host;
        }

        /// <summary>Starts the host and makes a new timeline of the style with the ribbon's button.</summary>
        public static Host WithTimeline(string button = "button7")
        {
            Host host = Start();
            host.Click(button);
            return host;
        }

        public static Slide Shown(this Host host) => host.Application.ActiveWindow.View.Slide;

        /// <summary>The window the add-in's task pane is shown in on the display, or null.</summary>
        public static Form ShownPane()
        {
            Form window = Globals.ThisAddIn.BoltOnsTaskPane.Control.FindForm();
            return window != null && window.Visible ? window : null;
        }

        public static IEnumerable<Shape> ShapesList(this Slide slide) => slide.Shapes.Cast<Shape>();

        /// <summary>The shapes whose first tag starts with this prefix (as Timeline tags them).</summary>
        public static List<Shape> Tagged(this Slide slide, string prefix) =>
            slide.ShapesList().Where(s => s.Tags.Count > 0 && s.Tags.Name(1).StartsWith(prefix.ToUpperInvariant())).ToList();

        public static string[] Fields(this Shape shape) => shape.Tags.Value(1).Split(';');

        /// <summary>"title date" of each milestone drawn on the slide, in the order of their IDs.</summary>
        public static IEnumerable<string> Milestones(this Slide slide) =>
            slide.Tagged("Milestone").Where(s => s.Fields()[7] == "tbName").OrderBy(s => int.Parse(s.Fields()[13]))
                .Select(s => s.Fields()[2] + " " + Convert.ToDateTime(s.Fields()[1]).ToShortDateString());

        public static Milestone Milestone(string title, DateTime date, int id, bool diamond = true) =>
            new Milestone(title, "189,129,79,-11566769,False", date, false, false, diamond, false, "Calibri", 10, "Calibri", 10, id);

        public static Interval Interval(string name, DateTime start, DateTime finish, int id) =>
            new Interval(name, "77,80,192,-4165459,False", "", start, finish, MelneRia.Interval.IntervalFormat.Square, "Calibri", 10, "Calibri", 10, "Calibri", 10, id);

        /// <summary>A new Standard timeline with two milestones and an interval drawn on it.</summary>
        public static Host WithMilestonesAndIntervals()
        {
            Host host = WithTimeline();
            host.Draw(new List<Milestone> { Milestone("Design", DateTime.Today.AddDays(-30), 0), Milestone("Launch", DateTime.Today.AddDays(30), 1) },
                new List<Interval> { Interval("Build", DateTime.Today.AddDays(-10), DateTime.Today.AddDays(20), 0) });
            return host;
        }

        /// <summary>Draws the milestones and intervals on the shown timeline slide, as the editors do.</summary>
        public static void Draw(this Host host, List<Milestone> milestones, List<Interval> intervals)
        {
            EditIntervalsTable.WriteTimescaleTags(host.Shown(), milestones, intervals);
            new Timeline().CreateTimeline(milestones, intervals);
        }
    }

    /// <summary>What a user does in the milestone and interval grids.</summary>
    public static class Grid
    {
        /// <summary>
        /// Enters a milestone with the form's "+": the grid's blank last row becomes a milestone of
        /// today and a new blank row follows it; the title is typed in the editor "+" opens, and the
        /// date picked in the date cell's picker.
        /// </summary>
        public static void EnterMilestone(Control form, DateTime date, string title)
        {
            TestDialogs.Find<Button>(form, "btnAddRow").PerformClick();
            DataGridView grid = TestDialogs.Find<DataGridView>(form, form is FormEnterMilestone ? "dgvEnterMileStone" : "dgvMileStone");
            int row = grid.CurrentCell.RowIndex;
            grid.EditingControl.Text = title;
            grid.EndEdit();
            grid.Edit(2, row, picker => ((DateTimePicker)picker).Value = date);
        }

        /// <summary>Enters an interval as a user does, in the grid's row for a new interval (a date left out stays blank).</summary>
        public static void EnterInterval(IntervalGrid intervals, string name, DateTime? start, DateTime? finish)
        {
            DataGridView grid = intervals.dgvIntervals;
            int row = grid.RowCount - 1;
            grid.Edit(1, row, box => box.Text = name);
            if (start != null) grid.Edit(2, row, picker => ((DateTimePicker)picker).Value = start.Value);
            if (finish != null) grid.Edit(3, row, picker => ((DateTimePicker)picker).Value = finish.Value);
        }

        /// <summary>Makes the cell current and changes it in its editor.</summary>
        public static void Edit(this DataGridView grid, int column, int row, Action<Control> change)
        {
            grid.CurrentCell = grid[column, row];
            grid.BeginEdit(true);
            change(grid.EditingControl);
            grid.EndEdit();
        }

        /// <summary>Clicks the cell.</summary>
        public static void ClickCell(this DataGridView grid, int column, int row) =>
            typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new DataGridViewCellEventArgs(column, row) });

        /// <summary>The titles in the grid's rows, in order ("" for the blank row).</summary>
        public static string[] Titles(this DataGridView grid) =>
            grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[3].Value)).ToArray();
    }

    /// <summary>Tests that need a folder of their own (and may catch web pages in it).</summary>
    public abstract class WithFolder : IDisposable
    {
        protected readonly string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "melneria-" + Guid.NewGuid().ToString("N"));

        protected WithFolder() { System.IO.Directory.CreateDirectory(folder); }

        public void Dispose()
        {
            WebPages.Release();
            System.IO.Directory.Delete(folder, true);
        }
    }
}
