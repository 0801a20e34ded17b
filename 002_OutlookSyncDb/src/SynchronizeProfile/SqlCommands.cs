/*
 * Holds a profile's update, insert and delete SQL text. Each Resolved property passes the stored
 * text to the owning Profile's GetResolvedValue with true as the second argument. Profile is
 * excluded from XML serialization and must be assigned before a Resolved property is read.
 */
using OutlookSyncDb.Localization;

namespace OutlookSyncDb.SynchronizeProfile
{
    public class SqlCommands
    {
        [System.Xml.Serialization.XmlIgnore()]
        public Profile Profile { get; set; }

        [LocalizedDescription("SqlCommands_UpdateCommand")]
        public string UpdateCommand { get; set; }

        public string UpdateCommandResolved { get { return this.Profile.GetResolvedValue(this.UpdateCommand, true); } }

        [LocalizedDescription("SqlCommands_InsertCommand")]
        public string InsertCommand { get; set; }

        public string InsertCommandResolved { get { return this.Profile.GetResolvedValue(this.InsertCommand, true); } }

        [LocalizedDescription("SqlCommands_DeleteCommand")]
        public string DeleteCommand { get; set; }

        public string DeleteCommandResolved { get { return this.Profile.GetResolvedValue(this.DeleteCommand, true); } }

        /// <summary>
        /// Shows the raw commands, not the resolved ones.
        /// </summary>
        public override string ToString()
        {
            return string.Format("Update={0}, Insert={1} Delete={2}", this.UpdateCommand, this.InsertCommand, this.DeleteCommand);
        }
    }
}
