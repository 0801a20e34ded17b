/*
 * Drains a queue of profile work packages raised by a notification subscriber and runs the sync
 * executable as a separate process for each package, each on its own thread. Notifications enqueue
 * a package unless one with the same Uid is already queued or waiting for its locks. A
 * non-repeating timer dequeues as many packages as the process limit allows and re-arms itself
 * after each tick unless paused, while a repeating timer refreshes the subscriptions. Each worker
 * waits for two named mutexes before starting the process and puts its package back into the queue
 * when the run does not end with exit code 0.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using System.Threading;
using System.Security.AccessControl;
using System.Security.Principal;
using OutlookSyncDb.Log;
using OutlookSyncDb.Common;
using Timer = System.Timers.Timer;

namespace OutlookSyncDb.LiveSync
{
    /// <summary>
    /// Start must be called after construction to arm both timers; Pause and Continue only stop and
    /// restart the timers, while Stop also disconnects the subscriber.
    /// </summary>
    public class SyncTaskRunner : IDisposable
    {
        /// <summary>
        /// Shared by the notification handler, the run timer and the worker threads; duplicates per
        /// Uid are kept out by the checks in the handler and before requeueing.
        /// </summary>
        ConcurrentQueue<WorkPackage> toSyncQueue;
        /// <summary>
        /// Uids of dequeued packages whose worker is still waiting for its mutexes; it is a plain
        /// list, so every access locks on the list itself, and the handler takes the same lock to
        /// check it.
        /// </summary>
        List<Guid> waitToSyncList;
        NotificationSubscriber notificationSubscriber;
        ServiceSettings settings;
        Timer runSyncTimer;
        Timer refreshTimer;
        /// <summary>
        /// Read in the run timer's finally block to decide whether the one-shot timer is re-armed.
        /// </summary>
        bool isPaused;
        // Laufende, von diesem Runner gestartete Prozesse; unter Mono heißen alle verwalteten Prozesse
        // "mono-sgen", so dass die Suche nach dem Prozessnamen sie nicht findet.
        int runningProcessCount;

        /// <summary>
        /// Das gestartete Synchronisationsprogramm: OutlookSyncDb.exe aus dem eigenen Ordner.
        /// </summary>
        public string SyncExecutablePath { get; set; } = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), Constants.AssemblyNameCodeBase);

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the two timers are disposed; setting the fields to null keeps a second Dispose call
        /// from disposing them again.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (runSyncTimer != null)
                {
                    runSyncTimer.Dispose();
                    runSyncTimer = null;
                }
                if (refreshTimer != null)
                {
                    refreshTimer.Dispose();
                    refreshTimer = null;
                }
            }
        }

        #endregion

        /// <summary>
        /// Any exception is only logged, so fields assigned after the failing step stay null.
        /// </summary>
        public SyncTaskRunner()
        {
            try
            {
                settings = AppSettings.Default.ServiceSettings;

                toSyncQueue = new ConcurrentQueue<WorkPackage>();
                waitToSyncList = new List<Guid>();

                notificationSubscriber = new NotificationSubscriber(settings);
                notificationSubscriber.NotificationReceived += notificationSubscriber_NotificationReceived;

                // Interval settings are converted to milliseconds, for example 10 seconds give
                // 10000 ms and 5 minutes give 300000 ms; AutoReset false makes each run tick fire
                // once until it is restarted.
                runSyncTimer = new Timer(settings.SecondsRunSyncTimerIntervall * 1000) { AutoReset = false, Enabled = false };
                runSyncTimer.Elapsed += runSyncTimer_Elapsed;

                // Repeating, so a refresh tick can fire while the previous refresh is still
                // running.
                refreshTimer = new Timer(settings.MinutesRunRefreshProfilesIntervall * 60000) { AutoReset = true, Enabled = false };
                refreshTimer.Elapsed += refreshTimer_Elapsed;
            }
            catch (Exception ex)
            {
                LogWriter.Write("Fehler bei Initalisierung des SyncTaskRunners!", ex, EventIdType.LiveSyncGeneralError);
            }
        }

        public void Pause()
        {
            stopTimers();
        }

        public void Continue()
        {
            startTimers();
        }

        public void Start()
        {
            try
            {
                startTimers();

                // The refresh timer first fires only after a full interval, so this starts an
                // initial refresh at once on a separate thread and lets Start return without
                // waiting for it.
                Thread refreshThread = new Thread(() => notificationSubscriber.TryRefreshSubscriptions());
                refreshThread.Start();
            }
            catch (Exception ex)
            {
                LogWriter.Write("Fehler beim Start des SyncTaskRunners!", ex, EventIdType.LiveSyncGeneralError);
            }
        }

        public void Stop()
        {
            try
            {
                stopTimers();

                notificationSubscriber.DisconnectAll();
            }
            catch (Exception ex)
            {
                LogWriter.Write("Fehler beim Stop des SyncTaskRunners!", ex, EventIdType.LiveSyncGeneralError);
            }
        }

        private void startTimers()
        {
            isPaused = false;
            runSyncTimer.Start();
            refreshTimer.Start();
        }

        private void stopTimers()
        {
            // The flag is set before stopping so a run tick already in progress does not restart
            // the timer from its finally block.
            isPaused = true;
            runSyncTimer.Stop();
            refreshTimer.Stop();
        }

        void refreshTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // A false result is only logged as a skipped refresh; the next tick tries again.
                if (!notificationSubscriber.TryRefreshSubscriptions())
                    LogWriter.Write("Einlesen der Profile und Aktualisierung der Abos wurde übersprungen, da der vorherige Aktualisierungsvorgang noch nicht abgeschlossen ist.", EventIdType.LiveSyncSubscriptionRefreshSkipped);
            }
            catch (Exception ex)
            {
                LogWriter.Write("Fehler beim Aktualisieren der Profile!", ex, EventIdType.LiveSyncGeneralError);
            }
        }

        void runSyncTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // The process limit is checked against the larger of the processes found by name
                // and the runner's own counter, taken once per tick.
                int processCount = Math.Max(Process.GetProcessesByName(Path.GetFileNameWithoutExtension(Constants.AssemblyNameCodeBase)).Count(), runningProcessCount);

                int taskCount = 0;
                // Each started thread counts against the limit, for example with MaxProcessCount 4
                // and one process already running at most three packages are dequeued in this tick
                // and the rest wait for a later tick.
                while (toSyncQueue.Count > 0 && processCount + taskCount < settings.MaxProcessCount)
                {
                    WorkPackage workPackage;
                    // If TryDequeue fails, an error is logged only when items still remain in the
                    // queue.
                    if (toSyncQueue.TryDequeue(out workPackage))
                    {
                        Thread syncTaskRunnerThread = new Thread(startSyncTasksAndWaitForExit);

                        syncTaskRunnerThread.Start(workPackage);
                        taskCount++;

                        LogWriter.Write("Synchronisationsaufgabe aus Warteschlange entnommen und Thread gestartet.", EventIdType.LiveSyncDequeueWorkItem,
                                new NameValuePair("Profil", workPackage.MainWorkItem.ProfileName),
                                new NameValuePair("Start", DateTime.Now),
                                new NameValuePair("DequeueAt", workPackage.CreateTime),
                                new NameValuePair("QueueCount", toSyncQueue.Count),
                                new NameValuePair("ThreadId", syncTaskRunnerThread.ManagedThreadId));
                    }
                    else if (toSyncQueue.Count > 0)
                        LogWriter.Write($"Fehler! Element konnte nicht aus der Warteschlange entfernt werden.", EventIdType.LiveSyncDequeueError);
                }

                if (toSyncQueue.Count > 0)
                    LogWriter.Write("Nicht alle Elemente wurde aus der Warteschlange entfernt, da die maximale Anzahl der Prozesse überschritten wurde.", EventIdType.LiveSyncNotDequeueWorkItem, new NameValuePair("ProcessCount", processCount), new NameValuePair("QueueCount", toSyncQueue.Count));
            }
            catch (Exception ex)
            {
                LogWriter.Write("Fehler bei der Ausführung der Synchronisationsaufgabe!", ex, EventIdType.LiveSyncRunSyncError);
            }
            finally
            {
                // Re-arming here, after the tick's work, keeps ticks from overlapping, and it also
                // happens after an exception.
                if (!isPaused)
                    runSyncTimer.Start();
            }
        }

        void notificationSubscriber_NotificationReceived(object sender, NotificationReceivedEventArgs e)
        {
            try
            {
                bool isAlreadyInWaitToSync = false;
                // Both checks and the enqueue happen under one lock, so two notifications for the
                // same Uid arriving at once cannot both enqueue it.
                lock (waitToSyncList)
                {
                    // Falls das das gleiche Profilabo bereits in anderen Threads in die Warteschlange für die Synchronisation eingereiht wurde,
                    // dann wollen wir in diesem Fall nichts anderes machen.
                    if (toSyncQueue.Any(x => x.MainWorkItem.Uid == e.WorkItem.MainWorkItem.Uid))
                        isAlreadyInWaitToSync = true;

                    // Falls das das gleiche Profilabo bereits im anderen Thread auf die Abarbeitung der Synchronisation wartet, dann
                    // wollen wir in diesem Fall nichts anderes machen.
                    if (waitToSyncList.Any(x => x == e.WorkItem.MainWorkItem.Uid))
                        isAlreadyInWaitToSync = true;

                    if (!isAlreadyInWaitToSync)
                        toSyncQueue.Enqueue(e.WorkItem);
                }
            }
            catch (Exception ex)
            {
                LogWriter.Write("Fehler beim Einfügen des Arbeitselements in die Warteschlange!", ex, EventIdType.LiveSyncGeneralError);
            }
        }

        /// <summary>
        /// Grants full control to the world SID so that processes running under other accounts can
        /// open the same named mutex; initialOwned false means the caller must still wait on it.
        /// </summary>
        private static Mutex getMutexWithSecuritySettings(string mutexName)
        {
            Mutex mutex = new Mutex(false, mutexName);

            MutexSecurity mutSec = new MutexSecurity();
            MutexAccessRule rule = new MutexAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null), MutexRights.FullControl, AccessControlType.Allow);
            mutSec.AddAccessRule(rule);

            try
            {
                mutex.SetAccessControl(mutSec);
            }
            catch (PlatformNotSupportedException)
            {
                // Mono kennt keine Zugriffsrechte auf Mutexe; der Mutex ist ohne sie nutzbar.
            }

            return mutex;
        }

        private bool startSyncProcessAndWait(WorkPackage workPackage)
        {
            // Get all needed parameter for the current thread at the start. Preventing access on null object at the end of this function.
            string profileName;
            string liveSyncMutexName;
            string syncMutexName;
            Guid workItemUid = Guid.Empty;

            profileName = workPackage.MainWorkItem.ProfileName;
            liveSyncMutexName = workPackage.MainWorkItem.LiveSyncLockMutexName;
            syncMutexName = workPackage.MainWorkItem.SyncLockMutexName;
            workItemUid = workPackage.MainWorkItem.Uid;

            // Stays false unless the process ran and exited with code 0; every false result makes
            // the caller put the package back into the queue.
            bool success = false;

            string profileArg = null;
            // The %ProfileName% placeholder is replaced in the configured arguments, for example
            // "-p %ProfileName%" with profile Sales gives "-p Sales"; without a setting the
            // process starts with no arguments.
            if (settings.SyncTaskBatchArgs != null)
                profileArg = settings.SyncTaskBatchArgs.Replace("%ProfileName%", profileName);

            Mutex liveSyncMutex = null;
            Mutex syncMutex = null;

            bool liveSyncMutexAquired = false;
            bool syncMutexAquired = false;
            bool syncMutexReleased = false;
            bool liveSyncMutexReleased = false;

            try
            {
                ProcessStartInfo processStartInfo = new ProcessStartInfo(SyncExecutablePath)
                {
                    Arguments = profileArg
                };

                using (Process syncTaskProcess = new Process() { StartInfo = processStartInfo })
                {
                    liveSyncMutex = getMutexWithSecuritySettings(liveSyncMutexName);
                    syncMutex = getMutexWithSecuritySettings(syncMutexName);

                    // The Uid is listed while the worker blocks on the mutexes, so notifications
                    // for the same profile are not queued during the wait.
                    if (workItemUid != Guid.Empty)
                        lock (waitToSyncList)
                            waitToSyncList.Add(workItemUid);

                        // Each wait may take up to MinutesWaitToRunTimeout minutes, and the second
                        // wait runs even if the first timed out, so the worst case is twice that;
                        // a mutex left by an exited owner throws AbandonedMutexException here.
                        liveSyncMutexAquired = liveSyncMutex.WaitOne(settings.MinutesWaitToRunTimeout*60000);
                        syncMutexAquired = syncMutex.WaitOne(settings.MinutesWaitToRunTimeout*60000);

                    if (workItemUid != Guid.Empty)
                        lock (waitToSyncList)
                            waitToSyncList.Remove(workItemUid);

                    // Both locks are needed; if either wait timed out the process is not started
                    // and the false result leads to a requeue.
                    if (liveSyncMutexAquired && syncMutexAquired)
                    {
                        syncTaskProcess.Start();
                        Interlocked.Increment(ref runningProcessCount);

                        LogWriter.Write("Synchronisation gestartet.", EventIdType.LiveSyncSyncStart, new NameValuePair("Profil", profileName), new NameValuePair("PID", syncTaskProcess.Id), new NameValuePair("ThreadId", Thread.CurrentThread.ManagedThreadId));

                        // The sync mutex is held only across the process start, while the
                        // live-sync mutex stays held until the child exits, so another waiter on
                        // the sync mutex name can proceed as soon as the child runs.
                        syncMutex.ReleaseMutex();
                        syncMutexReleased = true;

                        syncTaskProcess.WaitForExit();
                        // The counter tracks processes between start and exit and feeds the limit
                        // check in the run timer.
                        Interlocked.Decrement(ref runningProcessCount);
                        liveSyncMutex.ReleaseMutex();
                        liveSyncMutexReleased = true;

                        if (syncTaskProcess.ExitCode == 0)
                            success = true; 

                        if (settings.VerboseLogging)
                            LogWriter.Write("Synchronisation beendet.", EventIdType.LiveSyncSyncEnd, new NameValuePair("Profil", profileName), new NameValuePair("PID", syncTaskProcess.Id), new NameValuePair("ExitCode", syncTaskProcess.ExitCode), new NameValuePair("ThreadId", Thread.CurrentThread.ManagedThreadId));
					}
					else
                        LogWriter.Write("Timeout für Start der Synchronisation.", EventIdType.LiveSyncSyncStartTimeout, new NameValuePair("Profil", profileName), new NameValuePair("ThreadId", Thread.CurrentThread.ManagedThreadId));
                }
            }
            catch (AbandonedMutexException)
            {
                success = false; // Damit wir neue Synchronisationen wieder starten und nicht ewig im Warteschlange bleiben
                // When WaitOne throws this, the abandoned mutex becomes owned by this thread, but
                // its acquired flag stays false, so the finally block releases it.
                LogWriter.Write("Der Mutex wurde nicht freigegeben. Dies wird meist dadurch verursacht, dass der Prozess über den Task-Manager beendet wurde.", EventIdType.LiveSyncAbandonedMutexException, new NameValuePair("Profil", profileName), new NameValuePair("ThreadId", Thread.CurrentThread.ManagedThreadId));
            }
            catch (Exception ex)
            {
                success = false; // Damit wir neue Synchronisationen wieder starten und nicht ewig im Warteschlange bleiben
                LogWriter.Write("Fehler beim Starten der Synchronisation.", ex, EventIdType.LiveSyncException, new NameValuePair("Profil", profileName), new NameValuePair("ThreadId", Thread.CurrentThread.ManagedThreadId));
            }
            finally
            {
                // Removing the Uid again covers an exception thrown between adding it and the
                // normal removal.
                lock (waitToSyncList)
                    if (waitToSyncList.Contains(workItemUid))
                        waitToSyncList.Remove(workItemUid);

                // Any mutex not yet released is released here; releasing one this thread never
                // acquired, as after a timeout, throws, and that is logged as a warning before the
                // mutex is disposed either way.
                if (syncMutex != null)
                {
                    if (!syncMutexReleased)
                    {
                        try
                        {
                            syncMutex.ReleaseMutex();
                        }
                        catch (Exception ex)
                        {
                            LogWriter.Write("Synchronisations-Mutex konnte nicht freigegeben werden!", ex, EventIdType.LiveSyncMutexWarning1);
                        }
                    }
                    syncMutex.Dispose();
                }

                if (liveSyncMutex != null)
                {
                    if (!liveSyncMutexReleased)
                    {
                        try
                        {
                            liveSyncMutex.ReleaseMutex();
                        }
                        catch (Exception ex)
                        {
                            LogWriter.Write("LiveSync-Mutex konnte nicht freigegeben werden!", ex, EventIdType.LiveSyncMutexWarning2);
                        }
                    }
                    liveSyncMutex.Dispose();
                }
            }

            return success;
        }

        /// <summary>
        /// Thread entry for each dequeued package; arg is the WorkPackage passed to Thread.Start.
        /// </summary>
        private void startSyncTasksAndWaitForExit(object arg)
        {
            try
            {
                WorkPackage profilePair = (WorkPackage)arg;
                if (!startSyncProcessAndWait(profilePair))
                {
                    // Am Ende der Synchronisation soll die Profilaufgabe wieder angehängt werden,
                    // aber wir wollen nicht doppelte Aufgaben anhängen, deshalb prüfen wir vor
                    // dem Anhängen ob die Profilaufgabe bereits in der Warteschlange eingereiht wurde.
                    if (!toSyncQueue.Any(x => x.MainWorkItem.Uid == profilePair.MainWorkItem.Uid))
                    {
                        LogWriter.Write("Synchronisationaufgabe wird zurück in Warteschlange eingereiht, da die Synchronisation nicht erfolgreich war.", EventIdType.LiveSyncAddToQueue, new NameValuePair("Profil", profilePair.MainWorkItem.ProfileName), new NameValuePair("ThreadId", Thread.CurrentThread.ManagedThreadId));
                        toSyncQueue.Enqueue(profilePair);
                    }
                    else
                    {
                        LogWriter.Write("Synchronisationsaufgabe wird trotz eines Fehlers nicht zurück in die Warteschlange eingereiht, da bereits in Warteschlange vorhanden.", EventIdType.LiveSyncNotAddToQueue, new NameValuePair("Profil", profilePair.MainWorkItem.ProfileName), new NameValuePair("ThreadId", Thread.CurrentThread.ManagedThreadId));
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged here so that a failing worker thread does not end the
                // process with an unhandled exception.
                LogWriter.Write("Fehler beim Start der Synchronisationsaufgabe!", ex, EventIdType.LiveSyncGeneralError);
            }
        }
    }
}
