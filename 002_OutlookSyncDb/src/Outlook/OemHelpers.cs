using TelteZa.TelFix;

namespace OutlookSyncDb.Oem
{
    /// <summary>
    /// Settings an OEM edition sets over the application's own. Only the Outlook layer reads them
    /// (OutlookItem's phone fields), so the file lies beside it.
    /// </summary>
    public static class OemHelpers
    {
        private static readonly OemSettings settings = new OemSettings();

        public static OemSettings Settings { get { return settings; } }
    }

    public class OemSettings
    {
        /// <summary>TelFix parse settings of the OEM edition; null: the application's settings apply.</summary>
        public IParseSettings TelFixSettings { get; set; }
    }
}
