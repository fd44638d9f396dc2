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
        /// shapeSize comes before colorName here, unlike the field order, so callers must pass them
        /// in this order.
        /// </summary>
        public Milestone(string title, string description, DateTime date, bool showTitle, bool showDate, bool showConnector, bool isHighlighted, string shape, float shapeSize, string colorName, float offset, int index)
        {
            this.MileStonename = title;
            this.MilestoneColor = description;
            this.EventDate = date;
            this.ExcludeFromPosition = showTitle;
            this.ElapsedMarkerValu = showDate;
            this.Pointing_Up_Right = showConnector;
            this.Pointing_Down_Left = isHighlighted;
            this.FontNameMilestone = shape;
            this.FontNameMilestoneDate = colorName;
            this.FntSizeMilestone = shapeSize;
            this.FntSizeMilestoneDate = offset;
            this.ID = index;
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
