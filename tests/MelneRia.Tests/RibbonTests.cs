/*
 * Drives the PowerPoint add-in through a test Host. Each test starts the add-in, clicks ribbon
 * controls by id and answers any dialogs through the TestDialogs.Run callback. It then reads back
 * slide tags, drawn shapes, ribbon control state and the Bolt-ons task pane. Host.State(id)
 * returns a control's callback values keyed by names such as pressed and enabled.
 * Host.Invalidations counts ribbon refreshes, so a test can compare it before and after a click.
 * The current user's settings key and Globals.ThisAddIn are shared by the whole run, so the first
 * test deletes the key and the pane tests hide the pane again before they end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Win32;
using PowerPointHost;
using TestSupport;
using Xunit;

namespace MelneRia.Tests
{
    public class RibbonTests
    {
        /// <summary>
        /// Read once when the class loads, so the dates a test enters and the dates it expects come
        /// from the same day even if the run crosses midnight.
        /// </summary>
        static readonly DateTime Today = DateTime.Today;

        [Fact]
        public void StartLoadsTheRibbonShowsTheWelcomeScreenAndSetsUpTheHiddenTaskPane()
        {
            // Removes the whole settings key, without throwing when it is already absent, so Start
            // runs with no stored preferences; the next assertions show that Start creates the key
            // again.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\MelneRia", false);
            var host = new Host();
            var seen = TestDialogs.Run(host.Start);

            // Exactly one dialog is expected during Start: the welcome screen.
            Assert.Single(seen);
            Assert.NotNull(Registry.CurrentUser.OpenSubKey(@"Software\MelneRia"));
            // The ribbon and the host point at each other: the add-in exposes the host's ribbon
            // object, and that object keeps the host in its ribbon field.
            Assert.Same(host.Ribbon, Globals.ThisAddIn.RibbonInstance);
            Assert.Same(host, Globals.ThisAddIn.RibbonInstance.ribbon);
            Assert.True(host.Invalidations > 0);
            // The task pane is created with the Bolt-ons control in it but stays hidden until
            // something asks for it.
            Assert.IsType<BoltOnsControl>(Globals.ThisAddIn.BoltOnsTaskPane.Control);
            Assert.False(Globals.ThisAddIn.BoltOnsTaskPane.Visible);
            // An image resource resolves by its file name through the ribbon's loader.
            Assert.NotNull(Globals.ThisAddIn.RibbonInstance.LoadImage("TLStandard_S.png"));
        }

        [Theory]
        [InlineData("button7", "Standard")]
        [InlineData("button31", "Rounded")]
        [InlineData("button26", "Phases")]
        [InlineData("button41", "Roadmap")]
        public void ANewTimelineOfEachStyleComesAfterTheShownSlide(string button, string style)
        {
            // Each data row clicks one new-timeline button, and the second argument is the style
            // name that click should write to the timelinetype tag.
            Host host = AddIn.WithTimeline(button);
            Slide slide = host.Shown();
            // Index 2 means the timeline slide was inserted right after the first slide, which was
            // the one shown.
            Assert.Equal(2, slide.SlideIndex);
            Assert.Equal(style, slide.Tags["timelinetype"]);
            var texts = slide.ShapesList().Select(s => s.TextFrame2.TextRange.Text).ToList();
            // Scale labels include the current month's abbreviation and a year label made of an
            // apostrophe, a space and the two-digit year; a day in 2026 gives ' 26.
            Assert.Contains(texts, t => t.StartsWith(Today.ToString("MMM")));
            Assert.Contains("' " + Today.ToString("yy"), texts);
            // Rounded draws no Today label, while each of the other three styles draws exactly
            // one.
            Assert.Equal(style == "Rounded" ? 0 : 1, texts.Count(t => t == "Today"));
            // The band is an autoshape whose name starts with pgshape and that is wider than 500
            // points.
            Assert.Contains(slide.ShapesList(), s => s.Name.StartsWith("pgshape") && s.Type == MsoShapeType.msoAutoShape && s.Width > 500);
            Assert.True((bool)host.State("btnMilestoneTable")["enabled"]);
        }

        [Fact]
        public void EditMilestonesRefusesAMilestoneWithoutATitleAndOkDrawsTheMilestones()
        {
            Host host = AddIn.WithTimeline();
            var seen = TestDialogs.Run(() => host.Click("btnMilestoneTable"), form =>
            {
                if (!(form is FormEnterMilestone)) return;
                Grid.EnterMilestone(form, Today.AddDays(40), "Ship");
                // The second row gets a date but an empty title. The first OK is refused with a
                // message and the form stays open.
                Grid.EnterMilestone(form, Today.AddDays(5), "");
                TestDialogs.Find<Button>(form, "btnOK").PerformClick();
                // Column 3 is the title column; naming row 1 Design lets the second OK go through.
                TestDialogs.Find<DataGridView>(form, "dgvEnterMileStone").Edit(3, 1, title => title.Text = "Design");
                TestDialogs.Find<Button>(form, "btnOK").PerformClick();
            });
            Assert.Contains("Please enter a Title for your Miletone.", seen);
            // Milestones() gives title and short date, latest first: Ship at day +40 comes before
            // Design at day +5.
            Assert.Equal(new[] { "Ship " + Today.AddDays(40).ToShortDateString(), "Design " + Today.AddDays(5).ToShortDateString() }, host.Shown().Milestones());
        }

        [Fact]
        public void EditMilestonesOpensTheSlidesMilestonesByDateAndKeepsWhatWasChangedAndDeleted()
        {
            Host host = AddIn.WithMilestonesAndIntervals();
            string[] loaded = null;
            TestDialogs.Run(() => host.Click("btnMilestoneTable"), form =>
            {
                if (!(form is FormEnterMilestone)) return;
                var grid = TestDialogs.Find<DataGridView>(form, "dgvEnterMileStone");
                // The grid opens with the slide's milestones in date order, followed by a trailing
                // empty row for a new entry.
                loaded = grid.Titles();
                // Clicking column 4 of row 0 removes Design, so row 0 then holds Launch, which the
                // next line renames.
                grid.ClickCell(4, 0);
                grid.Edit(3, 0, title => title.Text = "Go live");
                TestDialogs.Find<Button>(form, "btnOK").PerformClick();
            });
            Assert.Equal(new[] { "Design", "Launch", "" }, loaded);
            // Only the renamed milestone is left, still on Launch's date 30 days ahead.
            Assert.Equal(new[] { "Go live " + Today.AddDays(30).ToShortDateString() }, host.Shown().Milestones());
        }

        [Theory]
        [InlineData("buttonTimelineTop", "timebandpos", "top", "buttonTimelineMiddle")]
        [InlineData("button10", "Elapsedstyle", "wide", "button36")]
        [InlineData("button49", "Todaymarker", "false", "button47")]
        [InlineData("button39", "timebanddates", "left", "button38")]
        [InlineData("btnThickIntervals", "Intervalthickband", "true", "btnThinIntervals")]
        [InlineData("btnConnectorVert", "IntervalVertConnector", "true", null)]
        [InlineData("button42", "Intervaltext", "left", "button43")]
        [InlineData("button32", "intervaldate", "left", "button33")]
        public void EachLayoutToggleWritesItsTagRedrawsAndAnswersPressed(string id, string tag, string value, string other)
        {
            Host host = AddIn.WithMilestonesAndIntervals();
            // Clicking the partner control first puts the slide in the opposite state, so clicking
            // id must actually change the tag. The vertical-connector row has no partner.
            if (other != null) host.Click(other);
            // Refresh count before the click; a higher count afterwards proves the ribbon was
            // invalidated.
            int invalidations = host.Invalidations;

            host.Click(id);

            Slide slide = host.Shown();
            Assert.Equal(value, slide.Tags[tag]);
            // The redraw keeps both of the fixture's milestones, each with one shape whose field 7
            // is tbName.
            Assert.Equal(2, slide.Tagged("Milestone").Count(s => s.Fields()[7] == "tbName"));
            Assert.True((bool)host.State(id)["pressed"]);
            // Each pair acts like radio buttons: the clicked control reads pressed and its partner
            // does not.
            if (other != null)
                Assert.False((bool)host.State(other)["pressed"]);
            Assert.True((bool)host.State(id)["enabled"]);
            Assert.True(host.Invalidations > invalidations);
        }

        [Fact]
        public void TheMilestoneDatesBoxHidesAndShowsTheDatesInTurn()
        {
            Host host = AddIn.WithMilestonesAndIntervals();
            var seen = new List<string>();
            for (int i = 0; i < 3; i++)
            {
                host.Click("checkBox1");
                Slide slide = host.Shown();
                // Records the tag and the number of milestone date boxes after each click. The
                // first click yields show with both boxes, and each later click flips the result
                // between hide with none and show with two.
                seen.Add(slide.Tags["milestonedate"] + " " + slide.Tagged("Milestone").Count(s => s.Fields()[7] == "tbDate"));
            }
            Assert.Equal(new[] { "show 2", "hide 0", "show 2" }, seen);
        }

        [Fact]
        public void TheBoltOnsButtonShowsAndHidesThePaneAndThePaneButtonsWriteTagsAndRedraw()
        {
            Host host = AddIn.WithTimeline();
            // A fresh timeline shows no pane until the Bolt-ons button is clicked.
            Assert.Null(AddIn.ShownPane());

            host.Click("BoltOnsRibbonButton");
            Form pane = AddIn.ShownPane();
            Assert.True((bool)host.State("BoltOnsRibbonButton")["pressed"]);
            // The pane opens with the below option for the Today marker selected.
            Assert.True(TestDialogs.Find<RadioButton>(pane, "rTodayBelow").Checked);

            // This pane button writes Todaymarker as false and redraws the slide without the Today
            // label.
            TestDialogs.Find<Button>(pane, "btnDeleteTodayMarker").PerformClick();
            Assert.Equal("false", host.Shown().Tags["Todaymarker"]);
            Assert.DoesNotContain(host.Shown().ShapesList(), s => s.TextFrame2.TextRange.Text == "Today");

            // A second click hides the pane and leaves the button unpressed.
            host.Click("BoltOnsRibbonButton");
            Assert.Null(AddIn.ShownPane());
            Assert.False((bool)host.State("BoltOnsRibbonButton")["pressed"]);
        }

        [Fact]
        public void ANewTimelineShowsThePaneOnlyWhenTheUserAskedForIt()
        {
            Host host = AddIn.Start();
            // With the setting at 0, a new Standard timeline leaves the pane hidden.
            Registry.CurrentUser.OpenSubKey(@"Software\MelneRia", true).SetValue("ShowBoltonsTaskPane", "0");
            host.Click("button7");
            Assert.Null(AddIn.ShownPane());

            // With the setting at 1, a new Phases timeline opens the pane and shows the button as
            // pressed.
            Registry.CurrentUser.OpenSubKey(@"Software\MelneRia", true).SetValue("ShowBoltonsTaskPane", "1");
            host.Click("button26");
            Assert.NotNull(AddIn.ShownPane());
            Assert.True((bool)host.State("BoltOnsRibbonButton")["pressed"]);
            // Hides the pane again before the test ends.
            host.Click("BoltOnsRibbonButton");
        }

        [Fact]
        public void ThePaneCanStillBeUsedAfterTheSettingsDialogEndsWithOk()
        {
            Host host = AddIn.WithTimeline();
            host.Click("BoltOnsRibbonButton");
            // After OK closes the settings dialog, the pane is expected to be enabled and its
            // button is expected to still act on the slide.
            TestDialogs.Run(() => host.Click("btnSettings"), form =>
            {
                if (form is FormConfigureTimeline) TestDialogs.Find<Button>(form, "btnOK").PerformClick();
            });
            Form pane = AddIn.ShownPane();
            Assert.True(pane.Enabled);
            TestDialogs.Find<Button>(pane, "btnDeleteTodayMarker").PerformClick();
            Assert.Equal("false", host.Shown().Tags["Todaymarker"]);
            // Hides the pane again before the test ends.
            host.Click("BoltOnsRibbonButton");
        }
    }
}
