/*
 * Holds the profile wizard's page flags and the contact-link settings that translate between an
 * Outlook entry id, a linked contacts profile's database primary key and its RefId link value.
 * ContactLinkSettings finds the linked profiles from ContactProfileUid and the owning Profile. It
 * reads each one's sync state database for the stored item, then calls getAssignedValue to query
 * that linked profile's own database for the matching value. Profile must be assigned before any
 * method runs, because logging and child-profile matching read it. Lookups return null when
 * nothing is found, and warnings are logged when LogLevel exceeds 1.
 */
using OutlookSyncDb.Common;
using OutlookSyncDb.SynchronizeAnalysis;
using System;
using System.Data.Common;
using System.Linq;

namespace OutlookSyncDb.SynchronizeProfile
{
    /// <summary>
    /// Stores informations that is used in profile wizard
    /// </summary>
    public class WizardProperties
    {
        /// <summary>
        /// Every page flag starts true, so a new instance shows all nine wizard pages until a
        /// caller switches individual pages off.
        /// </summary>
        public WizardProperties()
        {
            this.ShowPage1 = true;
            this.ShowPage2 = true;
            this.ShowPage3 = true;
            this.ShowPage4 = true;
            this.ShowPage5 = true;
            this.ShowPage6 = true;
            this.ShowPage7 = true;
            this.ShowPage8 = true;
            this.ShowPage9 = true;
        }

        public bool ShowPage1 { get; set; }
        public bool ShowPage2 { get; set; }
        public bool ShowPage3 { get; set; }
        public bool ShowPage4 { get; set; }
        public bool ShowPage5 { get; set; }
        public bool ShowPage6 { get; set; }
        public bool ShowPage7 { get; set; }
        public bool ShowPage8 { get; set; }
        public bool ShowPage9 { get; set; }
    }

    /// <summary>
    /// Links items of the owning profile to contacts synchronized by another profile, with lookups
    /// in two directions: Outlook entry id to link id, and link id back to the stored sync item.
    /// </summary>
    public class ContactLinkSettings
    {
        /// <summary>
        /// Uid of the contacts profile to link against; it is matched against the profile list on
        /// every lookup.
        /// </summary>
        public Guid ContactProfileUid { get; set; }

        /// <summary>
        /// Recomputed on every access from a fresh GetProfileList(false) call, so each public
        /// method reads the list several times. It returns null when no profile has
        /// ContactProfileUid. When the match is a dynamic parent and the owning profile is a
        /// dynamic child, it returns the parent's enabled children whose ContactLinkValue equals
        /// the owner's, ignoring case.
        /// </summary>
        private Profile[] linkedContactProfiles
        {
            get
            {
                Profile singleProfile = SynchronizeProfile.Profile.GetProfileList(false).Where(x => x.Uid == this.ContactProfileUid).FirstOrDefault();
                if (singleProfile == null)
                {
                    return null;
                }

                // check if this is a daisy chained set of child profiles
                if (singleProfile.DynamicProfileSettings.Type == DynamicProfileType.Parent && this.Profile.DynamicProfileSettings.Type == DynamicProfileType.Child)
                {
                    // return all allowed child profiles (that maps to the actual parent profile) with the specified contact value
                    return singleProfile.GetCurrentChildProfiles().Where(x => x.IsDisabled == false && String.Compare(x.DynamicProfileSettings.ContactLinkValue, this.Profile.DynamicProfileSettings.ContactLinkValue, true) == 0).ToArray();
                }
                else
                {
                    // Any other pairing, including a parent matched from a non-child profile,
                    // links to the matched profile alone.
                    return new Profile[] { singleProfile };
                }
            }
        }

        /// <summary>
        /// Excluded from XML serialization, so after deserialization it stays null until a caller
        /// sets it; the lookups log through it and the child-profile match reads its
        /// DynamicProfileSettings.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Profile Profile { get; set; }

