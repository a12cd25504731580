using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Enterprise.Tests
{
    /// <summary>Runs code that may show message boxes, answering each one so none blocks a test.</summary>
    public static class MessageBoxes
    {
        /// <summary>Runs the action on this thread; returns "caption: text" of each box it showed,
        /// each answered with the given result.</summary>
        public static List<string> Answer(Action action, DialogResult answer = DialogResult.OK)
        {
            var shown = new List<string>();
            var known = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => !known.Contains(f) && !f.InvokeRequired && f.Modal && f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        shown.Add(box.Text + ": " + text?.GetValue(box));
                        known.Add(box);
                        box.DialogResult = answer;
                        box.Close();
                    }
                };
                timer.Start();
                action();
            }
            return shown;
        }
    }
}
