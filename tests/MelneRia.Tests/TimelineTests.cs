/*
 * Tests how a timeline slide is drawn and redrawn through the Timeline class. A slide from an
 * AddIn fixture is drawn with Host.Draw. Timeline.ReadConfigureElements then redraws it from the
 * slide's tags alone, while Timeline.ConfigureElements first takes in edits made to the shapes on
 * the slide. Tests change shapes or tags between these calls and read the results back through
 * each shape's Fields(). For milestones, field 7 holds the part (tbName or tbDate), field 2 the
 * title and field 5 the flag-or-diamond value. For intervals, field 6 holds the part (Shape or
 * tbStartDate), field 4 the name, and fields 2 and 3 the stored dates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using TestSupport;
using Xunit;

namespace MelneRia.Tests
{
    public class TimelineTests
    {
        static readonly DateTime Today = DateTime.Today;

        [Fact]
        public void CreateTimelineDrawsBandScaleTodayElapsedMilestonesAndIntervalAndRedrawsTheSameFromTags()
        {
            var host = AddIn.WithTimeline();
            Slide slide = host.Shown();
            var milestones = new List<Milestone> { AddIn.Milestone("Kick-off", Today.AddDays(-20), 0), AddIn.Milestone("Launch", Today.AddDays(40), 1) };
            var intervals = new List<Interval> { AddIn.Interval("Build", Today.AddDays(-10), Today.AddDays(30), 0) };
            // Kick-off lies before today and the interval spans today, so the Today label falls
            // inside the drawn range.
            host.Draw(milestones, intervals);

            var texts = slide.ShapesList().Select(s => s.TextFrame2.TextRange.Text).ToList();
            Assert.Contains("Kick-off", texts);
            Assert.Contains("Launch", texts);
            Assert.Contains("Build", texts);
            Assert.Contains("Today", texts);
            // The band is a rectangle wider than 300 points.
            Assert.Contains(slide.ShapesList(), s => s.AutoShapeType == MsoAutoShapeType.msoShapeRectangle && s.Width > 300);
            Assert.Equal(2, slide.Tagged("Milestone").Count(s => s.Fields()[7] == "tbName"));
            // The one interval yields exactly one bar shape among its tagged parts.
            Assert.Single(slide.Tagged("Interval"), s => s.Fields()[6] == "Shape");

            // A redraw from tags alone must reproduce every shape exactly as the full draw left
            // it.
            string before = Picture(slide);
            new Timeline().ReadConfigureElements();
            Assert.Equal(before, Picture(slide));
        }

        /// <summary>
        /// Describes each shape on one line: type, autoshape type, position and size rounded by 0.#
        /// to one decimal, and text. A left of 12.34 prints as 12.3, so a difference that leaves
        /// the rounded value unchanged is ignored.
        /// </summary>
        static string Picture(Slide slide) => string.Join("\n", slide.ShapesList().Select(s =>
            $"{s.Type} {s.AutoShapeType} {s.Left:0.#} {s.Top:0.#} {s.Width:0.#} {s.Height:0.#} {s.TextFrame2.TextRange.Text}"));
    
        [Fact]
        public void ConfigureElementsTakesAMilestoneTitleEditedOnTheSlide()
        {
            var host = AddIn.WithTimeline();
            host.Draw(new List<Milestone> { AddIn.Milestone("Kick-off", Today.AddDays(-20), 0) }, new List<Interval>());
            Shape title = host.Shown().Tagged("Milestone").Single(s => s.Fields()[7] == "tbName");
            // This edit on the slide itself is what ConfigureElements must pick up.
            title.TextFrame2.TextRange.Text = "Kick-off moved";

            new Timeline().ConfigureElements();

            Shape redrawn = host.Shown().Tagged("Milestone").Single(s => s.Fields()[7] == "tbName");
            Assert.Equal("Kick-off moved", redrawn.TextFrame2.TextRange.Text);
            // The title field of the tag is rewritten too, so a later redraw from tags keeps the
            // new title.
            Assert.Equal("Kick-off moved", redrawn.Fields()[2]);
        }

        [Fact]
        public void FontSizesWithAFractionEditedOnTheSlideAreReadBackByEveryRedraw()
        {
            var host = AddIn.WithMilestonesAndIntervals();
            Slide slide = host.Shown();
            foreach (Shape shape in slide.Tagged("Milestone").Concat(slide.Tagged("Interval")))
                shape.TextFrame2.TextRange.Font.Size = 10.5f;

            // Two ConfigureElements passes and one tag-only redraw, each reading the sizes that
            // the pass before it wrote.
            new Timeline().ConfigureElements();
            new Timeline().ConfigureElements();
            new Timeline().ReadConfigureElements();

            // Milestones keep both font-size fields, 10 and 12, and intervals keep field 9, all as
            // 10.5.
            Assert.All(slide.Tagged("Milestone"), s => Assert.Equal(new[] { "10.5", "10.5" }, new[] { s.Fields()[10], s.Fields()[12] }));
            Assert.All(slide.Tagged("Interval"), s => Assert.Equal("10.5", s.Fields()[9]));
        }

        [Fact]
        public void AnIntervalStartEditedPastItsFinishKeepsItsStoredDatesWithCentredTextAndSplitDates()
        {
            var host = AddIn.WithMilestonesAndIntervals();
            Slide slide = host.Shown();
            // Horizontal connectors and split dates give the interval a separate start-date box to
            // edit.
            host.Click("btnConnectorHorizontal");
            host.Click("comboIntervalDate=intervalDateSplit");
            Shape bar = slide.Tagged("Interval").Single(s => s.Fields()[6] == "Shape");
            string start = bar.Fields()[2], finish = bar.Fields()[3];
            // Sets the start box to a day 40 ahead, past the interval's finish.
            slide.Tagged("Interval").Single(s => s.Fields()[6] == "tbStartDate").TextFrame2.TextRange.Text = Today.AddDays(40).ToShortDateString();

            var boxes = TestDialogs.Run(() => new Timeline().ConfigureElements());

            Assert.Contains(boxes, b => b.StartsWith("The interval date range"));
            bar = slide.Tagged("Interval").Single(s => s.Fields()[6] == "Shape");
            // The refused edit leaves the stored start and finish fields as they were.
            Assert.Equal(new[] { start, finish }, new[] { bar.Fields()[2], bar.Fields()[3] });
        }

        [Fact]
        public void TodayMarkerAndElapsedStayOnWhileTodayIsOutsideTheScale()
        {
            var host = AddIn.WithTimeline();
            Slide slide = host.Shown();
            // A manual range from three years ago to two years ago puts today after its end.
            slide.Tags.Add("ConfigureAutomaticflag", "False");
            slide.Tags.Add("ConfigureTimescaleStartDate", Convert.ToString(Today.AddYears(-3)));
            slide.Tags.Add("ConfigureTimescaleEndDate", Convert.ToString(Today.AddYears(-2)));
            new Timeline().ReadConfigureElements();
            // No Today marker is drawn while today is outside the range.
            Assert.Empty(slide.Tagged("TodayValueMarker1"));

            new Timeline().ConfigureElements();

            // The on/off tags for the marker and the elapsed part stay true after
            // ConfigureElements.
            Assert.Equal("true", slide.Tags["todaymarker"]);
            Assert.Equal("true", slide.Tags["elapsed"]);
        }

        [Fact]
        public void DocheckAndSetExemptionTurnsEveryMilestoneIntoAFlagOrADiamond()
        {
            var host = AddIn.WithTimeline();
            host.Draw(new List<Milestone> { AddIn.Milestone("A", Today.AddDays(-20), 0), AddIn.Milestone("B", Today.AddDays(20), 1) }, new List<Interval>());

            // Flag writes False into field 5 of every milestone, and Diamond writes True.
            new Timeline().DocheckAndSetExemption("Flag");
            Assert.All(host.Shown().Tagged("Milestone"), s => Assert.Equal("False", s.Fields()[5]));

            new Timeline().DocheckAndSetExemption("Diamond");
            Assert.All(host.Shown().Tagged("Milestone"), s => Assert.Equal("True", s.Fields()[5]));
        }

        /// <summary>
        /// The label count covers every unit the range touches, partial ones at both ends included.
        /// Months from 15 January to 10 June are January to June, 6. Quarters from 1 February to 10
        /// May are the first two, 2. Years are 2026 and 2027, 2. Weeks from 4 to 25 March, both
        /// Wednesdays, give the four weeks they reach, 4. Days from 2 to 8 March inclusive give 7.
        /// </summary>
        [Theory]
        [InlineData("Months", "2026-01-15", "2026-06-10", 6)]
        [InlineData("Quarters", "2026-02-01", "2026-05-10", 2)]
        [InlineData("Years", "2026-02-01", "2027-05-10", 2)]
        [InlineData("Weeks", "2026-03-04", "2026-03-25", 4)]
        [InlineData("Days", "2026-03-02", "2026-03-08", 7)]
        public void TheScaleHasOneLabelForEachUnitOfTheRange(string unit, string start, string end, int labels)
        {
            var host = AddIn.WithTimeline();
            Slide slide = host.Shown();
            // A manual range with a fixed unit, so the automatic choice does not replace these
            // dates or this unit.
            slide.Tags.Add("Timescalepoint", unit);
            slide.Tags.Add("ConfigureAutomaticflag", "False");
            slide.Tags.Add("ConfigureTimescaleStartDate", Convert.ToString(DateTime.Parse(start)));
            slide.Tags.Add("ConfigureTimescaleEndDate", Convert.ToString(DateTime.Parse(end)));

            new Timeline().ReadConfigureElements();

            Assert.Equal(labels, slide.Tagged("TimeScalValueFont").Count);
        }

        [Fact]
        public void MilestonesAndIntervalsAreNumberedFromTheLatestDown()
        {
            var host = AddIn.WithTimeline();
            host.Draw(new List<Milestone> { AddIn.Milestone("Early", Today.AddDays(-20), 0), AddIn.Milestone("Late", Today.AddDays(20), 1) },
                new List<Interval> { AddIn.Interval("First", Today.AddDays(-15), Today, 0), AddIn.Interval("Second", Today.AddDays(5), Today.AddDays(25), 1) });

            // Picks the later milestone and the later interval, which are the ones expected to get
            // index 0.
            Shape late = host.Shown().Tagged("Milestone").Single(s => s.Fields()[7] == "tbName" && s.Fields()[2] == "Late");
            Shape second = host.Shown().Tagged("Interval").Single(s => s.Fields()[6] == "Shape" && s.Fields()[4] == "Second");
            // Field 8 and the name of the first tag both carry that index 0.
            Assert.Equal("0", late.Fields()[8]);
            Assert.Equal("MILESTONE0", late.Tags.Name(1));
            Assert.Equal("INTERVAL0", second.Tags.Name(1));
        }
    }
}