        /// <summary>
        /// Gets the LinkId from an outlook entryId for the linked contact profile.
        /// </summary>
        /// <param name="entryId"></param>
        /// <returns></returns>
        public string GetLinkIdFromEntryId(string entryId)
        {
            // With no linked profile there is nothing to search; the warning is only logged when
            // LogLevel is above 1, and null is returned either way.
            if ((this.linkedContactProfiles == null) || (this.linkedContactProfiles.Length < 1))
            {
                if (AppSettings.Default.LogLevel > 1)
                {
                    this.Profile.LogWriter.WriteWithRef(Properties.Resources.NoLinkedContactProfile, Log.EventIdType.ContactLinkWarning);
                }
                return null;
            }

            string debugInfo = String.Empty;

            // Profiles are tried in order and the first one that yields a non-null link id wins;
            // profiles without a state database are skipped.
            foreach (Profile linkedContactProfile in this.linkedContactProfiles)
            {
                if (linkedContactProfile.StateDbExists())
                {
                    using (SyncStateDataContext dataContext = new SyncStateDataContext(linkedContactProfile.SyncStateConnectionProperties))
                    {
                        // get all synchronized items for the linked contact profile ...
                        IQueryable<SyncItem> itemsForLinkedProfile = dataContext.SyncItems.Where(x => x.ProfileId == linkedContactProfile.Uid);
                        if (itemsForLinkedProfile.Count() <= 0)
                        {
                            debugInfo += String.Format("\r\nKeine synchronisierten Elemente in der Statusdatenbank für das verknüpften Kontakte-Profil ({0}) gefunden.", linkedContactProfile.ProfileName);
                        }

                        // ... and then check if our outlook entryId is in that list.
                        IQueryable<SyncItem> itemsForLinkedProfileAndEntryId = itemsForLinkedProfile.Where(x => String.Compare(x.OutlookItemEntryId, entryId, true) == 0);
                        if (itemsForLinkedProfileAndEntryId.Count() <= 0)
                        {
                            debugInfo += String.Format("\r\nEntry-ID {0} nicht in der Statusdatenbank für das verknüpften Kontakte-Profil ({1}) gefunden.", entryId, linkedContactProfile.ProfileName);

                        }

                        // Entry ids are matched ignoring case; only the first matching sync item
                        // is used, and a miss moves on to the next linked profile.
                        SyncItem entryIdDbItem = itemsForLinkedProfileAndEntryId.FirstOrDefault();
                        if (entryIdDbItem == null)
                        {
                            continue;
                        }

                        // The stored primary key is translated to the RefId value through the
                        // linked profile's own database table.
                        string resultLinkId = this.getAssignedValue(entryIdDbItem.DbItemPrimaryKey, linkedContactProfile, SearchKind.FromPkToLinkId);
                        if (resultLinkId != null)
                        {
                            return resultLinkId;
                        }

                        debugInfo += String.Format("\r\nEin LinkId-Wert für Primärschlüssel {0} Kontakte-Profil ({1}) konnte nicht ermittelt werden.", entryIdDbItem.DbItemPrimaryKey, linkedContactProfile.ProfileName);
                    }
                }
                else
                {
                    debugInfo += String.Format("\r\nKeine Statusdatenbank für das verknüpften Kontakte-Profil ({0}) gefunden.", linkedContactProfile.ProfileName);
                }
            } // foreach (Profile linkedContactProfile in this.linkedContactProfiles)

            // Reached only when no linked profile produced a link id.
            if (AppSettings.Default.LogLevel > 1)
            {
                this.Profile.LogWriter.WriteWithRef(String.Format(Properties.Resources.NoItemForEntryIdX, entryId), Log.EventIdType.ContactLinkWarning);
            }
            return null;
        }

