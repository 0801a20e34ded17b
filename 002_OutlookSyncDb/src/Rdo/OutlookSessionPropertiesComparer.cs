/*
 * Decides whether two sets of session settings point at the same Outlook session by reducing each
 * to a key string and comparing the keys. Equals and GetHashCode both go through key, so equal
 * objects always hash alike and the comparer can back a dictionary, a set or Distinct. Every value
 * placed in a key first passes through resolved, which applies the session's profile to it, trims
 * it and upper-cases it.
 */
using System;
using System.Collections.Generic;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.SynchronizeProfile;

namespace OutlookSyncDb.Rdo
{
    /// <summary>
    /// Gleiche Outlook-Sitzungen: gleiche Anmeldeart und gleiches Ziel (Outlook-Profil, Postfach und
    /// Server, EWS-Adresse). Werte mit Platzhaltern werden über das Profil der Sitzung aufgelöst;
    /// Namen und Adressen zählen ohne Groß-/Kleinschreibung.
    /// </summary>
    public class OutlookSessionPropertiesComparer : IEqualityComparer<OutlookSessionProperties>
    {
        public bool Equals(OutlookSessionProperties x, OutlookSessionProperties y)
        {
            if (ReferenceEquals(x, y))
                return true;
            if (x == null || y == null)
                return false;
            // Plain ordinal string equality; case has already been folded by resolved.
            return key(x) == key(y);
        }

        public int GetHashCode(OutlookSessionProperties obj)
        {
            return obj == null ? 0 : key(obj).GetHashCode();
        }

        private static string key(OutlookSessionProperties p)
        {
            // Only the fields that matter for the chosen logon method enter the key. For example,
            // a profile logon with profile name " work " gives "OutlookProfileLogon|WORK", so
            // differences in any other field do not affect equality.
            switch (p.Logon)
            {
                case LogonMethod.OutlookDefaultLogon:
                    return p.Logon.ToString();
                case LogonMethod.OutlookProfileLogon:
                    return p.Logon + "|" + resolved(p, p.OutlookProfileName);
                case LogonMethod.ExchangeWebServiceLogon:
                    // A switched-off option contributes an empty segment. A leftover impersonation
                    // id or user name in a disabled option therefore does not make two sessions
                    // differ.
                    return p.Logon + "|" + (p.EwsUseServiceUrl ? resolved(p, p.EwsServiceUrl) : resolved(p, p.EwsAutodiscoverEmailAddress))
                        + "|" + (p.EwsUseImpersonation ? resolved(p, p.EwsImpersonationId) : string.Empty)
                        + "|" + (p.EwsUseOtherCredentials ? resolved(p, p.EwsUsername) : string.Empty);
                default:
                    return p.Logon + "|" + resolved(p, p.ExchangeMailbox) + "|" + resolved(p, p.ExchangeServerName);
            }
        }

        private static string resolved(OutlookSessionProperties p, string value)
        {
            // Without a profile the raw value is used as it is. Null becomes empty, so it compares
            // equal to an empty value.
            var text = p.Profile != null ? p.Profile.GetResolvedValue(value) : value;
            return (text ?? string.Empty).Trim().ToUpperInvariant();
        }
    }
}
