/*
 * Provides a PowerPoint task pane whose controls store timeline display options as name/value tags
 * on the slide in the active window. Each handler fetches that slide again, writes one or more
 * tags with Tags.Add (which replaces any earlier value under the same name), and usually redraws
 * only when the slide's timelinetype tag is Roadmap, Standard, Phases or Rounded. The redraw is
 * done by a new Timeline calling ReadConfigureElements. The two color plates show and hide by
 * resizing their group boxes. A registry value under HKCU\Software\MelneRia is written by
 * chkDontShow and read back on load to decide whether that checkbox is visible.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace MelneRia
{
    /// <summary>
    /// Task-pane control whose handlers write timeline options as tags on the active slide and then
    /// ask a new Timeline to redraw. Each handler reads the active slide again, so nothing is cached
    /// between clicks.
    /// </summary>
    public class BoltOnsControl : UserControl
    {
        public BoltOnsControl()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Runs once when the control loads and only hands off to FadeControl, so the checkbox
        /// state is settled before the user sees the pane.
        /// </summary>
        private void BoltOnsControl_Load(object sender, EventArgs e)
        {
            FadeControl();
        }

        /// <summary>
        /// Reads ShowBoltonsTaskPane from HKCU\Software\MelneRia and hides chkDontShow only when
        /// the value is exactly "0".
        /// </summary>
        private void FadeControl()
        {
            string showBoltons = "";
            try
            {
                // If the key or value is absent, OpenSubKey or GetValue yields null and the
                // following call throws; the empty catch leaves showBoltons as "", which takes the
                // visible branch.
                Microsoft.Win32.RegistryKey rkHKCU = Microsoft.Win32.Registry.CurrentUser;
                using Microsoft.Win32.RegistryKey rkTestKey = rkHKCU.OpenSubKey(@"Software\MelneRia");
                showBoltons = rkTestKey.GetValue("ShowBoltonsTaskPane").ToString();
            }
            catch(Exception) { }

            // Any stored value other than "0" (for example "1", or nothing at all) leaves the
            // checkbox visible.
            if (showBoltons == "0")
            {
                chkDontShow.Visible = false;
            }
            else
            {
                chkDontShow.Visible = true;
            }
         }


        #region Today Marker


        /// <summary>
        /// Handles MouseUp on both today-marker radio buttons, so it runs on mouse release, not
        /// when Checked changes through the keyboard.
        /// </summary>
        private void AddTodayMarker(object sender, MouseEventArgs e)
        {

            PowerPoint.Slide s = null;

            try
            {
                // The window's View.Slide is cast to a Slide; an ExternalException from the
                // interop call means there is no usable slide.
                s = (PowerPoint.Slide)Globals.ThisAddIn.Application.ActiveWindow.View.Slide;
            }
            catch (System.Runtime.InteropServices.ExternalException)
            {
                // Unlike the other handlers, a failure here disables the whole pane rather than
                // just returning.
                Enabled = false; return;
            }

            // Both branches set Todaymarker to "true" and record the side in todaymarkerabove. If
            // neither button is checked, no tag changes, yet the redraw and the button enable
            // below still run.
            if (rTodayAbove.Checked == true)
            {
                s.Tags.Add("todaymarkerabove", "true");
                s.Tags.Add("Todaymarker", "true");

            }
            else if (rTodayBelow.Checked == true)
            {
                s.Tags.Add("todaymarkerabove", "false");
                s.Tags.Add("Todaymarker", "true");
            }

            // Only these four timelinetype values trigger a redraw; for any other value, including
            // an unset tag, the tags are stored but nothing is redrawn.
            if (s.Tags["timelinetype"] == "Roadmap" || s.Tags["timelinetype"] == "Standard" || s.Tags["timelinetype"] == "Phases" || s.Tags["timelinetype"] == "Rounded")
            {
                new Timeline().ReadConfigureElements();
            }

            // Enables Remove so it matches the marker just applied.
            btnDeleteTodayMarker.Enabled = true;

        }

        /// <summary>
        /// Clears the today marker by writing "false" to both tags rather than deleting them, so
        /// the redraw reads an explicit off state.
        /// </summary>
        private void DeleteTodayMarker(object sender, EventArgs e)
        {

            PowerPoint.Slide s = null;

            try
            {
                s = (PowerPoint.Slide)Globals.ThisAddIn.Application.ActiveWindow.View.Slide;
            }
            catch (System.Runtime.InteropServices.ExternalException)
            {
                return;
            }

            s.Tags.Add("Todaymarker", "false");
            s.Tags.Add("todaymarkerabove", "false");

            if (s.Tags["timelinetype"] == "Roadmap" || s.Tags["timelinetype"] == "Standard" || s.Tags["timelinetype"] == "Phases" || s.Tags["timelinetype"] == "Rounded")
            {
                new Timeline().ReadConfigureElements();
            }

            // Unchecks both radio buttons so the pane no longer shows a side for a marker that is
            // gone, then greys out Remove.
            rTodayAbove.Checked = false;
            rTodayBelow.Checked = false;
            btnDeleteTodayMarker.Enabled = false;

        }

        #endregion

        #region Elapsed Time
        // ELAPSED
        private void DeleteElapsedTime(object sender, EventArgs e)
        {

            // Turns off elapsed time by setting Elapsed to "false"; Elapsedstyle is left as it
            // was.
            PowerPoint.Slide s = null;

            try
            {
                s = (PowerPoint.Slide)Globals.ThisAddIn.Application.ActiveWindow.View.Slide;
            }
            catch (System.Runtime.InteropServices.ExternalException)
            {
                return;
            }


            s.Tags.Add("Elapsed", "false");

            if (s.Tags["timelinetype"] == "Roadmap" || s.Tags["timelinetype"] == "Standard" || s.Tags["timelinetype"] == "Phases" || s.Tags["timelinetype"] == "Rounded")
            {
                new Timeline().ReadConfigureElements();
            }

            // Resets the pane to match: neither thickness is chosen and Remove is disabled until
            // ApplyElapsedStyle runs again.
            rThick.Checked = false;
            rThin.Checked = false;
            btnDeleteElapsedTime.Enabled = false;
        }

        /// <summary>
        /// Runs on MouseUp of rThick or rThin and records the chosen thickness plus Elapsed =
        /// "true".
        /// </summary>
        private void ApplyElapsedStyle(object sender, MouseEventArgs e)
        {
            
                PowerPoint.Slide s = null;

                try
                {
                    s = (PowerPoint.Slide)Globals.ThisAddIn.Application.ActiveWindow.View.Slide;
                }
                catch (System.Runtime.InteropServices.ExternalException)
                {
                    return;
                }

                // Thick maps to the tag value "wide" and Thin to "thin"; with neither checked,
                // only the redraw and the button enable follow.
                if (rThick.Checked == true)
                {
                    s.Tags.Add("Elapsedstyle", "wide");
                    s.Tags.Add("Elapsed", "true");
                }
                else if (rThin.Checked == true)
                {
                    s.Tags.Add("Elapsedstyle", "thin");
                    s.Tags.Add("Elapsed", "true");
                }

                if (s.Tags["timelinetype"] == "Roadmap" || s.Tags["timelinetype"] == "Standard" || s.Tags["timelinetype"] == "Phases" || s.Tags["timelinetype"] == "Rounded")
                {
                    new Timeline().ReadConfigureElements();
                }

                // Enabled even when no style tag was written on this call.
                btnDeleteElapsedTime.Enabled = true;
            
        }

        #endregion

        #region Timebands

        /// <summary>
        /// Sets timebanddates to "remove", the same value ApplyTimebandDates writes when both
        /// checkboxes are clear; the checkboxes themselves are not changed.
        /// </summary>
        private void DeleteTimebandDates(object sender, EventArgs e)
        {

            PowerPoint.Slide s = null;

            try
            {
                s = (PowerPoint.Slide)Globals.ThisAddIn.Application.ActiveWindow.View.Slide;
            }
            catch (System.Runtime.InteropServices.ExternalException)
            {
                return;
            }

            s.Tags.Add("timebanddates", "remove");

            if (s.Tags["timelinetype"] == "Roadmap" || s.Tags["timelinetype"] == "Standard" || s.Tags["timelinetype"] == "Phases" || s.Tags["timelinetype"] == "Rounded")
            {
                new Timeline().ReadConfigureElements();
            }
        }

        /// <summary>
        /// Runs on MouseUp of chkLeft or chkRight and maps their combined state to one tag value.
        /// </summary>
        private void ApplyTimebandDates(object sender, MouseEventArgs e)
        {

            PowerPoint.Slide s = null;

            try
            {
                s = (PowerPoint.Slide)Globals.ThisAddIn.Application.ActiveWindow.View.Slide;
            }
            catch (System.Runtime.InteropServices.ExternalException)
            {
                return;
            }

            // The four branches cover every combination: both → "both", left only → "left", right
            // only → "right", neither → "remove". For example, ticking only Right writes "right".
            if (chkLeft.Checked == true && chkRight.Checked == true)
            {
                s.Tags.Add("timebanddates", "both");
            }

            else if (chkLeft.Checked == true && chkRight.Checked == false)
            {
                s.Tags.Add("timebanddates", "left");

            }

            else if (chkLeft.Checked == false && chkRight.Checked == true)
            {
                s.Tags.Add("timebanddates", "right");
            }

            else if (chkLeft.Checked == false && chkRight.Checked == false)
            {
                s.Tags.Add("timebanddates", "remove");
            }



            if (s.Tags["timelinetype"] == "Roadmap" || s.Tags["timelinetype"] == "Standard" || s.Tags["timelinetype"] == "Phases" || s.Tags["timelinetype"] == "Rounded")
            {
                new Timeline().ReadConfigureElements();
            }
        }
        #endregion

        // MARKER COLOR
        #region Set Colors
        private DialogResult ShowMyCC(ref Color SelectedColor)
        {
           using System.Windows.Forms.ColorDialog MyCC = new ColorDialog();

           // Determine whether the user selected a color.
           if (MyCC.ShowDialog() == DialogResult.OK)        {

               // On Cancel, SelectedColor keeps the value the caller passed in and Cancel is
               // returned.
               SelectedColor = MyCC.Color;
               return DialogResult.OK;

           }
           else 
               return DialogResult.Cancel;

        }

        /// <summary>
        /// Stores the elapsed-time color picked on officeColorPlate1 as the slide's MarkerColor
        /// tag, redraws, and collapses the plate.
        /// </summary>
        private void officeColorPlate1_SelectedColorChanged(object sender, EventArgs e)
        {
            PowerPoint.Slide s = null;

            try
            {
                s = (PowerPoint.Slide)Globals.ThisAddIn.Application.ActiveWindow.View.Slide;
            }
            catch (System.Runtime.InteropServices.ExternalException)
            {
                return;
            }

            // A slide whose timelinetype tag is empty is not treated as a timeline, so nothing is
            // stored.
            if (s.Tags["timelinetype"] == "")
            {
                return;
            }

            string red;
            string green;
            string blue;
            string colortheme;

            // Each channel is kept as decimal text (0–255) so it can be joined into the tag
            // string.
            red = officeColorPlate1.SelectedColor.R.ToString();
            green = officeColorPlate1.SelectedColor.G.ToString();
            blue = officeColorPlate1.SelectedColor.B.ToString();
            colortheme = officeColorPlate1.bColorTheme.ToString();

            // The tag is ordered blue, green, red, then the plate's bColorTheme flag. For the
            // plate's starting color (0, 114, 188) this gives "188,114,0," followed by that flag's
            // text.
            s.Tags.Add("MarkerColor", blue + "," + green + "," + red + "," + colortheme);

            if (s.Tags["timelinetype"] == "Roadmap" ||
             s.Tags["timelinetype"] == "Standard" ||
             s.Tags["timelinetype"] == "Phases" ||
              s.Tags["timelinetype"] == "Rounded")
            {
                new Timeline().ReadConfigureElements();
            }

            // Parses the channel strings back in red, green, blue order so the button shows the
            // same color as the tag.
            btnElapsedTimeColor.BackColor = Color.FromArgb(Int32.Parse(red),Int32.Parse(green),Int32.Parse(blue));
            // 120 is the collapsed height of gbElapsedTime, matching MouseLeaveElapsedColorPlate
            // and the designer size.
            gbElapsedTime.Height = 120;
            officeColorPlate1.Visible = false;

        }

        /// <summary>
        /// Opens the timeline color plate. The plate sits at y 58 and is 127 high, so the group
        /// grows to 192 to show it in full.
        /// </summary>
        private void OpenTimebandColor(object sender, EventArgs e)
        {
            officeColorPlateTimeband.Visible = true;
            gbTimebandColor.Height = 192;
            btnTimebandColor.FlatAppearance.BorderColor = Color.Gray;
        }

        /// <summary>
        /// Opens the elapsed color plate. The plate sits at y 114 and is 127 high (bottom at 241),
        /// so 250 leaves room below it.
        /// </summary>
        private void ValueElapsedColor(object sender, EventArgs e)
        {
            officeColorPlate1.Visible = true;
            gbElapsedTime.Height = 250;
            btnElapsedTimeColor.FlatAppearance.BorderColor = Color.Gray;
        }

        /// <summary>
        /// Collapses the timeline color plate back to the group's designer height of 67 when the
        /// pointer leaves it.
        /// </summary>
        private void MouseLeaveTimebandColorPlate(object sender, EventArgs e)
        {
            officeColorPlateTimeband.Hide();
            gbTimebandColor.Height = 67;
        }

        /// <summary>
        /// Wired to officeColorPlate1.MouseLeave. It returns gbElapsedTime to its collapsed height
        /// of 120.
        /// </summary>
        private void MouseLeaveElapsedColorPlate(object sender, EventArgs e)
        {
            officeColorPlate1.Hide();
            gbElapsedTime.Height = 120;
        }

        /// <summary>
        /// This hover handler and the three after it only switch the color buttons' flat borders
        /// between DimGray (hover) and Gray (normal).
        /// </summary>
        private void ElapsedMouseHover(object sender, EventArgs e)
        {
            btnElapsedTimeColor.FlatAppearance.BorderColor = Color.DimGray;
        }

        private void ElapsedMouseLeave(object sender, EventArgs e)
        {
            btnElapsedTimeColor.FlatAppearance.BorderColor = Color.Gray;
        }

        private void TimebandMouseHover(object sender, EventArgs e)
        {
            btnTimebandColor.FlatAppearance.BorderColor = Color.DimGray;
        }

        private void TimebandMouseLeave(object sender, EventArgs e)
        {
            btnTimebandColor.FlatAppearance.BorderColor = Color.Gray;
        }



        /// <summary>
        /// ColorPaletteSelected handler for officeColorPlateTimeband; it works like ShowMyCC,
        /// returning the dialog color by ref on OK and Cancel otherwise.
        /// </summary>
        private DialogResult officeColorPlateTimebandUseCC(ref Color SelectedColor)
        {
            using System.Windows.Forms.ColorDialog MyCC = new ColorDialog();

            // Determine whether the user selected a color.
            if (MyCC.ShowDialog() == DialogResult.OK)
            {

                SelectedColor = MyCC.Color;
                return DialogResult.OK;

            }
            else
                return DialogResult.Cancel;

        }

        /// <summary>
        /// Stores the timeline color picked on officeColorPlateTimeband as TimebandColor, using the
        /// same empty-timelinetype check as the elapsed color handler.
        /// </summary>
        private void officeColorPlateTimeband_SelectedColorChanged(object sender, EventArgs e)
        {
            PowerPoint.Slide s = null;

            try
            {
                s = (PowerPoint.Slide)Globals.ThisAddIn.Application.ActiveWindow.View.Slide;
            }
            catch (System.Runtime.InteropServices.ExternalException)
            {
                return;
            }

            if (s.Tags["timelinetype"] == "")
            {
                return;
            }

            string red;
            string green;
            string blue;
            string colortheme;

            red = officeColorPlateTimeband.SelectedColor.R.ToString();
            green = officeColorPlateTimeband.SelectedColor.G.ToString();
            blue = officeColorPlateTimeband.SelectedColor.B.ToString();
            colortheme = officeColorPlateTimeband.bColorTheme.ToString();

            // Uses the same blue,green,red,theme order as MarkerColor.
            s.Tags.Add("TimebandColor", blue + "," + green + "," + red + "," + colortheme);
            // This redraw runs for any non-empty timelinetype; it does not apply the four-type
            // check used by the other handlers.
            new Timeline().ReadConfigureElements();
            
            // Rebuilds the button color from the R, G, B strings, then collapses the group back to
            // 67 and hides the plate.
            btnTimebandColor.BackColor = Color.FromArgb(Int32.Parse(red), Int32.Parse(green), Int32.Parse(blue));
            gbTimebandColor.Height = 67;
            officeColorPlateTimeband.Visible = false;
        }

        #endregion

        #region Intervals
        /// <summary>
        /// Wired to the text "&lt; Left" button: sets the text left and the date right, and clears
        /// the horizontal connector.
        /// </summary>
        private void SetIntervalClear(object sender, EventArgs e)
        {
            PowerPoint.Slide s = null;

            try
            {
                s = (PowerPoint.Slide)Globals.ThisAddIn.Application.ActiveWindow.View.Slide;
            }
            catch (System.Runtime.InteropServices.ExternalException)
            {
                return;
            }



            s.Tags.Add("IntervalHorizConnector", "false");
            // button15 and InvalidateControl keep the ribbon's btnConnectorHorizontal in step with
            // the IntervalHorizConnector tag just set to "false"; invalidating makes the ribbon
            // query that control's state again.
            Globals.ThisAddIn.RibbonInstance.button15 = false;
            Globals.ThisAddIn.RibbonInstance.ribbon.InvalidateControl("btnConnectorHorizontal");

            // Text and date are placed on opposite sides, text left and date right.
            s.Tags.Add("Intervaltext", "left");
            s.Tags.Add("Intervaldate", "right");

            if (s.Tags["timelinetype"] == "Roadmap" || s.Tags["timelinetype"] == "Standard" || s.Tags["timelinetype"] == "Phases" || s.Tags["timelinetype"] == "Rounded")
            {
                new Timeline().ReadConfigureElements();
            }

        }

        /// <summary>
        /// Centers the interval text and clears the connector; Intervaldate is left unchanged.
        /// </summary>
        private void SetIntervalCenter(object sender, EventArgs e)
        {
            PowerPoint.Slide s = null;

            try
            {
                s = (PowerPoint.Slide)Globals.ThisAddIn.Application.ActiveWindow.View.Slide;
            }
            catch (System.Runtime.InteropServices.ExternalException)
            {
                return;
            }

            s.Tags.Add("IntervalHorizConnector", "false");
            Globals.ThisAddIn.RibbonInstance.button15 = false;
            Globals.ThisAddIn.RibbonInstance.ribbon.InvalidateControl("btnConnectorHorizontal");

            s.Tags.Add("Intervaltext", "center");

            if (s.Tags["timelinetype"] == "Roadmap" || s.Tags["timelinetype"] == "Standard" || s.Tags["timelinetype"] == "Phases" || s.Tags["timelinetype"] == "Rounded")
            {
                new Timeline().ReadConfigureElements();
            }

        }

        /// <summary>
        /// Mirror of SetIntervalClear: text goes right and the date goes left, with the connector
        /// cleared.
        /// </summary>
        private void SetIntervalRightBoth(object sender, EventArgs e)
        {
            PowerPoint.Slide s = null;

            try
            {
                s = (PowerPoint.Slide)Globals.ThisAddIn.Application.ActiveWindow.View.Slide;
            }
            catch (System.Runtime.InteropServices.ExternalException)
            {
                return;
            }



            s.Tags.Add("IntervalHorizConnector", "false");
            Globals.ThisAddIn.RibbonInstance.button15 = false;
            Globals.ThisAddIn.RibbonInstance.ribbon.InvalidateControl("btnConnectorHorizontal");

            s.Tags.Add("Intervaltext", "right");
            s.Tags.Add("Intervaldate", "left");

            if (s.Tags["timelinetype"] == "Roadmap" || s.Tags["timelinetype"] == "Standard" || s.Tags["timelinetype"] == "Phases" || s.Tags["timelinetype"] == "Rounded")
            {
                new Timeline().ReadConfigureElements();
            }
        }

        /// <summary>
        /// Puts the date on the left. The connector is cleared and the ribbon flag reset after the
        /// tags are written.
        /// </summary>
        private void SetLeftIntervalDate(object sender, EventArgs e)
        {
            PowerPoint.Slide s = null;

            try
            {
                s = (PowerPoint.Slide)Globals.ThisAddIn.Application.ActiveWindow.View.Slide;
            }
            catch (System.Runtime.InteropServices.ExternalException)
            {
                return;
            }

            s.Tags.Add("IntervalHorizConnector", "false");

            // Keeps text and date from sharing a side: text already on the left is moved right.
            // Center or right text stays where it is.
            if (s.Tags["Intervaltext"] == "left")
            {
                s.Tags.Add("Intervaltext", "right");
            }

            s.Tags.Add("Intervaldate", "left");

            Globals.ThisAddIn.RibbonInstance.button15 = false;
            Globals.ThisAddIn.RibbonInstance.ribbon.InvalidateControl("btnConnectorHorizontal");

            if (s.Tags["timelinetype"] == "Roadmap" || s.Tags["timelinetype"] == "Standard" || s.Tags["timelinetype"] == "Phases" || s.Tags["timelinetype"] == "Rounded")
            {
                new Timeline().ReadConfigureElements();
            }
        }

        /// <summary>
        /// Puts the date on the right. Unlike SetLeftIntervalDate, it leaves IntervalHorizConnector
        /// and the ribbon flag as they were.
        /// </summary>
        private void SetRightIntervalDate(object sender, EventArgs e)
        {
            PowerPoint.Slide s = null;

            try
            {
                s = (PowerPoint.Slide)Globals.ThisAddIn.Application.ActiveWindow.View.Slide;
            }
            catch (System.Runtime.InteropServices.ExternalException)
            {
                return;
            }

            // Text already on the right moves left, so text and date stay on opposite sides.
            if (s.Tags["Intervaltext"] == "right")
            {
                s.Tags.Add("Intervaltext", "left");
            }

            s.Tags.Add("Intervaldate", "right");

            if (s.Tags["timelinetype"] == "Roadmap" || s.Tags["timelinetype"] == "Standard" || s.Tags["timelinetype"] == "Phases" || s.Tags["timelinetype"] == "Rounded")
            {
                new Timeline().ReadConfigureElements();
            }
        }

        /// <summary>
        /// Split dates are paired with centered text; both tags are set together and the connector
        /// state is not touched.
        /// </summary>
        private void SetIntervalSplitDates(object sender, EventArgs e)
        {
            PowerPoint.Slide s = null;

            try
            {
                s = (PowerPoint.Slide)Globals.ThisAddIn.Application.ActiveWindow.View.Slide;
            }
            catch (System.Runtime.InteropServices.ExternalException)
            {
                return;
            }

                s.Tags.Add("Intervaltext", "center");
                s.Tags.Add("Intervaldate", "split");

                if (s.Tags["timelinetype"] == "Roadmap" || s.Tags["timelinetype"] == "Standard" || s.Tags["timelinetype"] == "Phases" || s.Tags["timelinetype"] == "Rounded")
                {
                    new Timeline().ReadConfigureElements();
                }
            
        }

        #endregion

        /// <summary>
        /// Saves the checkbox as ShowBoltonsTaskPane: "0" when checked and "1" when cleared, the
        /// value FadeControl reads on the next load.
        /// </summary>
        private void chkDontShow_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkDontShow.Checked == true)
                {
                    Microsoft.Win32.RegistryKey rkHKCU = Microsoft.Win32.Registry.CurrentUser;
                    using Microsoft.Win32.RegistryKey rkTestKey = rkHKCU.OpenSubKey(@"Software\MelneRia", true);
                    // OpenSubKey is called with write access; if the key does not exist it returns
                    // null, and the value is silently not written.
                    if (rkTestKey != null) 
                        rkTestKey.SetValue("ShowBoltonsTaskPane", "0");
                }
                else
                {
                    Microsoft.Win32.RegistryKey rkHKCU = Microsoft.Win32.Registry.CurrentUser;
                    using Microsoft.Win32.RegistryKey rkTestKey = rkHKCU.OpenSubKey(@"Software\MelneRia",true);
                    if (rkTestKey != null) 
                        rkTestKey.SetValue("ShowBoltonsTaskPane", "1");
                }
            }

            catch 
            {
                // Any exception from the registry calls, such as a denied write, is reported with
                // this message box instead of being propagated.
                System.Windows.Forms.MessageBox.Show("There was an error accessing the registry.  You may not have permission to modify the registry.  Try running this application as an Administrator.", "MelneRia");                
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Container for designer-created components, released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupToday;
        private System.Windows.Forms.GroupBox gbElapsedTime;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox gbEndCaps;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.PictureBox pictureBox7;
        private System.Windows.Forms.PictureBox pictureBox6;
        /// <summary>
        /// The option controls from here on are public, so they can be read or set from outside the
        /// class.
        /// </summary>
        public System.Windows.Forms.RadioButton rTodayAbove;
        public System.Windows.Forms.RadioButton rTodayBelow;
        public System.Windows.Forms.RadioButton rThin;
        public System.Windows.Forms.RadioButton rThick;
        public System.Windows.Forms.CheckBox chkRight;
        public System.Windows.Forms.CheckBox chkLeft;
        public System.Windows.Forms.Button btnDeleteTodayMarker;
        public System.Windows.Forms.Button btnDeleteElapsedTime;
        /// <summary>
        /// Color palette for the elapsed-time (MarkerColor) setting. Its SelectedColor, bColorTheme
        /// and events are used by the handlers above.
        /// </summary>
        private Owf.Controls.ColorPlate officeColorPlate1;
        private System.Windows.Forms.Button btnIntervalTextCenter;
        private System.Windows.Forms.Button btnIntervalTextRight;
        private System.Windows.Forms.Button btnIntervalTextLeft;
        private System.Windows.Forms.Button btnIntervalDateSplit;
        private System.Windows.Forms.Button btnIntervalDateRight;
        private System.Windows.Forms.Button btnIntervalDateLeft;
        private System.Windows.Forms.Label lblDatePosition;
        private System.Windows.Forms.Label lblTextPosition;
        public System.Windows.Forms.Button btnElapsedTimeColor;
        private System.Windows.Forms.GroupBox gbTimebandColor;
        public System.Windows.Forms.Button btnTimebandColor;
        /// <summary>
        /// Color palette for TimebandColor, wired to the timeline color handlers in the same way
        /// officeColorPlate1 is wired to the elapsed ones.
        /// </summary>
        private Owf.Controls.ColorPlate officeColorPlateTimeband;
        public System.Windows.Forms.CheckBox chkDontShow;

        /// <summary>
        /// Disposes the components container when disposing is true, then lets UserControl release
        /// the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places every child control and attaches the handlers. Radio buttons and the
        /// end-cap checkboxes use MouseUp, the buttons use Click, and the plates use
        /// SelectedColorChanged, ColorPaletteSelected and MouseLeave.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BoltOnsControl));
            this.groupToday = new System.Windows.Forms.GroupBox();
            this.btnDeleteTodayMarker = new System.Windows.Forms.Button();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.rTodayBelow = new System.Windows.Forms.RadioButton();
            this.rTodayAbove = new System.Windows.Forms.RadioButton();
            this.officeColorPlate1 = new Owf.Controls.ColorPlate();
            this.gbElapsedTime = new System.Windows.Forms.GroupBox();
            this.btnElapsedTimeColor = new System.Windows.Forms.Button();
            this.btnDeleteElapsedTime = new System.Windows.Forms.Button();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.rThin = new System.Windows.Forms.RadioButton();
            this.rThick = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblTextPosition = new System.Windows.Forms.Label();
            this.lblDatePosition = new System.Windows.Forms.Label();
            this.btnIntervalDateSplit = new System.Windows.Forms.Button();
            this.btnIntervalTextCenter = new System.Windows.Forms.Button();
            this.btnIntervalDateRight = new System.Windows.Forms.Button();
            this.btnIntervalDateLeft = new System.Windows.Forms.Button();
            this.btnIntervalTextRight = new System.Windows.Forms.Button();
            this.btnIntervalTextLeft = new System.Windows.Forms.Button();
            this.gbEndCaps = new System.Windows.Forms.GroupBox();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.chkRight = new System.Windows.Forms.CheckBox();
            this.chkLeft = new System.Windows.Forms.CheckBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.gbTimebandColor = new System.Windows.Forms.GroupBox();
            this.btnTimebandColor = new System.Windows.Forms.Button();
            this.officeColorPlateTimeband = new Owf.Controls.ColorPlate();
            this.chkDontShow = new System.Windows.Forms.CheckBox();
            this.groupToday.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.gbElapsedTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.gbEndCaps.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.gbTimebandColor.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupToday
            // 
            this.groupToday.BackColor = System.Drawing.Color.Transparent;
            this.groupToday.Controls.Add(this.btnDeleteTodayMarker);
            this.groupToday.Controls.Add(this.pictureBox3);
            this.groupToday.Controls.Add(this.pictureBox2);
            this.groupToday.Controls.Add(this.rTodayBelow);
            this.groupToday.Controls.Add(this.rTodayAbove);
            this.groupToday.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupToday.Location = new System.Drawing.Point(19, 50);
            this.groupToday.Name = "groupToday";
            this.groupToday.Size = new System.Drawing.Size(218, 73);
            this.groupToday.TabIndex = 2;
            this.groupToday.TabStop = false;
            this.groupToday.Text = "Today Marker";
            // 
            // btnDeleteTodayMarker
            // 
            this.btnDeleteTodayMarker.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnDeleteTodayMarker.Image = global::MelneRia.Properties.Resources.delete;
            this.btnDeleteTodayMarker.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDeleteTodayMarker.Location = new System.Drawing.Point(129, 26);
            this.btnDeleteTodayMarker.Name = "btnDeleteTodayMarker";
            this.btnDeleteTodayMarker.Size = new System.Drawing.Size(77, 36);
            this.btnDeleteTodayMarker.TabIndex = 2;
            this.btnDeleteTodayMarker.Text = "     Remove";
            this.btnDeleteTodayMarker.UseVisualStyleBackColor = true;
            this.btnDeleteTodayMarker.Click += new System.EventHandler(this.DeleteTodayMarker);
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(30, 45);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(16, 16);
            this.pictureBox3.TabIndex = 5;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(30, 22);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(16, 16);
            this.pictureBox2.TabIndex = 4;
            this.pictureBox2.TabStop = false;
            // 
            // rTodayBelow
            // 
            this.rTodayBelow.AutoSize = true;
            this.rTodayBelow.Location = new System.Drawing.Point(69, 45);
            this.rTodayBelow.Name = "rTodayBelow";
            this.rTodayBelow.Size = new System.Drawing.Size(54, 17);
            this.rTodayBelow.TabIndex = 1;
            this.rTodayBelow.TabStop = true;
            this.rTodayBelow.Text = "Below";
            this.rTodayBelow.UseVisualStyleBackColor = true;
            this.rTodayBelow.MouseUp += new System.Windows.Forms.MouseEventHandler(this.AddTodayMarker);
            // 
            // rTodayAbove
            // 
            this.rTodayAbove.AutoSize = true;
            this.rTodayAbove.Location = new System.Drawing.Point(69, 24);
            this.rTodayAbove.Name = "rTodayAbove";
            this.rTodayAbove.Size = new System.Drawing.Size(56, 17);
            this.rTodayAbove.TabIndex = 0;
            this.rTodayAbove.TabStop = true;
            this.rTodayAbove.Text = "Above";
            this.rTodayAbove.UseVisualStyleBackColor = true;
            this.rTodayAbove.MouseUp += new System.Windows.Forms.MouseEventHandler(this.AddTodayMarker);
            // 
            // officeColorPlate1
            // 
            this.officeColorPlate1.BackColor = System.Drawing.Color.Transparent;
            this.officeColorPlate1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.officeColorPlate1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.officeColorPlate1.Location = new System.Drawing.Point(8, 114);
            this.officeColorPlate1.Name = "office2007ColorPlate1";
            this.officeColorPlate1.SelectedColor = System.Drawing.Color.FromArgb(0, 114, 188);
            this.officeColorPlate1.Size = new System.Drawing.Size(201, 127);
            this.officeColorPlate1.TabIndex = 8;
            this.officeColorPlate1.Visible = false;
            this.officeColorPlate1.SelectedColorChanged += new System.EventHandler(this.officeColorPlate1_SelectedColorChanged);
            this.officeColorPlate1.ColorPaletteSelected += new Owf.Controls.ColorPlate.ColorPaletteSelectedHandler(this.ShowMyCC);
            this.officeColorPlate1.MouseLeave += new System.EventHandler(this.MouseLeaveElapsedColorPlate);
            // 
            // gbElapsedTime
            // 
            this.gbElapsedTime.BackColor = System.Drawing.Color.Transparent;
            this.gbElapsedTime.Controls.Add(this.officeColorPlate1);
            this.gbElapsedTime.Controls.Add(this.btnElapsedTimeColor);
            this.gbElapsedTime.Controls.Add(this.btnDeleteElapsedTime);
            this.gbElapsedTime.Controls.Add(this.pictureBox5);
            this.gbElapsedTime.Controls.Add(this.pictureBox4);
            this.gbElapsedTime.Controls.Add(this.rThin);
            this.gbElapsedTime.Controls.Add(this.rThick);
            this.gbElapsedTime.Location = new System.Drawing.Point(19, 129);
            this.gbElapsedTime.Name = "gbElapsedTime";
            this.gbElapsedTime.Size = new System.Drawing.Size(218, 120);
            this.gbElapsedTime.TabIndex = 3;
            this.gbElapsedTime.TabStop = false;
            this.gbElapsedTime.Text = "Elapsed Time";
            // 
            // btnElapsedTimeColor
            // 
            this.btnElapsedTimeColor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnElapsedTimeColor.ForeColor = System.Drawing.Color.White;
            this.btnElapsedTimeColor.Location = new System.Drawing.Point(22, 78);
            this.btnElapsedTimeColor.Name = "btnElapsedTimeColor";
            this.btnElapsedTimeColor.Size = new System.Drawing.Size(176, 30);
            this.btnElapsedTimeColor.TabIndex = 3;
            this.btnElapsedTimeColor.Text = "Elapsed Time Color";
            this.btnElapsedTimeColor.UseVisualStyleBackColor = true;
            this.btnElapsedTimeColor.Click += new System.EventHandler(this.ValueElapsedColor);
            this.btnElapsedTimeColor.MouseLeave += new System.EventHandler(this.ElapsedMouseLeave);
            this.btnElapsedTimeColor.MouseHover += new System.EventHandler(this.ElapsedMouseHover);
            // 
            // btnDeleteElapsedTime
            // 
            this.btnDeleteElapsedTime.Image = global::MelneRia.Properties.Resources.delete;
            this.btnDeleteElapsedTime.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDeleteElapsedTime.Location = new System.Drawing.Point(121, 31);
            this.btnDeleteElapsedTime.Name = "btnDeleteElapsedTime";
            this.btnDeleteElapsedTime.Size = new System.Drawing.Size(77, 36);
            this.btnDeleteElapsedTime.TabIndex = 2;
            this.btnDeleteElapsedTime.Text = "     Remove";
            this.btnDeleteElapsedTime.UseVisualStyleBackColor = true;
            this.btnDeleteElapsedTime.Click += new System.EventHandler(this.DeleteElapsedTime);
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox5.Image")));
            this.pictureBox5.Location = new System.Drawing.Point(22, 45);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(16, 16);
            this.pictureBox5.TabIndex = 7;
            this.pictureBox5.TabStop = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new System.Drawing.Point(22, 25);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(16, 16);
            this.pictureBox4.TabIndex = 7;
            this.pictureBox4.TabStop = false;
            // 
            // rThin
            // 
            this.rThin.AutoSize = true;
            this.rThin.Location = new System.Drawing.Point(61, 48);
            this.rThin.Name = "rThin";
            this.rThin.Size = new System.Drawing.Size(46, 17);
            this.rThin.TabIndex = 1;
            this.rThin.TabStop = true;
            this.rThin.Text = "Thin";
            this.rThin.UseVisualStyleBackColor = true;
            this.rThin.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ApplyElapsedStyle);
            // 
            // rThick
            // 
            this.rThick.AutoSize = true;
            this.rThick.Location = new System.Drawing.Point(61, 28);
            this.rThick.Name = "rThick";
            this.rThick.Size = new System.Drawing.Size(52, 17);
            this.rThick.TabIndex = 0;
            this.rThick.TabStop = true;
            this.rThick.Text = "Thick";
            this.rThick.UseVisualStyleBackColor = true;
            this.rThick.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ApplyElapsedStyle);
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.Transparent;
            this.groupBox2.Controls.Add(this.chkDontShow);
            this.groupBox2.Controls.Add(this.lblTextPosition);
            this.groupBox2.Controls.Add(this.lblDatePosition);
            this.groupBox2.Controls.Add(this.btnIntervalDateSplit);
            this.groupBox2.Controls.Add(this.btnIntervalTextCenter);
            this.groupBox2.Controls.Add(this.btnIntervalDateRight);
            this.groupBox2.Controls.Add(this.btnIntervalDateLeft);
            this.groupBox2.Controls.Add(this.btnIntervalTextRight);
            this.groupBox2.Controls.Add(this.btnIntervalTextLeft);
            this.groupBox2.Enabled = false;
            this.groupBox2.Location = new System.Drawing.Point(19, 387);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(218, 132);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Interval";
            this.groupBox2.Visible = false;
            // 
            // lblTextPosition
            // 
            this.lblTextPosition.AutoSize = true;
            this.lblTextPosition.Location = new System.Drawing.Point(11, 23);
            this.lblTextPosition.Name = "lblTextPosition";
            this.lblTextPosition.Size = new System.Drawing.Size(68, 13);
            this.lblTextPosition.TabIndex = 3;
            this.lblTextPosition.Text = "Text Position";
            // 
            // lblDatePosition
            // 
            this.lblDatePosition.AutoSize = true;
            this.lblDatePosition.Location = new System.Drawing.Point(11, 76);
            this.lblDatePosition.Name = "lblDatePosition";
            this.lblDatePosition.Size = new System.Drawing.Size(70, 13);
            this.lblDatePosition.TabIndex = 3;
            this.lblDatePosition.Text = "Date Position";
            // 
            // btnIntervalDateSplit
            // 
            this.btnIntervalDateSplit.Location = new System.Drawing.Point(80, 95);
            this.btnIntervalDateSplit.Name = "btnIntervalDateSplit";
            this.btnIntervalDateSplit.Size = new System.Drawing.Size(60, 23);
            this.btnIntervalDateSplit.TabIndex = 4;
            this.btnIntervalDateSplit.Text = "Split";
            this.btnIntervalDateSplit.UseVisualStyleBackColor = true;
            this.btnIntervalDateSplit.Click += new System.EventHandler(this.SetIntervalSplitDates);
            // 
            // btnIntervalTextCenter
            // 
            this.btnIntervalTextCenter.Location = new System.Drawing.Point(80, 42);
            this.btnIntervalTextCenter.Name = "btnIntervalTextCenter";
            this.btnIntervalTextCenter.Size = new System.Drawing.Size(60, 23);
            this.btnIntervalTextCenter.TabIndex = 1;
            this.btnIntervalTextCenter.Text = "Center";
            this.btnIntervalTextCenter.UseVisualStyleBackColor = true;
            this.btnIntervalTextCenter.Click += new System.EventHandler(this.SetIntervalCenter);
            // 
            // btnIntervalDateRight
            // 
            this.btnIntervalDateRight.Location = new System.Drawing.Point(146, 95);
            this.btnIntervalDateRight.Name = "btnIntervalDateRight";
            this.btnIntervalDateRight.Size = new System.Drawing.Size(60, 23);
            this.btnIntervalDateRight.TabIndex = 5;
            this.btnIntervalDateRight.Text = "Right >";
            this.btnIntervalDateRight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnIntervalDateRight.UseVisualStyleBackColor = true;
            this.btnIntervalDateRight.Click += new System.EventHandler(this.SetRightIntervalDate);
            // 
            // btnIntervalDateLeft
            // 
            this.btnIntervalDateLeft.Location = new System.Drawing.Point(14, 95);
            this.btnIntervalDateLeft.Name = "btnIntervalDateLeft";
            this.btnIntervalDateLeft.Size = new System.Drawing.Size(60, 23);
            this.btnIntervalDateLeft.TabIndex = 3;
            this.btnIntervalDateLeft.Text = "< Left";
            this.btnIntervalDateLeft.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnIntervalDateLeft.UseVisualStyleBackColor = true;
            this.btnIntervalDateLeft.Click += new System.EventHandler(this.SetLeftIntervalDate);
            // 
            // btnIntervalTextRight
            // 
            this.btnIntervalTextRight.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnIntervalTextRight.Location = new System.Drawing.Point(146, 42);
            this.btnIntervalTextRight.Name = "btnIntervalTextRight";
            this.btnIntervalTextRight.Size = new System.Drawing.Size(60, 23);
            this.btnIntervalTextRight.TabIndex = 2;
            this.btnIntervalTextRight.Text = "Right >";
            this.btnIntervalTextRight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnIntervalTextRight.UseVisualStyleBackColor = true;
            this.btnIntervalTextRight.Click += new System.EventHandler(this.SetIntervalRightBoth);
            // 
            // btnIntervalTextLeft
            // 
            this.btnIntervalTextLeft.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnIntervalTextLeft.Location = new System.Drawing.Point(14, 42);
            this.btnIntervalTextLeft.Name = "btnIntervalTextLeft";
            this.btnIntervalTextLeft.Padding = new System.Windows.Forms.Padding(1);
            this.btnIntervalTextLeft.Size = new System.Drawing.Size(60, 23);
            this.btnIntervalTextLeft.TabIndex = 0;
            this.btnIntervalTextLeft.Text = "< Left";
            this.btnIntervalTextLeft.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnIntervalTextLeft.UseVisualStyleBackColor = true;
            this.btnIntervalTextLeft.Click += new System.EventHandler(this.SetIntervalClear);
            // 
            // gbEndCaps
            // 
            this.gbEndCaps.BackColor = System.Drawing.Color.Transparent;
            this.gbEndCaps.Controls.Add(this.pictureBox7);
            this.gbEndCaps.Controls.Add(this.pictureBox6);
            this.gbEndCaps.Controls.Add(this.chkRight);
            this.gbEndCaps.Controls.Add(this.chkLeft);
            this.gbEndCaps.Location = new System.Drawing.Point(19, 328);
            this.gbEndCaps.Name = "gbEndCaps";
            this.gbEndCaps.Size = new System.Drawing.Size(218, 53);
            this.gbEndCaps.TabIndex = 4;
            this.gbEndCaps.TabStop = false;
            this.gbEndCaps.Text = "End Caps";
            // 
            // pictureBox7
            // 
            this.pictureBox7.Image = global::MelneRia.Properties.Resources.MarkerEndCap;
            this.pictureBox7.Location = new System.Drawing.Point(116, 26);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(16, 16);
            this.pictureBox7.TabIndex = 9;
            this.pictureBox7.TabStop = false;
            // 
            // pictureBox6
            // 
            this.pictureBox6.Image = global::MelneRia.Properties.Resources.MarkerEndCapLeft;
            this.pictureBox6.Location = new System.Drawing.Point(30, 26);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(16, 16);
            this.pictureBox6.TabIndex = 8;
            this.pictureBox6.TabStop = false;
            // 
            // chkRight
            // 
            this.chkRight.AutoSize = true;
            this.chkRight.Location = new System.Drawing.Point(138, 25);
            this.chkRight.Name = "chkRight";
            this.chkRight.Size = new System.Drawing.Size(51, 17);
            this.chkRight.TabIndex = 1;
            this.chkRight.Text = "Right";
            this.chkRight.UseVisualStyleBackColor = true;
            this.chkRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ApplyTimebandDates);
            // 
            // chkLeft
            // 
            this.chkLeft.AutoSize = true;
            this.chkLeft.Location = new System.Drawing.Point(52, 25);
            this.chkLeft.Name = "chkLeft";
            this.chkLeft.Size = new System.Drawing.Size(44, 17);
            this.chkLeft.TabIndex = 0;
            this.chkLeft.Text = "Left";
            this.chkLeft.UseVisualStyleBackColor = true;
            this.chkLeft.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ApplyTimebandDates);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::MelneRia.Properties.Resources.header_L;
            this.pictureBox1.Location = new System.Drawing.Point(-143, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(400, 40);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 5;
            this.pictureBox1.TabStop = false;
            // 
            // gbTimebandColor
            // 
            this.gbTimebandColor.BackColor = System.Drawing.Color.Transparent;
            this.gbTimebandColor.Controls.Add(this.btnTimebandColor);
            this.gbTimebandColor.Controls.Add(this.officeColorPlateTimeband);
            this.gbTimebandColor.Location = new System.Drawing.Point(19, 255);
            this.gbTimebandColor.Name = "gbTimebandColor";
            this.gbTimebandColor.Size = new System.Drawing.Size(218, 67);
            this.gbTimebandColor.TabIndex = 4;
            this.gbTimebandColor.TabStop = false;
            this.gbTimebandColor.Text = "Timeline Color";
            // 
            // btnTimebandColor
            // 
            this.btnTimebandColor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnTimebandColor.ForeColor = System.Drawing.Color.White;
            this.btnTimebandColor.Location = new System.Drawing.Point(22, 22);
            this.btnTimebandColor.Name = "btnTimebandColor";
            this.btnTimebandColor.Size = new System.Drawing.Size(176, 30);
            this.btnTimebandColor.TabIndex = 0;
            this.btnTimebandColor.Text = "Timeline Color";
            this.btnTimebandColor.UseVisualStyleBackColor = true;
            this.btnTimebandColor.Click += new System.EventHandler(this.OpenTimebandColor);
            this.btnTimebandColor.MouseLeave += new System.EventHandler(this.TimebandMouseLeave);
            this.btnTimebandColor.MouseHover += new System.EventHandler(this.TimebandMouseHover);
            // 
            // officeColorPlateTimeband
            // 
            this.officeColorPlateTimeband.BackColor = System.Drawing.Color.Transparent;
            this.officeColorPlateTimeband.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.officeColorPlateTimeband.Cursor = System.Windows.Forms.Cursors.Hand;
            this.officeColorPlateTimeband.Location = new System.Drawing.Point(8, 58);
            this.officeColorPlateTimeband.Name = "office2007ColorPlateTimeband";
            this.officeColorPlateTimeband.SelectedColor = System.Drawing.Color.FromArgb(0, 114, 188);
            this.officeColorPlateTimeband.Size = new System.Drawing.Size(201, 127);
            this.officeColorPlateTimeband.TabIndex = 12;
            this.officeColorPlateTimeband.Visible = false;
            this.officeColorPlateTimeband.SelectedColorChanged += new System.EventHandler(this.officeColorPlateTimeband_SelectedColorChanged);
            this.officeColorPlateTimeband.ColorPaletteSelected += new Owf.Controls.ColorPlate.ColorPaletteSelectedHandler(this.officeColorPlateTimebandUseCC);
            this.officeColorPlateTimeband.MouseLeave += new System.EventHandler(this.MouseLeaveTimebandColorPlate);
            // 
            // chkDontShow
            // 
            this.chkDontShow.AutoSize = true;
            this.chkDontShow.BackColor = System.Drawing.Color.Transparent;
            this.chkDontShow.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.chkDontShow.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.chkDontShow.Location = new System.Drawing.Point(0, 3);
            this.chkDontShow.Name = "chkDontShow";
            this.chkDontShow.Size = new System.Drawing.Size(175, 17);
            this.chkDontShow.TabIndex = 7;
            this.chkDontShow.Text = "Don't auto-show this task pane.";
            this.chkDontShow.UseVisualStyleBackColor = false;
            this.chkDontShow.CheckedChanged += new System.EventHandler(this.chkDontShow_CheckedChanged);
            // 
            // BoltOnsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = global::MelneRia.Properties.Resources.wizbg;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.gbElapsedTime);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.gbTimebandColor);
            this.Controls.Add(this.gbEndCaps);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupToday);
            this.Name = "BoltOnsControl";
            this.Size = new System.Drawing.Size(257, 594);
            this.Load += new System.EventHandler(this.BoltOnsControl_Load);
            this.groupToday.ResumeLayout(false);
            this.groupToday.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.gbElapsedTime.ResumeLayout(false);
            this.gbElapsedTime.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.gbEndCaps.ResumeLayout(false);
            this.gbEndCaps.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.gbTimebandColor.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion


     }
}
