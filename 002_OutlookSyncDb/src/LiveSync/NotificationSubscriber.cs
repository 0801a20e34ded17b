/*
 * Tracks the open streaming subscriptions and their connections, turns incoming item events into
 * work packages, and keeps the connections alive. Every pair sits in one shared list, and every
 * read or change of that list takes a lock on the list itself. The connection handlers handle
 * these cases: a normal disconnect is reopened, an error disconnect goes into a retry loop, and a
 * subscription error drops its pair. Opening and closing a connection take a lock on that
 * connection. Refreshes run one at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Exchange.WebServices.Data;
using OutlookSyncDb.Common;
using OutlookSyncDb.Ews;
using OutlookSyncDb.Log;
using OutlookSyncDb.SynchronizeProfile;
using System.Threading.Tasks;
using System.Threading;

namespace OutlookSyncDb.LiveSync
{
	public partial class NotificationSubscriber
	{
		/// <summary>
		/// Shared by every handler and also used as their lock object. Pairs removed from it are
		/// rebuilt the next time subscriptions are refreshed.
		/// </summary>
		private readonly List<SubscriptionConnectionPair> allSubscriptionConnectionPairList;
		private readonly ServiceSettings settings;
		public event EventHandler<NotificationReceivedEventArgs> NotificationReceived;

		/// <summary>
		/// Held only by TryRefreshSubscriptions, so a second refresh that arrives during a running
		/// one returns false instead of waiting.
		/// </summary>
		private object refreshLockObject = new object();

		public NotificationSubscriber(ServiceSettings settings)
		{
			this.settings = settings;
			allSubscriptionConnectionPairList = new List<SubscriptionConnectionPair>();
		}

		/// <summary>
		/// The pair is removed only if it is in the list and its connection reports a subscription
		/// collection with zero entries. A null collection keeps the pair. Any exception is logged
		/// and gives false.
		/// </summary>
		private bool removePairIfHasNoSubscripton(StreamingSubscriptionConnection connection)
		{
			bool removed = false;
			try
			{
				lock (allSubscriptionConnectionPairList)
				{
					var subscriptionPairWithClosedConnection = allSubscriptionConnectionPairList.FirstOrDefault(x => x.Connection == connection);
					if (subscriptionPairWithClosedConnection != null && connection.CurrentSubscriptions != null && connection.CurrentSubscriptions.Count() < 1)
					{
						removed = true;
						LogWriter.Write("Die geschlossene Verbindung besitzt kein aktivies Abonnement. Das Abonnement und die Verbindung wird entfernt und beim nächsten Einlesen der Profile neu erstellt.", EventIdType.LiveSyncNoSubcriptionForConnectionError);
						allSubscriptionConnectionPairList.Remove(subscriptionPairWithClosedConnection);
					}
				}
			}
			catch (Exception ex)
			{
				LogWriter.Write("Fehler beim Entfernen des Abonnements!", ex, EventIdType.LiveSyncGeneralError);
			}

			return removed;
		}

		/// <summary>
		/// Loops until one pass finishes without an exception and sleeps between passes. If the
		/// setting is 30, each failed pass waits 30 × 1000 = 30000 ms. If the connection no longer
		/// has a pair, the pass succeeds at once.
		/// </summary>
		private void reconnectOnErrorIfNeeded(StreamingSubscriptionConnection connection)
		{
			bool reconnectSuccess = false;
			do
			{
				string profileName = string.Empty;
				try
				{
					bool retryReconnect = false;
					SubscriptionConnectionPair subscriptionConnectionPair = null;
					lock (allSubscriptionConnectionPairList)
					{
						subscriptionConnectionPair = allSubscriptionConnectionPairList.FirstOrDefault(x => x.Connection == connection);
						if (subscriptionConnectionPair == null)
						{
							retryReconnect = true;
						}
						else
						{
							profileName = subscriptionConnectionPair.SubscribePropertiesList.FirstOrDefault().MainWorkItem.ProfileName;
						}
					}
					// A pair that has no subscriptions left is dropped instead of being reopened.
					if (retryReconnect == false && !removePairIfHasNoSubscripton(connection))
					{
						// Locks the connection so this reopen cannot run at the same time as the
						// reopen in connection_OnDisconnect or the close in unsubscribeAndClose.
						lock (connection)
						{
							if (!connection.IsOpen)
							{
								connection.Open();
								LogWriter.Write("Verbindung wurde nach Fehler wiederhergestellt.", EventIdType.LiveSyncReconnect, new NameValuePair("Profil_1", profileName));
								// Events may have been missed while the connection was closed. For
								// each profile that has synced before, this asks for at most one
								// change since its stored ICS state, and if there is one it queues
								// a work package.
								foreach (var subscribeProperty in subscriptionConnectionPair.SubscribePropertiesList)
								{
									var profile = Profile.LoadProfile(subscribeProperty.MainWorkItem.ProfileName);
									if (profile.IsAlreadySynchronized && subscriptionConnectionPair.Subscription.Service.SyncFolderItems(subscribeProperty.FolderId, PropertySet.IdOnly, null, 1, SyncFolderItemsScope.NormalItems, profile.GetIcsParameter()).Count > 0)
									{										
										OnNotificationReceived(new NotificationReceivedEventArgs() { WorkItem = WorkPackage.GetWorkPackage(subscribeProperty.MainWorkItem, "Init-Sync-Reconnect")});
									}
								}
							}
						}
					}

					reconnectSuccess = true;
				}
				catch (Exception ex)
				{
					LogWriter.Write(string.Format("Erneuter Verbindungsaufbau fehlgeschlagen. Weiterer Versuch startet in {0} Sekunden.", settings.SecondsWaitOnErrorReconnect), ex, EventIdType.LiveSyncReconnectError, new NameValuePair("Profil_1", profileName));
					System.Threading.Thread.Sleep(settings.SecondsWaitOnErrorReconnect * 1000);
				}
			} while (!reconnectSuccess);
		}

		/// <summary>
		/// Drops the pair of the failing connection so that the next refresh creates it again. The
		/// connection is not closed here.
		/// </summary>
		private void connection_OnSubscriptionError(object sender, SubscriptionErrorEventArgs args)
		{
			var connection = (StreamingSubscriptionConnection)sender;

			if (args.Subscription != null)
			{
				LogWriter.Write("Abonnement-Fehler! Das Abonnement wird entfernt und beim nächsten Einlesen der Profile neu erstellt.", args.Exception, EventIdType.LiveSyncSubscriptionError, new NameValuePair("SubscriptionId", args.Subscription.Id));
			}
			else
			{
				LogWriter.Write(string.Format(@"Abonnement-Fehler! Das Abonnement wird entfernt und beim nächsten Einlesen der Profile neu erstellt."), args.Exception, EventIdType.LiveSyncSubscriptionError);
			}

			lock (allSubscriptionConnectionPairList)
			{
				var subscriptionConnectionPair = allSubscriptionConnectionPairList.FirstOrDefault(x => x.Connection == connection);
				if (subscriptionConnectionPair != null)
				{
					allSubscriptionConnectionPairList.Remove(subscriptionConnectionPair);
				}
			}
		}

		/// <summary>
		/// With no exception, the connection is simply reopened if its pair still holds
		/// subscriptions. With an exception, or if that reopen fails, control goes to the blocking
		/// retry loop.
		/// </summary>
		private void connection_OnDisconnect(object sender, SubscriptionErrorEventArgs args)
		{
			var connection = (StreamingSubscriptionConnection)sender;
			try
			{
				if (args.Exception == null)
				{
					bool hasPair;
					lock (allSubscriptionConnectionPairList)
					{
						hasPair = allSubscriptionConnectionPairList.Any(x => x.Connection == connection);
					}
					if (hasPair && !removePairIfHasNoSubscripton(connection))
					{
						lock (connection)
						{
							if (!connection.IsOpen)
							{
								connection.Open();
							}
						}
						LogWriter.Write("Verbindung wiederaufgebaut.", EventIdType.LiveSyncDisconnect, new NameValuePair("SubscriptionId", connection.CurrentSubscriptions.First().Id));
					}
				}
				else
				{
					LogWriter.Write("Verbindungsfehler!", args.Exception, EventIdType.LiveSyncConnectionError);
					reconnectOnErrorIfNeeded(connection);
				}
			}
			catch (Exception ex)
			{
				LogWriter.Write("Fehler beim Re-Connect einer Verbindung!", ex, EventIdType.LiveSyncGeneralError);
				reconnectOnErrorIfNeeded(connection);
			}
		}

		/// <summary>
		/// Only item events are used. Each one is matched against the subscribed folders of every
		/// pair, by its new parent folder or, for moves, its old one. A single event can therefore
		/// raise one notification for each matching folder.
		/// </summary>
		private void connection_OnNotificationEvent(object sender, NotificationEventArgs args)
		{
			try
			{
				foreach (NotificationEvent notificationEvent in args.Events)
				{
					var itemEvent = notificationEvent as ItemEvent;

					if (itemEvent != null)
                    {
						if (settings.VerboseLogging)
						{
							LogWriter.Write("OnNotificationEvent ausgelöst!", EventIdType.LiveSyncOnNotificationEvent, new NameValuePair("ItemId", itemEvent.ItemId), new NameValuePair("FolderId", itemEvent.ParentFolderId), new NameValuePair("OldFolderId", itemEvent.OldParentFolderId), new NameValuePair("EventType", itemEvent.EventType), new NameValuePair("DateTime", itemEvent.TimeStamp));
						}

						lock (allSubscriptionConnectionPairList)
						{
							// OldParentFolderId is null for events that have no previous folder,
							// so the null-conditional keeps those events matched by the parent
							// folder alone.
							var matchingSubscribePropertyList = allSubscriptionConnectionPairList.SelectMany(x => x.SubscribePropertiesList)
								.Where(x => x.FolderId.UniqueId == itemEvent.ParentFolderId.UniqueId || x.FolderId.UniqueId == itemEvent.OldParentFolderId?.UniqueId);
							foreach (var matchingSubscribeProperty in matchingSubscribePropertyList)
							{
								// The handlers are called while the list lock is held, so a
								// handler that changes the list from another thread will block
								// until they return.
								OnNotificationReceived(new NotificationReceivedEventArgs() { WorkItem = WorkPackage.GetWorkPackage(matchingSubscribeProperty.MainWorkItem, args.Subscription.Id) });
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				LogWriter.Write("Fehler beim Auslösen des NotificationEvents!", ex, EventIdType.LiveSyncGeneralError);
			}
		}

		/// <summary>
		/// Raises the event on the calling thread. This may be a connection callback or the
		/// reconnect loop.
		/// </summary>
		protected void OnNotificationReceived(NotificationReceivedEventArgs e)
		{
			if (NotificationReceived != null)
				NotificationReceived.Invoke(this, e);
		}

		/// <summary>
		/// The handlers are detached first, so the close below does not fire
		/// connection_OnDisconnect, which would reopen the connection. Failures are only logged.
		/// </summary>
		private void unsubscribeAndClose(SubscriptionConnectionPair subscriptionConnectionPair)
		{
			try
			{
				LogWriter.Write("Verbindung wird geschlossen!", EventIdType.LiveSyncUnsubscribe, new NameValuePair("Profile", getProfileNames(subscriptionConnectionPair.SubscribePropertiesList)));
				subscriptionConnectionPair.Connection.OnNotificationEvent -= connection_OnNotificationEvent;
				subscriptionConnectionPair.Connection.OnDisconnect -= connection_OnDisconnect;
				subscriptionConnectionPair.Connection.OnSubscriptionError -= connection_OnSubscriptionError;
				foreach (StreamingSubscription streamingSubscription in subscriptionConnectionPair.Connection.CurrentSubscriptions)
				{
					streamingSubscription.Unsubscribe();
				}
				lock (subscriptionConnectionPair.Connection)
				{
					if (subscriptionConnectionPair.Connection.IsOpen)
					{
						subscriptionConnectionPair.Connection.Close();
					}
				}
			}
			catch (Exception ex)
			{
				LogWriter.Write("Fehler beim Schließen der Verbindung!", ex, EventIdType.LiveSyncUnsubscribeWarning);
			}
		}

		/// <summary>
		/// Joins the profile names with ", ". For example, profiles A and B give "A, B", and an
		/// empty list gives an empty string.
		/// </summary>
		private static string getProfileNames(IEnumerable<FolderIdWorkItem> workPairs)
		{
			string profileNames = string.Empty;
			foreach (var workPair in workPairs)
			{
				if (!string.IsNullOrEmpty(profileNames))
				{
					profileNames += ", ";
				}
				profileNames += workPair.MainWorkItem.ProfileName;
			}
			return profileNames;

		}

		/// <summary>
		/// Returns true only if this call ran the refresh. The lock is released even if the refresh
		/// throws.
		/// </summary>
		public bool TryRefreshSubscriptions()
		{
			if (Monitor.TryEnter(refreshLockObject))
			{
				try
				{
					//Call the actual method
					refreshSubscriptions();
				}
				finally
				{
					Monitor.Exit(refreshLockObject);
				}

				return true;
			}
			else
			{
				return false;
			}

		}

		/// <summary>
		/// Closes every pair in parallel. The pairs stay in the list afterwards.
		/// </summary>
		public void DisconnectAll()
		{
			Parallel.ForEach(allSubscriptionConnectionPairList, subscriptionConnectionPair =>
			{
				unsubscribeAndClose(subscriptionConnectionPair);
			});
		}


	}
}
