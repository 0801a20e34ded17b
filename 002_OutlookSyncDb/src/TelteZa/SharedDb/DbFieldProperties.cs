/*
 * Describes one field as a name plus a type name, written as XML attributes. Equality (ordinal,
 * case-sensitive), hashing and ToString use only Name, so two fields with the same name but
 * different DataType count as equal.
 */
using System.Xml.Serialization;

namespace TelteZa.SharedDb
{
    /// <summary>
    /// Ein Feld einer DB-Tabelle (oder eines Webservices): Name und .NET-Datentyp.
    /// </summary>
    public class DbFieldProperties
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public virtual string DataType { get; set; }

        public override bool Equals(object obj)
        {
            var other = obj as DbFieldProperties;
            return other != null && string.Equals(Name, other.Name);
        }

        public override int GetHashCode()
        {
            return Name == null ? 0 : Name.GetHashCode();
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
