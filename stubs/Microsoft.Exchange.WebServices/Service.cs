// Stand-in for the EWS Managed API (Microsoft.Exchange.WebServices.Data): ExchangeService, credentials,
// service errors. The "server" is the mailbox store on disk (MailboxStore, root from the environment
// variable OUTLOOKSYNCDB_MAILSTORE). Url: http(s)://<any host>/EWS/Exchange.asmx opens that store,
// file:///<folder> opens the store in that folder. The mailbox is the impersonated user, else the
// autodiscover address, else the credentials' user (user@domain), else the only mailbox of the store.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using MailboxStore;

namespace Microsoft.Exchange.WebServices.Data
{
    public enum ExchangeVersion
    {
        Exchange2007_SP1,
        Exchange2010,
        Exchange2010_SP1,
        Exchange2010_SP2,
        Exchange2013,
        Exchange2013_SP1
    }

    public enum ConnectingIdType
    {
        PrincipalName,
        SID,
        SmtpAddress
    }

    [Flags]
    public enum TraceFlags : long
    {
        None = 0,
        EwsRequest = 1,
        EwsResponse = 2,
        DebugMessage = 128,
        All = long.MaxValue
    }

    public interface ITraceListener
    {
        void Trace(string traceType, string traceMessage);
    }

    public delegate bool AutodiscoverRedirectionUrlValidationCallback(string redirectionUrl);

    public abstract class ExchangeCredentials
    {
        internal abstract string UserName { get; }
    }

    public sealed class WebCredentials : ExchangeCredentials
    {
        public WebCredentials()
        {
        }

        public WebCredentials(string username, string password)
            : this(username, password, null)
        {
        }

        public WebCredentials(string username, string password, string domain)
        {
            Credentials = new NetworkCredential(username, password, domain);
        }

        public WebCredentials(ICredentials credentials)
        {
            Credentials = credentials;
        }

        public ICredentials Credentials { get; private set; }

        internal override string UserName
        {
            get
            {
                var nc = Credentials as NetworkCredential;
                if (nc == null || string.IsNullOrEmpty(nc.UserName))
                    return null;
                if (nc.UserName.Contains("@") || string.IsNullOrEmpty(nc.Domain))
                    return nc.UserName;
                return nc.UserName + "@" + nc.Domain;
            }
        }
    }

    public sealed class ImpersonatedUserId
    {
        public ImpersonatedUserId()
        {
        }

        public ImpersonatedUserId(ConnectingIdType idType, string id)
        {
            IdType = idType;
            Id = id;
        }

        public ConnectingIdType IdType { get; set; }
        public string Id { get; set; }
    }

    public enum ServiceResult
    {
        Success,
        Warning,
        Error
    }

    public enum ServiceError
    {
        NoError = 0,
        ErrorAccessDenied,
        ErrorAttachmentSizeLimitExceeded,
        ErrorCalendarOccurrenceIndexIsOutOfRecurrenceRange,
        ErrorCalendarOccurrenceIsDeletedFromRecurrence,
        ErrorFolderNotFound,
        ErrorImpersonateUserDenied,
        ErrorInvalidIdMalformed,
        ErrorInvalidSyncStateData,
        ErrorIrresolvableConflict,
        ErrorItemNotFound,
        ErrorNonExistentMailbox,
        ErrorOccurrenceCrossingBoundary,
        ErrorOccurrenceTimeSpanTooBig,
        ErrorFolderExists,
        ErrorInvalidOperation,
        ErrorSubscriptionNotFound
    }

    public class ServiceLocalException : Exception
    {
        public ServiceLocalException(string message)
            : base(message)
        {
        }
    }

    public class ServiceRemoteException : Exception
    {
        public ServiceRemoteException(string message)
            : base(message)
        {
        }
    }

    public class ServiceRequestException : ServiceRemoteException
    {
        public ServiceRequestException(string message)
            : base(message)
        {
        }
    }

    public sealed class ServiceObjectPropertyException : ServiceLocalException
    {
        public ServiceObjectPropertyException(string message, PropertyDefinitionBase propertyDefinition)
            : base(message)
        {
            PropertyDefinition = propertyDefinition;
        }

        public PropertyDefinitionBase PropertyDefinition { get; private set; }
    }

    public class ServiceResponse
    {
        internal ServiceResponse(ServiceError error, string message)
        {
            ErrorCode = error;
            ErrorMessage = message;
            Result = error == ServiceError.NoError ? ServiceResult.Success : ServiceResult.Error;
        }

        public ServiceResult Result { get; private set; }
        public ServiceError ErrorCode { get; private set; }
        public string ErrorMessage { get; private set; }
    }

    public class ServiceResponseException : ServiceRemoteException
    {
        public ServiceResponseException(ServiceResponse response)
            : base(response.ErrorMessage)
        {
            Response = response;
        }

        internal ServiceResponseException(ServiceError error, string message)
            : this(new ServiceResponse(error, message))
        {
        }

        public ServiceResponse Response { get; private set; }
        public ServiceError ErrorCode => Response.ErrorCode;
    }

    public sealed class ServiceResponseCollection<TResponse> : IEnumerable<TResponse> where TResponse : ServiceResponse
    {
        private readonly List<TResponse> responses = new List<TResponse>();

        internal void Add(TResponse response)
        {
            responses.Add(response);
        }

        public int Count => responses.Count;

        public ServiceResult OverallResult
        {
            get
            {
                if (responses.Any(r => r.Result == ServiceResult.Error))
                    return ServiceResult.Error;
                return responses.Any(r => r.Result == ServiceResult.Warning) ? ServiceResult.Warning : ServiceResult.Success;
            }
        }

