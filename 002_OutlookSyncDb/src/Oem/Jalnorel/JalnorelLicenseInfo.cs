/*
 * Holds the outcome of a license check, which is a state and a license count. It also maps the
 * state to a German status text for display.
 */
namespace OutlookSyncDb.Oem.Jalnorel
{
	/// <summary>
	/// The JALNOREL license info
	/// </summary>
	public class JalnorelLicenseInfo
	{
		/// <summary>
		/// Gets or sets the license state
		/// </summary>
		public LicenseState State { get; set; }

		/// <summary>
		/// Gets or sets the licensesCount
		/// </summary>
		public short LicenseCount { get; set; }

		/// <summary>
		/// Gets the state text
		/// </summary>
		public string StateText
		{
			get
			{
				switch (this.State)
				{
					case LicenseState.Valid:
						return "Gültig";
					case LicenseState.InvalidResponse:
						return "Lizenz ungültig";
					case LicenseState.InvalidTime:
						return "Ungültiger Zeitstempel";
					case LicenseState.InvalidHash:
						return "Ungültige Prüfsumme";
					case LicenseState.ConnectionFailed:
						return "Keine Verbindung zum Lizenzserver";
					// LicenseCount is set only for Valid results and stays 0 for every failure
					// state. Any state without a case here yields an empty string.
					default:
						return string.Empty;
				}
			}
		}
	}
}
