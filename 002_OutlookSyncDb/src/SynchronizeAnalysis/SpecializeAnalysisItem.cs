using System;

namespace OutlookSyncDb.SynchronizeAnalysis
{
    /// <summary>
    /// Ein Element der Analyse mit dem Hash seines Inhalts (DB-Zeile oder Outlook-Item) und,
    /// bei Serienterminausnahmen, dem Index des Vorkommens.
    /// </summary>
    public class SpecializeAnalysisItem : AnalysisItem
    {
        public int HashCode { get; set; }

        public int RecurrenceIndex { get; set; }
    }

    /// <summary>
    /// Ein Outlook-Element, wie es der ICS-/EWS-Abgleich liefert bzw. in der Status-DB steht.
    /// </summary>
    public class SpecializeIcsAnalysisItem : SpecializeAnalysisItem
    {
        public string ChangeKey { get; set; }

        public bool? IsRead { get; set; }

        public DateTime? EndDate { get; set; }

        /// <summary>
        /// Serie, deren Vorkommen einzeln abgeglichen werden.
        /// </summary>
        public bool IsOccurrences { get; set; }

        public bool IsRecurringMaster { get; set; }
    }

    /// <summary>
    /// Eine geänderte Ausnahme einer Serie, wie sie die Analyse auf der Outlook-Seite findet.
    /// </summary>
    public class AnalyseModifiedOccurrence : IOccurrenceItem
    {
        public int Id { get; set; }
        public Guid MasterId { get; set; }
        public int RecurrenceIndex { get; set; }
        public string DbItemPrimaryKey { get; set; }
        public string OutlookSourceKey { get; set; }
        public int OutlookItemHashCode { get; set; }
    }

    /// <summary>
    /// Ein gelöschtes Vorkommen einer Serie (Start = ursprünglicher Beginn des Vorkommens).
    /// </summary>
    public class AnalyseDeletedOccurrence : IOccurrenceItem
    {
        public int Id { get; set; }
        public Guid MasterId { get; set; }
        public int RecurrenceIndex { get; set; }
        public string DbItemPrimaryKey { get; set; }
        public DateTime Start { get; set; }
    }

    /// <summary>
    /// Die Schlüssel eines Elements, dessen Übertragung fehlschlug (vgl. SyncErrorItem).
    /// </summary>
    public class ErrorItem
    {
        public string OutlookSourceKey { get; set; }
        public string DbItemPrimaryKey { get; set; }
        public int? RecurrenceIndex { get; set; }
        public Guid? RecurrenceMasterId { get; set; }

        public override string ToString()
        {
            var text = string.IsNullOrEmpty(DbItemPrimaryKey) ? string.Format("SourceKey: {0}", OutlookSourceKey) : string.Format("PK: {0}", DbItemPrimaryKey);
            if (RecurrenceMasterId.HasValue)
                text += string.Format(", Serie: {0}", RecurrenceMasterId);
            if (RecurrenceIndex.HasValue)
                text += string.Format(", Vorkommen: {0}", RecurrenceIndex);
            return text;
        }
    }

    /// <summary>
    /// Ein Eintrag des Debug-Protokolls (&lt;Profil&gt;.debuglog): der Hash eines Elements und
    /// seine Anteile je Feld.
    /// </summary>
    public class DebugItem
    {
        public DateTime LogDate { get; set; }
        public string Kind { get; set; }
        public string Id { get; set; }
        public int ItemHash { get; set; }
        public System.Collections.Generic.List<DebugHashCodeInfo> HashCodeInfos { get; set; }
    }

    public class DebugHashCodeInfo
    {
        public string Field { get; set; }
        public string Value { get; set; }
        public int HashCode { get; set; }
    }
}
