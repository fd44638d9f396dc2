namespace MelneRia
{
    using System;

    /// <summary>
    /// Dated milestone on a timeline, with its display options.
    /// </summary>
    public class Milestone : IComparable<Milestone>
    {
        public string MileStonename;
        public string MilestoneColor;
        public DateTime EventDate;
        public bool ExcludeFromPosition;
        public bool ElapsedMarkerValu;
        public bool Pointing_Up_Right;
        public bool Pointing_Down_Left;
        public string FontNameMilestone;
        public string FontNameMilestoneDate;
        public float FntSizeMilestone;
        public float FntSizeMilestoneDate;
        public int ID;

        /// <summary>
        /// fontSize comes before dateFontName here, unlike the field order, so callers must pass
        /// them in this order.
        /// </summary>
        public Milestone(string milestoneName, string milestoneColor, DateTime eventDate, bool excludeFromPosition, bool elapsedMarkerValue, bool pointingUpRight, bool pointingDownLeft, string fontName, float fontSize, string dateFontName, float dateFontSize, int id)
        {
            this.MileStonename = milestoneName;
            this.MilestoneColor = milestoneColor;
            this.EventDate = eventDate;
            this.ExcludeFromPosition = excludeFromPosition;
            this.ElapsedMarkerValu = elapsedMarkerValue;
            this.Pointing_Up_Right = pointingUpRight;
            this.Pointing_Down_Left = pointingDownLeft;
            this.FontNameMilestone = fontName;
            this.FontNameMilestoneDate = dateFontName;
            this.FntSizeMilestone = fontSize;
            this.FntSizeMilestoneDate = dateFontSize;
            this.ID = id;
        }

        /// <summary>
        /// The comparison is reversed so that sorting puts the latest EventDate first. Equal dates
        /// return 0, and List.Sort may reorder those. A null obj throws.
        /// </summary>
        public int CompareTo(Milestone obj)
        {
            DateTime date = obj.EventDate;
            return date.CompareTo(this.EventDate);
        }
    }
}
