using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

// The timer of Dialogs sees the open forms of every test thread, so tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace CYTAVIO.Authware.Tests
{
    /// <summary>
    /// Answers the modal windows that a job opens, as a user would: while it is in use, a timer on the
    /// window thread hands every visible modal form to the answer, and records the texts it showed.
    /// </summary>
    public sealed class Dialogs : IDisposable
    {
        private readonly Timer timer = new Timer { Interval = 100 };
        private readonly HashSet<Form> answered = new HashSet<Form>();

        /// <summary>The types and label texts of the modal windows seen, in order.</summary>
        public List<string> Seen { get; } = new List<string>();

        /// <param name="answer">Gets each modal form once; it clicks, sets DialogResult or closes it.</param>
        public Dialogs(Action<Form> answer)
        {
            timer.Tick += (o, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!form.Modal || !form.Visible || answered.Contains(form)) continue;
                    answered.Add(form);
                    Seen.Add(form.GetType().Name + ": " + TextOf(form));
                    answer(form);
                }
            };
            timer.Start();
        }

        /// <summary>The texts of all labels and check boxes on a form.</summary>
        public static string TextOf(Control control)
        {
            return string.Join(" ", control.Controls.Cast<Control>()
                .Select(c => (c is Label || c is CheckBox ? c.Text + " " : "") + TextOf(c)).Where(s => s.Trim().Length > 0));
        }

        /// <summary>Clicks the named control of a form (PictureBox buttons included).</summary>
        public static void Click(Form form, string name)
        {
            Control c = form.Controls.Find(name, true).First();
            typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(c, new object[] { EventArgs.Empty });
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }
}
