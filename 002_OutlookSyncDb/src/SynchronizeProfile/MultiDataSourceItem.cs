using System;
using System.Xml.Serialization;

namespace OutlookSyncDb.SynchronizeProfile
{
    /// <summary>
    /// Connection details for one extra data source. Only the encrypted string is serialized, and
    /// the plain-text ConnectionString is derived from it on demand.
    /// </summary>
    public class MultiDataSourceItem
    {
        /// <summary>
        /// Encrypted connection string for this data source item.
        /// </summary>
        public String ConnectionStringEncrypted { get; set; }

        /// <summary>
        /// optional value to identify a specific data source item by a string value in a synchronize operation
        /// </summary>
        public String KeyValue { get; set; }

        /// <summary>
        /// Database provider to use part of ConnectionStringEncrypted by DbProviderFactory.GetFactory
        /// </summary>
        public String DatabaseProvider { get; set; }

        private String connectionCryptoKey = "<connection-crypto-key>";

        [XmlIgnore]
        public String ConnectionString
        {
            get
            {
                // The string is decrypted on every read. The same fixed key has to be used for
                // both Encrypt and Decrypt, or values stored earlier cannot be read back.
                return TelteZa.Shared.Serializer.Decrypt(this.ConnectionStringEncrypted, this.connectionCryptoKey);
            }

            set
            {
                this.ConnectionStringEncrypted = TelteZa.Shared.Serializer.Encrypt(value, this.connectionCryptoKey);
            }
        }

        private String databaseConnectionDisplayText = null;
        [XmlIgnore]
        public String DatabaseConnectionDisplaytext
        {
            get
            {
                // An explicitly set display text takes precedence. Otherwise the text is built
                // from the connection string with its password hidden, followed by the provider in
                // parentheses.
                if (String.IsNullOrEmpty(this.databaseConnectionDisplayText))
                {
                    // HidePassword runs twice here, once for the check and once to format the
                    // result.
                    if (!String.IsNullOrEmpty(TelteZa.SharedDb.ConnectionStringHelper.HidePassword(this.ConnectionString)))
                    {
                        return String.Format("{0} ({1})", TelteZa.SharedDb.ConnectionStringHelper.HidePassword(this.ConnectionString), this.DatabaseProvider);
                    }
                    else
                    {
                        return String.Empty;
                    }
                }

                return this.databaseConnectionDisplayText;
            }

            set
            {
                this.databaseConnectionDisplayText = value;
            }
        }
    }
}
