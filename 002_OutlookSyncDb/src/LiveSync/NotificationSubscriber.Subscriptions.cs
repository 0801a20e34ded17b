using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Exchange.WebServices.Data;
using OutlookSyncDb.Ews;
using OutlookSyncDb.Log;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.SynchronizeProfile;

namespace OutlookSyncDb.LiveSync
{
	public partial class NotificationSubscriber
	{
		/// <summary>
		/// Liest die Profile neu ein und gleicht die Abonnements ab: je Postfach (gleiche Anmeldung,
		/// gleicher Server bzw. gleiche Autodiscover-Adresse, gleicher Stellvertreter) eine Verbindung
		/// mit einem Streaming-Abonnement über die EWS-Ordner aller aktiven Live-Sync-Profile.
		/// Unveränderte Postfächer behalten ihre Verbindung, geänderte werden neu abonniert, nicht mehr
		/// benötigte geschlossen. Ein Postfach, das gerade nicht erreichbar ist, behält sein altes Abo.
		/// </summary>
		private void refreshSubscriptions()
		{
			var groups = Profile.GetProfileList(true)
				.Where(x => x.LiveSync && x.OutlookConnection.OutlookConnectorType == ConnectorType.Ews)
				.GroupBy(getMailboxGroupingKey)
				.ToList();

			foreach (var group in groups)
			{
				try
				{
					subscribeMailbox(group.Key, group.ToList());
				}
				catch (Exception ex)
				{
					LogWriter.Write("Abonnement konnte nicht erstellt werden. Neuer Versuch beim nächsten Einlesen der Profile.", ex, EventIdType.LiveSyncSubscriptionError, new NameValuePair("Profile", string.Join(", ", group.Select(x => x.ProfileName))));
				}
			}

			List<SubscriptionConnectionPair> unusedPairs;
			lock (allSubscriptionConnectionPairList)
			{
				unusedPairs = allSubscriptionConnectionPairList.Where(x => !groups.Any(g => g.Key == x.GroupingKey)).ToList();
				unusedPairs.ForEach(x => allSubscriptionConnectionPairList.Remove(x));
			}
			unusedPairs.ForEach(unsubscribeAndClose);
		}

		private static string getMailboxGroupingKey(Profile profile)
		{
			var c = profile.OutlookConnection;
			string server = c.EwsUseServiceUrl ? c.EwsServiceUrlResolved : c.EwsAutodiscoverEmailAddressResolved;
			string delegator = c.EwsUseDelegateAccess ? c.EwsDelegatorsEmailAddressResolved : "#";
			return string.Format("{0}|{1}|{2}",
				SubscriptionConnectionPair.GetConnectionGroupingKey(c.EwsUseImpersonation, c.EwsImpersonationIdResolved, c.EwsUseOtherCredentials, c.EwsUsernameResolved, c.EwsDomainResolved),
				(server ?? string.Empty).Trim().ToLower(), (delegator ?? string.Empty).Trim().ToLower());
		}

		private static string describe(IEnumerable<FolderIdWorkItem> list)
		{
			return string.Join(";", list.Select(x => string.Format("{0}|{1}|{2}", x.MainWorkItem.Uid, x.MainWorkItem.ProfileName, x.FolderId.UniqueId)).OrderBy(x => x));
		}

		private void subscribeMailbox(string groupingKey, List<Profile> profiles)
		{
			var service = EwsConnector.GetService(profiles[0].OutlookConnection);
			// Die Benachrichtigungen nennen den Ordner mit seiner eindeutigen Id; Standardordner und
			// Unterordner werden deshalb hier zu dieser Id aufgelöst.
			var folderIdWorkItems = profiles.Select(p => new FolderIdWorkItem
			{
				FolderId = Folder.Bind(service, EwsConnector.GetFolderId(p, service), PropertySet.IdOnly).Id,
				MainWorkItem = WorkItem.GetWorkItem(p)
			}).ToList();

			SubscriptionConnectionPair oldPair;
			lock (allSubscriptionConnectionPairList)
				oldPair = allSubscriptionConnectionPairList.FirstOrDefault(x => x.GroupingKey == groupingKey);
			if (oldPair != null && oldPair.Connection.CurrentSubscriptions.Any() && describe(oldPair.SubscribePropertiesList) == describe(folderIdWorkItems))
				return;

			var folderIds = folderIdWorkItems.GroupBy(x => x.FolderId.UniqueId).Select(x => x.First().FolderId);
			var subscription = service.SubscribeToStreamingNotifications(folderIds, EventType.Created, EventType.Modified, EventType.Deleted, EventType.Moved, EventType.Copied);
			// Die Verbindung endet nach ihrer Lebensdauer (EWS: 1 bis 30 Minuten) und wird dann in
			// connection_OnDisconnect wieder geöffnet.
			var connection = new StreamingSubscriptionConnection(service, Math.Max(1, settings.MinutesConnectionLivetime));
			connection.AddSubscription(subscription);
			connection.OnNotificationEvent += connection_OnNotificationEvent;
			connection.OnDisconnect += connection_OnDisconnect;
			connection.OnSubscriptionError += connection_OnSubscriptionError;

			// Das Paar steht vor dem Öffnen in der Liste, damit die ersten Benachrichtigungen ihr Profil finden.
			var pair = new SubscriptionConnectionPair(subscription, connection, folderIdWorkItems, groupingKey);
			lock (allSubscriptionConnectionPairList)
			{
				if (oldPair != null)
					allSubscriptionConnectionPairList.Remove(oldPair);
				allSubscriptionConnectionPairList.Add(pair);
			}
			if (oldPair != null)
				unsubscribeAndClose(oldPair);

			try
			{
				connection.Open();
			}
			catch
			{
				lock (allSubscriptionConnectionPairList)
					allSubscriptionConnectionPairList.Remove(pair);
				throw;
			}
			LogWriter.Write("Verbindung aufgebaut und Ordner abonniert.", EventIdType.LiveSyncReconnect, new NameValuePair("Profile", getProfileNames(folderIdWorkItems)), new NameValuePair("SubscriptionId", subscription.Id));

			// Änderungen, die ohne Abonnement geschehen sind (Dienst gestoppt, Profil neu), werden wie
			// nach einem Wiederverbinden über eine ICS-Abfrage erkannt.
			foreach (var folderIdWorkItem in folderIdWorkItems)
			{
				var profile = profiles.First(x => x.Uid == folderIdWorkItem.MainWorkItem.Uid);
				if (profile.IsAlreadySynchronized && service.SyncFolderItems(folderIdWorkItem.FolderId, PropertySet.IdOnly, null, 1, SyncFolderItemsScope.NormalItems, profile.GetIcsParameter()).Count > 0)
				{
					OnNotificationReceived(new NotificationReceivedEventArgs() { WorkItem = WorkPackage.GetWorkPackage(folderIdWorkItem.MainWorkItem, "Init-Sync") });
				}
			}
		}
	}
}
