/*
 * Runs as a Windows service that, depending on the shared service settings, drives live
 * synchronization through SyncTaskRunner and accepts remote start requests through WebServer.
 * OnStart switches AppSettings to the common settings before it reads ServiceSettings, so both
 * flags come from the shared store. OnStop stops and drops whichever part was started. Pause and
 * continue reach only the task runner, so the web server keeps listening while the service is
 * paused.
 */
using System;
using System.ServiceProcess;
using OutlookSyncDb;
using OutlookSyncDb.Common;
using OutlookSyncDb.LiveSync;
using OutlookSyncDb.Log;

namespace OutlookSyncDbService
{
    /// <summary>
    /// Der Dienst: Live-Sync (SyncTaskRunner), wenn ServiceSettings.LiveSyncActivated, und Fernstart über
    /// HTTP (WebServer), wenn ServiceSettings.RemoteStartActivated. Er arbeitet wie die gestarteten
    /// Synchronisationen (/commonsettings) mit den gemeinsamen Einstellungen.
    /// </summary>
    public class LiveSyncService : ServiceBase
    {
        private SyncTaskRunner syncTaskRunner;
        private WebServer webServer;

        public LiveSyncService()
        {
            ServiceName = "OutlookSyncDbService";
            CanPauseAndContinue = true;
        }

        protected override void OnStart(string[] args)
        {
            AppSettings.UseCommonSettings = true;
            ServiceSettings settings = AppSettings.Default.ServiceSettings;

            if (settings.LiveSyncActivated)
            {
                syncTaskRunner = new SyncTaskRunner();
                syncTaskRunner.Start();
            }

            if (settings.RemoteStartActivated)
            {
                try
                {
                    webServer = new WebServer();
                    webServer.Listen();
                }
                catch (Exception ex)
                {
                    // A web server that fails to start is logged and dropped, so the service still
                    // starts, with live sync if that is enabled, and OnStop skips it.
                    webServer = null;
                    LogWriter.Write(string.Format("Der Webserver konnte nicht an {0} gestartet werden!", settings.WebServiceUrlPrefix), ex, EventIdType.WebServiceError);
                }
            }
        }

        protected override void OnStop()
        {
            if (syncTaskRunner != null)
            {
                syncTaskRunner.Stop();
                // After stopping, the runner is disposed and cleared, so a later OnStart creates a
                // fresh one.
                syncTaskRunner.Dispose();
                syncTaskRunner = null;
            }
            if (webServer != null)
            {
                webServer.ShutDown();
                webServer = null;
            }
        }

        protected override void OnPause()
        {
            // The null-conditional calls make pause and continue do nothing when live sync was
            // never started.
            syncTaskRunner?.Pause();
        }

        protected override void OnContinue()
        {
            syncTaskRunner?.Continue();
        }
    }
}
