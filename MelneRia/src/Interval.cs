namespace MelneRia
{
    using System;

    /// <summary>
    /// Dated interval on a timeline, with its display options. The fields follow the INTERVAL
    /// shape tag that Timeline writes: 4 IntrvlName, 0 ColorRGB, 1 IntervalName, 2 StartDate,
    /// 3 FinishDate, 5 Format, 8 to 13 the fonts and sizes of the name, start and finish dates,
    /// 14 ID.
    /// </summary>
    public class Interval : IComparable<Interval>
    {
        /// <summary>Whether the interval follows the timeline's colour; 0 is not set.</summary>
        public enum IntervalColor { Default = 1, SameAsTimeline, Timeline }

        /// <summary>Tag field 5: the autoshape an interval is drawn with.</summary>
        public enum IntervalFormat { Square, Parallelogram, RoundedSquare, RoundedOval, Plus, Hexagon, HeptagonFlipped }

        /// <summary>The interval shape gallery's shapes, numbered as the Format of the same autoshape.</summary>
        public enum IntervalShape
        {
            Rectangle = IntervalFormat.Square,
            RoundCorner = IntervalFormat.RoundedSquare,
            Parallelogram = IntervalFormat.Parallelogram,
            RoundCornerSnip = IntervalFormat.Hexagon,
            Chevron = IntervalFormat.HeptagonFlipped,
            PointedBlock = IntervalFormat.Plus
        }

        public string IntrvlName;
        string colorRGB;

        /// <summary>
        /// "B,G,R,ARGB,theme". An interval whose colour was cleared (set to "") is drawn black, as
        /// Timeline draws a colour it cannot split, and says so in the same five parts, which is
        /// what every reader of the INTERVAL tag splits.
        /// </summary>
        public string ColorRGB
        {
            get { return colorRGB == "" ? "0,0,0,0,False" : colorRGB; }
            set { colorRGB = value; }
        }
        public string IntervalName;
        public DateTime StartDate;
        public DateTime FinishDate;
        public IntervalFormat Format;
        public IntervalColor Color;
        public string IntervalNameFontFamily;
        public float IntervalNameFontSize;
        public string IntrvlNameStartDateFontFamily;
        public float IntrvlNameStartDateFontSize;
        public string IntrvlNameFinishDateFontFamily;
        public float IntrvlNameFinishDateFontSize;
        public int ID;

        public Interval(string intrvlName, string intervalColor, string intervalName, DateTime startDate, DateTime finishDate, IntervalFormat format, string nameFont, float nameFontSize, string startDateFont, float startDateFontSize, string finishDateFont, float finishDateFontSize, int id)
        {
            this.IntrvlName = intrvlName;
            this.ColorRGB = intervalColor;
            this.IntervalName = intervalName;
            this.StartDate = startDate;
            this.FinishDate = finishDate;
            this.Format = format;
            this.IntervalNameFontFamily = nameFont;
            this.IntervalNameFontSize = nameFontSize;
            this.IntrvlNameStartDateFontFamily = startDateFont;
            this.IntrvlNameStartDateFontSize = startDateFontSize;
            this.IntrvlNameFinishDateFontFamily = finishDateFont;
            this.IntrvlNameFinishDateFontSize = finishDateFontSize;
            this.ID = id;
        }

        /// <summary>Sorted as Milestone: the latest start first.</summary>
        public int CompareTo(Interval obj)
        {
            return obj.StartDate.CompareTo(this.StartDate);
        }
    }
}
