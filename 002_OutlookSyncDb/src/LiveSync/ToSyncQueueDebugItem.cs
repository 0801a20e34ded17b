/*
 * Plain record of a queued sync entry: profile name, creation time, and subscription id or sync
 * reason.
 */
using System;

namespace OutlookSyncDb.LiveSync
{
	public class ToSyncQueueDebugItem
	{
		public string ProfileName { get; set; }
		public DateTime CreateTime { get; set; }
		public string SubscriptionIdOrSyncReason { get; set; }
	}
}
