/*
 * Database table or view identified by name and schema, with value equality and a display string.
 */
using System;
using System.Xml.Serialization;

namespace TelteZa.SharedDb
{
    /// <summary>
    /// XmlInclude lets XmlSerializer write and read TableOrViewEx objects held as TableOrView.
    /// </summary>
    [XmlInclude(typeof(TableOrViewEx))]
    public class TableOrView : ITableOrView
    {
        public string Name { get; set; }
        public string Schema { get; set; }

        public override bool Equals(object obj)
        {
            if (obj is ITableOrView)
            {
                // Compares any ITableOrView by Name and Schema, with null equal to null. The
                // non-short-circuit & evaluates both sides.
                return ((Name != null ? Name.Equals(((ITableOrView)obj).Name) : ((ITableOrView)obj).Name == null) 
                    & (Schema != null ? Schema.Equals(((ITableOrView)obj).Schema) : ((ITableOrView)obj).Schema == null));
            }

            // For objects that are not ITableOrView this falls back to reference equality.
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // XOR of the two hashes, with 0 for null, so swapping Name and Schema gives the same
            // hash.
            return (Name != null ? Name.GetHashCode() : 0) ^ (Schema != null ? Schema.GetHashCode() : 0);
        }

        public override string ToString()
        {
            // Example: Name "Orders" with Schema "dbo" gives "Orders (dbo)". An empty schema gives
            // just the name.
            if (String.IsNullOrEmpty(Schema))
                return Name;
            return String.Format("{0} ({1})", Name, Schema);
        }
    }
}
