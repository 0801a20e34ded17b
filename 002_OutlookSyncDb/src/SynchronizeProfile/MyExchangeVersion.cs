using System.Xml.Serialization;
using Microsoft.Exchange.WebServices.Data;

namespace OutlookSyncDb.SynchronizeProfile
{
    /// <summary>
    /// Die im Profil gespeicherte Exchange-Version (als Text des Elements), in beide Richtungen
    /// in die Version der EWS-Bibliothek umwandelbar.
    /// </summary>
    public struct MyExchangeVersion
    {
        [XmlText]
        public ExchangeVersion Version { get; set; }

        public static implicit operator ExchangeVersion(MyExchangeVersion value)
        {
            return value.Version;
        }

        public static implicit operator MyExchangeVersion(ExchangeVersion value)
        {
            return new MyExchangeVersion { Version = value };
        }

        public override string ToString()
        {
            return Version.ToString();
        }
    }
}
