using DevExpress.Data.Filtering;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraSplashScreen;
using OutlookSyncDb.Common;
using OutlookSyncDb.Log;
using OutlookSyncDb.SynchronizeAnalysis;
using OutlookSyncDb.SynchronizeProfile;
using System;
using System.Collections.Concurrent;
using System.Windows.Forms;

namespace OutlookSyncDb
{
    internal class ProfileIsUsedException : Exception
    {
        public ProfileIsUsedException(string message) : base(message)
        {
        }
    }

    public class WorkResult
    {
        public Exception Error { get; set; }

        public AnalyseDisplayResult Result { get; set; }

        public bool AnalyseResultInValid { get; set; }

        public bool Cancelled { get; set; }

        public SynchronizeWorker.SyncWarningType WarningType { get; set; }
    }
}
