using System;

namespace OutlookSyncDb.SynchronizeAnalysis
{
    /// <summary>
    /// Art einer Fortschrittsmeldung von Analyse und Synchronisation.
    /// </summary>
    public enum MessageType
    {
        Plain,
        Success,
        Warning,
        WarningSuppress
    }

    /// <summary>
    /// Fortschritt von Analyse und Synchronisation: Text, aktuelles Element von ItemCount.
    /// </summary>
    public class StateChangedEventArgs : EventArgs
    {
        public StateChangedEventArgs(string description, int currentItem, int itemCount)
            : this(description, currentItem, itemCount, MessageType.Plain)
        {
        }

        public StateChangedEventArgs(string description, int currentItem, int itemCount, MessageType type)
        {
            Description = description;
            CurrentItem = currentItem;
            ItemCount = itemCount;
            Type = type;
        }

        public string Description { get; private set; }
        public int CurrentItem { get; private set; }
        public int ItemCount { get; private set; }
        public MessageType Type { get; private set; }

        /// <summary>
        /// Fortschritt in Prozent (0..100); negative oder zu große Zähler werden begrenzt.
        /// </summary>
        public int PercentComplete
        {
            get
            {
                if (ItemCount <= 0)
                    return 0;
                return Math.Max(0, Math.Min(100, (int)(100L * Math.Abs(CurrentItem) / ItemCount)));
            }
        }
    }
}
