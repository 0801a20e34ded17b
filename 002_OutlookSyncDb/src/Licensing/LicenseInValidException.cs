using System;

namespace OutlookSyncDb.Licensing
{
    /// <summary>
    /// Die Lizenz erlaubt den Lauf nicht (ungültig, abgelaufen oder Funktion nicht lizenziert).
    /// </summary>
    public class LicenseInValidException : Exception
    {
        public LicenseInValidException(string message) : base(message)
        {
        }
    }
}