        /// <summary>
        /// Gets the ContactLinkAnalysisItem for the provided linkId.
        /// </summary>
        /// <param name="linkId"></param>
        /// <returns></returns>
        public ContactLinkAnalysisItem GetAnalysisItemFromLinkId(string linkId)
        {
            // Same guard as GetLinkIdFromEntryId: with no linked profiles it returns null, logging
            // only above LogLevel 1.
            if ((this.linkedContactProfiles == null) || (this.linkedContactProfiles.Length < 1))
            {
                if (AppSettings.Default.LogLevel > 1)
                {
                    this.Profile.LogWriter.WriteWithRef(Properties.Resources.NoLinkedContactProfile, Log.EventIdType.ContactLinkWarning);
                }
                return null;
            }

            foreach (Profile linkedContactProfile in this.linkedContactProfiles)
            {
                if (linkedContactProfile.StateDbExists())
                {
                    using (SyncStateDataContext dataContext = new SyncStateDataContext(linkedContactProfile.SyncStateConnectionProperties))
                    {
                        // The predicate compares each stored primary key with the key that
                        // getAssignedValue derives from linkId for this profile. The link id is
                        // therefore first translated to a primary key, then matched among this
                        // profile's sync items.
                        IQueryable<SyncItem> result = dataContext.SyncItems.Where(x => x.ProfileId == linkedContactProfile.Uid && x.DbItemPrimaryKey == this.getAssignedValue(linkId, linkedContactProfile, SearchKind.FromLinkIdToPk));

                        // Count and the later projection each run the query; the first matching
                        // item is returned as a ContactLinkAnalysisItem that carries the linked
                        // profile.
                        if (result.Count() >= 1)
                        {
                            return result.Select(x => new ContactLinkAnalysisItem
                                                      {
                                                          LinkedContactProfile = linkedContactProfile,
                                                          OutlookSourceKey = x.OutlookSourceKey, 
                                                          OutlookItemEntryId = x.OutlookItemEntryId,
                                                          DbItemPrimaryKey = x.DbItemPrimaryKey,
                                                          Id = x.Id,
                                                      }).FirstOrDefault();
                        }
                    }
                }
            }

            // Reached only when no linked profile holds a sync item for the translated key.
            if (AppSettings.Default.LogLevel > 1)
            {
                this.Profile.LogWriter.WriteWithRef(String.Format(Properties.Resources.NoContactLinkLinkIdX, linkId), Log.EventIdType.ContactLinkWarning);
            }
            return null;
        }

