/*
 * Exercises the timeline settings dialog and the welcome screen. Tests open FormConfigureTimeline
 * either through the ribbon's settings button or directly with ShowDialog, and change its controls
 * inside the TestDialogs.Run callback. They then check the shown slide's tags, the in-memory data
 * on Globals.ThisAddIn, and values under the current user's settings key read through Setting. The
 * welcome test starts the add-in with the intro forced on. It catches the page that the video
 * button opens, using a temporary folder that the finally block removes.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Win32;
using TestSupport;
using Xunit;

namespace MelneRia.Tests
{
    public class SettingsAndWelcomeTests
    {
        /// <summary>
        /// Reads one value of the settings key as text. Convert.ToString turns a missing value into
        /// an empty string, but a missing key throws, because OpenSubKey then returns null.
        /// </summary>
        static string Setting(string name) => Convert.ToString(Registry.CurrentUser.OpenSubKey(@"Software\MelneRia").GetValue(name));

        [Fact]
        public void SettingsShowTheSlideAndOkWritesAManualRangeUnitAndFormatsThenRedraws()
        {
            var host = AddIn.WithTimeline();
            Slide slide = host.Shown();
            // The first (shortest) format of a list, which the user leaves as it is.
            slide.Tags.Add("IntervalDateFormat", "M/d");
            slide.Tags.Add("TimescaleDateFormat", "MM");
            var seen = new System.Collections.Generic.List<string>();
            TestDialogs.Run(() => host.Click("btnSettings"), form =>
            {
                if (!(form is FormConfigureTimeline)) return;
                // The dialog opens with the fixture's values: automatic range on, scale slider at
                // 3 and the milestone format M/d/yy.
                Assert.True(TestDialogs.Find<CheckBox>(form, "chkautotimescale").Checked);
                Assert.Equal(3, TestDialogs.Find<TrackBar>(form, "trkbrTimeScale").Value);
                Assert.Equal("M/d/yy", TestDialogs.Find<ComboBox>(form, "cmbFormat").Text);
                // Clearing the automatic box makes the two date pickers the range that OK stores.
                TestDialogs.Find<CheckBox>(form, "chkautotimescale").Checked = false;
                TestDialogs.Find<DateTimePicker>(form, "usrDateTimeStartDate").Value = new DateTime(2026, 1, 5);
                TestDialogs.Find<DateTimePicker>(form, "usrDateTimeEndDate").Value = new DateTime(2026, 3, 20);
                // Slider position 4 is stored as the unit Weeks, as the tag and data checks below
                // show.
                TestDialogs.Find<TrackBar>(form, "trkbrTimeScale").Value = 4;
                // Index 5, the sixth entry of the format list, is written as the milestone format
                // MM/dd/yyyy.
                TestDialogs.Find<ComboBox>(form, "cmbFormat").SelectedIndex = 5;
                TestDialogs.Find<Button>(form, "btnOK").PerformClick();
            });

            // Dates are stored as Convert.ToString text, so the expected strings are built the
            // same way under the current culture.
            Assert.Equal(Convert.ToString(new DateTime(2026, 1, 5)), slide.Tags["ConfigureTimescaleStartDate"]);
            Assert.Equal(Convert.ToString(new DateTime(2026, 3, 20)), slide.Tags["ConfigureTimescaleEndDate"]);
            Assert.Equal("False", slide.Tags["ConfigureAutomaticflag"]);
            Assert.Equal("Weeks", slide.Tags["Timescalepoint"]);
            Assert.Equal("MM/dd/yyyy", slide.Tags["MilestoneDateFormat"]);
            // The two formats set before the dialog opened survive OK unchanged.
            Assert.Equal("M/d", slide.Tags["IntervalDateFormat"]);
            Assert.Equal("MM", slide.Tags["TimescaleDateFormat"]);
            // OK also updates the add-in's in-memory data, not only the slide tags.
            Assert.Equal("Weeks", Globals.ThisAddIn._Data.TimescalePoint);
            // Sunday 4 January to Saturday 21 March: 11 weeks on the redrawn scale.
            Assert.Equal(11, slide.Tagged("TimeScalValueFont").Count);
        }

        [Fact]
        public void SettingsRefuseAStartAfterTheEndAndChangeNothing()
        {
            var host = AddIn.WithTimeline();
            Slide slide = host.Shown();
            string start = slide.Tags["ConfigureTimescaleStartDate"];
            // Opened directly rather than through the ribbon, yet the checks below read the shown
            // slide's tags.
            var boxes = TestDialogs.Run(() => new FormConfigureTimeline().ShowDialog(), form =>
            {
                if (!(form is FormConfigureTimeline)) return;
                TestDialogs.Find<CheckBox>(form, "chkautotimescale").Checked = false;
                TestDialogs.Find<DateTimePicker>(form, "usrDateTimeStartDate").Value = new DateTime(2026, 5, 1);
                // The end date is three months before the start.
                TestDialogs.Find<DateTimePicker>(form, "usrDateTimeEndDate").Value = new DateTime(2026, 2, 1);
                TestDialogs.Find<Button>(form, "btnOK").PerformClick();
            });
            Assert.Contains("Timeline start date should be earlier than the end date.", boxes);
            // After the refusal, the stored start date and the automatic flag True are untouched.
            Assert.Equal(start, slide.Tags["ConfigureTimescaleStartDate"]);
            Assert.Equal("True", slide.Tags["ConfigureAutomaticflag"]);
        }

        [Fact]
        public void ApplicationTabWritesEachPreferenceAndTheEuropeanSettingSwitchesTheFormats()
        {
            AddIn.WithTimeline();
            string[] usFormats = null, europeanFormats = null;
            // No OK is pressed here, yet the four registry values below are written by the time
            // the dialog is gone.
            TestDialogs.Run(() => new FormConfigureTimeline().ShowDialog(), form =>
            {
                if (!(form is FormConfigureTimeline)) return;
                var formats = TestDialogs.Find<ComboBox>(form, "cmbFormat");
                // Format values are read from the combo's Item objects before and after the
                // European box is checked, to see the list rebuilt.
                usFormats = formats.Items.Cast<FormConfigureTimeline.Item>().Select(i => i.Value).ToArray();
                TestDialogs.Find<CheckBox>(form, "checkShowWelcomeScreen").Checked = true;
                TestDialogs.Find<CheckBox>(form, "chkMileOverlap").Checked = true;
                TestDialogs.Find<CheckBox>(form, "chkShowBoltonsTaskPane").Checked = true;
                TestDialogs.Find<CheckBox>(form, "chkEuropeanDateFormat").Checked = true;
                europeanFormats = formats.Items.Cast<FormConfigureTimeline.Item>().Select(i => i.Value).ToArray();
            });
            Assert.Equal("1", Setting("ShowIntro"));
            Assert.Equal("1", Setting("ShowOverlapWarning"));
            Assert.Equal("1", Setting("ShowBoltonsTaskPane"));
            Assert.Equal("1", Setting("EuropeanDateFormat"));
            // A fresh dialog reports the saved European choice as locale 1.
            Assert.Equal("1", new FormConfigureTimeline().GetSelectedLocale());
            Assert.Contains("M/d/yy", usFormats);
            Assert.Contains("d/M/yy", europeanFormats);
            Assert.DoesNotContain("M/d/yy", europeanFormats);
        }

        [Fact]
        public void WelcomeScreenShowsAtStartAndDontShowAgainTurnsItOff()
        {
            // A unique temporary folder for each run, deleted in finally.
            string folder = Path.Combine(Path.GetTempPath(), "welcome-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string pages = WebPages.Catch(folder, "http://www.product-site.example/fwlinkvideo.aspx");
            try
            {
                bool pictures = false;
                // Starts with the intro forced on, so exactly one dialog, the welcome screen, is
                // expected.
                var seen = TestDialogs.Run(() => AddIn.Start(showIntro: true), form =>
                {
                    // The callback checks that the picture box has an image, opens the video link,
                    // ticks don't-show-again and closes the form.
                    pictures = TestDialogs.Find<PictureBox>(form, "pictureBox2").Image != null;
                    TestDialogs.Find<Button>(form, "btnWatchVideo").PerformClick();
                    TestDialogs.Find<CheckBox>(form, "chkDontShow").Checked = true;
                    form.Close();
                });
                Assert.Single(seen);
                Assert.True(pictures);
                // Ticking the box writes ShowIntro as 0.
                Assert.Equal("0", Setting("ShowIntro"));
                Assert.Contains("fwlinkvideo.aspx", WebPages.Opened(pages));
            }
            finally
            {
                // The catch is released before the folder is deleted. Both happen in finally, so a
                // failed assertion still cleans up.
                WebPages.Release();
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void FormShowLoveOpens()
        {
            AddIn.Start();
            // Opens the form directly; exactly one dialog is expected.
            var seen = TestDialogs.Run(() => new FormShowLove().ShowDialog());
            Assert.Single(seen);
        }
    }
}
