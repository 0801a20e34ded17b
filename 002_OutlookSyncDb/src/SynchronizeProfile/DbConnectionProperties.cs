/*
 * Holds one profile's database connection settings as XML-serializable properties, storing the
 * connection string only in encrypted form and deriving the values that are read from it. The
 * ConnectionStringDecrypted setter encrypts into ConnectionStringEncrypted, and every read
 * decrypts it again with the same key field. The resolved, quoting and named-parameter values are
 * computed on each read, and XmlSerializer skips the read-only ones. Profile is not serialized, so
 * it must be assigned after loading and before ConnectionStringDecryptedResolved is read.
 */
using TelteZa.Shared;
using TelteZa.SharedDb;
using OutlookSyncDb.Localization;
using System.Xml.Serialization;

namespace OutlookSyncDb.SynchronizeProfile
{
    public class DbConnectionProperties
    {
        [XmlIgnore]
        public Profile Profile { get; set; }

        [LocalizedDescription("DbConnectionProperties_InitSqlScript")]
        public string InitSqlScript { get; set; }

        [LocalizedDescription("DbConnectionProperties_ErrorSqlScript")]
        public string ErrorSqlScript { get; set; }

        [XmlIgnore]
        [LocalizedDescription("DbConnectionProperties_ConnectionString")]
        public string ConnectionStringDecrypted { get { return Serializer.Decrypt(ConnectionStringEncrypted, connectionCryptoKey); } set { ConnectionStringEncrypted = Serializer.Encrypt(value, connectionCryptoKey); } }

        public bool UseConnectionFromDynDb { get; set; }
        [LocalizedDescription("DbConnectionProperties_AlternativeDbSchemaComputing")]
        public bool AlternativeDbSchemaComputing { get; set; }

        /// <summary>
        /// With UseConnectionFromDynDb set, the stored string is ignored and the dynamic profile
        /// settings' string is returned unchanged. Otherwise the decrypted string goes through
        /// Profile.GetResolvedValue.
        /// </summary>
        public string ConnectionStringDecryptedResolved { get { return UseConnectionFromDynDb ? Profile.DynamicProfileSettings.ConnectionString : Profile.GetResolvedValue(ConnectionStringDecrypted); } }

        public string ConnectionStringEncrypted { get; set; }

        [LocalizedDescription("DbConnectionProperties_ConnectionString")]
        public string ConnectionStringPasswordHidden { get { return ConnectionStringHelper.HidePassword(ConnectionStringDecrypted); } }

        [LocalizedDescription("DbConnectionProperties_DbProvider")]
        public string DbProvider { get; set; }

        [LocalizedDescription("DbConnectionProperties_UseUserdefinedQuoteFix")]
        public bool UseUserdefinedQuoteFix { get; set; }
        [LocalizedDescription("DbConnectionProperties_QuotePrefix")]
        public string QuotePrefix { get; set; }
        [LocalizedDescription("DbConnectionProperties_QuoteSuffix")]
        public string QuoteSuffix { get; set; }
        [LocalizedDescription("DbConnectionProperties_GlobalAppointmentIdSqlCmd")]
        public string GlobalAppointmentIdSqlCmd { get; set; }

        /// <summary>
        /// The provider name must match exactly, including case. A null or unlisted provider falls
        /// to default and yields false.
        /// </summary>
        public bool SupportNamedSqlParams
        {
            get
            {
                switch (DbProvider)
                {
                    case "System.Data.SqlClient":
                    case "System.Data.SqlServerCe.3.5":
                    case "FirebirdSql.Data.FirebirdClient":
                    case "MySql.Data.MySqlClient":
                        return true;

                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Decrypts on every call and does not look at UseConnectionFromDynDb.
        /// </summary>
        public bool IsSet { get { return !string.IsNullOrEmpty(ConnectionStringDecrypted); } }

        /// <summary>
        /// Unless the user-defined flag is set, square brackets are used whatever QuotePrefix and
        /// QuoteSuffix hold.
        /// </summary>
        public string ActualQuotePrefix { get { return UseUserdefinedQuoteFix ? QuotePrefix : "["; } }
        public string ActualQuoteSuffix { get { return UseUserdefinedQuoteFix ? QuoteSuffix : "]"; } }

        private string connectionCryptoKey = "CONNECTION_CRYPTO_KEY_PLACEHOLDER";
    }
}
