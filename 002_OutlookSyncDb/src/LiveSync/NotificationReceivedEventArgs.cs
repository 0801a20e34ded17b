using System;

namespace OutlookSyncDb.LiveSync
{
	/// <summary>
	/// Eine Änderungsbenachrichtigung: das einzureihende Arbeitspaket des betroffenen Profils.
	/// </summary>
	public class NotificationReceivedEventArgs : EventArgs
	{
		public WorkPackage WorkItem { get; set; }
	}
}
