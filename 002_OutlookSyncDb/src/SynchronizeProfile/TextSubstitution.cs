/*
 * A named text value with a comment; PlaceholderText wraps the name in percent signs, so Name
 * "City" gives "%City%". Value, DisplayValue and ShouldSerializeValue are virtual, so subclasses
 * can change what is stored, shown or written. ValueChangeIsCritical starts as true.
 */
namespace OutlookSyncDb.SynchronizeProfile
{
    public class TextSubstitution
    {
        public TextSubstitution()
        {
            this.ValueChangeIsCritical = true;
        }

        public string Name { get; set; }
        public virtual string Value { get; set; }
        /// <summary>
        /// Follows the XmlSerializer ShouldSerialize naming pattern for Value; this implementation
        /// always returns true.
        /// </summary>
        public virtual bool ShouldSerializeValue() { return true; }
        public string Comment { get; set; }

        public string PlaceholderText { get { return string.Format("%{0}%", this.Name); } }

        public virtual string DisplayValue { get { return this.Value; } }

        public bool ValueChangeIsCritical { get; set; }
    }
}
