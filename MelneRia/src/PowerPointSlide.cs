namespace MelneRia
{
    /// <summary>What is kept across slides.</summary>
    public static class PowerPointSlide
    {
        /// <summary>"true" when the last flat or gel choice was gel (3-D); new timelines take it.</summary>
        public static string flag3d = "false";
    }
}
