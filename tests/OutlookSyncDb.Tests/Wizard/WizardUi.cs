using System;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace OutlookSyncDb.Tests.Wizard
{
    /// <summary>
    /// Forms of the wizard tests need an X display under Mono: without DISPLAY one Xvfb is started
    /// for the test run. Helpers reach the forms' controls as a user would: by their fields.
    /// </summary>
    /// <summary>
    /// Closes any message box a form opens while a test drives it (a modal box would stop the
    /// test run) and keeps its caption, so the test can fail on it.
    /// </summary>
    internal sealed class MessageBoxWatch : IDisposable
    {
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 250 };
        public readonly System.Collections.Generic.List<string> Shown = new System.Collections.Generic.List<string>();

        public MessageBoxWatch()
        {
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().FullName.Contains("MessageBox")).ToList())
                {
                    Shown.Add(box.Text);
                    box.Close();
                }
            };
            timer.Start();
        }

        public void Dispose() => timer.Dispose();
    }

    internal static class WizardUi
    {
        private static readonly object gate = new object();
        private static Process xvfb;

        public static void EnsureDisplay()
        {
            lock (gate)
            {
                if (Type.GetType("Mono.Runtime") == null || !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY")))
                    return;
                // -displayfd: Xvfb picks a free display and writes its number once it accepts clients.
                xvfb = Process.Start(new ProcessStartInfo("Xvfb", "-displayfd 1 -screen 0 1400x1000x24 -nolisten tcp -terminate")
                    { UseShellExecute = false, RedirectStandardOutput = true });
                Environment.SetEnvironmentVariable("DISPLAY", ":" + xvfb.StandardOutput.ReadLine().Trim());
                AppDomain.CurrentDomain.ProcessExit += (s, e) => { try { xvfb.Kill(); } catch (InvalidOperationException) { } };
            }
        }

        public static T Field<T>(object form, string name) =>
            (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

        public static void Click(object form, string buttonField) => Field<Button>(form, buttonField).PerformClick();

        /// <summary>Picks a provider in PickDbConnectionDialog's combo box (its items are the dialog's own provider names).</summary>
        public static void SelectProvider(Form dialog, string invariantName)
        {
            var providers = Field<DevExpress.XtraEditors.ComboBoxEdit>(dialog, "providerComboBoxEdit");
            providers.SelectedItem = providers.Properties.Items.Cast<object>()
                .Single(p => (string)p.GetType().GetProperty("InvariantName").GetValue(p) == invariantName);
        }

        /// <summary>Lets the form handle queued messages (layout, binding, painting).</summary>
        public static void Pump()
        {
            for (int i = 0; i < 3; i++)
                Application.DoEvents();
        }

        /// <summary>A SQLite file with a contacts table; returns its path.</summary>
        public static string NewContactsDb()
        {
            string path = Path.Combine(Path.GetTempPath(), $"osdb-wizard-{Guid.NewGuid():N}.sqlite");
            using (var connection = new SQLiteConnection($"Data Source={path}"))
            {
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = "CREATE TABLE contacts (id INTEGER PRIMARY KEY AUTOINCREMENT, FullName TEXT, BodyField01 TEXT, BodyField02 TEXT);" +
                        "INSERT INTO contacts (FullName, BodyField01, BodyField02) VALUES ('Ada Lovelace', 'Analyst', 'London');";
                    command.ExecuteNonQuery();
                }
            }
            return path;
        }
    }
}
