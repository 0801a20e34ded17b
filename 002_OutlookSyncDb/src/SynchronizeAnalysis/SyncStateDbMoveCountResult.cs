/*
 * Holds the outcome counts of one migration run and turns them into a multi-line German summary.
 * The constructor sets every count at once, the properties stay settable, and ResultText rebuilds
 * the text from the current values on each read.
 */
namespace OutlookSyncDb.SynchronizeAnalysis
{
    class SyncStateDbMoveCountResult
    {
        /// <summary>
        /// Arguments map by position, so callers must keep this order: success, already moved, in
        /// use, source missing, errors, delete errors.
        /// </summary>
        public SyncStateDbMoveCountResult(int movedSuccessCount, int movedSkipedIsAlreadyMovedCount, int movedSkipedIsInUseCount, int movedSourceNotPresentCount, int errorCount, int deletedErrorCount)
        {
            MovedSuccessCount = movedSuccessCount;
            MovedSkippedIsAlreadyMovedCount = movedSkipedIsAlreadyMovedCount;
            MovedSkippedIsInUseCount = movedSkipedIsInUseCount;
            MovedSourceNotPresentCount = movedSourceNotPresentCount;
            ErrorCount = errorCount;
            DeleteErrorCount = deletedErrorCount;
        }
        public int MovedSuccessCount { get; set; }
        public int MovedSkippedIsAlreadyMovedCount { get; set; }
        public int MovedSkippedIsInUseCount { get; set; }
        public int MovedSourceNotPresentCount { get; set; }
        public int ErrorCount { get; set; }
        public int DeleteErrorCount{ get; set; }
        public string ResultText
        {
            get
            {
                // The heading, success and already-migrated lines always appear, even at zero; the
                // other lines follow only for counts above zero. Counts 3,1,0,0,2,0 give five
                // lines: heading, success 3, already migrated 1, errors 2, event-viewer hint.
                string res = string.Format("Migration durchgeführt!\r\nErfolgreich migriert: {0}", MovedSuccessCount);
                res += string.Format("\r\nÜbersprungen (bereits migriert): {0}", MovedSkippedIsAlreadyMovedCount);
                if(MovedSourceNotPresentCount>0)
                {
                    res += string.Format("\r\nÜbersprungen (keine Status vorhanden): {0}", MovedSourceNotPresentCount);
                }
                if(MovedSkippedIsInUseCount>0)
                {
                    res += string.Format("\r\nÜbersprungen (Profil in Benutzung): {0}", MovedSkippedIsInUseCount);
                }
                if(DeleteErrorCount>0)
                {
                    res += string.Format("\r\nLöschen der Quelldatenbank fehlgeschlagen: {0}", DeleteErrorCount);
                }
                if(ErrorCount>0)
                {
                    res += string.Format("\r\nFehler: {0}\r\nFehlerdetails finden Sie in der Ereignisanzeige!", ErrorCount);
                }
                return res;
            }

        }
    }
}