        /// <summary>
        /// Searches a valid value in a database using the RefId in the linked contacts profile
        /// Depending of the SearchKind param we are searching the a primary key value in the RefId column 
        /// or the a RefId value in the primary key
        /// return null or if the search was unsuccessful
        /// </summary>
        /// <param name="searchValue">Value to search</param>
        /// <param name="linkedProfile">Profile</param>
        /// <param name="kind">What is searched: primary key or refid?</param>
        /// <returns>Search result or null</returns>
        private string getAssignedValue(string searchValue, Profile linkedProfile, SearchKind kind)
        {
            // The link column is whichever database field the linked profile maps to the Outlook
            // field named RefId; without such a mapping the method logs and returns null.
            StdFieldRelation stdFieldRelation = linkedProfile.StdFieldRelations.AssignedDbList.Where(x => x.OutlookField.FieldName == "RefId").FirstOrDefault();
            if (stdFieldRelation != null)
            {
                // the RefId is the primary key itself, nothing to look up
                if (linkedProfile.PkProperties.PrimaryKeyField.Name == stdFieldRelation.DbField.Name)
                {
                    // When RefId is mapped onto the primary key column, a primary key and a link
                    // id are the same value in both search directions.
                    return searchValue;
                }

                // if stdFieldRelation exists, check if there's a table assigned
                if (linkedProfile.Table.TableOrView == null || String.IsNullOrEmpty(linkedProfile.Table.TableOrView.Name))
                {
                    // This warning is written regardless of LogLevel, and the query is still built
                    // afterwards.
                    this.Profile.LogWriter.WriteWithRef(Properties.Resources.RefIdNotPkAndNoTableWarning, Log.EventIdType.ContactLinkWarning);
                }

                string inSqlClause;
                string outSqlClause;
                string additionalFilter = String.Empty;

                // resolve the output sql field depending on the search kind parameter
                if (kind == SearchKind.FromLinkIdToPk)
                {
                    // searching against pk
                    inSqlClause = stdFieldRelation.DbField.Name;
                    // FromLinkIdToPk filters on the RefId column and returns the primary key,
                    // further restricted by the profile's resolved filter text when one is set.
                    outSqlClause = linkedProfile.PkProperties.PrimaryKeyField.Name;

                    if (String.IsNullOrWhiteSpace(linkedProfile.Table.FilterTextResolved) == false)
                    {
                        // The filter is appended verbatim after the parameter, so filter text
                        // Active = 1 yields " AND Active = 1" at the end of the WHERE clause.
                        additionalFilter = String.Format(" AND {0}", linkedProfile.Table.FilterTextResolved);
                    }
                }
                else
                {
                    // searching against refid
                    inSqlClause = linkedProfile.PkProperties.PrimaryKeyField.Name;
                    // FromPkToLinkId filters on the primary key column and returns the RefId
                    // column; no profile filter is added in this direction.
                    outSqlClause = stdFieldRelation.DbField.Name;
                }

                // build select statement
                string selectStatement = String.Format(
                    "SELECT {0}{2}{1} FROM {3} WHERE {0}{4}{1} = {5}{6}", 
                    linkedProfile.DbConnection.ActualQuotePrefix, 
                    linkedProfile.DbConnection.ActualQuoteSuffix,
                    outSqlClause,
                    Data.SqlCmdTextBuilder.GetTableName(linkedProfile),
                    inSqlClause, 
                    Data.SqlCmdTextBuilder.GetPositionsParameterName("para1", linkedProfile.DbConnection.DbProvider),
                    additionalFilter
                );

                DbProviderFactory linkedDbProviderFactory = DbProviderFactories.GetFactory(linkedProfile.DbConnection.DbProvider);
                DbConnection linkedDbConnection = linkedDbProviderFactory.CreateConnection();
                linkedDbConnection.ConnectionString = linkedProfile.DbConnection.ConnectionStringDecryptedResolved;

                // The using disposes the connection on every exit, including the early return of a
                // found value and exceptions from Open or the query.
                using (linkedDbConnection)
                {
                    linkedDbConnection.Open();
                    DbDataAdapter linkedDbDataAdapter = linkedDbProviderFactory.CreateDataAdapter();
                    DbCommand linkedDbCommand = linkedDbConnection.CreateCommand();
                    DbParameter linqedDbParameter = linkedDbProviderFactory.CreateParameter();

                    // The timeout is only assigned for providers reported as supporting it.
                    if (TelteZa.SharedDb.Provider.SupportsCommandTimeout(linkedProfile.DbConnection.DbProvider))
                    {
                        linkedDbCommand.CommandTimeout = AppSettings.Default.DbCommandTimeout;
                    }

                    linkedDbCommand.CommandText = selectStatement;
                    // The search value travels as parameter para1, the same name passed to
                    // GetPositionsParameterName when the statement was built.
                    linqedDbParameter.ParameterName = "para1";
                    linqedDbParameter.Value = searchValue;

                    linkedDbCommand.Parameters.Add(linqedDbParameter);

                    // ExecuteScalar yields the first column of the first row; no rows gives null
                    // and a NULL column gives DBNull, and both count as not found.
                    object result = linkedDbCommand.ExecuteScalar();

                    if (result != null && result != DBNull.Value)
                    {
                        // Results are returned as text via ToString, so an integer key 42 becomes
                        // "42".
                        return result.ToString();
                    }

                    if (AppSettings.Default.LogLevel > 1)
                    {
                        this.Profile.LogWriter.WriteWithRef(String.Format(Properties.Resources.SearchResultIsNull, searchValue, selectStatement), Log.EventIdType.ContactLinkWarning);
                    }
                }
            } // if (stdFieldRelation != null)
            else
            {
                if (AppSettings.Default.LogLevel > 1)
                {
                    this.Profile.LogWriter.WriteWithRef(Properties.Resources.NoRefIdLinked, Log.EventIdType.ContactLinkWarning);
                }
            }

            // Every path that finds no value, including a missing RefId mapping, ends here with
            // null.
            return null;
        }
    }
}
