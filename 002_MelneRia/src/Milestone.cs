namespace MelneRia
{
    using System;

    /// <summary>
    /// Dated milestone on a timeline, with its display options.
    /// </summary>
    public class Milestone : IComparable<Milestone>
    {
        public string Title;
        public string Description;
        public DateTime Date;
        public bool ShowTitle;
        public bool ShowDate;
        public bool ShowConnector;
        public bool IsHighlighted;
        public string Shape;
        public string ColorName;
        public float ShapeSize;
        public float Offset;
        public int Index;

        /// <summary>
        /// shapeSize comes before colorName here, unlike the field order, so callers must pass them
        /// in this order.
        /// </summary>
        public Milestone(string title, string description, DateTime date, bool showTitle, bool showDate, bool showConnector, bool isHighlighted, string shape, float shapeSize, string colorName, float offset, int index)
        {
            this.Title = title;
            this.Description = description;
            this.Date = date;
            this.ShowTitle = showTitle;
            this.ShowDate = showDate;
            this.ShowConnector = showConnector;
            this.IsHighlighted = isHighlighted;
            this.Shape = shape;
            this.ColorName = colorName;
            this.ShapeSize = shapeSize;
            this.Offset = offset;
            this.Index = index;
        }

        /// <summary>
        /// The comparison is reversed so that sorting puts the latest Date first. Equal dates
        /// return 0, and List.Sort may reorder those. A null obj throws.
        /// </summary>
        public int CompareTo(Milestone obj)
        {
            DateTime date = obj.Date;
            return date.CompareTo(this.Date);
        }
    }
}
