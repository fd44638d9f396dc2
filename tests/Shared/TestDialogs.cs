using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace TestSupport
{
    /// <summary>Closes the modal windows a call opens, so no test waits for a click.</summary>
    public static class TestDialogs
    {
        /// <summary>
        /// Runs the call; each modal window it opens is handed to answer (which fills it in and
        /// closes it; when answer is null or leaves it open, it is cancelled). Returns the text of
        /// each window seen, in order: a message box's message, else the window's title.
        /// </summary>
        public static List<string> Run(Action call, Action<Form> answer = null)
        {
            var seen = new List<string>();
            var handled = new HashSet<Form>();
            Exception failure = null;
            var timer = new Timer { Interval = 150 };
            var answeredAt = new Dictionary<Form, int>();
            int ticks = 0;
            timer.Tick += (s, e) =>
            {
                ticks++;
                // A window its answer left open (some close a moment after the click) is cancelled.
                foreach (var answered in new List<KeyValuePair<Form, int>>(answeredAt))
                    if (ticks - answered.Value >= 3)
                    {
                        answeredAt.Remove(answered.Key);
                        if (!answered.Key.IsDisposed && answered.Key.Visible)
                            answered.Key.DialogResult = DialogResult.Cancel;
                    }
                foreach (Form form in new List<Form>(Application.OpenForms.Cast()))
                {
                    if (!form.Modal || !form.Visible || handled.Contains(form))
                        continue;
                    handled.Add(form);
                    seen.Add(MessageOf(form));
                    // Answered after this tick, so that the windows the answer opens are closed
                    // by later ticks.
                    form.BeginInvoke((Action)(() =>
                    {
                        try { answer?.Invoke(form); }
                        catch (Exception e) { failure = failure ?? e; }
                        if (answer == null && !form.IsDisposed && form.Visible)
                            form.DialogResult = DialogResult.Cancel;
                        answeredAt[form] = ticks;
                    }));
                }
            };
            timer.Start();
            try { call(); }
            finally
            {
                timer.Stop();
                timer.Dispose();
                // A window that was only hidden is let go here, not by the finalizer at exit.
                foreach (Form form in handled)
                    if (!form.IsDisposed) form.Dispose();
            }
            // An assertion that failed while a window was answered fails the test.
            if (failure != null)
                throw new Exception("answering a window failed: " + failure.Message, failure);
            return seen;
        }

        public static string MessageOf(Form form)
        {
            FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            return text != null ? (string)text.GetValue(form) : form.Text;
        }

        /// <summary>Clicks the message box button with this text (for example "&amp;Yes" or "OK").</summary>
        public static void Click(Form form, string buttonText)
        {
            foreach (Control c in All(form))
                if (c is Button b && b.Text.Replace("&", "") == buttonText.Replace("&", ""))
                {
                    b.PerformClick();
                    return;
                }
            throw new InvalidOperationException("no button " + buttonText + " on " + form.Text);
        }

        /// <summary>The control of this name on the form (at any depth).</summary>
        public static T Find<T>(Control parent, string name) where T : Control
        {
            foreach (Control c in All(parent))
                if (c.Name == name && c is T)
                    return (T)c;
            throw new InvalidOperationException("no " + typeof(T).Name + " " + name + " on " + parent.Name);
        }

        public static IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control inner in All(c))
                    yield return inner;
            }
        }

        static IEnumerable<Form> Cast(this FormCollection forms)
        {
            foreach (Form f in forms) yield return f;
        }
    }
}
