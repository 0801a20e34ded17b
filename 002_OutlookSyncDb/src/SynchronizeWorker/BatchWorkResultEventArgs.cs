using System;
using System.Collections.Generic;

namespace OutlookSyncDb.SynchronizeWorker
{
    /// <summary>
    /// Ergebnis eines Stapellaufs: je Profil ein WorkResult; Cancelled, wenn ein Lauf abgebrochen wurde.
    /// </summary>
    public class BatchWorkResultEventArgs : EventArgs
    {
        public List<WorkResult> WorkResultList { get; set; }

        public bool Cancelled { get; set; }
    }
}
