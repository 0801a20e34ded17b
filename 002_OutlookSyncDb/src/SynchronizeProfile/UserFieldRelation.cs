/*
 * Links one Outlook user property to a database field, with an optional transformer and a
 * transmission behaviour for each direction, and derives a hash for the analyser from that
 * mapping.
 */
using TelteZa.SharedDb;
using OutlookSyncDb.Data;
using OutlookSyncDb.Outlook;

namespace OutlookSyncDb.SynchronizeProfile
{
    public class UserFieldRelation
    {
        public int GetHashCodeForAnalyser(string value)
        {
            int h = OutlookField.Name.GetHashCode();

            if (Transformer != null)
            {
                h ^= Transformer.Selector.Index;
                h ^= Transformer.Parameter.GetHashCodeForAnalyser();
            }

            // A non-empty value is joined with the decimal text of h and then hashed: for example,
            // "abc" with h of 42 hashes "abc42". A null or empty value returns h alone.
            if (!string.IsNullOrEmpty(value))
                return (value + h).GetHashCode();

            return h;
        }

        public bool HasDbField()
        {
            // A DbField with a null or empty name counts as no field.
            return DbField != null && !string.IsNullOrEmpty(DbField.Name);
        }

        public HashBehaviour HashBehaviour { get; set; }
        public UserFieldProperties OutlookField { get; set; }
        public DbFieldProperties DbField { get; set; }
        public TransformerProperties Transformer { get; set; }
        public TransmissionBehaviour ToOutlookBehaviour { get; set; }
        public TransmissionBehaviour ToDbBehaviour { get; set; }
    }
}
