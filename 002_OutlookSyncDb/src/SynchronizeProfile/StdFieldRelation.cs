/*
 * Describes how one Outlook standard field maps to a database field, optionally through a
 * transformer, and in which direction values are transferred. Most members read through
 * OutlookField, so it must be set before they are used.
 */
using TelteZa.SharedDb;
using TelteZa.Shared;
using OutlookSyncDb.Data;
using System;
using System.Data.Common;
using System.Xml.Serialization;

namespace OutlookSyncDb.SynchronizeProfile
{
    public class StdFieldRelation
    {
        private TransmissionBehaviour _ToOutlookBehaviour;

        /// <summary>
        /// Gibt wahr zurück, wenn das DatenbankFeld ein BlobFeld ist (OutlookFieldType.Binary bzw. OutlookFieldType.DevExpressBlob).
        /// </summary>
        public bool DataBaseFieldIsBinary()
        {
            return (OutlookField.DataType == OutlookFieldType.Binary ||
                OutlookField.DataType == OutlookFieldType.DevExpressBlob);
        }

        public int GetHashCodeForAnalyser(string value)
        {
            // The field name's hash has the transformer's selector index and parameter hash XORed
            // in. A non-empty value is then prefixed to the decimal hash text and hashed again, so
            // value "abc" with hashCode 42 yields the hash of "abc42". An empty or null value
            // returns the field hash alone.
            int hashCode = OutlookField.FieldName.GetHashCode();
            if (Transformer != null)
            {
                hashCode ^= Transformer.Selector.Index;
                hashCode ^= Transformer.Parameter.GetHashCodeForAnalyser();
            }

            if (!string.IsNullOrEmpty(value))
                return (value + hashCode.ToString()).GetHashCode();
            return hashCode;
        }

        public HashBehaviour HashBehaviour { get; set; }
        public StdFieldProperties OutlookField { get; set; }
        public DbFieldProperties DbField { get; set; }
        public TransformerProperties Transformer { get; set; }

        public TransmissionBehaviour ToOutlookBehaviour
        {
            get
            {
                // A read-only Outlook field always reports Never, whatever was assigned. The
                // setter still stores the value, so it takes effect again once Readonly is false.
                if (OutlookField.Readonly)
                    return TransmissionBehaviour.Never;
                return _ToOutlookBehaviour;
            }
            set
            {
                _ToOutlookBehaviour = value;
            }
        }
        public TransmissionBehaviour ToDbBehaviour { get; set; }

        public bool HasDbField()
        {
            // A null DbField, or one with a null or empty Name, counts as having no database
            // field.
            return (DbField != null && !string.IsNullOrEmpty(DbField.Name));
        }

        public string Category
        {
            get
            {
                return OutlookField.GetCategoryDescription();
            }
        }

        public int MarkingIndex
        {
            get
            {
                return (int)OutlookField.Marking;
            }
        }

        public StdFieldVisibilityLevel VisibilityLevel
        {
            get
            {
                return OutlookField.VisibilityLevel;
            }
        }
    }
}
