using System;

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

        public string LogTypeDesc { get; private set; }
        public string LogType { get; private set; }
        public int? IconIndex { get; private set; }
    }
}
