/*
 * A WinForms timer with a 50 ms interval ticks only while the UI thread processes messages, so
 * Pump and PumpUntil are what let it close message boxes and call OnForm. On each tick, every open
 * form whose type name contains "MessageBox" has its non-empty private string fields joined into
 * Messages and is then closed. The static helpers find a single named control and pump messages
 * for a fixed time or until a condition holds.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace NORNELOR.Tests
{
    /// <summary>
    /// Drives WinForms from a test: pumps messages while waiting, and closes the message boxes the code
    /// under test shows, keeping their texts.
    /// </summary>
    public sealed class Ui : IDisposable
    {
        private readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer { Interval = 50 };

        public readonly List<string> Messages = new List<string>();

        /// <summary>
        /// Called on each tick with every other open form, such as a dialog the code under test shows modally.
        /// </summary>
        public Action<Form> OnForm;

        public Ui()
        {
            _timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.GetType().FullName.Contains("MessageBox")).ToList())
                {
                    // Reflection reads the message box's own private string fields, such as its
                    // text and caption. Empty ones are dropped before the values are joined with
                    // spaces.
                    Messages.Add(string.Join(" ", form.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                        .Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(form) as string).Where(v => !string.IsNullOrEmpty(v))));
                    form.Close();
                }
                if (OnForm != null)
                {
                    // The open-forms list is copied with ToList so that OnForm may close a form
                    // without changing the collection being enumerated.
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => !f.GetType().FullName.Contains("MessageBox")).ToList())
                    {
                        OnForm(form);
                    }
                }
            };
            _timer.Start();
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            // Single throws when the name matches no control or more than one, searching all
            // nested controls.
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// DoEvents lets the timer close message boxes while the condition is polled every 10 ms.
        /// The loop throws TimeoutException once the limit, 20 seconds by default, has passed.
        /// </summary>
        public static void PumpUntil(Func<bool> done, int milliseconds = 20000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                if (watch.ElapsedMilliseconds > milliseconds)
                {
                    throw new TimeoutException();
                }
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Keeps processing messages for the given time regardless of any condition, for example so
        /// that pending timer ticks and redraws can run.
        /// </summary>
        public static void Pump(int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public void Dispose()
        {
            _timer.Stop();
            _timer.Dispose();
        }
    }
}
