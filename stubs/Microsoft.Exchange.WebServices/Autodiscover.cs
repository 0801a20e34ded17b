// Stand-in for the EWS Managed API (Microsoft.Exchange.WebServices.Autodiscover): autodiscover looks
// the address up in the mailbox store on disk and answers with the service URL of its domain.
using System;
using System.Collections.Generic;
using Microsoft.Exchange.WebServices.Data;

namespace Microsoft.Exchange.WebServices.Autodiscover
{
    public class AutodiscoverLocalException : ServiceLocalException
    {
        public AutodiscoverLocalException(string message)
            : base(message)
        {
        }
    }

    public enum AutodiscoverErrorCode { NoError, InvalidUser }

    public enum UserSettingName { UserDisplayName, ExternalEwsUrl, InternalEwsUrl, EwsSupportedSchemas, CasVersion }

    public sealed class GetUserSettingsResponse
    {
        internal GetUserSettingsResponse()
        {
            Settings = new Dictionary<UserSettingName, object>();
        }

        public AutodiscoverErrorCode ErrorCode { get; internal set; }
        public string ErrorMessage { get; internal set; }
        public IDictionary<UserSettingName, object> Settings { get; private set; }
    }

    public sealed class AutodiscoverService
    {
        public AutodiscoverService()
            : this(ExchangeVersion.Exchange2013_SP1)
        {
        }

        public AutodiscoverService(ExchangeVersion requestedServerVersion)
        {
            RequestedServerVersion = requestedServerVersion;
        }

        public ExchangeVersion RequestedServerVersion { get; private set; }
        public ExchangeCredentials Credentials { get; set; }
        public bool UseDefaultCredentials { get; set; }
        public AutodiscoverRedirectionUrlValidationCallback RedirectionUrlValidationCallback { get; set; }

        /// <summary>
        /// Unlike the EWS Managed API, which asks the autodiscover service over the network, this
        /// stub looks the address up in the local mailbox store and ignores Credentials,
        /// UseDefaultCredentials and the redirection callback.
        /// </summary>
        public GetUserSettingsResponse GetUserSettings(string userSmtpAddress, params UserSettingName[] userSettingNames)
        {
            var response = new GetUserSettingsResponse();
            var at = userSmtpAddress?.IndexOf('@') ?? -1;
            var mailbox = at > 0 ? MailboxStore.Store.Open(null).GetMailbox(userSmtpAddress) : null;
            if (mailbox == null)
            {
                response.ErrorCode = AutodiscoverErrorCode.InvalidUser;
                response.ErrorMessage = "The email address can't be found.";
                return response;
            }
            // Every EWS URL setting gets this fixed pattern built from the domain, not an answer
            // from a server.
            var url = "https://mail." + userSmtpAddress.Substring(at + 1) + "/EWS/Exchange.asmx";
            foreach (var name in userSettingNames)
            {
                switch (name)
                {
                    case UserSettingName.UserDisplayName: response.Settings[name] = mailbox.DisplayName; break;
                    case UserSettingName.EwsSupportedSchemas: response.Settings[name] = "Exchange2007_SP1, Exchange2010, Exchange2010_SP1, Exchange2010_SP2, Exchange2013, Exchange2013_SP1"; break;
                    case UserSettingName.CasVersion: response.Settings[name] = "15.0.0.0"; break;
                    default: response.Settings[name] = url; break;
                }
            }
            return response;
        }
    }
}
