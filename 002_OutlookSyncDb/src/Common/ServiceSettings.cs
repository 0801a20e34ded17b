/*
 * Holds the options of the background service, which AppSettings saves and loads in its own XML
 * file. The constructor assigns its defaults through the property setters, so they pass the same
 * range checks as any later assignment. Each validated setter throws ArgumentOutOfRangeException
 * rather than storing a value out of range.
 */
using OutlookSyncDb.Localization;
using System;


namespace OutlookSyncDb.Common
{
    public class ServiceSettings
    {
        private int _MinutesConnectionLivetime;
        private int _SecondsRunSyncTimerIntervall;
        private int _MinutesWaitToRunTimeout;
        private int _MinutesRunRefreshProfilesIntervall;
        private int _SecondsWaitOnErrorReconnect;
        /// <summary>
        /// Argument der ausgeführten Batch Datei bei eingeschalteter Gruppenrichtlinie bzw. terminierter Aufgabe.
        /// </summary>
        public string SyncTaskBatchArgs = string.Format("{0} {1} \"%ProfileName%\" {2}", "/sync", "/profile", "/commonsettings");

        /// <summary>
        /// Every default lies inside the range its setter allows; the 30 minutes for
        /// MinutesConnectionLivetime is exactly its upper limit. RemoteStartActivated keeps false
        /// and VerboseLogging is set to false explicitly.
        /// </summary>
        public ServiceSettings()
        {
            this.MinutesConnectionLivetime = 30;
            this.SecondsRunSyncTimerIntervall = 5;
            this.MinutesWaitToRunTimeout = 120;
            // MaxProcessCount has no setter check, so any value is kept, including zero or a
            // negative number.
            this.MaxProcessCount = 10;
            this.MinutesRunRefreshProfilesIntervall = 60;
            this.SecondsWaitOnErrorReconnect = 60;
            this.VerboseLogging = false;
            this.WebServiceUrlPrefix = "http://*:80/OutlookSyncDb/";
            this.LiveSyncActivated = true;
        }

        [LocalizedDescription("ServiceSettings_RemoteStartActivated")]
        public bool RemoteStartActivated { get; set; }
        [LocalizedDescription("ServiceSettings_LiveSyncActivated")]
        public bool LiveSyncActivated { get; set; }
        [LocalizedDescription("ServiceSettings_MinutesConnectionLivetime")]
        public int MinutesConnectionLivetime
        {
            get { return this._MinutesConnectionLivetime; }
            set
            {
                // Accepts 0 to 30 inclusive. The checks run before the assignment, so a rejected
                // value leaves the previous value in place.
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("MinutesConnectionLivetime", "Der Wert darf nicht kleiner 0 sein.");
                }
                else if (value > 30)
                {
                    throw new ArgumentOutOfRangeException("MinutesConnectionLivetime", "Der Wert darf nicht größer 30 sein.");
                }

                this._MinutesConnectionLivetime = value;
            }
        }
        [LocalizedDescription("ServiceSettings_SecondsRunSyncTimerIntervall")]
        public int SecondsRunSyncTimerIntervall
        {
            get { return this._SecondsRunSyncTimerIntervall; }
            set
            {
                // Only negative values are rejected; zero is accepted here and in the other
                // interval setters that have no upper bound.
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("SecondsRunSyncTimerIntervall", "Der Wert darf nicht kleiner 0 sein.");
                }

                this._SecondsRunSyncTimerIntervall = value;
            }
        }
        [LocalizedDescription("ServiceSettings_MinutesWaitToRunTimeout")]
        public int MinutesWaitToRunTimeout
        {
            get { return this._MinutesWaitToRunTimeout; }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("MinutesWaitToRunTimeout", "Der Wert darf nicht kleiner 0 sein.");
                }

                this._MinutesWaitToRunTimeout = value;
            }
        }
        [LocalizedDescription("ServiceSettings_MaxProcessCount")]
        public int MaxProcessCount { get; set; }
        [LocalizedDescription("ServiceSettings_MinutesRunRefreshProfilesIntervall")]
        public int MinutesRunRefreshProfilesIntervall
        {
            get { return this._MinutesRunRefreshProfilesIntervall; }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("MinutesRunRefreshProfilesIntervall", "Der Wert darf nicht kleiner 0 sein.");

                }

                this._MinutesRunRefreshProfilesIntervall = value;
            }
        }
        [LocalizedDescription("ServiceSettings_SecondsWaitOnErrorReconnect")]
        public int SecondsWaitOnErrorReconnect
        {
            get { return this._SecondsWaitOnErrorReconnect; }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("SecondsWaitOnErrorReconnect", "Der Wert darf nicht kleiner 0 sein.");

                }

                this._SecondsWaitOnErrorReconnect = value;
            }
        }
        [LocalizedDescription("ServiceSettings_VerboseLogging")]
        public bool VerboseLogging { get; set; }
        [LocalizedDescription("ServiceSettings_WebServiceUrlPrefix")]
        public string WebServiceUrlPrefix { get; set; }
    }
}
