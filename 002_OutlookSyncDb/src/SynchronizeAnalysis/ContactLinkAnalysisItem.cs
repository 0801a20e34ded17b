using OutlookSyncDb.SynchronizeProfile;

namespace OutlookSyncDb.SynchronizeAnalysis
{
    /// <summary>
    /// Ein Item aus der Status-DB eines verknüpften Kontaktprofils.
    /// </summary>
    public class ContactLinkAnalysisItem : AnalysisItem
    {
        public Profile LinkedContactProfile { get; set; }
    }
}
