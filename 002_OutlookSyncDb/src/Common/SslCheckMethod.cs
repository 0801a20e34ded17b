namespace OutlookSyncDb.Common
{
    /// <summary>
    /// Prüfung des Server-Zertifikats bei HTTPS-Verbindungen (siehe NetHelper).
    /// </summary>
    public enum SslCheckMethod
    {
        Default,
        ValidOrSelfSigned,
        NoCheck
    }
}
