// Stand-in for the EWS Managed API (Microsoft.Exchange.WebServices.Data): streaming notifications.
// A subscription watches store folders (MailboxStore.StoreWatcher); an open connection raises
// OnNotificationEvent for each change, OnSubscriptionError when a watched folder is gone, and
// OnDisconnect (without exception) when its lifetime in minutes has run out.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using MailboxStore;

namespace Microsoft.Exchange.WebServices.Data
{
    /// <summary>
    /// Each StoreWatcher started by watch sends store changes to raise, which maps them to an event
    /// type, filters them by the subscription's types and passes one ItemEvent per call to
    /// OnNotificationEvent. Watcher errors, and changes that reach an unsubscribed subscription,
    /// remove that subscription and raise OnSubscriptionError.
    /// </summary>
    public enum EventType { Status, NewMail, Deleted, Modified, Moved, Copied, Created }

    public abstract class NotificationEvent
    {
        internal NotificationEvent(EventType eventType, DateTime timeStamp)
        {
            EventType = eventType;
            TimeStamp = timeStamp;
        }

        public EventType EventType { get; private set; }
        public DateTime TimeStamp { get; private set; }
        public FolderId ParentFolderId { get; internal set; }
        public FolderId OldParentFolderId { get; internal set; }
    }

    public sealed class ItemEvent : NotificationEvent
    {
        internal ItemEvent(EventType eventType, DateTime timeStamp)
            : base(eventType, timeStamp)
        {
        }

        public ItemId ItemId { get; internal set; }
    }

    public sealed class NotificationEventArgs : EventArgs
    {
        internal NotificationEventArgs(StreamingSubscription subscription, IEnumerable<NotificationEvent> events)
        {
            Subscription = subscription;
            Events = events;
        }

        public StreamingSubscription Subscription { get; private set; }
        public IEnumerable<NotificationEvent> Events { get; private set; }
    }

    public sealed class SubscriptionErrorEventArgs : EventArgs
    {
        internal SubscriptionErrorEventArgs(StreamingSubscription subscription, Exception exception)
        {
            Subscription = subscription;
            Exception = exception;
        }

        public StreamingSubscription Subscription { get; private set; }
        public Exception Exception { get; private set; }
    }

    public sealed class StreamingSubscription
    {
        private readonly List<StoreFolder> folders;

        internal StreamingSubscription(ExchangeService service, List<StoreFolder> folders, EventType[] eventTypes)
        {
            Service = service;
            this.folders = folders;
            EventTypes = eventTypes;
            Id = MailboxStore.Store.NewId();
        }

        public string Id { get; private set; }
        public ExchangeService Service { get; private set; }
        internal EventType[] EventTypes { get; }
        internal bool Unsubscribed { get; private set; }
        internal IEnumerable<StoreFolder> Folders => folders;

        public void Unsubscribe()
        {
            // Only a flag is set, and no request is sent. The subscription is dropped only when
            // its next change arrives, whereas EWS unsubscribes on the server at once.
            Unsubscribed = true;
        }
    }

    public delegate void NotificationEventDelegate(object sender, NotificationEventArgs args);
    public delegate void SubscriptionErrorDelegate(object sender, SubscriptionErrorEventArgs args);

    public sealed class StreamingSubscriptionConnection : IDisposable
    {
        private readonly List<StreamingSubscription> subscriptions = new List<StreamingSubscription>();
        private readonly Dictionary<StreamingSubscription, StoreWatcher> watchers = new Dictionary<StreamingSubscription, StoreWatcher>();
        private Timer lifetimeTimer;

        public StreamingSubscriptionConnection(ExchangeService service, int lifetime)
        {
            if (lifetime < 1 || lifetime > 30)
                throw new ArgumentOutOfRangeException(nameof(lifetime), "lifetime must be between 1 and 30 minutes.");
            Service = service;
            Lifetime = lifetime;
        }

        public StreamingSubscriptionConnection(ExchangeService service, IEnumerable<StreamingSubscription> subscriptions, int lifetime)
            : this(service, lifetime)
        {
            foreach (var s in subscriptions)
                AddSubscription(s);
        }

        public ExchangeService Service { get; private set; }
        internal int Lifetime { get; }
        public bool IsOpen { get; private set; }

