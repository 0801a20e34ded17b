using System;
using OutlookSyncDb.SynchronizeProfile;

namespace OutlookSyncDb.Outlook
{
    /// <summary>
    /// The type of a journal entry as the database gives it: "description", or
    /// "description;type;icon index". A description that is one of Outlook's own entry types
    /// (e.g. "Phone call") is also the type.
    /// </summary>
    public class JournalType
    {
        private static readonly string[] knownTypes =
        {
            "Conversation", "Document", "E-mail Message", "Fax", "Letter", "Meeting", "Meeting cancellation",
            "Meeting request", "Meeting response", "Microsoft Access", "Microsoft Excel", "Microsoft PowerPoint",
            "Microsoft Word", "Note", "Phone call", "Remote session", "Task", "Task request", "Task response"
        };

        public JournalType(string text)
        {
            string[] parts = (text ?? string.Empty).Split(';');
            LogTypeDesc = parts[0].Trim();
            if (parts.Length > 1 && parts[1].Trim().Length > 0)
                LogType = parts[1].Trim();
            else
                LogType = Array.Find(knownTypes, t => string.Equals(t, LogTypeDesc, StringComparison.OrdinalIgnoreCase));
            int icon;
            if (parts.Length > 2 && int.TryParse(parts[2].Trim(), out icon))
                IconIndex = icon;
        }

        /// <summary>
        /// Whether a journal entry of the type (Outlook's type text, e.g. "Phone call") is one of
        /// the kinds in the filter. None lets every entry through.
        /// </summary>
        public static bool IsMatch(JournalTypeFlag filter, string logType)
        {
            if (filter == JournalTypeFlag.None)
                return true;
            return (filter & flagOf(logType)) != JournalTypeFlag.None;
        }

        private static JournalTypeFlag flagOf(string logType)
        {
            switch ((logType ?? string.Empty).Trim().ToLowerInvariant())
            {
                case "phone call": return JournalTypeFlag.PhoneCall;
                case "e-mail message": return JournalTypeFlag.EMail;
                case "meeting":
                case "meeting cancellation":
                case "meeting request":
                case "meeting response": return JournalTypeFlag.Meeting;
                case "task":
                case "task request":
                case "task response": return JournalTypeFlag.Task;
                case "note": return JournalTypeFlag.Note;
                case "letter": return JournalTypeFlag.Letter;
                case "fax": return JournalTypeFlag.Fax;
                case "conversation": return JournalTypeFlag.Conversation;
                case "document":
                case "microsoft word":
                case "microsoft excel":
                case "microsoft powerpoint":
                case "microsoft access": return JournalTypeFlag.Document;
                default: return JournalTypeFlag.None;
            }
        }

        public string LogTypeDesc { get; private set; }
        public string LogType { get; private set; }
        public int? IconIndex { get; private set; }
    }
}
