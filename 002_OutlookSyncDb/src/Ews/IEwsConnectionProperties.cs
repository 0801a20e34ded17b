/*
 * Lists, as read-only properties, every setting needed to open a connection to an Exchange server
 * through EWS, so the code that builds the service can take them from any settings source. Several
 * boolean switches stand next to string values with matching names, and the timeout is given as a
 * plain int.
 */
using Microsoft.Exchange.WebServices.Data;
using OutlookSyncDb.Common;

namespace OutlookSyncDb.Ews
{
    /// <summary>
    /// Was EwsConnector.GetService für die Verbindung zu einem Exchange-Server braucht.
    /// </summary>
    public interface IEwsConnectionProperties
    {
        ExchangeVersion EwsServerVersion { get; }
        string EwsTimeZoneIdResolved { get; }
        bool EwsUseServiceUrl { get; }
        string EwsServiceUrlResolved { get; }
        string EwsAutodiscoverEmailAddressResolved { get; }
        bool EwsUseOtherCredentials { get; }
        string EwsUsernameResolved { get; }
        string EwsPasswordResolved { get; }
        string EwsDomainResolved { get; }
        bool EwsUseImpersonation { get; }
        ConnectingIdType EwsImpersonationConnectingIdType { get; }
        string EwsImpersonationIdResolved { get; }
        SslCheckMethod EwsCertificateCheckMethod { get; }
        bool EwsIgnoreRedirection { get; }
        bool EwsKeepAlive { get; }
        int EwsTimeout { get; }
    }
}
