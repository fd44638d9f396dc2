namespace MelneRia
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    /// <summary>Counts whole units between two dates that Timeline has already aligned to the unit; both ends count.</summary>
    public class DateManipulation
    {
        public int getDays(DateTime start, DateTime end)
        {
            return (end.Date - start.Date).Days + 1;
        }

        public int Weeks(DateTime start, DateTime end)
        {
            return (getDays(start, end) + 6) / 7;
        }

        public int getMonths(DateTime start, DateTime end)
        {
            return (end.Year - start.Year) * 12 + end.Month - start.Month + 1;
        }

        public int getQuaters(DateTime start, DateTime end)
        {
            return (getMonths(start, end) + 2) / 3;
        }

        public int GetYearSpan(DateTime start, DateTime end)
        {
            return end.Year - start.Year + 1;
        }
    }

    public class CustColorConverter
    {
        /// <summary>Moves each component the given share of the way to white.</summary>
        public Color ConvertLighterShade(int r, int g, int b, double factor)
        {
            return Color.FromArgb(Lighter(r, factor), Lighter(g, factor), Lighter(b, factor));
        }

        static int Lighter(int c, double factor)
        {
            return (int)Math.Round(c + (255 - c) * factor);
        }
    }

    /// <summary>Where a milestone text box stands: its top, its left and its length.</summary>
    public class MS_MilePosition
    {
        public float top_ms;
        public float x_ms;
        public float mlong;

        public MS_MilePosition(float top, float x, float length)
        {
            top_ms = top;
            x_ms = x;
            mlong = length;
        }
    }

    /// <summary>A start and end pair.</summary>
    public class StartEndPair<T1, T2>
    {
        public T1 startdate1;
        public T2 endDate;

        public StartEndPair(T1 start, T2 end)
        {
            startdate1 = start;
            endDate = end;
        }
    }

    public static class EnumerableDoExtension
    {
        /// <summary>Runs the action on each item at once.</summary>
        public static void Do<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (T item in source)
                action(item);
        }
    }
}
