/*
 * Wraps one message class string for display, labelled by DisplayName; ToString brackets it, so X
 * becomes [X].
 */
namespace OutlookSyncDb.SynchronizeProfile
{
    using System.ComponentModel;

    public class ConvertedMessageClass
    {
        [DisplayName("Nachrichtenklasse")]
        public string MessageClass { get; set; }

        public override string ToString()
        {
            return string.Format("[{0}]", this.MessageClass);
        }
    }
}
