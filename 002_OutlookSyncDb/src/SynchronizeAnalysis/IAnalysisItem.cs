using System;

namespace OutlookSyncDb.SynchronizeAnalysis
{
    /// <summary>
    /// Ein Element des Abgleichs: die Schlüssel eines Outlook-Items und seiner DB-Zeile.
    /// </summary>
    public interface IAnalysisItem
    {
        int Id { get; set; }
        string OutlookSourceKey { get; set; }
        string OutlookItemEntryId { get; set; }
        string DbItemPrimaryKey { get; set; }
        Guid? RecurrenceMasterId { get; set; }
        string ConvertedEMailMessageClass { get; set; }
    }

    /// <summary>
    /// Eine geänderte oder gelöschte Ausnahme einer Serie.
    /// </summary>
    public interface IOccurrenceItem
    {
        int Id { get; set; }
        Guid MasterId { get; set; }
        int RecurrenceIndex { get; set; }
        string DbItemPrimaryKey { get; set; }
    }
}
