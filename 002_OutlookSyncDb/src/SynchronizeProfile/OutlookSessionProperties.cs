/*
 * Stores how a profile connects to its mailbox, through an Outlook/MAPI logon or through Exchange
 * Web Services, as XML-serializable settings that also serve the EWS connection interface. Raw
 * values are kept as entered. Each Resolved property passes its raw value through the owning
 * Profile's GetResolvedValue on every read, so Profile must be assigned after deserialization
 * before any of them is used. The EWS password is stored only as EwsPasswordEncrypted: EwsPassword
 * encrypts on set and decrypts on get. OutlookConnectorType maps the chosen Logon method to a
 * ConnectorType.
 */
using TelteZa.Shared;
using Microsoft.Exchange.WebServices.Data;
using OutlookSyncDb.Common;
using OutlookSyncDb.Localization;
using OutlookSyncDb.Outlook;
using System.Xml.Serialization;
using EwsExchangeVersion = Microsoft.Exchange.WebServices.Data.ExchangeVersion;
using OutlookSyncDb.Ews;

namespace OutlookSyncDb.SynchronizeProfile
{
    public class OutlookSessionProperties : IEwsConnectionProperties
    {
        /// <summary>
        /// EwsPassword's getter and setter both pass this key to Serializer, so values in
        /// EwsPasswordEncrypted are read back with the key they were written with.
        /// </summary>
        private string ewsPasswordCryptoKey = "EWS_PASSWORD_CRYPTO_KEY_PLACEHOLDER";

        /// <summary>
        /// XmlSerializer runs this constructor before applying element values, so 100 remains the
        /// timeout only for settings that have no EwsTimeout element.
        /// </summary>
        public OutlookSessionProperties()
        {
            EwsTimeout = 100;
        }


        [LocalizedDescription("OutlookSessionProperties_EwsKerioRestrictions")]
        public bool EwsKerioRestrictions { get; set; }


        /// <summary>
        /// Not serialized; the owner sets it. Every Resolved getter dereferences it, so reading one
        /// while it is null throws NullReferenceException.
        /// </summary>
        [XmlIgnore]
        public Profile Profile { get; set; }


        [LocalizedDescription("OutlookSessionProperties_Logon")]
        public LogonMethod Logon { get; set; }

        [LocalizedDescription("OutlookSessionProperties_EwsUseDelegateAccess")]
        public bool EwsUseDelegateAccess { get; set; }

        [LocalizedDescription("OutlookSessionProperties_OutlookProfileName")]
        public string OutlookProfileName { get; set; }

        public string OutlookProfileNameResolved { get { return Profile.GetResolvedValue(OutlookProfileName); } }

        [LocalizedDescription("OutlookSessionProperties_ExchangeMailbox")]
        public string ExchangeMailbox { get; set; }

        public string ExchangeMailboxResolved { get { return Profile.GetResolvedValue(ExchangeMailbox); } }

        [LocalizedDescription("UseSharedFolder_Logon")]
        public bool UseSharedFolder { get; set; }

        [LocalizedDescription("OutlookSessionProperties_ExchangeServerName")]
        public string ExchangeServerName { get; set; }

        public string ExchangeServerNameResolved { get { return Profile.GetResolvedValue(ExchangeServerName); } }

        [LocalizedDescription("OutlookSessionProperties_EwsServiceUrl")]
        public string EwsServiceUrl { get; set; }

        public string EwsServiceUrlResolved { get { return Profile.GetResolvedValue(EwsServiceUrl); } }

        [LocalizedDescription("OutlookSessionProperties_EwsUseServiceUrl")]
        public bool EwsUseServiceUrl { get; set; }

        [LocalizedDescription("OutlookSessionProperties_EwsAutodiscoverEmailAddress")]
        public string EwsAutodiscoverEmailAddress { get; set; }

        public string EwsAutodiscoverEmailAddressResolved { get { return Profile.GetResolvedValue(EwsAutodiscoverEmailAddress); } }

        [LocalizedDescription("OutlookSessionProperties_EwsUseOtherCredentials")]
        public bool EwsUseOtherCredentials { get; set; }

        [LocalizedDescription("OutlookSessionProperties_EwsUseImpersonation")]
        public bool EwsUseImpersonation { get; set; }

        [LocalizedDescription("OutlookSessionProperties_EwsImpersonationId")]
        public string EwsImpersonationId { get; set; }

        public string EwsImpersonationIdResolved { get { return Profile.GetResolvedValue(EwsImpersonationId); } }

        [LocalizedDescription("OutlookSessionProperties_EwsImpersonationConnectingIdType")]
        public ConnectingIdType EwsImpersonationConnectingIdType { get; set; }

