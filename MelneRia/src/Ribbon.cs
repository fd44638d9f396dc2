/*
 * Ribbon callbacks for a PowerPoint add-in that builds timelines and stores every timeline setting
 * as a tag on the slide. Most callbacks do the same three steps: read the shown slide, write tags,
 * then redraw. Redrawing either rebuilds the shapes with Timeline.CreateTimeline, using milestone
 * and interval lists re-read from tagged shapes, or reapplies the tags with ReadConfigureElements.
 * GetMilestones and GetIntervals clear and refill the shared lists, so they must run before those
 * lists are edited. Bool fields hold the states GetPressed and GetEnabled report, and
 * ThisAddIn.DrawTimeline invalidates the ribbon so it asks for them again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Tools;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.VisualBasic;
using Microsoft.Win32;
using Office = Microsoft.Office.Core;

namespace MelneRia
{
    [ComVisible(true)]
    public class Ribbon : Microsoft.Office.Core.IRibbonExtensibility
    {
        #region Members

        /// <summary>
        /// Set in Ribbon_Load. The IsTaskPaneVisible setter and ThisAddIn.DrawTimeline use it to
        /// make the host ask again for control states. The setter dereferences it without a check,
        /// so that property must not be set before the ribbon has loaded.
        /// </summary>
        public Microsoft.Office.Core.IRibbonUI ribbon;
        /// <summary>
        /// Filled by GetIntervals from the slide's interval timescale tags, and only when the slide
        /// has intervals. Until then it holds the time this ribbon object was created.
        /// </summary>
        private DateTime timescaleStartDateBackup = DateTime.Now;
        private DateTime timescaleEndDateBackup = DateTime.Now;
        /// <summary>
        /// Filled by GetMilestones from the milestone timescale tags, and only when milestones were
        /// found. Until then it holds the creation time.
        /// </summary>
        private DateTime calculateTimescaleStartDate = DateTime.Now;
        private DateTime calculateTimescaleEndDate = DateTime.Now;
        /// <summary>
        /// Both GetMilestones and GetIntervals write these from the configure timescale tags
        /// whenever the shown slide has any tags.
        /// </summary>
        private DateTime configuretimescalestartdate = DateTime.Now;
        private DateTime configuretimescaleenddate = DateTime.Now;
        /// <summary>
        /// Shared lists that GetMilestones and GetIntervals clear and refill from the shown slide.
        /// Callbacks edit the entries in place and pass both lists to Timeline.CreateTimeline, so a
        /// fresh read must come before every edit.
        /// </summary>
        List<Milestone> milestones = new List<Milestone>();
        List<Interval> intervals = new List<Interval>();
        /// <summary>
        /// Backing value for IsTaskPaneVisible, returned by boltOnPressed.
        /// </summary>
        public bool isTaskPaneVisible;
        /// <summary>
        /// The public bool fields below are the states that GetPressed and GetEnabled return.
        /// Control ids and field names often differ: button36 reports button11, button43 reports
        /// button22 and button44 reports button21. The mapping exists only in those two switches,
        /// in OnToggleButton and in ThisAddIn.SetRibbonButtonState, so all of them must change
        /// together.
        /// </summary>
        public bool button1pressed;
        public bool button2pressed;
        public bool button3pressed;
        public bool button4;
        public bool button5;
        public bool button14;
        public bool button15;
        public bool button16;
        public bool button17;
        public bool button12;
        public bool button13;
        public bool button18;
        public bool button19;
        public bool button20;
        public bool button21;
        public bool button22;
        public bool button6;
        public bool button8;
        public bool button9;
        public bool button10;
        public bool button11;
        public bool button23;
        public bool button24;
        public bool button26;
        public bool button27;
        public bool button28;
        public bool button30;
        public bool button33;
        public bool button37;
        public bool button39;
        public bool button51;
        public bool button52;
        public bool Button55;
        public bool button56;
        public bool button57;
        public bool button58;
        /// <summary>
        /// Enables the chronology-table button in GetEnabled. ThisAddIn.SetRibbonButtonState sets
        /// it together with the other enable flags.
        /// </summary>
        public bool enableIntervalComboBoxes;
        /// <summary>
        /// Limits RMilestone's notice to one showing per ribbon instance.
        /// </summary>
        private bool expiredMessageShown;
        public string skin = "Months";
        /// <summary>
        /// Pressed state that GetPressed reports for BoltOnsRibbonButton. OnToggleButton sets it
        /// from the slide's BoltOnsTaskPaneEnabled tag, not from the pressed argument.
        /// </summary>
        public bool boltOnButtonEnabled;
        /// <summary>
        /// GetEnabled returns this for every control id it does not list. It starts true, so those
        /// controls are usable before any timeline exists.
        /// </summary>
        public bool enableButtonGroup = true;
        /// <summary>
        /// Set in Ribbon_Load. btnAcceptChanges_Click reads the shown slide through it, while the
        /// other callbacks go through Globals.ThisAddIn.Application.
        /// </summary>
        public Microsoft.Office.Interop.PowerPoint.Application PPTapp;
        #endregion

        #region IRibbonExtensibility Members

        public Ribbon()
        {
        }

        /// <summary>
        /// The host calls this to get the ribbon XML. ribbonID is ignored, so every ribbon id gets
        /// the same markup. GetResourceText returns null when no embedded resource matches the
        /// name.
        /// </summary>
        public string GetCustomUI(string ribbonID)
        {
        
            return GetResourceText("MelneRia.Ribbon.xml");
        
        }

        #endregion

        #region Ribbon Callbacks

        public void Ribbon_Load(Microsoft.Office.Core.IRibbonUI ribbonUI)
        {
            // Keeping the IRibbonUI is what lets later callbacks invalidate controls. Invalidate
            // makes the host call GetPressed and GetEnabled again for every control.
            this.ribbon = ribbonUI;
            PPTapp = Globals.ThisAddIn.Application;
            ribbonUI.Invalidate();
        }

        //Add events to powerpoint
        private void myPPt_AfterPresentationOpen(Microsoft.Office.Interop.PowerPoint.Presentation Pres)
        {
             
        }

        private void myPPt_PresentationClose(Microsoft.Office.Interop.PowerPoint.Presentation Pres)
        {
           
        }
        /// <summary>
        /// The four style thumbnails come from typed resources as new Bitmap copies. Any other name
        /// must be an embedded icon under the MelneRia.Resources. prefix. Otherwise
        /// GetManifestResourceStream returns null and the Icon constructor throws.
        /// </summary>
        public System.Drawing.Bitmap LoadImage(string imageName)
        {
            switch (imageName)
            {
                case "TLStandard_S.png":
                    return new System.Drawing.Bitmap(MelneRia.Properties.Resources.TLStandard_S);
                case "TLPhases_S.png":
                    return new System.Drawing.Bitmap(MelneRia.Properties.Resources.TLPhases_S);
                case "TLGantt_S.png":
                    return new System.Drawing.Bitmap(MelneRia.Properties.Resources.TLGantt_S);
                case "TLIntervals_S.png":
                    return new System.Drawing.Bitmap(MelneRia.Properties.Resources.TLIntervals_S);
            }

            System.Reflection.Assembly myAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            System.IO.Stream myStream = myAssembly.GetManifestResourceStream("MelneRia.Resources." + imageName);
            var image = new System.Drawing.Icon(myStream).ToBitmap();
            myStream.Close();
            return image;
        }

        /// <summary>
        /// Opens the interval editor modally. Nothing is redrawn here after it closes.
        /// </summary>
        public void btnEditIntervalsTable_Click(Office.IRibbonControl control)
        {
            EditIntervalsTable intervalsTable = new EditIntervalsTable();
            intervalsTable.ShowDialog();

        }
        #region Boltons
        
        /// <summary>
        /// Setting the property also invalidates BoltOnsRibbonButton, so the host asks
        /// boltOnPressed for the new state. ThisAddIn.SetBoltOnsButton is the setter used in this
        /// document.
        /// </summary>
        public bool IsTaskPaneVisible
        {
            get { return isTaskPaneVisible;}
            set
            {
                isTaskPaneVisible = value;
                this.ribbon.InvalidateControl("BoltOnsRibbonButton");
            }
        }
        #endregion

        /// <summary>
        /// Returns the stored flag, not the pane's actual visibility.
        /// </summary>
        public bool boltOnPressed(Office.IRibbonControl control)
        {
            return isTaskPaneVisible;
        }

        /// <summary>
        /// Handles the gel and flat style buttons. If reading the active view's slide fails with an
        /// ExternalException (COMException derives from it), for example when no slide is shown,
        /// the click is ignored.
        /// </summary>
        public void ConvertStyleFlatOrGel_Click(Office.IRibbonControl control)
        {
            Slide currentSlide = null;

            try
            {
                
                currentSlide = (Slide)Globals.ThisAddIn.Application.ActiveWindow.View.Slide;
            }
            catch (System.Runtime.InteropServices.ExternalException)
            {
                return;
            }

            // Milestones and intervals are read before the style tag changes. CreateTimeline then
            // rebuilds them under the new setting.
            GetMilestones();
            GetIntervals();
            switch (control.Id)
            {
                case "btnChangeStyleGel":
                    // Tags.Add replaces any existing value for the same name, so repeated clicks
                    // just overwrite the style tag.
                    currentSlide.Tags.Add("3deffect", "true");
                    break;
                case "btnChangeStyleFlat":
                    currentSlide.Tags.Add("3deffect", "false");
                    break;
            }
            // Only the four timeline types are rebuilt. A missing tag reads as an empty string, so
            // on any other slide the style tag is written and nothing is redrawn.
            if (currentSlide.Tags["timelinetype"] == "Roadmap" || currentSlide.Tags["timelinetype"] == "Standard" || currentSlide.Tags["timelinetype"] == "Phases" || currentSlide.Tags["timelinetype"] == "Rounded")
            {
                Timeline timeline = new Timeline();
                timeline.CreateTimeline(milestones, intervals);
                // TaskPaneCanvasBitmap only refreshes the bolt-ons pane from the slide's tags, so
                // the pane shows the new style.
                Globals.ThisAddIn.TaskPaneCanvasBitmap();
            }
        }

        /// <summary>
        /// Converts the slide's timeline type from the gallery choice. selectedIndex 0 to 3 picks
        /// Standard, Rounded, Phases and Roadmap. Any other index changes no type but still runs
        /// the 3D sync and the rebuild below with the current type.
        /// </summary>
        public void ConvertStyle_Click(Office.IRibbonControl control, string selectedId, int selectedIndex)
        {
            Slide currentSlide = null;

            try
            {
                
                currentSlide = (Slide)Globals.ThisAddIn.Application.ActiveWindow.View.Slide;
            }
            catch (System.Runtime.InteropServices.ExternalException)
            {
                return;
            }

            // Both lists are read before the type changes, so they hold the existing timeline's
            // items. The cases below edit these copies, and CreateTimeline rebuilds from them.
            GetMilestones();
            GetIntervals();

            switch (selectedIndex){

                case 0:

                    // Choosing the type the slide already has returns before anything is written,
                    // so there is no redraw and no ribbon update.
                    if (currentSlide.Tags["timelinetype"] == "Standard")
                        {
                            return;
                        }
                        
                        // PowerPoint tag names are case-insensitive, so this writes the same tag
                        // the check above reads. SetTimelineTypeProperties then overwrites every
                        // style tag with the defaults of the new type.
                        currentSlide.Tags.Add("TimelineType", "Standard");
                        SetTimelineTypeProperties(currentSlide);

                        // Only intervals whose colour follows the timeline, is unset (the enum's
                        // zero value) or is Timeline are changed. Intervals with any other colour
                        // keep it through the conversion. ColorRGB is emptied along with the
                        // reset.
                        if (intervals.Count != 0)
                        {
                            for (int i = 0; i < intervals.Count; i++)
                                {
                                    //Intervals that follow the timeline or are not set go back to 'Default'
                                    if (intervals[i].Color == Interval.IntervalColor.SameAsTimeline || intervals[i].Color == 0 || intervals[i].Color == Interval.IntervalColor.Timeline)
                                        {
                                            intervals[i].Color = Interval.IntervalColor.Default;
                                            intervals[i].ColorRGB = "";
                                        }
                                }
                        }

                        //Pickup Milestone through this loop
                        if (milestones.Count == 0)
                        {
                            break;
                        }
                        
                        // For Standard and Roadmap, Pointing_Down_Left is false; Rounded and
                        // Phases set it true.
                        for (int n = 0; n < milestones.Count; n++)
                            {
                                milestones[n].Pointing_Up_Right = true;
                                milestones[n].Pointing_Down_Left = false;
                            }
                        break;

                case 1:

                    //Get the existing slide values of the timelinetype
                    if (currentSlide.Tags["timelinetype"] == "Rounded")
                    { 
                        return;
                    }

                    // For Rounded, SetTimelineTypeProperties also hides the today marker and makes
                    // the band thin, rounded and placed at the bottom. It writes TimebandColor
                    // only when the slide has none.
                    currentSlide.Tags.Add("TimelineType", "Rounded");
                    SetTimelineTypeProperties(currentSlide);

                    if (intervals.Count != 0)
                    {
                        for (int i = 0; i < intervals.Count; i++)
                        {
                            //Intervals that follow the timeline or are not set adopt the timeline color
                            if (intervals[i].Color == Interval.IntervalColor.SameAsTimeline || intervals[i].Color == 0 || intervals[i].Color == Interval.IntervalColor.Timeline)
                            {
                                // Rounded ties these intervals to the timeline colour instead of
                                // resetting them to Default, as Standard and Phases do.
                                intervals[i].Color = Interval.IntervalColor.Timeline;
                                intervals[i].ColorRGB = "";
                            }
                        }
                    }


                    //Pickup Milestone through this loop
                    if (milestones.Count == 0)
                    {
                        break;
                    }
                    
                    for (int n = 0; n < milestones.Count; n++)
                    {
                        milestones[n].Pointing_Up_Right = true;
                        milestones[n].Pointing_Down_Left = true;
                    }
                    break;

                case 2:

                    //Get the existing slide values of the timelinetype
                    if (currentSlide.Tags["timelinetype"] == "Phases")
                    {
                        return;
                    }
                    // Phases defaults put the band at the bottom, thick interval bands above it,
                    // and the today marker above the band.
                    currentSlide.Tags.Add("TimelineType", "Phases");
                    SetTimelineTypeProperties(currentSlide);
                    if (intervals.Count != 0)
                    {
                        for (int i = 0; i < intervals.Count; i++)
                        {
                            //Intervals that follow the timeline or are not set go back to 'Default'
                            if (intervals[i].Color == Interval.IntervalColor.SameAsTimeline || intervals[i].Color == 0 || intervals[i].Color == Interval.IntervalColor.Timeline)
                            {
                                intervals[i].Color = Interval.IntervalColor.Default;
                                intervals[i].ColorRGB = "";
                            }
                        }
                    }

                    //Pickup Milestone through this loop
                    if (milestones.Count == 0)
                    {
                        break;
                    }
                    
                    for (int n = 0; n < milestones.Count; n++)
                    {
                        milestones[n].Pointing_Up_Right = true;
                        milestones[n].Pointing_Down_Left = true;
                    }
                    break;
                case 3:

                    //Get the existing slide values of the timelinetype
                   if (currentSlide.Tags["timelinetype"] == "Roadmap")
                    {
                        return;
                    }
                    // Roadmap defaults keep the band in the middle with rounded ends and do not
                    // write TimebandColor.
                    currentSlide.Tags.Add("TimelineType", "Roadmap");
                    SetTimelineTypeProperties(currentSlide);
                    if (intervals.Count != 0)
                    {
                        //Set interval Colors
                        for (int i = 0; i < intervals.Count; i++)
                        {
                            //Intervals that follow the timeline or are not set become 'same as timeline'
                            if (intervals[i].Color == Interval.IntervalColor.SameAsTimeline || intervals[i].Color == 0 || intervals[i].Color == Interval.IntervalColor.Timeline)
                            {
                                // Only the colour mode becomes SameAsTimeline; ColorRGB keeps its
                                // value in this branch.
                                intervals[i].Color = Interval.IntervalColor.SameAsTimeline;
                            }
                        }
                     }

                    //Pickup Milestone through this loop
                    if (milestones.Count == 0)
                    {
                        break;
                    }
                   
                    if (milestones.Count != 0)
                        {
                            for (int n = 0; n < milestones.Count; n++)
                                {
                                    milestones[n].Pointing_Up_Right = true;
                                    milestones[n].Pointing_Down_Left = false;
                                }
                        }
                    break;
                default:
                    break;
            }

            //Retrieve the current value of the tag
            if (currentSlide.Tags["3deffect"] == "true"){
                currentSlide.Tags.Add("3deffect", "true");
                button18=false;
                button17=true;
            }
            else{
                currentSlide.Tags.Add("3deffect", "false");
                button18=true;
                button17=false;
            }
            // The pane is refreshed only when the slide records it as open. ThisAddIn.SetTaskPane
            // writes this tag whenever the pane is shown or hidden.
            if (currentSlide.Tags["BoltOnsTaskPaneEnabled"] == "true"){
                Globals.ThisAddIn.RefreshTaskPane();
            }
            Timeline timeline = new Timeline();
            timeline.CreateTimeline(milestones, intervals);
            // Both calls only invalidate the ribbon, and SetRibbonButtonState also enables every
            // timeline control. The host then reads back the flags set above.
            Globals.ThisAddIn.DrawTimeline();
            Globals.ThisAddIn.SetRibbonButtonState(true);
        }

        /// <summary>
        /// Applies the configuration with Timeline.ConfigureElements. If the slide has the bolt-ons
        /// pane open, it hides and shows the pane again, which rewrites the slide's pane tag and
        /// reloads the pane's choices from the tags.
        /// </summary>
        public void btnAcceptChanges_Click(Office.IRibbonControl control)
        {
            Timeline timeline = new Timeline();
            timeline.ConfigureElements();
            Slide currentSlide = (Slide)PPTapp.ActiveWindow.View.Slide;
            if (currentSlide.Tags["BoltOnsTaskPaneEnabled"] == "true"){
                Globals.ThisAddIn.HideTaskPane();
                Globals.ThisAddIn.ShowTaskPane();
                Globals.ThisAddIn.RefreshTaskPane();
            }
            Globals.ThisAddIn.DrawTimeline();
            Globals.ThisAddIn.SetRibbonButtonState(true);

        }

        public void btnAboutMelneRia_Click(Office.IRibbonControl control)
        {
            AboutMelneRia about = new AboutMelneRia();
            about.ShowDialog();
        }

        /// <summary>
        /// Inserts a slide right after the current timeline. The new slide holds a milestone table
        /// and an interval table built from the timeline's tagged shapes, plus a caption with the
        /// timescale dates.
        /// </summary>
        public void btnCreateChronology_Click(Office.IRibbonControl control)
        {
            Presentation currentPresentation;
            Slide currentSlide;
            Microsoft.Office.Interop.PowerPoint.Application PPTapp = Globals.ThisAddIn.Application;
            string titleText = "";
            // Fixed layout values in points: the caption sits at 105 and the first table at 133.
            // tableLeft and tableWidth are recomputed from the slide width further down.
            float tableLeft = 120;
            float tableTop = 133;
            float captionTop = 105;
            float tableWidth = 0;
            // Index of the next table shape on the new slide. A title-only slide starts with its
            // title placeholder as shape 1, so the first table added is shape 2.
            int shapeIndex = 2;
            string sourceStart = "";
            string sourceEnd = "";

            try
            {
                
                currentPresentation = PPTapp.ActivePresentation;
                currentSlide = (Slide)Globals.ThisAddIn.Application.ActiveWindow.View.Slide;
                // CreateTimeline stored these dates with Convert.ToString in the current culture,
                // so Convert.ToDateTime reads them back under the same culture. They are then cut
                // to date-only text for the caption.
                sourceStart = currentSlide.Tags["ActualTimescaleStartDate"];
                sourceEnd = currentSlide.Tags["ActualTimescaleEndDate"];

                DateTime StartDate=  Convert.ToDateTime(sourceStart);
                DateTime EndDate = Convert.ToDateTime(sourceEnd);

                sourceStart = StartDate.ToShortDateString();
                sourceEnd = EndDate.ToShortDateString();
            }
            catch (System.Runtime.InteropServices.ExternalException)
            {
                return;
            }
            catch (FormatException)
            {
                // A slide that is not a timeline has no scale dates.
                return;
            }
           
            // A missing tag reads as an empty string, so this test accepts any timeline type.
            if (currentSlide != null && currentSlide.Tags["timelinetype"] != "")
            {
                int slideNumber = currentSlide.SlideNumber;
                try
                {
                    // The new slide's title copies the text of the current slide's first
                    // placeholder. If that placeholder is missing or has no text, any exception is
                    // caught and the title is empty.
                    titleText = currentSlide.Shapes.Placeholders[1].TextFrame.TextRange.Text;
                }
                catch
                {
                    titleText = "";
                }
                //Getmilestones
                GetIntervals();
                GetMilestones();
                // When both lists are empty, the message is the only effect and no slide is added.
                if (intervals.Count == 0 && milestones.Count == 0)
                {
                    MessageBox.Show("Add Milestones or Intervals to your timeline and try again.\n\nChronology table cannot be created because there are no Milestones or Intervals in this timeline. ", "Create Table", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // The tables span 90% of the slide width and are centred. On a 720-point-wide
                // slide the width is 648 and the left edge 36.
                tableWidth = currentPresentation.PageSetup.SlideWidth * 0.9f;
                tableLeft = (currentPresentation.PageSetup.SlideWidth - tableWidth) / 2;
                
                //auto Slide layout types is 11
                currentSlide = currentPresentation.Slides.Add(slideNumber + 1, PpSlideLayout.ppLayoutTitleOnly);
                // From here currentSlide is the new slide, inserted right after the timeline
                // slide.
                currentSlide.Shapes.Placeholders[1].TextFrame.TextRange.Text = titleText;
                if (milestones.Count > 0)
                {
                    // The table has two header rows plus one row per milestone, each planned at 20
                    // points: three milestones give 5 rows and 100 points. The interval table
                    // starts 30 points below that, at 263 when this table's top is 133.
                    Microsoft.Office.Interop.PowerPoint.Shape tblMstones = currentSlide.Shapes.AddTable(milestones.Count + 2, 2, tableLeft, tableTop, tableWidth, (milestones.Count + 2) * 20);
                    tableTop = tblMstones.Top + ((milestones.Count + 2) * 20) + 30;
                    //use the shape no
                    var table = currentSlide.Shapes[shapeIndex].Table;
                    shapeIndex += 1;
                        table.Columns[1].Width = 100;
                        // Row 1 is merged across both columns into one heading, row 2 holds the
                        // column titles, and data starts at row 3.
                        table.Cell(1, 1).Merge(table.Cell(1, 2));
                        table.Cell(1, 1).Shape.TextFrame2.TextRange.Text = "Milestone(s)";
                        table.Cell(1, 1).Shape.TextFrame2.TextRange.Font.Size = 12;
                        table.Cell(2, 1).Shape.TextFrame2.TextRange.Text = "Date";
                        table.Cell(2, 1).Shape.TextFrame2.TextRange.Font.Size = 12;
                        table.Cell(2, 1).Shape.TextFrame2.TextRange.Font.Bold = MsoTriState.msoTrue;
                        table.Cell(2, 2).Shape.TextFrame2.TextRange.Text = "Description";
                        table.Cell(2, 2).Shape.TextFrame2.TextRange.Font.Size = 12;
                        table.Cell(2, 2).Shape.TextFrame2.TextRange.Font.Bold = MsoTriState.msoTrue;

                        int row=3;
                        for (int j = 0; j < milestones.Count; j++)
                        {
                            // Dates are written in the current culture's short date format, not in
                            // the slide's MilestoneDateFormat tag.
                            table.Cell(row, 1).Shape.TextFrame2.TextRange.Text = milestones[j].EventDate.ToShortDateString();
                            table.Cell(row, 2).Shape.TextFrame2.TextRange.Text = milestones[j].MileStonename;
             
                            table.Cell(row, 1).Shape.TextFrame2.TextRange.Font.Size = 12;
                            table.Cell(row, 2).Shape.TextFrame2.TextRange.Font.Size = 12;
                       
                            row++;
                        }
                }
                if (intervals.Count > 0)
                {
                    // Three columns, two header rows and 20 points per row, placed at tableTop.
                    // tableTop follows the milestone table when there is one and stays at 133
                    // otherwise.
                    currentSlide.Shapes.AddTable(intervals.Count + 2, 3, tableLeft, tableTop, tableWidth, (intervals.Count + 2) * 20);
                    // This is shape 3 after a milestone table, or shape 2 when there were no
                    // milestones.
                    var intervalTable = currentSlide.Shapes[shapeIndex].Table;
                    shapeIndex += 1;
                        // The first column is 100 points and the second 110. The description
                        // column takes the rest of the table width.
                        intervalTable.Columns[1].Width = 100;
                        intervalTable.Columns[2].Width = 110;
                        intervalTable.Cell(1, 1).Merge(intervalTable.Cell(1,3));												
                        intervalTable.Cell(1, 1).Shape.TextFrame2.TextRange.Text = "Interval(s)";
						intervalTable.Cell(2, 1).Shape.TextFrame2.TextRange.Text = "Start Date";
						intervalTable.Cell(2, 2).Shape.TextFrame2.TextRange.Text = "End Date";
						intervalTable.Cell(2, 3).Shape.TextFrame2.TextRange.Text = "Description";
                        //Formatting
                        intervalTable.Cell(1, 1).Shape.TextFrame2.TextRange.Font.Size = 12;
                        intervalTable.Cell(2, 1).Shape.TextFrame2.TextRange.Font.Size = 12;
                        intervalTable.Cell(2, 1).Shape.TextFrame2.TextRange.Font.Bold = MsoTriState.msoTrue;											
                        intervalTable.Cell(2, 2).Shape.TextFrame2.TextRange.Font.Size = 12;
                        intervalTable.Cell(2, 2).Shape.TextFrame2.TextRange.Font.Bold = MsoTriState.msoTrue;
                        intervalTable.Cell(2, 3).Shape.TextFrame2.TextRange.Font.Size = 12;												
                        intervalTable.Cell(2, 3).Shape.TextFrame2.TextRange.Font.Bold = MsoTriState.msoTrue;
                        //Fill the cells
                        int row = 3;
                        for (int i = 0; i < intervals.Count; i++)
                        {
                            intervalTable.Cell(row, 1).Shape.TextFrame2.TextRange.Text = intervals[i].StartDate.ToShortDateString();
                            intervalTable.Cell(row, 2).Shape.TextFrame2.TextRange.Text = intervals[i].FinishDate.ToShortDateString();
                            intervalTable.Cell(row, 3).Shape.TextFrame2.TextRange.Text = intervals[i].IntervalName;
                            //Formatting
                            intervalTable.Cell(row, 1).Shape.TextFrame2.TextRange.Font.Size = 12;
                            intervalTable.Cell(row, 2).Shape.TextFrame2.TextRange.Font.Size = 12;
                            intervalTable.Cell(row, 3).Shape.TextFrame2.TextRange.Font.Size = 12;
                            row++;
                        }
                }
            }

            // The caption goes on whatever slide currentSlide now is; after the tables that is the
            // new slide. It shows the timescale start and end read at the top.
            Microsoft.Office.Interop.PowerPoint.Shape titleBox = currentSlide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, tableLeft, captionTop, 400, 50);
            titleBox.TextFrame.TextRange.Text = "Timeline: " + sourceStart + " - " + sourceEnd;
            titleBox.TextFrame.TextRange.Font.Size = 14;

            // Moves the view to the slide that holds the caption.
            PPTapp.ActiveWindow.View.GotoSlide(currentSlide.SlideIndex);
        }

        /// <summary>
        /// Exports the current timeline slide as an image. The page size in points is used as the
        /// pixel size, for example 720 by 540 for a 4:3 slide.
        /// </summary>
        public void button29_Click(Office.IRibbonControl control)
        {
            Slide currentSlide;

            try
            {
                currentSlide = (Slide)(Globals.ThisAddIn.Application.ActiveWindow.View.Slide);
            }
            catch (System.Runtime.InteropServices.ExternalException)
            {
                return;
            }
            // Slides without a timeline type tag are not exported, and the dialog does not open.
            if (currentSlide != null && currentSlide.Tags["timelinetype"] != "")
                {
                            int slideNumber = currentSlide.SlideNumber;

                            string imgName = "slide" + System.Convert.ToString(slideNumber);
                            SaveFileDialog fileDialog = new SaveFileDialog();
                            //default to Png
                            fileDialog.DefaultExt = "png";
                            fileDialog.Filter = "PNG Image|*.png|JPeg Image|*.jpg|Bitmap Image|*.bmp|Gif Image|*.gif";
                            fileDialog.Title = "Export as Image";
                            fileDialog.AddExtension = true;
                            fileDialog.RestoreDirectory = true;
                            fileDialog.InitialDirectory = "C:/";
                            if (fileDialog.ShowDialog() == DialogResult.OK && fileDialog.FileName != "")
                            {
                                System.IO.FileInfo fileInfo = new System.IO.FileInfo(fileDialog.FileName);
                                // The extension of the chosen name, leading dot included, is
                                // passed as Export's filter name, so the format comes from the
                                // typed extension. The filter index is not read back. Width and
                                // height are rounded to integers.
                                Globals.ThisAddIn.Application.ActivePresentation.Slides[slideNumber].Export(fileInfo.DirectoryName + "\\" + fileInfo.Name, fileInfo.Extension, System.Convert.ToInt32(Globals.ThisAddIn.Application.ActivePresentation.PageSetup.SlideWidth), System.Convert.ToInt32(Globals.ThisAddIn.Application.ActivePresentation.PageSetup.SlideHeight));
                            }

                }
        }

        /// <summary>
        /// Records flat (1) or gel (0) both on the slide and in the static PowerPointSlide.flag3d,
        /// then rebuilds. Any other value leaves the style unchanged but still rebuilds.
        /// SetTimelineTypeProperties copies flag3d into 3deffect, so the choice also becomes the
        /// default for later new or converted timelines.
        /// </summary>
        public void RedrawTimelineForFlatStyleChange(int flat)
        {
            Slide currentSlide;

            try
            {
                currentSlide = (Slide)Globals.ThisAddIn.Application.ActiveWindow.View.Slide;
            }
            catch (System.Runtime.InteropServices.ExternalException)
            {
                return;
            }
            
            // The lists are read before the tag changes, because the rebuild uses them.
            GetMilestones();
            GetIntervals();
            if (flat == 1)
                {
                    currentSlide.Tags.Add("3deffect", "false");
                    //3d is not visible so remove on the fly animation
                    PowerPointSlide.flag3d = "false";
                }
            else if (flat == 0)
                {
                    currentSlide.Tags.Add("3deffect", "true");
                    //3d is visible so show on the fly animation
                    PowerPointSlide.flag3d = "true";
                }

            Timeline timeline = new Timeline();
            timeline.CreateTimeline(milestones, intervals);
        }

        /// <summary>
        /// Shared onAction for the toggle buttons and checkBox1. Each case writes its option's tags
        /// and sets the flags of its group, so in the radio-like groups exactly one button reports
        /// pressed. The drawing is left to ReadConfigureElements, which runs after the switch.
        /// </summary>
        public void OnToggleButton(Office.IRibbonControl control, bool pressed)
        {
            Timeline timeline = new Timeline();
            Slide currentSlideToggle;

            try
            {
                currentSlideToggle = (Slide)Globals.ThisAddIn.Application.ActiveWindow.View.Slide;
            }
            catch (System.Runtime.InteropServices.ExternalException)
            {
                return;
            }
            // On a slide that is not a timeline the control does nothing, and the ribbon is not
            // refreshed.
            if (currentSlideToggle.Tags["timelinetype"] == ""){
                return;
            }
            switch (control.Id)
            {
                case "buttonTimelineTop":
                    currentSlideToggle.Tags.Add("timebandpos", "top");
                    // Interval placement follows the band: top and middle keep intervals below it,
                    // and the bottom position puts them above.
                    currentSlideToggle.Tags.Add("IntervalAbove", "false");
                    button1pressed = true;
                    button2pressed = false;
                    button3pressed = false;
                    break;
                case "buttonTimelineMiddle":
                    currentSlideToggle.Tags.Add("timebandpos", "middle");
                    currentSlideToggle.Tags.Add("IntervalAbove", "false");
                    button1pressed = false;
                    button2pressed = true;
                    button3pressed = false;
                    break;
                case "buttonTimelineDown":
                    currentSlideToggle.Tags.Add("timebandpos", "down");
                    currentSlideToggle.Tags.Add("IntervalAbove", "true");
                    button1pressed = false;
                    button2pressed = false;
                    button3pressed = true;
                    break;
                case "button10":
                    // button10, button36 and button48 form the elapsed-time group; GetPressed
                    // reports them through button10, button11 and button24. The none option writes
                    // only Elapsed, so the last bar style stays stored for when it is turned back
                    // on.
                    currentSlideToggle.Tags.Add("Elapsedstyle", "wide");
                    currentSlideToggle.Tags.Add("Elapsed", "true");
                    button10 = true;
                    button11 = false;
                    button24 = false;
                    break;
                case "button36":
                    currentSlideToggle.Tags.Add("Elapsedstyle", "thin");
                    currentSlideToggle.Tags.Add("Elapsed", "true");
                    button10 = false;
                    button11 = true;
                    button24 = false;
                    break;
                case "button48":
                    currentSlideToggle.Tags.Add("Elapsed", "false");
                    button10 =false; 
                    button11=false;
                    button24=true;
                    break;
                case "button46":
                    // button46, button47 and button49 form the today-marker group. Hiding writes
                    // only Todaymarker, so the above-or-below choice is kept.
                    currentSlideToggle.Tags.Add("todaymarkerabove", "true");
                    currentSlideToggle.Tags.Add("Todaymarker", "true");
                    button12 = true;
                    button13 = false;
                    button23 = false;
                    break;
                case "button47":
                    currentSlideToggle.Tags.Add("todaymarkerabove", "false");
                    currentSlideToggle.Tags.Add("Todaymarker", "true");
                    button12 = false;
                    button13 = true;
                    button23 = false;
                    break;
                case "button49":
                    currentSlideToggle.Tags.Add("Todaymarker", "false");
                    button12 = false;
                    button13 = false;
                    button23 = true;
                    break;
                case "button39":
                    // Year label group, backed by button4, button5, button6 and button26.
                    // CreateTimeline draws the left label for left or both and the right label for
                    // right or both.
                    currentSlideToggle.Tags.Add("timebanddates", "left");
                    button4 =true;
                    button5 =false;
                    button6=false;
                    button26=false;
                    break;
                case "button40":	
                    currentSlideToggle.Tags.Add("timebanddates", "right");
                    button4=false;
                    button5=true;
                    button6=false;
                    button26=false;
                    break;
                case "button38":    
                    currentSlideToggle.Tags.Add("timebanddates", "both");
                    button4=false;
                    button5=false;
                    button6=true;
                    button26=false;
                    break;
                case "button56":    
                    currentSlideToggle.Tags.Add("timebanddates", "remove");
                    button4=false;
                    button5=false;
                    button6=false;
                    button26=true;
                    break;
                case "btnThickIntervals":	
                    currentSlideToggle.Tags.Add("Intervalthickband", "true");
                    button8 = true;
                    button9 = false;
                    break;
                // The style buttons set their flags before RedrawTimelineForFlatStyleChange
                // rebuilds the shapes. ReadConfigureElements then still runs after the switch.
                case "btnChangeStyleFlat":
                    button18 = true;
                    button17 = false;
                    RedrawTimelineForFlatStyleChange(1);
                    break;
                case "btnChangeStyleGel":
                    button18=false;
                    button17=true;
                    RedrawTimelineForFlatStyleChange(0);
                    break;
                case "btnThinIntervals":
                    currentSlideToggle.Tags.Add("Intervalthickband", "false");
                    button8 = false;
                    button9 = true;
                    break;
                case "btnConnectorVert":
                    // The connector toggles on the stored tag, not on the pressed argument. A
                    // missing tag reads as empty, which is not "false", so the first click writes
                    // false.
                    if (currentSlideToggle.Tags["IntervalVertConnector"] == "false"){
                        currentSlideToggle.Tags.Add("IntervalVertConnector", "true");
                        button14 = true;
                    }else{
                        currentSlideToggle.Tags.Add("IntervalVertConnector", "false");
                        button14 = false;
                    }
                    break;
                case "BoltOnsRibbonButton":
                    // The branch is chosen from the slide's tag. ThisAddIn.SetTaskPane rewrites
                    // that tag, and SetBoltOnsButton sets IsTaskPaneVisible, which invalidates
                    // this button.
                    if (currentSlideToggle.Tags["BoltOnsTaskPaneEnabled"]=="true")
                    {
                        boltOnButtonEnabled = false;
                        Globals.ThisAddIn.HideTaskPane();
                        Globals.ThisAddIn.SetBoltOnsButton(false);
                    }
                    else
                    {
                        boltOnButtonEnabled = true;
                        Globals.ThisAddIn.ShowTaskPane();
                        Globals.ThisAddIn.SetBoltOnsButton(true);
                    }
                    break;
                case "btnConnectorHorizontal":
                    // Turning the horizontal connector on also sets interval dates to split. It
                    // marks button33 in the date group and button20, which GetPressed reports for
                    // button42, in the text group. Turning it off only resets the text to center.
                    if (currentSlideToggle.Tags["IntervalHorizConnector"]=="false")
                    {
                        currentSlideToggle.Tags.Add("IntervalHorizConnector", "true");
                        button15=true;
                        currentSlideToggle.Tags.Add("Intervaldate", "split");
                        button19 = false;
                        button16 = false;
                        button33 = true;
                        button20 = true;
                        button21 = false;
                        button22 = false;
                    }else{
                        currentSlideToggle.Tags.Add("IntervalHorizConnector", "false");
                        currentSlideToggle.Tags.Add("Intervaltext", "center");
                        button15 = false;
                    }
                    break;
                case "button42":
                    currentSlideToggle.Tags.Add("Intervaltext", "left");
                    button20 = true;
                    button21 = false;
                    button22 = false;
                    break;
                case "button43":
                    currentSlideToggle.Tags.Add("intervaltext", "center");
                    // On Roadmap, choosing center marks button20, which GetPressed reports for
                    // button42, instead of button22, which it reports for button43.
                    if (currentSlideToggle.Tags["timelinetype"] == "Roadmap"){
                        button20 = true;
                        button22 = false;
                    }
                    else{
                        button20 = false;
                        button22 = true;
                    }
                    button21 = false;
                    break;
                case "button44":
                    currentSlideToggle.Tags.Add("intervaltext", "right");
                    button20 = false;
                    button21 = true;
                    button22 = false;
                    break;
                case "button32":
                    // Interval date group: button32, button33 and button34 report button19,
                    // button33 and button16.
                    currentSlideToggle.Tags.Add("intervaldate", "left");
                    button19 = true;
                    button16 = false;
                    button33 = false;
                    break;
                case "button33":
                    currentSlideToggle.Tags.Add("intervaldate", "split");
                    button19 = false;
                    button16 = false;
                    button33 = true;
                    break;
                case "button34":
                    currentSlideToggle.Tags.Add("intervaldate", "right");
                    button19 = false;
                    button16 = true;
                    button33 = false;
                    break;
                case "checkBox1":
                    // The checkbox uses pressed directly. GetPressed does not list checkBox1, so
                    // its default branch returns true for it.
                    if (pressed)
                    {
                        currentSlideToggle.Tags.Add("milestonedate", "show");
                    }
                    else
                    {
                        currentSlideToggle.Tags.Add("milestonedate", "hide");
                    } 
                    break;
            }


            // Runs after every case, even for an unmatched id, and reapplies the stored tags.
            // SetRibbonButtonState then enables the timeline controls, and it and DrawTimeline
            // both invalidate the ribbon so GetPressed is asked again.
            timeline.ReadConfigureElements();
            
            Globals.ThisAddIn.SetRibbonButtonState(true);
            Globals.ThisAddIn.DrawTimeline();
        }

        /// <summary>
        /// getPressed callback. Maps control ids to the flags set by OnToggleButton and the combo
        /// handlers. Any id not listed returns true, so an unlisted toggle or checkbox always shows
        /// as pressed.
        /// </summary>
        public bool GetPressed(Office.IRibbonControl control)
        {

            switch (control.Id)
            {

                case "buttonTimelineTop":
                    return button1pressed;

                case "buttonTimelineMiddle":
                    return button2pressed;

                case "buttonTimelineDown":
                    return button3pressed;
        
                case "button10":
                    return button10;
        
                case "button36":
                    return button11;
        
                case "button48":
                    return button24;

                case "button46":
                    return button12;
        
                case "button47":
                    return button13;
        
                case "button49":
                    return button23;

                case "button39":
                    return button4;
        
                case "button40":
                    return button5;
        
                case "button38":
                    return button6;
        
                case "button56":
                    return button26;
        
                case "btnThickIntervals":	
                    return button8;

                case "btnThinIntervals":
                    return button9;

                case "button42":
                    return button20;

                case "button43":
                    return button22;

                case "button44":
                    return button21;

                case "button32":
                    return button19;

                case "button33":
                    return button33;

                case "button34":
                    return button16;
                
                case "btnChangeStyleFlat":
                    return button18;

                case "btnChangeStyleGel":
                    return button17;

                case "btnConnectorVert":
                    return button14;
                
                case "btnConnectorHorizontal":
                    return button15;
                
                case "BoltOnsRibbonButton":
                    return boltOnButtonEnabled;

                // The combo ids return their enable flags here too, the same ones GetEnabled uses.
                case "comboIntervalTitle":
                    return button37;

                case "comboIntervalDate":
                    return button39;
            
                default:
                    return true;
            }
        }

        /// <summary>
        /// Applies the chosen interval shape to each selected shape whose first tag name starts
        /// with INTERVAL, by rewriting that tag's value. If the selection is empty it does nothing.
        /// If at least one shape was changed, the stored settings are reapplied.
        /// </summary>
        public void OnShapeGallery(Office.IRibbonControl control, string selectedId, int selectedIndex)
        {
            Slide currentSlideGallery;
            Interval.IntervalShape intervalShape = Interval.IntervalShape.Rectangle;
             bool refreshTimeline = false;
             try
             {
                 currentSlideGallery = (Slide)Globals.ThisAddIn.Application.ActiveWindow.View.Slide;
             }
             catch (System.Runtime.InteropServices.ExternalException)
             {
                 return;
             }
             if (Globals.ThisAddIn.Application.ActiveWindow.Selection.ShapeRange.Count == 0)
             {
                 return;
             }
             // Gallery item ids come from the ribbon markup. __id6 and any other unlisted id fall
             // back to Rectangle.
             switch (selectedId)
             {
                 case "__id2":
                     intervalShape = Interval.IntervalShape.RoundCorner;
                     break;
                 case "__id3":
                     intervalShape = Interval.IntervalShape.Parallelogram;
                     break;
                 case "__id4":
                     intervalShape = Interval.IntervalShape.Rectangle;
                     break;
                 case "__id5":
                     intervalShape = Interval.IntervalShape.RoundCornerSnip;
                     break;
                 case "__id7":
                     intervalShape = Interval.IntervalShape.Chevron;
                     break;
                 case "__id8":
                     intervalShape = Interval.IntervalShape.PointedBlock;
                     break;
                 default:
                     intervalShape = Interval.IntervalShape.Rectangle;
                     break;
             }

                        //set the styles to the selected intervals
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape oShape in Globals.ThisAddIn.Application.ActiveWindow.Selection.ShapeRange)
                        {
                            if (oShape.Tags.Count > 0)
                            {
                                // Only the first tag is checked. The length test keeps Substring
                                // from throwing on shorter names.
                                if (oShape.Tags.Name(1).Length >= 8)
                                {
                                    if (oShape.Tags.Name(1).Substring(0, 8) == "INTERVAL")
                                    {
                                        //Store a copy of the tag's name
                                        String tagName = oShape.Tags.Name(1);
                                        String tagValue = oShape.Tags.Value(1);
                                        //split the tags values
                                        String[] TagValues = tagValue.Split(';');
                                        // Fields 8 to 14 are parsed and written back, so a bad
                                        // font size or ID throws here. A value with fewer than 15
                                        // fields throws on indexing.
                                        string nameFont = TagValues[8];
                                        float nameFontSize = float.Parse(TagValues[9]);
                                        string startDateFont = TagValues[10];
                                        float startDateFontSize = float.Parse(TagValues[11]);
                                        string finishDateFont = TagValues[12];
                                        float finishDateFontSize = float.Parse(TagValues[13]);
                                        int id = System.Convert.ToInt32(TagValues[14]);
                                        // The value is rebuilt from fields 0 to 14, with field 5,
                                        // which GetIntervals reads as the format, replaced by the
                                        // shape enum's integer. Fields after 14 are dropped. The
                                        // font sizes are formatted again with float's ToString
                                        // under the current culture.
                                        String newTagValue = TagValues[0] + ";" + TagValues[1] + ";" + TagValues[2] + ";" + TagValues[3] + ";" + TagValues[4] + ";" + (int)(intervalShape) + ";" + TagValues[6] + ";" + TagValues[7] + ";" + nameFont + ";" + nameFontSize + ";" + startDateFont + ";" + startDateFontSize + ";" + finishDateFont + ";" + finishDateFontSize + ";" + id;
                                        //Tags are unable ot update if I update the tag itself
                                         oShape.Tags.Add(tagName, newTagValue);
                                        refreshTimeline = true;
                                    }
                                }
                            }
                        }

                        // Settings are reapplied only if something changed and the slide is one of
                        // the four known types.
                        if (refreshTimeline == true)
                        {
                            if (currentSlideGallery.Tags["timelinetype"] == "Roadmap" || currentSlideGallery.Tags["timelinetype"] == "Standard" || currentSlideGallery.Tags["timelinetype"] == "Phases" || currentSlideGallery.Tags["timelinetype"] == "Rounded")
                            {
                                Timeline timeline = new Timeline();
                                timeline.ReadConfigureElements();
                            }
                        }
        }
        #region Event Handlers
        /// <summary>
        /// Handles the new-timeline split button. button25 opens the wizard, and the other ids
        /// create a timeline of one fixed type on a new slide after the current one. Each id has a
        /// twin with the in prefix that does the same thing.
        /// </summary>
        public void splitButtonNewTimeline_Click(Office.IRibbonControl control)
        {
            switch (control.Id)
            {
                case "button25":
                case "inbutton25":
                    // button25 and any unlisted id open the wizard. These branches do not call
                    // SetRibbonButtonState, so the ribbon's enable flags stay as they were.
                    WizardShell Wsh = new WizardShell();
                    Wsh.ShowDialog();
                    break;

                case "button41":
                case "inbutton41":
                    // A false result means no presentation was open: nothing more is done, and the
                    // ribbon state is left as it is.
                    if (CreateTimeline("Roadmap", true) == false)
                    {
                        return;
                    }
                    else
                    {
                        // On success the timeline controls are enabled. With true as its second
                        // argument, CreateTimeline returns false only when no presentation is
                        // active.
                        Globals.ThisAddIn.SetRibbonButtonState(true);
                    }
                    break;

                case "button31":
                case "inbutton31":
                    if (CreateTimeline("Rounded", true) == false)
                        {
                            return;
                        }
                    else
                        {
                            Globals.ThisAddIn.SetRibbonButtonState(true);
                        }
                    break;

                case "button26":
                case "inbutton26":
                    if (CreateTimeline("Phases", true) == false)
                        {
                            return;
                        }
                    else
                        {
                            Globals.ThisAddIn.SetRibbonButtonState(true);
                        }
                    break;

                case "button7":
                case "inbutton7":
                    if (CreateTimeline("Standard", true) == false)
                    {
                        return;
                    }else{
                        Globals.ThisAddIn.SetRibbonButtonState(true);
                        }
                        break;
                default:
                        WizardShell Wsh2 = new WizardShell();
                        Wsh2.ShowDialog();
                        break;
            }
            // Runs after every branch that did not return, wizard included. ShowFlagDialog is set
            // to Finish before the flags dialog opens and again afterwards. The tag therefore ends
            // as Finish whether or not the dialog ran, and this method offers the dialog again
            // only after something sets Rearrange once more.
            Slide currentSlide = (Slide)Globals.ThisAddIn.Application.ActiveWindow.View.Slide;
            string tagValue = currentSlide.Tags["ShowFlagDialog"];
            if (tagValue == "Rearrange")
            {
                FlagsDialogue fg = new FlagsDialogue();
                currentSlide.Tags.Add("ShowFlagDialog", "Finish");
                fg.ShowDialog();
            }
            currentSlide.Tags.Add("ShowFlagDialog", "Finish");
            Globals.ThisAddIn.DrawTimeline();
            // UpdateTaskPaneImageControl shows the bolt-ons pane when the ShowBoltonsTaskPane
            // registry value is 1. Otherwise it only refreshes the pane from the new slide's tags.
            Globals.ThisAddIn.UpdateTaskPaneImageControl();
        }

        public void btnMilestoneTable_Click(Office.IRibbonControl control)
        {
            FormEnterMilestone mt = new FormEnterMilestone();
            mt.ShowDialog();
        }

        public void btnSettings_Click(Office.IRibbonControl control)
        {
            FormConfigureTimeline settings = new FormConfigureTimeline();
            settings.ShowDialog();
        }

        public void button50_Click(Office.IRibbonControl control)
        {
        }

        public void button53_Click(Office.IRibbonControl control)
        {
            MailToLink Mail = new MailToLink();
            Mail.SetReceivers("feedback@product-site.example");
            Mail.SetSubject("", "");
        }

        public void button54_Click(Office.IRibbonControl control)
        {
            MailToLink Mail = new MailToLink();
            Mail.SetReceivers("feedback@product-site.example");
            Mail.SetSubject("", "");
        }

        /// <summary>
        /// Same as button53_Click and button54_Click except that a fixed subject text is passed.
        /// </summary>
        public void btnFeedback(Office.IRibbonControl control)
        {
            MailToLink Mail = new MailToLink();
            Mail.SetReceivers("feedback@product-site.example");
            Mail.SetSubject("Feedback for MelneRia 2010", "");
        }

        public void btnOpenMelneRiaWebsite_Click(Office.IRibbonControl control)
        {
            // With UseShellExecute the link goes to the shell, which opens it in the default
            // browser. The same pattern is used for the other link buttons below.
            System.Diagnostics.Process process = new System.Diagnostics.Process();
            process.StartInfo.FileName = "http://www.product-site.example";
            process.StartInfo.UseShellExecute = true;
            process.Start();
        }

        public void btnShowYourLove_Click(Office.IRibbonControl control)
        {
            System.Diagnostics.Process process = new System.Diagnostics.Process();
            process.StartInfo.FileName = "http://www.product-site.example/fwlinksocialmedia.aspx";
            process.StartInfo.UseShellExecute = true;
            process.Start();
        }

        public void btnOpenVideos_Click(Office.IRibbonControl control)
        {
            System.Diagnostics.Process process = new System.Diagnostics.Process();
            process.StartInfo.FileName = "http://www.product-site.example/fwlinkvtutorials.aspx";
            process.StartInfo.UseShellExecute = true;
            process.Start();
        }

        public void btnOpenFAQs_Click(Office.IRibbonControl control)
        {
            System.Diagnostics.Process process = new System.Diagnostics.Process();
            process.StartInfo.FileName = "http://www.product-site.example/fwlinkfaq.aspx";
            process.StartInfo.UseShellExecute = true;
            process.Start();
        }

        public void btnOpenReportBug_Click(Office.IRibbonControl control)
        {
            System.Diagnostics.Process process = new System.Diagnostics.Process();
            process.StartInfo.FileName = "http://www.product-site.example/fwlinkbug.aspx";
            process.StartInfo.UseShellExecute = true;
            process.Start();
        }

        /// <summary>
        /// Opens the tutorial deck from the install folder recorded under the current user's
        /// registry key. Every exception is swallowed, including a missing InstallPath value. A
        /// message appears only when the key exists and the file does not.
        /// </summary>
        public void btnOpenTutorial_Click(Office.IRibbonControl control)
        {
            Microsoft.Office.Interop.PowerPoint.Application PPTapp = Globals.ThisAddIn.Application;
            try
            {
                RegistryKey tutorialFile = Registry.CurrentUser;
                RegistryKey myKey = tutorialFile.OpenSubKey(@"Software\MelneRia", true);
                if (myKey != null)
                {
                    string filePath = myKey.GetValue("InstallPath").ToString();
                    // InstallPath is used as a plain prefix, so it must end with a path separator
                    // for the file name to land inside the folder.
                    filePath += "Tutorial.pptx";
                    Microsoft.Office.Interop.PowerPoint.Presentations presentations = PPTapp.Presentations;
                    if (System.IO.File.Exists(filePath))
                    {
                        // The three flags open the file read-only, as an untitled copy, and in a
                        // window, so the user has to save any changes under a new name.
                        presentations.Open(filePath, Microsoft.Office.Core.MsoTriState.msoTrue, Microsoft.Office.Core.MsoTriState.msoTrue, Microsoft.Office.Core.MsoTriState.msoTrue);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("The tutorial file is missing.\n\nPlease go to \"www.product-site.example/tutorial.aspx\"\nto download the tutorial.", "MelneRia Tutorial", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    }
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// Handles the interval date combo and keeps interval text and dates on opposite sides.
        /// Moving dates left sends left text to the right. The third item stores right and sends
        /// right text to the left. Split forces the text to center.
        /// </summary>
        public void comboIntervalDate_onAction(Office.IRibbonControl control, string selectedId, int selectedIndex)
        {
            Slide currentSlide;

            try
            {
                currentSlide = (Slide)Globals.ThisAddIn.Application.ActiveWindow.View.Slide;
            }
            catch (System.Runtime.InteropServices.ExternalException)
            {
                return;
            }

            switch (selectedId)
            {
                case "intervalDateLeft":
                            // Left dates turn the horizontal connector off. Its button flag is
                            // updated through RibbonInstance, which is this ribbon when the host
                            // got it from CreateRibbonExtensibilityObject.
                            currentSlide.Tags.Add("IntervalHorizConnector", "false");
                            if (currentSlide.Tags["Intervaltext"] == "left")
                            {
                                currentSlide.Tags.Add("Intervaltext", "right");
                            }
                            currentSlide.Tags.Add("Intervaldate", "left");
                            Globals.ThisAddIn.RibbonInstance.button15 = false;
                            Globals.ThisAddIn.RibbonInstance.ribbon.InvalidateControl("btnConnectorHorizontal");
                            break;
                case "intervalDateSplit":
                            currentSlide.Tags.Add("Intervaltext", "center");
                            currentSlide.Tags.Add("Intervaldate", "split");
                            break;
                case "intervalDateCenter":
                            if (currentSlide.Tags["Intervaltext"] == "right")
                            {
                                currentSlide.Tags.Add("Intervaltext", "left");
                            }
                            currentSlide.Tags.Add("Intervaldate", "right");
                    break;
            }



            // ReadConfigureElements reapplies the stored tags after any choice, including an
            // unmatched id.
            Timeline timeline = new Timeline();
            timeline.ReadConfigureElements();

        }

        /// <summary>
        /// Maps the Intervaldate tag to the combo index: left 0, split 1, right 2. A non-timeline
        /// slide, a missing tag, any other value or a failure to read the slide all give 0.
        /// </summary>
        public int comboIntervalDate_getSelectedItemIndex(Office.IRibbonControl control)
        {
            int index = 0;
            Slide currentSlide;
            try
            {
                currentSlide = (Slide)Globals.ThisAddIn.Application.ActiveWindow.View.Slide;
            }
            catch (System.Runtime.InteropServices.ExternalException)
            {
                return 0;
            }

            if(currentSlide.Tags["timelinetype"]!="")
               {
                    string tagValue = currentSlide.Tags["Intervaldate"];
                    switch(tagValue){
                        case "left":
                             index = 0;// "Left";
                             break;
                        case "split":
                                index = 1;// "Split";
                                break;
                        case "right":
                                index = 2; //"Right";
                                break;
                        }
               }
            return index;
        }

        /// <summary>
        /// Handles the interval title combo, whose item ids come from comboIntervalTitle_getItemID.
        /// Every choice turns the horizontal connector off. Left and right also move the dates to
        /// the opposite side; center leaves the date tag as it is.
        /// </summary>
        public void comboIntervalTitle_onAction(Office.IRibbonControl control, string selectedId, int selectedIndex)
        {
            Slide currentSlide;
            try
            {
                currentSlide = (Slide)Globals.ThisAddIn.Application.ActiveWindow.View.Slide;
            }
            catch (System.Runtime.InteropServices.ExternalException)
            {
                return;
            }
            switch (selectedId)
            {

                case "IntervalTitle0":
                            //Turn Off Interval Text Connector
                            currentSlide.Tags.Add("IntervalHorizConnector", "false");
                            Globals.ThisAddIn.RibbonInstance.button15 = false;
                            Globals.ThisAddIn.RibbonInstance.ribbon.InvalidateControl("btnConnectorHorizontal");
                            currentSlide.Tags.Add("Intervaltext", "left");
                            currentSlide.Tags.Add("Intervaldate", "right");
                            break;

                case "IntervalTitle1":
                            currentSlide.Tags.Add("IntervalHorizConnector", "false");
                            Globals.ThisAddIn.RibbonInstance.button15 = false;
                            Globals.ThisAddIn.RibbonInstance.ribbon.InvalidateControl("btnConnectorHorizontal");
                            currentSlide.Tags.Add("Intervaltext", "center");
                            break;
                case "IntervalTitle2":
                            //Turn Off Interval Text Connector
                            currentSlide.Tags.Add("IntervalHorizConnector", "false");
                            Globals.ThisAddIn.RibbonInstance.button15 = false;
                            Globals.ThisAddIn.RibbonInstance.ribbon.InvalidateControl("btnConnectorHorizontal");
                            currentSlide.Tags.Add("Intervaltext", "right");
                            currentSlide.Tags.Add("Intervaldate", "left");
                    break;
            }



            Timeline timeline = new Timeline();
            timeline.ReadConfigureElements();
            
        }

        /// <summary>
        /// The count, ids and labels must agree: three items with ids IntervalTitle0 to
        /// IntervalTitle2 and labels Left, Center and Right. The ids must also match the cases in
        /// comboIntervalTitle_onAction.
        /// </summary>
        public int comboIntervalTitle_getItemCount(Office.IRibbonControl control)
        {
            return 3;
        }

        public string comboIntervalTitle_getItemID(Office.IRibbonControl control, int index)
        {
            // Index 1 gives IntervalTitle1.
            string selectedId = "IntervalTitle" + index;
            return selectedId;
        }

        public string comboIntervalTitle_getItemLabel(Office.IRibbonControl control, int index)
        {
            string selectedLabel ="";
            // An index outside 0 to 2 gives an empty label.
            switch (index)
            {
                case 0:
                    selectedLabel = "Left";
                    break;
                case 1:
                    selectedLabel = "Center";
                    break;
                case 2:
                    selectedLabel = "Right";
                    break;
            }
            return selectedLabel;
        }

        /// <summary>
        /// Reads the Intervaltext tag back into the combo: left 0, center 1, right 2, anything else
        /// 0. Tag values are compared case-sensitively here, even though tag names are not.
        /// </summary>
        public int comboIntervalTitle_getSelectedItemIndex(Office.IRibbonControl control)
        {
            int index = 0; // Left
            Slide currentSlide;
            try
            {
                currentSlide = (Slide)Globals.ThisAddIn.Application.ActiveWindow.View.Slide;
            }
            catch (System.Runtime.InteropServices.ExternalException)
            {
                return 0;
            }
            if (currentSlide.Tags["timelinetype"] != "")
            {
                string tagValue = currentSlide.Tags["Intervaltext"];
                switch (tagValue){
                    case "left":
                        index =0; //Left
                        break;
                    case "center":
                        index=1; //Center
                        break;
                    case "right":
                        index=2; //Right
                        break;
                }
            }
            return index;
        }

        /// <summary>
        /// Handles the flags button. Both lists are read, but only the milestones are edited. The
        /// intervals are passed through unchanged so the rebuild keeps them.
        /// </summary>
        public void buttonFlag_Click(Office.IRibbonControl control)
        {
            Slide oSlide;

            try
            {
                oSlide = (Slide)Globals.ThisAddIn.Application.ActiveWindow.View.Slide;
            }
            catch (System.Runtime.InteropServices.ExternalException)
            {
                return;
            }
            // A non-timeline slide returns here, before any list is read.
            if (System.Convert.IsDBNull(oSlide) || oSlide.Tags["timelinetype"] == "")
            {
                return;
            }

            //Get Milestones
            GetMilestones();
            //Get Intervals
            GetIntervals();

            // Every milestone gets Pointing_Up_Right false before rebuilding. buttonDiamond_Click sets it
            // back to true the same way.
            if (milestones.Count != 0)
            {
                for (int i = 0; i < milestones.Count; i++)
                    {
                    milestones[i].Pointing_Up_Right = false;
                    }
            }
           if (oSlide.Tags["timelinetype"] == "Roadmap" || oSlide.Tags["timelinetype"] == "Standard" || oSlide.Tags["timelinetype"] == "Phases" || oSlide.Tags["timelinetype"] == "Rounded")
           { 
                Timeline timeline = new Timeline();
                timeline.CreateTimeline(milestones, intervals);
           }
        }

        /// <summary>
        /// Like buttonFlag_Click, but it sets Pointing_Up_Right to true for every milestone.
        /// Pointing_Down_Left keeps the value read from the tag.
        /// </summary>
        public void buttonDiamond_Click(Office.IRibbonControl control)
        {
            Slide oSlide;

            try
            {
                oSlide = (Slide)Globals.ThisAddIn.Application.ActiveWindow.View.Slide;
            }
            catch (System.Runtime.InteropServices.ExternalException)
            {
                return;
            }
            if (System.Convert.IsDBNull(oSlide) || oSlide.Tags["timelinetype"] == "")
            {
                return;
            }
            //Get Milestones
            GetMilestones();
            //Get Intervals
            GetIntervals();

            if (milestones.Count != 0)
                {
                    for (int i = 0; i < milestones.Count; i++)
                    {
                        milestones[i].Pointing_Up_Right = true;
                    }
                }

            if (oSlide.Tags["timelinetype"] == "Roadmap" || oSlide.Tags["timelinetype"] == "Standard" || oSlide.Tags["timelinetype"] == "Phases" || oSlide.Tags["timelinetype"] == "Rounded")
           { 
                Timeline timeline = new Timeline();
                timeline.CreateTimeline(milestones, intervals);
            }
        }

        public void btnRegister_Click(Office.IRibbonControl control)
        {
            RegisterSoftware rg = new RegisterSoftware();
            rg.ShowDialog();
        }

        /// <summary>
        /// Nudges the band up or down through the timebandpos tag, then reapplies the settings. Any
        /// other control id only reapplies them.
        /// </summary>
        public void buttonTimeline_Click(Office.IRibbonControl control)
        {
            Slide currentSlide;

            try
            {
                currentSlide = (Slide)Globals.ThisAddIn.Application.ActiveWindow.View.Slide;
            }
            catch (System.Runtime.InteropServices.ExternalException)
            {
                return;
            }
            if (System.Convert.IsDBNull(currentSlide) || currentSlide.Tags["timelinetype"] == "")
            {
                return;
            }

            switch (control.Id)
            {
                // nudgeup and nudgedown replace the top, middle or down value in the same tag.
                // Acting on them is left to ReadConfigureElements.
                case "buttonNudgeUp":
                    currentSlide.Tags.Add("timebandpos", "nudgeup");
                    break;
                case "buttonNudgedown":
                    currentSlide.Tags.Add("timebandpos", "nudgedown");
                    break;
            }


            if (currentSlide.Tags["timelinetype"] == "Roadmap" || currentSlide.Tags["timelinetype"] == "Standard" || currentSlide.Tags["timelinetype"] == "Phases" || currentSlide.Tags["timelinetype"] == "Rounded")
            { 
                 Timeline timeline = new Timeline();
                timeline.ReadConfigureElements();
            }
        }
        #endregion

        #region Get Enabled Events
        /// <summary>
        /// getEnabled callback. The two new-timeline buttons are always enabled. Timeline controls
        /// return flags that ThisAddIn.SetRibbonButtonState switches on or off together, and the
        /// three band position buttons share button57.
        /// </summary>
        public bool GetEnabled(Office.IRibbonControl control)
        {
        switch (control.Id)
            {
                case "splitButtonNewTimeline__btn":
                    return true;
            
                case "splitButtonNewTimeline__btn2":
                    return true;
            
                case "btnCreateChronology":
                    return enableIntervalComboBoxes;
            
                case "btnAllFlags":
                    return button27;
                
                case "btnAllMilestones":
                    return Button55;
            
                case "comboIntervalTitle":
                    return button37;
            
                case "comboIntervalDate":
                    return button39;

                case "btnConnectorVert":
                    return button28;
            
                case "btnConnectorHorizontal":
                    return button30;
            
                case "btnThickIntervals":
                    return button51;
            
                case "btnThinIntervals":
                    return button52;
                    
                case "buttonTimelineTop":
                    return button57;
             
                case "buttonTimelineMiddle":
                    return button57;
            
                case "buttonTimelineDown":
                    return button57;
            
                default:
                    return enableButtonGroup;
            }
        }
        #endregion
        #endregion
        #region Helpers
        /// <summary>
        /// Inserts a title-only slide and tags it as a timeline of the given type covering the
        /// current month. When addToOpenPresentation is true, it also draws the band, today marker,
        /// elapsed bar and labels. It returns false only when no presentation is active, otherwise
        /// addToOpenPresentation.
        /// </summary>
        public bool CreateTimeline(string TimelineType, bool addToOpenPresentation)
        {
            bool enable3d = false;
            float width;
            float height;
            float bandWidth=0;
            float bandLeft=0;
            float bandTop=0;
            float bandHeight=0;
            int slideIndex = 1;

           Microsoft.Office.Interop.PowerPoint.Application PPTapp = Globals.ThisAddIn.Application;
            slideIndex = 1;

            Microsoft.Office.Interop.PowerPoint.Presentation presentation;
            try
            {
                presentation = PPTapp.ActivePresentation;
            }
            catch (System.Runtime.InteropServices.ExternalException)
            {
                return false;
            }

            //Use the current slide as well
            Microsoft.Office.Interop.PowerPoint.Slide currentSlide;

            if (presentation.Slides.Count > 0)
            {
                currentSlide = (Slide)Globals.ThisAddIn.Application.ActiveWindow.View.Slide;
                // The new slide goes right after the slide being shown. In an empty presentation
                // it becomes slide 1.
                slideIndex = currentSlide.SlideIndex + 1;
            }

            //create a new slide
            currentSlide = presentation.Slides.Add(slideIndex, PpSlideLayout.ppLayoutTitleOnly);
            // The type tag must be written before SetTimelineTypeProperties, which picks the
            // defaults from it. For a type other than the four known ones no defaults are written,
            // and Convert.ToBoolean on the empty style tags below throws a FormatException.
            currentSlide.Tags.Add("TimelineType", TimelineType);
            //Get the slide id
            Int32 slideId = currentSlide.SlideID;
            Int32 slideVal = presentation.Slides.Count;
            width = presentation.PageSetup.SlideWidth;
            height = presentation.PageSetup.SlideHeight;
            ////Set Timescale
            DateTime startDate = new DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, 1);
            System.Int32 daysInMonth = System.DateTime.DaysInMonth(startDate.Year, startDate.Month);
            DateTime endDate = new DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, daysInMonth);
            System.Int32 daysInEndMonth = System.DateTime.DaysInMonth(endDate.Year, endDate.Month);
            //set the starting properties
            currentSlide.Tags.Add("ActualTimescaleEndDate", Convert.ToString(new DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, daysInMonth)));
            currentSlide.Tags.Add("ActualTimescaleStartDate", Convert.ToString(startDate));
            currentSlide.Tags.Add("ConfigureTimescaleEndDate", Convert.ToString(new DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, daysInMonth)));
            currentSlide.Tags.Add("ConfigureTimescaleStartDate", Convert.ToString(startDate));
            currentSlide.Tags.Add("ConfigureAutomaticflag", "True");
            currentSlide.Tags.Add("Timescalepoint", "Months");
            string dateLocale;
            FormConfigureTimeline settings = new FormConfigureTimeline();
            // The form is created only to read the saved locale choice and is disposed right
            // after. "0" selects month-first date formats; any other value selects day-first.
            dateLocale = settings.GetSelectedLocale();
            settings.Dispose();
            if (dateLocale == "0")
            {
                //US Format
                currentSlide.Tags.Add("MilestoneDateFormat", "M/d/yy");
                currentSlide.Tags.Add("IntervalDateFormat", "M/d/yy");
            }
            else
            {
                //UK Format
                currentSlide.Tags.Add("MilestoneDateFormat", "d/M/yy");
                currentSlide.Tags.Add("IntervalDateFormat", "d/M/yy");
            }
           
            currentSlide.Tags.Add("TimescaleDateFormat", "MMM");
            // The fonts of the band's year labels, the today label and the scale labels drawn
            // below; Timeline reads them on every redraw.
            currentSlide.Tags.Add("LeftBandDate", "Calibri;24");
            currentSlide.Tags.Add("RightBandDate", "Calibri;24");
            currentSlide.Tags.Add("TodayMarkerFontChanges", "Calibri;11");
            currentSlide.Tags.Add("TimeScaleFont", "Calibri");
            // Must come after the TimelineType tag and before the band layout, which reads
            // timebandpos, timebandrounded, timebandthin and 3deffect from the defaults this
            // writes.
            SetTimelineTypeProperties(currentSlide);

            //Watermaking before everything
            Microsoft.Office.Interop.PowerPoint.Shape txtTempWatermark = currentSlide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, width / 2 - 40, height - 20, 170, 50);
            txtTempWatermark.TextFrame.TextRange.Text = "Made with MelneRia 2010";
            txtTempWatermark.TextFrame.TextRange.Font.Color.SchemeColor = PpColorSchemeIndex.ppForeground;
            txtTempWatermark.TextFrame.TextRange.Font.Size = 10;
            // The footer text boxes are added before the band, so they sit beneath every timeline
            // shape in z-order. This second one is underlined, in the accent colour, and opens a
            // link when clicked.
            Microsoft.Office.Interop.PowerPoint.Shape txtTempWatermark1 = currentSlide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, width / 2 + 125, height - 20, 140, 50);
            txtTempWatermark1.TextFrame.TextRange.Text = "www.product-site.example";
            txtTempWatermark1.TextFrame.TextRange.Font.Underline = MsoTriState.msoTrue;
            txtTempWatermark1.TextFrame.TextRange.Font.Color.SchemeColor = PpColorSchemeIndex.ppAccent1;
            txtTempWatermark1.TextFrame.TextRange.Font.Size = 10;
            txtTempWatermark1.ActionSettings[PpMouseActivation.ppMouseClick].Hyperlink.Address = "http://www.product-site.example";
            ////Timeband Widths and Positions
            bandHeight = 40;
            // The band is 74% of the slide width, truncated to whole points, and centred. On a
            // 720-point slide it is 532 wide and starts at (720 - 532) / 2 = 94. bandTop 250 is
            // the middle position.
            bandWidth = (int)(width * 0.74);
            bandLeft = (int)(width - bandWidth) / 2;
            bandTop = 250;
            
            MsoAutoShapeType newShape = MsoAutoShapeType.msoShapeRoundedRectangle;

            // Phases and Rounded default to down, which puts the band 120 points above the slide
            // bottom (420 on a 540-point slide). Top puts it at 120, and middle keeps 250.
            if (currentSlide.Tags["timebandpos"] == "down")
            {
                bandLeft = (int)(width - bandWidth) / 2;
                bandTop = height - 120;
            }else if (currentSlide.Tags["timebandpos"]=="top")
            {
                bandLeft = (int)(width - bandWidth) / 2;
                bandTop = 120;
            }

            //add this to help reposition when needed
            currentSlide.Tags.Add("timebandposvalue", System.Convert.ToString(bandTop));



            //Do not draw the timeline
            if (addToOpenPresentation == false)
            {
                // With false the slide keeps only its tags and the two footer text boxes. No band
                // is drawn, and the method returns true.
                PPTapp.ActiveWindow.View.GotoSlide(currentSlide.SlideIndex);
                return true;
            }
            
            // Convert.ToBoolean needs the text true or false. SetTimelineTypeProperties writes
            // these tags for all four types.
            if (!System.Convert.ToBoolean(currentSlide.Tags["timebandrounded"]))
            {
                newShape = MsoAutoShapeType.msoShapeRectangle;
            }
            if (System.Convert.ToBoolean(currentSlide.Tags["timebandthin"]))
            {
                // A thin band is 20 points high instead of 40.
                bandHeight = 20;
            }
            ArrayList shapes = new ArrayList();
            Microsoft.Office.Interop.PowerPoint.Shape Rectangle = currentSlide.Shapes.AddShape(newShape, bandLeft, bandTop, bandWidth, bandHeight);
            Rectangle.Line.Visible = MsoTriState.msoFalse;
            int color = 0;
            int colorOutline = 0;
            // The 3D branch adds bevel, lighting, a shadow and a reflection. TwoColorGradient
            // leaves two stops. Inserting three stops at indices 1 to 3 pushes those two to 4 and
            // 5, and deleting index 4 twice removes both, so only the inserted stops remain.
            if (System.Convert.ToBoolean(currentSlide.Tags["3deffect"]))
            {
                Rectangle.ThreeD.BevelTopType = MsoBevelType.msoBevelCircle;
                Rectangle.ThreeD.PresetLighting = MsoLightRigType.msoLightRigThreePoint;
                Rectangle.ThreeD.PresetMaterial = MsoPresetMaterial.msoMatte;
                Rectangle.ThreeD.BevelTopInset = 15;
                Rectangle.ThreeD.BevelTopDepth = 3;
                Rectangle.ThreeD.LightAngle = 145;
                Rectangle.Shadow.Visible = MsoTriState.msoTrue;
                Rectangle.Shadow.Transparency = 0.5f;
                Rectangle.Shadow.Size = 100;
                Rectangle.Shadow.Blur = 3.5f;
                Rectangle.Shadow.RotateWithShape = MsoTriState.msoTrue;
                Rectangle.Shadow.OffsetX = 2.2f;
                Rectangle.Shadow.OffsetY = 2.2f;
                if (currentSlide.Tags["timelinetype"] != "Phases")
                {
                    color = Information.RGB(125, 125, 125);
                    colorOutline = Information.RGB(65, 65, 65);
                    Rectangle.Fill.TwoColorGradient(MsoGradientStyle.msoGradientHorizontal, 1);
                    Rectangle.Fill.GradientStops.Insert(color, 0.25f, 0.48f, 1);
                    Rectangle.Fill.GradientStops.Insert(colorOutline, 0.6f, 0.28f, 2);
                    Rectangle.Fill.GradientStops.Insert(color, 1, 0f, 3);
                    //Remove Obsolete gradient stops
                    Rectangle.Fill.GradientStops.Delete(4);
                    Rectangle.Fill.GradientStops.Delete(4);
                }
                else
                {
                    // Phases uses a black and grey diagonal gradient with different stop
                    // positions, trimmed the same way.
                    color = Information.RGB(0, 0, 0);
                    colorOutline = Information.RGB(127, 127, 127);
                    Rectangle.Fill.TwoColorGradient(MsoGradientStyle.msoGradientDiagonalDown, 1);
                    Rectangle.Fill.GradientStops.Insert(color, 0.77f, 0.87f, 1);
                    Rectangle.Fill.GradientStops.Insert(colorOutline, 0.17f, 0.27f, 2);
                    Rectangle.Fill.GradientStops.Insert(color, 1, 0.76f, 3);
                    //Remove Obsolete gradient stops
                    Rectangle.Fill.GradientStops.Delete(4);
                    Rectangle.Fill.GradientStops.Delete(4);
                }
                Rectangle.Reflection.Type = MsoReflectionType.msoReflectionType4;
            }
            else
            {
                // The flat style only sets plain fore and back fill colours.
                color = Information.RGB(125, 125, 125);
                colorOutline = Information.RGB(65, 65, 65);
                Rectangle.Fill.ForeColor.RGB = color;
                Rectangle.Fill.BackColor.RGB = colorOutline;
            }

            // Each drawn element gets a fixed pgshape name. Elements drawn in the loop get ixRect
            // appended, so the first divider is pgshape60.
            Rectangle.Name = "pgshape1";
            
            float xposDivider = 0;
            float yearLabelTop = bandTop;
            if (System.Convert.ToBoolean(currentSlide.Tags["timebandthin"]))
            {
                // On a thin band the side year labels move 10 points up.
                yearLabelTop = bandTop - 10;
            }
            Microsoft.Office.Interop.PowerPoint.Shape txtDate;
            if (currentSlide.Tags["timebanddates"] == "left" || currentSlide.Tags["timebanddates"] == "both")
            {
                // The left year label is a 50-point box just left of the band. Substring(2, 2)
                // takes the last two digits of the four-digit year.
                txtDate = currentSlide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, bandLeft - 50, yearLabelTop, 50, bandHeight);
                txtDate.TextFrame2.TextRange.Font.Size = 24;
                txtDate.TextFrame2.TextRange.Font.Name = "Calibri";
                txtDate.TextFrame2.TextRange.Font.Bold = MsoTriState.msoTrue;
                txtDate.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = Color.FromArgb(128, 128, 128).ToArgb();
                txtDate.TextFrame2.TextRange.Font.Fill.BackColor.RGB = Color.FromArgb(128, 128, 128).ToArgb();
                txtDate.TextFrame2.TextRange.ParagraphFormat.Alignment = MsoParagraphAlignment.msoAlignCenter;
                txtDate.TextFrame2.TextRange.Text = "' " + Convert.ToString(startDate.Year).Substring(2, 2);
                txtDate.Name = "pgshape2";
            }

            // These start as the today marker's blue. The elapsed section may overwrite them after
            // the marker is drawn.
            int myRed = 0;
            int myGreen = 0;
            int myBlue = 255;

            TimeSpan t = endDate - startDate;
            // Days in the month, counting both ends: endDate - startDate is 29 days in a 30-day
            // month, so NrOfDays is 30.
            int NrOfDays = t.Days + 1;
            int NrOfMonths = 1;

            // Points per day along the band; today's offset is whole days since the first of the
            // month. With a 532-point band in a 30-day month each day is about 17.73 points, so on
            // day 16 the offset is 15 days and todaypos is 94 + 15 x 17.73, about 360.
            float mWidth = Rectangle.Width/NrOfDays;
            DateTime helperDate = new DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day);
            TimeSpan elapDateSpan = helperDate.Subtract(startDate);
            int TodayDateDay = elapDateSpan.Days;
            float todaypos = (bandLeft + (mWidth * TodayDateDay));

            // A missing todaymarker tag counts as shown. Rounded writes false, so it gets no
            // marker.
            if (currentSlide.Tags["todaymarker"] == "" || System.Convert.ToBoolean(currentSlide.Tags["todaymarker"]))
            {
                float markerTop =0;
                float markerLabelTop =0;
                // Above the band, the triangle sits 9 points over its top edge, turned 180 degrees
                // to point at it, with the label 28 points up. Below, it starts at the band's
                // bottom edge, with the label 10 points lower.
                if (System.Convert.ToBoolean(currentSlide.Tags["todaymarkerabove"])){
                    markerTop = bandTop - 9;
                    markerLabelTop = bandTop - 28 ;
                }else{
                    markerTop = bandTop + bandHeight;
                    markerLabelTop = bandTop + bandHeight + 10;
                }
                // The 10-point triangle and the 50-point label are centred on todaypos by offsets
                // of 5 and 25 points.
                Microsoft.Office.Interop.PowerPoint.Shape DownArrow = currentSlide.Shapes.AddShape(MsoAutoShapeType.msoShapeIsoscelesTriangle, todaypos - 5, markerTop, 10, 11);
                if (System.Convert.ToBoolean(currentSlide.Tags["todaymarkerabove"])){
                    DownArrow.Rotation = 180;
                }
                DownArrow.Fill.ForeColor.RGB = Color.FromArgb(myRed, myGreen, myBlue).ToArgb();
                DownArrow.Line.ForeColor.RGB = Color.FromArgb(myRed, myGreen, myBlue).ToArgb();
                DownArrow.ZOrder(MsoZOrderCmd.msoBringToFront);
                DownArrow.Name = "pgshape3";
                //Create Marker text
                Microsoft.Office.Interop.PowerPoint.Shape txtToday;
                txtToday = currentSlide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, todaypos - 25, markerLabelTop, 50, 10);
                txtToday.TextFrame.TextRange.Text = "Today";
                txtToday.TextFrame.TextRange.Font.Size = 11;
                txtToday.TextFrame.TextRange.Font.Name = "Calibri";
                txtToday.TextFrame2.VerticalAnchor = MsoVerticalAnchor.msoAnchorMiddle;
                txtToday.TextFrame2.HorizontalAnchor = MsoHorizontalAnchor.msoAnchorCenter;
                txtToday.Name = "pgshape4";
            }
            string colorValue; //elapsed color
            string[] colorValues;
            Microsoft.Office.Interop.PowerPoint.Shape ElapsedTimeLine;
            // The elapsed bar is drawn unless the tag says false. Its colour comes from
            // markercolor as four comma parts. A single part, including the empty value on a new
            // slide, takes the defaults; two or three parts throw on indexing.
            if (currentSlide.Tags["elapsed"] == "" || System.Convert.ToBoolean(currentSlide.Tags["elapsed"]))
            {
                colorValue = currentSlide.Tags["markercolor"];
                colorValues = colorValue.Split(',');
                if (colorValues.Length > 1)
                {
                    myRed = System.Convert.ToInt32(colorValues[0]);
                    myGreen = System.Convert.ToInt32(colorValues[1]);
                    myBlue = System.Convert.ToInt32(colorValues[2]);
                    enable3d = System.Convert.ToBoolean(colorValues[3]);
                }
                else
                {
                    if (currentSlide.Tags["timelinetype"] == "Phases") {
                        myRed = 0;
                        myGreen =192;
                        myBlue = 255;
                    }
                    else {
                        myBlue = 255; myGreen = 0; myRed = 0;
                    }
                    enable3d = false;
                }
                //Solid Fill
                if (currentSlide.Tags["Elapsedstyle"] == "wide" || currentSlide.Tags["Elapsedstyle"] == "")
                {
                    // The wide bar covers the band from its left edge to todaypos at 70%
                    // transparency. On the first day of the month its width is 0.
                    ElapsedTimeLine = currentSlide.Shapes.AddShape(MsoAutoShapeType.msoShapeRoundedRectangle, bandLeft, bandTop, todaypos - bandLeft, bandHeight);
                    if (enable3d == true)
                    {
                        // With the fourth part true, the colour goes through
                        // ThisAddIn._GetColorIndex, which returns a theme index and falls back to
                        // Accent1 for any pair not in its table.
                        ElapsedTimeLine.Fill.ForeColor.ObjectThemeColor=Globals.ThisAddIn._GetColorIndex(myRed,myGreen);
                        ElapsedTimeLine.Fill.BackColor.ObjectThemeColor=Globals.ThisAddIn._GetColorIndex(myRed,myGreen);
                    }
                    else
                    {
                        ElapsedTimeLine.Fill.ForeColor.RGB = Information.RGB(myBlue,myGreen,myRed);
                        ElapsedTimeLine.Fill.BackColor.RGB = Information.RGB(myBlue,myGreen,myRed);
                    }
                    ElapsedTimeLine.Line.Visible = MsoTriState.msoFalse;
                    ElapsedTimeLine.Fill.Transparency = 0.7f;
                    ElapsedTimeLine.Name = "pgshape5";


                    // Phases also gets a 76-point gradient block standing above the band up to
                    // today, sent to the back. Inserting two stops at 1 and 2 pushes the original
                    // two to 3 and 4, and deleting index 3 twice removes them.
                    if (currentSlide.Tags["timelinetype"] == "Phases")
                    { 
                        Microsoft.Office.Interop.PowerPoint.Shape Elapsed3dTimeLine = currentSlide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, bandLeft, bandTop - 76, todaypos - bandLeft, 76);
                        int tempColor1 = 0;
                        int tempColor2 = 0;
                        //apply Gradient
                        tempColor1 = Microsoft.VisualBasic.Information.RGB(myBlue, myGreen, myRed);
                        tempColor2 = Microsoft.VisualBasic.Information.RGB(127, 127, 127);
                        Elapsed3dTimeLine.Fill.TwoColorGradient(MsoGradientStyle.msoGradientHorizontal, 1);


                        Elapsed3dTimeLine.Fill.GradientStops.Insert(tempColor1, 1, 0, 1);
                        Elapsed3dTimeLine.Fill.GradientStops.Insert(tempColor2, 0, 1, 2);

                        //Remove Obsolete gradient stops
                        Elapsed3dTimeLine.Fill.GradientStops.Delete(3);
                        Elapsed3dTimeLine.Fill.GradientStops.Delete(3);

                        Elapsed3dTimeLine.Line.Visible = MsoTriState.msoFalse;
                        Elapsed3dTimeLine.Fill.Transparency = 0.70f;
                        //Send to Back
                        Elapsed3dTimeLine.ZOrder(MsoZOrderCmd.msoSendToBack);
                        Elapsed3dTimeLine.Name = "pgshape";
                    }
                }
                else
                {
                    // The thin bar is a 5-point strip on the band's top edge when the marker is
                    // above. Otherwise it sits 6 points above the band's bottom edge.
                    float yTemp;
                    if (System.Convert.ToBoolean(currentSlide.Tags["todaymarkerabove"]))
                            {
                                yTemp = bandTop;
                            }
                            else
                            {
                                yTemp = bandTop + bandHeight - 6;
                            }
                          
                    // Drawn only when today is more than 2 points past the band's left edge, so
                    // there are no zero or negative widths early in the month.
                    if (todaypos > bandLeft + 2)
                            {
                                Microsoft.Office.Interop.PowerPoint.Shape ElapsedTimeLine1 = currentSlide.Shapes.AddShape(MsoAutoShapeType.msoShapeRoundedRectangle, bandLeft + 2, yTemp, todaypos - (bandLeft + 2), 5);
                                ElapsedTimeLine1.Fill.Transparency = 0.25f;
                                
                                if (enable3d == true)
                                {
                                    ElapsedTimeLine1.Fill.ForeColor.ObjectThemeColor = Globals.ThisAddIn._GetColorIndex(myRed,myGreen);
                                    ElapsedTimeLine1.Fill.BackColor.ObjectThemeColor = Globals.ThisAddIn._GetColorIndex(myRed,myGreen);
                                }
                                else
                                {
                                    ElapsedTimeLine1.Fill.ForeColor.RGB = Information.RGB(myBlue,myGreen,myRed);
                                    ElapsedTimeLine1.Fill.BackColor.RGB = Information.RGB(myBlue,myGreen,myRed);
                                }
                                    ElapsedTimeLine1.Line.Visible = MsoTriState.msoFalse;
                                    ElapsedTimeLine1.Name = "pgshape5";
                            }
                    
                        // Any style other than wide or empty ends up stored as thin.
                        currentSlide.Tags.Add("Elapsedstyle", "thin");
                }
                //Proceed and save the colors
                currentSlide.Tags.Add("MarkerColor", myRed + "," + myGreen + "," + myBlue + "," + Convert.ToString(enable3d));
            }
            // lastdt holds the previous label's month so a change of year can be detected. On the
            // first pass it equals startDate.
            System.DateTime lastdt = startDate;
            int ixRect;

            // NrOfMonths is 1, so the body runs once with ixRect 0. xposDivider is then the band's
            // left edge, and only a thin band gets a divider.
            for (ixRect = 0; ixRect < NrOfMonths;ixRect++)
            {
                // With a single month, the divider position is the band's left edge and the month
                // label spans the full band width.
                xposDivider = ixRect * bandWidth + bandLeft;
                if (!System.Convert.ToBoolean(currentSlide.Tags["timebandthin"]))
                {
                    if (currentSlide.Tags["timelinetype"] != "Phases")
                    {
                        //Create Lines for Rectangle(s) if theres more than 1
                        if (ixRect > 0 && ixRect <= 12)
                        {
                            Microsoft.Office.Interop.PowerPoint.Shape Connector = currentSlide.Shapes.AddLine(xposDivider, bandTop + 12, xposDivider, bandTop + 28);
                            Connector.Line.ForeColor.RGB = Color.FromArgb(220, 220, 220).ToArgb();
                            if (currentSlide.Tags["timelinetype"] == "Phases")
                            {
                                Connector.Line.ForeColor.RGB = Color.FromArgb(0, 0, 0).ToArgb();
                            }
                            Connector.Line.Weight = 1;
                            Connector.Name = "pgshape6" + Convert.ToString(ixRect);
                            shapes.Add(Connector.Name);
                        }
                    }
                }
                else
                {
                    //Thick Time Band Date Divisors
                    Microsoft.Office.Interop.PowerPoint.Shape Connector = null;
                    // On a thin band, a 10-point grey tick rises from the band's top at its left
                    // edge. The year is written above it across the full band width.
                    Connector = currentSlide.Shapes.AddLine(xposDivider, bandTop, xposDivider, bandTop - 10);
                    Connector.Line.ForeColor.RGB = Color.FromArgb(125, 125, 125).ToArgb();
                    if (currentSlide.Tags["timelinetype"] == "Phases")
                    {
                        Connector.Line.ForeColor.RGB = Color.FromArgb(0, 0, 0).ToArgb();
                    }
                    Connector.Line.Weight = 2;
                    Connector.Name= "pgshape6" + Convert.ToString(ixRect);
                    shapes.Add(Connector.Name);

                    //Year Marker in Thick Rectangle
                    if (startDate.Year != lastdt.Year || ixRect == 0)
                       {
                            Microsoft.Office.Interop.PowerPoint.Shape txtYearRect;
                            //conditional on the year.

                            txtYearRect = currentSlide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, xposDivider, bandTop - 20, bandWidth, 10);
                            txtYearRect.TextFrame2.TextRange.Font.Name = "Calibri";
                            txtYearRect.TextFrame2.TextRange.Font.Size = 11;
                            txtYearRect.TextFrame2.WordWrap = MsoTriState.msoCTrue;
                            txtYearRect.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = Color.FromArgb(125, 125, 125).ToArgb();
                            txtYearRect.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = Color.FromArgb(125, 125, 125).ToArgb();
                            txtYearRect.TextFrame2.AutoSize = MsoAutoSize.msoAutoSizeNone;
                            txtYearRect.TextFrame2.VerticalAnchor = MsoVerticalAnchor.msoAnchorBottom;
                            txtYearRect.TextFrame2.HorizontalAnchor = MsoHorizontalAnchor.msoAnchorNone;
                            txtYearRect.TextFrame2.TextRange.Text = startDate.ToString("yyyy");
                            txtYearRect.Name = "pgshape7" + Convert.ToString(ixRect);
                       }
                }



                if (ixRect <= 12)
                {
                    Microsoft.Office.Interop.PowerPoint.Shape txtDate1;
                    // The month label fills the band. A thick band shows the short month name
                    // above the year; a thin band shows only the month, bold at 10 points. The
                    // text is light grey, or black on Phases.
                    txtDate1 = currentSlide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, xposDivider, bandTop, bandWidth, bandHeight+10);
                    txtDate1.TextFrame2.TextRange.Font.Name = "Calibri";
                    txtDate1.TextFrame2.WordWrap = MsoTriState.msoCTrue;
                    if (System.Convert.ToBoolean(currentSlide.Tags["timebandthin"]))
                    {
                        txtDate1.TextFrame2.TextRange.Font.Size = 10;
                        txtDate1.TextFrame2.TextRange.Font.Bold = MsoTriState.msoTrue;
                    }
                    else
                    {
                        txtDate1.TextFrame2.TextRange.Font.Size = 14;
                    }
                    
                    txtDate1.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = Color.FromArgb(220, 220, 220).ToArgb();
                    txtDate1.TextFrame2.TextRange.Font.Fill.BackColor.RGB = Color.FromArgb(220, 220, 220).ToArgb();
                    if (currentSlide.Tags["timelinetype"] == "Phases")
                    {
                        txtDate1.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = Color.FromArgb(0, 0, 0).ToArgb();
                        txtDate1.TextFrame2.TextRange.Font.Fill.BackColor.RGB = Color.FromArgb(0, 0, 0).ToArgb();
                    }
                    txtDate1.TextFrame2.TextRange.Text = startDate.ToString("MMM") + "\n" + startDate.ToString("yyyy");
                    txtDate1.TextFrame2.AutoSize = MsoAutoSize.msoAutoSizeNone;
                    txtDate1.Height = bandHeight;
                    txtDate1.TextFrame2.VerticalAnchor = MsoVerticalAnchor.msoAnchorMiddle;
                    txtDate1.TextFrame2.HorizontalAnchor = MsoHorizontalAnchor.msoAnchorCenter;
                    if (!System.Convert.ToBoolean(currentSlide.Tags["timebandthin"]))
                    { 
                        if (startDate.Year != lastdt.Year || ixRect == 1)
                        {
                            //conditional on the year.
                            txtDate1.TextFrame2.TextRange.Text = startDate.ToString("MMM") + "\n" + startDate.ToString("yyyy");
                        }
                    }
                    else
                    {
                        txtDate1.TextFrame2.TextRange.Text = startDate.ToString("MMM");
                    }
                    txtDate1.Name = "pgshape8" + Convert.ToString(ixRect);
                    shapes.Add(txtDate1.Name);
                    lastdt = startDate;
                    // The month moves on after the label, so code after the loop sees the month
                    // after the band.
                    if (ixRect != 12 )
                    {
                        startDate = startDate.AddMonths(1);
                    }
                }
            }

            // startDate moved on one month in the loop, so this right label shows the year of the
            // following month; for a December band that is the next year.
            if (currentSlide.Tags["timebanddates"] == "right" || currentSlide.Tags["timebanddates"] == "both")
            {
                Microsoft.Office.Interop.PowerPoint.Shape txtYearBegin = currentSlide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, Rectangle.Left + Rectangle.Width + 5, yearLabelTop, 50, bandHeight);
                txtYearBegin.TextFrame2.TextRange.Font.Size = 24;
                txtYearBegin.TextFrame2.TextRange.Font.Name = "Calibri";
                txtYearBegin.TextFrame2.TextRange.Font.Bold = MsoTriState.msoTrue;
                txtYearBegin.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = Color.FromArgb(128, 128, 128).ToArgb();
                txtYearBegin.TextFrame2.TextRange.Font.Fill.BackColor.RGB = Color.FromArgb(128, 128, 128).ToArgb();
                txtYearBegin.TextFrame2.TextRange.ParagraphFormat.Alignment = MsoParagraphAlignment.msoAlignCenter;
                txtYearBegin.TextFrame2.TextRange.Text = "' " + Convert.ToString(startDate.Year).Substring(2, 2);
                txtYearBegin.Name = "pgshape9";
            }

            PPTapp.ActiveWindow.View.GotoSlide(currentSlide.SlideIndex);
            // This point is reached only when addToOpenPresentation is true, so the method returns
            // true here.
            return addToOpenPresentation;
        }

        /// <summary>
        /// Rebuilds the shared milestones list from the shown slide; there is no catch, so a slide
        /// must be shown. PowerPoint shapes are indexed from 1, so the loop runs from 1 to Count.
        /// Slides with two shapes or fewer are skipped.
        /// </summary>
        protected void GetMilestones()
        {
            milestones.Clear();
            Slide currentSlide = (Slide)Globals.ThisAddIn.Application.ActiveWindow.View.Slide;

            //Milestones in the current slide
            if (currentSlide.Shapes.Count > 2)
            {
                for (int i = 1; i <= currentSlide.Shapes.Count; i++)
                {
                    Microsoft.Office.Interop.PowerPoint.Shape oiShape = currentSlide.Shapes[i];
                    if (oiShape.Tags.Count > 0)
                    {
                        if (oiShape.Tags.Name(1).Length >= 9)
                        {
                            // Only the first tag of each shape is read, and its name must begin
                            // with "MILESTONE". The value layout is as follows. Field 0 is five
                            // comma parts: four integers, then a boolean. Field 1 is a date, 2 is
                            // text, and 3 to 6 are booleans. Field 7 is a kind marker, 9 and 11
                            // the name and date fonts, 10 and 12 their sizes, and 13 the ID.
                            // Fewer than 14 fields throws.
                            if (oiShape.Tags.Name(1).Substring(0, 9) == "MILESTONE")
                            {
                                String temp = oiShape.Tags.Value(1);
                                String[] temp2 = temp.Split(';');
                                String tempColor = temp2[0];
                                DateTime tempDate = Convert.ToDateTime(temp2[1]); //1 is date
                                String tempName = temp2[2]; // 2 is text
                                bool tempExcludeFromPosition = Convert.ToBoolean(temp2[3]);
                                bool tempElapsedMarker = Convert.ToBoolean(temp2[4]);
                                bool tempPointingUpRight = Convert.ToBoolean(temp2[5]);
                                bool tempPointingDownLeft = Convert.ToBoolean(temp2[6]);
                                string[] tempColorParts = tempColor.Split(',');
                                int tempR = Convert.ToInt32(tempColorParts[0]);
                                int tempG = Convert.ToInt32(tempColorParts[1]);
                                int tempB = Convert.ToInt32(tempColorParts[2]);
                                int tempD = Convert.ToInt32(tempColorParts[3]);
                                bool tempTrans = Convert.ToBoolean(tempColorParts[4]);
                                string tempFontName = temp2[9];
                                float tempFontSize = float.Parse(temp2[10]);
                                string tempDateFontName = temp2[11];
                                float tempDateFontSize = float.Parse(temp2[12]);
                                int tempId = Convert.ToInt32(temp2[13]);
                                // Only tags whose kind field is tbName become milestones. Other
                                // MILESTONE-tagged shapes are still parsed above, so they must be
                                // well formed too, or the read throws.
                                if (temp2[7] == "tbName")
                                {
                                    milestones.Add(new Milestone(tempName, tempColor, tempDate, tempExcludeFromPosition, tempElapsedMarker, tempPointingUpRight, tempPointingDownLeft, tempFontName, tempFontSize, tempDateFontName, tempDateFontSize, tempId));
                                }
                            }
                        }
                    }
                }
            }
            // Milestone timescale dates are read only when milestones were found. The configure
            // dates are read whenever the slide has any tags, and an empty value makes
            // Convert.ToDateTime throw a FormatException.
            if (currentSlide.Tags.Count > 0)
            {
                if (milestones.Count > 0)
                {
                    calculateTimescaleEndDate = Convert.ToDateTime(currentSlide.Tags["milestonetimescaleenddate"]);
                    calculateTimescaleStartDate = Convert.ToDateTime(currentSlide.Tags["milestonetimescalestartdate"]);
                }
                configuretimescalestartdate = Convert.ToDateTime(currentSlide.Tags["configuretimescalestartdate"]);
                configuretimescaleenddate = Convert.ToDateTime(currentSlide.Tags["configuretimescaleenddate"]);
            }
        }

        /// <summary>
        /// Counts shapes whose first tag name starts with MILESTONE without parsing them. The count
        /// can therefore exceed the list GetMilestones builds, which also needs the tbName kind.
        /// </summary>
        public int GetMilestonesCount()
        {
            int count = 0;
            Slide currentSlide = (Slide)Globals.ThisAddIn.Application.ActiveWindow.View.Slide;
            //Milestones in the current slide
            if (currentSlide.Shapes.Count > 2)
            {
                for (int i = 1; i <= currentSlide.Shapes.Count; i++)
                {
                    Microsoft.Office.Interop.PowerPoint.Shape oiShape = currentSlide.Shapes[i];
                    if (oiShape.Tags.Count > 0)
                    {
                        if (oiShape.Tags.Name(1).Length >= 9)
                        {
                            if (oiShape.Tags.Name(1).Substring(0, 9) == "MILESTONE")
                            {
                                count += 1;
                            }
                        }
                    }
                }
            }

            return count;
        }

        /// <summary>
        /// Same pattern as GetMilestones, for INTERVAL tags. Any slide with shapes is scanned, and
        /// only the Shape kind in field 6 becomes an interval.
        /// </summary>
        protected void GetIntervals()
        {
            intervals.Clear();
            Slide currentSlide = (Slide)Globals.ThisAddIn.Application.ActiveWindow.View.Slide;

            //Intervals in the current slide
            if (currentSlide.Shapes.Count > 0)
            {
                for (int i = 1; i <= currentSlide.Shapes.Count; i++)
                {
                    Microsoft.Office.Interop.PowerPoint.Shape oiShape = currentSlide.Shapes[i];
                    if (oiShape.Tags.Count > 0)
                    {
                        if (oiShape.Tags.Name(1).Length >= 8)
                        {
                            if (oiShape.Tags.Name(1).Substring(0, 8) == "INTERVAL")
                            {
                                // The interval tag value has these fields: 0 is five comma parts,
                                // 1 a description, 2 and 3 start and end dates, and 4 a name.
                                // Field 5 is read as the format and 6 as the kind. Fields 8, 10
                                // and 12 are the fonts of the name, start and finish dates, with
                                // their sizes at 9, 11 and 13. Field 14 is the ID. Fewer than 15
                                // fields throws.
                                String temp = oiShape.Tags.Value(1);
                                String[] temp2 = temp.Split(';');
                                String tempColor = temp2[0];
                                String tempDesc = temp2[1];
                                DateTime tempS = Convert.ToDateTime(temp2[2]);
                                DateTime tempE = Convert.ToDateTime(temp2[3]);
                                String tempName = temp2[4];
                                
                                string[] tempColorParts = tempColor.Split (',');
                                int tempR = Convert.ToInt32(tempColorParts[0]);
                                int tempG = Convert.ToInt32(tempColorParts[1]);
                                int tempB = Convert.ToInt32(tempColorParts[2]);
                                int tempD =Convert.ToInt32 (tempColorParts[3]);
                                bool tempTrans = Convert.ToBoolean(tempColorParts[4]);
                                // Field 5 is cast to the enum with no range check. OnShapeGallery
                                // writes the chosen shape's integer into this field.
                                Interval.IntervalFormat tempFormat = (Interval.IntervalFormat)Convert.ToInt32(temp2[5]);
                                string tempNameFont = temp2[8];
                                float tempNameFontSize = float.Parse(temp2[9]);
                                string tempStartDateFont = temp2[10];
                                float tempStartDateFontSize = float.Parse(temp2[11]);
                                string tempFinishDateFont = temp2[12];
                                float tempFinishDateFontSize = float.Parse(temp2[13]);
                                int tempId = Convert.ToInt32(temp2[14]);

                                if (temp2[6] == "Shape")
                                {
                                    intervals.Add(new Interval(tempName, tempColor, tempDesc, tempS, tempE, tempFormat, tempNameFont, tempNameFontSize, tempStartDateFont, tempStartDateFontSize, tempFinishDateFont, tempFinishDateFontSize, tempId));
                                }
                            }
                        }
                    }
                }
            }

            // Interval timescale dates go into the backup fields only when intervals were found.
            // The configure dates are read from the same tags as in GetMilestones.
            if (currentSlide.Tags.Count > 0)
            {
                if (intervals.Count > 0)
                {
                    timescaleEndDateBackup = Convert.ToDateTime(currentSlide.Tags["intervaltimescaleenddate"]);
                    timescaleStartDateBackup = Convert.ToDateTime(currentSlide.Tags["intervaltimescalestartdate"]);
                }
                configuretimescalestartdate = Convert.ToDateTime(currentSlide.Tags["configuretimescalestartdate"]);
                configuretimescaleenddate = Convert.ToDateTime(currentSlide.Tags["configuretimescaleenddate"]);
            }
        }

        /// <summary>
        /// Counts INTERVAL-tagged shapes without the Shape-kind filter that GetIntervals applies.
        /// </summary>
        public int GetIntervalsCount()
        {
            int count = 0;
            Slide currentSlide = (Slide)Globals.ThisAddIn.Application.ActiveWindow.View.Slide;

            //Intervals in the current slide
            if (currentSlide.Shapes.Count > 0)
            {
                for (int i = 1; i <= currentSlide.Shapes.Count; i++)
                {
                    Microsoft.Office.Interop.PowerPoint.Shape oiShape = currentSlide.Shapes[i];
                    if (oiShape.Tags.Count > 0)
                    {
                        if (oiShape.Tags.Name(1).Length >= 8)
                        {
                            if (oiShape.Tags.Name(1).Substring(0, 8) == "INTERVAL")
                            {
                                count += 1;
                            }
                        }
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// Writes the full default style set for the slide's type, replacing what was there.
        /// CreateTimeline uses it for new slides and ConvertStyle_Click on conversion. 3deffect
        /// always comes from PowerPointSlide.flag3d. TimebandColor is written only when absent, so
        /// a custom band colour survives conversion to Standard or Rounded. An unknown type writes
        /// nothing.
        /// </summary>
        private void SetTimelineTypeProperties(Slide mySlide)
        {
            if (mySlide.Tags["timelinetype"] == "Roadmap")
            {
                mySlide.Tags.Add("Elapsedstyle", "wide");
                mySlide.Tags.Add("Elapsed", "true");
                mySlide.Tags.Add("todaymarkerabove", "false");
                mySlide.Tags.Add("Todaymarker", "true");
                mySlide.Tags.Add("timebanddates", "both");
                mySlide.Tags.Add("Intervalthickband", "false");
                mySlide.Tags.Add("IntervalVertConnector", "false");
                mySlide.Tags.Add("IntervalHorizConnector", "false");
                mySlide.Tags.Add("Intervaltext", "center");
                mySlide.Tags.Add("intervaldate", "split");
                mySlide.Tags.Add("Autofit", "1");
                mySlide.Tags.Add("IntervalAbove", "false");
                mySlide.Tags.Add("timebandpos", "middle");
                mySlide.Tags.Add("timebandrounded", "true");
                mySlide.Tags.Add("3deffect", PowerPointSlide.flag3d);
                mySlide.Tags.Add("timebandthin", "false");
            }
            else if (mySlide.Tags["timelinetype"] == "Standard")
            {
                    mySlide.Tags.Add("Elapsed", "true");
                    // Standard uses the thin elapsed bar, a square-ended band in the middle and
                    // the horizontal interval connector.
                    mySlide.Tags.Add("Elapsedstyle","thin");
                    //Keep today on the chart
                    mySlide.Tags.Add("todaymarkerabove", "false");
                    mySlide.Tags.Add("Todaymarker", "true");
                    //Show Dates
                    mySlide.Tags.Add("timebanddates", "both");
                    //Make sure interval band is thin
                    mySlide.Tags.Add("Intervalthickband", "false");
                    //Make Interval vertical connector hidden
                    mySlide.Tags.Add("IntervalVertConnector", "false");
                    mySlide.Tags.Add("IntervalHorizConnector", "true");
                    mySlide.Tags.Add("Intervaltext", "center");
                    mySlide.Tags.Add("intervaldate", "split");
                    mySlide.Tags.Add("Autofit", "1");
                    mySlide.Tags.Add("IntervalAbove", "false");
                    mySlide.Tags.Add("timebandpos", "middle");
                    mySlide.Tags.Add("timebandrounded", "false");
                    mySlide.Tags.Add("3deffect", PowerPointSlide.flag3d);
                    mySlide.Tags.Add("timebandthin", "false");
                    if (mySlide.Tags["TimebandColor"] == "")
                    {
                        mySlide.Tags.Add("TimebandColor", (114 + "," + 62 + "," + 26 + "," + false));
                    }
            }
            else if (mySlide.Tags["timelinetype"] == "Phases")
            {
                // Phases draws thick interval bands with vertical connectors above a bottom band,
                // with the today marker above the band.
                mySlide.Tags.Add("Elapsedstyle", "wide");
                mySlide.Tags.Add("Elapsed", "true");
                mySlide.Tags.Add("todaymarkerabove", "true");
                mySlide.Tags.Add("Todaymarker", "true");
                mySlide.Tags.Add("timebanddates", "both");
                mySlide.Tags.Add("Intervalthickband", "true");
                mySlide.Tags.Add("IntervalVertConnector", "true");
                mySlide.Tags.Add("IntervalHorizConnector", "false");
                mySlide.Tags.Add("Intervaltext", "center");
                mySlide.Tags.Add("intervaldate", "right");
                mySlide.Tags.Add("Autofit", "1");
                mySlide.Tags.Add("3deffect", PowerPointSlide.flag3d);
                mySlide.Tags.Add("IntervalAbove", "true");
                mySlide.Tags.Add("timebandpos", "down");
                mySlide.Tags.Add("timebandrounded", "false");
                mySlide.Tags.Add("timebandthin", "false");
            }
            else if (mySlide.Tags["timelinetype"] == "Rounded") {
                // Rounded hides the today marker and uses a thin rounded band at the bottom, with
                // interval text on the right and dates on the left.
                mySlide.Tags.Add("Elapsedstyle", "wide");
                mySlide.Tags.Add("Elapsed", "true");
                mySlide.Tags.Add("todaymarkerabove", "false");
                mySlide.Tags.Add("Todaymarker", "false");
                mySlide.Tags.Add("timebanddates", "both");
                mySlide.Tags.Add("Intervalthickband", "false");
                mySlide.Tags.Add("IntervalVertConnector", "true");
                mySlide.Tags.Add("IntervalHorizConnector", "false");
                mySlide.Tags.Add("intervaltext", "right");
                mySlide.Tags.Add("intervaldate", "left");
                mySlide.Tags.Add("Autofit", "1");
                mySlide.Tags.Add("IntervalAbove", "true");
                mySlide.Tags.Add("timebandpos", "down");
                mySlide.Tags.Add("timebandrounded", "true");
                mySlide.Tags.Add("3deffect", PowerPointSlide.flag3d);
                mySlide.Tags.Add("timebandthin", "true");
                if (mySlide.Tags["TimebandColor"] == "")
                {
                    mySlide.Tags.Add("TimebandColor", (153 + "," + 54 + "," + 47 + "," + false));
                }
            }
        }

        //for the enddate prompt
        private bool RMilestone() 
        {
            // Compares the current time with a fixed cutoff. Past it, SetRibbonButtonState
            // disables the timeline controls, a notice shows once per ribbon instance, the ribbon
            // is invalidated and the method returns false. Before the cutoff it returns true.
            try
            {
                DateTime currentDate = DateTime.Now;
                DateTime endofTrialDate = new DateTime(2010, 03, 31);
                if (currentDate > endofTrialDate)
                {
                    Globals.ThisAddIn.SetRibbonButtonState(false);
                    if (!expiredMessageShown)
                    {
                        MessageBox.Show("MelneRia has expired.\nPlease visit www.product-site.example for more information.", "MelneRia 2010");
                        expiredMessageShown = true;
                    }
                    this.ribbon.Invalidate();
                    return false;
                }
            }
            catch (FormatException)
            {
                return false;
            }
            return true;
        }


        #endregion

        #region Private Methods

        /// <summary>
        /// Finds the embedded resource whose name matches, ignoring case, and returns its whole
        /// text. Returns null when no name matches.
        /// </summary>
        private static string GetResourceText(string resourceName)
        {
            System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
            string[] resourceNames = asm.GetManifestResourceNames();

            for (int i = 0; i < resourceNames.Length; ++i)
            {
                if (string.Compare(resourceName, resourceNames[i], StringComparison.OrdinalIgnoreCase) == 0)
                {
                    using (StreamReader resourceReader = new StreamReader(asm.GetManifestResourceStream(resourceNames[i])))
                    {
                        if (resourceReader != null)
                        {
                            return resourceReader.ReadToEnd();
                        }
                    }
                }
            }
            return null;
        }

        #endregion

    }
}
