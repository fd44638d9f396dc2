/*
 * Drives the new-timeline wizard from two ribbon buttons and checks the slide it produces. Enter
 * answers each page of a WizardShell inside the TestDialogs.Run callback and asserts which page is
 * current along the way. The tests then inspect the new slide's tags, its milestones and its
 * interval bars. The overlap test also answers the flags dialog that appears during the same run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Win32;
using PowerPointHost;
using TestSupport;
using Xunit;

namespace MelneRia.Tests
{
    public class WizardTests
    {
        static readonly DateTime Today = DateTime.Today;

        /// <summary>
        /// Answers the wizard: the style, the milestones (a first one without a title is refused;
        /// the last is entered after going back from the intervals), the intervals.
        /// </summary>
        static void Enter(WizardShell wizard, string style, (string title, DateTime date)[] milestones, (string name, DateTime start, DateTime finish)[] intervals)
        {
            // Picks the style by the name of its radio button on the first page.
            wizard.firstPage.styles.Single(s => s.Name == style).Checked = true;
            TestDialogs.Find<Button>(wizard, "nextButton").PerformClick();
            // The first milestone gets an empty title, so the Next that follows is refused and the
            // wizard stays on the milestone page.
            Grid.EnterMilestone(wizard, milestones[0].date, "");
            TestDialogs.Find<Button>(wizard, "nextButton").PerformClick();
            Assert.Same(wizard.secondPage, wizard.CurrentPage);
            var grid = TestDialogs.Find<DataGridView>(wizard, "dgvMileStone");
            // Naming row 0 clears the refusal.
            grid.Edit(3, 0, title => title.Text = milestones[0].title);
            // Enters the middle milestones. With two milestones this loop enters none. With one,
            // that milestone would be entered at row 0 and again as the last, so at least two are
            // expected.
            for (int i = 1; i < milestones.Length - 1; i++)
                Grid.EnterMilestone(wizard, milestones[i].date, milestones[i].title);
            TestDialogs.Find<Button>(wizard, "nextButton").PerformClick();
            Assert.Same(wizard.thirdPage, wizard.CurrentPage);
            // Going back from the intervals page shows the grid again, ending in an empty row
            // where the last milestone is entered.
            TestDialogs.Find<Button>(wizard, "backButton").PerformClick();
            Assert.Equal("", grid.Titles().Last());
            Grid.EnterMilestone(wizard, milestones.Last().date, milestones.Last().title);
            TestDialogs.Find<Button>(wizard, "nextButton").PerformClick();
            Assert.Same(wizard.thirdPage, wizard.CurrentPage);
            foreach (var interval in intervals)
                Grid.EnterInterval(wizard.thirdPage.intervalGrid, interval.name, interval.start, interval.finish);
            TestDialogs.Find<Button>(wizard, "finishButton").PerformClick();
        }

        [Fact]
        public void TheWizardMakesATimelineOfTheStyleWithWhatWasEnteredAndCancelAddsNothing()
        {
            Host host = AddIn.Start();
            var seen = TestDialogs.Run(() => host.Click("button25"), form =>
            {
                if (form is WizardShell wizard)
                    Enter(wizard, "Phases", new[] { ("Design", Today.AddMonths(-2)), ("Build", Today.AddMonths(1)), ("Launch", Today.AddMonths(3)) },
                        new[] { ("Alpha", Today.AddMonths(-3), Today.AddMonths(-1)), ("Beta", Today, Today.AddMonths(4)) });
            });
            // The refusal message for the untitled first milestone.
            Assert.Contains("Please enter a title for the selected milestone or \ndelete the milestone to continue.", seen);

            Slide slide = host.Shown();
            Assert.Equal(2, slide.SlideIndex);
            Assert.Equal("Phases", slide.Tags["timelinetype"]);
            Assert.Equal("Finish", slide.Tags["ShowFlagDialog"]);
            // Milestones come out latest first, the reverse of the order they were entered.
            Assert.Equal(new[] { "Launch " + Today.AddMonths(3).ToShortDateString(), "Build " + Today.AddMonths(1).ToShortDateString(), "Design " + Today.AddMonths(-2).ToShortDateString() }, slide.Milestones());
            Assert.Equal(new[] { "Alpha", "Beta" }, slide.Tagged("Interval").Where(s => s.Fields()[6] == "Shape").Select(s => s.Fields()[4]).OrderBy(n => n));
            // The automatic range reaches at least from the earliest interval start to the latest
            // interval finish.
            Assert.True(Convert.ToDateTime(slide.Tags["ConfigureTimescaleStartDate"]) <= Today.AddMonths(-3));
            Assert.True(Convert.ToDateTime(slide.Tags["ConfigureTimescaleEndDate"]) >= Today.AddMonths(4));

            // A second wizard run left unanswered must not add a slide.
            int slides = host.Application.ActivePresentation.Slides.Count;
            TestDialogs.Run(() => host.Click("button25"));
            Assert.Equal(slides, host.Application.ActivePresentation.Slides.Count);
        }

        [Fact]
        public void MilestonesThatOverlapAreOfferedAsFlags()
        {
            Host host = AddIn.Start();
            // Turns the overlap warning on for this test.
            Registry.CurrentUser.OpenSubKey(@"Software\MelneRia", true).SetValue("ShowOverlapWarning", "1");
            var seen = TestDialogs.Run(() => host.Click("splitButtonNewTimeline__btn"), form =>
            {
                if (form is WizardShell wizard)
                    Enter(wizard, "Standard", new[] { ("Design review with the whole team", Today.AddDays(1)), ("Build review with the whole team", Today.AddDays(2)) },
                        new (string, DateTime, DateTime)[0]);
                else if (form is FlagsDialogue flags)
                    flags.btnYes.PerformClick();
            });
            Assert.Contains("MelneRia", seen);
            Slide slide = host.Shown();
            // Every milestone then carries False in field 5, the value that Flag writes in the
            // timeline tests.
            Assert.All(slide.Tagged("Milestone"), s => Assert.Equal("False", s.Fields()[5]));
            Assert.Equal("Finish", slide.Tags["ShowFlagDialog"]);
        }
    }
}
