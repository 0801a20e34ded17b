using System.Xml.Serialization;

namespace OutlookSyncDb.Data
{
    /// <summary>
    /// One entry of TransformerFactory.TransformerSelectors; a profile keeps a copy, matched by
    /// Index.
    /// </summary>
    public class TransformerSelector
    {
        [XmlAttribute]
        public int Index { get; set; }
        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// True when the transformer yields a value without a database field (a constant), so
        /// the relation counts as assigned on its own.
        /// </summary>
        [XmlAttribute]
        public bool IsValidWithoutRelation { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// The transformer picked for a field relation: which one (Selector) and its settings
    /// (Parameter).
    /// </summary>
    public class TransformerProperties
    {
        public TransformerSelector Selector { get; set; }
        public BaseParameter Parameter { get; set; }

        public override string ToString()
        {
            return Selector?.Name ?? string.Empty;
        }
    }
}
