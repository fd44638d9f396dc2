using System;
using System.Collections.Generic;
using System.Linq;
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

        public static IEnumerable<Shape> ShapesList(this Slide slide) => slide.Shapes.Cast<Shape>();

        /// <summary>The shapes whose first tag starts with this prefix (as Timeline tags them).</summary>
        public static List<Shape> Tagged(this Slide slide, string prefix) =>
            slide.ShapesList().Where(s => s.Tags.Count > 0 && s.Tags.Name(1).StartsWith(prefix.ToUpperInvariant())).ToList();

        public static string[] Fields(this Shape shape) => shape.Tags.Value(1).Split(';');

        public static Milestone Milestone(string title, DateTime date, int id, bool diamond = true) =>
            new Milestone(title, "189,129,79,-11566769,False", date, false, false, diamond, false, "Calibri", 10, "Calibri", 10, id);

        public static Interval Interval(string name, DateTime start, DateTime finish, int id) =>
            new Interval(name, "77,80,192,-4165459,False", "", start, finish, MelneRia.Interval.IntervalFormat.Square, "Calibri", 10, "Calibri", 10, "Calibri", 10, id);

        /// <summary>Draws the milestones and intervals on the shown timeline slide, as the editors do.</summary>
        public static void Draw(this Host host, List<Milestone> milestones, List<Interval> intervals)
        {
            EditIntervalsTable.WriteTimescaleTags(host.Shown(), milestones, intervals);
            new Timeline().CreateTimeline(milestones, intervals);
        }
    }
}
