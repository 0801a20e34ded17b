using Microsoft.Exchange.WebServices.Data;

namespace OutlookSyncDb.LiveSync
{
	/// <summary>
	/// Ein abonnierter EWS-Ordner und das Profil, das bei einer Änderung darin synchronisiert wird.
	/// </summary>
	public class FolderIdWorkItem
	{
		public FolderId FolderId { get; set; }
		public WorkItem MainWorkItem { get; set; }
	}
}
