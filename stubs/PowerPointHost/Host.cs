// PowerPoint host example: plays PowerPoint's part for the add-in, nothing more. It starts the
// in-memory stand-in with one presentation of one blank slide, runs the add-in's start, takes the
// ribbon markup from GetCustomUI and calls its onLoad; then each command-line word clicks the
// control of that id by calling the callback the markup names, with the arguments Office passes
// for that kind of control ("id=item" for galleries and drop-downs, "select=NAME" selects the
// shapes of that name, "ribbon" prints each control with what its get-callbacks answer). While a
// task pane is shown after the words, it runs until the pane's window is closed. At the end it
// prints every slide: its tags, and each shape's name, type, position, size, text and tags.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Microsoft.Office.Core;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace PowerPointHost
{
    public class Host : IRibbonUI
    {
        static readonly XNamespace ui = "http://schemas.microsoft.com/office/2006/01/customui";

        public PowerPoint.Application Application { get; } = new PowerPoint.Application();
        public MelneRia.ThisAddIn AddIn { get; private set; }
        public object Ribbon { get; private set; }
        public XDocument Markup { get; private set; }
        /// <summary>How often the add-in asked the ribbon to ask its controls again.</summary>
        public int Invalidations { get; private set; }
        /// <summary>The state of each toggle or check box whose markup has no getPressed: the host keeps it, as Office does.</summary>
        readonly Dictionary<string, bool> kept = new Dictionary<string, bool>();

        class Control : IRibbonControl
        {
            public string Id { get; set; }
        }

        public static int Main(string[] args)
        {
            var host = new Host();
            host.Start();
            foreach (string word in args)
            {
                try
                {
                    if (word == "ribbon") host.PrintRibbon(Console.Out);
                    else host.Click(word);
                }
                catch (TargetInvocationException e)
                {
                    Console.WriteLine(word + ": " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
                }
            }
            // A task pane still shown keeps the host running, so the user can work in it, until its window is closed.
            foreach (System.Windows.Forms.Form pane in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.Visible).ToList())
                System.Windows.Forms.Application.Run(pane);
            host.PrintSlides(Console.Out);
            return 0;
        }

        /// <summary>Starts the stand-in and the add-in, and loads the ribbon.</summary>
        public void Start()
        {
            Application.Presentations.Add();
            AddIn = new MelneRia.ThisAddIn(Application);
            AddIn.ThisAddIn_Startup(this, EventArgs.Empty);
            var extensibility = AddIn.CreateRibbonExtensibilityObject();
            Ribbon = extensibility;
            Markup = XDocument.Parse(extensibility.GetCustomUI("Microsoft.PowerPoint.Presentation"));
            Call(Markup.Root.Attribute("onLoad").Value, this);
        }

        public void Invalidate() { Invalidations++; }
        public void InvalidateControl(string ControlID) { Invalidations++; }

        object Call(string callback, params object[] arguments)
        {
            MethodInfo method = Ribbon.GetType().GetMethod(callback);
            if (method == null) throw new InvalidOperationException("the ribbon has no callback " + callback);
            return method.Invoke(Ribbon, arguments);
        }

        XElement Find(string id)
        {
            XElement element = Markup.Descendants().FirstOrDefault(e => (string)e.Attribute("id") == id);
            if (element == null) throw new ArgumentException("no control " + id + " in the ribbon");
            return element;
        }

        /// <summary>"id" clicks a control; "id=item" picks an item of a gallery or drop-down; "select=NAME" selects shapes.</summary>
        public void Click(string word)
        {
            string[] parts = word.Split(new[] { '=' }, 2);
            if (parts[0] == "select")
            {
                bool first = true;
                foreach (PowerPoint.Shape shape in Application.ActiveWindow.View.Slide.Shapes)
                    if (shape.Name == parts[1])
                    {
                        shape.Select(first ? MsoTriState.msoTrue : MsoTriState.msoFalse);
                        first = false;
                    }
                return;
            }
            XElement element = Find(parts[0]);
            var control = new Control { Id = parts[0] };
            string onAction = (string)element.Attribute("onAction");
            switch (element.Name.LocalName)
            {
                case "toggleButton":
                case "checkBox":
                    bool pressed = !Pressed(element);
                    if (element.Attribute("getPressed") == null)
                        kept[control.Id] = pressed;
                    Call(onAction, control, pressed);
                    break;
                case "gallery":
                case "dropDown":
                    List<string> items = Items(element);
                    int index = parts.Length > 1 ? items.IndexOf(parts[1]) : 0;
                    if (index < 0) throw new ArgumentException("no item " + parts[1] + " in " + parts[0]);
                    Call(onAction, control, items[index], index);
                    break;
                default:
                    Call(onAction, control);
                    break;
            }
        }

        bool Pressed(XElement element)
        {
            string id = (string)element.Attribute("id"), getPressed = (string)element.Attribute("getPressed");
            if (getPressed == null)
                return kept.TryGetValue(id, out bool pressed) && pressed;
            return (bool)Call(getPressed, new Control { Id = id });
        }

        List<string> Items(XElement element)
        {
            var control = new Control { Id = (string)element.Attribute("id") };
            string getItemCount = (string)element.Attribute("getItemCount");
            if (getItemCount == null)
                return element.Elements(ui + "item").Select(i => (string)i.Attribute("id")).ToList();
            int count = (int)Call(getItemCount, control);
            return Enumerable.Range(0, count).Select(i => (string)Call((string)element.Attribute("getItemID"), control, i)).ToList();
        }

        /// <summary>What the control's get-callbacks answer: "pressed", "enabled", "selected".</summary>
        public Dictionary<string, object> State(string id)
        {
            XElement element = Find(id);
            var control = new Control { Id = id };
            var state = new Dictionary<string, object>();
            if (element.Attribute("getPressed") != null || element.Name.LocalName == "toggleButton" || element.Name.LocalName == "checkBox") state["pressed"] = Pressed(element);
            if (element.Attribute("getEnabled") != null) state["enabled"] = Call((string)element.Attribute("getEnabled"), control);
            if (element.Attribute("getSelectedItemIndex") != null) state["selected"] = Call((string)element.Attribute("getSelectedItemIndex"), control);
            if (element.Attribute("getItemCount") != null) state["items"] = string.Join(",", Items(element));
            return state;
        }

        public void PrintRibbon(TextWriter output)
        {
            foreach (XElement element in Markup.Descendants().Where(e => e.Attribute("id") != null && e.Name.LocalName != "item"))
            {
                output.Write(element.Name.LocalName + " " + element.Attribute("id").Value);
                foreach (var pair in State(element.Attribute("id").Value))
                    output.Write(" " + pair.Key + "=" + pair.Value);
                output.WriteLine();
            }
        }

        public void PrintSlides(TextWriter output)
        {
            foreach (PowerPoint.Presentation presentation in Application.Presentations)
                foreach (PowerPoint.Slide slide in presentation.Slides)
                {
                    output.WriteLine("slide " + slide.SlideIndex + " (id " + slide.SlideID + ")");
                    PrintTags(output, "  ", slide.Tags);
                    foreach (PowerPoint.Shape shape in slide.Shapes)
                    {
                        output.WriteLine(string.Format("  shape {0} [{1}{2}] at {3:0.#},{4:0.#} size {5:0.#}x{6:0.#} text \"{7}\"", shape.Name, shape.Type,
                            shape.Type == MsoShapeType.msoAutoShape ? " " + shape.AutoShapeType : "", shape.Left, shape.Top, shape.Width, shape.Height,
                            shape.TextFrame2.TextRange.Text.Replace("\r", "\\r")));
                        PrintTags(output, "    ", shape.Tags);
                    }
                }
        }

        static void PrintTags(TextWriter output, string indent, PowerPoint.Tags tags)
        {
            for (int i = 1; i <= tags.Count; i++)
                output.WriteLine(indent + "tag " + tags.Name(i) + " = " + tags.Value(i));
        }
    }
}
