/*
 * Holds the database table or view a profile synchronizes with, plus an optional filter and an
 * optional user-defined select command, as XML-serializable settings. FilterTextResolved and
 * UserdefinedSelectCommandResolved pass the raw texts through the owning Profile's
 * GetResolvedValue on each read, so Profile, which is not serialized, must be assigned first.
 */
using TelteZa.SharedDb;
using OutlookSyncDb.Localization;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace OutlookSyncDb.SynchronizeProfile
{
    public class TableProperties
    {
        public TableProperties()
        {
        }

        [XmlIgnore]
        public Profile Profile { get; set; }

        [LocalizedDescription("TableProperties_Name")]
        public TableOrView TableOrView { get; set; }

        public string Name { get; set; }

        public string Schema { get; set; }

        [LocalizedDescription("TableProperties_FilterText")]
        public string FilterText { get; set; }

        public string FilterTextResolved { get { return Profile.GetResolvedValue(FilterText, true); } }

        [LocalizedDescription("TableProperties_UseUserdefinedSqlCommand")]
        public bool UseUserdefinedSqlCommand { get; set; }

        [LocalizedDescription("TableProperties_UserdefinedSelectCommand")]
        public string UserdefinedSelectCommand { get; set; }

        public string UserdefinedSelectCommandResolved { get { return Profile.GetResolvedValue(UserdefinedSelectCommand, true); } }

        /// <summary>
        /// Reads and writes the XML array element named SqlTextSubstitutions.
        /// </summary>
        [XmlArray("SqlTextSubstitutions")]
        public List<TextSubstitution> ObsoleteSqlTextSubstitutions { get; set; }
    }
}
