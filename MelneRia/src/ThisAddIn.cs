namespace MelneRia
{
    using System;
    using System.Collections.Generic;
    using Microsoft.Office.Core;
    using Microsoft.Office.Tools;
    using Microsoft.Win32;
    using PowerPoint = Microsoft.Office.Interop.PowerPoint;

    /// <summary>The add-in the host loads; Globals.ThisAddIn is the one it loaded.</summary>
    public partial class ThisAddIn
    {
        /// <summary>The host's application.</summary>
        public PowerPoint.Application Application;

        /// <summary>What the add-in keeps for the slide being worked on.</summary>
        public SlideData _Data = new SlideData();

        public class SlideData
        {
            /// <summary>The timescale unit: Days, Weeks, Months, Quarters or Years.</summary>
            public string TimescalePoint = "Months";
        }

        /// <summary>The ribbon the host loaded.</summary>
        public Ribbon RibbonInstance;

        /// <summary>The bolt-ons task pane beside the slide.</summary>
        public CustomTaskPane BoltOnsTaskPane;

        public ThisAddIn(PowerPoint.Application application)
        {
            Application = application;
            Globals.ThisAddIn = this;
        }

        /// <summary>The host hands its ribbon the object this returns.</summary>
        public IRibbonExtensibility CreateRibbonExtensibilityObject()
        {
            RibbonInstance = new Ribbon();
            return RibbonInstance;
        }

        /// <summary>
        /// Start-up: the add-in's registry key, the bolt-ons task pane (hidden until asked for) and
        /// the welcome screen, unless the user turned it off.
        /// </summary>
        public void ThisAddIn_Startup(object sender, EventArgs e)
        {
            RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\MelneRia");
            string showIntro = Convert.ToString(key.GetValue("ShowIntro", "1"));
            key.Close();
            BoltOnsTaskPane = new CustomTaskPane(new BoltOnsControl(), "Bolt-ons");
            if (showIntro != "0")
            {
                new FormWelcome().ShowDialog();
            }
        }

        /// <summary>The shown slide, or null when none is.</summary>
        PowerPoint.Slide ShownSlide()
        {
            try
            {
                return Application.ActiveWindow.View.Slide;
            }
            catch (System.Runtime.InteropServices.ExternalException)
            {
                return null;
            }
        }

        /// <summary>Enables or disables the ribbon's timeline controls.</summary>
        public void SetRibbonButtonState(bool enabled)
        {
            Ribbon r = RibbonInstance;
            r.enableButtonGroup = r.enableIntervalComboBoxes = enabled;
            r.button27 = r.Button55 = r.button37 = r.button39 = r.button28 = r.button30 = enabled;
            r.button51 = r.button52 = r.button57 = enabled;
            DrawTimeline();
        }

        /// <summary>Has the ribbon ask every control's state again after a drawing.</summary>
        public void DrawTimeline()
        {
            if (RibbonInstance != null && RibbonInstance.ribbon != null)
                RibbonInstance.ribbon.Invalidate();
        }

        public void SetBoltOnsButton(bool pressed)
        {
            RibbonInstance.IsTaskPaneVisible = pressed;
        }

        /// <summary>Shows the bolt-ons pane; the shown slide remembers it.</summary>
        public void ShowTaskPane()
        {
            SetTaskPane(true);
            RefreshTaskPane();
        }

        public void HideTaskPane()
        {
            SetTaskPane(false);
        }

        void SetTaskPane(bool visible)
        {
            BoltOnsTaskPane.Visible = visible;
            PowerPoint.Slide slide = ShownSlide();
            if (slide != null)
                slide.Tags.Add("BoltOnsTaskPaneEnabled", visible ? "true" : "false");
        }

        /// <summary>Sets the pane's choices from the shown slide's tags.</summary>
        public void RefreshTaskPane()
        {
            PowerPoint.Slide slide = ShownSlide();
            if (slide == null)
                return;
            var pane = (BoltOnsControl)BoltOnsTaskPane.Control;
            bool today = slide.Tags["Todaymarker"] == "true";
            pane.rTodayAbove.Checked = today && slide.Tags["todaymarkerabove"] == "true";
            pane.rTodayBelow.Checked = today && slide.Tags["todaymarkerabove"] != "true";
            bool elapsed = slide.Tags["Elapsed"] == "true";
            pane.rThick.Checked = elapsed && slide.Tags["Elapsedstyle"] != "thin";
            pane.rThin.Checked = elapsed && slide.Tags["Elapsedstyle"] == "thin";
            string dates = slide.Tags["timebanddates"];
            pane.chkLeft.Checked = dates == "left" || dates == "both";
            pane.chkRight.Checked = dates == "right" || dates == "both";
        }

        /// <summary>After the slide changed style: the pane follows it.</summary>
        public void TaskPaneCanvasBitmap()
        {
            RefreshTaskPane();
        }

        /// <summary>
        /// After a new timeline: the pane follows the slide now shown, and shows when the user asked
        /// for it after every new timeline (ShowBoltonsTaskPane "1").
        /// </summary>
        public void UpdateTaskPaneImageControl()
        {
            RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\MelneRia");
            bool show = key != null && Convert.ToString(key.GetValue("ShowBoltonsTaskPane")) == "1";
            key?.Close();
            if (show)
            {
                ShowTaskPane();
                SetBoltOnsButton(true);
            }
            else
            {
                RefreshTaskPane();
            }
        }

        /// <summary>
        /// The theme colours of the colour plate (Office's default theme) by their blue and green
        /// parts, which is how a theme colour is kept in a colour tag ("B,G,R,ARGB,theme").
        /// </summary>
        static readonly Dictionary<int, MsoThemeColorIndex> themeColors = new Dictionary<int, MsoThemeColorIndex>
        {
            { ThemeKey(0, 0), MsoThemeColorIndex.msoThemeColorDark1 },
            { ThemeKey(255, 255), MsoThemeColorIndex.msoThemeColorLight1 },
            { ThemeKey(125, 73), MsoThemeColorIndex.msoThemeColorDark2 },
            { ThemeKey(225, 236), MsoThemeColorIndex.msoThemeColorLight2 },
            { ThemeKey(189, 129), MsoThemeColorIndex.msoThemeColorAccent1 },
            { ThemeKey(77, 80), MsoThemeColorIndex.msoThemeColorAccent2 },
            { ThemeKey(89, 187), MsoThemeColorIndex.msoThemeColorAccent3 },
            { ThemeKey(162, 100), MsoThemeColorIndex.msoThemeColorAccent4 },
            { ThemeKey(198, 172), MsoThemeColorIndex.msoThemeColorAccent5 },
            { ThemeKey(70, 150), MsoThemeColorIndex.msoThemeColorAccent6 },
        };

        static int ThemeKey(int blue, int green)
        {
            return blue * 256 + green;
        }

        /// <summary>The theme colour whose blue and green parts these are; Accent1 for any other colour.</summary>
        public MsoThemeColorIndex _GetColorIndex(int blue, int green)
        {
            MsoThemeColorIndex index;
            return themeColors.TryGetValue(ThemeKey(blue, green), out index) ? index : MsoThemeColorIndex.msoThemeColorAccent1;
        }
    }

    public sealed partial class Globals
    {
        public static ThisAddIn ThisAddIn { get; internal set; }
    }
}
