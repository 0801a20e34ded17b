using System.Xml.Serialization;

namespace OutlookSyncDb.Data
{
    /// <summary>
    /// Base of the transformer parameters stored in a profile (XmlInclude names every kind the
    /// profile file may hold).
    /// </summary>
    [XmlInclude(typeof(ConstantStringParameter))]
    [XmlInclude(typeof(FormatStringParameter))]
    [XmlInclude(typeof(CascadeParameter))]
    public abstract class BaseParameter
    {
        /// <summary>
        /// A hash over the parameter's settings; the analyser compares it with the one of the last
        /// sync to see whether a field mapping changed.
        /// </summary>
        public abstract int GetHashCodeForAnalyser();

        protected static int HashOf(string text)
        {
            return text == null ? 0 : text.GetHashCode();
        }
    }
}
