namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    /// <summary>What the XmlEditorDialog edits: a request body (XML or JSON) or an XSLT style sheet.</summary>
    public enum XmlEditType
    {
        Xml,
        Xslt,
        Json
    }
}
