using System;

namespace OutlookSyncDb.Data
{
    /// <summary>
    /// The row just inserted for a new mail item (marked by the temp text) could not be read
    /// back.
    /// </summary>
    public class SelectNewRowException : Exception
    {
        public SelectNewRowException(string message) : base(message)
        {
        }
    }
}
