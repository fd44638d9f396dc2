// Stand-in for Microsoft.Office.Interop.PowerPoint: an in-memory presentation model doing the host's
// bookkeeping (slides, shapes, tags, text, the shown slide, the selection, export to a picture file)
// with only the members the add-in calls. A plain stand-in for the host, not a renderer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    /// <summary>
    /// An in-memory model of PowerPoint's objects that the add-in drives: Application owns the
    /// presentation list and one DocumentWindow, whose View tracks the shown slide and whose
    /// Selection tracks selected shapes. Each Presentation owns Slides, each Slide owns Shapes and
    /// Tags, and each Shape owns its formatting objects, whose values are stored and read back
    /// unchanged.
    /// </summary>
    public enum PpSlideLayout { ppLayoutText = 2, ppLayoutBlank = 12, ppLayoutTitleOnly = 11 }
    public enum PpColorSchemeIndex { ppForeground = 2, ppAccent1 = 6 }
    public enum PpMouseActivation { ppMouseClick = 1 }

    public class Application
    {
        public Application()
        {
            Presentations = new Presentations(this);
            ActiveWindow = new DocumentWindow(this);
        }
        public Presentations Presentations { get; }
        public Presentation ActivePresentation { get; internal set; }
        public DocumentWindow ActiveWindow { get; }
    }

    public class Presentations : IEnumerable
    {
        readonly Application application;
        readonly List<Presentation> items = new List<Presentation>();
        internal Presentations(Application application) { this.application = application; }

        public IEnumerator GetEnumerator() => items.GetEnumerator();

        /// <summary>A new presentation with one blank slide, shown in the window.</summary>
        public Presentation Add(MsoTriState WithWindow = MsoTriState.msoTrue)
        {
            Presentation p = Show(new Presentation(application, ""), WithWindow);
            p.Slides.Add(1, PpSlideLayout.ppLayoutBlank);
            application.ActiveWindow.View.GotoSlide(1);
            return p;
        }

        /// <summary>Adds a presentation for the file (its slides are not read: no renderer here).</summary>
        public Presentation Open(string FileName, MsoTriState ReadOnly = MsoTriState.msoFalse, MsoTriState Untitled = MsoTriState.msoFalse, MsoTriState WithWindow = MsoTriState.msoTrue)
        {
            if (!System.IO.File.Exists(FileName))
                throw new COMException("PowerPoint could not open the file " + FileName);
            return Show(new Presentation(application, FileName), WithWindow);
        }

        Presentation Show(Presentation p, MsoTriState withWindow)
        {
            items.Add(p);
            if (withWindow != MsoTriState.msoFalse)
            {
                application.ActivePresentation = p;
                application.ActiveWindow.View.Shown = null;
            }
            return p;
        }
    }

    public class Presentation
    {
        internal Presentation(Application application, string fullName)
        {
            Application = application;
            FullName = fullName;
            Slides = new Slides(this);
        }
        public Application Application { get; }
        public string FullName { get; }
        public Slides Slides { get; }
        public PageSetup PageSetup { get; } = new PageSetup();
    }

    public class PageSetup
    {
        public float SlideWidth { get; set; } = 720;
        public float SlideHeight { get; set; } = 540;
    }

    public class Slides : IEnumerable
    {
        readonly Presentation presentation;
        readonly List<Slide> items = new List<Slide>();
        int lastId = 255;
        internal Slides(Presentation presentation) { this.presentation = presentation; }

        public int Count => items.Count;
        public Slide this[int Index] => items[Index - 1];
        public IEnumerator GetEnumerator() => items.GetEnumerator();
        internal int IndexOf(Slide slide) => items.IndexOf(slide) + 1;

        /// <summary>Inserts a slide at Index; a title-only slide has a title placeholder.</summary>
        public Slide Add(int Index, PpSlideLayout Layout)
        {
            var slide = new Slide(presentation, ++lastId, Layout);
            items.Insert(Index - 1, slide);
            return slide;
        }
    }

    public class Slide
    {
        readonly Presentation presentation;
        internal Application Application => presentation.Application;
        internal Slide(Presentation presentation, int id, PpSlideLayout layout)
        {
            this.presentation = presentation;
            SlideID = id;
            Shapes = new Shapes(this);
            // A text-layout slide gets only the title placeholder here, while PowerPoint also
            // gives it a body text placeholder.
            if (layout == PpSlideLayout.ppLayoutTitleOnly || layout == PpSlideLayout.ppLayoutText)
                Shapes.Placeholders.Add(Shapes.Add(new Shape(Shapes, MsoShapeType.msoPlaceholder, 36, 21.6f, 648, 90) { Name = "Title 1" }));
        }
        public Tags Tags { get; } = new Tags();
        public Shapes Shapes { get; }
        public int SlideID { get; }
        public int SlideIndex => presentation.Slides.IndexOf(this);
        /// <summary>
        /// SlideNumber always equals SlideIndex in this stub, whereas PowerPoint also offsets it by
        /// the presentation's first slide number.
        /// </summary>
        public int SlideNumber => SlideIndex;

        public void Select()
        {
            presentation.Application.ActivePresentation = presentation;
            presentation.Application.ActiveWindow.View.Shown = this;
        }

        /// <summary>Writes a picture file of the given size; the picture is blank (no renderer).</summary>
        public void Export(string FileName, string FilterName, int ScaleWidth = 0, int ScaleHeight = 0)
        {
            int width = ScaleWidth > 0 ? ScaleWidth : (int)presentation.PageSetup.SlideWidth;
            int height = ScaleHeight > 0 ? ScaleHeight : (int)presentation.PageSetup.SlideHeight;
            ImageFormat format;
            switch (FilterName.Trim('.').ToUpperInvariant())
            {
                case "JPG": case "JPEG": format = ImageFormat.Jpeg; break;
                case "GIF": format = ImageFormat.Gif; break;
                case "BMP": format = ImageFormat.Bmp; break;
                case "TIF": case "TIFF": format = ImageFormat.Tiff; break;
                case "PNG": format = ImageFormat.Png; break;
                default: throw new COMException("Slide.Export: unknown filter " + FilterName);
            }
            using (var picture = new Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(picture)) g.Clear(Color.White);
                // The host takes Windows paths: a backslash separates folders.
                picture.Save(FileName.Replace('\\', System.IO.Path.DirectorySeparatorChar), format);
            }
        }
    }

    /// <summary>Name/value pairs; names match without regard to case and are kept in capitals.</summary>
    public class Tags
    {
        readonly List<KeyValuePair<string, string>> items = new List<KeyValuePair<string, string>>();
        int Find(string name) => items.FindIndex(t => t.Key == name.ToUpperInvariant());

        public int Count => items.Count;
        public string this[string Name] { get { int i = Find(Name); return i < 0 ? "" : items[i].Value; } }
        public string Name(int Index) => items[Index - 1].Key;
        public string Value(int Index) => items[Index - 1].Value;

        public void Add(string Name, string Value)
        {
            var tag = new KeyValuePair<string, string>(Name.ToUpperInvariant(), Value ?? "");
            int i = Find(Name);
            if (i < 0) items.Add(tag); else items[i] = tag;
        }

        public void Delete(string Name)
        {
            int i = Find(Name);
            if (i >= 0) items.RemoveAt(i);
        }
    }

    public class Shapes : IEnumerable
    {
        readonly List<Shape> items = new List<Shape>();
        internal Shapes(Slide slide) { Slide = slide; }
        internal Slide Slide { get; }
        internal List<Shape> Items => items;

        public int Count => items.Count;
        public Shape this[int Index] => items[Index - 1];
        public IEnumerator GetEnumerator() => items.GetEnumerator();
        public Placeholders Placeholders { get; } = new Placeholders();

        internal Shape Add(Shape shape)
        {
            items.Add(shape);
            if (string.IsNullOrEmpty(shape.Name)) shape.Name = shape.Type.ToString().Substring(3) + " " + items.Count;
            return shape;
        }

        public Shape AddShape(MsoAutoShapeType Type, float Left, float Top, float Width, float Height) =>
            Add(new Shape(this, MsoShapeType.msoAutoShape, Left, Top, Width, Height) { AutoShapeType = Type });

        public Shape AddTextbox(MsoTextOrientation Orientation, float Left, float Top, float Width, float Height) =>
            Add(new Shape(this, MsoShapeType.msoTextBox, Left, Top, Width, Height));

        public Shape AddLine(float BeginX, float BeginY, float EndX, float EndY) =>
            Add(new Shape(this, MsoShapeType.msoLine, BeginX, BeginY, EndX - BeginX, EndY - BeginY));

        public Shape AddTable(int NumRows, int NumColumns, float Left, float Top, float Width, float Height)
        {
            Shape shape = Add(new Shape(this, MsoShapeType.msoTable, Left, Top, Width, Height));
            shape.Table = new Table(shape, NumRows, NumColumns);
            return shape;
        }
    }

    public class Placeholders
    {
        readonly List<Shape> items = new List<Shape>();
        internal void Add(Shape shape) => items.Add(shape);
        public Shape this[int Index] => items[Index - 1];
    }

    public class Shape
    {
        readonly Shapes owner;
        internal Shape(Shapes owner, MsoShapeType type, float left, float top, float width, float height)
        {
            this.owner = owner;
            Type = type;
            Left = left; Top = top; Width = width; Height = height;
            TextFrame2 = new TextFrame2(this);
            TextFrame = new TextFrame(TextFrame2.TextRange);
        }

        public MsoShapeType Type { get; }
        public string Name { get; set; }
        public float Left { get; set; }
        public float Top { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
        public float Rotation { get; set; }
        public MsoTriState Visible { get; set; } = MsoTriState.msoTrue;
        public MsoAutoShapeType AutoShapeType { get; set; }
        public Tags Tags { get; } = new Tags();
        public TextFrame TextFrame { get; }
        public TextFrame2 TextFrame2 { get; }
        public FillFormat Fill { get; } = new FillFormat();
        public LineFormat Line { get; } = new LineFormat();
        public ShadowFormat Shadow { get; } = new ShadowFormat();
        public ThreeDFormat ThreeD { get; } = new ThreeDFormat();
        public ReflectionFormat Reflection { get; } = new ReflectionFormat();
        public Adjustments Adjustments { get; } = new Adjustments();
        public ActionSettings ActionSettings { get; } = new ActionSettings();
        public Table Table { get; internal set; }

        /// <summary>
        /// Delete here takes the shape only out of its slide's shape list, so it stays in
        /// Placeholders and in the window's selection, where PowerPoint would drop it.
        /// </summary>
        public void Delete() => owner.Items.Remove(this);

        /// <summary>Selects the shape, alone or (Replace = msoFalse) beside those selected.</summary>
        public void Select(MsoTriState Replace = MsoTriState.msoTrue)
        {
            var selected = owner.Slide.Application.ActiveWindow.Selection.ShapeRange.Items;
            if (Replace != MsoTriState.msoFalse) selected.Clear();
            selected.Add(this);
        }

        public void ZOrder(MsoZOrderCmd ZOrderCmd)
        {
            owner.Items.Remove(this);
            if (ZOrderCmd == MsoZOrderCmd.msoSendToBack) owner.Items.Insert(0, this); else owner.Items.Add(this);
        }
    }

    public class Adjustments
    {
        readonly Dictionary<int, float> values = new Dictionary<int, float>();
        public float this[int Index]
        {
            get { return values.TryGetValue(Index, out float v) ? v : 0; }
            set { values[Index] = value; }
        }
    }

    public class ActionSettings
    {
        readonly ActionSetting click = new ActionSetting();
        /// <summary>
        /// Every index returns the same single setting in this stub, whereas PowerPoint keeps
        /// separate settings for a mouse click and a mouse over.
        /// </summary>
        public ActionSetting this[PpMouseActivation Index] => click;
    }

    public class ActionSetting
    {
        public Hyperlink Hyperlink { get; } = new Hyperlink();
    }

    public class Hyperlink
    {
        public string Address { get; set; } = "";
    }

    public class TextFrame
    {
        internal TextFrame(TextRange2 text) { TextRange = new TextRange(text); }
        public TextRange TextRange { get; }
    }

    /// <summary>The same text as the shape's TextFrame2.</summary>
    public class TextRange
    {
        readonly TextRange2 text;
        internal TextRange(TextRange2 text) { this.text = text; Font = new Font(text.Font); }
        public string Text { get { return text.Text; } set { text.Text = value; } }
        public Font Font { get; }
    }

    public class Font
    {
        readonly Font2 font;
        internal Font(Font2 font) { this.font = font; }
        public float Size { get { return font.Size; } set { font.Size = value; } }
        public string Name { get { return font.Name; } set { font.Name = value; } }
        public MsoTriState Underline { get; set; }
        /// <summary>
        /// Underline and Color are kept here apart from the shared Font2, so setting them is not
        /// seen through TextFrame2, whereas in PowerPoint both fonts format the same text.
        /// </summary>
        public ColorFormat Color { get; } = new ColorFormat();
    }

    public class Table
    {
        readonly Cell[,] cells;
        internal Table(Shape shape, int rows, int columns)
        {
            cells = new Cell[rows, columns];
            Columns = new Columns(columns, shape.Width / columns);
            var layout = new Shapes(null);
            for (int r = 0; r < rows; r++)
                for (int c = 0; c < columns; c++)
                    cells[r, c] = new Cell(new Shape(layout, MsoShapeType.msoTextBox, 0, 0, 0, 0));
        }
        public Columns Columns { get; }
        public Cell Cell(int Row, int Column) => cells[Row - 1, Column - 1];
    }

    public class Columns
    {
        readonly List<Column> items = new List<Column>();
        internal Columns(int count, float width) { for (int i = 0; i < count; i++) items.Add(new Column { Width = width }); }
        public Column this[int Index] => items[Index - 1];
    }

    public class Column
    {
        public float Width { get; set; }
    }

    public class Cell
    {
        internal Cell(Shape shape) { Shape = shape; }
        public Shape Shape { get; }
        public Cell MergedWith { get; private set; }
        /// <summary>
        /// Merge here only records the target cell and leaves both cells and their shapes separate,
        /// whereas PowerPoint joins the range into one cell.
        /// </summary>
        public void Merge(Cell MergeTo) => MergedWith = MergeTo;
    }

    public class DocumentWindow
    {
        internal DocumentWindow(Application application) { View = new View(application); }
        public View View { get; }
        public Selection Selection { get; } = new Selection();
    }

    public class View
    {
        readonly Application application;
        internal View(Application application) { this.application = application; }
        internal Slide Shown { get; set; }

        /// <summary>The slide shown; a COMException when none is.</summary>
        public Slide Slide => Shown ?? throw new COMException("No slide is shown in the window.");

        public void GotoSlide(int Index) => Shown = application.ActivePresentation.Slides[Index];
    }

    public class Selection
    {
        public ShapeRange ShapeRange { get; } = new ShapeRange();
    }

    /// <summary>The selected shapes.</summary>
    public class ShapeRange : IEnumerable
    {
        internal List<Shape> Items { get; } = new List<Shape>();
        public int Count => Items.Count;
        public IEnumerator GetEnumerator() => Items.GetEnumerator();
    }
}
