// Stand-in for Microsoft.Office.Core (office.dll): the ribbon interfaces the add-in and its host
// share, the enumerations the add-in uses, and the formatting objects shared by shapes and text.
// An in-memory bookkeeping stand-in for the host, not a renderer: values set are kept and read back.
using System.Collections.Generic;

namespace Microsoft.Office.Core
{
    public interface IRibbonExtensibility
    {
        string GetCustomUI(string RibbonID);
    }

    public interface IRibbonUI
    {
        void Invalidate();
        void InvalidateControl(string ControlID);
    }

    public interface IRibbonControl
    {
        string Id { get; }
    }

    public enum MsoTriState { msoCTrue = 1, msoFalse = 0, msoTrue = -1 }
    public enum MsoAutoShapeType
    {
        msoShapeRectangle = 1, msoShapeParallelogram = 2, msoShapeRoundedRectangle = 5,
        msoShapeIsoscelesTriangle = 7, msoShapeRightArrow = 33, msoShapeLeftRightArrow = 37,
        msoShapePentagon = 51, msoShapeChevron = 52, msoShapeFlowchartMerge = 61
    }
    public enum MsoShapeType { msoAutoShape = 1, msoLine = 9, msoPlaceholder = 14, msoTextBox = 17, msoTable = 19 }
    public enum MsoTextOrientation { msoTextOrientationHorizontal = 1 }
    public enum MsoAutoSize { msoAutoSizeNone = 0, msoAutoSizeShapeToFitText = 1 }
    public enum MsoBevelType { msoBevelCircle = 3 }
    public enum MsoLightRigType { msoLightRigBalanced = 14, msoLightRigThreePoint = 13 }
    public enum MsoPresetMaterial { msoMatte = 1, msoMaterialWarmMatte = 8 }
    public enum MsoReflectionType { msoReflectionType4 = 4, msoReflectionType5 = 5 }
    public enum MsoGradientStyle { msoGradientHorizontal = 1, msoGradientDiagonalDown = 4 }
    public enum MsoParagraphAlignment { msoAlignLeft = 1, msoAlignCenter = 2 }
    public enum MsoVerticalAnchor { msoAnchorMiddle = 3, msoAnchorBottom = 4 }
    public enum MsoHorizontalAnchor { msoAnchorNone = 1, msoAnchorCenter = 2 }
    public enum MsoThemeColorIndex
    {
        msoNotThemeColor = 0, msoThemeColorDark1 = 1, msoThemeColorLight1 = 2, msoThemeColorDark2 = 3,
        msoThemeColorLight2 = 4, msoThemeColorAccent1 = 5, msoThemeColorAccent2 = 6, msoThemeColorAccent3 = 7,
        msoThemeColorAccent4 = 8, msoThemeColorAccent5 = 9, msoThemeColorAccent6 = 10
    }
    public enum MsoZOrderCmd { msoBringToFront = 0, msoSendToBack = 1 }

    public class ColorFormat
    {
        public int RGB { get; set; }
        public MsoThemeColorIndex ObjectThemeColor { get; set; }
        public Microsoft.Office.Interop.PowerPoint.PpColorSchemeIndex SchemeColor { get; set; }
    }

    public class GradientStops
    {
        readonly List<float> positions = new List<float>();
        public int Count => positions.Count;
        public void Insert(int RGB, float Position, float Transparency, int Index) =>
            positions.Insert(System.Math.Min(System.Math.Max(Index - 1, 0), positions.Count), Position);
        public void Delete(int Index) => positions.RemoveAt(Index - 1);
    }

    public class FillFormat
    {
        public ColorFormat ForeColor { get; } = new ColorFormat();
        public ColorFormat BackColor { get; } = new ColorFormat();
        public float Transparency { get; set; }
        public GradientStops GradientStops { get; } = new GradientStops();
        /// <summary>A two-colour gradient starts with two stops.</summary>
        public void TwoColorGradient(MsoGradientStyle Style, int Variant)
        {
            while (GradientStops.Count < 2) GradientStops.Insert(0, GradientStops.Count, 0, GradientStops.Count + 1);
        }
    }

    public class LineFormat
    {
        public MsoTriState Visible { get; set; } = MsoTriState.msoTrue;
        public ColorFormat ForeColor { get; } = new ColorFormat();
        public float Weight { get; set; } = 0.75f;
    }

    public class ShadowFormat
    {
        public MsoTriState Visible { get; set; } = MsoTriState.msoFalse;
        public float Transparency { get; set; }
        public float Size { get; set; }
        public float Blur { get; set; }
        public float OffsetX { get; set; }
        public float OffsetY { get; set; }
        public MsoTriState RotateWithShape { get; set; }
        public MsoTriState Obscured { get; set; }
    }

