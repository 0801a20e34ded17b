/*
 * Runs SyncTaskRunner and NotificationSubscriber against the temporary store, with the fake script
 * recording each sync start. Every test writes service settings first, saves live EWS profiles,
 * starts the runner, and then keeps writing items until the expected starts show up. The tests
 * check that only the changed profile starts, that a failed exit code causes another start, that
 * MaxProcessCount keeps runs from overlapping, that changes made during a pause lead to one start
 * after Continue, and that refreshing subscriptions drops profiles that are no longer live.
 */
using System.Collections.Generic;
using System.Linq;
using OutlookSyncDb.LiveSync;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.SynchronizeProfile;
using Xunit;

namespace OutlookSyncDb.Tests.LiveSync
{
    public class SyncTaskRunnerTests
    {
        [Fact]
        public void StoreChange_StartsTheSyncCommandOfTheChangedProfileOnly()
        {
            using (var support = new LiveSyncTestSupport())
            {
                LiveSyncTestSupport.WriteServiceSettings(s => { });
                support.SaveEwsProfile("Live Kontakte", "anna@example.test", p => { });
                var calendarId = support.Store.GetMailbox("anna@example.test").GetDefaultFolder("Calendar").Id;
                // The second profile resolves its folder by id to the calendar, while the first
                // stays on default contacts, so a calendar write must start only the second.
                support.SaveEwsProfile("Live Termine", "anna@example.test", p => { p.EwsFolder.FolderMethod = FolderResolveMethodEws.FolderId; p.EwsFolder.UniqueId = calendarId; });

                using (var runner = new SyncTaskRunner { SyncExecutablePath = support.ScriptPath })
                {
                    runner.Start();
                    Assert.True(LiveSyncTestSupport.WaitFor(() => support.StartedCommands.Length > 0, 30, () => support.WriteItem("anna@example.test", "Calendar", "Neu")));
                    runner.Stop();
                }

                // Every recorded start belongs to the calendar profile, with /commonsettings
                // appended after the profile name.
                Assert.All(support.StartedCommands, x => Assert.Equal("/sync|/profile|Live Termine|/commonsettings|", x));
            }
        }

        [Fact]
        public void FailedSync_IsStartedAgainWithoutNewChange()
        {
            // The script ends with exit code 12, a non-zero result the runner treats as a failed
            // sync.
            using (var support = new LiveSyncTestSupport(12))
            {
                LiveSyncTestSupport.WriteServiceSettings(s => { });
                support.SaveEwsProfile("Live Fehler", "fritz@example.test", p => { });

                using (var runner = new SyncTaskRunner { SyncExecutablePath = support.ScriptPath })
                {
                    runner.Start();
                    Assert.True(LiveSyncTestSupport.WaitFor(() => support.StartedCommands.Length > 0, 30, () => support.WriteItem("fritz@example.test", "Contacts", "Neu")));
                    int first = support.StartedCommands.Length;
                    // No new item is written here, so a further start within ten seconds can only
                    // come from the failed run being started again.
                    Assert.True(LiveSyncTestSupport.WaitFor(() => support.StartedCommands.Length > first, 10));
                    runner.Stop();
                }
            }
        }

        [Fact]
        public void MaxProcessCount_KeepsSyncProcessesApart()
        {
            using (var support = new LiveSyncTestSupport())
            {
                LiveSyncTestSupport.WriteServiceSettings(s => s.MaxProcessCount = 1);
                string log = System.IO.Path.Combine(support.Folder, "runs.txt");
                // The replacement script logs "start" and "end" around a two-second sleep; $3 is
                // the profile name, the third argument after /sync and /profile.
                System.IO.File.WriteAllText(support.ScriptPath, "#!/bin/sh\necho \"start $3\" >> '" + log + "'\nsleep 2\necho \"end $3\" >> '" + log + "'\n");
                support.SaveEwsProfile("Live Eins", "gina@example.test", p => { });
                support.SaveEwsProfile("Live Zwei", "gina@example.test", p => p.EwsFolder.WellKnowFolderName = DefaultFolderType.Calendar);
                System.Func<string[]> runs = () => System.IO.File.Exists(log) ? System.IO.File.ReadAllLines(log) : new string[0];

                using (var runner = new SyncTaskRunner { SyncExecutablePath = support.ScriptPath })
                {
                    runner.Start();
                    // The retry writes only to folders whose profile hasn't started yet, so
                    // neither profile is triggered more often than needed.
                    Assert.True(LiveSyncTestSupport.WaitFor(() => runs().Contains("end Live Eins") && runs().Contains("end Live Zwei"), 90, () =>
                    {
                        if (!runs().Contains("start Live Eins"))
                            support.WriteItem("gina@example.test", "Contacts", "A");
                        if (!runs().Contains("start Live Zwei"))
                            support.WriteItem("gina@example.test", "Calendar", "B");
                    }));
                    runner.Stop();
                }
                // Waits past the two-second sleep of a run that may still be going, so its end
                // line is in the log before it is read.
                System.Threading.Thread.Sleep(2500);

                var lines = runs();
                // With one process at a time, the log must pair up as "start X" then "end X".
                // Example: start Eins, end Eins, start Zwei, end Zwei passes, while start Eins,
                // start Zwei would fail at the first pair.
                for (int i = 0; i + 1 < lines.Length; i += 2)
                    Assert.Equal(lines[i].Replace("start ", "end "), lines[i + 1]);
            }
        }

