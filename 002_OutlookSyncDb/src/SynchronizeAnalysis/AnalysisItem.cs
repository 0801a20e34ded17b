/*
 * Plain data records tying an Outlook item's source key and entry id to a database primary key,
 * plus a subclass with two extra flags.
 */
using System;

namespace OutlookSyncDb.SynchronizeAnalysis
{
    public class AnalysisItem : IAnalysisItem
    {
        public string OutlookSourceKey { get; set; }

        public string OutlookItemEntryId { get;  set; }

        public string DbItemPrimaryKey { get;  set; }
        
        public Guid? RecurrenceMasterId { get;  set; }

        public int Id { get; set; }

        public string ConvertedEMailMessageClass { get; set; }
    }

    internal class ChangedAnalysisItem : AnalysisItem
    {
        /// <summary>
        /// The two flags are set independently of each other.
        /// </summary>
        public bool IsChangedOnOtherSide { get; set; }
        public bool IsDeletedOnOtherSide { get; set; }
    }
}
