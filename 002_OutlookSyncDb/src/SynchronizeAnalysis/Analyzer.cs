/*
 * Works out what has changed in an Outlook folder, read through Redemption RDO, since the last
 * synchronisation recorded in the sync-state database for one profile. fillPreviousList loads the
 * stored rows into previous-state lists. fillRawOutlookListWithRdo then connects under a watchdog
 * thread and either runs an ICS read or a full scan. The full scan hashes every current item and
 * compares it with the previous Outlook list, filling the raw new, deleted and changed lists and
 * an EntryID-to-hash dictionary. That dictionary lets getMailHashCodeInternal reuse computed
 * hashes later. fillPreviousList must run before the scan, because the comparison reads
 * previousOutlookItemList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Threading;

using System.Xml;
using System.Xml.Linq;

using System.Runtime.InteropServices;

using System.Windows.Forms;

using OutlookSyncDb.Common;
using OutlookSyncDb.Outlook;


using OutlookSyncDb.SynchronizeProfile;
using OutlookSyncDb.Log;
using OutlookSyncDb.Rdo;
using Redemption;


using Microsoft.Exchange.WebServices.Data;



namespace OutlookSyncDb.SynchronizeAnalysis
{
    public partial class Analyzer
    {
        #region private attributes

        XElement initResponseElement = null;

        /// <summary>
        /// Stored Outlook hash value that excludes a row from change detection: the full scan never
        /// reports a previous item with this hash as changed, whatever its current hash is.
        /// </summary>
        public const int ItemIsNotChangedHashCode = -1;

        // if there are more rows as this constant, limit synching to specific period
        private const int maxItemsForAgeFilterView = 100;

        /// <summary>
        /// Created anew for each call of fillRawOutlookListWithRdo and logged off at its end;
        /// getMailHashCodeFromRdoMail passes whatever instance this field holds at the time.
        /// </summary>
        private RdoConnector rdoConnector = null;



        private bool isDone;


        // Temp Listen für die vorher abgespeicherten Items
        // und die tatsächlich in Outlook liegenden Items
        private List<SpecializeAnalysisItem> previousDbItemList;
        /// <summary>
        /// Built from the same sync-state rows as previousDbItemList but carries the Outlook-side
        /// hash, change key and read state; the full scan compares against it, and hashing falls
        /// back to its stored HashCode.
        /// </summary>
        private List<SpecializeIcsAnalysisItem> previousOutlookItemList;

        // Rohlisten zur schnelleren Bearbeitung
        // Outlook
        private List<IAnalysisItem> rawDeletedOutlookItems;
        /// <summary>
        /// The raw Outlook lists are assigned only when a full scan finishes without cancellation;
        /// before that they are null.
        /// </summary>
        private List<IAnalysisItem> rawChangedOutlookItems;
        private List<IAnalysisItem> rawNewOutlookItems;
        // DB
        private List<IAnalysisItem> rawNewDbItems;
        private List<IAnalysisItem> rawDeletedDbItems;
        private List<IAnalysisItem> rawChangedDbItems;

        private List<ModifiedOccurrenceItem> previousModifiedOccurrenceItemList;
        private List<DeletedOccurrenceItem> previousDeletedOccurrenceItemList;
        // die probleme ICS und db analysieren und in die listen schreiben
        // die in die Datenbank zurückgeschrieben werden
        private List<AnalyseModifiedOccurrence> modifiedOccurenceIcsItemFullList;
        private List<AnalyseDeletedOccurrence> deletedOccurenceIcsItemFullList;


        private List<SpecializeAnalysisItem> modifiedOccurenceDbItemFullList;
        private List<SpecializeAnalysisItem> deletedOccurenceDbItemFullList;

        private List<SpecializeAnalysisItem> changedIcsItemsList;


        private readonly bool unreadIsAssigned;
        private readonly bool recurrenceIsAssigned;

        #endregion


        #region public attributes
        public XElement DbWebServiceInitResponseElement
        {
            get { return initResponseElement; }
        }

        public bool IgnoreIcs { get; set; }
        public string SyncData { get; private set; }
        public bool HasSyncData { get; private set; }

        public bool Cancelled { get; private set; }


        // Listen für die Postprocessor
        public List<SpecializeAnalysisItem> ModifiedOccurrencesForOutlook { get { return modifiedOccurrencesForEws; } }
        /// <summary>
        /// These getters hand out the live private lists, not copies, so anything a caller adds or
        /// removes changes the analyzer's own results. Names do not match one to one:
        /// NewDeletedOccurrencesForOutlook returns newDeletedOccurrencesForEws, and
        /// DeletedOccurrencesForDb returns toResetOccurrencesForDb.
        /// </summary>
        public List<SpecializeAnalysisItem> NewDeletedOccurrencesForOutlook { get { return newDeletedOccurrencesForEws; } }
        public List<AnalyseModifiedOccurrence> NewModifiedOccurrencesForDb { get { return newModifiedOccurrencesForDb; } }
        public List<AnalyseDeletedOccurrence> NewDeletedOccurrencesForDb { get { return newDeletedOccurrencesForDb; } }
        public List<AnalyseModifiedOccurrence> ChangedModifiedOccurrencesForDb { get { return changedModifiedOccurrencesForDb; } }
        public List<IOccurrenceItem> DeletedOccurrencesForDb { get { return toResetOccurrencesForDb; } }
        public List<Guid> ToResetRecurrencesForOutlook { get { return toResetRecurrencesForOutlook; } }

        public List<IAnalysisItem> DeletionsForOutlookList { get { return deletionsForOutlookList; } }
        public List<IAnalysisItem> NewItemsForOutlookList { get { return newItemsForOutlookList; } }
        public List<IAnalysisItem> ChangesForOutlookList { get { return changesForOutlookList; } }
        public List<IAnalysisItem> DeletionsForDbList { get { return deletionsForDbList; } }
        public List<IAnalysisItem> NewItemsForDbList { get { return newItemsForDbList; } }
        public List<IAnalysisItem> ChangesForDbList { get { return changesForDbList; } }

        public int OutlookItemCount { get; private set; }
        public int DbItemCount { get; private set; }
        public bool IsDone { get { return isDone; } }

        public DateTime AnalyseTime { get; private set; }

        // die zu benutzenden Profile
        public Profile AnalyseProfile { get; private set; }

        // das Ergebnis der Suchanfrage
        public AnalyseDisplayResult Result { get; private set; }

        // DataTable for PreView
        public DataTable SourceDataTable { get; private set; }
        #endregion

        private List<IAnalysisItem> newItemsForOutlookList = new List<IAnalysisItem>();
        private List<IAnalysisItem> newItemsForDbList = new List<IAnalysisItem>();
        private List<IAnalysisItem> deletionsForOutlookList = new List<IAnalysisItem>();
        private List<IAnalysisItem> changesForOutlookList = new List<IAnalysisItem>();
        private List<IAnalysisItem> deletionsForDbList = new List<IAnalysisItem>();
        private List<IAnalysisItem> changesForDbList = new List<IAnalysisItem>();


        //Occurences
        private List<SpecializeAnalysisItem> modifiedOccurrencesForEws = new List<SpecializeAnalysisItem>();
        private List<SpecializeAnalysisItem> newDeletedOccurrencesForEws = new List<SpecializeAnalysisItem>();
        private List<AnalyseModifiedOccurrence> newModifiedOccurrencesForDb = new List<AnalyseModifiedOccurrence>();
        private List<AnalyseDeletedOccurrence> newDeletedOccurrencesForDb = new List<AnalyseDeletedOccurrence>();
        private List<AnalyseModifiedOccurrence> changedModifiedOccurrencesForDb = new List<AnalyseModifiedOccurrence>();
        private List<IOccurrenceItem> toResetOccurrencesForDb = new List<IOccurrenceItem>();
        // nur noch die anormalen vorkommen.. Iterz gelöschte Ausnahmen/Termine etc
        private List<Guid> toResetRecurrencesForOutlook = new List<Guid>();

        /// <summary>
        /// Maps each current item's EntryID to the hash computed during the full scan, so a later
        /// call with useHashCodeDictionary set returns that value instead of reading every field
        /// again.
        /// </summary>
        private Dictionary<string, int> outlookItemsHashcodeDictionary = null;
        private List<DebugItem> debugItems = null;
        /// <summary>
        /// When true, each hash computation records the running hash after every field into
        /// debugItems; it starts false.
        /// </summary>
        private bool writeDebugLog = false;



        /// <summary>
        /// Precomputes which optional mappings the profile has. unreadIsAssigned needs only a std
        /// relation for the Outlook field "UnRead". recurrenceIsAssigned needs both
        /// "RecurrenceType" and "DevExpressXmlRecurrenceInfo" mapped to a non-null DbField; if
        /// either mapping is missing or has no DbField, it is false.
        /// </summary>
        public Analyzer(Profile profile)
        {
            AnalyseProfile = profile;
            debugItems = new List<DebugItem>();

            Result = new AnalyseDisplayResult(AnalyseProfile.ProfileName);

            unreadIsAssigned = AnalyseProfile.StdFieldRelations.AssignedFullList.Any(x => x.OutlookField.FieldName == "UnRead");

            recurrenceIsAssigned = AnalyseProfile.StdFieldRelations.AssignedFullList.Any(x => x.OutlookField.FieldName == "RecurrenceType" && x.DbField != null)
                                    &&
                                AnalyseProfile.StdFieldRelations.AssignedFullList.Any(x => x.OutlookField.FieldName == "DevExpressXmlRecurrenceInfo" && x.DbField != null);
        }

        #region private methods

        /// <summary>
        /// Wraps a raw RDOMail in an OutlookItem and always computes its hash from the fields,
        /// never from the cache.
        /// </summary>
        private int getMailHashCodeFromRdoMail(RDOMail rdoItem)
        {
            return getMailHashCodeInternal(new OutlookItem(rdoItem, AnalyseProfile, rdoConnector), false);
        }

        /// <summary>
        /// Builds an item's change hash by XOR-ing the hash of each mapped field's value, so field
        /// order does not affect the result. With useHashCodeDictionary and an Rdo connector, it
        /// first returns the cached hash for the EntryID. Failing that, it returns the hash stored
        /// for that EntryID in previousOutlookItemList, and it reads fields only if neither source
        /// has an entry.
        /// </summary>
        private int getMailHashCodeInternal(IOutlookItem item, bool useHashCodeDictionary)
        {
            List<DebugHashCodeInfo> dhInfoList = new List<DebugHashCodeInfo>();

            if (useHashCodeDictionary && AnalyseProfile.OutlookConnection.OutlookConnectorType == ConnectorType.Rdo)
            {
                if (outlookItemsHashcodeDictionary != null && outlookItemsHashcodeDictionary.ContainsKey(item.EntryID))
                {
                    return outlookItemsHashcodeDictionary[item.EntryID];
                }
                else
                {
                    var outlookItem = previousOutlookItemList.Find(x => x.OutlookItemEntryId == item.EntryID);
                    if (outlookItem != null)
                        return outlookItem.HashCode;
                }
            }

            int ret = 0;

            // Outlook-Standard-Felder
            foreach (var stdRel in AnalyseProfile.StdFieldRelations.AssignedFullList)
            {
                object value = item.GetPropertyValue(stdRel.OutlookField);

                // Fields marked OnlyDb add nothing to the Outlook hash but are still written to
                // the debug trace below.
                if (stdRel.HashBehaviour != HashBehaviour.OnlyDb)
                {

                    switch (stdRel.OutlookField.DataType)
                    {
                        case OutlookFieldType.Date:
                            // Dates are cut to minute precision before hashing, so 14:05:12.345
                            // and 14:05:59 both become "…14:05" and hash the same; a change within
                            // the same minute is not detected.
                            ret ^= stdRel.GetHashCodeForAnalyser(Convert.ToDateTime(value).ToString("dd.MM.yy HH:mm"));
                            // dates seem to be problematic as hell because of millisecond bullshit...
                            break;
                        case OutlookFieldType.DevExpressXML:
                            // Recurrence XML is parsed under a dummy root so the Id attribute of a
                            // leading RecurrenceInfo element can be blanked; two recurrences that
                            // differ only in that Id then hash alike. A null value becomes an
                            // empty string here, giving an empty root.
                            XmlDocument xmlDoc = new XmlDocument();
                            XmlElement rootElem = xmlDoc.CreateElement("RootDummy");

                            // get an arbitrary RecurrenceInfo tag...
                            rootElem.InnerXml = Convert.ToString(value);

                            // ...and remove Id attribute content
                            if (rootElem.FirstChild != null && rootElem.FirstChild.Name == "RecurrenceInfo")
                            {
                                XmlAttribute idAttr = rootElem.FirstChild.Attributes["Id"];
                                if (idAttr != null)
                                {
                                    idAttr.Value = "";
                                }
                            }

                            // then get Hashcode
                            ret ^= stdRel.GetHashCodeForAnalyser(rootElem.InnerXml);
                            break;

                        default:
                            if (value != null)
                            {
                                if (!stdRel.DataBaseFieldIsBinary())
                                {
                                    ret ^= stdRel.GetHashCodeForAnalyser(value.ToString());
                                }
                                else // is binary
                                {
                                    // Binary values are reduced to an int with computeHash, and
                                    // the decimal string of that int is what gets hashed.
                                    ret ^= stdRel.GetHashCodeForAnalyser(computeHash((byte[])value).ToString());
                                }
                            }

                            else
                                ret ^= stdRel.GetHashCodeForAnalyser(null);
                            break;

                    }

                }

                if (writeDebugLog)
                {
                    string fieldValue = "(none)";
                    if (stdRel.OutlookField != null)
                    {
                        fieldValue = stdRel.OutlookField.FieldName;
                    }
                    else if (stdRel.Transformer != null)
                    {
                        fieldValue = "Only Transformer: " + stdRel.Transformer.ToString();
                    }

                    string valueText;
                    if (value != null)
                    {
                        valueText = value.ToString();
                    }
                    else
                    {
                        valueText = "NULL";
                    }

                    // Each trace entry stores the running hash after this field, so the entry
                    // where the value first differs between two runs shows which field changed.
                    dhInfoList.Add(new DebugHashCodeInfo()
                    {
                        Field = fieldValue,
                        HashCode = ret,
                        Value = valueText
                    });
                }
            }

            // Outlook-Wunschfelder

            foreach (var userRel in AnalyseProfile.UserFieldRelations.AssignedList)
            {
                object value = item.GetUserPropertyValue(userRel.OutlookField);

                if (userRel.HashBehaviour != HashBehaviour.OnlyDb)
                {
                    if (value != null)
                    {
                        switch (userRel.OutlookField.Type)
                        {
                            case UserPropertyType.olDateTime:
                                ret ^= userRel.GetHashCodeForAnalyser(Convert.ToDateTime(value).ToString("dd.MM.yy HH:mm"));
                                // dates seem to be problematic as hell because of millisecond bullshit...
                                break;
                            // Each keyword (for example each category) is XOR-ed in through its
                            // plain string hash rather than through GetHashCodeForAnalyser; the
                            // relation's null hash is added once after them.
                            case UserPropertyType.olKeywords:
                                if (value != null)
                                {
                                    // for Categories to work
                                    if (value is object[])
                                    {
                                        foreach (var objMem in (object[])value)
                                        {
                                            ret ^= objMem.ToString().GetHashCode();
                                        }
                                    }

                                    // just in case it's not an object[]
                                    else
                                    {
                                        ret ^= value.ToString().GetHashCode();
                                    }

                                    ret ^= userRel.GetHashCodeForAnalyser(null);
                                }

                                else
                                {
                                    ret ^= userRel.GetHashCodeForAnalyser(null);
                                }
                                break;
                            default:
                                ret ^= userRel.GetHashCodeForAnalyser(value.ToString());
                                break;
                        }
                    }
                    else
                    {
                        ret ^= userRel.GetHashCodeForAnalyser(null);
                    }
                }

                if (writeDebugLog)
                {
                    object dbgValue;
                    if (value != null)
                    {
                        dbgValue = value;
                    }
                    else
                    {
                        dbgValue = "NULL";
                    }

                    dhInfoList.Add(new DebugHashCodeInfo()
                    {
                        Field = userRel.OutlookField.Name,
                        HashCode = ret,
                        Value = dbgValue.ToString()
                    });
                }
            }

            // Attachments als Byte[] einfach am Ende dranheften.. haben jetzt eh einen eigenen Hash
            if (AnalyseProfile.AttachmentSettings.IsActivated)
            {
                // The attachment hash is XOR-ed in once at the end; its trace entry is added even
                // when debug logging is off, but it is kept only when writeDebugLog is true.
                ret ^= item.GetAttachmentsHashCode();

                dhInfoList.Add(new DebugHashCodeInfo()
                {
                    Field = "Attachments",
                    HashCode = ret,
                    Value = "",
                });
            }


            var id = item.SourceKey;
            // With a blank LogOutlookItem setting every item is traced; otherwise only the item
            // whose SourceKey equals the setting is kept.
            if (writeDebugLog && (string.IsNullOrWhiteSpace(AppSettings.Default.LogOutlookItem) || id == AppSettings.Default.LogOutlookItem))
            {

                debugItems.Add(new DebugItem()
                {
                    HashCodeInfos = dhInfoList,
                    LogDate = DateTime.Now,
                    Id = id,
                    ItemHash = ret,
                    Kind = "Outlook"
                });

            }
            return ret;
        }


        #endregion
        #region events to fire
        public event EventHandler<StateChangedEventArgs> ProgressChanged;

        protected void OnProgressChanged(StateChangedEventArgs e)
        {
            if (ProgressChanged != null)
                ProgressChanged(this, e);

        }
        #endregion

        #region static helper methods

        /// <summary>
        /// Two items count as the same Outlook item when their source keys match and are not empty,
        /// or else when their EntryIDs match. An item with no source key is therefore matched by
        /// EntryID alone.
        /// </summary>
        private static Func<IAnalysisItem, bool> isSameOutlookItem(IAnalysisItem item)
        {
            return x => (!String.IsNullOrEmpty(x.OutlookSourceKey) && x.OutlookSourceKey == item.OutlookSourceKey)
            ||
            x.OutlookItemEntryId == item.OutlookItemEntryId;
        }

        /// <summary>
        /// Hashes a byte sequence by XOR-ing each byte into the state and multiplying by a fixed
        /// prime, then mixes the bits with shifts and adds. All arithmetic wraps in unchecked, so
        /// overflow is expected. Empty input skips the loop and returns the mixed start value.
        /// </summary>
        private static int computeHash(params byte[] data)
        {
            unchecked
            {
                const int p = 16777619;
                int hash = (int)2166136261;

                for (int i = 0; i < data.Length; i++)
                    hash = (hash ^ data[i]) * p;

                hash += hash << 13;
                hash ^= hash >> 7;
                hash += hash << 3;
                hash ^= hash >> 17;
                hash += hash << 5;
                return hash;
            }
        }

        #endregion





        /// <summary>
        /// Starts at -1 so the first progress report always passes the filter below.
        /// </summary>
        private int previousPercentState = -1;
        /// <summary>
        /// Raises ProgressChanged only when the percentage differs from the last one raised, so a
        /// scan of many items sends at most one event per percent step instead of one per item.
        /// </summary>
        private void fireProgressChangedIfNeed(StateChangedEventArgs e)
        {

            if (e.PercentComplete != previousPercentState)
            {
                previousPercentState = e.PercentComplete;
                OnProgressChanged(e);
            }

        }


        /// <summary>
        /// Reads the profile's SyncItems rows once into an array and projects two lists from them.
        /// One keeps the DB-side hash and the other the Outlook-side hash, ChangeKey, IsRead and
        /// EndDate. It also loads the profile's modified and deleted occurrence rows.
        /// CreateStateIfNeeded runs first so the queries have a state to read.
        /// </summary>
        private void fillPreviousList()
        {
            OnProgressChanged(new StateChangedEventArgs(Properties.Resources.AnalyseReadPrevElements, 0, 1));

            using (SyncStateDataContext dataContext = new SyncStateDataContext(AnalyseProfile.SyncStateConnectionProperties))
            {
                AnalyseProfile.CreateStateIfNeeded(dataContext);

                var table = dataContext.SyncItems.Where(x => x.ProfileId == AnalyseProfile.Uid).ToArray();

                previousDbItemList =
                        table.Select(x => new SpecializeAnalysisItem()
                        {
                            HashCode = x.DbItemHashCode,
                            OutlookSourceKey = x.OutlookSourceKey,
                            OutlookItemEntryId = x.OutlookItemEntryId,
                            DbItemPrimaryKey = x.DbItemPrimaryKey,
                            Id = x.Id,
                            RecurrenceMasterId = x.RecurrenceMasterId,
                            ConvertedEMailMessageClass = x.ConvertedEMailMessageClass
                        }).ToList();
                previousOutlookItemList =
                            table.Select(x => new SpecializeIcsAnalysisItem()
                            {
                                IsRead = x.IsRead,
                                ChangeKey = x.OutlookChangeKey,
                                OutlookSourceKey = x.OutlookSourceKey,
                                HashCode = x.OutlookItemHashCode,
                                OutlookItemEntryId = x.OutlookItemEntryId,
                                DbItemPrimaryKey = x.DbItemPrimaryKey,
                                Id = x.Id,
                                RecurrenceMasterId = x.RecurrenceMasterId,
                                ConvertedEMailMessageClass = x.ConvertedEMailMessageClass,
                                EndDate = x.EndDate,
                                IsOccurrences = (x.Type == SyncItemType.HasOccurrences)
                            }).ToList();


                // occurences anhand des eigenen Profils raussuchen
                previousModifiedOccurrenceItemList = dataContext.ModifiedOccurrenceItems.Where(x => x.ProfileId == AnalyseProfile.Uid).ToList();
                previousDeletedOccurrenceItemList = dataContext.DeletedOccurrenceItems.Where(x => x.ProfileId == AnalyseProfile.Uid).ToList();


            }

        }

        /// <summary>
        /// The thread doing the RDO connection; the watchdog aborts it if connecting takes too
        /// long.
        /// </summary>
        private Thread rdoConnectionThread = null;


        bool connectionEstablished = false;

        /// <summary>
        /// Watchdog body: sleeps ten minutes and then aborts the connecting thread unless
        /// connectionEstablished has been set. It still sleeps the full ten minutes after a
        /// successful connect and then does nothing.
        /// </summary>
        private void timeoutCheck()
        {
            System.Threading.Thread.Sleep(10 * 60 * 1000);

            if (!connectionEstablished)
                rdoConnectionThread.Abort();


        }

        private void fillRawOutlookListWithRdo()
        {

            OnProgressChanged(new StateChangedEventArgs(Properties.Resources.BeginAnalysis, 0, 1));

            // The current thread is recorded before the watchdog starts, so an abort hits the
            // thread that is blocked in connecting.
            rdoConnectionThread = System.Threading.Thread.CurrentThread;
            System.Threading.Thread thread = new System.Threading.Thread(timeoutCheck);
            // As a background thread, the sleeping watchdog does not keep the process alive after
            // the analysis ends.
            thread.IsBackground = true;

            connectionEstablished = false;

            RdoConnector.CleanReferences();

            thread.Start();

            RDOFolder2 rdoFolder;
            bool useIcs;
            try
            {
                rdoConnector = new RdoConnector(AnalyseProfile);

                rdoFolder = rdoConnector.GetFolder();
                // ICS is attempted only when the store is an Exchange connection and the profile
                // enables it; otherwise the full scan is used.
                if (rdoConnector.IsExchangeConnection)
                    useIcs = AnalyseProfile.SyncProperties.UseICS;
                else
                    useIcs = false;
            }
            catch
            {
                // stop the watchdog from aborting this thread later
                connectionEstablished = true;
                throw;
            }


            // to prevent thread to crash rdo connection
            connectionEstablished = true;


            if (useIcs)
            {
                try
                {
                    fillRawOutlookListWithRdoIcs(rdoFolder);
                }
                catch (COMException ex)
                {
                    // Only this one COM error code leads to the fallback. It logs the message,
                    // runs a full scan, and sets SyncData to empty with HasSyncData true. Every
                    // other COM error is rethrown to the caller.
                    if (ex.ErrorCode == -2147467259)
                    {
                        AnalyseProfile.LogWriter.WriteWithRef(string.Format(Properties.Resources.IcsError, ex.Message), EventIdType.AnalyseICSError);
                        fillRawOutlookListsWithRdoFullscan(rdoFolder);

                        SyncData = string.Empty;
                        HasSyncData = true;
                    }
                    else
                        throw;
                }
            }
            else
            {
                fillRawOutlookListsWithRdoFullscan(rdoFolder);
            }
            rdoConnector.Logoff();
        }






        /// <summary>
        /// Reads every item of the folder, or only those passing the profile's Restrict filter, and
        /// builds a light list holding source key, EntryID and a freshly computed hash. That list
        /// is compared with previousOutlookItemList to produce the raw new, deleted and changed
        /// lists.
        /// </summary>
        private void fillRawOutlookListsWithRdoFullscan(RDOFolder2 folder)
        {
            OnProgressChanged(new StateChangedEventArgs(Properties.Resources.AnalyseReadOutlookElements, 0, 1));

            RDOItems items;

            if (string.IsNullOrEmpty(AnalyseProfile.RdoFolder.FilterText))
                items = folder.Items;
            else
                items = folder.Items.Restrict(AnalyseProfile.RdoFolder.GetFilterText());



            // The count is taken before distribution lists are skipped, so in a contact folder the
            // progress total can be higher than the number of items processed.
            OutlookItemCount = items.Count;

            // anstelle des gesamte Profils für schnellen Zugriff nur die relevanten Eigenschaften
            List<SpecializeAnalysisItem> currentOutlookItemList = new List<SpecializeAnalysisItem>();

            int counter = 0;

            // PROBLEMATISCH: Eintragstyp Maildistribution, in Kontaktordnern überspringen
            bool isContactFolder = folder.DefaultItemType == 2;

            foreach (RDOMail item in items)
            {
                // Distribution lists in a contact folder are left out entirely, so they never
                // appear as new, and stored ones are reported as deleted from Outlook.
                if (isContactFolder && item is RDODistListItem)
                    continue;

                OutlookItem tempItem = new OutlookItem(item, AnalyseProfile, rdoConnector);
                currentOutlookItemList.Add(new SpecializeAnalysisItem()
                {
                    OutlookSourceKey = tempItem.SourceKey,
                    OutlookItemEntryId = tempItem.EntryID,
                    HashCode = getMailHashCodeInternal(tempItem, false),
                    Id = 0
                });


                counter++;

                // Called with the running counter so RdoConnector can release COM references as
                // the loop goes on instead of holding one per item until the end.
                RdoConnector.CleanReferences(counter);


                fireProgressChangedIfNeed(new StateChangedEventArgs(string.Format(Properties.Resources.AnalyseReadOutlookElementX, counter, OutlookItemCount), counter, OutlookItemCount));

                // Returning here on cancel leaves the raw lists and the hash dictionary
                // unassigned.
                if (this.Cancelled)
                    return;
            }


            // Eintrage die in der Outlook-Liste aber nicht in der DB-Liste sind
            // -> alle in Outlook die anders sind, sind neue Elemente
            rawNewOutlookItems = currentOutlookItemList.Where(c => !previousOutlookItemList.Any(isSameOutlookItem(c))).Cast<IAnalysisItem>().ToList();


            // Eintrage die deleted als false in der Datenbank sind jedoch nicht mehr in outlook vorhanden sind
            rawDeletedOutlookItems = previousOutlookItemList.Where(p => !currentOutlookItemList.Any(isSameOutlookItem(p))).Cast<IAnalysisItem>().ToList();

            // Eintrage deren Hashcode verändert wurde
            rawChangedOutlookItems = (from c in currentOutlookItemList
                                      join p in previousOutlookItemList
                                      on c.OutlookItemEntryId equals p.OutlookItemEntryId
                                      where (c.HashCode != p.HashCode) && (p.HashCode != ItemIsNotChangedHashCode)
                                      select p).Cast<IAnalysisItem>().ToList();


            // build dictionary from currentOutlookItem +HashCode
            outlookItemsHashcodeDictionary = currentOutlookItemList.ToDictionary(x => x.OutlookItemEntryId, y => y.HashCode);
        }
    }
}
