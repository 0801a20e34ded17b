using System.Diagnostics;

namespace OutlookSyncDb.Shared
{
    public static class EventLogTask
    {
        /// <summary>
        /// Legt die Ereignisquelle des Programms in seinem Protokoll an (braucht Administratorrechte).
        /// </summary>
        public static void CreateLog()
        {
            if (!EventLog.SourceExists(SharedConstants.EventLogSource, "."))
                EventLog.CreateEventSource(new EventSourceCreationData(SharedConstants.EventLogSource, SharedConstants.EventLogName));
        }
    }
}
