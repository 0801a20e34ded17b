/*
 * Runs a list of analyzers one profile at a time, and for each profile whose analysis finished and
 * was not cancelled runs a SyncWorker to apply it. It collects one WorkResult per profile and
 * raises SyncComplete once after the loop ends. Each profile is guarded by a SingleRunInstance
 * keyed on its lock mutex name, so a profile already in use gets a ProfileIsUsedException result
 * instead of being processed. Progress events from analyzers and workers pass through
 * sync_ProcessChanged, which logs warnings and errors before forwarding them as ProcessChanged.
 * Run works on the caller's thread and RunAsBackgroundThread on a new STA thread, while
 * CancelAllSyncWorker sets a shared flag that the loop checks between steps.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using TelteZa.SharedDb;
using System.Diagnostics;
using System.Windows.Forms;
using OutlookSyncDb.Common;
using OutlookSyncDb.Log;
using OutlookSyncDb.Properties;
using OutlookSyncDb.SynchronizeAnalysis;
using System.Threading;
using OutlookSyncDb.SynchronizeProfile;

namespace OutlookSyncDb.SynchronizeWorker
{
    public class SynchronizeBatchWorker
    {
        /// <summary>
        /// Sets isCanceled first so doSyncBatch starts no further analysis or sync, then cancels
        /// the analyzers through AnalyseBatchWorker and each unfinished SyncWorker. With
        /// waitWhileIsDone it busy-waits for each worker but keeps processing window messages
        /// through Application.DoEvents, so the UI keeps responding.
        /// </summary>
        public void CancelAllSyncWorker(bool waitWhileIsDone)
        {
            isCanceled = true;

            AnalyseBatchWorker.CancelAllAnalyzer(analyserList, waitWhileIsDone);     

            // The worker list stays null until the first batch has started, so cancelling before
            // any run only affects the analyzers.
            if (syncWorkerList != null)
            {
                foreach (SyncWorker syncWorker in syncWorkerList)
                {
                    if (!syncWorker.IsDone)
                    {
                        syncWorker.CancelSync();

                        if (waitWhileIsDone)
                            while (!syncWorker.IsDone)
                            {
                                Application.DoEvents();
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Set by Run or RunAsBackgroundThread and read by both doSyncBatch and
        /// CancelAllSyncWorker.
        /// </summary>
        private List<Analyzer> analyserList;
        /// <summary>
        /// Recreated at the start of every batch and filled before each worker starts, so a cancel
        /// can reach a worker that is still synchronizing.
        /// </summary>
        private List<SyncWorker> syncWorkerList;
        /// <summary>
        /// Reset when a batch starts. It is checked after each fresh analysis and before each sync,
        /// so a cancel never interrupts a step from here.
        /// </summary>
        private bool isCanceled;

        public event EventHandler<StateChangedEventArgs> ProcessChanged;
        public event EventHandler<BatchWorkResultEventArgs> SyncComplete;

        /// <summary>
        /// Runs the profile's ErrorSqlScript against the profile's own database after an analysis
        /// or sync failure. Any exception is logged as ErrorScriptRaisedAnError and not rethrown,
        /// so doSyncBatch keeps going with the next profile.
        /// </summary>
        private void executeErrorSkript( Profile profile, string errorMessage )
        {
            if( !string.IsNullOrWhiteSpace( profile.DbConnection.ErrorSqlScript ) )
            {
                try
                {
                    DbConnection conn = DbProviderFactories.GetFactory( profile.DbConnection.DbProvider ).CreateConnection();
                    conn.ConnectionString = profile.DbConnection.ConnectionStringDecryptedResolved;
                    DbCommand command = conn.CreateCommand();
                    // The timeout is only assigned for providers that accept one.
                    if( Provider.SupportsCommandTimeout( profile.DbConnection.DbProvider ) )
                    {
                        command.CommandTimeout = AppSettings.Default.DbCommandTimeout;
                    }
                    // Single quotes are doubled so the text fits inside a SQL string literal, for
                    // example O'Brien becomes O''Brien. Both the *Name* and @Name@ placeholder
                    // forms are replaced with the same escaped value.
                    string errorMsg = errorMessage.Replace( "'", "''" );
                    string profileName = ( profile.ProfileName ?? string.Empty ).Replace( "'", "''" );
                    command.CommandText = profile.DbConnection.ErrorSqlScript
                        .Replace( "*ProfileName*", profileName )
                        .Replace( "@ProfileName@", profileName )
                        .Replace( "*ErrorMessage*", errorMsg )
                        .Replace( "@ErrorMessage@", errorMsg );
                    conn.Open();
                    command.ExecuteNonQuery();
                    conn.Close();
                }
                catch( Exception ex )
                {
                    profile.LogWriter.WriteWithRef( ex.Message, EventIdType.ErrorScriptRaisedAnError );
                }
            }
        }

        /// <summary>
        /// Does nothing for a null list. The thread is a background thread, so it does not keep the
        /// process alive. It copies the caller's UI culture, so resource strings and log texts use
        /// the same language. SyncComplete and progress events are raised on this new thread.
        /// </summary>
        public void RunAsBackgroundThread( List<Analyzer> analyserList )
        {
            if( analyserList == null )
                return;

            this.analyserList = analyserList;

            //läuft im Hintergrund mit setzen von: IsBackground = true
            Thread backgroundThread = new Thread( new ThreadStart( doSyncBatch ) ) { IsBackground = true, CurrentUICulture = Thread.CurrentThread.CurrentUICulture };
            // The apartment state has to be set before Start, or the call fails.
            backgroundThread.SetApartmentState( System.Threading.ApartmentState.STA );
            backgroundThread.Start();
        }

        /// <summary>
        /// Runs the whole batch synchronously, so SyncComplete has already been raised when this
        /// returns.
        /// </summary>
        public void Run( List<Analyzer> analyserList )
        {
            if( analyserList == null )
                return;

            this.analyserList = analyserList;
            doSyncBatch();
        }

        private void doSyncBatch()
        {
            // Clears a cancel left over from an earlier batch.
            isCanceled = false;

            BatchWorkResultEventArgs batchResult = new BatchWorkResultEventArgs();
            batchResult.WorkResultList = new List<WorkResult>();

            syncWorkerList = new List<SyncWorker>();

            foreach( Analyzer analyzer in analyserList )
            {
                bool isSingleRun;
                // isSingleRun comes back false when another run holds the profile's mutex.
                // Disposing the instance at the end of the using block releases the lock after
                // this profile, including when the loop breaks.
                using( new SingleRunInstance( analyzer.IgnoreIcs, analyzer.AnalyseProfile.SyncLockMutexName, out isSingleRun ) )
                {
                    WorkResult analyzerResult = null;
                    // Because both analysis and sync require isSingleRun, an in-use profile skips
                    // both. This result reaches the list through the else branch further down.
                    if( !isSingleRun )
                    {
                        analyzerResult = new WorkResult()
                        {
                            Error = new ProfileIsUsedException( Resources.ProfileIsInUseError ),
                            AnalyseResultInValid = true,
                            Result = analyzer.Result,
                        };
                        analyzer.AnalyseProfile.LogWriter.WriteAnalyseComplete( analyzerResult );
                    }

                    // The timing covers analysis plus sync, and it is the duration passed to
                    // SetLastResult.
                    Stopwatch swLaufzeit = new Stopwatch( );
                    swLaufzeit.Start( );
                    DateTime dtStartTime = DateTime.Now;

                    if( isSingleRun )
                    {
                        // A finished analysis is reused while it is newer than the threshold. For
                        // example, with a threshold of 10, an analysis at 12:00 is reused at 12:05
                        // because the cutoff is 11:55. At 12:15 the cutoff is 12:05, so the
                        // profile is analysed again.
                        bool readAnalyse = analyzer.IsDone &&
                                           analyzer.AnalyseTime.CompareTo( DateTime.Now.AddMinutes( -AppSettings.Default.AnalyseValidPastTimeThreshold ) ) > 0;

                        if( !readAnalyse )
                        {
                            analyzer.AnalyseProfile.LogWriter.WriteWithRef( Resources.AnalyseStartLog, EventIdType.AnalyseStart );

                            // Removing before adding keeps exactly one subscription when the same
                            // analyzer is run again in a later batch.
                            analyzer.ProgressChanged -= sync_ProcessChanged;
                            analyzer.ProgressChanged += sync_ProcessChanged;
                            try
                            {
                                analyzer.Analyse();
                                analyzerResult = new WorkResult()
                                {
                                    Result = analyzer.Result,
                                    Cancelled = analyzer.Cancelled,
                                    Error = null,
                                    AnalyseResultInValid = !analyzer.IsDone,
                                };
                                if( analyzer.Cancelled )
                                    batchResult.Cancelled = true;
                            }
                            catch( ThreadAbortException abEx )
                            {
                                //Thread was stoped probably by close window!
                                analyzerResult = new WorkResult()
                                {
                                    Error = abEx,
                                    Cancelled = analyzer.Cancelled,
                                    Result = analyzer.Result,
                                    AnalyseResultInValid = true,
                                };
                                // ResetAbort stops the abort from ending the thread, so the loop
                                // continues and SyncComplete is still raised.
                                Thread.ResetAbort();
                            }
                            catch( Exception ex )
                            {
                                analyzerResult = new WorkResult()
                                {
                                    Error = ex,
                                    Cancelled = analyzer.Cancelled,
                                    Result = analyzer.Result,
                                    AnalyseResultInValid = true,
                                };
                                executeErrorSkript( analyzer.AnalyseProfile, LogWriter.GetErrorDescription( ex ) );
                            }
                            finally
                            {
                                // A caught exception is stored as an Error last result right away.
                                // A clean or cancelled analysis leaves the last result to the sync
                                // step or the abort branch below.
                                if( analyzerResult.Error != null && !(analyzerResult.Error is ProfileIsUsedException) )
                                {
                                    swLaufzeit.Stop( );
                                    analyzer.AnalyseProfile.SetLastResult( dtStartTime, swLaufzeit.Elapsed, SyncResult.Error );
                                }
                                analyzer.AnalyseProfile.LogWriter.WriteAnalyseComplete( analyzerResult );
                            }
                            // When the batch was cancelled during the analysis, the profile is
                            // recorded as Aborted and the loop ends. For this profile no
                            // WorkResult is added and InitAndResetLists is skipped, and the
                            // remaining profiles are not processed.
                            if( isCanceled )
                            {
                                swLaufzeit.Stop( );
                                analyzer.AnalyseProfile.SetLastResult( dtStartTime, swLaufzeit.Elapsed, SyncResult.Aborted );
                                break;
                            }
                        }
                    }

                    WorkResult workerResult = null;

                    // The sync runs only with the lock held, a complete analysis, and no cancel at
                    // either the analyzer or the batch level.
                    if( isSingleRun && !analyzer.Cancelled && analyzer.IsDone && !isCanceled )
                    {
                        SyncWorker syncWorker = new SyncWorker( analyzer );
                        // The worker is added before Synchronize, so CancelAllSyncWorker can
                        // cancel it while it is running.
                        syncWorkerList.Add( syncWorker );

                        syncWorker.ProgressChanged += sync_ProcessChanged;

                        try
                        {
                            analyzer.AnalyseProfile.LogWriter.WriteWithRef( string.Format( Resources.SyncStartLog, analyzer.AnalyseProfile.ProfileName ), EventIdType.SyncStart );

                            syncWorker.Synchronize();
                            workerResult = new WorkResult()
                            {
                                Result = analyzer.Result,
                                Cancelled = syncWorker.Cancelled,
                                Error = null,
                                WarningType = syncWorker.Warning,
                            };
                            if( syncWorker.Cancelled )
                                batchResult.Cancelled = true;
                        }
                        catch( ThreadAbortException abEx )
                        {
                            //Thread was stoped probably by close window!
                            workerResult = new WorkResult()
                            {
                                Error = abEx,
                                Cancelled = analyzer.Cancelled,
                                Result = analyzer.Result,
                            };
                            // As in the analysis step, the abort is reset so the remaining
                            // profiles still run.
                            Thread.ResetAbort();
                        }
                        catch( Exception ex )
                        {
                            workerResult = new WorkResult()
                            {
                                Error = ex,
                                Cancelled = syncWorker.Cancelled,
                                Result = analyzer.Result,
                            };
                            executeErrorSkript( analyzer.AnalyseProfile, LogWriter.GetErrorDescription( ex ) );
                        }
                        finally
                        {
                            swLaufzeit.Stop( );
                            // The precedence is Error, then Warnings, then WarningSavedIcs, then
                            // Aborted, then Success. For example, a cancelled worker that reported
                            // Warnings is stored as Warnings.
                            SyncResult syncResult = SyncResult.Success;
                            if( workerResult.Error != null )
                                syncResult = SyncResult.Error;
                            else if( workerResult.WarningType == SyncWarningType.Warnings )
                                syncResult = SyncResult.Warnings;
                            else if( workerResult.WarningType == SyncWarningType.WarningSavedIcs )
                                syncResult = SyncResult.WarningSavedIcs;
                            else if( workerResult.Cancelled )
                                syncResult = SyncResult.Aborted;
                            analyzer.AnalyseProfile.SetLastResult( dtStartTime, swLaufzeit.Elapsed, syncResult );
                            analyzer.AnalyseProfile.LogWriter.WriteSyncComplete( workerResult, swLaufzeit.Elapsed );
                            // Adding the result in finally gives every started sync exactly one
                            // entry in the batch result.
                            batchResult.WorkResultList.Add( workerResult );
                        }
                    }
                    else
                        batchResult.WorkResultList.Add( analyzerResult ?? new WorkResult()
                        {
                            Result = analyzer.Result,
                            Cancelled = analyzer.Cancelled || isCanceled,
                            Error = null,
                            AnalyseResultInValid = !analyzer.IsDone,
                        } );
                    // The analyzer's lists are reset after each profile, whether or not it was
                    // synchronized.
                    analyzer.InitAndResetLists();
                }
            }
            // SyncComplete is raised even after a cancel break, with the results gathered up to
            // that point.
            OnSyncComplete( batchResult );
        }

        protected void OnProgressChanged(StateChangedEventArgs e)
        {
            if( ProcessChanged != null )
                ProcessChanged( this, e );
        }

        protected void OnSyncComplete(BatchWorkResultEventArgs e)
        {
            if( SyncComplete != null)
                SyncComplete( this, e );
        }

        /// <summary>
        /// Messages that are not Plain are written to the log of the sending analyzer's or worker's
        /// profile. Warning maps to WarningRaised, and every other non-Plain type maps to
        /// ErrorRisedEx. All messages are then forwarded unchanged. The handler runs on whatever
        /// thread the batch is using.
        /// </summary>
        private void sync_ProcessChanged(object sender, StateChangedEventArgs e)
        {
            if( e.Type != MessageType.Plain )
            {
                Profile p = new Profile();
                if( sender is Analyzer )
                    p = ( (Analyzer) sender ).AnalyseProfile;
                else if( sender is SyncWorker )
                    p = ( (SyncWorker) sender ).Profile;
                EventIdType et = e.Type == MessageType.Warning ? EventIdType.WarningRaised : EventIdType.ErrorRisedEx;
                p.LogWriter.WriteWithRef( e.Description, et );
            }
            OnProgressChanged(e);
        }
    }
}
