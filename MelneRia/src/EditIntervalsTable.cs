/*
 * Lets the user edit the intervals of the shown slide in an IntervalGrid and writes them back on
 * OK. The constructor picks the slide, reads milestones and intervals through Timeline and fills
 * the grid; the milestones are kept unchanged so OK can hand them back beside the edited
 * intervals. OK validates the grid first, then rewrites the slide's timescale tags through the
 * static WriteTimescaleTags, which the wizard also calls, and redraws only for the four listed
 * styles.
 */
namespace MelneRia
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using PowerPoint = Microsoft.Office.Interop.PowerPoint;

    /// <summary>The interval grid editor for the shown slide, the counterpart of FormEnterMilestone.</summary>
    public class EditIntervalsTable : Form
    {
        public PowerPoint.Slide slide;
        public IntervalGrid intervalGrid = new IntervalGrid();
        public Button btnOK = new Button();
        public Button btnCancel = new Button();
        List<Milestone> milestones;

        public EditIntervalsTable()
        {
            // If reading the active window's slide throws, the first slide of the active
            // presentation is used; the Slides collection is indexed from 1.
            try
            {
                this.slide = Globals.ThisAddIn.Application.ActiveWindow.View.Slide;
            }
            catch (Exception)
            {
                this.slide = Globals.ThisAddIn.Application.ActivePresentation.Slides[1];
            }
            Timeline timeline = new Timeline();
            this.milestones = timeline.ReadMilestones();
            this.intervalGrid.ShowIntervals(timeline.ReadIntervals());

            this.Text = "Edit Intervals";
            this.ClientSize = new Size(520, 300);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.BackgroundImage = MelneRia.Properties.Resources.wizbg;
            this.intervalGrid.Location = new Point(10, 10);
            this.btnOK.Text = "OK";
            this.btnOK.Location = new Point(350, 265);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Location = new Point(435, 265);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.intervalGrid);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            List<Interval> intervals = this.intervalGrid.GetIntervals();
            // GetIntervals has already marked the faulty cell; returning keeps the form open so
            // the user can correct it.
            if (intervals == null)
            {
                MessageBox.Show(this.intervalGrid.errorMessage, "Edit Intervals", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            WriteTimescaleTags(this.slide, this.milestones, intervals);
            string type = this.slide.Tags["timelinetype"];
            // A slide with any other timelinetype, or none, gets its tags rewritten but is not
            // redrawn.
            if (type == "Roadmap" || type == "Standard" || type == "Phases" || type == "Rounded")
            {
                new Timeline().CreateTimeline(this.milestones, intervals);
            }
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Writes the milestone and interval timescale tags (or drops those with nothing in them)
        /// and widens the Configure range to both, as FormEnterMilestone does: a manual range that
        /// already covers them stays.
        /// </summary>
        public static void WriteTimescaleTags(PowerPoint.Slide slide, List<Milestone> milestones, List<Interval> intervals)
        {
            // Starting at the extremes lets the first real date replace them; when both lists are
            // empty they stay crossed, and start > end returns without touching the Configure
            // range.
            DateTime start = DateTime.MaxValue;
            DateTime end = DateTime.MinValue;
            WriteRange(slide, "Milestone", milestones.ConvertAll(m => m.EventDate), milestones.ConvertAll(m => m.EventDate), ref start, ref end);
            WriteRange(slide, "Interval", intervals.ConvertAll(i => i.StartDate), intervals.ConvertAll(i => i.FinishDate), ref start, ref end);
            if (start > end)
                return;
            // In manual mode a configured range that spans every date is kept. For example,
            // configured 1 Jan to 31 Dec with dates 1 Mar to 30 Jun returns here, while a date of
            // 15 Jan next year sets both Configure tags to 1 Mar and 15 Jan.
            if (!Convert.ToBoolean(slide.Tags["ConfigureAutomaticflag"]))
            {
                DateTime configuredStart = Convert.ToDateTime(slide.Tags["ConfigureTimescaleStartDate"]);
                DateTime configuredEnd = Convert.ToDateTime(slide.Tags["ConfigureTimescaleEndDate"]);
                if (configuredStart <= start && configuredEnd >= end)
                    return;
            }
            slide.Tags.Add("ConfigureTimescaleEndDate", Convert.ToString(end));
            slide.Tags.Add("ConfigureTimescaleStartDate", Convert.ToString(start));
        }

        static void WriteRange(PowerPoint.Slide slide, string kind, List<DateTime> starts, List<DateTime> ends, ref DateTime start, ref DateTime end)
        {
            if (starts.Count == 0)
            {
                slide.Tags.Delete(kind + "TimescaleEndDate");
                slide.Tags.Delete(kind + "TimescaleStartDate");
                return;
            }
            // Starts and ends are scanned separately, so first is the earliest start and last the
            // latest end even when they come from different intervals. For example, 1 Mar–1 Apr
            // and 15 Feb–10 Mar give 15 Feb to 1 Apr. Milestones pass their dates as both lists.
            DateTime first = starts[0], last = ends[0];
            for (int i = 1; i < starts.Count; i++)
            {
                if (starts[i] < first) first = starts[i];
                if (ends[i] > last) last = ends[i];
            }
            slide.Tags.Add(kind + "TimescaleEndDate", Convert.ToString(last));
            slide.Tags.Add(kind + "TimescaleStartDate", Convert.ToString(first));
            // Folds this kind's range into the shared start and end that WriteTimescaleTags
            // compares with the Configure range.
            if (first < start) start = first;
            if (last > end) end = last;
        }
    }
}
