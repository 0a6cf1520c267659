using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>Drives the program's and the plug-ins' forms through their controls, by the controls' names.</summary>
    static class Ui
    {
        /// <summary>
        /// Runs action (which shows modal dialogs) while a timer hands every open form to handler,
        /// posted so that a dialog the handler opens runs its own loop, and closes message boxes.
        /// Returns the captions of the message boxes; after 30 s every form is closed, after 40 s each
        /// tick throws to end the dialogs' loops. A form without a window handle or hidden (one an
        /// earlier test built or hid and never disposed) is passed over. When action throws, the
        /// dialogs it left open are closed and the forms they disabled enabled again: under Mono an
        /// exception leaving a modal loop leaves the dialog shown and its owner disabled, and a
        /// disabled main window ignores Close, so its workspace would go on polling a server that is
        /// gone.
        /// </summary>
        public static List<string> Drive(Action<Form> handler, Action action)
        {
            List<string> boxes = new List<string>();
            HashSet<Form> closed = new HashSet<Form>();
            Dictionary<Form, bool> enabled = Application.OpenForms.Cast<Form>().ToDictionary(f => f, f => f.Enabled);
            Stopwatch watch = Stopwatch.StartNew();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                if (watch.Elapsed.TotalSeconds > 40)
                    throw new TimeoutException("dialog not closed after 40 s: " + string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.Text)));
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (watch.Elapsed.TotalSeconds > 30) f.Close();
                    else if (f.GetType().Name.Contains("MessageBox"))
                    {
                        if (closed.Add(f)) { boxes.Add(f.Text); f.Close(); }
                    }
                    else if (f.IsHandleCreated && f.Visible) f.BeginInvoke(new Action(() => handler(f)));
                }
            };
            timer.Start();
            try { action(); }
            catch
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!enabled.ContainsKey(f)) f.Close();
                    else if (enabled[f]) f.Enabled = true;
                }
                throw;
            }
            finally { timer.Stop(); timer.Dispose(); }
            Assert.True(watch.Elapsed.TotalSeconds <= 30, "dialog not finished: " + string.Join(", ", boxes));
            return boxes;
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        public static void Type(Control parent, string name, string text)
        {
            Find<TextBox>(parent, name).Text = text;
        }

        public static void Click(Control parent, string name)
        {
            Find<Button>(parent, name).PerformClick();
        }
    }
}
