/*
 * Bundles a WorkItem copied from a profile with a subscription id or sync reason, stamped with the
 * local time. Its properties can only be set through GetWorkPackage.
 */
using System;

namespace OutlookSyncDb.LiveSync
{
	public class WorkPackage
	{
		public WorkItem MainWorkItem { get; private set; }
		public DateTime CreateTime { get; private set; }
		public string SubscriptionIdOrSyncReason { get; private set; }

		/// <summary>
		/// A null profile still yields a package, but its MainWorkItem is null.
		/// </summary>
		public static WorkPackage GetWorkPackage(IWorkItem profile, string subsciptionIdOrSyncReason)
		{
			return new WorkPackage
			{
				MainWorkItem = WorkItem.GetWorkItem(profile),
				SubscriptionIdOrSyncReason = subsciptionIdOrSyncReason,
				CreateTime = DateTime.Now
			};
		}

	}
}
