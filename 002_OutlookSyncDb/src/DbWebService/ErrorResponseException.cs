using System;

namespace OutlookSyncDb.SynchronizeProfile.DbWebService
{
    /// <summary>
    /// The web service answered with an error (found through ErrorXPath) or with data that cannot
    /// be read.
    /// </summary>
    public class ErrorResponseException : Exception
    {
        public ErrorResponseException(string message) : base(message)
        {
        }
    }
}
