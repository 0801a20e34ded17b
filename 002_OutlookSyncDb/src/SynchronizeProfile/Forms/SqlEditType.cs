namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    /// <summary>Which commands the UserDefinedSqlForm edits.</summary>
    public enum SqlEditType
    {
        SelectCommand,
        InsertUpdateDeleteCommand
    }
}
