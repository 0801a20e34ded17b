/*
 * Maps five Outlook default folder kinds to the matching EWS well-known folder names, as an
 * extension method on DefaultFolderType.
 */
using System;
using Microsoft.Exchange.WebServices.Data;
using OutlookSyncDb.Outlook;

namespace OutlookSyncDb.Ews
{
    public static class DefaultFolderTypeEwsHelpers
    {
        /// <summary>The EWS well-known folder of an Outlook default folder.</summary>
        public static WellKnownFolderName GetWellKnowFolderName(this DefaultFolderType folder)
        {
            switch (folder)
            {
                case DefaultFolderType.Calendar: return WellKnownFolderName.Calendar;
                case DefaultFolderType.Contacts: return WellKnownFolderName.Contacts;
                case DefaultFolderType.Journal: return WellKnownFolderName.Journal;
                case DefaultFolderType.Notes: return WellKnownFolderName.Notes;
                case DefaultFolderType.Task: return WellKnownFolderName.Tasks;
                // Any other folder kind throws ArgumentOutOfRangeException, so callers must pass
                // one of the five kinds listed above.
                default: throw new ArgumentOutOfRangeException(nameof(folder));
            }
        }
    }
}
