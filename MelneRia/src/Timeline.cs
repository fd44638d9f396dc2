/*
 * Draws a timeline on the slide shown in PowerPoint and reads it back again. CreateTimeline
 * deletes the shapes an earlier run made and builds the time band, scale labels and today and
 * elapsed markers. It then passes the scale's first day, the band's left edge and the width of one
 * day to GenerateMileStones and GetIntervalDates, so every item lands on the same scale. Settings
 * are kept in slide tags. Each milestone or interval shape carries a tag whose name starts with
 * MILESTONE or INTERVAL and whose value holds ';'-separated fields. The readers parse those tags,
 * and GetMileStoneNames and readConfigureIntervals1 also take the user's edited text, filling
 * pjMileStnList and pjotIntrvlJobjList; this reading must finish before CreateTimeline deletes the
 * shapes it reads from.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Globalization;

using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using Microsoft.Win32;

namespace MelneRia
{
/// <summary>
/// Holds the drawing state for one slide: the slide captured at construction, band geometry fields
/// that CreateTimeline sets and the helper methods read, and the milestone and interval lists that
/// the readers fill and CreateTimeline draws.
/// </summary>
public class Timeline
{
	/// <summary>
	/// Set during field initialisation, which runs before the constructor body, so the add-in's
	/// application object must already exist when a Timeline is created.
	/// </summary>
	PowerPoint.Application pptApplictn = Globals.ThisAddIn.Application;
	private	PowerPoint.Presentation pptPresentation;
	private PowerPoint.Slide pptCurrentSlide;

    /// <summary>
    /// These four range fields start at midnight of the current date; SetSlideTimescales overwrites
    /// them from the item dates before writing them to slide tags.
    /// </summary>
    private DateTime minStartDate = new System.DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
	private DateTime maxFinishDate = new System.DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day); 
	/// <summary>
	/// minDate1 and maxDate1 hold the earliest and latest milestone dates once SetSlideTimescales
	/// has run; until then they hold the moment of construction.
	/// </summary>
	private DateTime minDate1 = DateTime.Now;
    private DateTime maxDate1 = DateTime.Now;

	/// <summary>
	/// Filled at the end of readConfigureIntervals1 from the intervaltimescalestartdate and
	/// intervaltimescaleenddate slide tags; the drawing code takes its range from other tags.
	/// </summary>
	private DateTime Itrvlrtdate = DateTime.Now;
	private DateTime Itrvlenddate = DateTime.Now;
	
    public int Is2007Or2010 = 1;

	/// <summary>
	/// Shared color components. CreateTimeline loads them first with the band color and later with
	/// the elapsed marker color, so what they hold depends on how far that method has run.
	/// </summary>
	private int Redcolor = 255;
	private int Green = 0;
	private int Blue = 0;

	/// <summary>
	/// Set by CreateTimeline from the fourth field of the marker color; when true,
	/// ElapsedFillRectangle fills with a theme color obtained from blue and green instead of an RGB
	/// value.
	/// </summary>
	private bool ElpasedMarkerIsACustomThemeColor = false;
	private bool ElapsedFillStatusYesNo = false;
	/// <summary>
	/// Set to true by CreateTimeline after it draws the today marker, and read by GetIntervalDates
	/// to start the interval rows lower when the marker sits under the band.
	/// </summary>
	private bool TodayMarkerStatus = false;
	/// <summary>
	/// Set by GenerateMileStones when a marker is placed below the band; GetIntervalDates then
	/// starts its first row further down to clear it.
	/// </summary>
	private bool mile_show_bottom = false;
	/// <summary>
	/// Set by GenerateMileStones when any milestone is drawn as a flag; GetIntervalDates then
	/// stacks intervals above topmin, the highest name box, rather than at a fixed height over the
	/// band.
	/// </summary>
	private bool firstflag_found = false;

	/// <summary>
	/// Band geometry in points, written by CreateTimeline and PutTimeValueText and read by every
	/// drawing helper; the helpers assume CreateTimeline has set them before it calls them.
	/// </summary>
	private float labelheight;
	private float timebandwidth;
	private float timebandheight;
	private float timebandleft;
	private float timeband_y;
	/// <summary>
	/// Width of one scale label slot: the band width divided by the number of labels CreateTimeline
	/// settles on, e.g. 532 pt over 9 labels is about 59 pt.
	/// </summary>
	private float timescaleTextCounts;

    /// <summary>
    /// Smallest top edge among flag and above-band marker name boxes, lowered by
    /// GenerateMileStones; any box with a top under 800 pt replaces the starting value.
    /// </summary>
    float topmin = 800;
    /// <summary>
    /// Replaced from the timescalepoint slide tag at the start of CreateTimeline, so this starting
    /// value only lasts until the first draw.
    /// </summary>
    string Timescaleunit = Globals.ThisAddIn._Data.TimescalePoint;
    /// <summary>
    /// Working lists filled by the readers and drawn by CreateTimeline; GetMileStoneNames clears
    /// pjMileStnList before filling it, the other readers append to the lists.
    /// </summary>
    List<Milestone> pjMileStnList = new List<Milestone>();
	List<Interval> pjotIntrvlJobjList = new List<Interval>();
	

	/// <summary>
	/// Captures the active presentation and the slide shown in the active window; every later call
	/// on this instance draws on and reads from that slide, even after the user moves to another
	/// one.
	/// </summary>
	public Timeline()
	{
        pptPresentation = pptApplictn.ActivePresentation;
        pptCurrentSlide = pptApplictn.ActiveWindow.View.Slide;
        
	}

    /// <summary>
    /// Exposes TodayMarkerStatus, which CreateTimeline sets to true after drawing the today marker.
    /// </summary>
    public Boolean  ShowTodayMarkerYes
    {
        get { return TodayMarkerStatus; }
        set { TodayMarkerStatus = value; }
    }

    /// <summary>
    /// Plain access to ElapsedFillStatusYesNo; CreateTimeline decides on the elapsed fill from the
    /// elapsed slide tag, not from this value.
    /// </summary>
    public Boolean ShowElapsedYes
    {
        get { return ElapsedFillStatusYesNo; }
        set { ElapsedFillStatusYesNo = value; }
    }

	/// <summary>
	/// Redraws from the shapes as the user edited them. The order matters: ReadMarkerSettings
	/// stores edited fonts and which end-date boxes still exist in slide tags that CreateTimeline
	/// reads, and GetMileStoneNames must fill pjMileStnList before readConfigureIntervals1, whose
	/// closing SetSlideTimescales call needs both lists to compute the range. All reading ends
	/// before CreateTimeline deletes the old shapes.
	/// </summary>
	public void ConfigureElements()
	{
		ReadMarkerSettings();
		GetMileStoneNames();
		readConfigureIntervals1();
        // The lists passed here are this instance's own fields, so CreateTimeline sorts them in
        // place.
        CreateTimeline(pjMileStnList, pjotIntrvlJobjList);
		
	}
	
	/// <summary>
	/// Redraws from the values stored in the shape tags, ignoring any text the user changed on the
	/// slide. SetSlideTimescales is not called on this path, so the configured start and end tags
	/// already on the slide decide the range.
	/// </summary>
	public void ReadConfigureElements()
	{
		readConfigureMilestones();
		readConfigureIntervals();
		CreateTimeline(pjMileStnList,pjotIntrvlJobjList);
		
	}
	
	
	/// <summary>The milestones on the slide, as their tags hold them.</summary>
	public List<Milestone> ReadMilestones()
	{
		// Only shapes whose tag role is tbName become entries, so each milestone is read once,
		// with the name and date stored in its tag rather than its current text.
		readConfigureMilestones();
		return pjMileStnList;
	}

	/// <summary>The intervals on the slide, as their tags hold them.</summary>
	public List<Interval> ReadIntervals()
	{
		// Only bars tagged with the role Shape become entries, one per drawn interval, with the
		// values stored in the tag.
		readConfigureIntervals();
		return pjotIntrvlJobjList;
	}
	
	/// <summary>
	/// Stores the four range dates in slide tags, then draws. The dates are written with
	/// Convert.ToString in the current culture, and SetSlideTimescales writes the same tag names in
	/// other casing, which slide tag lookups treat as one name. The returned date comes from
	/// CreateTimeline.
	/// </summary>
	public DateTime GenerateConfigureTimeLine(List<Milestone> conMileStsJobjList,List<Interval> conITrvlJobjList,DateTime configuredintrvlmindate,DateTime configuredintrvlmaxdate,DateTime configureMileStonesMinStartDate,DateTime configureMileStonesMaxFinishDate)
	{
        pptCurrentSlide.Tags.Add("intervaltimescaleenddate", Convert.ToString(configuredintrvlmaxdate));
        pptCurrentSlide.Tags.Add("intervaltimescalestartdate", Convert.ToString(configuredintrvlmindate));
        pptCurrentSlide.Tags.Add("milestonetimescaleenddate", Convert.ToString(configureMileStonesMaxFinishDate));
		pptCurrentSlide.Tags.Add("milestonetimescalestartdate", Convert.ToString(configureMileStonesMinStartDate));
		return CreateTimeline(conMileStsJobjList,conITrvlJobjList);
	}

    /// <summary>
    /// Draws the whole timeline from the slide tags and the two lists. It removes earlier shapes,
    /// widens the configured range to whole scale units, chooses at most 12 labels, derives the
    /// width of one day, draws the band, labels, end-year boxes and the today and elapsed markers,
    /// and then passes CalculatedStartDate, the band's left edge and the day width to the milestone
    /// and interval methods so they use the same scale.
    /// </summary>
    public DateTime CreateTimeline(List<Milestone> pjotMileStnList,List<Interval> pjotIntrvlJobjList)
	{
		string todaycolor = "";
		bool todaymarker = true;
		bool elapsed = true;
        
        // The unit and the range come from tags that SetSlideTimescales or
        // GenerateConfigureTimeLine wrote; Convert.ToDateTime parses them in the current culture,
        // the culture Convert.ToString used when writing them.
        Timescaleunit = pptCurrentSlide.Tags["timescalepoint"];        
        DateTime dtStartTmln = Convert.ToDateTime(pptCurrentSlide.Tags["configuretimescalestartdate"]);
        DateTime dtEndTmln = Convert.ToDateTime(pptCurrentSlide.Tags["configuretimescaleenddate"]);
    
        // Both lists are sorted with their own comparison; GenerateMileStones and GetIntervalDates
        // then work on re-ordered copies, so the drawing order does not depend on this sort.
        pjotMileStnList.Sort();
        pjotIntrvlJobjList.Sort();

        DateTime startdate;
        DateTime enddate;

        //Delete old elements
        for (int i = pptCurrentSlide.Shapes.Count; i >= 1; i--)
        {                        
            // The loop runs from the last shape down because Shapes is indexed from 1 and every
            // Delete shifts later shapes down; counting upward would skip the shape after each
            // deleted one. Names that start with pgshape include pgshapeelapbox, so the Phases
            // elapsed box goes too.
            if ((pptCurrentSlide.Shapes[i].Name == "milestoneshape") ||
                (pptCurrentSlide.Shapes[i].Name == "intervalshape") ||
                (pptCurrentSlide.Shapes[i].Name.StartsWith("pgshape")))
            {
                    pptCurrentSlide.Shapes[i].Delete();
            }
        }

        //Evaluate scale length and tick scaling
        int Timetogo = 0;
        // Timeinterval is how many units one label step covers; it stays 1 unless more than 12
        // units have to fit on the band.
        int Timeinterval = 1;
        int totaldays = 0;

        DateManipulation DM = new DateManipulation();

        // Each branch widens the range to whole units and sets Timetogo, which drives the label
        // loop below. Quarters start on the first month of the start date's quarter: May gives 1 +
        // 3 * (4 / 3) = 4, April, and December gives 1 + 3 * 3 = 10, October.
        if (Timescaleunit == "Quarters")
        {
            var firstMonthOfQuarter = 1 + (3 * ((dtStartTmln.Month - 1) / 3));
            // The last month of the end date's quarter. May gives 3 * (5 / 3 + 1) = 6, June stays
            // 6, and July gives 9.
            int lastMonthOfQuarter = (dtEndTmln.Month % 3) > 0 ? 3 * ((dtEndTmln.Month / 3) + 1) : dtEndTmln.Month;
            int lastmonthdays = DateTime.DaysInMonth(dtEndTmln.Year, lastMonthOfQuarter);
            startdate = new DateTime(dtStartTmln.Year, firstMonthOfQuarter, 1);
            enddate = new DateTime(dtEndTmln.Year, lastMonthOfQuarter, lastmonthdays);
            Timetogo = DM.getQuaters(startdate, enddate);
        }
        else if (Timescaleunit == "Years")
        {
            // December always has 31 days, so a Years scale runs from 1 January of the start year
            // to 31 December of the end year.
            int lastmonthdays = DateTime.DaysInMonth(dtEndTmln.Year, 12);
            startdate = new DateTime(dtStartTmln.Year, 1, 1);
            enddate = new DateTime(dtEndTmln.Year, 12, lastmonthdays);
            Timetogo = DM.GetYearSpan(startdate, enddate);
        }
        else if (Timescaleunit == "Days")
        {
            // Days keep the configured dates unchanged, so the scale starts and ends exactly on
            // them.
            startdate = dtStartTmln;
            enddate = dtEndTmln;
            Timetogo = DM.getDays(startdate, enddate);
        }
        else if (Timescaleunit == "Weeks")
        {
            // DayOfWeek counts from Sunday as 0, so the start moves back to a Sunday and the end
            // forward to a Saturday: a Wednesday start moves back 3 days and a Wednesday end moves
            // forward 6 - 3 = 3 days.
            startdate = dtStartTmln.AddDays(-Convert.ToDouble(dtStartTmln.DayOfWeek));
            enddate = dtEndTmln.AddDays(6 - Convert.ToDouble(dtEndTmln.DayOfWeek));
            Timetogo = DM.Weeks(startdate, enddate);
        }
        else
        {
            // Months, and any unit name not matched above, run from the first day of the start
            // month to the last day of the end month: 15 Feb 2023 to 10 Feb 2024 becomes 1 Feb
            // 2023 to 29 Feb 2024.
            int lastmonthdays = DateTime.DaysInMonth(dtEndTmln.Year, dtEndTmln.Month);
            startdate = new DateTime(dtStartTmln.Year, dtStartTmln.Month, 1);
            enddate = new DateTime(dtEndTmln.Year, dtEndTmln.Month, lastmonthdays);
            Timetogo = DM.getMonths(startdate, enddate);
        }

        // CalculatedEndDate may be moved later below so the label steps divide the range evenly;
        // CalculatedStartDate keeps the first scale day because startdate itself is advanced by
        // the label loop.
        DateTime CalculatedEndDate;
        CalculatedEndDate = enddate;
        DateTime CalculatedStartDate;
        CalculatedStartDate = startdate;

        float usablewidth = 0;
        float p_height = 0;

        usablewidth = pptPresentation.PageSetup.SlideWidth;
        p_height = pptPresentation.PageSetup.SlideHeight;

        
        // The band takes 74% of the slide width and is centred. A 720 pt wide slide gives
        // (int)532.8 = 532 pt of band, and (int)(720 - 532) / 2 = 94 pt from the left edge.
        timebandwidth = (int)(usablewidth * 0.74);

        timebandheight = 40;

        timebandleft = (int)(usablewidth - timebandwidth) / 2;

        // 250 pt is the band top when the timebandpos tag holds a value that none of the branches
        // below matches.
        timeband_y = 250;

        Microsoft.Office.Core.MsoAutoShapeType TimebandType = Microsoft.Office.Core.MsoAutoShapeType.msoShapeRoundedRectangle;
        // timebandposvalue holds the band top used on the last draw; the nudge positions move 10
        // pt from there.
        double timebandposvalue = Convert.ToDouble(pptCurrentSlide.Tags["timebandposvalue"]);
        // down and top keep the band 120 pt from the bottom or top edge of the slide; on a 540 pt
        // tall slide down gives a top of 420.
        if (pptCurrentSlide.Tags["timebandpos"] == "down")
        {
            timeband_y = p_height - 120;

        }
        else if (pptCurrentSlide.Tags["timebandpos"] == "top")
        {
            timeband_y = 120;
        }
        else if (pptCurrentSlide.Tags["timebandpos"] == "nudgeup")
        {
            // Nudging up stops at 120 pt: a stored 125 gives 115, which is not above 120, so the
            // band goes to 120.
            if ((timebandposvalue - 10) > 120) timeband_y = (float)(timebandposvalue - 10);
            else
            {
                timeband_y = 120;
            }
            // Clearing timebandpos makes the next draw use the stored top as it is, so one nudge
            // moves the band only once.
            pptCurrentSlide.Tags.Add("timebandpos", "");
           
        }
        else if (pptCurrentSlide.Tags["timebandpos"] == "nudgedown")
        {

            // Nudging down stops 120 pt above the slide bottom, the same limit the down position
            // uses.
            if ((timebandposvalue + 10) < (p_height - 120)) timeband_y = (float)(timebandposvalue + 10);
            else
            {
                timeband_y = p_height - 120;
            }
            pptCurrentSlide.Tags.Add("timebandpos", "");

        }
        else if (pptCurrentSlide.Tags["timebandpos"] == "middle")
        {
            // middle is a fixed 210 pt, not computed from the slide height.
            timeband_y = 210;
        }
        else if (pptCurrentSlide.Tags["timebandpos"] == "")
        {
            // An empty timebandpos keeps the top stored by an earlier draw or nudge.
            timeband_y = (float)timebandposvalue;
        }

        float timebandYAxis = timeband_y;
        // Writing the final top back lets the next nudge start from where the band is now, and
        // keeps it in place for the next plain redraw.
        pptCurrentSlide.Tags.Add("timebandposvalue", Convert.ToString(timeband_y));
        
        // The rounded rectangle is the default; only a timebandrounded tag that converts to false
        // switches to a plain rectangle.
        if (Convert.ToBoolean(pptCurrentSlide.Tags["timebandrounded"]) == false)
        {
        
        TimebandType = Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle;

        }

        // A thin band is 20 pt tall instead of 40, and timebandYAxis places the end-year boxes 10
        // pt above the band top instead of level with it.
        if (Convert.ToBoolean(pptCurrentSlide.Tags["timebandthin"]))
        {

            timebandheight = 20;
            timebandYAxis = timeband_y-10 ;
            
        }


        // The band is created before its color is known; its fill is set further down, and it is
        // named pgshape so the next draw deletes it.
        PowerPoint.Shape timebandShp = pptCurrentSlide.Shapes.AddShape(TimebandType, timebandleft, timeband_y, timebandwidth, timebandheight);

        timebandShp.Line.Visible = MsoTriState.msoFalse;

        int bgColorint = 0;
        int foreColorint = 0;

        CustColorConverter cColorConverter = new CustColorConverter();
        // The fields are reset so a failed parse below leaves black rather than the previous
        // draw's color.
        Redcolor = 0;
        Green = 0;
        Blue = 0;
        int endColorred = 0;
        int midColorred = 0;
        int endColorgreen = 0;
        int midColorgreen = 0;
        int endColorblue = 0;
        int midColorblue = 0;

        // TimebandColor holds blue, green, red and a flag separated by commas, so index 2 is red
        // and index 0 is blue.
        string TimeBandColorTmp = pptCurrentSlide.Tags["TimebandColor"].ToString();
        string TimeBandColorTmpi = TimeBandColorTmp;

        string[] ColorArray = TimeBandColorTmpi.Split(new char[] { ',' });


        // The fourth field is converted only as a check; any failure is swallowed and keeps
        // whatever components were already read. An empty tag splits to a single element,
        // ColorArray[2] throws first, and all three stay 0.
        try
        {
            Redcolor = Convert.ToInt32(ColorArray[2]);
            Green = Convert.ToInt32(ColorArray[1]);
            Blue = Convert.ToInt32(ColorArray[0]);
            Convert.ToBoolean(ColorArray[3]);
        }
        catch
        {
        }

        // With the 3D look the band gets a circular bevel, three-point lighting, a warm matte
        // material and a reflection, plus a gradient built from the base color.
        if (Convert.ToBoolean(pptCurrentSlide.Tags["3deffect"]))
        {

        timebandShp.ThreeD.BevelTopType = Microsoft.Office.Core.MsoBevelType.msoBevelCircle;
        timebandShp.ThreeD.PresetLighting = Microsoft.Office.Core.MsoLightRigType.msoLightRigThreePoint;
        timebandShp.ThreeD.PresetMaterial = Microsoft.Office.Core.MsoPresetMaterial.msoMaterialWarmMatte;
        timebandShp.ThreeD.BevelTopInset = 13f;
        timebandShp.ThreeD.BevelTopDepth = 1.5f;
        timebandShp.ThreeD.LightAngle = 145f;
        timebandShp.Reflection.Type = MsoReflectionType.msoReflectionType5;
        
        // A stored color keeps the parsed components; ConvertLighterShade with 0.50 gives the
        // color used for the other end of the gradient.
        if (TimeBandColorTmp != "")
        {

            Color BackgroundCoor = cColorConverter.ConvertLighterShade(Redcolor, Green, Blue, 0.50);

            endColorred = BackgroundCoor.R;
            endColorgreen = BackgroundCoor.G;
            endColorblue = BackgroundCoor.B;

        }
        else
        {
            
                // Without a stored color the band falls back to grey 115,115,115, and that default
                // is written to the tag in blue,green,red order so the next draw parses it.
                Redcolor=115;
                Green=115;
                Blue=115;
            Color BackgroundCoor = cColorConverter.ConvertLighterShade(Redcolor, Green, Blue, 0.50);

            endColorred = BackgroundCoor.R;
            endColorgreen = BackgroundCoor.G;
            endColorblue = BackgroundCoor.B;
                pptCurrentSlide.Tags.Add("TimebandColor", Blue.ToString() + "," + Green.ToString() + "," + Redcolor.ToString() + ",false");
        }

        // For every timeline type except Phases the gradient runs from the base color at position
        // 0 to the lighter shade at position 1.
        if (pptCurrentSlide.Tags["timelinetype"] != "Phases")
        {
            bgColorint = Microsoft.VisualBasic.Information.RGB(Redcolor, Green, Blue);
            foreColorint = Microsoft.VisualBasic.Information.RGB(endColorred, endColorgreen, endColorblue);

            // TwoColorGradient leaves two stops. Inserting the new stops at indexes 1 and 2 pushes
            // the old ones to 3 and 4, so deleting index 3 twice removes both and leaves only the
            // two new stops.
            timebandShp.Fill.TwoColorGradient(MsoGradientStyle.msoGradientHorizontal, 1);
            timebandShp.Fill.GradientStops.Insert(bgColorint, 0.0f, 0.0f, 1);
            timebandShp.Fill.GradientStops.Insert(foreColorint, 1.0f, 0.0f, 2);
            timebandShp.Fill.GradientStops.Delete(3);
            timebandShp.Fill.GradientStops.Delete(3);

        }
        else
        {
            // Phases uses three stops: a 0.70 shade at the left end, a 0.95 shade in the middle
            // and the base color at the right end.
            Color FunctColor = cColorConverter.ConvertLighterShade(Redcolor, Green, Blue, 0.70);
            endColorred = FunctColor.R;
            endColorgreen = FunctColor.G;
            endColorblue = FunctColor.B;

            Color midColor = cColorConverter.ConvertLighterShade(Redcolor, Green, Blue, 0.95);
            midColorred = midColor.R;
            midColorgreen = midColor.G;
            midColorblue = midColor.B;

            bgColorint = Microsoft.VisualBasic.Information.RGB(Redcolor, Green, Blue);
            int midColorint = Microsoft.VisualBasic.Information.RGB(midColorred, midColorgreen, midColorblue);
            foreColorint = Microsoft.VisualBasic.Information.RGB(endColorred, endColorgreen, endColorblue);

            timebandShp.Fill.TwoColorGradient(MsoGradientStyle.msoGradientHorizontal, 1);

            timebandShp.Fill.GradientStops.Insert(foreColorint, 0.0f, 0.0f, 1);
            timebandShp.Fill.GradientStops.Insert(midColorint, 0.50f, 0.0f, 2);
            timebandShp.Fill.GradientStops.Insert(bgColorint, 1.0f, 0.0f, 3);
            // After three inserts the two original stops sit at indexes 4 and 5, so index 4 is
            // deleted twice.
            timebandShp.Fill.GradientStops.Delete(4);
            timebandShp.Fill.GradientStops.Delete(4);

        }
            
        }
        
        else
        {
            // Without the 3D look the band gets one solid fill. The tag is rewritten in
            // blue,green,red order with the flag set to false, whether it held a color before or
            // not.
            TimeBandColorTmp = pptCurrentSlide.Tags["TimebandColor"].ToString();

            if (TimeBandColorTmp == "")
            {
                if (pptCurrentSlide.Tags["timelinetype"] == "Phases")
                {
                    Redcolor = 115;
                    Green = 115;
                    Blue = 115;
                }
                else
                {

                    Redcolor = 115;
                    Green = 115;
                    Blue = 115;

                }
                
            }

            // Writing the components back means an empty tag is filled with the grey default, and
            // a parsed color is stored again unchanged apart from the flag.
            pptCurrentSlide.Tags.Add("TimebandColor", Blue.ToString() + "," + Green.ToString() + "," + Redcolor.ToString() + ",false");

            bgColorint = Microsoft.VisualBasic.Information.RGB(Redcolor, Green, Blue);
            
            timebandShp.Fill.ForeColor.RGB = bgColorint;

        }
        
        // Roadmap sets the first adjustment of the band shape to 100, the same value
        // ElapsedFillRectangle gives its wide overlay on Roadmap slides.
        if (pptCurrentSlide.Tags["timelinetype"] == "Roadmap" )
        {
            timebandShp.Adjustments[1] = 100f;			
        }
        
        // Every band part gets a name starting with pgshape, which is what the delete loop at the
        // top of CreateTimeline looks for.
        timebandShp.Name = "pgshape";

        // The left year box is drawn only for left or both; ReadMarkerSettings sets timebanddates
        // from which boxes still exist. LeftBandDate holds font name and size separated by ';', as
        // ReadMarkerSettings writes it from the box the user may have restyled.
        if ((pptCurrentSlide.Tags["timebanddates"] == "left") || (pptCurrentSlide.Tags["timebanddates"] == "both"))
        {
            string leftdatefont = pptCurrentSlide.Tags["LeftBandDate"];
            string[] leftdatestr = leftdatefont.Split(new char[] { ';' });
            // The box is 50 pt wide and ends exactly at the band's left edge, at the band's
            // height.
            PowerPoint.Shape leftd = pptCurrentSlide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, timebandleft - 50, timebandYAxis, 50, timebandheight);
            leftd.TextFrame2.TextRange.Font.Size = float.Parse(leftdatestr[1]);
            leftd.TextFrame2.TextRange.Font.Name = leftdatestr[0];
            leftd.TextFrame2.TextRange.Font.Bold =  MsoTriState.msoTrue;
            leftd.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = Color.FromArgb(128, 128, 128).ToArgb();
            leftd.TextFrame2.TextRange.Font.Fill.BackColor.RGB = Color.FromArgb(128, 128, 128).ToArgb();
            leftd.TextFrame2.TextRange.ParagraphFormat.Alignment = MsoParagraphAlignment.msoAlignCenter;
            // Shows an apostrophe and the last two digits of the first scale year: 2024 gives '
            // 24.
            leftd.TextFrame2.TextRange.Text = "' " + startdate.Year.ToString().Substring(2, 2);
            leftd.Name = "pgshape";
            // ReadMarkerSettings finds this box by its first tag name; if the user deletes it, the
            // next read turns the left date off.
            leftd.Tags.Add("LeftyTimeBandDate", "Yes");
        }
        
        // lastTimescaleX stays fixed at the band's left edge; every date position on the scale,
        // for labels, markers, milestones and intervals, is measured from it.
        float lastTimescaleX = timebandShp.Left;
        float timescaleX = lastTimescaleX;
        int PrevTimetogo = Timetogo;

        // With more than 12 units at most 12 labels are drawn. If 12 divides the units, 12 it is;
        // otherwise the largest count from 7 to 11 that divides them; failing that, the count
        // needing the fewest extra units to divide evenly, ties going to the later candidate in
        // the order 12, 7, 8, 9, 10, 11.
        if (Timetogo > 12)
        {
            // tmpvar starts as the units 12 labels would need added, e.g. 18 % 12 = 6 gives 12 - 6
            // = 6.
            int tmpvar = PrevTimetogo % 12;

            bool Flag = true;
            int finalEntryInt = 12;
            int DiffBet = 0;

            if (tmpvar > 0)
            {
                tmpvar = 12 - tmpvar;
                // Worked case for 18 months: 7 needs 7 - 4 = 3 more and is taken with tmpvar 3; 8
                // needs 6, which is not 3 or fewer; 9 divides 18 and wins; 10 and 11 are skipped
                // because a divisor was found, leaving 9 labels.
                for (int inc = 7; inc < 12; inc++)
                {
                    int tmp1 = PrevTimetogo % inc;
                    if ((tmp1 != 0) && (Flag != false))
                    {
                        DiffBet = inc - tmp1;
                        if (tmpvar >= DiffBet)
                        {
                            finalEntryInt = inc;
                            tmpvar = DiffBet;

                        }
                    }
                    else if (tmp1 == 0)
                    {
                        // Once a divisor is found, candidates with a remainder are ignored, but a
                        // larger divisor later in the loop still replaces it.
                        Flag = false;
                        finalEntryInt = inc;

                    }

                }

            }

            // Timetogo now counts labels and Timeinterval units per label. 13 months give 7
            // labels: 13 / 7 = 1 with remainder 6, so moduler = 7 - 6 = 1, Timeinterval rises to
            // 2, and the end moves 1 month later, making 7 x 2 = 14 months.
            Timetogo = finalEntryInt;

            timescaleTextCounts = timebandShp.Width / finalEntryInt;
            Timeinterval = PrevTimetogo / finalEntryInt;
            // moduler is the number of units added to the end so that every label step covers
            // whole units; it is only used when the division leaves a remainder.
            int moduler = finalEntryInt - (PrevTimetogo % finalEntryInt);

            if ((PrevTimetogo % finalEntryInt) != 0)
            {
                if (Timescaleunit == "Months")
                {
                    Timeinterval += 1;
                    // Each unit extends the end by moduler steps of its own size: quarters by 3
                    // months each, weeks by 7 days each.
                    CalculatedEndDate = enddate.AddMonths(moduler);
                }
                else if (Timescaleunit == "Quarters")
                {
                    Timeinterval += 1;

                    CalculatedEndDate = enddate.AddMonths(3 * moduler);

                }
                else if (Timescaleunit == "Years")
                {
                    Timeinterval += 1;

                    CalculatedEndDate = enddate.AddYears(moduler);

                }

                else if (Timescaleunit == "Days")
                {
                    Timeinterval += 1;
                    CalculatedEndDate = enddate.AddDays(moduler);
                }
                else if (Timescaleunit == "Weeks")
                {
                    Timeinterval += 1;
                    CalculatedEndDate = enddate.AddDays(7 * moduler);
                }
            }

            else
            {
                // When the labels divide the units exactly, the end stays on the widened end date.
                CalculatedEndDate = enddate;
            }
        }

        else
        {
            // With 12 units or fewer each unit gets its own label and Timeinterval stays 1.
            timescaleTextCounts = timebandShp.Width / Timetogo;
        }

        // The day width is measured over the widened range, counting both ends: 1 Jan to 31 Dec
        // 2023 is 364 + 1 = 365 days, and a 532 pt band gives about 1.46 pt per day. startdate
        // still holds the first scale day here; the loop below advances it.
        TimeSpan totalSpan = CalculatedEndDate - startdate;
        totaldays = totalSpan.Days + 1;
        // These tags record the range actually drawn; ReadMarkerSettings uses them to tell whether
        // today lay on the scale.
        pptCurrentSlide.Tags.Add("ActualTimescaleEndDate", Convert.ToString(CalculatedEndDate));
        pptCurrentSlide.Tags.Add("ActualTimescaleStartDate", Convert.ToString(startdate));
        float Daywidth = timebandShp.Width / totaldays;
        DateTime prevDateValue = startdate;

        TimeSpan elapsedDays;
        int numDays=0;
        // One pass per label. For Months the x position grows by the day width times the days in
        // the previous step, so labels follow uneven month lengths: after a 31-day January the
        // February label is 31 x Daywidth further right. Other units step by the fixed slot width,
        // i * timescaleTextCounts.
        for (int i = 0; i < Timetogo; i++)
        {

            if (Timescaleunit == "Months")
            {
                // On the first pass prevDateValue equals startdate, so numDays is 0 and the first
                // label stays at the band's left edge.
                elapsedDays = startdate - prevDateValue;
                numDays = elapsedDays.Days;
                if (i != 0) //minus begining part
                {

                    timescaleX += Daywidth * numDays;
                }
            }
            else
            {
                
                timescaleX = (i * timescaleTextCounts) + lastTimescaleX;
            }

            // prevDateValue is the previous label's date, so PutTimeValueText can add the year
            // when it changes.
            PutTimeValueText(i, startdate, Timescaleunit, timescaleX, prevDateValue);
            prevDateValue = startdate;
            
            // startdate steps forward by Timeinterval units; the value returned at the end of the
            // method is the date one step past the last label.
            if (Timescaleunit == "Days")
            {
                startdate = startdate.AddDays(Timeinterval);
            }
            else if (Timescaleunit == "Weeks")
            {
                startdate = startdate.AddDays(7 * Timeinterval);
            }
            else if (Timescaleunit == "Months")
            {
                startdate = startdate.AddMonths(Timeinterval);
            }
            else if (Timescaleunit == "Quarters")
            {
                startdate = startdate.AddMonths(3 * Timeinterval);
            }
            else if (Timescaleunit == "Years")
            {
                startdate = startdate.AddYears(Timeinterval);
            }
        }

        // A thin band gets a closing tick at its right end, since PutTimeValueText only ticks the
        // left edge of each label slot; Years scales get no closing tick.
        if ((Convert.ToBoolean(pptCurrentSlide.Tags["timebandthin"])) && (Timescaleunit!="Years"))
        {

            PowerPoint.Shape line712 = pptCurrentSlide.Shapes.AddLine(timebandShp.Left + timebandShp.Width, timebandShp.Top, timebandShp.Left + timebandShp.Width, timebandShp.Top - 10);
            // Grey 125,125,125 with weight 2, the same look as the per-label ticks, and black on
            // Phases slides.
            line712.Line.ForeColor.RGB = System.Drawing.Color.FromArgb(125, 125, 125).ToArgb();
            
            line712.Line.Weight = 2;
            line712.Name = "pgshape";

            if (pptCurrentSlide.Tags["timelinetype"] == "Phases")
            {

                line712.Line.ForeColor.RGB = System.Drawing.Color.FromArgb(0, 0, 0).ToArgb();

            }

        }

        // The right year box uses the end after any widening: Feb 2023 to Dec 2024 is 23 months,
        // which gives 8 labels of 3 months, so the end moves to Jan 2025 and the box shows ' 25.
        if ((pptCurrentSlide.Tags["timebanddates"] == "right") || (pptCurrentSlide.Tags["timebanddates"] == "both"))
        {

            string rightdatefont = pptCurrentSlide.Tags["RightBandDate"];
            string[] rightdatestr = rightdatefont.Split(new char[] { ';' });

            // Placed 5 pt right of the band's end, 50 pt wide, at the same height as the left box.
            PowerPoint.Shape rightd = pptCurrentSlide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, timebandShp.Left + timebandShp.Width +5 , timebandYAxis, 50, timebandheight);
            rightd.TextFrame2.TextRange.Font.Size = float.Parse(rightdatestr[1]);
            rightd.TextFrame2.TextRange.Font.Name = rightdatestr[0];
            rightd.TextFrame2.TextRange.Font.Bold = MsoTriState.msoTrue;
            rightd.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = Color.FromArgb(128, 128, 128).ToArgb();
            rightd.TextFrame2.TextRange.Font.Fill.BackColor.RGB = Color.FromArgb(128, 128, 128).ToArgb();
            rightd.TextFrame2.TextRange.ParagraphFormat.Alignment = MsoParagraphAlignment.msoAlignCenter;
            rightd.TextFrame2.TextRange.Text = "' " + CalculatedEndDate.Year.ToString().Substring(2, 2);
            rightd.Name = "pgshape";
            // ReadMarkerSettings finds this box by its first tag name; deleting it turns the right
            // date off on the next read.
            rightd.Tags.Add("RightTimeBandDate", "Yes");

        }

        // markercolor holds blue, green, red and a theme flag. It only sets the elapsed fill
        // color; the today marker uses the fixed color set inside TodayMarker.
        todaycolor = pptCurrentSlide.Tags["markercolor"];
        todaymarker = Convert.ToBoolean(pptCurrentSlide.Tags["todaymarker"]);
        elapsed = Convert.ToBoolean(pptCurrentSlide.Tags["elapsed"]);

        string[] todaycolorarray = todaycolor.Split(new char[] { ',' });
		if (elapsed)
		{
		// A stored color with more than one field replaces the defaults; when its fourth field is
		// true, ElapsedFillRectangle fills with the theme color obtained from blue and green
		// instead of RGB.
		if(todaycolorarray.Length > 1)
		{
        Blue = Convert.ToInt32(todaycolorarray[0]);
        Green = Convert.ToInt32(todaycolorarray[1]);
        Redcolor = Convert.ToInt32(todaycolorarray[2]);
        ElpasedMarkerIsACustomThemeColor = Convert.ToBoolean(todaycolorarray[3]);
		}
		else
		{

            // Without a stored color, Phases slides use red 255, green 192, blue 0 and others
            // 255,0,0, saved in blue,green,red order; MarkerColor and markercolor name the same
            // slide tag.
            if (pptCurrentSlide.Tags["timelinetype"] == "Phases")
            {

                Redcolor = 255;
                Green = 192;
                Blue = 0;
                pptCurrentSlide.Tags.Add("MarkerColor",Blue.ToString() + "," + Green.ToString() + "," + Redcolor.ToString() + ",false");

            }
            else
            {

                Redcolor = 255;
                Green = 0;
                Blue = 0;
                pptCurrentSlide.Tags.Add("MarkerColor", Blue.ToString() + "," + Green.ToString() + "," + Redcolor.ToString() + ",false");
            }

            ElpasedMarkerIsACustomThemeColor = false;

		}
		}
		
        // Both markers need today inside the drawn range, so a range that ended yesterday or
        // starts tomorrow shows neither.
        DateTime todayDate = new DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day);
		
		if((elapsed == true) && (CalculatedEndDate >= todayDate) && (CalculatedStartDate <= todayDate))   
		{
			// The shared color fields now hold the marker color, which is passed in as the fill
			// color.
			ElapsedFillRectangle(CalculatedStartDate, Daywidth, lastTimescaleX, Redcolor, Green, Blue);
        }
        
        if ((todaymarker) && (CalculatedEndDate >= todayDate) && (CalculatedStartDate <= todayDate))
		{
            // TodayMarker measures from CalculatedStartDate and the band's left edge, the same
            // origin the labels used.
            TodayMarker(CalculatedStartDate, Daywidth, lastTimescaleX);
			
		    // GetIntervalDates reads this flag below to push the interval rows further from the
		    // band.
		    TodayMarkerStatus = true;
        }

        // Milestones are drawn before intervals because GenerateMileStones sets topmin,
        // firstflag_found and mile_show_bottom, which GetIntervalDates uses to choose its first
        // row.
        GenerateMileStones(CalculatedStartDate, lastTimescaleX, Daywidth, pjotMileStnList); //This will create the milestone shapes..

        GetIntervalDates(CalculatedStartDate, lastTimescaleX, Daywidth, pjotIntrvlJobjList);

        // Returns startdate as advanced by the label loop, not CalculatedStartDate.
        return startdate;
	}
	
	
	/// <summary>
	/// Shades the part of the band from the scale start up to today. It relies on timeband_y and
	/// timebandheight from CreateTimeline; the color parameters hide the fields of the same names,
	/// and ElpasedMarkerIsACustomThemeColor chooses between a theme fill and an RGB fill.
	/// </summary>
	private void ElapsedFillRectangle(DateTime xmin,float Daywidth,float timescaleX, int Redcolor, int Green, int Blue)
	{
		
		float elapsed_x = 0;
		DateTime todayDate=new DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day);
		
		TimeSpan timevalue = todayDate.Subtract(xmin);
		int diffdaysInt=timevalue.Days;

		// Today's x is the band's left edge plus the day width times whole days since the scale
		// start: 40 days at 1.5 pt per day lands 60 pt in.
		elapsed_x = timescaleX + Daywidth * diffdaysInt;


        // Less than 2 pt of elapsed time draws nothing, so on the first scale day no shape is
        // added.
        if ((elapsed_x < (timescaleX + 2)))
        {

            return;
        }

        MsoAutoShapeType elasshapetype;
        // The wide style covers the band's full height from its left edge to today at 70%
        // transparency, with a corner shape that follows the band's rounded setting.
        if (pptCurrentSlide.Tags["elapsedstyle"] == "wide")
        {

            elasshapetype = MsoAutoShapeType.msoShapeRoundedRectangle;
            if (Convert.ToBoolean(pptCurrentSlide.Tags["timebandrounded"]) == false)
            {

                elasshapetype = MsoAutoShapeType.msoShapeRectangle;
            }

            PowerPoint.Shape elapshape1 = pptCurrentSlide.Shapes.AddShape(elasshapetype, timescaleX, timeband_y, elapsed_x - timescaleX, timebandheight);
            if (ElpasedMarkerIsACustomThemeColor)
            {

                elapshape1.Fill.ForeColor.ObjectThemeColor = Globals.ThisAddIn._GetColorIndex(Blue, Green);
                elapshape1.Fill.BackColor.ObjectThemeColor = Globals.ThisAddIn._GetColorIndex(Blue, Green);
            }
            else
            {

                elapshape1.Fill.ForeColor.RGB = Microsoft.VisualBasic.Information.RGB(Redcolor, Green, Blue);
            }
            elapshape1.Line.Visible =  MsoTriState.msoFalse;
            // 0.7 transparency lets the band's own fill and labels show through the overlay.
            elapshape1.Fill.Transparency = 0.7f;
            elapshape1.Name = "pgshape";
            // ReadMarkerSettings looks for this first tag name; if the user deletes the overlay,
            // the next read turns the elapsed fill off.
            elapshape1.Tags.Add("ElapsedMarkerValu", "yes");
            if (pptCurrentSlide.Tags["timelinetype"] == "Roadmap") elapshape1.Adjustments[1] = 100f;


            // The bevel here is shallower in inset and deeper than the band's, with the light
            // angle at 0.
            if (Convert.ToBoolean(pptCurrentSlide.Tags["3deffect"]))
            {

                elapshape1.ThreeD.BevelTopType = Microsoft.Office.Core.MsoBevelType.msoBevelCircle;
                elapshape1.ThreeD.PresetLighting = Microsoft.Office.Core.MsoLightRigType.msoLightRigThreePoint;
                elapshape1.ThreeD.PresetMaterial = Microsoft.Office.Core.MsoPresetMaterial.msoMaterialWarmMatte;
                elapshape1.ThreeD.BevelTopInset = 1f;
                elapshape1.ThreeD.BevelTopDepth = 11f;
                elapshape1.ThreeD.LightAngle = 0f;

            }


            // Phases also gets a tall box from 100 pt down to the band top, with a gradient whose
            // transparency is 1 at one end and 0.7 at the other, sent behind everything.
            // GetIntervalDates stretches shapes with the name pgshapeelapbox above the interval
            // rows.
            if (pptCurrentSlide.Tags["timelinetype"] == "Phases")
            {

                PowerPoint.Shape elapshape2 = pptCurrentSlide.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, timescaleX, 100f, elapsed_x - timescaleX, timeband_y - 100f);

                int bgColorint = 0;
                bgColorint = Microsoft.VisualBasic.Information.RGB(Redcolor, Green, Blue);


                elapshape2.Fill.TwoColorGradient(MsoGradientStyle.msoGradientHorizontal, 1);
                elapshape2.Fill.GradientStops.Insert(bgColorint, 1.0f, 0.7f, 1);
                elapshape2.Fill.GradientStops.Insert(bgColorint, 0.0f, 1f, 2);
                elapshape2.Fill.GradientStops.Delete(3);
                elapshape2.Fill.GradientStops.Delete(3);

                elapshape2.Line.Visible = MsoTriState.msoFalse;
                elapshape2.ZOrder(MsoZOrderCmd.msoSendToBack);
                elapshape2.Name = "pgshapeelapbox";
                return;

            }

        }
        else
        {
            // The narrow style is a 5 pt strip at the band's top edge when the today marker sits
            // above the band, or 6 pt up from its bottom edge otherwise.
            float elapsed_y = 0f;
            if (Convert.ToBoolean(pptCurrentSlide.Tags["todaymarkerabove"]))
            {

                elapsed_y = timeband_y;

            }
            else
            {
                elapsed_y = timeband_y + timebandheight - 6;

            }

            // The strip starts 2 pt in from the band's left edge, so its width is today's x minus
            // that point.
            float elapsed_x_2 = timescaleX + 2;

            PowerPoint.Shape elapsedstrip = pptCurrentSlide.Shapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeRoundedRectangle, elapsed_x_2, elapsed_y, elapsed_x - elapsed_x_2, 5f);
            // 25% transparency keeps the strip stronger than the wide overlay.
            elapsedstrip.Fill.Transparency = 0.25f;
            if (ElpasedMarkerIsACustomThemeColor)
            {
                
                elapsedstrip.Fill.ForeColor.ObjectThemeColor = Globals.ThisAddIn._GetColorIndex(Blue, Green);
                elapsedstrip.Fill.BackColor.ObjectThemeColor = Globals.ThisAddIn._GetColorIndex(Blue, Green);
            }
            else
            {

                elapsedstrip.Fill.ForeColor.RGB = Microsoft.VisualBasic.Information.RGB(Redcolor, Green, Blue);
                elapsedstrip.Fill.BackColor.RGB = Microsoft.VisualBasic.Information.RGB(Redcolor, Green, Blue);
            }
            elapsedstrip.Line.Visible = MsoTriState.msoFalse;
            elapsedstrip.Name = "pgshape";
            elapsedstrip.Tags.Add("ElapsedMarkerValu", "yes");

            if (Convert.ToBoolean(pptCurrentSlide.Tags["3deffect"]))
            {

                elapsedstrip.ThreeD.BevelTopType = Microsoft.Office.Core.MsoBevelType.msoBevelCircle;
                elapsedstrip.ThreeD.PresetLighting = Microsoft.Office.Core.MsoLightRigType.msoLightRigThreePoint;
                elapsedstrip.ThreeD.PresetMaterial = Microsoft.Office.Core.MsoPresetMaterial.msoMaterialWarmMatte;
                elapsedstrip.ThreeD.BevelTopInset = 7f;
                elapsedstrip.ThreeD.BevelTopDepth = 0.3f;
                elapsedstrip.ThreeD.LightAngle = 0f;

            }
		
        }
		
	}
	
	
	/// <summary>
	/// Draws a small triangle at today's x on the band edge and a Today label next to it. It relies
	/// on timeband_y and timebandheight from CreateTimeline, which calls it only when today is on
	/// the drawn scale; the TodayMarkerFontChanges tag gives the label's font name and size
	/// separated by ';'.
	/// </summary>
	public void TodayMarker(DateTime sDate,float Daywidth,float timescaleX)
	{

		int regularColorRED=0;
		int regularColorGREEN=0;
		int regularColorBLUE=255;

		//Draw Today Marker
		DateTime todayDate=new DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day);
		TimeSpan timevalue = todayDate.Subtract(sDate);
		int diffdaysInt=timevalue.Days;

		// Same position rule as the elapsed fill; the triangle is 10 pt wide, so it starts 5 pt
		// left of today's x to be centred on it.
		float TodayMarkerShapeX = timescaleX + Daywidth * diffdaysInt;
		string[] ChangedToday_font = pptCurrentSlide.Tags["TodayMarkerFontChanges"].Split(new char[]{';'});


        float dayheightAxisTop;
        float dayheightAxisbot;
        // Above the band the triangle sits 9 pt over it and is turned 180 degrees to point down at
        // it, with the label 28 pt up; below, the triangle starts at the band's bottom edge and
        // the label is 10 pt lower.
        if (Convert.ToBoolean(pptCurrentSlide.Tags["todaymarkerabove"]))
        {

            dayheightAxisTop = timeband_y - 9;
            dayheightAxisbot = timeband_y - 28;

        }

        else
        {

            dayheightAxisTop = timeband_y + timebandheight;
            dayheightAxisbot = timeband_y + timebandheight + 10;

        }

        PowerPoint.Shape valuemarker1 = pptCurrentSlide.Shapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeIsoscelesTriangle, TodayMarkerShapeX - 5, dayheightAxisTop, 10, 11);

        if (Convert.ToBoolean(pptCurrentSlide.Tags["todaymarkerabove"]))
        {

            valuemarker1.Rotation = 180;
        }
        // The fill and outline use a fixed color; the marker color tag only affects the elapsed
        // fill.
        valuemarker1.Fill.ForeColor.RGB = System.Drawing.Color.FromArgb(regularColorRED, regularColorGREEN, regularColorBLUE).ToArgb();
        valuemarker1.Line.ForeColor.RGB = System.Drawing.Color.FromArgb(regularColorRED, regularColorGREEN, regularColorBLUE).ToArgb();
        valuemarker1.Name = "pgshape";
        // Brought to the front so the band and any elapsed overlay do not cover it.
        valuemarker1.ZOrder(MsoZOrderCmd.msoBringToFront);

        // The label box is 50 pt wide and starts 25 pt left of today's x, so its centred text sits
        // over the triangle.
        PowerPoint.Shape valueMarkerText1 = pptCurrentSlide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, (TodayMarkerShapeX - 25), dayheightAxisbot, 50, 10);
        valueMarkerText1.TextFrame.TextRange.Text = "Today";
        valueMarkerText1.TextFrame.TextRange.Font.Size = float.Parse(ChangedToday_font[1]);
        valueMarkerText1.TextFrame2.VerticalAnchor = MsoVerticalAnchor.msoAnchorMiddle;
        valueMarkerText1.TextFrame2.HorizontalAnchor = MsoHorizontalAnchor.msoAnchorCenter;
        valueMarkerText1.TextFrame.TextRange.Font.Name = ChangedToday_font[0];
        valueMarkerText1.Name = "pgshape";

        // The tag value is fixed; ReadMarkerSettings reads the font from the box itself, so a font
        // the user applies to the label survives the next redraw.
        valueMarkerText1.Tags.Add("TodayValueMarker1", "Calibri;11");

	}
	
	/// <summary>
	/// Draws one scale label, plus the tick and year text that go with it. iter is the label index,
	/// TimeValue its date, timescaleVal its left x and prevtimeValue the previous label's date,
	/// used to show the year when it changes. Box sizes come from timescaleTextCounts and
	/// timebandheight, which CreateTimeline sets before its label loop.
	/// </summary>
	private void PutTimeValueText(int iter,DateTime TimeValue,string Tunits,float timescaleVal,DateTime prevtimeValue)
	{
        string timeValueFont = pptCurrentSlide.Tags["TimeScaleFont"];
        // On a normal band a short separator is drawn inside the band at each label's left edge
        // except the first, which sits on the band's own edge; Phases has no separators.
        if (Convert.ToBoolean(pptCurrentSlide.Tags["timebandthin"]) == false)
        {
            if ((iter > 0))
            {

                if (pptCurrentSlide.Tags["timelinetype"] != "Phases")
                {
                    // The separator runs from 12 to 28 pt below the band top, inside a 40 pt band,
                    // in the theme's light color.
                    PowerPoint.Shape textlineshp = pptCurrentSlide.Shapes.AddLine(timescaleVal, timeband_y + 12, timescaleVal, timeband_y + 28);
                    textlineshp.Line.ForeColor.ObjectThemeColor =  MsoThemeColorIndex.msoThemeColorLight1;
                    textlineshp.Line.Weight = 1;
                    textlineshp.Name = "pgshape";
                }
            }
        }
        else
        {

            // On a thin band every label gets a 10 pt grey tick rising from the band top.
            PowerPoint.Shape line712 = pptCurrentSlide.Shapes.AddLine(timescaleVal, timeband_y , timescaleVal, timeband_y - 10);
            line712.Line.ForeColor.RGB = System.Drawing.Color.FromArgb(125, 125, 125).ToArgb();
            line712.Line.Weight = 2;
            line712.Name = "pgshape";

            if (Tunits != "Years")
            {
                
	        // The first label and each label in a new year get the four-digit year written above
	        // the band, except on a Years scale, where the label itself is the year.
	        if (((TimeValue.Year != prevtimeValue.Year) || (iter == 0)))
                {

                    PowerPoint.Shape textbox = pptCurrentSlide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, timescaleVal, timeband_y - 20, timescaleTextCounts, 10f);
                    textbox.TextFrame2.TextRange.Font.Name = timeValueFont;
                    textbox.TextFrame2.TextRange.Font.Size = 11;
                    textbox.TextFrame2.WordWrap = MsoTriState.msoCTrue;
                    textbox.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = Color.FromArgb(125, 125, 125).ToArgb();
                    textbox.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = Color.FromArgb(125, 125, 125).ToArgb();
                    textbox.TextFrame2.AutoSize = MsoAutoSize.msoAutoSizeNone;
                    textbox.TextFrame2.VerticalAnchor = MsoVerticalAnchor.msoAnchorBottom;
                    textbox.TextFrame2.HorizontalAnchor = MsoHorizontalAnchor.msoAnchorNone;
                    textbox.TextFrame2.TextRange.Text = TimeValue.ToString("yyyy");
                    textbox.Name = "pgshape";
                    // Tagged like the in-band labels, so ReadMarkerSettings may take TimeScaleFont
                    // from this box if it comes first in slide order.
                    textbox.Tags.Add("TimeScalValueFont", "Yes");
                }
            }

        }


        // Each label box is one slot wide and as tall as the band, or 20 pt on a thin band, with
        // its text centred both ways.
        labelheight = timebandheight;

        
        float yaxispos = timeband_y;

        if (Convert.ToBoolean(pptCurrentSlide.Tags["timebandthin"]))
        {
            yaxispos = timeband_y;
            labelheight = 20; // for thin timeline, small height for rectangle

        }

        PowerPoint.Shape textb = pptCurrentSlide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, timescaleVal, yaxispos, timescaleTextCounts, labelheight);
        textb.TextFrame2.TextRange.Font.Name = timeValueFont;
        textb.TextFrame2.WordWrap = MsoTriState.msoCTrue;
        // Label text is white on the colored band and black on Phases slides.
        textb.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = Color.FromArgb(255, 255, 255).ToArgb();
        textb.TextFrame2.TextRange.Font.Fill.BackColor.RGB = Color.FromArgb(255, 255, 255).ToArgb();

        if (pptCurrentSlide.Tags["timelinetype"] == "Phases")
        {

            textb.TextFrame2.TextRange.Font.Fill.ForeColor.RGB = Color.FromArgb(0, 0, 0).ToArgb();
            textb.TextFrame2.TextRange.Font.Fill.BackColor.RGB = Color.FromArgb(0, 0, 0).ToArgb();
        }


        textb.TextFrame2.VerticalAnchor = MsoVerticalAnchor.msoAnchorMiddle;
        textb.TextFrame2.HorizontalAnchor = MsoHorizontalAnchor.msoAnchorCenter;
        textb.Name = "pgshape";
        // ReadMarkerSettings reads the font of the first shape tagged this way into TimeScaleFont,
        // so a font the user applies to a label is kept on the next draw.
        textb.Tags.Add("TimeScalValueFont", "Yes");
        textb.TextFrame2.AutoSize = MsoAutoSize.msoAutoSizeNone;
        textb.Height = labelheight;
        string TimescaleDateFormat;

        // Months use the TimescaleDateFormat tag, but on a normal band the first label and each
        // label whose year differs from the previous one show the month abbreviation over the
        // four-digit year instead.
        if (Tunits == "Months")
        {
            TimescaleDateFormat = pptCurrentSlide.Tags["TimescaleDateFormat"];
            textb.TextFrame2.TextRange.Text = TimeValue.ToString(TimescaleDateFormat);

            if (Convert.ToBoolean(pptCurrentSlide.Tags["timebandthin"]) == false)
            {

                if (((TimeValue.Year != prevtimeValue.Year) || (iter == 0)))
                {

                    textb.TextFrame2.TextRange.Text = TimeValue.ToString("MMM") + "\n" + TimeValue.ToString("yyyy");
                }
            }

            textb.TextFrame2.TextRange.Font.Size = 14; 
        }
        else if (Tunits == "Years")
        {
            // Years show the four-digit year at 13 pt.
            textb.TextFrame2.TextRange.Text = TimeValue.Year.ToString();
            textb.TextFrame2.TextRange.Font.Size = 13;
        }
        else if (Tunits == "Days")
        {

            // Days show month/day, e.g. 3/7, with the year added on a second line at the first
            // label and on a year change.
            textb.TextFrame2.TextRange.Text = TimeValue.Month.ToString() + "/" + TimeValue.Day.ToString();
            if((TimeValue.Year!=prevtimeValue.Year) || (iter==0)) 
            {
                textb.TextFrame2.TextRange.Text = textb.TextFrame2.TextRange.Text + "\n" + TimeValue.ToString("yyyy");
                
            }
          
            textb.TextFrame2.TextRange.Font.Size = 10;
      
        }
        else if (Tunits == "Weeks")
        {
            
            // Weeks show the month, /W and a week number from the day: day 15 gives 15 / 7 + 1 =
            // 3, day 7 gives 2 and day 1 gives 1.
            textb.TextFrame2.TextRange.Text = TimeValue.Month.ToString() + "/W" + System.Convert.ToString((TimeValue.Day / 7) + 1);
            if ((TimeValue.Year != prevtimeValue.Year) || (iter == 0))
            {
                textb.TextFrame2.TextRange.Text = textb.TextFrame2.TextRange.Text + "\n" + TimeValue.ToString("yyyy");

            }
           
            textb.TextFrame2.TextRange.Font.Size = 10;
        }
        else if (Tunits == "Quarters")
        {
            // Quarter from the month: 4 % 3 = 1, so 1 + 4 / 3 = 2 (Q2); 3 % 3 = 0, so 3 / 3 = 1
            // (Q1); 12 gives Q4.
            int Quart = (TimeValue.Month % 3) > 0 ? (1 + TimeValue.Month / 3) : (TimeValue.Month / 3);

            textb.TextFrame2.TextRange.Font.Size = 14;
            textb.TextFrame2.TextRange.Text = "Q" + System.Convert.ToString(Quart);
            if ((TimeValue.Year != prevtimeValue.Year) || (iter == 0))
            {
                textb.TextFrame2.TextRange.Text = textb.TextFrame2.TextRange.Text + "\n" + TimeValue.ToString("yyyy");
            }

        }
        // Thin-band labels are always 10 pt bold, overriding the size chosen for the unit.
        if (Convert.ToBoolean(pptCurrentSlide.Tags["timebandthin"]))
        {

            textb.TextFrame2.TextRange.Font.Size = 10;
            textb.TextFrame2.TextRange.Font.Bold = MsoTriState.msoTrue;
        }

	}
	
	/// <summary>
	/// Places each milestone either as a triangle marker on the band edge or as a flag on a line
	/// above the band, with a name box and, unless hidden, a date box. Milestones are handled from
	/// the latest date to the earliest, so each is compared with neighbours already drawn to its
	/// right: mx_start, flag_start and dx_start keep the last up marker, flag and below-band
	/// marker, and mile_box_pos keeps top, left and text height of every name box placed above the
	/// band.
	/// </summary>
	private void GenerateMileStones(DateTime xminval, float scales_x, float Daywidth, List<Milestone> MileStnJobjList)
	{
        
        float milex = 0;
        float miledate_y = timeband_y - 30;
        float shape_x = 0;
        float shape_y = 0;
        float mile_width = 0;
        float mile_height = 0;
        float textbox_x = 0;
        float textbox_y = 0;
        float textbox_mwidth = 0;
        float textbox_mheight = 0;
        Boolean mile_show_dates = true;
        Boolean ispointing_up = false;
        Boolean ispointing_dn = false;
        // y_mmile is the fixed reference row 30 pt above the band from which flags stack upward.
        float y_mmile = timeband_y - 30;
        // minflagwidth is the narrowest flag box in points and minmarkergap the least space
        // allowed between neighbouring markers before the overlap prompt; the date format below
        // can raise both.
        int minflagwidth = 71;
        int minmarkergap = 30;
        float dx_start = 0;
        string dupemiletext = string.Empty;
        float mx_start = 0;
        float flag_start = 0;
        string miletext = string.Empty;
        ArrayList mile_box_pos = new ArrayList();

        // The overlap checks run only when this returns true and the ShowFlagDialog tag reads
        // Check.
        bool ShowOverlap = ShowOverlapWarning();

        // With the milestonedate tag set to hide, no date boxes are drawn.
        if (pptCurrentSlide.Tags["milestonedate"] == "hide")
            mile_show_dates = false;
        // Longer milestone date formats get larger values for the minimum flag width and the
        // neighbour spacing.
        if (pptCurrentSlide.Tags["MilestoneDateFormat"] == "ddd, MMM d, yyyy")
        {

            minflagwidth = 93;
            minmarkergap = 70;
        }
        else if (pptCurrentSlide.Tags["MilestoneDateFormat"] == "MM/dd/yyyy")
        {

            minmarkergap = 45;
        }
        else if (pptCurrentSlide.Tags["MilestoneDateFormat"] == "dddd, MMMM d, yyyy")
        {

            minflagwidth = 150;
            minmarkergap = 95;
        }

        // Latest date first, then by name; only this local copy is re-ordered, not the list the
        // caller passed in.
        MileStnJobjList = MileStnJobjList.OrderByDescending(d => d.EventDate).ThenBy(d => d.MileStonename).ToList();

        for (int i = 0; i < MileStnJobjList.Count; i++)
        {

            Boolean overlapFound = false;
            ispointing_up = MileStnJobjList[i].Pointing_Up_Right;
            ispointing_dn = MileStnJobjList[i].Pointing_Down_Left;

            string mname = MileStnJobjList[i].MileStonename;
            // Read on every pass, so once one overlap has set the tag to Rearrange, later
            // milestones skip the checks for the rest of this draw.
            string flagdialog = pptCurrentSlide.Tags["ShowFlagDialog"];

             // The slide style can override each milestone's own direction: diamond makes every
             // milestone a marker, forced below the band when milestonebelowband is true, and flag
             // makes every milestone a flag. Any other style keeps the values stored on the
             // milestone.
             if ((pptCurrentSlide.Tags["milestonestyle"] == "diamond") || 
                (pptCurrentSlide.Tags["milestonestyle"] == "flag"))
            {
                
                if(pptCurrentSlide.Tags["milestonestyle"] == "diamond")
                    {
                        
                        ispointing_up = true;
                            if (pptCurrentSlide.Tags["milestonebelowband"].ToLower()=="true")
                        {
                            ispointing_dn = true;
                        }

                    }
                    else if (pptCurrentSlide.Tags["milestonestyle"] == "flag")
                    {
                        ispointing_up = false;
                    }
            }


            // A flag is any milestone not pointing up; firstflag_found tells GetIntervalDates to
            // stack intervals above the flags.
            if (!ispointing_up)
                firstflag_found = true;

            TimeSpan elapsedDays1 = Convert.ToDateTime(MileStnJobjList[i].EventDate).Subtract(xminval);
            int elapsedTimetoshow = 0;

            elapsedTimetoshow = elapsedDays1.Days;

            // Same day-to-x rule as the band: left edge plus day width times whole days from the
            // scale start.
            milex = scales_x + (Daywidth * elapsedTimetoshow);

            //check overlap
            if (flagdialog == "Check")
            {

                if (ShowOverlap == true)
                {

                    // Up markers that are not below the band compare against the previous up
                    // marker (mx_start) and the previous flag (flag_start); 0 means none has been
                    // placed yet.
                    if ((ispointing_up)&&(!ispointing_dn))//Except down-point arrow
                    {

                        if (mx_start != 0)
                        {

                            // Average name length of this milestone and its right-hand neighbour.
                            // A gap under minmarkergap, an average over 50 characters, or a gap
                            // under 4.2 pt per average character counts as an overlap. Example:
                            // names of 20 and 30 characters average 25, so the markers need at
                            // least 105 pt between them.
                            int avrg_namelength = (MileStnJobjList[i].MileStonename.Length + miletext.Length) / 2;
                            // mil_diff is positive because the previous marker has a later date
                            // and lies further right.
                            float mil_diff = mx_start - milex;

                            if ((mil_diff < minmarkergap)
                               || (avrg_namelength > 50) || (mil_diff<(avrg_namelength*4.2)))
                            {
                                // Rearrange is stored on the slide for code outside this method to
                                // act on; drawing here goes on unchanged.
                                pptCurrentSlide.Tags.Add("ShowFlagDialog", "Rearrange");

                            }

                        }// end of if(mx_start !=0)
                        
                        // Against a flag only this marker's own name length counts, since flag
                        // text runs to the right of its line.
                        if (flag_start != 0)
                        {
                            int all_length = MileStnJobjList[i].MileStonename.Length;
                            float dil_diff = flag_start - milex;

                            // The flag text to the right must be at least 3.1 pt per character of
                            // this name away, and at least minmarkergap + 1. Any name longer
                            // than 100 characters always counts as an overlap.
                            if ((dil_diff < (minmarkergap  + 1)) || (all_length > 100) || (dil_diff<(all_length*3.1)))
                            {
                                pptCurrentSlide.Tags.Add("ShowFlagDialog", "Rearrange");

                            }

                        }

                    }

                    // Below-band markers compare only with the previous below-band marker, using
                    // the same three limits as the up marker check.
                    if ((ispointing_dn)&&(dx_start != 0))
                    {

                            int avrg_namelength = (MileStnJobjList[i].MileStonename.Length + dupemiletext.Length) / 2;
                            float mil_diff1 = dx_start - milex;

                            if ((mil_diff1 < minmarkergap) || (avrg_namelength > 50) || (mil_diff1<(avrg_namelength*4.2)))
                            {
                                pptCurrentSlide.Tags.Add("ShowFlagDialog", "Rearrange");

                            }

                    }

                }

            }//End if flagdialog=="Check"

            //select position of milestone
            if (!ispointing_up)
            {

                // pFontHght is the name height the flag leaves room for, 10 pt unless a long name
                // is measured; flagwidth is the space to its right that another name box must not
                // enter.
                float pFontHght = 10f;
                float flagwidth = 160f;
                // Names over 30 characters are measured wrapped at 150 pt, giving a height, and
                // keep the 160 pt flag width. Shorter names are measured on one line, giving a
                // width, and the flag is at least minflagwidth wide.
                if (mname.Length > 30)
                {
                    pFontHght = Getstreamwidth(mname, false);
                }
                else
                {
                    float iFontHght = Getstreamwidth(mname, true);

                    if (iFontHght > minflagwidth)
                    {
                        // 17 pt is added to the measured width: an 80 pt name gives a 97 pt flag,
                        // and any name up to 71 pt wide gets minflagwidth.
                        flagwidth = iFontHght + 17;

                    }
                    else
                    {
                        flagwidth = minflagwidth;
                    }
                }

                List<MS_MilePosition> mlpos = new List<MS_MilePosition>();

                // mile_box_pos stores three entries per name box: top, left x and text height. Any
                // earlier box whose left lies less than one flag width right of this milestone
                // counts as an overlap and joins mlpos with its top, x and a height scaled by 10 /
                // 9.6, so 24 pt becomes 25.
                if (mile_box_pos.Count / 3 >= 1)
                {
                    for (int it = 0; it < mile_box_pos.Count - 1; it += 3)
                    {

                        if ((float.Parse(mile_box_pos[it + 1].ToString()) - milex) < flagwidth)
                        {

                            overlapFound = true;//Check for overlap
                            float mbox_top = float.Parse(mile_box_pos[it].ToString());
                            float mbox_x = float.Parse(mile_box_pos[it + 1].ToString());
                            float mbox_val = float.Parse(mile_box_pos[it + 2].ToString()) / 9.6f;

                            mlpos.Add(new MS_MilePosition(mbox_top, mbox_x, mbox_val * 10f));
                        }
                    }
                }

                if (overlapFound)
                {
                    // The reference row is added too, with a height of 10, so the search below can
                    // also use the gap between it and the lowest overlapping box.
                    mlpos.Add(new MS_MilePosition(y_mmile, textbox_x, 10f));

                    // Largest top value first, which on a slide means the lowest box first; the
                    // last entry is the box nearest the slide top.
                    mlpos = mlpos.OrderByDescending(a => a.top_ms).ToList();

                    // Default when no gap fits: above the topmost overlapping box, by the name
                    // height plus 25 pt.
                    miledate_y = mlpos[mlpos.Count - 1].top_ms - pFontHght - 25;

                    // Walks adjacent pairs from the bottom up and takes the first gap tall enough
                    // for this name, the upper box's text and 40 pt: tops 220 and 120 with a 10 pt
                    // name and a 25 pt box give 100 > 75, so the flag goes to 220 - 10 - 15 = 195.
                    for (int ci = 0; ci < mlpos.Count - 1; ci++)
                    {

                        //Flag: find out if the up-pointing flag just put on first or override with previous one
                        if (mlpos[ci].top_ms - mlpos[ci + 1].top_ms > (((pFontHght + mlpos[ci + 1].mlong) + 40f)))
                        {

                            miledate_y = mlpos[ci].top_ms - pFontHght - 15f;
                            break;
                        }

                    }
                }
                else if (pptCurrentSlide.Tags["timelinetype"] == "Rounded")
                {

                    miledate_y = timeband_y - 40;
                }
                else
                {

                    miledate_y = timeband_y - 30;

                }

                // Without an overlap the flag sits one name height above the reference row: with
                // the band at 250 and a 10 pt name, 250 - 30 - 10 = 210.
                if (!overlapFound)
                {

                    miledate_y = y_mmile - pFontHght;
                }

            }//end if(!ispointing_up)
            else if ((!MileStnJobjList[i].Pointing_Down_Left) && (!ispointing_dn))
            {

                // Up markers above the band are placed from the band top; below-band markers from
                // 7 pt above the band's bottom edge.
                miledate_y = timeband_y;
                    
            }
            else
            {

                miledate_y = timeband_y + timebandheight - 7;

            }

            // MilestoneColor holds five comma-separated fields: blue, green, red, a fourth number
            // and the theme flag in the fifth. A value without commas leaves all components 0 and
            // the theme flag false.
            string[] MILESTONECOOR = MileStnJobjList[i].MilestoneColor.Split(new char[] { ',' });
            int mgblue = 0;
            int mgreen = 0;
            int mbredcolor = 0;
            Boolean mile_Theme_color = false;

            if (MILESTONECOOR.Length > 1)
            {
                mgblue = Convert.ToInt32(MILESTONECOOR[0]);
                mgreen = Convert.ToInt32(MILESTONECOOR[1]);
                mbredcolor = Convert.ToInt32(MILESTONECOOR[2]);
                Convert.ToInt32(MILESTONECOOR[3]);
                mile_Theme_color = Convert.ToBoolean(MILESTONECOOR[4]);
            }

            if (ispointing_up)
            {
                // Markers are 20 by 22 pt. Above the band the top is 15 pt over the band top, so
                // the marker reaches 7 pt into the band; below it the marker starts at miledate_y,
                // 7 pt inside the band's bottom edge.
                shape_x = milex + 1;
                if ((!MileStnJobjList[i].Pointing_Down_Left) && (!ispointing_dn))
                {
                    shape_y = miledate_y - 5 - 10;
                }
                else
                {
                    shape_y = miledate_y;
                    // Any below-band marker sets mile_show_bottom, which moves the interval rows
                    // further down in GetIntervalDates.
                    mile_show_bottom = true;
                }
                mile_width = 20;
                mile_height = 22;
            }
            else
            {
                // Flags are 15 by 15 pt, placed at the date's x and the chosen flag row.
                shape_x = milex;
                shape_y = miledate_y;
                mile_width = 15;
                mile_height = 15;
            }

			PowerPoint.Shape milsha = pptCurrentSlide.Shapes.AddShape(MsoAutoShapeType.msoShapeFlowchartMerge, shape_x, shape_y, mile_width, mile_height);

            // The 3D look adds a bevel and a soft shadow with no offset, so the shadow surrounds
            // the marker evenly.
            if (Convert.ToBoolean(pptCurrentSlide.Tags["3deffect"]))
            {
                milsha.ThreeD.BevelTopType = Microsoft.Office.Core.MsoBevelType.msoBevelCircle;
                milsha.ThreeD.PresetLighting = Microsoft.Office.Core.MsoLightRigType.msoLightRigThreePoint;
                milsha.ThreeD.PresetMaterial = Microsoft.Office.Core.MsoPresetMaterial.msoMaterialWarmMatte;
                milsha.ThreeD.BevelTopInset = 6f;
                milsha.ThreeD.BevelTopDepth = 1f;
                milsha.Shadow.Visible = MsoTriState.msoTrue;
                milsha.Shadow.Transparency = 0.6f;
                milsha.Shadow.Blur = 5f;
                milsha.Shadow.Size = 100f;
                milsha.Shadow.OffsetX = 0f;
                milsha.Shadow.OffsetY = 0f;
                milsha.Shadow.RotateWithShape = MsoTriState.msoTrue;
                milsha.Shadow.Transparency = 0.5f;
            }

            // Anything past the band's right end is pulled back to it, as flag lines are below.
            if (shape_x >= (timebandleft +  timebandwidth))
            {
                milsha.Left = timebandleft + timebandwidth;
            }

			// The merge flowchart shape is a downward triangle: it keeps that rotation above the
			// band to point at it, turns 180 degrees below the band to point up at it, and turns
			// 270 degrees for a flag.
			if(ispointing_up)//for upwards marker
			{
				if((!MileStnJobjList[i].Pointing_Down_Left) && (!ispointing_dn))
				{
				milsha.Rotation=0;
				}
				else
				{
				milsha.Rotation=180;
				}
				// Centres the up marker on its date, after any pull-back to the band end.
				milsha.Left = milsha.Left - milsha.Width / 2f;
			}
			else
			{
				milsha.Rotation=270f;
			}
			
			milsha.Line.Visible=MsoTriState.msoFalse;
			milsha.Name = "milestoneshape";

            // A theme color takes its index from the blue and green fields; otherwise the three
            // fields give the RGB fill.
            if (mile_Theme_color == true)
                {
                    milsha.Fill.ForeColor.ObjectThemeColor = Globals.ThisAddIn._GetColorIndex(mgblue, mgreen);
                }
                else
                {
                    milsha.Fill.ForeColor.RGB = Microsoft.VisualBasic.Information.RGB(mbredcolor, mgreen, mgblue);
                }

            PowerPoint.Shape downline = null;

            if (ispointing_up)
            {
                // Up marker names get a 110 pt box centred on the marker. Above the band the box
                // sits 30 pt over the marker, or one marker height when the milestone carries
                // ElapsedMarkerValu; below the band it starts 3 pt above the marker's bottom.
                textbox_mwidth = 110f;
                textbox_x = milsha.Left + ((float)milsha.Width / 2f) - (float)textbox_mwidth / 2f;

                if ((!MileStnJobjList[i].Pointing_Down_Left) && (!ispointing_dn))
                {

                    if (!MileStnJobjList[i].ElapsedMarkerValu)
                    {
                        textbox_y = shape_y - 30;
                    }
                    else
                    {

                        textbox_y = shape_y - mile_height;
                    }
                }

                else
                {

                    textbox_y = shape_y + mile_height - 3;

                }
                textbox_mheight = 7;

            }
            else//flag with a line down to the band
            {

                // The flag's line runs from the flag row down to the band top. Both line and flag
                // are sent to the back, the flag last, so the flag ends up behind its line.
                downline = pptCurrentSlide.Shapes.AddLine(milex, miledate_y, milex, timeband_y);
                if (milex >= (timebandleft + timebandwidth))
                {

                    downline.Left = timebandleft + timebandwidth;

                }
                downline.Line.ForeColor.ObjectThemeColor = MsoThemeColorIndex.msoThemeColorDark2;

                downline.ZOrder(MsoZOrderCmd.msoSendToBack);
                milsha.ZOrder(MsoZOrderCmd.msoSendToBack);
                downline.Line.Weight = 1.25f;
                downline.Name = "milestoneshape";

                // The flag name starts 10 pt right of the flag and 5 pt above it, in a wrapping
                // box that is made 45 pt wider below.
                textbox_x = shape_x + 10;
                textbox_y = shape_y - 5;
                textbox_mwidth = 110f;
                textbox_mheight = 7;

            }

			PowerPoint.Shape textbx = pptCurrentSlide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, textbox_x, textbox_y, textbox_mwidth, textbox_mheight);

            // Name boxes use the milestone's own font and size; the 7 pt height is nominal because
            // autosize is off, and the date box is placed from the text's rendered bounds instead.
            textbx.TextFrame2.TextRange.Font.Size = MileStnJobjList[i].FntSizeMilestone;
            textbx.TextFrame2.TextRange.Font.Name = MileStnJobjList[i].FontNameMilestone;
            textbx.TextFrame2.TextRange.Font.Bold =  MsoTriState.msoTrue;
            textbx.TextFrame2.TextRange.Font.Fill.ForeColor.ObjectThemeColor = MsoThemeColorIndex.msoThemeColorDark1;
            textbx.TextFrame2.AutoSize = MsoAutoSize.msoAutoSizeNone;
            if (!ispointing_up)
            {
                textbx.TextFrame2.WordWrap =  MsoTriState.msoTrue;
            }
            else
            {
                // Up marker names do not wrap, so a long name widens past the 110 pt box centred
                // on the marker.
                textbx.TextFrame2.WordWrap =  MsoTriState.msoFalse;

            }
            textbx.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoTrue;
            textbx.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = 0.8f;
            textbx.TextFrame2.TextRange.Text = MileStnJobjList[i].MileStonename.ToString();
            textbx.TextFrame2.HorizontalAnchor = MsoHorizontalAnchor.msoAnchorNone;


            if (ispointing_up)
            {
                textbx.TextFrame2.VerticalAnchor = MsoVerticalAnchor.msoAnchorBottom;

                textbx.TextFrame2.HorizontalAnchor = MsoHorizontalAnchor.msoAnchorCenter;

            }
            else
            {
                textbx.Width = textbx.Width + 45;

            }

            textbx.Name = "milestoneshape";


            // No date box is drawn when dates are hidden by the milestonedate tag or the milestone
            // carries ElapsedMarkerValu.
            if ((mile_show_dates == true) && (!MileStnJobjList[i].ElapsedMarkerValu))
            {
                // The date box starts right under the name's rendered text, so it follows however
                // many lines the name takes.
                float miledatestr_y = textbx.TextFrame2.TextRange.BoundTop + textbx.TextFrame2.TextRange.BoundHeight;

                PowerPoint.Shape textmilestoneshape = pptCurrentSlide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, textbox_x, miledatestr_y, textbox_mwidth, textbox_mheight);

                textmilestoneshape.TextFrame2.TextRange.Font.Size = MileStnJobjList[i].FntSizeMilestoneDate;
                textmilestoneshape.TextFrame2.TextRange.Font.Name = MileStnJobjList[i].FontNameMilestoneDate;
                textmilestoneshape.TextFrame2.TextRange.Font.Fill.ForeColor.ObjectThemeColor =MsoThemeColorIndex.msoThemeColorAccent2;
                textmilestoneshape.TextFrame2.AutoSize = MsoAutoSize.msoAutoSizeNone;
                textmilestoneshape.TextFrame2.WordWrap = MsoTriState.msoFalse;
                string MilestoneDateFormat = pptCurrentSlide.Tags["MilestoneDateFormat"];
                // The date uses the slide's MilestoneDateFormat; GetMileStoneNames parses this
                // text back later, re-adding the century for two-digit-year formats.
                textmilestoneshape.TextFrame2.TextRange.Text = MileStnJobjList[i].EventDate.ToString(MilestoneDateFormat);
                
                if (ispointing_up)
                {
                    textmilestoneshape.TextFrame2.HorizontalAnchor = MsoHorizontalAnchor.msoAnchorCenter;
                }
                else
                {
                    textmilestoneshape.TextFrame2.HorizontalAnchor = MsoHorizontalAnchor.msoAnchorNone;

                }

                textmilestoneshape.TextFrame2.MarginTop = 0.1f;
                textmilestoneshape.Name = "milestoneshape";
                if (Convert.ToBoolean(MileStnJobjList[i].ExcludeFromPosition))
                {

                    // A hidden date box keeps its tag, so GetMileStoneNames still finds the
                    // milestone's date on the next read.
                    textmilestoneshape.Visible = MsoTriState.msoFalse;

                }
                // Tag value fields split on ';': 0 color, 1 date, 2 name, 3 exclude, 4 elapsed
                // flag, 5 up, 6 down, 7 box role, 8 index, 9 to 12 name and date fonts and sizes,
                // 13 ID. The readers index these positions directly, so the order has to stay as
                // it is.
                string savepjmilestntxt = MileStnJobjList[i].MilestoneColor.ToString() + ";" + MileStnJobjList[i].EventDate.ToString() + ";" + MileStnJobjList[i].MileStonename.ToString() + ";" +
                                          MileStnJobjList[i].ExcludeFromPosition.ToString() + ";" + MileStnJobjList[i].ElapsedMarkerValu.ToString() + ";" + MileStnJobjList[i].Pointing_Up_Right.ToString() + ";" +
                                          MileStnJobjList[i].Pointing_Down_Left.ToString() + ";tbDate;" + i + ";" + MileStnJobjList[i].FontNameMilestone + ";" + MileStnJobjList[i].FntSizeMilestone.ToString() + ";" +
                                          MileStnJobjList[i].FontNameMilestoneDate + ";" + MileStnJobjList[i].FntSizeMilestoneDate.ToString()+";"+MileStnJobjList[i].ID.ToString();
                
                // The tag name starts with Milestone, which the readers match as MILESTONE because
                // tag names are kept in upper case; both boxes of one milestone share this name
                // and differ only in the role field.
                string savepjmilestnshape = "Milestone" + i;
                textmilestoneshape.Tags.Add(savepjmilestnshape, savepjmilestntxt);
                
            }
            string savepjmilestntxt1 = MileStnJobjList[i].MilestoneColor.ToString() + ";" + MileStnJobjList[i].EventDate.ToString() + ";" + MileStnJobjList[i].MileStonename.ToString() + ";" +
                                           MileStnJobjList[i].ExcludeFromPosition.ToString() + ";" + MileStnJobjList[i].ElapsedMarkerValu.ToString() + ";" + MileStnJobjList[i].Pointing_Up_Right.ToString() + ";" +
                                           MileStnJobjList[i].Pointing_Down_Left.ToString() + ";tbName;" + i + ";" + MileStnJobjList[i].FontNameMilestone +
                                            ";" + MileStnJobjList[i].FntSizeMilestone.ToString() + ";" + MileStnJobjList[i].FontNameMilestoneDate + ";" + MileStnJobjList[i].FntSizeMilestoneDate.ToString() + ";" + MileStnJobjList[i].ID.ToString();
            
            string savepjmilestnshape1 = "Milestone" + i;
            textbx.Tags.Add(savepjmilestnshape1, savepjmilestntxt1);


            //Exclude from position
            if (Convert.ToBoolean(MileStnJobjList[i].ExcludeFromPosition))
            {

                // Excluded milestones stay on the slide hidden, their line too when they are
                // flags, so their tags are still read on the next redraw.
                textbx.Visible = MsoTriState.msoFalse;
                milsha.Visible = MsoTriState.msoFalse;

                if (!ispointing_up)
                {

                    downline.Visible = MsoTriState.msoFalse;

                }
            }

            // Flags and above-band up markers record their name box for the stacking check and may
            // lower topmin; for flags flag_start is the box left, for up markers the text's own
            // left is used, since the 110 pt box is wider than most names.
            if (((ispointing_up) && (!ispointing_dn)) || (!ispointing_up))
            {

                float mile_xval = textbx.Left;

                if(!ispointing_up)
                    flag_start=textbx.Left;


                if(topmin>textbx.Top)
                    topmin=textbx.Top;

                if(ispointing_up)
                mile_xval=textbx.TextFrame2.TextRange.BoundLeft;


                mile_box_pos.Add(textbx.Top);
                mile_box_pos.Add(mile_xval);
                mile_box_pos.Add(textbx.TextFrame2.TextRange.BoundHeight);

            }
			else if(ispointing_dn == true)
			{
			
				// Below-band markers only record their position and text for the next below-band
				// overlap check.
				dx_start = milsha.Left;
				dupemiletext = textbx.TextFrame2.TextRange.Text;
			}
			
			
			if ((ispointing_up) && (!ispointing_dn))
            {

                // mx_start and miletext feed the next up marker's overlap check.
                mx_start = milsha.Left;
                miletext = textbx.TextFrame2.TextRange.Text;

            }

        }//end of for loop i<number of records
    }
		
	 /// <summary>
	 /// Draws each interval as a bar between its start and finish x on its own row, with name and
	 /// date boxes and optional connector lines. Rows start below the band, or above it, and move
	 /// 25 pt (35 pt for thick bars) further from the band per interval. It depends on fields
	 /// CreateTimeline and GenerateMileStones set: timeband_y, timebandheight, topmin,
	 /// firstflag_found, mile_show_bottom and TodayMarkerStatus.
	 /// </summary>
	 private void GetIntervalDates(DateTime xminval,float scales_x,float Daywidth,List<Interval> IntrvlJobjList)
	 {
		bool todaymarkerabove = Convert.ToBoolean(pptCurrentSlide.Tags["todaymarkerabove"]);
		bool todaymarkershown=TodayMarkerStatus;
			
		float yTOPBOTTOMINTERVAL;
		// The first row clears what sits under the band: Rounded slides start 70, 55 or 42 pt
		// below the band top, other types 90, 75 or 60, depending on whether a milestone marker is
		// below the band or the today marker is drawn there.
		if(this.pptCurrentSlide.Tags["timelinetype"] ==  "Rounded")
		{
			if(mile_show_bottom==true)
			{
			yTOPBOTTOMINTERVAL = timeband_y + 70;
			}
			else if ((todaymarkerabove==false) && (todaymarkershown!=false))
			{
				yTOPBOTTOMINTERVAL = timeband_y + 55;
			}
			else
			{
				yTOPBOTTOMINTERVAL = timeband_y + 42;
			}
		}
		else
		{
			if(mile_show_bottom==true)
			{
			yTOPBOTTOMINTERVAL = timeband_y + 90;
			}
			else if ((todaymarkerabove==false) && (todaymarkershown!=false))
			{
				yTOPBOTTOMINTERVAL = timeband_y + 75;
			}
			else
			{
				yTOPBOTTOMINTERVAL = timeband_y + 60;
			}
		}
		
		float intervalstart_x = 0;
		// Defaults used when the slide lacks the matching tag: a horizontal connector, no vertical
		// connector, thin bars below the band, the name on the left and the dates on the right.
		Boolean horizconnector = true;
		bool vertconnector = false;
		float textleft_x = 5;
		bool dothick = false;
		float textright_x = 0;
		bool intervalabove = false;
		string intval_text_pos ="left";
		string intval_date_pos ="right";
		// x_start_box puts right-hand boxes 3 pt into the one-day-wider end of the bar; the two
		// gap values move left-hand and upper boxes by 2 pt.
		int x_start_box = -3;		
		int x_start_box_gap = -2;
        int y_end_box_gap = -2;

         // Tags are matched by their lower-cased name, so the casing the names were written with
         // does not matter.
         for (int i = 1; i <= pptCurrentSlide.Tags.Count; i++)
         {
             if (pptCurrentSlide.Tags.Name(i).ToLower() == "intervalhorizconnector")
             {
                 horizconnector = Convert.ToBoolean(pptCurrentSlide.Tags.Value(i));
             }
             else if (pptCurrentSlide.Tags.Name(i).ToLower() == "intervalvertconnector")
             {

                 vertconnector = Convert.ToBoolean(pptCurrentSlide.Tags.Value(i));

             }

             else if (pptCurrentSlide.Tags.Name(i).ToLower() == "intervalthickband")
             {
                 dothick = Convert.ToBoolean(pptCurrentSlide.Tags.Value(i));

             }
             else if (pptCurrentSlide.Tags.Name(i).ToLower() == "intervaldate")
             {

                 intval_date_pos = pptCurrentSlide.Tags.Value(i);

             }
             else if (pptCurrentSlide.Tags.Name(i).ToLower() == "intervalabove")
             {

                 intervalabove = Convert.ToBoolean(pptCurrentSlide.Tags.Value(i));

             }
             else if (pptCurrentSlide.Tags.Name(i).ToLower() == "intervaltext")
             {
                 intval_text_pos = pptCurrentSlide.Tags.Value(i);
             }

         }
         
        // Latest start first; equal starts put the later finish first.
        IntrvlJobjList = IntrvlJobjList.OrderByDescending(d => d.StartDate).ThenByDescending(d => d.FinishDate).ToList();
        // Above the band, rows start 20 pt over the highest milestone name box when a flag exists,
        // or 60 pt over the band without flags, with 20 pt more for thick bars.
        if (intervalabove) {

            float thickoffset = 0;

            if (dothick)
                thickoffset = 20;

            if (firstflag_found)
                yTOPBOTTOMINTERVAL = topmin - 20 - thickoffset;
            else
                yTOPBOTTOMINTERVAL = timeband_y - 60 - thickoffset;
		
		}
		
		// Below the band the loop runs from the end of the list, earliest start first, so the
		// earliest interval takes the row nearest the band; above the band it runs from the front,
		// so the latest interval is nearest the band.
		int i_inc = intervalabove ? 0 : IntrvlJobjList.Count - 1;
		
		for(;
			intervalabove?i_inc<IntrvlJobjList.Count:i_inc>=0;
			i_inc=intervalabove?i_inc+1:i_inc-1) 
            {
            float xEndPoint = 0f;

            TimeSpan diffintrvlelapsedDays1 = IntrvlJobjList[i_inc].FinishDate.Subtract(IntrvlJobjList[i_inc].StartDate);
            
            TimeSpan offsetintrvlelapsedDays1 = IntrvlJobjList[i_inc].StartDate.Subtract(xminval);
            
            int offsettimetoshow = offsetintrvlelapsedDays1.Days;
                                    
            // Bar from start x to finish x: 10 days in, 30 days long, 1.5 pt per day and a left
            // edge of 94 give x 109 to 154. intervalwidth counts one day more, 46.5 pt, and is
            // used to place the right-hand boxes.
            intervalstart_x = scales_x + (Daywidth * offsettimetoshow);
            xEndPoint = scales_x + (Daywidth * (offsettimetoshow + diffintrvlelapsedDays1.Days));

            int diffelapsedTimetoshow = diffintrvlelapsedDays1.Days + 1;
            float intervalwidth = Daywidth * diffelapsedTimetoshow;

                float intervalheight = 0f;
                
                // Without a horizontal connector the name box starts 80 pt left of the bar and is
                // moved below so its text ends just before it; with a connector the name stays at
                // the 5 pt left margin, and the text position is forced to left for this and every
                // later interval.
                if (!horizconnector)
                {
                    textleft_x = intervalstart_x - 80;
                }
                else
                {
                    intval_text_pos = "left";
                }
                
                if (intval_text_pos == "left")
                {
                    PowerPoint.Shape textbox1 = pptCurrentSlide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal,
                    textleft_x + x_start_box_gap, yTOPBOTTOMINTERVAL + y_end_box_gap, 80, 70);
                    // Thick bars move their name and date boxes 10 pt lower, next to the taller
                    // bar that starts 7 pt lower in its row.
                    if (dothick)
                        textbox1.Top = textbox1.Top + 10;
                    textbox1.TextFrame2.TextRange.Font.Size = IntrvlJobjList[i_inc].IntervalNameFontSize;
                    textbox1.TextFrame2.TextRange.Font.Name = IntrvlJobjList[i_inc].IntervalNameFontFamily;
                    textbox1.TextFrame2.TextRange.Font.Bold =  MsoTriState.msoTrue;
                    textbox1.TextFrame2.TextRange.Font.Fill.ForeColor.ObjectThemeColor = MsoThemeColorIndex.msoThemeColorDark1;
                    textbox1.TextFrame2.AutoSize =  MsoAutoSize.msoAutoSizeNone;
                    textbox1.TextFrame2.WordWrap =  MsoTriState.msoFalse;
                    textbox1.TextFrame2.HorizontalAnchor = MsoHorizontalAnchor.msoAnchorNone;
                    textbox1.TextFrame2.TextRange.Text = IntrvlJobjList[i_inc].IntrvlName.ToString();
                    textbox1.Name = "intervalshape";
                    // Tag value fields split on ';': 0 color, 1 interval name, 2 start, 3 finish,
                    // 4 shown name, 5 format number, 6 box role, 7 index, 8 to 13 name, start and
                    // finish fonts and sizes, 14 ID. The readers rely on these positions.
                    string svpjintrvlstr = IntrvlJobjList[i_inc].ColorRGB.ToString() + ";" + IntrvlJobjList[i_inc].IntervalName.ToString() + ";" +
                                                            IntrvlJobjList[i_inc].StartDate.ToString() + ";" + IntrvlJobjList[i_inc].FinishDate.ToString()
                                                            + ";" + IntrvlJobjList[i_inc].IntrvlName.ToString() + ";" + ((int)IntrvlJobjList[i_inc].Format).ToString() + ";tbName;"
                                                          +i_inc + ";" + IntrvlJobjList[i_inc].IntervalNameFontFamily + ";" + IntrvlJobjList[i_inc].IntervalNameFontSize.ToString() + ";"
                                                          + IntrvlJobjList[i_inc].IntrvlNameStartDateFontFamily + ";" + IntrvlJobjList[i_inc].IntrvlNameStartDateFontSize.ToString() + ";"
                                                      + IntrvlJobjList[i_inc].IntrvlNameFinishDateFontFamily + ";" + IntrvlJobjList[i_inc].IntrvlNameFinishDateFontSize.ToString() +";"+ IntrvlJobjList[i_inc].ID;

                    string svpjintrvlshape = "Interval" + i_inc;
                    textbox1.Tags.Add(svpjintrvlshape, svpjintrvlstr);
                    
                    // Records that the name was drawn on the left; readConfigureIntervals1 reads
                    // IntervalText to know which box holds the name.
                    pptCurrentSlide.Tags.Add("IntervalText", "left");
                    if (horizconnector)
                    {
                        // textright_x is the right end of the name text, where the horizontal
                        // connector begins.
                        textright_x = textbox1.TextFrame2.TextRange.BoundLeft + textbox1.TextFrame2.TextRange.BoundWidth;
                    }
                    else
                    {
                        textright_x = textbox1.TextFrame2.TextRange.BoundLeft + textbox1.TextFrame2.TextRange.BoundWidth;

                        // Moves the box so its text ends 14 pt before the bar: 2 pt from
                        // x_start_box_gap plus 12.
                        textbox1.Left = intervalstart_x - textbox1.TextFrame2.TextRange.BoundWidth + x_start_box_gap - 12;
                    }
                }
                else if (intval_text_pos == "right")
                {
					// intervalheight is still 0 at this point, so the box starts 0 pt tall and
					// the autosize setting grows it to the text.
					PowerPoint.Shape textbox2 = pptCurrentSlide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, 
                    intervalstart_x + intervalwidth + x_start_box, yTOPBOTTOMINTERVAL + y_end_box_gap, 80, intervalheight);
                    if (dothick)
                        textbox2.Top = textbox2.Top + 10;
                    textbox2.TextFrame2.TextRange.Font.Size = IntrvlJobjList[i_inc].IntervalNameFontSize;
                    textbox2.TextFrame2.TextRange.Font.Name = IntrvlJobjList[i_inc].IntervalNameFontFamily;
                    textbox2.TextFrame2.TextRange.Font.Bold =  MsoTriState.msoTrue;
                    textbox2.TextFrame2.TextRange.Font.Fill.ForeColor.ObjectThemeColor=  MsoThemeColorIndex.msoThemeColorDark1;
                    // This right-hand name box grows to fit its text, unlike the left-hand one.
                    textbox2.TextFrame2.AutoSize =  MsoAutoSize.msoAutoSizeShapeToFitText;
                    textbox2.TextFrame2.WordWrap =  MsoTriState.msoFalse;
                    textbox2.TextFrame2.HorizontalAnchor = MsoHorizontalAnchor.msoAnchorNone;
                    textbox2.TextFrame2.TextRange.Text = IntrvlJobjList[i_inc].IntrvlName.ToString();
                    textbox2.Name = "intervalshape";
                    string svpjintrvlstr12 = IntrvlJobjList[i_inc].ColorRGB.ToString() + ";" + IntrvlJobjList[i_inc].IntervalName.ToString() + ";" +
                                                            IntrvlJobjList[i_inc].StartDate.ToString() + ";" + IntrvlJobjList[i_inc].FinishDate.ToString()
                                                            + ";" + IntrvlJobjList[i_inc].IntrvlName.ToString() + ";" + ((int)IntrvlJobjList[i_inc].Format).ToString() + ";tbName;" +
                                                          i_inc + ";" + IntrvlJobjList[i_inc].IntervalNameFontFamily + ";" + IntrvlJobjList[i_inc].IntervalNameFontSize.ToString() + ";"
                                                         + IntrvlJobjList[i_inc].IntrvlNameStartDateFontFamily + ";" + IntrvlJobjList[i_inc].IntrvlNameStartDateFontSize.ToString() + ";"
                                                     + IntrvlJobjList[i_inc].IntrvlNameFinishDateFontFamily + ";" + IntrvlJobjList[i_inc].IntrvlNameFinishDateFontSize.ToString() + ";" + IntrvlJobjList[i_inc].ID;

                    string svpjintrvlshape12 = "Interval" + i_inc;
                    textbox2.Tags.Add(svpjintrvlshape12, svpjintrvlstr12);
                }
                
                // Same five-field color format as milestones: blue, green, red, a fourth number
                // and the theme flag.
                string[] intervalcoor = IntrvlJobjList[i_inc].ColorRGB.Split(new char[] { ',' });
                int ibredcolor = 0;
                int igblue = 0;
                int igreen = 0;
                Boolean intrvlTheme = false;
                
                if (intervalcoor.Length > 1)
                {
                    igblue = Convert.ToInt32(intervalcoor[0]);
                    igreen = Convert.ToInt32(intervalcoor[1]);
                    ibredcolor = Convert.ToInt32(intervalcoor[2]);
                    Convert.ToInt32(intervalcoor[3]);
                    intrvlTheme = Convert.ToBoolean(intervalcoor[4]);
                }


                // Thick bars are 22 pt tall and start 7 pt lower in the row; thin ones are 16 pt
                // tall at the row top.
                float intervalshapetop = yTOPBOTTOMINTERVAL;
                if (dothick)
                {
                    intervalheight = 22;
                    intervalshapetop += 7;

                }
                else
                {

                    intervalheight = 16;

                }


                int thickadj = 0;
                MsoAutoShapeType intshape = MsoAutoShapeType.msoShapeRectangle;
                // Each format maps to an autoshape; a format not listed keeps the rectangle.
                // thickadj marks RoundedOval so its first adjustment is set to 1 further down.
                switch (IntrvlJobjList[i_inc].Format)
                {
                    case MelneRia.Interval.IntervalFormat.Square:
                        intshape = MsoAutoShapeType.msoShapeRectangle;

                        break;
                    case MelneRia.Interval.IntervalFormat.Parallelogram:
                        intshape = MsoAutoShapeType.msoShapeRightArrow;

                        break;
                    case MelneRia.Interval.IntervalFormat.RoundedSquare:
                        intshape = MsoAutoShapeType.msoShapeRoundedRectangle;

                        break;
                    case MelneRia.Interval.IntervalFormat.RoundedOval:
                        intshape = MsoAutoShapeType.msoShapeRoundedRectangle;
                        thickadj = 1;

                        break;
                    case MelneRia.Interval.IntervalFormat.Plus:
                        intshape = MsoAutoShapeType.msoShapePentagon;

                        break;
                    case MelneRia.Interval.IntervalFormat.Hexagon:
                        intshape = MsoAutoShapeType.msoShapeLeftRightArrow;

                        break;
                    case MelneRia.Interval.IntervalFormat.HeptagonFlipped:
                        intshape = MsoAutoShapeType.msoShapeChevron;

                        break;

                }

                PowerPoint.Shape intervalshape = pptCurrentSlide.Shapes.AddShape(intshape,
                        intervalstart_x, intervalshapetop, xEndPoint - intervalstart_x,
                            intervalheight);

				if (intrvlTheme==true)
				{
					
					intervalshape.Fill.ForeColor.ObjectThemeColor = Globals.ThisAddIn._GetColorIndex(igblue, igreen);
                    intervalshape.Fill.BackColor.ObjectThemeColor = Globals.ThisAddIn._GetColorIndex(igblue, igreen);
				}
				else
				{
					intervalshape.Fill.ForeColor.RGB = Microsoft.VisualBasic.Information.RGB(ibredcolor, igreen, igblue);
				   intervalshape.Fill.BackColor.RGB = Microsoft.VisualBasic.Information.RGB(ibredcolor, igreen, igblue);
				}
			
				// Bars running past the band's right end are cut at it.
				if(xEndPoint >= (timebandleft + timebandwidth))
				{
					intervalshape.Width = (timebandleft + timebandwidth) - intervalshape.Left;
				}
                
				// Thick bars with the 3D look get a bevel and a soft shadow; without it only the
				// outline is hidden. In both cases a center text position writes the name inside
				// the bar in the theme's light color.
				if (dothick) {

					if(Convert.ToBoolean(pptCurrentSlide.Tags["3deffect"])){
							intervalshape.ThreeD.PresetLighting=Microsoft.Office.Core.MsoLightRigType.msoLightRigThreePoint;
							intervalshape.Line.Visible=MsoTriState.msoFalse;								
							intervalshape.ThreeD.BevelTopType=Microsoft.Office.Core.MsoBevelType.msoBevelCircle;
							intervalshape.ThreeD.BevelTopInset=13.5f;
							intervalshape.ThreeD.BevelTopDepth=1f;
							intervalshape.Shadow.Visible = MsoTriState.msoTrue;
							intervalshape.Shadow.Transparency = 0.7f;
							intervalshape.Shadow.Blur = 3.5f;
							intervalshape.Shadow.Size = 100f;
							intervalshape.Shadow.OffsetX = 0f;
							intervalshape.Shadow.OffsetY = 0f;
							intervalshape.Shadow.Obscured =  MsoTriState.msoTrue;
							intervalshape.Shadow.RotateWithShape =MsoTriState.msoTrue;
							if(thickadj == 1){
								intervalshape.Adjustments[1]=1.0f;
							}
						}
						else {
							intervalshape.Line.Visible=MsoTriState.msoFalse;
						}
						if(intval_text_pos=="center"){
						
							intervalshape.TextFrame2.TextRange.Font.Size = IntrvlJobjList[i_inc].IntervalNameFontSize;
							intervalshape.TextFrame2.TextRange.Font.Name = IntrvlJobjList[i_inc].IntervalNameFontFamily;
							intervalshape.TextFrame2.AutoSize =  MsoAutoSize.msoAutoSizeNone;
							intervalshape.TextFrame2.WordWrap = MsoTriState.msoFalse;
							intervalshape.TextFrame2.HorizontalAnchor = MsoHorizontalAnchor.msoAnchorNone;
							intervalshape.TextFrame2.TextRange.Text = IntrvlJobjList[i_inc].IntrvlName.ToString();
							intervalshape.TextFrame2.TextRange.Font.Bold =  MsoTriState.msoTrue;
							intervalshape.TextFrame2.TextRange.Font.Fill.ForeColor.ObjectThemeColor= MsoThemeColorIndex.msoThemeColorLight1;

						}
						intervalshape.Name = "intervalshape";
						
					}
					else {
					
					if (Convert.ToBoolean(pptCurrentSlide.Tags["3deffect"])){
							intervalshape.ThreeD.BevelTopType=Microsoft.Office.Core.MsoBevelType.msoBevelCircle;
							intervalshape.ThreeD.PresetLighting=Microsoft.Office.Core.MsoLightRigType.msoLightRigBalanced;
							intervalshape.ThreeD.BevelTopInset=13f;
							intervalshape.ThreeD.BevelTopDepth=1f;
							intervalshape.ThreeD.LightAngle=145f;
							intervalshape.Line.Visible=MsoTriState.msoFalse;
							intervalshape.Shadow.Visible = MsoTriState.msoTrue;
							intervalshape.Shadow.Transparency = 0.5f;
							intervalshape.Shadow.Blur = 5f;
							intervalshape.Shadow.Size = 100f;
							intervalshape.Shadow.OffsetX = 0f;
							intervalshape.Shadow.OffsetY = 0f;
							intervalshape.Shadow.Obscured =  MsoTriState.msoTrue;
							intervalshape.Shadow.RotateWithShape =  MsoTriState.msoTrue;

						}
						else {
							intervalshape.Line.Visible=MsoTriState.msoFalse;
						}
						// The two arrow shapes get 0.75 as their first adjustment.
						if (intervalshape.AutoShapeType==Microsoft.Office.Core.MsoAutoShapeType.msoShapeRightArrow)
							intervalshape.Adjustments[1]=0.75f;
						if (intervalshape.AutoShapeType==Microsoft.Office.Core.MsoAutoShapeType.msoShapeLeftRightArrow)
							intervalshape.Adjustments[1]=0.75f;
						if(intval_text_pos=="center"){
						
							intervalshape.TextFrame2.TextRange.Font.Size = IntrvlJobjList[i_inc].IntervalNameFontSize;
							intervalshape.TextFrame2.TextRange.Font.Name = IntrvlJobjList[i_inc].IntervalNameFontFamily;
							intervalshape.TextFrame2.AutoSize =  MsoAutoSize.msoAutoSizeNone;
							intervalshape.TextFrame2.WordWrap = MsoTriState.msoFalse;
							intervalshape.TextFrame2.HorizontalAnchor = MsoHorizontalAnchor.msoAnchorNone;
							intervalshape.TextFrame2.TextRange.Text = IntrvlJobjList[i_inc].IntrvlName.ToString();
							intervalshape.TextFrame2.TextRange.Font.Bold =  MsoTriState.msoTrue;
							intervalshape.TextFrame2.TextRange.Font.Fill.ForeColor.ObjectThemeColor= MsoThemeColorIndex.msoThemeColorLight1;

						}
						
						intervalshape.Name = "intervalshape";
					}
					
					// RoundedOval gets a first adjustment of 1 whether or not the 3D look is on.
					if (thickadj == 1) {
					intervalshape.Adjustments[1]=1f;
					}
					// The bar is brought to the front so connector lines, which are sent to the
					// back, pass behind it.
					intervalshape.ZOrder(MsoZOrderCmd.msoBringToFront);

					if (horizconnector) {
					
						// A connector is drawn only when more than 15 pt separates the name's end
						// from the bar. With dates on the left it starts at x 110 instead, past
						// the 100 pt date box placed at x 5, and always ends at the bar's start.
						if ((intval_text_pos=="left") || ((intval_text_pos!="left") && (intval_date_pos!="right"))) {
							if ((textright_x + 5) < (intervalstart_x - 10)) {
								PowerPoint.Shape texthrizline1 = pptCurrentSlide.Shapes.AddLine(textright_x + 5,
										yTOPBOTTOMINTERVAL + 10 + y_end_box_gap, intervalstart_x, yTOPBOTTOMINTERVAL + 10 + y_end_box_gap);
										
                                if (dothick)
                                    texthrizline1.Top = texthrizline1.Top + 10;

								if (intval_date_pos == "left")
									texthrizline1.Left = 110;
								texthrizline1.Width = intervalstart_x - texthrizline1.Left;
								texthrizline1.Line.ForeColor.RGB = System.Drawing.Color.FromArgb(220,220,220).ToArgb();
								texthrizline1.Line.Weight = 0.1f;
								texthrizline1.Name = "intervalshape";
								texthrizline1.ZOrder(MsoZOrderCmd.msoSendToBack);
							}
						}
					}

                    if (vertconnector)
                    {

                        // Two thin grey lines join the band to the middle of the bar at its start
                        // and end x: from the band bottom when bars are below, from the band top
                        // when they are above.
                        float parentline_h1 = timeband_y + timebandheight;
                        float parentline_h2 = intervalshapetop + intervalshape.Height / 2f;


                        if (intervalabove)
                        {
                            parentline_h1 = timeband_y;
                            parentline_h2 = intervalshapetop + intervalshape.Height / 2f;

                        }

                        PowerPoint.Shape parentline1 = pptCurrentSlide.Shapes.AddLine(intervalstart_x,
                         parentline_h1, intervalstart_x, parentline_h2);

                        parentline1.Line.ForeColor.RGB = System.Drawing.Color.FromArgb(220, 220, 220).ToArgb();
                        parentline1.Line.Weight = 0.1f;
                        parentline1.Name = "intervalshape";
                        parentline1.ZOrder(MsoZOrderCmd.msoSendToBack);

                        PowerPoint.Shape parentline2 = pptCurrentSlide.Shapes.AddLine(xEndPoint,
                         parentline_h1, xEndPoint, parentline_h2);

                        parentline2.Line.ForeColor.RGB= System.Drawing.Color.FromArgb(220,220,220).ToArgb();
                        parentline2.Line.Weight = 0.1f;
                        parentline2.Name = "intervalshape";
                        parentline2.ZOrder(MsoZOrderCmd.msoSendToBack);
                    }
					
					
					// IntervalDateFormat drives every date box; readConfigureIntervals1 reads the
					// text back and re-adds the century for two-digit-year formats.
					string valdate = pptCurrentSlide.Tags["IntervalDateFormat"];
                    
					// split puts the start date left of the bar and the finish date right of it;
					// right and left write start - finish in a single box on one side.
					if (intval_date_pos == "split")
					{

                        PowerPoint.Shape textbox3 = pptCurrentSlide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal,
                            intervalstart_x - 65 + x_start_box_gap, yTOPBOTTOMINTERVAL + y_end_box_gap, 60, intervalheight);

                        if (dothick)
                            textbox3.Top = textbox3.Top + 10;
                        textbox3.TextFrame2.TextRange.Font.Size = IntrvlJobjList[i_inc].IntrvlNameStartDateFontSize;
                        textbox3.TextFrame2.TextRange.Font.Name = IntrvlJobjList[i_inc].IntrvlNameStartDateFontFamily;
                        textbox3.TextFrame2.AutoSize =  MsoAutoSize.msoAutoSizeNone;
                        textbox3.TextFrame2.WordWrap =  MsoTriState.msoFalse;
                        textbox3.TextFrame2.TextRange.Text = IntrvlJobjList[i_inc].StartDate.ToString(valdate);
                        textbox3.TextFrame2.TextRange.ParagraphFormat.Alignment =  MsoParagraphAlignment.msoAlignLeft;
                        textbox3.TextFrame2.TextRange.Font.Fill.ForeColor.ObjectThemeColor= MsoThemeColorIndex.msoThemeColorDark1;
                        // Moved so the start date text ends 10 pt before the bar.
                        textbox3.Left = intervalstart_x - textbox3.TextFrame2.TextRange.BoundWidth - 10;
                        textbox3.Name = "intervalshape";
                        string svpjintrvlstr1 = IntrvlJobjList[i_inc].ColorRGB.ToString() + ";" + IntrvlJobjList[i_inc].IntervalName.ToString() + ";" +
                                                               IntrvlJobjList[i_inc].StartDate.ToString() + ";" + IntrvlJobjList[i_inc].FinishDate.ToString() + ";" + IntrvlJobjList[i_inc].IntrvlName.ToString() + ";" +
                                                              ((int)IntrvlJobjList[i_inc].Format).ToString()
                                                               + ";tbStartDate;" + i_inc + ";" + IntrvlJobjList[i_inc].IntervalNameFontFamily + ";" + IntrvlJobjList[i_inc].IntervalNameFontSize.ToString() +
                                                                ";" + IntrvlJobjList[i_inc].IntrvlNameStartDateFontFamily + ";" + IntrvlJobjList[i_inc].IntrvlNameStartDateFontSize.ToString() +
                                                           ";" + IntrvlJobjList[i_inc].IntrvlNameFinishDateFontFamily + ";" + IntrvlJobjList[i_inc].IntrvlNameFinishDateFontSize.ToString() + ";" + IntrvlJobjList[i_inc].ID;

                        string svpjintrvlshape1 = "Interval" + i_inc;
                        textbox3.Tags.Add(svpjintrvlshape1, svpjintrvlstr1);
                        PowerPoint.Shape textbox4 = pptCurrentSlide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, intervalstart_x + intervalwidth + x_start_box, yTOPBOTTOMINTERVAL + y_end_box_gap, 60, intervalheight);
                        if (dothick)
                            textbox4.Top = textbox4.Top + 10;
                        textbox4.TextFrame2.TextRange.Font.Size = IntrvlJobjList[i_inc].IntrvlNameFinishDateFontSize;
                        textbox4.TextFrame2.TextRange.Font.Name = IntrvlJobjList[i_inc].IntrvlNameFinishDateFontFamily;
                        textbox4.TextFrame2.AutoSize =  MsoAutoSize.msoAutoSizeNone;
                        textbox4.TextFrame2.WordWrap =  MsoTriState.msoFalse;
                        textbox4.TextFrame2.TextRange.Text = IntrvlJobjList[i_inc].FinishDate.ToString(valdate);
                        textbox4.TextFrame2.TextRange.ParagraphFormat.Alignment =  MsoParagraphAlignment.msoAlignLeft;
                        textbox4.TextFrame2.TextRange.Font.Fill.ForeColor.ObjectThemeColor = MsoThemeColorIndex.msoThemeColorDark1;
                        string svpjintrvlstr121 = IntrvlJobjList[i_inc].ColorRGB.ToString() + ";" + IntrvlJobjList[i_inc].IntervalName.ToString() + ";" +
                              IntrvlJobjList[i_inc].StartDate.ToString() + ";" + IntrvlJobjList[i_inc].FinishDate.ToString() + ";" +
                              IntrvlJobjList[i_inc].IntrvlName.ToString() + ";" + ((int)IntrvlJobjList[i_inc].Format).ToString() + ";tbFinishDate;" +
                                i_inc + ";" + IntrvlJobjList[i_inc].IntervalNameFontFamily + ";" + IntrvlJobjList[i_inc].IntervalNameFontSize.ToString() +
                                ";" + IntrvlJobjList[i_inc].IntrvlNameStartDateFontFamily + ";" + IntrvlJobjList[i_inc].IntrvlNameStartDateFontSize.ToString() +
                              ";" + IntrvlJobjList[i_inc].IntrvlNameFinishDateFontFamily + ";" + IntrvlJobjList[i_inc].IntrvlNameFinishDateFontSize.ToString() + ";" +
                              IntrvlJobjList[i_inc].ID;

                        string svpjintrvlshape121 = "Interval" + i_inc;
                        textbox4.Tags.Add(svpjintrvlshape121, svpjintrvlstr121);
                        textbox4.Name = "intervalshape";
                    }
                    else if (intval_date_pos == "right")
                    {

                        // Placed 2 pt above the row, the same offset y_end_box_gap gives the other
                        // boxes.
                        PowerPoint.Shape textbox4 = pptCurrentSlide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, intervalstart_x + intervalwidth + x_start_box,
                                yTOPBOTTOMINTERVAL -2, 80, intervalheight);
                        if (dothick)
                            textbox4.Top = textbox4.Top + 10;
                        textbox4.TextFrame2.TextRange.Font.Size = IntrvlJobjList[i_inc].IntrvlNameStartDateFontSize;
                        textbox4.TextFrame2.TextRange.Font.Name = IntrvlJobjList[i_inc].IntrvlNameStartDateFontFamily;
                        textbox4.TextFrame2.AutoSize =  MsoAutoSize.msoAutoSizeNone;
                        textbox4.TextFrame2.WordWrap =  MsoTriState.msoFalse;
                        textbox4.TextFrame2.TextRange.Text = IntrvlJobjList[i_inc].StartDate.ToString(valdate) + " - " + IntrvlJobjList[i_inc].FinishDate.ToString(valdate);
                        textbox4.TextFrame2.TextRange.ParagraphFormat.Alignment =  MsoParagraphAlignment.msoAlignLeft;
                        textbox4.Name = "intervalshape";
                        string svpjintrvlstr123 = IntrvlJobjList[i_inc].ColorRGB.ToString() + ";" + IntrvlJobjList[i_inc].IntervalName.ToString() + ";" +
                                                               IntrvlJobjList[i_inc].StartDate.ToString() + ";" + IntrvlJobjList[i_inc].FinishDate.ToString() + ";" + IntrvlJobjList[i_inc].IntrvlName.ToString() + ";" +
                                                              ((int)IntrvlJobjList[i_inc].Format).ToString()
                                                               + ";tbStartEndDate;" + i_inc + ";" + IntrvlJobjList[i_inc].IntervalNameFontFamily + ";" + IntrvlJobjList[i_inc].IntervalNameFontSize.ToString() +
                                                                ";" + IntrvlJobjList[i_inc].IntrvlNameStartDateFontFamily + ";" + IntrvlJobjList[i_inc].IntrvlNameStartDateFontSize.ToString() +
                                                           ";" + IntrvlJobjList[i_inc].IntrvlNameFinishDateFontFamily + ";" + IntrvlJobjList[i_inc].IntrvlNameFinishDateFontSize.ToString() + ";" + IntrvlJobjList[i_inc].ID;

                        string svpjintrvlshape123 = "Interval" + i_inc;
                        textbox4.Tags.Add(svpjintrvlshape123, svpjintrvlstr123);

                    }
                    else if (intval_date_pos == "left")
                    {

                        PowerPoint.Shape textbox4 = pptCurrentSlide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, intervalstart_x - 102,
                                yTOPBOTTOMINTERVAL + y_end_box_gap, 100, intervalheight);
                        if (dothick)
                            textbox4.Top = textbox4.Top + 10;
                        textbox4.TextFrame2.TextRange.Font.Size = IntrvlJobjList[i_inc].IntrvlNameStartDateFontSize;
                        textbox4.TextFrame2.TextRange.Font.Name = IntrvlJobjList[i_inc].IntrvlNameStartDateFontFamily;
                        textbox4.TextFrame2.AutoSize =  MsoAutoSize.msoAutoSizeNone;
                        textbox4.TextFrame2.WordWrap =  MsoTriState.msoFalse;
                        textbox4.TextFrame2.TextRange.Text = IntrvlJobjList[i_inc].StartDate.ToString(valdate) + " - " + IntrvlJobjList[i_inc].FinishDate.ToString(valdate);
                        textbox4.TextFrame2.TextRange.ParagraphFormat.Alignment =  MsoParagraphAlignment.msoAlignLeft;
                        string svpjintrvlstr123 = IntrvlJobjList[i_inc].ColorRGB.ToString() + ";" + IntrvlJobjList[i_inc].IntervalName.ToString() + ";" +
                                                               IntrvlJobjList[i_inc].StartDate.ToString() + ";" + IntrvlJobjList[i_inc].FinishDate.ToString() + ";" + IntrvlJobjList[i_inc].IntrvlName.ToString() + ";" +
                                                              ((int)IntrvlJobjList[i_inc].Format).ToString()
                                                               + ";tbStartEndDate;" + i_inc + ";" + IntrvlJobjList[i_inc].IntervalNameFontFamily + ";" + IntrvlJobjList[i_inc].IntervalNameFontSize.ToString() +
                                                                ";" + IntrvlJobjList[i_inc].IntrvlNameStartDateFontFamily + ";" + IntrvlJobjList[i_inc].IntrvlNameStartDateFontSize.ToString() +
                                                           ";" + IntrvlJobjList[i_inc].IntrvlNameFinishDateFontFamily + ";" + IntrvlJobjList[i_inc].IntrvlNameFinishDateFontSize.ToString() + ";" + IntrvlJobjList[i_inc].ID;

                        string svpjintrvlshape123 = "Interval" + i_inc;
                        textbox4.Tags.Add(svpjintrvlshape123, svpjintrvlstr123);

                        // With a horizontal connector the range box goes to the left margin at 5;
                        // otherwise its text ends 10 pt before the bar, since subtracting
                        // x_start_box_gap of -2 and then 12 leaves 10.
                        if (horizconnector)
                        {
                            textbox4.Left = 5;
                        }
                        else
                        {
                            textbox4.Left = intervalstart_x - textbox4.TextFrame2.TextRange.BoundWidth - x_start_box_gap - 12;
                        }

                        textbox4.Name = "intervalshape";
                    }

                    // The bar itself is tagged with the role Shape, which readConfigureIntervals
                    // and readConfigureIntervals1 treat as the interval's main record.
                    string svpjintrvlshape1234 = IntrvlJobjList[i_inc].ColorRGB.ToString() + ";" + IntrvlJobjList[i_inc].IntervalName.ToString() + ";" +
                                                               IntrvlJobjList[i_inc].StartDate.ToString() + ";" + IntrvlJobjList[i_inc].FinishDate.ToString() + ";" + IntrvlJobjList[i_inc].IntrvlName.ToString() + ";" +
                                                              ((int)IntrvlJobjList[i_inc].Format).ToString()
                                                               + ";Shape;" + i_inc + ";" + IntrvlJobjList[i_inc].IntervalNameFontFamily + ";" + IntrvlJobjList[i_inc].IntervalNameFontSize.ToString() +
                                                                ";" + IntrvlJobjList[i_inc].IntrvlNameStartDateFontFamily + ";" + IntrvlJobjList[i_inc].IntrvlNameStartDateFontSize.ToString() +
                                                           ";" + IntrvlJobjList[i_inc].IntrvlNameFinishDateFontFamily + ";" + IntrvlJobjList[i_inc].IntrvlNameFinishDateFontSize.ToString() + ";" + IntrvlJobjList[i_inc].ID;

                    string svpjintrvlshape12334 = "Interval" + i_inc;
                    intervalshape.Tags.Add(svpjintrvlshape12334, svpjintrvlshape1234);

                    // Next row: 35 pt further for thick bars, 25 for thin ones, upward when above
                    // the band and downward below it.
                    if (dothick){
                        if (intervalabove)
                        {
                            yTOPBOTTOMINTERVAL -= 35;
                        }
                        else
                        {
                            yTOPBOTTOMINTERVAL += 35;
                        }

                        if (intervalshape.AutoShapeType == Microsoft.Office.Core.MsoAutoShapeType.msoShapeRightArrow)
                            intervalshape.Adjustments[1] = 0.75f;
                        if (intervalshape.AutoShapeType == Microsoft.Office.Core.MsoAutoShapeType.msoShapeLeftRightArrow)
                            intervalshape.Adjustments[1] = 0.75f;
                    }
					else {
					if (intervalabove)
                        {
                            yTOPBOTTOMINTERVAL -= 25;
                        }
                        else
                        {
                            yTOPBOTTOMINTERVAL += 25;
                        }
					}
            
            }
      // On Phases slides with bars above the band, the elapsed box and any shape named
      // pgshapescale are stretched from 6 pt over the last row down to the band top.
      // yTOPBOTTOMINTERVAL ends one row past the last bar, so the stretched box reaches above all
      // of them.
      if(this.pptCurrentSlide.Tags["timelinetype"] ==  "Phases"){
	    if (intervalabove) {
			
		  for (int i = pptCurrentSlide.Shapes.Count; i >= 1; i--)
                  {
                        if ((pptCurrentSlide.Shapes[i].Name == "pgshapescale") || (pptCurrentSlide.Shapes[i].Name == "pgshapeelapbox"))
                        {

                            pptCurrentSlide.Shapes[i].Top = yTOPBOTTOMINTERVAL - 6;
                            pptCurrentSlide.Shapes[i].Height = timeband_y - pptCurrentSlide.Shapes[i].Top;
                        }
                  }
		
		}
		
	  }
	}
	
	
	/// <summary>
	/// Measures a milestone name in bold 10 pt Calibri using a temporary text box at 120,120. With
	/// exact false the text wraps at 150 pt and the result is the text's height; with exact true
	/// the box grows to one line and the result is its width.
	/// </summary>
	public float Getstreamwidth(string istr,Boolean exact)
	{
	
		PowerPoint.Shape getmelSize = pptCurrentSlide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal,
		120, 120, 10, 20);
        getmelSize.TextFrame2.TextRange.Font.Size = 10;
        getmelSize.TextFrame2.TextRange.Font.Name = "Calibri";
        getmelSize.TextFrame2.TextRange.Font.Bold = MsoTriState.msoTrue;
        getmelSize.TextFrame2.TextRange.Font.Fill.ForeColor.ObjectThemeColor = MsoThemeColorIndex.msoThemeColorDark1;

        if (!exact)
        {
        getmelSize.TextFrame2.WordWrap = MsoTriState.msoTrue;
        getmelSize.TextFrame2.AutoSize = MsoAutoSize.msoAutoSizeNone;
        getmelSize.Width = 150;
        }
		else
		{

        getmelSize.TextFrame2.WordWrap = MsoTriState.msoFalse;
        getmelSize.TextFrame2.AutoSize =  MsoAutoSize.msoAutoSizeShapeToFitText;

		}

        getmelSize.TextFrame2.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoTrue;
        getmelSize.TextFrame2.TextRange.ParagraphFormat.SpaceWithin = 0.8f;
        getmelSize.TextFrame2.TextRange.Text = istr;
        getmelSize.TextFrame2.HorizontalAnchor = MsoHorizontalAnchor.msoAnchorNone;

		float mils_height = 0f;
		if(!exact)
		{
		mils_height = getmelSize.TextFrame2.TextRange.BoundHeight;
        }
		else
		{
		mils_height = getmelSize.Width;
		}
		// The measuring box is deleted before returning, so it never stays on the slide or reaches
		// the delete loop in CreateTimeline.
		getmelSize.Delete();
		
		return mils_height;
	}


    //Read the marker and band date fonts back from the shapes on the slide
    public void ReadMarkerSettings()
    {
        // Each flag records whether a shape of that kind still exists; shapes are recognised by
        // the first 17 characters of their first tag name, which PowerPoint keeps in upper case.
        bool todaymarkerfound = false;
        bool elapsedfound = false;
        bool leftdatefound = false;
        bool rightdatefound = false;
        bool timescalefontfound = false;

        for (int i = 1; i <= pptCurrentSlide.Shapes.Count; i++)
        {
            PowerPoint.Shape itarShape = pptCurrentSlide.Shapes[i];
            // Shapes with no tags, or a first tag name under 17 characters, are skipped before
            // Substring could throw.
            if ((itarShape.Tags.Count > 0) && (itarShape.Tags.Name(1).Length >= 17))
            {
                if (itarShape.Tags.Name(1).Substring(0, 17) == "TODAYVALUEMARKER1")
                {
                    todaymarkerfound = true;
                    // A box emptied by the user leaves the old font tag; a non-empty one writes
                    // its current font back as name;size, the format CreateTimeline splits on ';'.
                    if (itarShape.TextFrame2.TextRange.Text != "")
                    {
                        pptCurrentSlide.Tags.Add("TodayMarkerFontChanges", itarShape.TextFrame2.TextRange.Font.Name + ";" + itarShape.TextFrame2.TextRange.Font.Size.ToString());
                    }
                }
                else if (itarShape.Tags.Name(1).Substring(0, 17) == "ELAPSEDMARKERVALU")
                {
                    // The elapsed overlay and strip only signal presence; their look is not read
                    // back.
                    elapsedfound = true;
                }
                else if (itarShape.Tags.Name(1).Substring(0, 17) == "LEFTYTIMEBANDDATE")
                {
                    leftdatefound = true;
                    if (itarShape.TextFrame2.TextRange.Text != "")
                    {
                        pptCurrentSlide.Tags.Add("LeftBandDate", itarShape.TextFrame2.TextRange.Font.Name + ";" + itarShape.TextFrame2.TextRange.Font.Size.ToString());
                    }
                }
                else if (itarShape.Tags.Name(1).Substring(0, 17) == "RIGHTTIMEBANDDATE")
                {
                    rightdatefound = true;
                    if (itarShape.TextFrame2.TextRange.Text != "")
                    {
                        pptCurrentSlide.Tags.Add("RightBandDate", itarShape.TextFrame2.TextRange.Font.Name + ";" + itarShape.TextFrame2.TextRange.Font.Size.ToString());
                    }
                }
                else if ((itarShape.Tags.Name(1).Substring(0, 17) == "TIMESCALVALUEFONT") && (!timescalefontfound))
                {
                    if (itarShape.TextFrame2.TextRange.Text != "")
                    {
                        pptCurrentSlide.Tags.Add("TimeScaleFont", itarShape.TextFrame2.TextRange.Font.Name);
                    }
                    // Only the first label found sets TimeScaleFont; later labels are skipped even
                    // if they carry another font.
                    timescalefontfound = true;
                }
            }
        }

        // When the user deleted the shape, the feature is switched off. "Todaymarker" and
        // "Elapsed" are the same tags CreateTimeline reads in lower case. Neither shape is drawn
        // while today lies outside the drawn scale, and then both stay as they are.
        DateTime today = DateTime.Today;
        // The range is the one CreateTimeline stored in ActualTimescaleStartDate and
        // ActualTimescaleEndDate on the last draw.
        bool todayDrawn = (Convert.ToDateTime(pptCurrentSlide.Tags["ActualTimescaleStartDate"]) <= today) && (today <= Convert.ToDateTime(pptCurrentSlide.Tags["ActualTimescaleEndDate"]));
        if (!todaymarkerfound && todayDrawn)
        {
            // todaymarkerabove is reset too, so a marker switched on again starts below the band.
            pptCurrentSlide.Tags.Add("Todaymarker", "false");
            pptCurrentSlide.Tags.Add("todaymarkerabove", "false");
        }
        if (!elapsedfound && todayDrawn)
        {
            pptCurrentSlide.Tags.Add("Elapsed", "false");
        }

        // The end-year boxes follow whether their shapes survived; remove matches none of the
        // values CreateTimeline checks, so neither box is drawn.
        if (leftdatefound && rightdatefound)
        {
            pptCurrentSlide.Tags.Add("timebanddates", "both");
        }
        else if (leftdatefound)
        {
            pptCurrentSlide.Tags.Add("timebanddates", "left");
        }
        else if (rightdatefound)
        {
            pptCurrentSlide.Tags.Add("timebanddates", "right");
        }
        else
        {
            pptCurrentSlide.Tags.Add("timebanddates", "remove");
        }
    }

    //Get current slide marker milestone   
    protected void GetMileStoneNames()
	{
        // Rebuilds pjMileStnList from the name and date boxes as the user edited them. Each ID
        // first gets a placeholder with an empty name and the date 1/1/1001; the name box and the
        // date box then fill in their halves, and entries still holding a placeholder value are
        // removed at the end.
        pjMileStnList.Clear();
		string milestoneName = string.Empty; 
		DateTime EventDate = DateTime.Now;
		int slCount = pptCurrentSlide.Shapes.Count;
		string MilestoneDateFormat = (pptCurrentSlide.Tags["MilestoneDateFormat"]).ToString();

        // Slides with two shapes or fewer are not scanned and the list stays empty.
        if (pptCurrentSlide.Shapes.Count > 2)
        {

            for (int i = 1; i <= pptCurrentSlide.Shapes.Count; i++)
            {

                PowerPoint.Shape itarShape = pptCurrentSlide.Shapes[i];
                if (itarShape.Tags.Count > 0)
                {
                    if (itarShape.Tags.Name(1).Length >= 9)
                    {
                        if (itarShape.Tags.Name(1).Substring(0, 9) == "MILESTONE")
                        {
                            string sIdxVar = itarShape.Tags.Value(1);
                            string[] sTargetCount = sIdxVar.Split(new char[] { ';' });
                            string strcoord = sTargetCount[0];
                            // The positions match the tag GenerateMileStones writes; every field
                            // is converted, so a tag with missing or non-numeric fields throws
                            // here.
                            short shapeIndex = System.Convert.ToInt16(sTargetCount[8].ToString());
                            bool excludeFromPosition = System.Convert.ToBoolean(sTargetCount[3]);
                            bool elapsedMarker = System.Convert.ToBoolean(sTargetCount[4]);
                            bool pointingUpRight = System.Convert.ToBoolean(sTargetCount[5]);
                            bool pointingDownLeft = System.Convert.ToBoolean(sTargetCount[6]);
                            string[] colorParts = strcoord.Split(new char[] { ',' });
                            int blueone = System.Convert.ToInt32(colorParts[0]);
                            int greenone = System.Convert.ToInt32(colorParts[1]);
                            int redone = System.Convert.ToInt32(colorParts[2]);
                            int transparency = System.Convert.ToInt32(colorParts[3]);
                            bool themeonly = System.Convert.ToBoolean(colorParts[4]);
                            string namefont = sTargetCount[9];
                            float nameFontSize = float.Parse(sTargetCount[10]);
                            string dateFontName = sTargetCount[11];
                            float dateFontSize = float.Parse(sTargetCount[12]);
                            int ID = System.Convert.ToInt32(sTargetCount[13]);
                            // Only the first box of an ID adds the placeholder; the second box
                            // finds it and just fills in its part.
                            var lstMile = pjMileStnList.Where(d => d.ID == ID);
                            if (lstMile.Count() == 0)
                            {
                                pjMileStnList.Add(new Milestone(String.Empty, strcoord, Convert.ToDateTime("1/1/1001"), excludeFromPosition, elapsedMarker,
                                    pointingUpRight, pointingDownLeft, namefont, nameFontSize, dateFontName, dateFontSize, ID));

                            }

                            if (sTargetCount[7] == "tbName")
                            {

                                // CheckDateName rejects blank names, names over 200 characters and
                                // names containing ';'. On a rejection the entry gets
                                // milestoneName, which holds the last valid name read in this call
                                // or is empty, together with the font stored in the tag.
                                if (CheckDateName(itarShape.TextFrame2.TextRange.Text, "Name") != "OK")
                                {

                                    MessageBox.Show("The milestone name \"" + itarShape.TextFrame2.TextRange.Text + "\" is invalid.", "Milestone Name", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    pjMileStnList.Where(d => d.ID == ID).Do(d => { d.MileStonename = milestoneName; d.FontNameMilestone = namefont; d.FntSizeMilestone = nameFontSize; });

                                }
                                else
                                {
                                    // Line breaks that PowerPoint keeps as \r are removed, and the
                                    // box's current font and size are kept for the next draw.
                                    milestoneName = itarShape.TextFrame2.TextRange.Text.Replace("\r", "");
                                    namefont = itarShape.TextFrame2.TextRange.Font.Name;
                                    nameFontSize = itarShape.TextFrame2.TextRange.Font.Size;
                                    pjMileStnList.Where(d => d.ID == ID).Do(d => { d.MileStonename = milestoneName; d.FontNameMilestone = namefont; d.FntSizeMilestone = nameFontSize; });

                                }
                            }
                            else if (sTargetCount[7] == "tbDate")
                            {
                                string miledate = itarShape.TextFrame2.TextRange.Text;
                                // For two-digit-year formats the century comes from the stored
                                // date: 3/5/24 with a stored 2024 date gets 20 inserted after the
                                // last slash, giving 3/5/2024.
                                if ((MilestoneDateFormat == "M/d/yy") || MilestoneDateFormat == "MM/dd/yy")
                                {

                                    EventDate = System.Convert.ToDateTime(sTargetCount[1]);
                                    string yearPart = miledate.Remove(0, miledate.LastIndexOf("/") + 1);
                                    if (yearPart.Length == 2)
                                    {

                                        miledate = miledate.Insert((miledate.LastIndexOf("/") + 1), EventDate.Year.ToString().Substring(0, 2));
                                    }
                                }

                                // CheckDateName parses in en-US and accepts years 1753 to 2030; an
                                // invalid date falls back to the date stored in the tag, with the
                                // stored font.
                                string datecheckmile = CheckDateName(miledate, "Date");


                                if (datecheckmile != "OK")
                                {
                                    EventDate = System.Convert.ToDateTime(sTargetCount[1]);

                                    MessageBox.Show("The milestone date \"" + itarShape.TextFrame2.TextRange.Text + "\" is invalid.", "Milestone Date",
                                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                                    pjMileStnList.Where(d => d.ID == ID).Do(d => { d.EventDate = EventDate; d.FontNameMilestoneDate = dateFontName; d.FntSizeMilestoneDate = dateFontSize; });

                                }
                                else
                                {
                                    // Valid text is then parsed with Convert.ToDateTime in the
                                    // current culture.
                                    EventDate = System.Convert.ToDateTime(miledate);
                                    dateFontName = itarShape.TextFrame2.TextRange.Font.Name;
                                    dateFontSize = itarShape.TextFrame2.TextRange.Font.Size;
                                    pjMileStnList.Where(d => d.ID == ID).Do(d => { d.EventDate = EventDate; d.FontNameMilestoneDate = dateFontName; d.FntSizeMilestoneDate = dateFontSize; });
                                }
                            }

                        }
                    }
                }
            }
        }
        // Drops entries for which no valid name or no date was read, then sorts the list for
        // SetSlideTimescales, which reads it by position.
        pjMileStnList.RemoveAll(d => d.MileStonename == "");
        pjMileStnList.RemoveAll(d => d.EventDate == Convert.ToDateTime("1/1/1001"));

        pjMileStnList.Sort();

    }

    /// <summary>
    /// Computes the item date range and writes it to slide tags for CreateTimeline. Interval bounds
    /// are the earliest start and latest finish; milestone bounds come from the first and last list
    /// entries. The configured range is kept only when it covers every item; otherwise, or when
    /// ConfigureAutomaticflag is true, both ends become the item range.
    /// </summary>
    protected void SetSlideTimescales()
    {

        // Three cases: both lists filled, milestones only, intervals only; with both lists empty
        // no tag changes.
        if ((pjMileStnList.Count > 0) && (pjotIntrvlJobjList.Count > 0))
        {
            List<DateTime> startdatestr = new List<DateTime>();
            List<DateTime> Findatestr = new List<DateTime>();
            DateTime maxDate2;
            DateTime minDate2;
            for (int j = 0; j < pjotIntrvlJobjList.Count; j++)
            {

                DateTime tempstartdte = Convert.ToDateTime(pjotIntrvlJobjList[j].StartDate.ToString());
                DateTime tempfindate = Convert.ToDateTime(pjotIntrvlJobjList[j].FinishDate.ToString());

                startdatestr.Add(tempstartdte);
                Findatestr.Add(tempfindate);

            }
            startdatestr.Sort();
            Findatestr.Sort();
            // After sorting, the first start is the earliest and the last finish the latest.
            minStartDate = Convert.ToDateTime(startdatestr[0]);
            maxFinishDate = Convert.ToDateTime(Findatestr[Findatestr.Count - 1]);
            // maxDate1 comes from the first milestone and minDate1 from the last, so they are the
            // range ends only when Sort orders milestones latest first.
            maxDate1 = pjMileStnList[0].EventDate;
            minDate1 = pjMileStnList[pjMileStnList.Count - 1].EventDate;

            //Save all these values in the Tag
            pptCurrentSlide.Tags.Add("MilestoneTimescaleStartDate",Convert.ToString(minDate1));
            pptCurrentSlide.Tags.Add("MilestoneTimescaleEndDate",Convert.ToString(maxDate1));
            pptCurrentSlide.Tags.Add("IntervalTimescaleEndDate",Convert.ToString(maxFinishDate));
            pptCurrentSlide.Tags.Add("IntervalTimescaleStartDate",Convert.ToString(minStartDate));
            
            // The overall range runs from the earlier of the two starts to the later of the two
            // ends.
            if (minStartDate < minDate1)
            {
                minDate2 = minStartDate;
            }
            else
            {
                minDate2 = minDate1;
            }
            if (maxDate1 < maxFinishDate)
            {
                maxDate2 = maxFinishDate;
            }
            else
            {
                maxDate2 = maxDate1;
            }
			
			if(!Convert.ToBoolean(pptCurrentSlide.Tags["ConfigureAutomaticflag"].ToString()))
			{
			
			DateTime configureTmlnSdate=Convert.ToDateTime(pptCurrentSlide.Tags["ConfigureTimescaleStartDate"]);
			DateTime configureTmlnEdate=Convert.ToDateTime(pptCurrentSlide.Tags["ConfigureTimescaleEndDate"]);
			
			// Configured 1 Mar to 30 Jun with items from 10 Feb to 5 May does not cover 10 Feb, so
			// both ends become 10 Feb and 5 May; configured 1 Feb to 30 Jun would be kept as it
			// is.
			if((configureTmlnSdate<= minDate2) && (configureTmlnEdate>=maxDate2))
			{
			pptCurrentSlide.Tags.Add("ConfigureTimescaleEndDate",Convert.ToString(configureTmlnEdate));
			pptCurrentSlide.Tags.Add("ConfigureTimescaleStartDate",Convert.ToString(configureTmlnSdate));
			}
			else
			{
			pptCurrentSlide.Tags.Add("ConfigureTimescaleEndDate",Convert.ToString(maxDate2));
			pptCurrentSlide.Tags.Add("ConfigureTimescaleStartDate",Convert.ToString(minDate2));
			
			}
			
			}
			else
			{
            
			// Automatic mode always uses the item range.
			pptCurrentSlide.Tags.Add("ConfigureTimescaleStartDate", Convert.ToString(minDate2));
            pptCurrentSlide.Tags.Add("ConfigureTimescaleEndDate", Convert.ToString(maxDate2));
            
			}
        }
        else if (pjMileStnList.Count > 0)
        {
            // Milestones only: the same keep-or-replace rule uses the milestone bounds alone.
            maxDate1 = pjMileStnList[0].EventDate;
            minDate1 = pjMileStnList[pjMileStnList.Count - 1].EventDate;
            
            pptCurrentSlide.Tags.Add("MilestoneTimescaleStartDate", Convert.ToString(minDate1));
            pptCurrentSlide.Tags.Add("MilestoneTimescaleEndDate", Convert.ToString(maxDate1));


            if(!Convert.ToBoolean(pptCurrentSlide.Tags["ConfigureAutomaticflag"].ToString()))
			{
			DateTime configureTmlnSdate=Convert.ToDateTime(pptCurrentSlide.Tags["ConfigureTimescaleStartDate"]);
			DateTime configureTmlnEdate=Convert.ToDateTime(pptCurrentSlide.Tags["ConfigureTimescaleEndDate"]);
			
			if((configureTmlnSdate<= minDate1) && (configureTmlnEdate>=maxDate1))
			{
			pptCurrentSlide.Tags.Add("ConfigureTimescaleEndDate",Convert.ToString(configureTmlnEdate));
			pptCurrentSlide.Tags.Add("ConfigureTimescaleStartDate",Convert.ToString(configureTmlnSdate));
			}
			else
			{
			pptCurrentSlide.Tags.Add("ConfigureTimescaleEndDate",Convert.ToString(maxDate1));
			pptCurrentSlide.Tags.Add("ConfigureTimescaleStartDate",Convert.ToString(minDate1));
			
			}
			
			}
			else
			{
            
			pptCurrentSlide.Tags.Add("ConfigureTimescaleStartDate",Convert.ToString(minDate1));
            pptCurrentSlide.Tags.Add("ConfigureTimescaleEndDate",Convert.ToString(maxDate1));
            
			}
        }
        else if (pjotIntrvlJobjList.Count > 0)
        {
            // Intervals only: the same keep-or-replace rule uses the interval bounds alone.
            List<DateTime> startdatestr = new List<DateTime>();
            List<DateTime> Findatestr = new List<DateTime>();
            for (int j = 0; j < pjotIntrvlJobjList.Count; j++)
            {

                DateTime tempstartdte = Convert.ToDateTime(pjotIntrvlJobjList[j].StartDate.ToString());
                DateTime tempfindate = Convert.ToDateTime(pjotIntrvlJobjList[j].FinishDate.ToString());

                startdatestr.Add(tempstartdte);
                Findatestr.Add(tempfindate);

            }
            startdatestr.Sort();
            Findatestr.Sort();

            minStartDate = Convert.ToDateTime(startdatestr[0]);
            maxFinishDate = Convert.ToDateTime(Findatestr[Findatestr.Count - 1]);
            pptCurrentSlide.Tags.Add("IntervalTimescaleEndDate", Convert.ToString(maxFinishDate));
            pptCurrentSlide.Tags.Add("IntervalTimescaleStartDate", Convert.ToString(minStartDate));
			
			if(!Convert.ToBoolean(pptCurrentSlide.Tags["ConfigureAutomaticflag"].ToString()))
			{
			DateTime configureTmlnSdate=Convert.ToDateTime(pptCurrentSlide.Tags["ConfigureTimescaleStartDate"]);
			DateTime configureTmlnEdate=Convert.ToDateTime(pptCurrentSlide.Tags["ConfigureTimescaleEndDate"]);
			
			if((configureTmlnSdate<= minStartDate) && (configureTmlnEdate>=maxFinishDate))
			{
			pptCurrentSlide.Tags.Add("ConfigureTimescaleEndDate",Convert.ToString(configureTmlnEdate));
			pptCurrentSlide.Tags.Add("ConfigureTimescaleStartDate",Convert.ToString(configureTmlnSdate));
			}
			else
			{
			pptCurrentSlide.Tags.Add("ConfigureTimescaleEndDate",Convert.ToString(maxFinishDate));
			pptCurrentSlide.Tags.Add("ConfigureTimescaleStartDate",Convert.ToString(minStartDate));
			
			}
			
			}
			else
			{
            
			pptCurrentSlide.Tags.Add("ConfigureTimescaleEndDate", Convert.ToString(maxFinishDate));
            pptCurrentSlide.Tags.Add("ConfigureTimescaleStartDate", Convert.ToString(minStartDate));
            
			}

        }

    }
	
    /// <summary>
    /// Adds one Milestone per shape whose tag role is tbName, taking every value from the tag
    /// rather than the box text, and appends to pjMileStnList. Slides with two shapes or fewer are
    /// skipped.
    /// </summary>
    protected void readConfigureMilestones()
    {
        if (pptCurrentSlide.Shapes.Count > 2)
        {

            for (int i = 1; i <= pptCurrentSlide.Shapes.Count; i++)
            {

                PowerPoint.Shape itarShape = pptCurrentSlide.Shapes[i];
                if (itarShape.Tags.Count > 0)
                {
                    
                    if (itarShape.Tags.Name(1).Length >= 9)
                    {
                        if (itarShape.Tags.Name(1).Substring(0, 9) == "MILESTONE")
                        {
                            string sIdxVar = itarShape.Tags.Value(1);
                            string[] sTargetCount = sIdxVar.Split(new char[] { ';' });
                            string strcoord = sTargetCount[0];
                            DateTime datestr = System.Convert.ToDateTime(sTargetCount[1]);
                            string milestonename = sTargetCount[2];
                            bool excludeFromPosition = System.Convert.ToBoolean(sTargetCount[3]);
                            bool elapsedMarker = System.Convert.ToBoolean(sTargetCount[4]);
                            bool pointingUpRight = System.Convert.ToBoolean(sTargetCount[5]);
                            bool pointingDownLeft = System.Convert.ToBoolean(sTargetCount[6]);
                            string[] mColors = strcoord.Split(new char[] { ',' });
                            int blue = System.Convert.ToInt32(mColors[0]);
                            int green = System.Convert.ToInt32(mColors[1]);
                            int red = System.Convert.ToInt32(mColors[2]);
                            int Transparency = System.Convert.ToInt32(mColors[3]);
                            bool themeonly = System.Convert.ToBoolean(mColors[4]);
                            string namefont = sTargetCount[9];
                            float nameFontSize = float.Parse(sTargetCount[10]);
                            string dateFontName = sTargetCount[11];
                            float dateFontSize = float.Parse(sTargetCount[12]);
                            int ID = System.Convert.ToInt32(sTargetCount[13]);
                            if (sTargetCount[7] == "tbName")
                            {

                                pjMileStnList.Add(new Milestone(milestonename, strcoord, datestr, excludeFromPosition, elapsedMarker,
                                    pointingUpRight, pointingDownLeft, namefont, nameFontSize, dateFontName, dateFontSize, ID));

                            }

                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Adds one Interval per bar tagged with the role Shape, using the tag values alone and
    /// appending to pjotIntrvlJobjList. The first constructor argument is the shown name from field
    /// 4, the third the interval name from field 1.
    /// </summary>
    protected void readConfigureIntervals()
    {
        if (pptCurrentSlide.Shapes.Count > 0)
        {

            for (int j = 1; j <= pptCurrentSlide.Shapes.Count; j++)
            {

                PowerPoint.Shape jtarShape = pptCurrentSlide.Shapes[j];
                if (jtarShape.Tags.Count > 0)
                {
                    if (jtarShape.Tags.Name(1).Length >= 8)
                    {
                        if (jtarShape.Tags.Name(1).Substring(0, 8) == "INTERVAL")
                        {

                            string sIdxVar = jtarShape.Tags.Value(1);
                            string[] sTargetCount = sIdxVar.Split(new char[] { ';' });
                            string strcoord = sTargetCount[0];
                            string intervalname = sTargetCount[1];
                            DateTime startdate = Convert.ToDateTime(sTargetCount[2]);
                            DateTime finishdate = Convert.ToDateTime(sTargetCount[3]);
                            string name = sTargetCount[4];
                            Interval.IntervalFormat current_format = (Interval.IntervalFormat)Convert.ToInt32(sTargetCount[5]);
                            string[] strarray = strcoord.Split(new char[] { ',' });
                            int blue = Convert.ToInt32(strarray[0]);
                            int green = Convert.ToInt32(strarray[1]);
                            int red = Convert.ToInt32(strarray[2]);
                            int transparency = Convert.ToInt32(strarray[3]);
                            bool themeOnly = Convert.ToBoolean(strarray[4]);
                            string intervalNameFont = sTargetCount[8];
                            float intervalNameFontSize = float.Parse(sTargetCount[9]);
                            string intervalStartDateFontName = sTargetCount[10];
                            float intervalStartDateFontSize = float.Parse(sTargetCount[11]);
                            string intervalEndDateFontName = sTargetCount[12];
                            float intervalEndDateFontSize = float.Parse(sTargetCount[13]);
                            int ID = Convert.ToInt32(sTargetCount[14]);

                            if (sTargetCount[6] == "Shape")
                            {

                                pjotIntrvlJobjList.Add(new Interval(name, strcoord, intervalname, startdate, finishdate, current_format,
                                    intervalNameFont, intervalNameFontSize, intervalStartDateFontName, intervalStartDateFontSize,
                                    intervalEndDateFontName, intervalEndDateFontSize, ID));

                            }

                        }
                    }
                }
            }
        }
    }

	
	/// <summary>
	/// Returns OK or a message. Date text is parsed in en-US and must fall in the years 1753 to
	/// 2030; a parse failure returns the exception's message. A name must not be blank after
	/// trimming, longer than 200 characters, or contain ';', since ';' separates the fields of the
	/// shape tags.
	/// </summary>
	public string CheckDateName(string datestr,string DateorName)
	{
	    string str_date=string.Empty;
		System.Globalization.CultureInfo usCulture= new System.Globalization.CultureInfo("en-US");
		
		if(DateorName=="Date")
		{
			try
			{
				DateTime usserenterdDate=Convert.ToDateTime(datestr,usCulture);
				if((usserenterdDate.Year<1753) || (usserenterdDate.Year>2030))
				{
					str_date="Enter Valid Date :Date Lies Between 1753 && 2030";
					return str_date;
				}
				return "OK";
				
			}
			catch(Exception exn1)
			{
				str_date=exn1.Message;
				return str_date;
			}
		}
		else
		{
			if ((datestr.Trim() == "") || (datestr.Length >200)|| (datestr.Contains(";")))
			{
				str_date = "Please enter a valid Title.";
				return str_date;
			}
			return "OK";
		}
	}
	/// <summary>
	/// Like CheckDateName, but a name is rejected only when empty, not when it is all spaces, and a
	/// date is a range written start-finish and split on '-'. Both ends are parsed in en-US, must
	/// lie in 1753 to 2030, and the start must be earlier than the finish; text without '-' fails
	/// on the second part and is caught as invalid.
	/// </summary>
	public string CheckDateName1(string datestr, string DateorName)
    {
        string str_date = string.Empty;
        

        if (DateorName == "Name")
        {

            if ((datestr == "")|| (datestr.Length >200)|| (datestr.Contains(";")))
            {
                str_date = "Please enter a valid Title. ";
            }
            else
            {
                str_date = "OK";
            }

        }
        else
        {
            
            try
            {
	            string[] array = datestr.Split(new char[] { '-' });
	            System.Globalization.CultureInfo usCulture = new System.Globalization.CultureInfo("en-US");
	            if (array.Length > 0)
	            {
	                DateTime usserenterdDate = Convert.ToDateTime(array[0], usCulture);
	                DateTime usserenterdDate1 = Convert.ToDateTime(array[1].Trim(), usCulture);
	                if ((usserenterdDate.Year < 1753) || (usserenterdDate.Year > 2030) || (usserenterdDate1.Year < 1753) || (usserenterdDate1.Year > 2030) 
	                    || (usserenterdDate >= usserenterdDate1))
	                {
	                    str_date = "The interval date is invalid.";
	                }
	                else
	                {
	                    str_date = "OK";
	                }
	            }
	            else
	            {
	                str_date = "The interval date is invalid.";
	            }
        	}
	        catch (System.Exception) {
	            str_date = "The interval date is invalid.";
	        }

        }
		return str_date;
	}
	
	/// <summary>
	/// Rebuilds pjotIntrvlJobjList from the interval boxes as edited. The name is in the tbName box
	/// unless IntervalText is center, then in the bar (role Shape); the dates are in one
	/// tbStartEndDate box unless IntervalDate is split, then in tbStartDate and tbFinishDate. Each
	/// ID gets a placeholder with blank dates, boxes fill in their parts, invalid text falls back
	/// to tag values, and finally blanks are dropped and SetSlideTimescales runs.
	/// </summary>
	public void readConfigureIntervals1()
	{
        // Only the text position is lower-cased; the date position is compared as stored.
        string interval_text_pos = pptCurrentSlide.Tags["IntervalText"].ToLower();
        string interval_date_pos = pptCurrentSlide.Tags["IntervalDate"];
        string intervalDateFormat = pptCurrentSlide.Tags["IntervalDateFormat"].ToString();
        // 1/1/1001 marks a date not yet read; entries still holding it at the end are removed.
        DateTime blankDate = Convert.ToDateTime("1/1/1001");
        string checkresult = string.Empty;
        System.Globalization.CultureInfo usCulture = new System.Globalization.CultureInfo("en-US");

        if (pptCurrentSlide.Shapes.Count > 0)
        {

            for (int j = 1; j <= pptCurrentSlide.Shapes.Count; j++)
            {
                PowerPoint.Shape jtarShape = pptCurrentSlide.Shapes[j];
                if (jtarShape.Tags.Count > 0)
                {
                   
                    if (jtarShape.Tags.Name(1).Length >= 8)
                    {
                        if (jtarShape.Tags.Name(1).Substring(0, 8) == "INTERVAL")
                        {
                            string sIdxVar = jtarShape.Tags.Value(1);
                            string[] sTargetCount = sIdxVar.Split(new char[] { ';' });
                            string strcoord = sTargetCount[0];
                            string intervalname = sTargetCount[1];
                            DateTime startdate = Convert.ToDateTime(sTargetCount[2]);
                            DateTime finishdate = Convert.ToDateTime(sTargetCount[3]);
                            string name = sTargetCount[4];
                            Interval.IntervalFormat current_format = (Interval.IntervalFormat)Convert.ToInt32(sTargetCount[5]);
                            string[] strarray = strcoord.Split(new char[] { ',' });
                            int blue = Convert.ToInt32(strarray[0]);
                            int green = Convert.ToInt32(strarray[1]);
                            int red = Convert.ToInt32(strarray[2]);
                            int transparency = Convert.ToInt32(strarray[3]);
                            bool themeOnly = Convert.ToBoolean(strarray[4]);
                            string intervalNameFont = sTargetCount[8];
                            float intervalNameFontSize = float.Parse(sTargetCount[9]);
                            string intervalStartDateFontName = sTargetCount[10];
                            float intervalStartDateFontSize = float.Parse(sTargetCount[11]);
                            string intervalEndDateFontName = sTargetCount[12];
                            float intervalEndDateFontSize = float.Parse(sTargetCount[13]);
                            int ID = Convert.ToInt32(sTargetCount[14]);
                            checkresult = string.Empty;

                            var lstIntrvl = pjotIntrvlJobjList.Where(d => d.ID == ID);
                            // Only the first shape of an ID adds the placeholder; later shapes of
                            // the same ID fill in their parts.
                            if (lstIntrvl.Count() == 0)
                            {
                                pjotIntrvlJobjList.Add(new Interval(string.Empty, strcoord, intervalname, blankDate, blankDate, current_format,
                                    intervalNameFont, intervalNameFontSize, intervalStartDateFontName, intervalStartDateFontSize,
                                    intervalEndDateFontName, intervalEndDateFontSize, ID));

                            }

                            // Neither center text nor split dates: the name sits in the tbName box
                            // and both dates in one tbStartEndDate box.
                            if ((interval_text_pos != "center") && (interval_date_pos != "split"))
                            {
                                if (sTargetCount[6] == "tbName")
                                {

                                    name = jtarShape.TextFrame2.TextRange.Text.Replace("\r", "");
                                    checkresult = CheckDateName1(name, "Name");
                                    if (checkresult == "OK")
                                    {
                                        pjotIntrvlJobjList.Where(d => d.ID == ID).Do(d =>
                                        {
                                            d.IntrvlName = name; d.IntervalNameFontFamily = jtarShape.TextFrame2.TextRange.Font.Name;
                                            d.IntervalNameFontSize = jtarShape.TextFrame2.TextRange.Font.Size;
                                        });
                                    }
                                    else
                                    {
                                        // A rejected name falls back to the shown name and font
                                        // stored in the tag.
                                        name = sTargetCount[4];
                                        MessageBox.Show("The interval name \"" + jtarShape.TextFrame2.TextRange.Text + "\" is invalid.", "Interval Name");
                                        pjotIntrvlJobjList.Where(d => d.ID == ID).Do(d =>
                                        {
                                            d.IntrvlName = name; d.IntervalNameFontFamily = intervalNameFont;
                                            d.IntervalNameFontSize = intervalNameFontSize;
                                        });
                                    }
                                }
                                else if (sTargetCount[6] == "tbStartEndDate")
                                {

                                    // For two-digit-year formats, 3/5/24 - 6/1/24 splits into
                                    // 3/5/24 and 6/1/24 with their spaces; each gets the century
                                    // of the stored start or finish date after its last slash,
                                    // giving 3/5/2024 - 6/1/2024.
                                    string valuToexp = jtarShape.TextFrame2.TextRange.Text;
                                    string[] cbtxtnumbers = jtarShape.TextFrame2.TextRange.Text.Split(new char[] { '-' });
                                    try
                                    {
                                        if ((intervalDateFormat == "M/d/yy") || (intervalDateFormat == "MM/dd/yy"))
                                        {
                                            string startpart = string.Empty;
                                            string finishpart = string.Empty;

                                            if (cbtxtnumbers[0].Remove(0, cbtxtnumbers[0].LastIndexOf("/") + 1).Trim().Length == 2)
                                            {

                                                startpart = cbtxtnumbers[0].Insert((cbtxtnumbers[0].LastIndexOf("/") + 1), startdate.Year.ToString().Substring(0, 2));

                                            }
                                            else
                                            {
                                                startpart = cbtxtnumbers[0];

                                            }

                                            if (cbtxtnumbers[1].Remove(0, cbtxtnumbers[1].LastIndexOf("/") + 1).Length == 2)
                                            {

                                                finishpart = cbtxtnumbers[1].Insert((cbtxtnumbers[1].LastIndexOf("/") + 1), finishdate.Year.ToString().Substring(0, 2));

                                            }
                                            else
                                            {
                                                finishpart = cbtxtnumbers[1];

                                            }
                                            valuToexp = startpart + "-" + finishpart;

                                        }

                                    }
                                    catch
                                    {

                                        MessageBox.Show("The interval date \"" + jtarShape.TextFrame2.TextRange.Text + "\" is invalid.", "Interval Date",
                                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        // On an error while rebuilding the text, it falls back to
                                        // the stored dates, which CheckDateName1 then checks like
                                        // typed text.
                                        valuToexp = startdate + "-" + finishdate;
                                    }

                                    // A valid range sets both dates and takes the box font for
                                    // both start and finish; an invalid one shows a message and
                                    // restores the stored dates and fonts.
                                    checkresult = CheckDateName1(valuToexp, "Date");
                                    if (checkresult == "OK")
                                    {

                                        string[] dateArray = valuToexp.Split(new char[] { '-' });
                                        startdate = System.Convert.ToDateTime(dateArray[0]);
                                        finishdate = System.Convert.ToDateTime(dateArray[1]);
                                        pjotIntrvlJobjList.Where(d => d.ID == ID).Do(d =>
                                        {
                                            d.StartDate = startdate; d.FinishDate = finishdate; d.IntrvlNameStartDateFontFamily = jtarShape.TextFrame2.TextRange.Font.Name;
                                            d.IntrvlNameStartDateFontSize = jtarShape.TextFrame2.TextRange.Font.Size; d.IntrvlNameFinishDateFontFamily = jtarShape.TextFrame2.TextRange.Font.Name;
                                            d.IntrvlNameFinishDateFontSize = jtarShape.TextFrame2.TextRange.Font.Size;
                                        });
                                    }
                                    else
                                    {
                                        MessageBox.Show("The interval date range \"" + valuToexp + "\" is invalid.", "Interval Dates",
                                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        pjotIntrvlJobjList.Where(d => d.ID == ID).Do(d =>
                                        {
                                            d.StartDate = startdate; d.FinishDate = finishdate; d.IntrvlNameStartDateFontFamily = intervalStartDateFontName; d.IntrvlNameStartDateFontSize = intervalStartDateFontSize;
                                            d.IntrvlNameFinishDateFontFamily = intervalEndDateFontName; d.IntrvlNameFinishDateFontSize = intervalEndDateFontSize;
                                        });

                                    }

                                }

                            }
                            else if ((interval_text_pos == "center") && (interval_date_pos == "split"))
                            {

                                // Center text with split dates: the name is the bar's own text,
                                // and each date is read from its own box.
                                if (sTargetCount[6] == "Shape")
                                {

                                    name = jtarShape.TextFrame2.TextRange.Text.Replace("\r", "");
                                    checkresult = CheckDateName1(name, "Name");
                                    if (checkresult == "OK")
                                    {

                                        pjotIntrvlJobjList.Where(d => d.ID == ID).Do(d =>
                                        {
                                            d.IntrvlName = name; d.IntervalNameFontFamily = jtarShape.TextFrame2.TextRange.Font.Name;
                                            d.IntervalNameFontSize = jtarShape.TextFrame2.TextRange.Font.Size;
                                        });

                                    }
                                    else
                                    {
                                        name = sTargetCount[4];
                                        MessageBox.Show("The interval name  \"" + jtarShape.TextFrame2.TextRange.Text + "\" is invalid", "Interval Name", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                                        pjotIntrvlJobjList.Where(d => d.ID == ID).Do(d =>
                                        {
                                            d.IntrvlName = name; d.IntervalNameFontFamily = intervalNameFont; d.IntervalNameFontSize = intervalNameFontSize;
                                        });

                                    }

                                }
                                else if (sTargetCount[6] == "tbStartDate")
                                {
                                    try
                                    {
                                        // Same century rule for a single date: 3/5/24 with a
                                        // stored year of 2024 parses as 3/5/2024; a parse failure
                                        // restores the stored start date.
                                        if ((intervalDateFormat == "M/d/yy") || (intervalDateFormat == "MM/dd/yy"))
                                        {

                                            string yearpart = jtarShape.TextFrame2.TextRange.Text.Remove(0, jtarShape.TextFrame2.TextRange.Text.LastIndexOf("/") + 1);
                                            if (yearpart.Length == 2)
                                            {

                                                startdate = System.Convert.ToDateTime(jtarShape.TextFrame2.TextRange.Text.Insert((jtarShape.TextFrame2.TextRange.Text.LastIndexOf("/") + 1), startdate.Year.ToString().Substring(0, 2)));
                                            }
                                            else
                                            {

                                                startdate = System.Convert.ToDateTime(jtarShape.TextFrame2.TextRange.Text);
                                            }

                                        }
                                        else
                                        {

                                            startdate = System.Convert.ToDateTime(jtarShape.TextFrame2.TextRange.Text);
                                        }
                                    }
                                    catch
                                    {

                                        MessageBox.Show("The date  \"" + jtarShape.TextFrame2.TextRange.Text + "\" is invalid.", "Interval Date",
                                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        startdate = System.Convert.ToDateTime(sTargetCount[2]);

                                    }
                                    pjotIntrvlJobjList.Where(d => d.ID == ID).Do(d =>
                                    {
                                        d.StartDate = startdate; d.IntrvlNameStartDateFontFamily = jtarShape.TextFrame2.TextRange.Font.Name;
                                        d.IntrvlNameStartDateFontSize = jtarShape.TextFrame2.TextRange.Font.Size;
                                    });

                                }
                                else if (sTargetCount[6] == "tbFinishDate")
                                {
                                    try
                                    {
                                        if ((intervalDateFormat == "M/d/yy") || (intervalDateFormat == "MM/dd/yy"))
                                        {

                                            string yearpart = jtarShape.TextFrame2.TextRange.Text.Remove(0, jtarShape.TextFrame2.TextRange.Text.LastIndexOf("/") + 1);
                                            if (yearpart.Length == 2)
                                            {
                                                finishdate = System.Convert.ToDateTime(jtarShape.TextFrame2.TextRange.Text.Insert((jtarShape.TextFrame2.TextRange.Text.LastIndexOf("/") + 1), finishdate.Year.ToString().Substring(0, 2)));

                                            }
                                            else
                                            {
                                                finishdate = System.Convert.ToDateTime(jtarShape.TextFrame2.TextRange.Text);
                                            }
                                        }
                                        else
                                        {
                                            finishdate = System.Convert.ToDateTime(jtarShape.TextFrame2.TextRange.Text);

                                        }
                                    }
                                    catch
                                    {

                                        MessageBox.Show("The interval date  \"" + jtarShape.TextFrame2.TextRange.Text + "\" is invalid.", "Interval Date",
                                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        finishdate = System.Convert.ToDateTime(sTargetCount[3]);
                                    }

                                    pjotIntrvlJobjList.Where(d => d.ID == ID).Do(d =>
                                    {
                                        d.FinishDate = finishdate; d.IntrvlNameFinishDateFontFamily = jtarShape.TextFrame2.TextRange.Font.Name;
                                        d.IntrvlNameFinishDateFontSize = jtarShape.TextFrame2.TextRange.Font.Size;
                                    });
                                }
                                // The pair is checked after each box, but only once neither date
                                // is blank; a start not before the finish, or a year outside 1753
                                // to 2030, restores both dates from this shape's tag.
                                var lstIntrvl1 = pjotIntrvlJobjList.Where(lst => (lst.ID == ID) && (lst.StartDate != blankDate) && (lst.FinishDate != blankDate));
                                List<StartEndPair<DateTime, DateTime>> iListPair = lstIntrvl1.Select(d => new StartEndPair<DateTime, DateTime>(d.StartDate, d.FinishDate)).ToList();
                                if (iListPair.Count() > 0)
                                {
                                    startdate = iListPair[0].startdate1;
                                    finishdate = iListPair[0].endDate;
                                    if ((startdate.Year < 1753) || (startdate.Year > 2030)
                                             || (finishdate.Year < 1753) || (finishdate.Year > 2030) || (startdate >= finishdate))
                                    {

                                        MessageBox.Show("The interval date range \"" + startdate.ToShortDateString() + " - " + finishdate.ToShortDateString() + "\" is invalid.", "Interval Dates",
                                              MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        startdate = System.Convert.ToDateTime(sTargetCount[2]);
                                        finishdate = System.Convert.ToDateTime(sTargetCount[3]);
                                        pjotIntrvlJobjList.Where(d => d.ID == ID).Do(d => { d.StartDate = startdate; d.FinishDate = finishdate; d.IntrvlNameStartDateFontFamily = intervalStartDateFontName; d.IntrvlNameStartDateFontSize = intervalStartDateFontSize; d.IntrvlNameFinishDateFontFamily = intervalEndDateFontName; d.IntrvlNameFinishDateFontSize = intervalEndDateFontSize; });
                                    }
                                    else
                                    {

                                        pjotIntrvlJobjList.Where(d => d.ID == ID).Do(d => { d.StartDate = startdate; d.FinishDate = finishdate; });

                                    }
                                }
                            }
                            else if ((interval_text_pos == "center") && (interval_date_pos != "split"))
                            {

                                // Center text with a combined range: the name is the bar's text,
                                // and the range box is parsed as in the first layout, with
                                // ToShortDateString giving the fallback text.
                                if (sTargetCount[6] == "Shape")
                                {

                                    name = jtarShape.TextFrame2.TextRange.Text.Replace("\r", "");
                                    checkresult = CheckDateName1(name, "Name");
                                    if (checkresult == "OK")
                                    {
                                        pjotIntrvlJobjList.Where(d => d.ID == ID).Do(d =>
                                        {
                                            d.IntrvlName = name; d.IntervalNameFontFamily = jtarShape.TextFrame2.TextRange.Font.Name;
                                            d.IntervalNameFontSize = jtarShape.TextFrame2.TextRange.Font.Size;
                                        });
                                    }
                                    else
                                    {
                                        name = sTargetCount[4];
                                        MessageBox.Show("The name \"" + jtarShape.TextFrame2.TextRange.Text + "\" is invalid.", "Interval Name", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        pjotIntrvlJobjList.Where(d => d.ID == ID).Do(d =>
                                        {
                                            d.IntrvlName = name; d.IntervalNameFontFamily = intervalNameFont;
                                            d.IntervalNameFontSize = intervalNameFontSize;
                                        });

                                    }
                                }
                                else if (sTargetCount[6] == "tbStartEndDate")
                                {
                                    string cbtxt = jtarShape.TextFrame2.TextRange.Text;
                                    string[] cbtxtnumbers = jtarShape.TextFrame2.TextRange.Text.Split(new char[] { '-' });
                                    try
                                    {

                                        if ((intervalDateFormat == "M/d/yy") || (intervalDateFormat == "MM/dd/yy"))
                                        {
                                            string startpart = string.Empty;
                                            string finishpart = string.Empty;

                                            if (cbtxtnumbers[0].Remove(0, cbtxtnumbers[0].LastIndexOf("/") + 1).Trim().Length == 2)
                                            {

                                                startpart = cbtxtnumbers[0].Insert((cbtxtnumbers[0].LastIndexOf("/") + 1), startdate.Year.ToString().Substring(0, 2));

                                            }
                                            else
                                            {
                                                startpart = cbtxtnumbers[0];

                                            }

                                            if (cbtxtnumbers[1].Remove(0, cbtxtnumbers[1].LastIndexOf("/") + 1).Length == 2)
                                            {

                                                finishpart = cbtxtnumbers[1].Insert((cbtxtnumbers[1].LastIndexOf("/") + 1), finishdate.Year.ToString().Substring(0, 2));

                                            }
                                            else
                                            {
                                                finishpart = cbtxtnumbers[1];

                                            }
                                            cbtxt = startpart + "-" + finishpart;

                                        }
                                    }
                                    catch
                                    {

                                        MessageBox.Show("The date \"" + jtarShape.TextFrame2.TextRange.Text + "\" is invalid.", "Interval Date", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        cbtxt = (startdate.ToShortDateString() + " - " + finishdate.ToShortDateString());

                                    }
                                    checkresult = CheckDateName1(cbtxt, "Date");
                                    if (checkresult == "OK")
                                    {
                                        string[] datepcsArray = cbtxt.Split(new char[] { '-' });
                                        startdate = System.Convert.ToDateTime(datepcsArray[0]);
                                        finishdate = System.Convert.ToDateTime(datepcsArray[1]);
                                        pjotIntrvlJobjList.Where(d => d.ID == ID).Do(d =>
                                        {
                                            d.StartDate = startdate; d.FinishDate = finishdate; d.IntrvlNameStartDateFontFamily = jtarShape.TextFrame2.TextRange.Font.Name;
                                            d.IntrvlNameStartDateFontSize = jtarShape.TextFrame2.TextRange.Font.Size; d.IntrvlNameFinishDateFontFamily = jtarShape.TextFrame2.TextRange.Font.Name;
                                            d.IntrvlNameFinishDateFontSize = jtarShape.TextFrame2.TextRange.Font.Size;
                                        });

                                    }
                                    else
                                    {
                                        MessageBox.Show("The interval date \"" + cbtxt + "\" is invalid.", "Interval Date",
                                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        pjotIntrvlJobjList.Where(d => d.ID == ID).Do(d =>
                                        {
                                            d.StartDate = startdate; d.FinishDate = finishdate; d.IntrvlNameStartDateFontFamily = intervalStartDateFontName; d.IntrvlNameStartDateFontSize = intervalStartDateFontSize;
                                            d.IntrvlNameFinishDateFontFamily = intervalEndDateFontName; d.IntrvlNameFinishDateFontSize = intervalEndDateFontSize;
                                        });

                                    }
                                }
                            }
                            else if ((interval_text_pos != "center") && (interval_date_pos == "split"))
                            {
                                // Left or right text with split dates: the name box and the two
                                // date boxes, validated together as in the center split layout.
                                if (sTargetCount[6] == "tbName")
                                {

                                    name = jtarShape.TextFrame2.TextRange.Text.Replace("\r", "");
                                    checkresult = CheckDateName1(name, "Name");
                                    if (checkresult == "OK")
                                    {

                                        pjotIntrvlJobjList.Where(d => d.ID == ID).Do(d =>
                                        {
                                            d.IntrvlName = name; d.IntervalNameFontFamily = jtarShape.TextFrame2.TextRange.Font.Name;
                                            d.IntervalNameFontSize = jtarShape.TextFrame2.TextRange.Font.Size;
                                        });

                                    }
                                    else
                                    {
                                        name = sTargetCount[4];
                                        MessageBox.Show("The interval name \"" + jtarShape.TextFrame2.TextRange.Text + "\" is invalid.", "Interval Name", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        pjotIntrvlJobjList.Where(d => d.ID == ID).Do(d =>
                                        {
                                            d.IntrvlName = name; d.IntervalNameFontFamily = intervalNameFont;
                                            d.IntervalNameFontSize = intervalNameFontSize;
                                        });
                                    }
                                }
                                else if (sTargetCount[6] == "tbStartDate")
                                {
                                    try
                                    {
                                        if ((intervalDateFormat == "M/d/yy") || (intervalDateFormat == "MM/dd/yy"))
                                        {

                                            string yearpart = jtarShape.TextFrame2.TextRange.Text.Remove(0, jtarShape.TextFrame2.TextRange.Text.LastIndexOf("/") + 1);
                                            if (yearpart.Length == 2)
                                            {

                                                startdate = System.Convert.ToDateTime(jtarShape.TextFrame2.TextRange.Text.Insert((jtarShape.TextFrame2.TextRange.Text.LastIndexOf("/") + 1), startdate.Year.ToString().Substring(0, 2)));

                                            }
                                            else
                                            {

                                                startdate = System.Convert.ToDateTime(jtarShape.TextFrame2.TextRange.Text);
                                            }
                                        }
                                        else
                                        {
                                            startdate = System.Convert.ToDateTime(jtarShape.TextFrame2.TextRange.Text);

                                        }
                                    }
                                    catch
                                    {
                                        MessageBox.Show("The date \"" + jtarShape.TextFrame2.TextRange.Text + "\" is invalid.", "Interval Date", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        startdate = System.Convert.ToDateTime(sTargetCount[2]);
                                    }
                                    pjotIntrvlJobjList.Where(d => d.ID == ID).Do(d =>
                                    {
                                        d.StartDate = startdate; d.IntrvlNameStartDateFontFamily = jtarShape.TextFrame2.TextRange.Font.Name;
                                        d.IntrvlNameStartDateFontSize = jtarShape.TextFrame2.TextRange.Font.Size;
                                    });

                                }
                                else if (sTargetCount[6] == "tbFinishDate")
                                {
                                    try
                                    {

                                        if ((intervalDateFormat == "M/d/yy") || (intervalDateFormat == "MM/dd/yy"))
                                        {

                                            string yearpart = jtarShape.TextFrame2.TextRange.Text.Remove(0, jtarShape.TextFrame2.TextRange.Text.LastIndexOf("/") + 1);
                                            if (yearpart.Length == 2)
                                            {

                                                finishdate = System.Convert.ToDateTime(jtarShape.TextFrame2.TextRange.Text.Insert((jtarShape.TextFrame2.TextRange.Text.LastIndexOf("/") + 1), finishdate.Year.ToString().Substring(0, 2)));

                                            }
                                            else
                                            {

                                                finishdate = System.Convert.ToDateTime(jtarShape.TextFrame2.TextRange.Text);
                                            }
                                        }
                                        else
                                        {
                                            finishdate = System.Convert.ToDateTime(jtarShape.TextFrame2.TextRange.Text);

                                        }
                                    }
                                    catch
                                    {

                                        MessageBox.Show("The date \"" + jtarShape.TextFrame2.TextRange.Text + "\" is invalid.", "Interval Date", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        finishdate = System.Convert.ToDateTime(sTargetCount[3]);

                                    }
                                    pjotIntrvlJobjList.Where(d => d.ID == ID).Do(d =>
                                    {
                                        d.FinishDate = finishdate; d.IntrvlNameFinishDateFontFamily = jtarShape.TextFrame2.TextRange.Font.Name;
                                        d.IntrvlNameFinishDateFontSize = jtarShape.TextFrame2.TextRange.Font.Size;
                                    });
                                }
                                var lstIntrvl2 = pjotIntrvlJobjList.Where(lst => (lst.ID == ID) && (lst.StartDate != blankDate) && (lst.FinishDate != blankDate));
                                List<StartEndPair<DateTime, DateTime>> iListPair = lstIntrvl2.Select(d => new StartEndPair<DateTime, DateTime>(d.StartDate, d.FinishDate)).ToList();
                                if (iListPair.Count() > 0)
                                {
                                    startdate = iListPair[0].startdate1;
                                    finishdate = iListPair[0].endDate;
                                    if ((startdate.Year < 1753) || (startdate.Year > 2030)
                                     || (finishdate.Year < 1753) || (finishdate.Year > 2030) || (startdate >= finishdate))
                                    {

                                        MessageBox.Show("The date range \"" + startdate.ToShortDateString() + " - " + finishdate.ToShortDateString() + "\" is invalid.", "Interval Dates",
                                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        startdate = System.Convert.ToDateTime(sTargetCount[2]);
                                        finishdate = System.Convert.ToDateTime(sTargetCount[3]);
                                        pjotIntrvlJobjList.Where(d => d.ID == ID).Do(d => { d.StartDate = startdate; d.FinishDate = finishdate; });

                                    }
                                    else
                                    {
                                        pjotIntrvlJobjList.Where(d => d.ID == ID).Do(d => { d.StartDate = startdate; d.FinishDate = finishdate; });

                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        // Copies the interval range tags into Itrvlrtdate and Itrvlenddate, matching their names
        // in lower case.
        if (pptCurrentSlide.Tags.Count > 0)
        {
            for (int o = 1; o <= pptCurrentSlide.Tags.Count; o++)
            {
                if (pptCurrentSlide.Tags.Name(o).ToLower() == "intervaltimescaleenddate")
                {
                    Itrvlenddate = Convert.ToDateTime(pptCurrentSlide.Tags.Value(o));

                }
                if (pptCurrentSlide.Tags.Name(o).ToLower() == "intervaltimescalestartdate")
                {
                    Itrvlrtdate = Convert.ToDateTime(pptCurrentSlide.Tags.Value(o));

                }
            }
        }
        //Remove intervals without a name, start date or finish date
        pjotIntrvlJobjList.RemoveAll(d => d.IntrvlName == "");
        pjotIntrvlJobjList.RemoveAll(x => x.StartDate == blankDate);
        pjotIntrvlJobjList.RemoveAll(x => x.FinishDate == blankDate);
        // The list is sorted here, then SetSlideTimescales computes the range from both lists, so
        // GetMileStoneNames must already have filled pjMileStnList.
        pjotIntrvlJobjList.Sort();

        SetSlideTimescales();
    }
	
	/// <summary>
	/// Reads the ShowOverlapWarning value under HKEY_CURRENT_USER\Software\MelneRia; only the text
	/// 1 turns the overlap checks on. A missing key leaves oSubKey null and a missing value returns
	/// null, and the exception that follows is caught as false.
	/// </summary>
	public Boolean ShowOverlapWarning()
	{
		
		try{
		RegistryKey oKey = Registry.CurrentUser;
		using RegistryKey oSubKey = oKey.OpenSubKey("Software\\MelneRia");
		string tttt = oSubKey.GetValue("ShowOverlapWarning").ToString();
		if(tttt=="1")
			return true;
		return false;
		}catch(Exception){
		return false;
		}
	}
    /// <summary>
    /// Turns every milestone on the slide into a flag when txtstr is Flag, or into a marker
    /// pointing up otherwise, then redraws. It returns unchanged when reading the active slide
    /// raises a COM error or the slide has no timelinetype tag. Values come from the shape tags,
    /// not edited text.
    /// </summary>
    public void DocheckAndSetExemption(string txtstr)
    {
     PowerPoint.Slide ptCurrentSlide4;

    try
        {
        ptCurrentSlide4 = (PowerPoint.Slide)Globals.ThisAddIn.Application.ActiveWindow.View.Slide;

        }
    catch(System.Runtime.InteropServices.ExternalException)
    {
    
    return;
    }
    
    if(ptCurrentSlide4.Tags["timelinetype"]=="")
    {
        //There is no timeline on Slide
    
    return;
    
    }
    
        //Get the info from current slide and fill in Milestones class and IntrvlClass respectively
        readConfigureMilestones();
        // Both readers fill this instance's lists from pptCurrentSlide, the slide captured at
        // construction, while the check above used the slide active now.
        readConfigureIntervals();
        
        //Mass change all milestones on current slide
        if(pjMileStnList.Count!=0)
        {
        if(txtstr=="Flag")
        {
            //All milestones on the slide
            for(int i=0;i<pjMileStnList.Count;i++)
            {
                // Pointing_Up_Right false makes GenerateMileStones draw a flag unless the slide's
                // milestonestyle overrides it.
                pjMileStnList[i].Pointing_Up_Right=false;
                
            }
        
        }else if(pjMileStnList.Count!=0)
        {
        
            for (int k=0;k<pjMileStnList.Count;k++)
            {
            pjMileStnList[k].Pointing_Up_Right=true;
            
            }
        }
        
        }
        
        // A new instance captures the slide active now and starts with topmin, the flags and the
        // status fields at their defaults, so the redraw does not take over layout state from this
        // instance.
        Timeline timelineGen = new Timeline();
        timelineGen.CreateTimeline(pjMileStnList, pjotIntrvlJobjList);
        }
}
}
