/*
 * Clicks ribbon controls on a timeline the host has drawn and checks their effect on the shown
 * slide. The tests cover style changes, the interval shape gallery, the title and date boxes,
 * flags, nudging, accepting edited text, the chronology slide, export to a picture, and the web,
 * mail and tutorial links. Titles and Bar pick the shapes the checks read, using the fields of
 * their first tag. Pressed and selected states are checked through Host.State, which answers what
 * a control's get-callbacks report.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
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
    public class RibbonMoreTests : WithFolder
    {
        static readonly DateTime Today = DateTime.Today;
        /// <summary>
        /// There is one title shape per milestone: the milestone shapes whose field 7 is tbName.
        /// </summary>
        static List<Shape> Titles(Slide slide) => slide.Tagged("Milestone").Where(s => s.Fields()[7] == "tbName").ToList();
        /// <summary>
        /// This is the interval's bar; Single throws unless exactly one interval shape has field 6
        /// set to Shape.
        /// </summary>
        static Shape Bar(Slide slide) => slide.Tagged("Interval").Single(s => s.Fields()[6] == "Shape");

        [Fact]
        public void ChangingTheStyleRewritesTypeColoursAndMilestonesAndTheStyleInUseChangesNothing()
        {
            Host host = AddIn.WithMilestonesAndIntervals();
            Slide slide = host.Shown();
            // This string holds the names and left positions of all shapes; choosing the Standard
            // style already in use must leave it as it was.
            string before = string.Join(";", slide.ShapesList().Select(s => s.Name + s.Left));
            host.Click("galleryStyle=styleStandard");
            Assert.Equal(before, string.Join(";", slide.ShapesList().Select(s => s.Name + s.Left)));

            // Phases writes the timeline type, puts the time band down and keeps both milestone
            // titles, with field 6 set to True.
            host.Click("galleryStyle=stylePhases");
            Assert.Equal("Phases", slide.Tags["timelinetype"]);
            Assert.Equal("down", slide.Tags["timebandpos"]);
            Assert.Equal(2, Titles(slide).Count);
            Assert.All(Titles(slide), s => Assert.Equal("True", s.Fields()[6]));

            // Gel and Flat rewrite the 3deffect tag, and the toggle's pressed state is read back
            // through the host.
            host.Click("btnChangeStyleGel");
            Assert.Equal("true", slide.Tags["3deffect"]);
            Assert.Equal("true", PowerPointSlide.flag3d);
            Assert.True((bool)host.State("btnChangeStyleGel")["pressed"]);
            host.Click("btnChangeStyleFlat");
            Assert.Equal("false", slide.Tags["3deffect"]);
            Assert.Equal(2, Titles(slide).Count);
            Assert.Single(slide.Tagged("Interval"), s => s.Fields()[6] == "Shape");
        }

        [Fact]
        public void TheShapeGalleryRestylesSelectedIntervalsOnlyAndTheComboBoxesFollowTheirTags()
        {
            Host host = AddIn.WithMilestonesAndIntervals();
            Slide slide = host.Shown();
            // With nothing selected, the gallery leaves the bar as the Square rectangle it was
            // drawn as.
            host.Click("galleryIntervalShape=__id7");
            Assert.Equal(MsoAutoShapeType.msoShapeRectangle, Bar(slide).AutoShapeType);

            // Selecting the bar by its name through the host lets the same item restyle it: field
            // 5 becomes HeptagonFlipped's number and the shape becomes a chevron.
            host.Click("select=" + Bar(slide).Name);
            host.Click("galleryIntervalShape=__id7");
            Assert.Equal(((int)Interval.IntervalFormat.HeptagonFlipped).ToString(), Bar(slide).Fields()[5]);
            Assert.Equal(MsoAutoShapeType.msoShapeChevron, Bar(slide).AutoShapeType);

            // IntervalTitle2 is item 2 of the title box. It sets the text tag to right and the
            // date tag to left, after which the date box reads index 0.
            host.Click("comboIntervalTitle=IntervalTitle2");
            Assert.Equal("right", slide.Tags["Intervaltext"]);
            Assert.Equal("left", slide.Tags["Intervaldate"]);
            Assert.Equal(2, host.State("comboIntervalTitle")["selected"]);
            Assert.Equal(0, host.State("comboIntervalDate")["selected"]);
            // The split date choice moves the text tag to center, and both boxes then report index
            // 1.
            host.Click("comboIntervalDate=intervalDateSplit");
            Assert.Equal("center", slide.Tags["Intervaltext"]);
            Assert.Equal(1, host.State("comboIntervalDate")["selected"]);
            Assert.Equal(1, host.State("comboIntervalTitle")["selected"]);
        }

        [Fact]
        public void AllFlagsAllDiamondsNudgeAndAcceptChanges()
        {
            Host host = AddIn.WithMilestonesAndIntervals();
            Slide slide = host.Shown();
            host.Click("btnAllFlags");
            Assert.All(Titles(slide), s => Assert.Equal("False", s.Fields()[5]));
            host.Click("btnAllMilestones");
            Assert.All(Titles(slide), s => Assert.Equal("True", s.Fields()[5]));

            // The band position is a number kept in a slide tag. One nudge up subtracts 10 and two
            // nudges down add 20, so for example 300 becomes 290 and then 310.
            float band = float.Parse(slide.Tags["timebandposvalue"]);
            host.Click("buttonNudgeUp");
            Assert.Equal(band - 10, float.Parse(slide.Tags["timebandposvalue"]));
            host.Click("buttonNudgedown");
            host.Click("buttonNudgedown");
            Assert.Equal(band + 10, float.Parse(slide.Tags["timebandposvalue"]));

            // The title is retyped on the slide itself, and Accept Changes copies that text back
            // into field 2 of the shape's tag.
            Titles(slide).Single(s => s.Fields()[2] == "Launch").TextFrame2.TextRange.Text = "Go live";
            host.Click("btnAcceptChanges");
            Assert.Contains(Titles(slide), s => s.Fields()[2] == "Go live" && s.TextFrame2.TextRange.Text == "Go live");
        }

        [Fact]
        public void ChronologyAddsASlideWithTablesAndAnEmptyTimelineGetsTheMessage()
        {
            Host host = AddIn.WithMilestonesAndIntervals();
            Slide timeline = host.Shown();
            // The chronology slide is inserted right after the timeline and becomes the shown
            // slide.
            host.Click("btnCreateChronology");
            Slide table = host.Shown();
            Assert.Equal(timeline.SlideIndex + 1, table.SlideIndex);
            var tables = table.ShapesList().Where(s => s.Type == MsoShapeType.msoTable).Select(s => s.Table).ToList();
            Assert.Equal(2, tables.Count);
            Assert.Equal("Milestone(s)", tables[0].Cell(1, 1).Shape.TextFrame2.TextRange.Text);
            Assert.Equal(new[] { "Design", "Launch" }, new[] { tables[0].Cell(3, 2), tables[0].Cell(4, 2) }.Select(c => c.Shape.TextFrame2.TextRange.Text).OrderBy(t => t));
            // Row 3, column 2 of the interval table shows Build's finish date, twenty days ahead.
            Assert.Equal(Today.AddDays(20).ToShortDateString(), tables[1].Cell(3, 2).Shape.TextFrame2.TextRange.Text);
            Assert.Contains(table.ShapesList(), s => s.TextFrame2.TextRange.Text.StartsWith("Timeline: "));

            Host empty = AddIn.WithTimeline();
            int slides = empty.Application.ActivePresentation.Slides.Count;
            // A timeline with nothing on it shows exactly one message and adds no slide.
            var seen = TestDialogs.Run(() => empty.Click("btnCreateChronology"));
            Assert.StartsWith("Add Milestones or Intervals", seen.Single());
            Assert.Equal(slides, empty.Application.ActivePresentation.Slides.Count);
        }

        [Fact]
        public void ExportSavesAPictureOfTheSlideSizeInTheChosenFormat()
        {
            Host host = AddIn.WithTimeline();
            string file = Path.Combine(folder, "timeline.jpg");
            // The save dialog opens in the current folder; a name is typed there.
            string current = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(folder);
            try
            {
                TestDialogs.Run(() => host.Click("button29"), form =>
                {
                    // The file name is typed into the save dialog's editable box of exact type
                    // ComboBox, and then Save is clicked.
                    form.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle != ComboBoxStyle.DropDownList).Text = "timeline.jpg";
                    form.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
                });
            }
            finally
            {
                // The folder is restored in finally, so a failing dialog does not leave later
                // tests in this folder.
                Directory.SetCurrentDirectory(current);
            }
            using (var picture = Image.FromFile(file))
            {
                // The picture is expected at 720 by 540 and in JPEG, the format the .jpg name asks
                // for.
                Assert.Equal(new Size(720, 540), picture.Size);
                Assert.Equal(System.Drawing.Imaging.ImageFormat.Jpeg, picture.RawFormat);
            }
        }

        [Fact]
        public void WebLinksFeedbackMailsAndTheTutorial()
        {
            string[] pages = { "http://www.product-site.example/fwlinkfaq.aspx", "http://www.product-site.example/fwlinkbug.aspx",
                "http://www.product-site.example/fwlinkvtutorials.aspx", "http://www.product-site.example/fwlinksocialmedia.aspx",
                "mailto:feedback@product-site.example?subject=&body=" };
            string log = WebPages.Catch(folder, pages);
            Host host = AddIn.Start();
            // These are five buttons for five addresses; every address must appear in the log
            // afterwards, in any order.
            foreach (string button in new[] { "btnOpenFAQs", "btnOpenReportBug", "btnOpenVideos", "btnShowYourLove", "button53" })
                host.Click(button);
            string opened = WebPages.Opened(log, "mailto:");
            Assert.All(pages, page => Assert.Contains(page, opened));
            // The site's own address is a file where the pages above need a folder: caught in a folder of its own.
            string site = Path.Combine(folder, "site");
            Directory.CreateDirectory(site);
            log = WebPages.Catch(site, "http://www.product-site.example");
            host.Click("btnOpenMelneRiaWebsite");
            Assert.Contains("http://www.product-site.example", WebPages.Opened(log, "http"));

            // The registry key made by AddIn.Start now points the install path at the test folder,
            // with a trailing slash.
            Registry.CurrentUser.OpenSubKey(@"Software\MelneRia", true).SetValue("InstallPath", folder + "/");
            var seen = TestDialogs.Run(() => host.Click("btnOpenTutorial"));
            Assert.StartsWith("The tutorial file is missing.", seen.Single());
            // An empty file is enough: the second click opens it as the active presentation.
            File.WriteAllText(Path.Combine(folder, "Tutorial.pptx"), "");
            host.Click("btnOpenTutorial");
            Assert.Equal(Path.Combine(folder, "Tutorial.pptx"), host.Application.ActivePresentation.FullName);
        }
    }
}