        [Fact]
        public void PausedRunner_QueuesAProfileOnceAndStartsItOnContinue()
        {
            using (var support = new LiveSyncTestSupport())
            {
                LiveSyncTestSupport.WriteServiceSettings(s => { });
                support.SaveEwsProfile("Live Pause", "bert@example.test", p => { });

                using (var runner = new SyncTaskRunner { SyncExecutablePath = support.ScriptPath })
                {
                    runner.Start();
                    Assert.True(LiveSyncTestSupport.WaitFor(() => support.StartedCommands.Length > 0, 30, () => support.WriteItem("bert@example.test", "Contacts", "Erst")));
                    // Lets starts caused by the repeated retry writes settle before counting.
                    System.Threading.Thread.Sleep(1500);
                    int before = support.StartedCommands.Length;

                    runner.Pause();
                    support.WriteItem("bert@example.test", "Contacts", "Eins");
                    support.WriteItem("bert@example.test", "Contacts", "Zwei");
                    System.Threading.Thread.Sleep(2500);
                    // While paused, the two writes start nothing.
                    Assert.Equal(before, support.StartedCommands.Length);

                    runner.Continue();
                    Assert.True(LiveSyncTestSupport.WaitFor(() => support.StartedCommands.Length > before, 10));
                    System.Threading.Thread.Sleep(2500);
                    runner.Stop();
                    // The two writes made during the pause lead to exactly one start after
                    // Continue.
                    Assert.Equal(before + 1, support.StartedCommands.Length);
                }
            }
        }
    }

    public class NotificationSubscriberTests
    {
        [Fact]
        public void Refresh_SubscribesPerMailboxAndDropsProfilesNoLongerLive()
        {
            using (var support = new LiveSyncTestSupport())
            {
                LiveSyncTestSupport.WriteServiceSettings(s => { });
                var carla = support.SaveEwsProfile("Live Carla", "carla@example.test", p => { });
                var dora = support.SaveEwsProfile("Live Dora", "dora@example.test", p => { });
                // Of the four profiles, only the first two qualify: one isn't live and one uses a
                // non-EWS logon, so neither may appear among the notifications.
                support.SaveEwsProfile("Nicht live", "carla@example.test", p => p.LiveSync = false);
                support.SaveEwsProfile("Rdo live", "carla@example.test", p => p.OutlookConnection.Logon = LogonMethod.OutlookDefaultLogon);

                var received = new List<string>();
                var subscriber = new NotificationSubscriber(OutlookSyncDb.Common.AppSettings.Default.ServiceSettings);
                // The event can be raised on another thread, so every access to the list takes the
                // same lock.
                subscriber.NotificationReceived += (s, e) => { lock (received) received.Add(e.WorkItem.MainWorkItem.ProfileName); };
                Assert.True(subscriber.TryRefreshSubscriptions());

                support.WriteItem("dora@example.test", "Contacts", "Dora");
                Assert.True(LiveSyncTestSupport.WaitFor(() => { lock (received) return received.Count > 0; }, 10));
                support.WriteItem("carla@example.test", "Contacts", "Carla");
                Assert.True(LiveSyncTestSupport.WaitFor(() => { lock (received) return received.Contains("Live Carla"); }, 10));
                lock (received)
                {
                    // Distinct keeps the order of first arrival, and each wait ends before the
                    // next write, so the second mailbox's profile comes first.
                    Assert.Equal(new[] { "Live Dora", "Live Carla" }, received.Distinct());
                    received.Clear();
                }

                dora.LiveSync = false;
                dora.SaveToFile(false, false);
                // After the profile is saved with LiveSync off, the refresh must drop its
                // subscription while keeping the other profile's.
                Assert.True(subscriber.TryRefreshSubscriptions());
                support.WriteItem("dora@example.test", "Contacts", "Dora 2");
                support.WriteItem("carla@example.test", "Contacts", "Carla 2");
                Assert.True(LiveSyncTestSupport.WaitFor(() => { lock (received) return received.Count > 0; }, 10));
                // Gives a late notification for the dropped profile time to arrive before the
                // final check.
                System.Threading.Thread.Sleep(1500);
                subscriber.DisconnectAll();
                lock (received)
                    Assert.Equal(new[] { "Live Carla" }, received.Distinct());
            }
        }
    }
}
