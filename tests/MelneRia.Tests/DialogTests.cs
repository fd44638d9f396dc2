/*
 * Drives the add-in's dialogs from end to end. Each test starts the host through AddIn, opens a
 * dialog by clicking its ribbon control or by showing the form itself, and works the controls in
 * the handler that TestDialogs.Run gives each shown form. Results are read back from the slide's
 * tags and from the semicolon-separated fields of each shape's first tag, so a change to that
 * field order breaks these checks. Each test gets a fresh temporary folder from WithFolder, which
 * is deleted on dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using PowerPointHost;
using TestSupport;
using Xunit;

namespace MelneRia.Tests
{
    public class DialogTests : WithFolder
    {
        static readonly DateTime Today = DateTime.Today;

        [Fact]
        public void EditIntervalsAddsChangesAndDeletesIntervalsWidensTheRangeAndRedraws()
        {
            Host host = AddIn.WithTimeline();
            // The two intervals give the editor one row to rename and one to delete, and the
            // milestone checks that the redraw keeps it.
            host.Draw(new List<Milestone> { AddIn.Milestone("Launch", Today.AddDays(10), 0) },
                new List<Interval> { AddIn.Interval("Build", Today.AddDays(-10), Today.AddDays(20), 0), AddIn.Interval("Old", Today.AddDays(-5), Today, 1) });
            Slide slide = host.Shown();
            DateTime later = Today.AddMonths(4);
            TestDialogs.Run(() => host.Click("btnEditIntervalsTable"), form =>
            {
                DataGridView grid = ((EditIntervalsTable)form).intervalGrid.dgvIntervals;
                int build = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[1].Value == "Build").Index;
                grid.Edit(1, build, name => name.Text = "Construction");
                grid.Edit(3, build, finish => ((DateTimePicker)finish).Value = Today.AddDays(22));
                // A click in column 4 of the Old row removes that interval: afterwards only the
                // Construction and Test bars are expected.
                grid.ClickCell(4, grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[1].Value == "Old").Index);
                // The new interval ends four months out, past every other date, so both end-date
                // tags on the slide widen to it.
                Grid.EnterInterval(((EditIntervalsTable)form).intervalGrid, "Test", Today.AddDays(25), later);
                ((EditIntervalsTable)form).btnOK.PerformClick();
            });

            // A renamed or new interval's name is its description too; a new one has the plate's colour.
            var bars = slide.Tagged("Interval").Where(s => s.Fields()[6] == "Shape").ToList();
            Assert.Equal(new[] { "Construction Construction", "Test Test" }, bars.Select(s => s.Fields()[4] + " " + s.Fields()[1]).OrderBy(n => n));
            Assert.Equal(Convert.ToString(Today.AddDays(22)), bars.Single(s => s.Fields()[4] == "Construction").Fields()[3]);
            Assert.Equal("188,114,0,-16747844,False", bars.Single(s => s.Fields()[4] == "Test").Fields()[0]);
            Assert.Equal(Convert.ToString(later), slide.Tags["IntervalTimescaleEndDate"]);
            Assert.Equal(Convert.ToString(later), slide.Tags["ConfigureTimescaleEndDate"]);
            Assert.Single(slide.Tagged("Milestone"), s => s.Fields()[7] == "tbName");
        }

        [Fact]
        public void EditIntervalsRefusesARowWithoutADateOrStartingAfterItsFinishAndCancelChangesNothing()
        {
            Host host = AddIn.WithMilestonesAndIntervals();
            Slide slide = host.Shown();
            string before = slide.Tags["IntervalTimescaleEndDate"];
            var seen = TestDialogs.Run(() => new EditIntervalsTable().ShowDialog(), form =>
            {
                // The handler is also called for forms that are not the editor, and it returns at
                // once for them.
                if (!(form is EditIntervalsTable editor)) return;
                Grid.EnterInterval(editor.intervalGrid, "No finish", Today, null);
                editor.btnOK.PerformClick();
                // A row with no finish date is refused, and the current cell moves to the Finish
                // column, index 3.
                Assert.Equal(3, editor.intervalGrid.dgvIntervals.CurrentCell.ColumnIndex);
                // Row 1 is the new row after Build at row 0. Its finish now falls five days before
                // its start of today, so the next OK moves the current cell to the Start column,
                // index 2.
                editor.intervalGrid.dgvIntervals.Edit(3, 1, finish => ((DateTimePicker)finish).Value = Today.AddDays(-5));
                editor.btnOK.PerformClick();
                Assert.Equal(2, editor.intervalGrid.dgvIntervals.CurrentCell.ColumnIndex);
                editor.btnCancel.PerformClick();
            });
            // The first entry seen is skipped, and the two refusals must follow in this order.
            Assert.Equal(new[] { "Please select a Finish Date for the selected interval.", "The Start Date of the selected interval is after its Finish Date." }, seen.Skip(1));
            Assert.Equal(before, slide.Tags["IntervalTimescaleEndDate"]);
            Assert.Single(slide.Tagged("Interval"), s => s.Fields()[6] == "Shape");
        }

        [Fact]
        public void FlagsDialogueYesTurnsEveryMilestoneIntoAFlagAndNoLeavesTheSlide()
        {
            Host host = AddIn.WithTimeline();
            host.Draw(new List<Milestone> { AddIn.Milestone("A", Today, 0), AddIn.Milestone("B", Today.AddDays(1), 1) }, new List<Interval>());
            Slide slide = host.Shown();

            // No is pressed first. Field 5 of each milestone reads True after No, and False only
            // after Yes.
            TestDialogs.Run(() => new FlagsDialogue().ShowDialog(), form => ((FlagsDialogue)form).btnNo.PerformClick());
            Assert.All(slide.Tagged("Milestone"), s => Assert.Equal("True", s.Fields()[5]));

            TestDialogs.Run(() => new FlagsDialogue().ShowDialog(), form => ((FlagsDialogue)form).btnYes.PerformClick());
            Assert.All(slide.Tagged("Milestone"), s => Assert.Equal("False", s.Fields()[5]));
        }

        [Fact]
        public void AboutShowsTheProductAndItsVersion()
        {
            Host host = AddIn.Start();
            string text = null;
            TestDialogs.Run(() => host.Click("btnAboutMelneRia"), form => text = ((AboutMelneRia)form).lblProduct.Text);
            // The label holds the product line, a line break and the version of the assembly that
            // defines Ribbon, so it follows each build's version.
            Assert.Equal("MelneRia\nVersion " + typeof(Ribbon).Assembly.GetName().Version, text);
        }

        [Fact]
        public void RegisterSendsTheUserToTheSiteAndFeedbackOpensAMailToTheFeedbackAddress()
        {
            // Catch sets up the site and the feedback mail to be caught in the test's folder, and
            // Opened reads back what the buttons opened.
            string pages = WebPages.Catch(folder, "http://www.product-site.example",
                "mailto:feedback@product-site.example?subject=Feedback%20for%20MelneRia%202010&body=");
            Host host = AddIn.Start();
            TestDialogs.Run(() => host.Click("btnRegister"), form => ((RegisterSoftware)form).btnRegister.PerformClick());
            host.Click("btnFeedbackMail");
            string opened = WebPages.Opened(pages, "mailto:");
            Assert.Contains("http://www.product-site.example", opened);
            Assert.Contains("mailto:feedback@product-site.example?subject=Feedback%20for%20MelneRia%202010", opened);
        }
    }
}
