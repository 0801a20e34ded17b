namespace OutlookSyncDb.Oem.Jalnorel
{
	/// <summary>
	/// Indicates license state
	/// </summary>
	public enum LicenseState
	{
		/// <summary>
		/// Valid
		/// </summary>
		Valid,

		/// <summary>
		/// Invalid response
		/// </summary>
		InvalidResponse,

		/// <summary>
		/// Invalid time
		/// </summary>
		InvalidTime,

		/// <summary>
		/// Invalid hash
		/// </summary>
		InvalidHash,

		/// <summary>
		/// Connection failed
		/// </summary>
		ConnectionFailed
	}
}