        public IEnumerator<TResponse> GetEnumerator()
        {
            return responses.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public sealed partial class ExchangeService
    {
        private Uri url;
        private string autodiscoverAddress;

        public ExchangeService()
            : this(ExchangeVersion.Exchange2013_SP1)
        {
        }

        public ExchangeService(ExchangeVersion requestedServerVersion)
            : this(requestedServerVersion, TimeZoneInfo.Local)
        {
        }

        public ExchangeService(TimeZoneInfo timeZone)
            : this(ExchangeVersion.Exchange2013_SP1, timeZone)
        {
        }

        public ExchangeService(ExchangeVersion requestedServerVersion, TimeZoneInfo timeZone)
        {
            // The requested version is only stored. Unlike the real service, no call here checks
            // it, so using a feature of a later version never raises a version error.
            RequestedServerVersion = requestedServerVersion;
            TimeZone = timeZone ?? TimeZoneInfo.Local;
            Timeout = 100000;
            KeepAlive = true;
        }

        public ExchangeVersion RequestedServerVersion { get; private set; }
        public TimeZoneInfo TimeZone { get; private set; }
        public ExchangeCredentials Credentials { get; set; }
        public bool UseDefaultCredentials { get; set; }
        public ImpersonatedUserId ImpersonatedUserId { get; set; }
        /// <summary>
        /// Proxy, keep-alive and timeout are only stored in this stub. It sends no HTTP requests,
        /// so none of them has any effect, unlike the real service, which applies them to each
        /// request.
        /// </summary>
        public IWebProxy WebProxy { get; set; }
        public bool KeepAlive { get; set; }
        public int Timeout { get; set; }
        public TraceFlags TraceFlags { get; set; }
        public ITraceListener TraceListener { get; set; }
        public bool TraceEnabled { get; set; }

        /// <summary>The service URL; http(s)://host/EWS/Exchange.asmx or file:///store-folder.</summary>
        public Uri Url
        {
            get { return url; }
            set { url = value; }
        }

        /// <summary>Finds the mailbox of an address in the store and sets Url to its service URL.</summary>
        public void AutodiscoverUrl(string emailAddress)
        {
            AutodiscoverUrl(emailAddress, null);
        }

        /// <summary>
        /// The redirection callback is ignored in this stub, while the real method calls it to
        /// approve any redirection URL. The Url set here is built from the address's domain, not
        /// returned by an Autodiscover server.
        /// </summary>
        public void AutodiscoverUrl(string emailAddress, AutodiscoverRedirectionUrlValidationCallback validateRedirectionUrlCallback)
        {
            trace("AutodiscoverRequest", "Autodiscover " + emailAddress);
            var at = emailAddress == null ? -1 : emailAddress.IndexOf('@');
            if (at < 1 || MailboxStore.Store.Open(null).GetMailbox(emailAddress) == null)
                throw new Autodiscover.AutodiscoverLocalException("The Autodiscover service couldn't be located.");
            autodiscoverAddress = emailAddress;
            url = new Uri("https://mail." + emailAddress.Substring(at + 1) + "/EWS/Exchange.asmx");
        }

        internal void trace(string kind, string message)
        {
            // The real service traces only the kinds selected in TraceFlags. This stub ignores
            // TraceFlags and passes every kind to the listener whenever TraceEnabled is set and a
            // listener is given.
            if (TraceEnabled && TraceListener != null)
                TraceListener.Trace(kind, message);
        }

        internal MailboxStore.Store Store
        {
            get
            {
                if (url == null)
                    throw new ServiceLocalException("The Url property on the ExchangeService object must be set.");
                if (url.IsFile)
                    return MailboxStore.Store.Open(url.LocalPath);
                if ((url.Scheme != Uri.UriSchemeHttp && url.Scheme != Uri.UriSchemeHttps) || !url.AbsolutePath.EndsWith("/EWS/Exchange.asmx", StringComparison.OrdinalIgnoreCase))
                    throw new ServiceRequestException("The request failed. The remote server returned an error: (404) Not Found.");
                return MailboxStore.Store.Open(null);
            }
        }

        /// <summary>The mailbox this service works on, or the one named (FolderId with a mailbox).</summary>
        internal MailboxStore.Mailbox GetMailbox(string address)
        {
            var store = Store;
            if (!string.IsNullOrEmpty(address))
                return store.GetMailbox(address) ?? throw new ServiceResponseException(ServiceError.ErrorNonExistentMailbox, "The SMTP address has no mailbox associated with it.");
            if (ImpersonatedUserId != null && !string.IsNullOrEmpty(ImpersonatedUserId.Id))
                return store.GetMailbox(ImpersonatedUserId.Id) ?? throw new ServiceResponseException(ServiceError.ErrorNonExistentMailbox, "The impersonation principal name is invalid.");
            foreach (var candidate in new[] { autodiscoverAddress, UseDefaultCredentials ? null : Credentials?.UserName })
            {
                if (string.IsNullOrEmpty(candidate))
                    continue;
                return store.GetMailbox(candidate) ?? throw new ServiceResponseException(ServiceError.ErrorNonExistentMailbox, "The SMTP address has no mailbox associated with it.");
            }
            var mailboxes = store.Mailboxes.ToList();
            var own = mailboxes.FirstOrDefault(m => m.Address.StartsWith(Environment.UserName + "@", StringComparison.OrdinalIgnoreCase));
            if (own != null)
                return own;
            if (mailboxes.Count == 1)
                return mailboxes[0];
            throw new ServiceResponseException(ServiceError.ErrorNonExistentMailbox, "No mailbox is associated with the current user.");
        }

        internal static ServiceResponseException ItemNotFound()
        {
            return new ServiceResponseException(ServiceError.ErrorItemNotFound, "The specified object was not found in the store.");
        }
    }
}
