/*
 * Runs a list of analyzers one after another, either on the caller's thread through Run or on a
 * new background STA thread through RunAsBackgroundThread; both paths end in doAnalyseBatch. For
 * each analyzer it takes the profile's named lock, runs Analyse while forwarding progress, writes
 * a log entry and collects a WorkResult. When the loop ends it raises AnalyseComplete once with
 * all results. A static set shared by all instances records which analyzers are analysing right
 * now, so CancelAllAnalyzer can wait for them from another thread.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using OutlookSyncDb.Log;
using OutlookSyncDb.Properties;
using OutlookSyncDb.SynchronizeWorker;

namespace OutlookSyncDb.SynchronizeAnalysis
{
    /// <summary>
    /// Analysiert eine Liste von Profilen nacheinander (ohne zu synchronisieren), jedes unter der
    /// Sperre seines Profils; meldet den Fortschritt und am Ende je Profil ein WorkResult.
    /// </summary>
    public class AnalyseBatchWorker
    {
        /// <summary>
        /// Locked on itself because the batch thread adds and removes entries while a cancelling
        /// thread reads them.
        /// </summary>
        private static readonly HashSet<Analyzer> runningAnalyzers = new HashSet<Analyzer>();

        private List<Analyzer> analyzerList;

        public event EventHandler<StateChangedEventArgs> ProcessChanged;
        public event EventHandler<BatchWorkResultEventArgs> AnalyseComplete;

        /// <summary>
        /// Bricht alle noch laufenden Analysen der Liste ab; mit waitWhileIsDone erst nach deren Ende zurück.
        /// </summary>
        public static void CancelAllAnalyzer(List<Analyzer> analyzerList, bool waitWhileIsDone)
        {
            if (analyzerList == null)
                return;
            foreach (var analyzer in analyzerList)
            {
                if (analyzer.IsDone)
                    continue;
                analyzer.CancelAnalyse();
                // Waits until doAnalyseBatch has removed the analyzer in its finally block.
                // DoEvents keeps the calling UI thread pumping messages, and the 20 ms sleep keeps
                // the loop from spinning. An analyzer that has not started yet is not in the set,
                // so the wait ends at once for it.
                while (waitWhileIsDone && isRunning(analyzer))
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
            }
        }

        private static bool isRunning(Analyzer analyzer)
        {
            lock (runningAnalyzers)
                return runningAnalyzers.Contains(analyzer);
        }

        public void RunAsBackgroundThread(List<Analyzer> analyzerList)
        {
            if (analyzerList == null)
                return;
            this.analyzerList = analyzerList;
            // The new thread takes the caller's UI culture so that localised resources match.
            // Events on this path are raised on that thread, so UI handlers must marshal back to
            // their own thread.
            var thread = new Thread(doAnalyseBatch) { IsBackground = true, CurrentUICulture = Thread.CurrentThread.CurrentUICulture };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public void Run(List<Analyzer> analyzerList)
        {
            if (analyzerList == null)
                return;
            this.analyzerList = analyzerList;
            doAnalyseBatch();
        }

        private void doAnalyseBatch()
        {
            var batchResult = new BatchWorkResultEventArgs { WorkResultList = new List<WorkResult>() };
            foreach (var analyzer in analyzerList)
            {
                WorkResult result;
                bool isSingleRun;
                // If another process or thread holds the profile's lock, isSingleRun is false. The
                // analyzer is then not run, and its result carries a ProfileIsUsedException and is
                // marked invalid.
                using (new SingleRunInstance(false, analyzer.AnalyseProfile.SyncLockMutexName, out isSingleRun))
                {
                    if (!isSingleRun)
                    {
                        result = new WorkResult { Error = new ProfileIsUsedException(Resources.ProfileIsInUseError), AnalyseResultInValid = true, Result = analyzer.Result };
                    }
                    else
                    {
                        lock (runningAnalyzers)
                            runningAnalyzers.Add(analyzer);
                        analyzer.ProgressChanged += analyzer_ProgressChanged;
                        try
                        {
                            analyzer.AnalyseProfile.LogWriter.WriteWithRef(Resources.AnalyseStartLog, EventIdType.AnalyseStart);
                            analyzer.Analyse();
                            // An analysis that returned without finishing, for example after a
                            // cancel, marks the result invalid.
                            result = new WorkResult { Result = analyzer.Result, Cancelled = analyzer.Cancelled, AnalyseResultInValid = !analyzer.IsDone };
                        }
                        catch (Exception ex)
                        {
                            result = new WorkResult { Error = ex, Cancelled = analyzer.Cancelled, Result = analyzer.Result, AnalyseResultInValid = true };
                        }
                        finally
                        {
                            // Runs even when Analyse throws, so a failed analyzer stops forwarding
                            // progress to this worker and no longer counts as running.
                            analyzer.ProgressChanged -= analyzer_ProgressChanged;
                            lock (runningAnalyzers)
                                runningAnalyzers.Remove(analyzer);
                        }
                    }
                }
                analyzer.AnalyseProfile.LogWriter.WriteAnalyseComplete(result);
                batchResult.WorkResultList.Add(result);
                // A cancelled analyzer ends the batch: the analyzers after it get no result, and
                // the batch is flagged as cancelled.
                if (result.Cancelled)
                {
                    batchResult.Cancelled = true;
                    break;
                }
            }
            AnalyseComplete?.Invoke(this, batchResult);
        }

        private void analyzer_ProgressChanged(object sender, StateChangedEventArgs e)
        {
            // Passes the analyzer on as the sender, so listeners can tell which profile made
            // progress.
            ProcessChanged?.Invoke(sender, e);
        }
    }
}