        [LocalizedDescription("OutlookSessionProperties_EwsUsername")]
        public string EwsUsername { get; set; }

        public string EwsUsernameResolved { get { return Profile.GetResolvedValue(EwsUsername); } }

        [LocalizedDescription("OutlookSessionProperties_EwsDomain")]
        public string EwsDomain { get; set; }

        public string EwsDomainResolved { get { return Profile.GetResolvedValue(EwsDomain); } }

        /// <summary>
        /// XmlIgnore keeps the plain password out of the XML, and only EwsPasswordEncrypted below
        /// is written. Null or empty text also goes through Serializer.Encrypt, so Serializer
        /// decides how it is handled.
        /// </summary>
        [LocalizedDescription("OutlookSessionProperties_EwsPassword")]
        [XmlIgnore]
        public string EwsPassword { get { return Serializer.Decrypt(EwsPasswordEncrypted, ewsPasswordCryptoKey); } set { EwsPasswordEncrypted = Serializer.Encrypt(value, ewsPasswordCryptoKey); } }

        /// <summary>
        /// Decrypts first and then resolves, so the stored ciphertext never goes through
        /// GetResolvedValue.
        /// </summary>
        public string EwsPasswordResolved { get { return Profile.GetResolvedValue(EwsPassword); } }

        public string EwsPasswordEncrypted { get; set; }

        /// <summary>
        /// Read-only view of MyEwsServerVersion as the EWS library's ExchangeVersion. Because it is
        /// XmlIgnore and getter-only, it adds nothing to the XML.
        /// </summary>
        [XmlIgnore]
        public EwsExchangeVersion EwsServerVersion { get { return MyEwsServerVersion; } }

        /// <summary>
        /// The XmlElement name makes this property read and write the EwsServerVersion element, so
        /// the stored name matches the public view above.
        /// </summary>
        [LocalizedDescription("OutlookSessionProperties_EwsServerVersion")]
        [XmlElement(ElementName = "EwsServerVersion")]
        public MyExchangeVersion MyEwsServerVersion { get; set; }

        [LocalizedDescription("OutlookSessionProperties_EwsCertificateCheckMethod")]
        public SslCheckMethod EwsCertificateCheckMethod { get; set; }

        [LocalizedDescription("OutlookSessionProperties_EwsDelegatorsEmailAddress")]
        public string EwsDelegatorsEmailAddress { get; set; }

        public string EwsDelegatorsEmailAddressResolved { get { return Profile.GetResolvedValue(EwsDelegatorsEmailAddress); } }

        [LocalizedDescription("OutlookSessionProperties_EwsIgnoreRedirection")]
        public bool EwsIgnoreRedirection { get; set; }

        [LocalizedDescription("OutlookSessionProperties_EwsKeepAlive")]
        public bool EwsKeepAlive { get; set; }

        [LocalizedDescription("OutlookSessionProperties_EwsTimeout")]
        public int EwsTimeout { get; set; }

        [LocalizedDescription("OutlookSessionProperties_MaxEwsSaveAttachmentSizeInKb")]
        public int MaxEwsSaveAttachmentSizeInKb { get; set; }

        public string HttpProxyServer { get; set; }

        public string PrincipalName { get; set; }
       
        [LocalizedDescription("OutlookSessionProperties_EwsTimeZoneId")]
        public string EwsTimeZoneId { get; set; }

        public string EwsTimeZoneIdResolved { get { return Profile.GetResolvedValue(EwsTimeZoneId); } }


        /// <summary>
        /// Only ExchangeWebServiceLogon selects Ews. The three listed logons, OutlookDefaultLogon
        /// and any other or undefined value all reach default and select Rdo.
        /// </summary>
        public ConnectorType OutlookConnectorType
        {
            get
            {
                switch (Logon)
                {
                    case LogonMethod.OutlookProfileLogon:
                    case LogonMethod.ShowSelectProfileDialog:
                    case LogonMethod.ZeroConfigExchangeMapiLogon:
                    default:
                        return ConnectorType.Rdo;

                    case LogonMethod.ExchangeWebServiceLogon:
                        return ConnectorType.Ews;
                }
            }
        }


        /// <summary>
        /// The default logon shows as "Standard", and the profile logon shows the raw, unresolved
        /// profile name, which may be null. Any other logon falls back to object.ToString, which
        /// gives the type's full name.
        /// </summary>
        public override string ToString()
        {
            if (Logon == LogonMethod.OutlookDefaultLogon)
                return "Standard";
            else if (Logon == LogonMethod.OutlookProfileLogon)
                return OutlookProfileName;
            else
                return base.ToString();
        }
    }
}
