using System;

namespace OutlookSyncDb.Outlook
{
    /// <summary>MAPI property sets and the item kind of a message class, for the RDO and EWS items.</summary>
    public static class MapiHelpers
    {
        /// <summary>PSETID_Log: the named properties of journal entries.</summary>
        public static readonly Guid PropertySetLog = new Guid("0006200A-0000-0000-C000-000000000046");
        /// <summary>PSETID_Note: the named properties of sticky notes.</summary>
        public static readonly Guid PropertySetNote = new Guid("0006200E-0000-0000-C000-000000000046");

        /// <summary>
        /// Turns a field's item type (an OutlookItemType number) into the Outlook object class
        /// (Redemption's OlObjectClass number) of the item at hand. For a field of a specific item
        /// type the message class wins where it names a known kind, so a contact in a mail folder is
        /// still read as a contact. A field of olMailItem (the fields every item has, such as Subject)
        /// stays olMail whatever the message class.
        /// </summary>
        public static void ModifiyTypeIfNeeded(string messageClass, ref int itemType)
        {
            Redemption.OlObjectClass? byClass = itemType == (int)OutlookItemType.olMailItem ? null : objectClassOf(messageClass);
            if (byClass.HasValue)
            {
                itemType = (int)byClass.Value;
                return;
            }
            switch ((OutlookItemType)itemType)
            {
                case OutlookItemType.olAppointmentItem: itemType = (int)Redemption.OlObjectClass.olAppointment; break;
                case OutlookItemType.olContactItem: itemType = (int)Redemption.OlObjectClass.olContact; break;
                case OutlookItemType.olTaskItem: itemType = (int)Redemption.OlObjectClass.olTask; break;
                case OutlookItemType.olJournalItem: itemType = (int)Redemption.OlObjectClass.olJournal; break;
                case OutlookItemType.olNoteItem: itemType = (int)Redemption.OlObjectClass.olNote; break;
                case OutlookItemType.olPostItem: itemType = (int)Redemption.OlObjectClass.olPost; break;
                default: itemType = (int)Redemption.OlObjectClass.olMail; break;
            }
        }

        private static Redemption.OlObjectClass? objectClassOf(string messageClass)
        {
            if (string.IsNullOrEmpty(messageClass)) return null;
            string c = messageClass.ToUpperInvariant();
            if (c.StartsWith("IPM.CONTACT")) return Redemption.OlObjectClass.olContact;
            if (c.StartsWith("IPM.DISTLIST")) return Redemption.OlObjectClass.olDistributionList;
            if (c.StartsWith("IPM.APPOINTMENT")) return Redemption.OlObjectClass.olAppointment;
            if (c.StartsWith("IPM.TASK")) return Redemption.OlObjectClass.olTask;
            if (c.StartsWith("IPM.STICKYNOTE")) return Redemption.OlObjectClass.olNote;
            if (c.StartsWith("IPM.ACTIVITY")) return Redemption.OlObjectClass.olJournal;
            return null;
        }
    }
}
