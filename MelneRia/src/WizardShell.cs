namespace MelneRia
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using WizardDialog;

    /// <summary>
    /// The new-timeline wizard: the style, the milestones (SecondPage) and the intervals
    /// (ThirdPage). Finish makes the timeline slide and draws what was entered.
    /// </summary>
    public class WizardShell : WizardSheet
    {
        /// <summary>The style of the timeline being made: Standard, Rounded, Phases or Roadmap.</summary>
        public static string TimelineType = "Standard";

        public FirstPage firstPage = new FirstPage();
        public SecondPage secondPage = new SecondPage();
        public ThirdPage thirdPage = new ThirdPage();

        public WizardShell()
        {
            this.Text = "New Timeline";
            this.Pages.AddRange(new WizardPage[] { firstPage, secondPage, thirdPage });
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (this.DialogResult == DialogResult.OK)
                MakeTimeline();
        }

        /// <summary>
        /// A new slide of the style with the milestones and intervals entered; Timeline checks
        /// the drawing for milestones that overlap.
        /// </summary>
        void MakeTimeline()
        {
            if (!Globals.ThisAddIn.RibbonInstance.CreateTimeline(TimelineType, true))
                return;
            Microsoft.Office.Interop.PowerPoint.Slide slide = Globals.ThisAddIn.Application.ActiveWindow.View.Slide;
            List<Milestone> milestones = secondPage.GetMilestones();
            EditIntervalsTable.WriteTimescaleTags(slide, milestones, thirdPage.Intervals);
            slide.Tags.Add("ShowFlagDialog", "Check");
            new Timeline().CreateTimeline(milestones, thirdPage.Intervals);
            Globals.ThisAddIn.SetRibbonButtonState(true);
        }
    }

    /// <summary>The wizard's first page: the style of the new timeline.</summary>
    public class FirstPage : WizardPage
    {
        public RadioButton[] styles = new RadioButton[4];

        public FirstPage()
        {
            this.Name = "FirstPage";
            this.Size = new Size(540, 420);
            string[] names = { "Standard", "Rounded", "Phases", "Roadmap" };
            for (int i = 0; i < names.Length; i++)
            {
                styles[i] = new RadioButton { Name = names[i], Text = names[i], Location = new Point(30, 60 + 30 * i), Checked = i == 0 };
                this.Controls.Add(styles[i]);
            }
            this.Controls.Add(new Label { Text = "Choose the style of the new timeline.", Location = new Point(30, 25), AutoSize = true });
        }

        protected override string OnWizardNext()
        {
            foreach (RadioButton style in styles)
                if (style.Checked)
                    WizardShell.TimelineType = style.Name;
            return null;
        }
    }

    /// <summary>The wizard's last page: the intervals of the new timeline.</summary>
    public class ThirdPage : WizardPage
    {
        public IntervalGrid intervalGrid = new IntervalGrid();
        /// <summary>The intervals entered, once Finish accepted them.</summary>
        public List<Interval> Intervals = new List<Interval>();

        public ThirdPage()
        {
            this.Name = "ThirdPage";
            this.Size = new Size(540, 420);
            this.intervalGrid.Location = new Point(20, 20);
            this.Controls.Add(this.intervalGrid);
        }

        protected override string OnWizardBack()
        {
            return "SecondPage";
        }

        protected override bool OnWizardFinish()
        {
            List<Interval> intervals = intervalGrid.GetIntervals();
            if (intervals == null)
            {
                MessageBox.Show(intervalGrid.errorMessage, "Enter Intervals", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            Intervals = intervals;
            return true;
        }
    }
}
