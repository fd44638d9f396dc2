namespace MelneRia.Properties
{
    /// <summary>Typed access to the add-in's images (src/Properties/Resources.resx).</summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("MelneRia.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        private static global::System.Drawing.Bitmap Image(string name)
        {
            return (global::System.Drawing.Bitmap)ResourceManager.GetObject(name);
        }

        internal static global::System.Drawing.Bitmap delete { get { return Image("delete"); } }
        internal static global::System.Drawing.Bitmap delete_datagrid { get { return Image("delete_datagrid"); } }
        internal static global::System.Drawing.Bitmap header_L { get { return Image("header_L"); } }
        internal static global::System.Drawing.Bitmap wizbg { get { return Image("wizbg"); } }
        internal static global::System.Drawing.Bitmap MarkerEndCap { get { return Image("MarkerEndCap"); } }
        internal static global::System.Drawing.Bitmap MarkerEndCapLeft { get { return Image("MarkerEndCapLeft"); } }
        internal static global::System.Drawing.Bitmap MilestoneExample { get { return Image("MilestoneExample"); } }
        internal static global::System.Drawing.Bitmap bulb2 { get { return Image("bulb2"); } }
        internal static global::System.Drawing.Bitmap givefeedback { get { return Image("givefeedback"); } }
        internal static global::System.Drawing.Bitmap heart_gel { get { return Image("heart_gel"); } }
        internal static global::System.Drawing.Bitmap TLStandard_S { get { return Image("TLStandard_S"); } }
        internal static global::System.Drawing.Bitmap TLPhases_S { get { return Image("TLPhases_S"); } }
        internal static global::System.Drawing.Bitmap TLGantt_S { get { return Image("TLGantt_S"); } }
        internal static global::System.Drawing.Bitmap TLIntervals_S { get { return Image("TLIntervals_S"); } }
    }
}
