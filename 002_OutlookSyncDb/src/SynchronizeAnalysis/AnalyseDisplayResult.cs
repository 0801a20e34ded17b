using OutlookSyncDb.Properties;

namespace OutlookSyncDb.SynchronizeAnalysis
{
  /// <summary>
  /// Hilfsklasse zur Aggregation eines Analyseresultates
  /// </summary>
  public class AnalyseDisplayResult
  {
    /// <summary>
    /// All counts start at zero until the caller fills them in.
    /// </summary>
    public AnalyseDisplayResult(string profilename)
    {
      this.Profilename = profilename;
    }
    #region Public Properties
    /// <summary>
    /// Hinzugefügte Outlook Items
    /// </summary>
    public int AddOutlook
    {
      get;
      set;
    }
    /// <summary>
    /// Hinzugefügte Softphone Items
    /// </summary>
    public int AddDb
    {
      get;
      set;
    }
    /// <summary>
    /// Geänderte Outlook Items
    /// </summary>
    public int ChangeOutlook
    {
      get;
      set;
    }
    /// <summary>
    /// Geänderte Softphone Items
    /// </summary>
    public int ChangeDb
    {
      get;
      set;
    }
    /// <summary>
    /// Gelöschte Outlook Items
    /// </summary>
    public int DeleteOutlook
    {
      get;
      set;
    }
    /// <summary>
    /// Gelöschte Softphone Items
    /// </summary>
    public int DeleteDb
    {
      get;
      set;
    }
    /// <summary>
    /// Gesamtsumme Outlook Items
    /// </summary>
    public string OutlookItemsCount
    {
      get;
      set;
    }
    /// <summary>
    /// Gesamtsumme Softphone Items
    /// </summary>
    public int DbItemsCount
    {
      get;
      set;
    }
    /// <summary>
    /// Synchronisationsrichtung
    /// </summary>
    public SyncDirection Direction
    {
      get;
      set;
    }
    public string Profilename
    {
      get;
      set;
    }
    public int DbAddModifiedOccurrencesCount { get; set; }
    public int DbChangedModifiedOccurrencesCount { get; set; }
    public int DbDeletedOccurrencesCount { get; set; }
    public int DbResetedOccurrencesCount { get; set; }
    public int OutlookModifiedOccurrencesCount { get; set; }
    public int OutlookDeletedOccurrencesCount { get; set; }
    public int OutlookResetRecurrenceCount { get; set; }
    #endregion
    #region Public Methods
    /// <summary>
    /// Builds the summary text for the chosen direction, showing only the side or sides that
    /// direction synchronises.
    /// </summary>
    public override string ToString()
    {
      string result = string.Empty;
      // The same AnalyseCountResult format serves both sides, so it must take the side label as
      // {0}, then the add, change and delete counts as {1} to {3}.
      string outlookString = string.Format(Resources.AnalyseCountResult, Resources.AnalyseOutlookCountDes, this.AddOutlook, this.ChangeOutlook, this.DeleteOutlook);
      string dbString = string.Format(Resources.AnalyseCountResult, Resources.AnalyseDbCountDes, this.AddDb, this.ChangeDb, this.DeleteDb);
      // Both side totals are always formatted, even when the switch below leaves one of them out.
      string outlookSumChanges = string.Format(Resources.AnalyseCountSumOutlook,this.OutlookItemsCount);
      string dbSumChanges = string.Format(Resources.AnalyseCountSumDb, this.DbItemsCount);
      switch (this.Direction)
      {
        case SyncDirection.Both:
          // Both totals come first, followed by the per-side detail lines, Outlook before Db.
          result = outlookSumChanges + dbSumChanges  + System.Environment.NewLine + outlookString + System.Environment.NewLine + dbString;
          break;
        // A one-way direction shows the total of the side it reads and the counts of the side it writes.
        case SyncDirection.FromOutlookToDb:
          result = outlookSumChanges +  System.Environment.NewLine + dbString;
          break;
        case SyncDirection.FromDbToOutlook:
          result = dbSumChanges + System.Environment.NewLine + outlookString;
          break;
        // Any other direction value yields an empty string rather than an exception.
        default:
          break;
      }
      return result;
    }
    #endregion
  }
}
