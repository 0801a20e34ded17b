using System;
using System.Threading;

namespace OutlookSyncDb.SynchronizeWorker
{
    /// <summary>
    /// Sperre eines Profils über einen benannten Mutex, damit ein Profil nie in zwei Läufen
    /// (Programmfenster, Befehlszeile, Dienst) gleichzeitig synchronisiert wird. Freigegeben mit Dispose.
    /// </summary>
    public sealed class SingleRunInstance : IDisposable
    {
        private Mutex mutex;
        private bool owned;

        /// <param name="waitForRelease">wahr: auf das Ende des anderen Laufs warten, statt sofort aufzugeben</param>
        /// <param name="mutexName">Name der Sperre (Profile.SyncLockMutexName)</param>
        /// <param name="isSingleRun">wahr, wenn die Sperre erlangt wurde</param>
        public SingleRunInstance(bool waitForRelease, string mutexName, out bool isSingleRun)
        {
            mutex = new Mutex(false, mutexName);
            try
            {
                owned = waitForRelease ? mutex.WaitOne() : mutex.WaitOne(0);
            }
            catch (AbandonedMutexException)
            {
                // Der vorige Besitzer wurde beendet, ohne freizugeben: die Sperre gehört nun uns.
                owned = true;
            }
            isSingleRun = owned;
        }

        public void Dispose()
        {
            if (mutex == null)
                return;
            if (owned)
                mutex.ReleaseMutex();
            mutex.Dispose();
            mutex = null;
        }
    }
}
