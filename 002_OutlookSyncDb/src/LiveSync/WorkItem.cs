/*
 * Holds a profile's name, its two mutex names and its Uid. GetWorkItem copies these four values
 * from any IWorkItem into a new WorkItem and returns null when given null.
 */
using System;

namespace OutlookSyncDb.LiveSync
{
	public class WorkItem : IWorkItem
	{
		public string ProfileName { get; set; }
		public string LiveSyncLockMutexName { get; set; }
		public string SyncLockMutexName { get; set; }
		public Guid Uid { get; set; }

		public static WorkItem GetWorkItem(IWorkItem profile)
		{
			if (profile != null)
			{
				return new WorkItem { ProfileName = profile.ProfileName, SyncLockMutexName = profile.SyncLockMutexName, LiveSyncLockMutexName = profile.LiveSyncLockMutexName, Uid = profile.Uid };
			}
			else
				return null;

		}
	}
}
