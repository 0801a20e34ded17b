namespace OutlookSyncDb.Ews
{
    public partial class EwsItem
    {
        /// <summary>
        /// Field names whose EWS property (EmailMessageSchema) exists on e-mail messages only, so
        /// getPropertySet leaves them out for other item types.
        /// </summary>
        private static readonly string[] onlyValidForEMailMessagePropertyNames =
        {
            "ToEmailAddresses", "CcEmailAddresses", "BccEmailAddresses", "ToRecipientEmailAddress",
            "SenderEmailAddress", "SenderEmailType", "SenderName",
            "SentOnBehalfOfName", "SentOnBehalfOfEmailAddress", "SentOnBehalfOfEmailType", "UnRead"
        };
    }
}
