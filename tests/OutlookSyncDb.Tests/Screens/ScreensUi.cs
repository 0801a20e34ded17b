using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace OutlookSyncDb.Tests.Screens
{
    /// <summary>
    /// The screens need an X display under Mono: without DISPLAY one Xvfb is started for the run.
    /// A modal dialog is answered from a timer, as a user would answer it, while the call that
    /// opened it waits.
    /// </summary>
    internal static class ScreensUi
    {
        private static readonly object gate = new object();
        private static Process xvfb;

        public static void EnsureDisplay()
        {
            lock (gate)
            {
                if (Type.GetType("Mono.Runtime") == null || !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY")))
                    return;
                // Xvfb picks a free display and writes its number once it accepts connections; when
                // another server takes the same number at the same moment it gives up: try again.
                string number = null;
                for (int attempt = 0; attempt < 5 && string.IsNullOrWhiteSpace(number); attempt++)
                {
                    xvfb = Process.Start(new ProcessStartInfo("Xvfb", "-displayfd 1 -screen 0 1400x1000x24 -nolisten tcp") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
                    number = xvfb.StandardOutput.ReadLine();
                }
                Environment.SetEnvironmentVariable("DISPLAY", ":" + number.Trim());
                EventHandler stop = (s, e) => { try { xvfb.Kill(); } catch (InvalidOperationException) { } };
                AppDomain.CurrentDomain.ProcessExit += stop;
                AppDomain.CurrentDomain.DomainUnload += stop; // the runner's test domain
            }
        }

        public static T Field<T>(object form, string name) =>
            (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

        /// <summary>
        /// Runs the steps one after another on the open forms: each step waits for a form of its
        /// kind (a predicate on the open forms) and acts on it.
        /// </summary>
        public static System.Windows.Forms.Timer Answer(params (Func<Form, bool> which, Action<Form> act)[] steps)
        {
            int next = 0;
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                if (next >= steps.Length) { timer.Stop(); return; }
                var form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && steps[next].which(f));
                if (form == null) return;
                // Acted on after the tick: a dialog the step opens is answered by the next tick.
                var act = steps[next++].act;
                form.BeginInvoke(new Action(() => act(form)));
            };
            timer.Start();
            return timer;
        }

        public static Func<Form, bool> Of<T>() => f => f is T;

        /// <summary>A left click at a point of the control, as the window system hands it on.</summary>
        public static void Click(Control control, System.Drawing.Point at)
        {
            var wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (int msg in new[] { 0x201, 0x202 }) // WM_LBUTTONDOWN, WM_LBUTTONUP
                wndProc.Invoke(control, new object[] { Message.Create(control.Handle, msg, (IntPtr)(msg == 0x201 ? 1 : 0), (IntPtr)(at.Y << 16 | at.X)) });
        }

        /// <summary>A message box (the system's form) answered with the given button.</summary>
        public static (Func<Form, bool>, Action<Form>) MessageBoxAnswer(DialogResult result) =>
            (f => f.GetType().Name.Contains("MessageBox"), f => f.DialogResult = result);
    }
}