    public class ThreeDFormat
    {
        public MsoBevelType BevelTopType { get; set; }
        public float BevelTopInset { get; set; }
        public float BevelTopDepth { get; set; }
        public MsoLightRigType PresetLighting { get; set; }
        public MsoPresetMaterial PresetMaterial { get; set; }
        public float LightAngle { get; set; }
    }

    public class ReflectionFormat
    {
        public MsoReflectionType Type { get; set; }
    }

    public class Font2
    {
        public float Size { get; set; } = 18;
        public string Name { get; set; } = "Calibri";
        public MsoTriState Bold { get; set; }
        public FillFormat Fill { get; } = new FillFormat();
    }

    public class ParagraphFormat2
    {
        public MsoParagraphAlignment Alignment { get; set; } = MsoParagraphAlignment.msoAlignLeft;
        public MsoTriState LineRuleWithin { get; set; }
        public float SpaceWithin { get; set; }
    }

    /// <summary>
    /// The text of a shape. Bounds follow the text: each character is half the font size wide,
    /// each line 1.2 times the font size high, inside the shape's 7.2 pt side and 3.6 pt top margins.
    /// </summary>
    public class TextRange2
    {
        readonly Microsoft.Office.Interop.PowerPoint.Shape shape;
        internal TextRange2(Microsoft.Office.Interop.PowerPoint.Shape shape) { this.shape = shape; }

        public string Text { get; set; } = "";
        public Font2 Font { get; } = new Font2();
        public ParagraphFormat2 ParagraphFormat { get; } = new ParagraphFormat2();

        string[] Lines => Text.Split('\r', '\n', '\v');
        public float BoundWidth
        {
            get
            {
                int longest = 0;
                foreach (string line in Lines) longest = System.Math.Max(longest, line.Length);
                return longest * Font.Size * 0.5f;
            }
        }
        public float BoundHeight => Text.Length == 0 ? 0 : Lines.Length * Font.Size * 1.2f;
        public float BoundLeft => ParagraphFormat.Alignment == MsoParagraphAlignment.msoAlignCenter
            ? shape.Left + (shape.Width - BoundWidth) / 2 : shape.Left + 7.2f;
        public float BoundTop => shape.Top + shape.TextFrame2.MarginTop;
    }

    public class TextFrame2
    {
        internal TextFrame2(Microsoft.Office.Interop.PowerPoint.Shape shape) { TextRange = new TextRange2(shape); }
        public TextRange2 TextRange { get; }
        public MsoVerticalAnchor VerticalAnchor { get; set; }
        public MsoHorizontalAnchor HorizontalAnchor { get; set; }
        public MsoTriState WordWrap { get; set; } = MsoTriState.msoTrue;
        public MsoAutoSize AutoSize { get; set; }
        public float MarginTop { get; set; } = 3.6f;
    }
}

namespace Microsoft.Office.Tools
{
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// A task pane at the side of the host's window, holding one user control: while it is visible,
    /// the control is shown in a window with the pane's title. Closing that window hides the pane.
    /// </summary>
    public class CustomTaskPane
    {
        Form window;

        public CustomTaskPane(UserControl control, string title)
        {
            Control = control;
            Title = title;
        }
        public UserControl Control { get; }
        public string Title { get; }
        public int Width { get; set; } = 300;

        public bool Visible
        {
            get { return window != null && !window.IsDisposed && window.Visible; }
            set
            {
                if (value == Visible)
                    return;
                if (!value)
                {
                    window.Hide();
                    return;
                }
                if (window == null || window.IsDisposed)
                {
                    window = new Form { Text = Title, ClientSize = new System.Drawing.Size(Width, Control.Height), ShowInTaskbar = false };
                    window.Controls.Add(Control);
                    // The control outlives the window, for the next showing.
                    window.FormClosing += (s, e) => window.Controls.Remove(Control);
                    window.EnabledChanged += (s, e) =>
                    {
                        if (!window.Enabled)
                            window.BeginInvoke((System.Action)(() => EnableAfter(window)));
                    };
                }
                window.Show();
            }
        }

        /// <summary>
        /// A modal dialog disables the window while it is shown. Mono enables it again when the
        /// dialog is closed, not when it is hidden: on .NET hiding it ends the dialog and enables
        /// the window too, and so does this.
        /// </summary>
        static void EnableAfter(Form disabled)
        {
            Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
            if (dialog == null)
                return;
            System.EventHandler ended = null;
            ended = (s, e) =>
            {
                if (dialog.Visible)
                    return;
                dialog.VisibleChanged -= ended;
                disabled.Enabled = true;
            };
            dialog.VisibleChanged += ended;
        }
    }
}