        public IEnumerable<StreamingSubscription> CurrentSubscriptions
        {
            get
            {
                lock (subscriptions)
                    return subscriptions.ToList();
            }
        }

        public event NotificationEventDelegate OnNotificationEvent;
        public event SubscriptionErrorDelegate OnSubscriptionError;
        public event SubscriptionErrorDelegate OnDisconnect;

        public void AddSubscription(StreamingSubscription subscription)
        {
            lock (subscriptions)
            {
                if (!subscriptions.Contains(subscription))
                    subscriptions.Add(subscription);
            }
            // Unlike EWS, which throws ServiceLocalException when a subscription is added to an
            // open connection, this stub starts watching it at once.
            if (IsOpen)
                watch(subscription);
        }

        public void Open()
        {
            if (IsOpen)
                throw new ServiceLocalException("The connection has already opened.");
            List<StreamingSubscription> current;
            lock (subscriptions)
                current = subscriptions.ToList();
            if (current.Count == 0)
                throw new ServiceLocalException("You must add at least one subscription to this connection before it can be opened.");
            IsOpen = true;
            foreach (var s in current)
                watch(s);
            lifetimeTimer = new Timer(_ => expire(), null, Lifetime * 60000, Timeout.Infinite);
        }

        private void watch(StreamingSubscription subscription)
        {
            var watcher = new StoreWatcher(subscription.Folders, false);
            watcher.Changed += (sender, change) => raise(subscription, change);
            watcher.Error += (sender, ex) => subscriptionError(subscription, ex);
            watchers[subscription] = watcher;
            watcher.Start();
        }

        private void raise(StreamingSubscription subscription, StoreChange change)
        {
            if (subscription.Unsubscribed)
            {
                subscriptionError(subscription, new ServiceResponseException(ServiceError.ErrorSubscriptionNotFound, "The specified subscription was not found."));
                return;
            }
            EventType type;
            // Store changes map only to Created, Deleted or Modified, so NewMail, Moved, Copied
            // and Status events never reach handlers here, unlike in EWS.
            switch (change.Kind)
            {
                case StoreChangeKind.Created: type = EventType.Created; break;
                case StoreChangeKind.Deleted: type = EventType.Deleted; break;
                default: type = EventType.Modified; break;
            }
            if (subscription.EventTypes.Length > 0 && !subscription.EventTypes.Contains(type))
                return;
            var ev = new ItemEvent(type, DateTime.Now) { ItemId = new ItemId(change.ItemId), ParentFolderId = new FolderId(change.FolderId) };
            OnNotificationEvent?.Invoke(this, new NotificationEventArgs(subscription, new NotificationEvent[] { ev }));
        }

        private void subscriptionError(StreamingSubscription subscription, Exception ex)
        {
            if (watchers.TryGetValue(subscription, out var w))
            {
                w.Dispose();
                watchers.Remove(subscription);
            }
            lock (subscriptions)
                subscriptions.Remove(subscription);
            OnSubscriptionError?.Invoke(this, new SubscriptionErrorEventArgs(subscription, ex));
        }

        private void expire()
        {
            if (!IsOpen)
                return;
            stopWatching();
            OnDisconnect?.Invoke(this, new SubscriptionErrorEventArgs(null, null));
        }

        private void stopWatching()
        {
            IsOpen = false;
            lifetimeTimer?.Dispose();
            lifetimeTimer = null;
            foreach (var w in watchers.Values.ToList())
                w.Dispose();
            watchers.Clear();
        }

        public void Close()
        {
            if (!IsOpen)
                throw new ServiceLocalException("The connection is already closed.");
            stopWatching();
            OnDisconnect?.Invoke(this, new SubscriptionErrorEventArgs(null, null));
        }

        public void Dispose()
        {
            if (IsOpen)
                stopWatching();
        }
    }

    public sealed partial class ExchangeService
    {
        public StreamingSubscription SubscribeToStreamingNotifications(IEnumerable<FolderId> folderIds, params EventType[] eventTypes)
        {
            var folders = folderIds.Select(ResolveFolder).ToList();
            return new StreamingSubscription(this, folders, eventTypes ?? new EventType[0]);
        }
    }
}
