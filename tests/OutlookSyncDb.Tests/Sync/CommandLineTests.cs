/*
 * Runs Program.Main through reflection with real command-line arguments, then checks the exit code
 * it returns, the Windows event log entries it writes, and the state it leaves behind. main sets
 * both upgrade flags before looking up Program in the assembly that holds SilentWorker and
 * invoking Main. logged then scans the event log for an entry of a given id written since a start
 * time. The sync tests first build a table, a mailbox and a saved profile with SyncTestSupport.
 * After calling main, they compare the mailbox contents and the profile's ICS parameter.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using OutlookSyncDb.Common;
using OutlookSyncDb.Log;
using OutlookSyncDb.Shared;
using OutlookSyncDb.SynchronizeWorker;
using Xunit;

namespace OutlookSyncDb.Tests.Sync
{
    /// <summary>
    /// Program.Main's command line: exit codes, the evaluation refusal, /resetics.
    /// </summary>
    public class CommandLineTests
    {
        /// <summary>
        /// Program.Main as started from the command line. The settings count as upgraded already: under
        /// Mono, Settings.Upgrade without an earlier version stores every setting empty.
        /// </summary>
        private static int main(params string[] args)
        {
            OutlookSyncDb.Properties.Settings.Default.PreviousSettingsUpgraded = true;
            OutlookSyncDb.Properties.SettingsBehavior.Default.PreviousSettingsUpgraded = true;
            // Passing true makes GetType throw rather than return null, so a missing Program type
            // fails here and not later at GetMethod.
            var program = typeof(SilentWorker).Assembly.GetType("OutlookSyncDb.Program", true);
            // Main is looked up among both public and non-public static members, and it is invoked
            // with a null target, so it must be static.
            var method = program.GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
            // The string array is wrapped in an object array because it is Main's single
            // parameter; the boxed result is unboxed as the exit code.
            return (int)method.Invoke(null, new object[] { args });
        }

        private static bool logged(EventIdType id, DateTime since)
        {
            // The EventLog is disposed after one pass over its entries. The one-second slack
            // covers TimeWritten's whole-second resolution, so an entry written in the same second
            // as start is still found.
            using (var log = new EventLog(SharedConstants.EventLogName))
                return log.Entries.Cast<EventLogEntry>().Any(x => x.InstanceId == (int)id && x.TimeWritten >= since.AddSeconds(-1));
        }

        [Fact]
        public void Unparsable_arguments_end_with_exit_code_12()
        {
            // Taking the time before the call keeps older entries with the same id from satisfying
            // the check, apart from the one-second slack.
            var start = DateTime.Now;
            Assert.Equal(12, main("/nonsense"));
            Assert.True(logged(EventIdType.GeneralError, start));
        }

        [Fact]
        public void In_evaluation_the_command_line_refuses_to_sync_and_logs_it()
        {
            using (var t = new SyncTestSupport(SilentSyncTests.Sqlite))
            {
                t.AddRow("Meier", "Anna");
                var profile = t.SaveProfile("Ews");
                var start = DateTime.Now;

                // Main still returns 0 when the evaluation restriction refuses the sync; the
                // refusal shows only as the event log entry and the empty mailbox.
                Assert.Equal(0, main("/sync", "/profile", profile.ProfileName));

                Assert.True(logged(EventIdType.EvalRestrictionError, start));
                Assert.Empty(t.ContactItems);
            }
        }

        [Fact]
        public void Resetics_clears_the_incremental_state_so_the_next_sync_reads_everything()
        {
            using (var t = new SyncTestSupport(SilentSyncTests.Sqlite))
            {
                t.AddRow("Meier", "Anna");
                var profile = t.SaveProfile("Ews");
                t.Sync(profile);
                // The first sync leaves a non-empty ICS parameter in the profile, which is what
                // /resetics has to clear.
                Assert.False(string.IsNullOrEmpty(profile.GetIcsParameter()));

                Assert.Equal(0, main("/resetics", "/profile", profile.ProfileName));

                // The reset leaves null, not an empty string, so the next sync reads the whole
                // folder.
                Assert.Null(profile.GetIcsParameter());
                // the full read finds the synchronised contact again and changes nothing
                var result = t.Sync(profile).WorkResultList.Single().Result;
                // No adds or deletes means the full read matched the existing contact to its row
                // instead of creating a duplicate on either side.
                Assert.Equal(0, result.AddOutlook + result.AddDb + result.DeleteOutlook + result.DeleteDb);
                Assert.Equal(new[] { "Meier" }, t.LastNamesInMailbox);
                // The full read stores fresh ICS state again.
                Assert.False(string.IsNullOrEmpty(profile.GetIcsParameter()));
            }
        }

        [Fact]
        public void Resetics_with_commonsettings_resets_the_profile_of_the_shared_profile_folder()
        {
            using (var t = new SyncTestSupport(SilentSyncTests.Sqlite))
            {
                t.AddRow("Meier", "Anna");
                var profile = t.SaveProfile("Ews");
                t.Sync(profile);
                // a program started without the switch: per-user settings and profile folder
                AppSettings.UseCommonSettings = false;
                AppSettings.Default.Load();
                try
                {
                    Assert.Equal(0, main("/resetics", "/profile", profile.ProfileName, "/commonsettings"));
                }
                finally
                {
                    // Common settings are restored and reloaded even if Main throws, so the
                    // profile check below and later tests read the shared folder again.
                    AppSettings.UseCommonSettings = true;
                    AppSettings.Default.Load();
                }
                Assert.Null(profile.GetIcsParameter());
            }
        }
    }
}
