/*
 * Exposes the connection settings of two Wice variants as typed properties over named OemFields
 * entries. Each property reads and writes one entry through the base indexer, and the constructors
 * pass an existing OemFields to the base class. The LocalizedDescription keys name the texts shown
 * for each setting, and the password properties are marked so editors mask them.
 */
using System;
using System.ComponentModel;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.Localization;
using OutlookSyncDb.SynchronizeProfile;

namespace OutlookSyncDb.Oem.Wice
{
    /// <summary>
    /// Zugangsdaten der Wice-Anbindung, als benannte Einträge der OemFields gespeichert.
    /// </summary>
    public class WiceFields : OemFields
    {
        /// <summary>
        /// Everything these properties read and write goes through the base indexer of the
        /// OemFields set up from this argument.
        /// </summary>
        public WiceFields(OemFields fields) : base(fields)
        {
        }

        [LocalizedDescription("WiceFields_HostName")]
        public string HostName { get { return this["HostName"]; } set { this["HostName"] = value; } }

        [LocalizedDescription("WiceFields_Client")]
        public string Client { get { return this["Client"]; } set { this["Client"] = value; } }

        [LocalizedDescription("WiceFields_UserName")]
        public string UserName { get { return this["UserName"]; } set { this["UserName"] = value; } }

        [LocalizedDescription("WiceFields_UserIdentifier")]
        public string UserIdentifier { get { return this["UserIdentifier"]; } set { this["UserIdentifier"] = value; } }

        /// <summary>
        /// Art der Items, die das Profil abgleicht (Eintrag "ItemType"); null, wenn nicht gesetzt.
        /// </summary>
        public OutlookItemType? ItemType
        {
            get
            {
                OutlookItemType type;
                // Missing text or a name unknown to OutlookItemType gives null; numeric text also
                // parses, and matching is case-sensitive.
                return Enum.TryParse(this["ItemType"], out type) ? type : (OutlookItemType?)null;
            }
            // Clearing the property writes null to the entry, which the getter reads back as null.
            set { this["ItemType"] = value.HasValue ? value.Value.ToString() : null; }
        }

        [LocalizedDescription("WiceFields_Password")]
        [PasswordPropertyText(true)]
        public string Password { get { return this["WicePassword"]; } set { this["WicePassword"] = value; } }
    }

    /// <summary>
    /// Login for the second Wice variant: an e-mail address and a password, each in its own named
    /// entry.
    /// </summary>
    public class Wice2Fields : OemFields
    {
        public Wice2Fields(OemFields fields) : base(fields)
        {
        }

        [LocalizedDescription("Wice2Fields_EMailAddress")]
        public string EMailAddress { get { return this["EMailAddress"]; } set { this["EMailAddress"] = value; } }

        [LocalizedDescription("Wice2Fields_Password")]
        [PasswordPropertyText(true)]
        public string Password { get { return this["Wice2Password"]; } set { this["Wice2Password"] = value; } }
    }
}
