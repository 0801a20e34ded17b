/*
 * Compares the items of one Outlook folder and the rows of one database table with the sync state
 * kept from the last run, and works out what must be created, changed or deleted on each side.
 * Analyse drives the run under a per-profile named mutex: fillPreviousList loads the stored state,
 * fillRawOutlookLists (RDO full scan, RDO ICS or EWS) and fillRawDbLists build raw new, changed
 * and deleted lists by comparing per-item hash codes, and the raw lists are then combined by sync
 * direction and conflict rule into the six public result lists. Each hash code is an XOR of one
 * term per mapped field relation, and a stored hash of -1 keeps an item out of change detection. A
 * shared Cancelled flag, set through CancelAnalyse, is checked after every item and stage, and
 * each early return removes a freshly created state file. Progress is reported through
 * ProgressChanged, and per-item reports are sent only when the percentage changes.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Xml;
using OutlookSyncDb.Data;
using OutlookSyncDb.Log;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.Rdo;
using OutlookSyncDb.Properties;
using OutlookSyncDb.SynchronizeProfile;
using Redemption;
using TelteZa.Shared;
using System.Data;
using Microsoft.Exchange.WebServices.Data;
using OutlookSyncDb.Ews;
using TelteZa.SharedDb;
using System.Data.SqlServerCe;

namespace OutlookSyncDb.SynchronizeAnalysis
{
    /// <summary>
    /// Holds the state of one analysis for one profile. Callers run Analyse and afterwards read the
    /// public result lists, the counters, Result, SyncData and SourceDataTable. The private raw
    /// lists are intermediate results that exist only to build those public lists.
    /// </summary>
    public class Analyser
    {
        /// <summary>
        /// Raised through OnProgressChanged for stage changes and through fireProgressChangedIfNeed
        /// for per-item progress. Handlers run on the thread that calls Analyse.
        /// </summary>
        public event EventHandler<StateChangedEventArgs> ProgressChanged;


        /// <summary>
        /// The ICS or EWS synchronisation token received during this run. The Outlook readers write
        /// it back to the profile themselves only when they found no new, changed or deleted item.
        /// In every other case the token is left here and the stored one is not touched.
        /// </summary>
        public string SyncData { get; private set; }

        /// <summary>
        /// Becomes true as soon as SyncData holds a token from this run. The ICS fallback to a full
        /// scan also sets it, with an empty token.
        /// </summary>
        public bool HasSyncData { get; private set; }

        /// <summary>
        /// One entry per SyncItem row of the state file, carrying the stored database hash. It is
        /// compared with the hashes of the current rows in fillRawDbLists.
        /// </summary>
        private List<SpecializeAnalysisItem> previousDbItemList = new List<SpecializeAnalysisItem>();

        /// <summary>
        /// Built from the same rows as previousDbItemList, so both lists share Ids. It carries the
        /// stored Outlook hash and ChangeKey, and the ICS and EWS readers use the ChangeKey to skip
        /// hashing items that did not change.
        /// </summary>
        private List<SpecializeIcsAnalysisItem> previousOutlookItemList = new List<SpecializeIcsAnalysisItem>();

        /// <summary>
        /// The six result lists are filled only in the second half of Analyse. They stay empty for
        /// any direction or conflict method that no branch handles.
        /// </summary>
        private List<IAnalysisItem> newItemsForOutlookList = new List<IAnalysisItem>();
        private List<IAnalysisItem> newItemsForDbList = new List<IAnalysisItem>();

        private List<IAnalysisItem> deletionsForOutlookList = new List<IAnalysisItem>();
        private List<IAnalysisItem> changesForOutlookList = new List<IAnalysisItem>();

        private List<IAnalysisItem> deletionsForDbList = new List<IAnalysisItem>();
        private List<IAnalysisItem> changesForDbList = new List<IAnalysisItem>();

        /// <summary>
        /// Raw Outlook-side differences against the stored state. Changed and deleted entries are
        /// the stored state entries themselves, so they keep their Id, DbPrimaryKey and
        /// OutlookEntryId. New entries are fresh items with Id 0.
        /// </summary>
        private List<IAnalysisItem> rawDeletedOutlookItems = new List<IAnalysisItem>();
        private List<IAnalysisItem> rawChangedOutlookItems = new List<IAnalysisItem>();
        private List<IAnalysisItem> rawNewOutlookItems = new List<IAnalysisItem>();

        /// <summary>
        /// Raw database-side differences, built the same way by fillRawDbLists. These lists stay
        /// empty when the chosen direction does not read the database.
        /// </summary>
        private List<IAnalysisItem> rawNewDbItems = new List<IAnalysisItem>();
        private List<IAnalysisItem> rawDeletedDbItems = new List<IAnalysisItem>();
        private List<IAnalysisItem> rawChangedDbItems = new List<IAnalysisItem>();

        public List<IAnalysisItem> DeletionsForOutlookList { get { return deletionsForOutlookList; } }
        public List<IAnalysisItem> NewItemsForOutlookList { get { return newItemsForOutlookList; } }
        public List<IAnalysisItem> ChangesForOutlookList { get { return changesForOutlookList; } }

        public List<IAnalysisItem> DeletionsForDbList { get { return deletionsForDbList; } }
        public List<IAnalysisItem> NewItemsForDbList { get { return newItemsForDbList; } }
        public List<IAnalysisItem> ChangesForDbList { get { return changesForDbList; } }

        /// <summary>
        /// The number of items in the folder after the profile's filter is applied. In the ICS and
        /// EWS paths this is the folder total, not the number of reported changes.
        /// </summary>
        public int OutlookItemCount { get; private set; }

        /// <summary>
        /// Set only after every row has been hashed, so it stays 0 when the run is cancelled while
        /// reading rows.
        /// </summary>
        public int DbItemCount { get; private set; }


        /// <summary>
        /// Set to true only at the very end of a complete Analyse run. Every cancelled path returns
        /// without setting it.
        /// </summary>
        public bool IsDone { get { return isDone; } set { isDone = value; } }
        public bool Cancelled { get; private set; }

        /// <summary>
        /// Has the same value as the "SyncData" literal that the Outlook readers use with
        /// GetSyncParameter and SaveSyncParameter.
        /// </summary>
        public const string SyncDataKey = "SyncData";

        public DateTime AnalyseTime { get; private set; }

        private RdoConnector rdoConnector;

        public Profile AnalyseProfile { get; private set; }

        public AnalyseResult Result { get; private set; }

        /// <summary>
        /// True when CreateStateFile reported a new, empty state file and the CRM merge added
        /// nothing. In that case deleteSyncStateIfEmpty removes the file on every cancel path and
        /// at the end of Analyse.
        /// </summary>
        private bool stateIsEmpty;

        private bool isDone;

        /// <summary>
        /// Starts at -1, so the first throttled report goes through for any non-negative
        /// percentage.
        /// </summary>
        private int previousPercentState = -1;

        /// <summary>
        /// Maps Outlook EntryID to the hash computed in this run. The full scan fills it with every
        /// item, ICS fills it only with items it hashed, and the EWS path never assigns it.
        /// getMailHashCodeInternal reads it before recomputing a hash.
        /// </summary>
        private Dictionary<string, int> outlookItemsHashcodeDictionary;

        /// <summary>
        /// The complete result of the database select, kept after fillRawDbLists so callers can
        /// work on the rows that were hashed.
        /// </summary>
        public DataTable SourceDataTable { get; set; }

        /// <summary>
        /// Collects per-field hash traces for the one Outlook item and the one database row named
        /// in the settings. WriteDebugLog saves them.
        /// </summary>
        private List<DebugItem> debugItems;
        /// <summary>
        /// Switched on in Analyse when LogLevel is above 2. When it is on, both hash methods record
        /// every step.
        /// </summary>
        private bool writeDebugLog;

        /// <summary>
        /// Only stores the profile and prepares an empty Result. No connection is opened until
        /// Analyse runs.
        /// </summary>
        public Analyser(Profile profile)
        {
            AnalyseProfile = profile;
            debugItems = new List<DebugItem>();
            Result = new AnalyseResult()
                         {
                             Profilename = AnalyseProfile.ProfileName
                         };
        }
        /// <summary>
        /// Shared between fillRawOutlookListWithRdo and the timeoutCheck watchdog thread. It must
        /// be set to true on both the success path and the failure path of the connect phase.
        /// </summary>
        bool connectionEstablished;
        /// <summary>
        /// The thread that runs the RDO connect phase. The watchdog aborts this thread when the
        /// connection is not ready in time.
        /// </summary>
        Thread rdoConnectionThread;


        /// <summary>
        /// Loads the stored sync state into both previous lists. Analyse calls it before any
        /// Outlook or database reading, because every later comparison and every ChangeKey lookup
        /// uses these lists.
        /// </summary>
        private void fillPreviousList()
        {
            OnProgressChanged(new StateChangedEventArgs(Resources.AnalyseReadPrevElements, 0, 1));
            // The returned flag is kept in stateIsEmpty, so a state file created only for this run
            // can be removed again later.
            stateIsEmpty = AnalyseProfile.CreateStateFile();

            if (AnalyseProfile.SyncProperties.MicrosoftCrmAdditionalUpdateSynchronization)
            {
                // A changed CRM sync cache means the state now holds entries, so the file must not
                // be deleted as empty.
                bool syncCacheChanged = MsCrmOutlookSyncCache.MergeSyncState(AnalyseProfile);
                if (syncCacheChanged)
                {
                    stateIsEmpty = false;
                }
            }
            // The state file is a SQL CE database. Its connection string is the settings template
            // with the state file path put in.
            using (var db = new SyncStateDataContext(new SqlCeConnection(string.Format(Settings.Default.SyncStateConnectionString, AnalyseProfile.StateFilePath))))
            {

                // Each stored SyncItem row becomes one database-side entry here and one
                // Outlook-side entry below, both with the same Id. This is how both sides of one
                // synced pair are matched later.
                this.previousDbItemList = db.SyncItem.Select(syncItem => new SpecializeAnalysisItem() { HashCode = (syncItem.DbItemHashCode), SourceKey = syncItem.OutlookSourceKey, OutlookEntryId = (syncItem.OutlookItemEntryId), DbPrimaryKey = syncItem.DbItemPrimaryKey, Id = (syncItem.Id) }).ToList();
                this.previousOutlookItemList = db.SyncItem.Select(syncItem => new SpecializeIcsAnalysisItem() { HashCode = (syncItem.OutlookItemHashCode), ChangeKey = syncItem.OutlookChangeKey, OutlookEntryId = (syncItem.OutlookItemEntryId), SourceKey = syncItem.OutlookSourceKey, DbPrimaryKey = syncItem.DbItemPrimaryKey, Id = (syncItem.Id) }).ToList();



                db.Connection.Close();
            }
            // CancelAnalyse may have been called from another thread while the state file was
            // being read.
            if (Cancelled)
            {
                this.deleteSyncStateIfEmpty();
                return;
            }

        }
        /// <summary>
        /// Wraps the RDO item and always computes a fresh hash, skipping the dictionary and the
        /// stored value. The ICS reader uses it after a ChangeKey has shown that the item changed.
        /// </summary>
        private int getMailHashCodeFromRdoMail(RDOMail rdoItem)
        {
            return getMailHashCodeInternal(new OutlookItem(rdoItem, this.rdoConnector), false);

        }
        /// <summary>
        /// Returns the Outlook-side hash of an item. When asked to use the dictionary and the
        /// connector type is ICS, it first returns a hash from this run, then the stored hash from
        /// the state file. Otherwise it XORs one term per standard relation and one per user
        /// relation. Because XOR is order-free, the order of the relations does not matter. For
        /// example, terms 5 and 3 give 0^5^3 = 6. Any change to how the terms are formed changes
        /// every hash, so every item with a stored hash other than -1 would be reported as changed
        /// on the next run.
        /// </summary>
        private int getMailHashCodeInternal(OutlookItem item, bool useHashCodeDictionary)
        {
            List<DebugHashCodeInfo> hashCodeInfos = new List<DebugHashCodeInfo>();
            if (useHashCodeDictionary)
            {
                // The shortcuts are used only for ICS profiles. Other connector types always get a
                // freshly computed hash.
                if (this.AnalyseProfile.OutlookConnection.OutlookConnectorType == OutlookConnectorType.ICS)
                {
                    if (outlookItemsHashcodeDictionary != null)
                    {
                        if (outlookItemsHashcodeDictionary.ContainsKey(item.EntryID))
                        {
                            return this.outlookItemsHashcodeDictionary[item.EntryID];
                        }
                    }


                    // No hash from this run: fall back to the hash stored at the last sync,
                    // matched by EntryID.
                    var tempHashCode = previousOutlookItemList.Find(x => x.OutlookEntryId == item.EntryID);
                    if (tempHashCode != null)
                    {
                        return tempHashCode.HashCode;
                    }
                }
            }

            int outlookHashCode = 0;
            foreach (StdFieldRelation relation in AnalyseProfile.StdFieldRelations.AssignedFullList)
            {
                object value = item.GetPropertyValue(relation.OutlookField);
                switch (relation.OutlookField.DataType)
                {
                    // Dates are hashed as "G" strings in the current culture, which have no
                    // fractional seconds. For example, 10:15:30.250 and 10:15:30.900 give the same
                    // term. Convert.ToDateTime(null) returns DateTime.MinValue, so an empty date
                    // field hashes as that value.
                    case OutlookFieldType.Date:
                        outlookHashCode ^=
                            relation.GetHashCodeForAnalyser(Convert.ToDateTime(value).ToString("G"));
                        break;
                    // The XML value is parsed under a wrapper element. When its first child is an
                    // rtf element, the Base64Content attribute is blanked, so only the remaining
                    // XML text counts toward the hash. A null value becomes an empty string and
                    // hashes as empty InnerXml. Text that is not valid XML makes the InnerXml
                    // assignment throw.
                    case OutlookFieldType.DevExpressXML:
                        XmlDocument document = new XmlDocument();
                        XmlNode xmlNode = document.CreateElement("node");
                        xmlNode.InnerXml = Convert.ToString(value);
                        if (xmlNode.FirstChild != null)
                        {
                            if (xmlNode.FirstChild.Name == "rtf")
                            {
                                XmlAttribute attribute = xmlNode.FirstChild.Attributes["Base64Content"];
                                if (attribute != null)
                                {
                                    attribute.Value = "";
                                }
                            }
                        }
                        outlookHashCode ^=
                            relation.GetHashCodeForAnalyser(xmlNode.InnerXml);
                        break;
                    default:
                        if (value != null)
                        {
                            // Whether the value is binary is decided by the database field of the
                            // relation, not by the Outlook field type.
                            if (!relation.DataBaseFieldIsBinary())
                            {
                                outlookHashCode ^= relation.GetHashCodeForAnalyser(value.ToString());
                            }
                            else
                            {
                                // A binary value is first reduced to an int with computeHash, and
                                // that number's decimal string goes into the relation's hash. The
                                // cast needs the value to really be a byte array.
                                outlookHashCode ^= relation.GetHashCodeForAnalyser(computeHash((byte[])value).ToString());
                            }
                        }
                        else
                        {
                            // A missing value still adds a term, the relation's null term. This
                            // keeps an empty field distinct from a relation that is left out.
                            outlookHashCode ^= relation.GetHashCodeForAnalyser(null);
                        }
                        break;
                }
                // Each trace entry stores the running hash after this field, so the field where
                // the value moved can be read from the trace.
                if (writeDebugLog)
                {
                    // Placeholder for a relation that has neither an Outlook field nor a
                    // transformer.
                    string field = "[NULL!]";
                    if (relation.OutlookField != null)
                    {
                        field = relation.OutlookField.FieldName;
                    }
                    else if (relation.Transformer != null)
                    {
                        field = "Transformer " + relation.Transformer.ToString();
                    }
                    string valueString;
                    if (value != null)
                    {
                        valueString = value.ToString();
                    }
                    else
                    {
                        valueString = "[NULL]";
                    }
                    hashCodeInfos.Add(new DebugHashCodeInfo() { Field = field, HashCode = outlookHashCode, Value = valueString });
                }
            }
            foreach (UserFieldRelation relation in AnalyseProfile.UserFieldRelations.AssignedList)
            {
                // User fields are read as user properties, and their type comes from
                // UserPropertyType rather than the standard field types.
                object value = item.GetUserPropertyValue(relation.OutlookField);
                if (value != null)
                {
                    switch (relation.OutlookField.Type)
                    {
                        // Same "G" date formatting as for standard date fields, so sub-second
                        // differences are ignored here too.
                        case UserPropertyType.olDateTime:
                            outlookHashCode ^=
                                relation.GetHashCodeForAnalyser(Convert.ToDateTime(value).ToString("G"));
                            break;
                        case UserPropertyType.olKeywords:
                            if (value != null)
                            {
                                if (value is object[])
                                {
                                    // Keywords sind einem Array aufgebaut, jedes einzelne Keyword wird addiert, damit die Reihenfolge keine Rolle mehr spielt
                                    foreach (object valueSingle in (object[])value)
                                    {
                                        outlookHashCode ^= valueSingle.ToString().GetHashCode();
                                    }
                                }
                                else
                                {
                                    outlookHashCode ^= value.ToString().GetHashCode();
                                }
                                // After the per-keyword terms, the relation's null term is XORed
                                // in as well. A keyword field therefore contributes its keywords
                                // plus the same term an empty field would give.
                                outlookHashCode ^=
                                    relation.GetHashCodeForAnalyser(null);
                            }
                            else
                            {
                                outlookHashCode ^=
                                    relation.GetHashCodeForAnalyser(null);
                            }
                            break;
                        default:
                            // Any other user property type is hashed by its ToString text.
                            outlookHashCode ^=
                                relation.GetHashCodeForAnalyser(value.ToString());
                            break;
                    }
                }
                else
                {
                    // A user property with no value contributes the relation's null term.
                    outlookHashCode ^= relation.GetHashCodeForAnalyser(null);
                }
                if (writeDebugLog)
                {
                    object valueForLog;
                    if (value != null)
                    {
                        valueForLog = value;
                    }
                    else
                    {
                        valueForLog = "[NULL]";
                    }
                    hashCodeInfos.Add(new DebugHashCodeInfo() { Field = relation.OutlookField.Name, HashCode = outlookHashCode, Value = valueForLog.ToString() });
                }
            }
            // Traces are kept only for the one item whose EntryID equals the LogOutlookItem
            // setting, which keeps the debug file small.
            if (writeDebugLog)
            {
                string outlookItemId = item.EntryID;
                if (outlookItemId == Settings.Default.LogOutlookItem)
                {
                    debugItems.Add(new DebugItem() { HashCodeInfos = hashCodeInfos, LogDate = DateTime.Now, Id = outlookItemId });
                }
            }
            return outlookHashCode;
        }
        /// <summary>
        /// Reduces a byte array to an int. Each byte is XORed into the running value, which is then
        /// multiplied by the constant. A final series of shift-and-add and shift-and-XOR steps
        /// mixes the bits. An empty array gives the mixed start value. The result must stay the
        /// same between runs, because it goes into the stored hashes.
        /// </summary>
        private static int computeHash(params byte[] data)
        {
            // All arithmetic wraps on overflow, both the multiplication and the cast of the start
            // value above int.MaxValue.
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

        /// <summary>
        /// Runs on a background thread. After 30 seconds it aborts the analysing thread if the RDO
        /// connection has still not been reported as ready. Because it checks the flag only once, a
        /// connect phase that finishes in time is never affected.
        /// </summary>
        private void timeoutCheck()
        {
            Thread.Sleep(30000);
            if (!connectionEstablished)
            {
                rdoConnectionThread.Abort();
            }
        }

        /// <summary>
        /// Connects through RDO under a 30-second watchdog, then reads the folder either
        /// incrementally with ICS or by a full scan. ICS is used only when the connection is
        /// Exchange and the profile enables it. When ICS fails with that particular COM error code,
        /// the error is logged and a full scan runs instead.
        /// </summary>
        private void fillRawOutlookListWithRdo()
        {
            OnProgressChanged(new StateChangedEventArgs(Resources.BeginAnalysis, 0, 1));
            // The watchdog aborts this thread, so it must be recorded before the watchdog starts.
            rdoConnectionThread = Thread.CurrentThread;
            ThreadStart tsTimeout = new ThreadStart(timeoutCheck);
            Thread thTimeout = new Thread(tsTimeout);
            // A background thread does not keep the process alive after the analysis has ended.
            thTimeout.IsBackground = true;
            // Reset before the watchdog starts, so a value left from an earlier run cannot prevent
            // the abort.
            connectionEstablished = false;
            RdoConnector.CleanReferences();
            thTimeout.Start();
            RDOFolder2 folder;
            bool useIcs;
            try
            {
                rdoConnector = new RdoConnector(this.AnalyseProfile);
                folder = rdoConnector.GetFolder();
                if (rdoConnector.IsExchangeConnection)
                {
                    useIcs = AnalyseProfile.SyncProperties.UseICS;
                }
                else
                {
                    useIcs = false;
                }
            }
            catch
            {
                // stop the watchdog from aborting this thread later
                connectionEstablished = true;
                throw;
            }
            // Past this point the watchdog no longer aborts, so the item reading below may take
            // longer than 30 seconds.
            connectionEstablished = true;
            if (useIcs)
            {
                try
                {
                    fillRawOutlookListWithRdoIcs(folder);
                }
                catch (COMException e)
                {
                    if (e.ErrorCode == -2147467259)
                    {
                        LogWriter.Write(string.Format(Resources.IcsError, e.Message), EventIdType.AnalyseICSError);
                        // The full scan compares against every stored item by EntryID, so it does
                        // not need the lost ICS state.
                        fillRawOutlookListsWithRdoFullscan(folder);
                        // An empty token is reported as this run's sync data. If the caller stores
                        // it, the next ICS run has no stored token and finds deletions by
                        // comparison instead of from server reports.
                        SyncData = String.Empty;
                        HasSyncData = true;
                    }
                    else
                    {
                        // Any other COM error ends the analysis.
                        throw;
                    }
                }
            }
            else
            {
                fillRawOutlookListsWithRdoFullscan(folder);
            }


        }

        /// <summary>
        /// Reads every item of the folder, hashes each one and compares the result with the stored
        /// state by EntryID. For example, with stored {A:10, B:20, C:-1} and current {A:10, B:25,
        /// C:7, D:3}, D is new, nothing is deleted, and only B is changed, because C's stored hash
        /// is -1.
        /// </summary>
        private void fillRawOutlookListsWithRdoFullscan(RDOFolder2 folder)
        {
            OnProgressChanged(new StateChangedEventArgs(Resources.AnalyseReadOutlookElements, 0, 1));
            RDOItems items;
            // With no filter text every item is read. Otherwise the profile's Restrict filter
            // limits both the items and the count.
            if (string.IsNullOrEmpty(AnalyseProfile.RdoFolder.FilterText))
            {
                items = folder.Items;

            }
            else
            {
                RDOItems olitems = folder.Items;
                items = olitems.Restrict(AnalyseProfile.RdoFolder.FilterText);
            }
            OutlookItemCount = items.Count;
            List<SpecializeAnalysisItem> currentOutlookItemList = new List<SpecializeAnalysisItem>();
            int itemCounter = 0;
            // In contact folders distribution lists are skipped. They are still included in
            // OutlookItemCount.
            bool contactOnly = folder.DefaultItemType == (int)OlDefaultItemType.olContactItem;
            foreach (RDOMail item in items)
            {
                if (contactOnly)
                {
                    switch (item)
                    {
                        case RDODistListItem _:
                            continue;
                    }
                }


                OutlookItem itemWithProperties = new OutlookItem(item, rdoConnector);

                // A fresh hash is computed for each item (no dictionary), and these hashes are
                // reused below for the dictionary.
                currentOutlookItemList.Add(new SpecializeAnalysisItem() { SourceKey = itemWithProperties.SourceKey, OutlookEntryId = itemWithProperties.EntryID, HashCode = this.getMailHashCodeInternal(itemWithProperties, false), Id = (0) });
                itemCounter++;
                RdoConnector.CleanReferences(itemCounter);
                fireProgressChangedIfNeed(new StateChangedEventArgs(string.Format(Resources.AnalyseReadOutlookElementX, itemCounter, OutlookItemCount), itemCounter, OutlookItemCount));

                // A cancel leaves the raw Outlook lists and the hash dictionary as they were
                // before this scan.
                if (Cancelled)
                {
                    deleteSyncStateIfEmpty();
                    return;
                }
            }

            // Any current item whose EntryID is not stored is new. Any stored entry not seen again
            // is deleted. Both tests compare each item against the whole other list.
            rawNewOutlookItems = currentOutlookItemList.Where(c => !(previousOutlookItemList.Any(x => x.OutlookEntryId == c.OutlookEntryId))).Cast<IAnalysisItem>().ToList();
            rawDeletedOutlookItems = previousOutlookItemList.Where(p => !(currentOutlookItemList.Any(c => c.OutlookEntryId == p.OutlookEntryId))).Cast<IAnalysisItem>().ToList();
            // A changed item is a stored entry whose hash differs from the current one. The stored
            // entry is kept so its Id and DbPrimaryKey stay available. A stored hash of -1 never
            // counts as changed.
            rawChangedOutlookItems = currentOutlookItemList.Join(previousOutlookItemList, c => c.OutlookEntryId, p => p.OutlookEntryId, (c,p) => new {c = c, p = p}).Where(a => a.c.HashCode != a.p.HashCode && a.p.HashCode != -1 ).Select(a => a.p).Cast<IAnalysisItem>().ToList();

            // ToDictionary throws when two items share an EntryID.
            outlookItemsHashcodeDictionary = currentOutlookItemList.ToDictionary(x => x.OutlookEntryId, y=> y.HashCode);

        }

        /// <summary>
        /// Reads only the changes reported by the Exchange synchroniser since the stored token. A
        /// change whose ChangeKey matches the stored one is ignored without hashing. Otherwise the
        /// item is rehashed and is marked changed only when the hash differs. Category-only
        /// operations count only when a standard relation maps the Categories field. Items are
        /// matched to the stored state by EntryID or SourceKey.
        /// </summary>
        private void fillRawOutlookListWithRdoIcs(RDOFolder2 folder)
        {
            OnProgressChanged(new StateChangedEventArgs(Resources.AnalyseReadIcsData, 0, 1));
            List<IAnalysisItem> outlookItemStore = new List<IAnalysisItem>();
            List<IAnalysisItem> outlookChangedItemStore = new List<IAnalysisItem>();
            List<IAnalysisItem> outlookDeletedItemStore = new List<IAnalysisItem>();
            // This reader creates a new dictionary, so only items hashed here can later be served
            // from it.
            outlookItemsHashcodeDictionary = new Dictionary<string, int>();
            if (string.IsNullOrEmpty(AnalyseProfile.RdoFolder.FilterText))
            {
                // The count covers the whole folder, or the restricted folder, and not the changes
                // processed below.
                OutlookItemCount = folder.Items.Count;
            }
            else
            {
                RDOItems olitems = folder.Items;
                RDOItems items = olitems.Restrict(AnalyseProfile.RdoFolder.FilterText);
                OutlookItemCount = items.Count;
            }

            RDOFolderSynchronizer sync = folder.ExchangeSynchonizer;
            string syncData = this.AnalyseProfile.GetSyncParameter("SyncData");
            // The filter text is passed to the synchroniser, so only matching changes are
            // reported.
            var syncItems = sync.SyncItems(syncData, AnalyseProfile.RdoFolder.FilterText);
            // The new token is held at once. It is written to the profile only at the end of this
            // method, and only when nothing changed.
            this.SyncData = syncItems.SyncData;
            HasSyncData = true;

            List<AnalysisItem> currentOutlookItemList = new List<AnalysisItem>();

            bool contactOnly = folder.DefaultItemType == (int)OlDefaultItemType.olContactItem;
            if (syncItems.Count != 0)
            {
                int itemCounter = 0;
                int itemsTotal = syncItems.Count;
                foreach (RDOSyncMessageItem item in syncItems)
                {
                    if (contactOnly)
                    {
                        switch (item.Item)
                        {
                            case RDODistListItem _:
                                continue;
                        }
                    }

                    

                    if (item.Kind == rdoSyncItemKind.rdoMessageNew ||
                        (item.Kind == rdoSyncItemKind.rdoMessageCategoryOperation &&
                         AnalyseProfile.StdFieldRelations.AssignedFullList.Any(x => x.OutlookField.FieldName == "Categories")))
                    {
                        // Only items reported as new messages are recorded in
                        // currentOutlookItemList. That list is used to find deletions when no
                        // token was stored.
                        if (item.IsNewMessage)
                        {
                            SpecializeIcsAnalysisItem tempHashCode =
                                this.previousOutlookItemList.Find(x => x.OutlookEntryId == item.EntryID || (x.SourceKey == item.SourceKey));
                            currentOutlookItemList.Add(new AnalysisItem() { SourceKey = item.SourceKey, OutlookEntryId = item.EntryID });
                            if (tempHashCode == null)
                            {
                                // A new item with no stored counterpart gets Id 0. Its hash goes
                                // into the dictionary, and Dictionary.Add throws if the same
                                // EntryID is reported twice.
                                outlookItemStore.Add(
                                    new SpecializeIcsAnalysisItem()
                                        { Id = 0, OutlookEntryId = item.EntryID, SourceKey = item.SourceKey });
                                this.outlookItemsHashcodeDictionary.Add(item.EntryID,
                                    this.getMailHashCodeFromRdoMail(item.Item));
                            }
                            else if (tempHashCode.ChangeKey != item.ChangeKey)
                            {

                                // A stored hash of -1 is never compared. Such an item only gets
                                // its fresh hash recorded in the dictionary and is not marked as
                                // changed.
                                if (tempHashCode.HashCode != -1)
                                {

                                    int outlookHashCode = this.getMailHashCodeFromRdoMail(item.Item);
                                    if (outlookHashCode != tempHashCode.HashCode)
                                    {
                                        // The stored entry, not the fresh one, is recorded as
                                        // changed, so its Id and DbPrimaryKey stay available.
                                        outlookChangedItemStore.Add(tempHashCode);
                                        this.outlookItemsHashcodeDictionary.Add(item.EntryID, outlookHashCode);
                                    }


                                }
                                else
                                {
                                    this.outlookItemsHashcodeDictionary.Add(item.EntryID,
                                        this.getMailHashCodeFromRdoMail(item.Item));
                                }
                            }
                        }
                        else
                        {
                            SpecializeIcsAnalysisItem outlookItem = previousOutlookItemList.Find(x => x.OutlookEntryId == item.EntryID || (x.SourceKey == item.SourceKey));
                            if (outlookItem != null)
                            {
                                if (outlookItem.ChangeKey != item.ChangeKey)
                                {

                                    if (outlookItem.HashCode != -1)
                                    {

                                        int outlookHashCode = this.getMailHashCodeFromRdoMail(item.Item);
                                        if (outlookItem.HashCode != outlookHashCode)
                                        {
                                            outlookChangedItemStore.Add(outlookItem);
                                            this.outlookItemsHashcodeDictionary.Add(item.EntryID, outlookHashCode);
                                        }
                                    }
                                    else
                                    {
                                        this.outlookItemsHashcodeDictionary.Add(item.EntryID,
                                            this.getMailHashCodeFromRdoMail(item.Item));
                                    }


                                }
                            }
                        }
                    }
                    else if (item.Kind == rdoSyncItemKind.rdoMessageDeleted)
                    {
                        // A reported deletion counts only when the item was synced before.
                        // Deletions of items never synced are dropped.
                        var hashCodeElement = previousOutlookItemList.Find(x => x.OutlookEntryId == item.EntryID || (x.SourceKey == item.SourceKey));
                        if (hashCodeElement != null)
                        {

                            outlookDeletedItemStore.Add(hashCodeElement);
                        }

                    }

                    itemCounter++;
                    RdoConnector.CleanReferences(itemCounter);
                    fireProgressChangedIfNeed(new StateChangedEventArgs(string.Format(Resources.AnalyseXfromY, itemCounter, itemsTotal), itemCounter, itemsTotal));

                    if (Cancelled)
                    {
                        deleteSyncStateIfEmpty();
                        return;
                    }
                }
            }



            rawNewOutlookItems = outlookItemStore;
            rawChangedOutlookItems = outlookChangedItemStore;
            // With no stored token the run is an initial one. Reported deletions are not used, and
            // each stored entry whose EntryID was not among this run's new-message items counts as
            // deleted.
            if (string.IsNullOrEmpty(syncData))
            {
                rawDeletedOutlookItems =previousOutlookItemList.Where(p => !(currentOutlookItemList.Any(x => x.OutlookEntryId == p.OutlookEntryId))).Cast<IAnalysisItem>().ToList();
            }
            else
            {
                rawDeletedOutlookItems = outlookDeletedItemStore;
            }
            // The token is saved here only when this run found no new, changed or deleted item.
            // Otherwise the stored token is kept, and the new one is left in SyncData.
            if (rawNewOutlookItems.Count == 0)
            {
                if (rawChangedOutlookItems.Count == 0)
                {
                    if (rawDeletedOutlookItems.Count == 0)
                    {
                        AnalyseProfile.SaveSyncParameter("SyncData", SyncData);
                    }
                }
            }

        }


        /// <summary>
        /// EWS counterpart of the ICS reader. It calls SyncFolderItems page by page, up to 512
        /// changes per page, until the server reports no more changes. Items are matched to the
        /// stored state by SourceKey, which holds the EWS UniqueId. Optional sensitivity and
        /// category filters decide which items are shown. A shown item that is updated out of the
        /// filter is treated as deleted. This path never fills the hash dictionary.
        /// </summary>
        private void fillRawOutlookListsWithEws()
        {
            OnProgressChanged(new StateChangedEventArgs(Resources.AnalyseReadIcsData, 0, 1));
            EwsConnector connector = new EwsConnector(AnalyseProfile);
            var service = connector.Service;
            List<IAnalysisItem> outlookItemStore = new List<IAnalysisItem>();
            List<IAnalysisItem> outlookChangedItemStore = new List<IAnalysisItem>();
            List<IAnalysisItem> outlookDeletedItemStore = new List<IAnalysisItem>();
            string syncData = this.AnalyseProfile.GetSyncParameter("SyncData");
            // Tested before the loop, because syncData is overwritten with each page's token
            // below.
            bool isInitial = string.IsNullOrEmpty(syncData);
            string[] categories = null;
            if (AnalyseProfile.EwsFolder.CategoryFilter != null)
            {
                if(!string.IsNullOrEmpty(AnalyseProfile.EwsFolder.CategoryFilter.Trim()))
                {
                    // The filter is a semicolon-separated list. For example, " Work; ;Home "
                    // becomes ["Work", "Home"]. An empty or blank filter turns category filtering
                    // off.
                    categories = AnalyseProfile.EwsFolder.CategoryFilter.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()).ToArray();
                }
            }
            bool isCategoryFilter = (categories != null) && categories.Length > 0;
            FolderId folderId;
            // With delegate access the well-known folder is opened in the delegator's mailbox.
            // Otherwise the folder is either a well-known one or is addressed by its stored
            // UniqueId.
            if (AnalyseProfile.OutlookConnection.EwsUseDelegateAccess)
            {
                folderId = new FolderId(Outlook.DefaultFolderTypeHelpers.GetWellKnowFolderName(AnalyseProfile.EwsFolder.WellKnowFolderName),
                    (Mailbox)AnalyseProfile.OutlookConnection.EwsDelegatorsEmailAddress);
            }
            else
            {
                if (AnalyseProfile.EwsFolder.UseWellKnownFolderName)
                {
                    folderId = new FolderId(Outlook.DefaultFolderTypeHelpers.GetWellKnowFolderName(AnalyseProfile.EwsFolder.WellKnowFolderName));
                }
                else
                {
                    folderId = new FolderId(AnalyseProfile.EwsFolder.UniqueId);
                }
            }
                

            Folder folder = Folder.Bind(service, folderId);
            OutlookItemCount = folder.TotalCount;


            List<AnalysisItem> currentOutlookItemList = new List<AnalysisItem>();

            

            // Only ids are requested, plus one binary extended property. Categories and
            // sensitivity are requested only when a filter needs them.
            PropertySet pset = new PropertySet(PropertySet.IdOnly);
            
            
            pset.Add(new ExtendedPropertyDefinition(0x0FFF, MapiPropertyType.Binary));
            if (isCategoryFilter)
            {
                pset.Add(ItemSchema.Categories);
            }
            if (AnalyseProfile.EwsFolder.SensitivityFilter != SensitivityFilterType.NoFilter)
            {
                pset.Add(ItemSchema.Sensitivity);
            }
            bool moreChanges;
            do
            {
                // Each call continues from the token returned by the previous page, and the token
                // is published after every page.
                ChangeCollection<ItemChange> changeCollection = service.SyncFolderItems(folderId, pset, null, 512, SyncFolderItemsScope.NormalItems, syncData);
                syncData = changeCollection.SyncState;
                SyncData = syncData;
                HasSyncData = true;
                if (changeCollection.Count != 0)
                {
                    int itemCounter = 0;
                    int itemsTotal = changeCollection.Count;
                    foreach (ItemChange itemChange in changeCollection)
                    {
                        Item item = null;
                        // For read-flag changes the item is fetched again with Item.Bind and the
                        // same property set. Other change types use the item carried in the
                        // change.
                        if (itemChange.ChangeType == ChangeType.ReadFlagChange)
                        {
                            item = Item.Bind(service, new ItemId(itemChange.ItemId.UniqueId), pset);
                        }
                        else
                        {
                            item = itemChange.Item;
                        }



                        // Contact groups are skipped entirely. They don't advance the counter and
                        // aren't checked for cancellation.
                        if (!(item is ContactGroup))
                        {
                            bool show = true;
                            // Deletes bypass the filters, so a deletion is always passed on.
                            if (itemChange.ChangeType != ChangeType.Delete)
                            {
                                // filter für sensitivity
                                bool sensitivityShow = true;
                                if (AnalyseProfile.EwsFolder.SensitivityFilter == SensitivityFilterType.OnlyPrivate)
                                {
                                    sensitivityShow = item.Sensitivity == Sensitivity.Private;
                                }
                                else if (AnalyseProfile.EwsFolder.SensitivityFilter == SensitivityFilterType.OnlyNormal)
                                {
                                    sensitivityShow = item.Sensitivity == Sensitivity.Normal;
                                }

                                bool categoryShow;
                                if (isCategoryFilter)
                                {
                                    // Categories are matched against the filter list without
                                    // regard to case. One matching category is enough.
                                    categoryShow = item.Categories.Any(x => categories.Any(y => string.Compare(y, x,true) == 0));
                                }
                                else
                                {
                                    categoryShow = true; // No limit for categories
                                }
                                show = sensitivityShow && categoryShow;
                            }
                            // A newly shown item is new when its UniqueId is not in the stored
                            // state. Its EntryID is taken from the item at this point.
                            if (itemChange.ChangeType == ChangeType.Create)
                            {
                                if (show)
                                {
                                    SpecializeIcsAnalysisItem tempHashCode =
                                        this.previousOutlookItemList.Find(x => x.SourceKey == itemChange.ItemId.UniqueId);
                                    currentOutlookItemList.Add(new AnalysisItem() { SourceKey = itemChange.ItemId.UniqueId });
                                    if (tempHashCode == null)
                                    {
                                        outlookItemStore.Add(
                                            new SpecializeIcsAnalysisItem()
                                            { Id = 0, SourceKey = itemChange.ItemId.UniqueId, OutlookEntryId = EwsItem.GetEntryID(item)});
                                    }
                                    else if (tempHashCode.ChangeKey != itemChange.ItemId.ChangeKey)
                                    {

                                        if (tempHashCode.HashCode != -1)
                                        {

                                            // This overload asks for the dictionary shortcut,
                                            // which applies only to ICS connector types. For other
                                            // types a fresh hash is computed.
                                            int outlookHashCode = this.GetMailHashCode(new OutlookItem(item, AnalyseProfile, connector));
                                            if (outlookHashCode != tempHashCode.HashCode)
                                            {
                                                outlookChangedItemStore.Add(tempHashCode);
                                            }


                                        }
                                    }
                                }
                            }
                            else if (itemChange.ChangeType == ChangeType.Update)
                            {
                                if (show)
                                {
                                    SpecializeIcsAnalysisItem outlookItem = previousOutlookItemList.Find(x => x.SourceKey == itemChange.ItemId.UniqueId);
                                    if (outlookItem != null)
                                    {
                                        if (outlookItem.ChangeKey != itemChange.ItemId.ChangeKey)
                                        {

                                            if (outlookItem.HashCode != -1)
                                            {

                                                int outlookHashCode = this.GetMailHashCode(new OutlookItem(item, AnalyseProfile, connector));
                                                if (outlookItem.HashCode != outlookHashCode)
                                                {
                                                    outlookChangedItemStore.Add(outlookItem);
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // An update that makes a stored item fail the filters marks
                                    // the stored entry as deleted.
                                    SpecializeIcsAnalysisItem changedItem = previousOutlookItemList.Find(x => x.SourceKey == itemChange.ItemId.UniqueId);
                                    if (changedItem != null)
                                    {
                                        outlookDeletedItemStore.Add(changedItem);
                                    }
                                }
                            }
                            else if (itemChange.ChangeType == ChangeType.ReadFlagChange)
                            {
                                // Read-flag changes are looked at only when Categories is mapped,
                                // and then they are handled like updates.
                                if (AnalyseProfile.StdFieldRelations.AssignedFullList.Any(x => x.OutlookField.FieldName == "Categories"))
                                {
                                    if (show)
                                    {
                                        SpecializeIcsAnalysisItem outlookItem = previousOutlookItemList.Find(x => x.SourceKey == itemChange.ItemId.UniqueId);
                                        if (outlookItem != null)
                                        {
                                            if (outlookItem.ChangeKey != itemChange.ItemId.ChangeKey)
                                            {

                                                if (outlookItem.HashCode != -1)
                                                {

                                                    int outlookHashCode = this.GetMailHashCode(new OutlookItem(item, AnalyseProfile, connector));
                                                    if (outlookItem.HashCode != outlookHashCode)
                                                    {
                                                        outlookChangedItemStore.Add(outlookItem);
                                                    }
                                                }


                                            }
                                        }
                                    }
                                }
                            
                            }
                            else
                            {
                                if (itemChange.ChangeType == ChangeType.Delete)
                                {
                                    SpecializeIcsAnalysisItem deletedItem = previousOutlookItemList.Find(x => x.SourceKey == itemChange.ItemId.UniqueId);
                                    if (deletedItem != null)
                                    {
                                        outlookDeletedItemStore.Add(deletedItem);
                                    }
                                }
                               
                            }

                            // The counter restarts on every page, so progress is shown per page.
                            // When more pages follow, a different message is used.
                            itemCounter++;
                            if (changeCollection.MoreChangesAvailable)
                            {
                                fireProgressChangedIfNeed(new StateChangedEventArgs(string.Format(Resources.AnalyseXFromYElementsMoreChangesAvailable, itemCounter, itemsTotal), itemCounter, itemsTotal));
                            }
                            else
                            {
                                fireProgressChangedIfNeed(new StateChangedEventArgs(string.Format(Resources.AnalyseXfromY, itemCounter, itemsTotal), itemCounter, itemsTotal));
                            }

                            if (Cancelled)
                            {
                                deleteSyncStateIfEmpty();
                                return;
                            }
                        }
                    }
                }
                // The loop stops after the first page for which the server reports no more
                // changes.
                moreChanges = changeCollection.MoreChangesAvailable;
            }
            while (moreChanges);


            rawNewOutlookItems = outlookItemStore;
            rawChangedOutlookItems = outlookChangedItemStore;
            // An initial run (no stored token) finds deletions by comparison. Each stored entry
            // whose SourceKey was not among the created items counts as deleted.
            if (isInitial)
            {
                rawDeletedOutlookItems = previousOutlookItemList.Where(p => !(currentOutlookItemList.Any(x => x.SourceKey == p.SourceKey))).Cast<IAnalysisItem>().ToList();
            }
            else
            {
                rawDeletedOutlookItems = outlookDeletedItemStore;
            }
            // As in the ICS path, the token is saved only when nothing at all changed.
            if (rawNewOutlookItems.Count == 0)
            {
                if (rawChangedOutlookItems.Count == 0)
                {
                    if (rawDeletedOutlookItems.Count == 0)
                    {
                        AnalyseProfile.SaveSyncParameter("SyncData", SyncData);
                    }
                }
            }

        }

        /// <summary>
        /// EWS logons use the EWS reader. Every other logon method goes through RDO.
        /// </summary>
        private void fillRawOutlookLists()
        {
            if (AnalyseProfile.OutlookConnection.Logon == LogonMethod.ExchangeWebServiceLogon)
                fillRawOutlookListsWithEws();
            else
            {
                fillRawOutlookListWithRdo();
            }
        }

        /// <summary>
        /// Reads the whole source table into memory, hashes every row and compares the rows with
        /// the stored state by primary key text. For example, with stored {1:h5, 2:h6} and current
        /// {2:h7, 3:h8}, row 3 is new, row 1 is deleted, and row 2 is changed.
        /// </summary>
        private void fillRawDbLists()
        {
            List<SpecializeAnalysisItem> currentDbItemList = new List<SpecializeAnalysisItem>();
            OnProgressChanged(new StateChangedEventArgs(Resources.AnalyseReadDbElements, 0, 1));
            DbDataAdapter adapter = GetDataAdapter();
            DataTable dbTable = new DataTable();
            adapter.Fill(dbTable);
            // The table is published before hashing, so it is set even when the run is cancelled
            // during the loop.
            SourceDataTable = dbTable;
            int dbItemCounter = 0;
            int dbItemCount = dbTable.Rows.Count;
            foreach (DataRow dr in dbTable.Rows)
            {

                // The key is compared as text, so keys that differ only in type still match when
                // their strings are equal.
                currentDbItemList.Add(new SpecializeAnalysisItem() { DbPrimaryKey = dr[AnalyseProfile.PkProperties.PrimaryKeyField.Name].ToString(), HashCode = GetDataRowHashCode(dr) });
                dbItemCounter++;
                fireProgressChangedIfNeed(new StateChangedEventArgs(string.Format(Resources.AnalyseReadDbElementX, dbItemCounter, dbItemCount), dbItemCounter, dbItemCount));

                if (Cancelled)
                {
                    deleteSyncStateIfEmpty();
                    return;
                }

            }
            DbItemCount = currentDbItemList.Count;
            // New rows become fresh items with Id 0, and only their key is set.
            rawNewDbItems = currentDbItemList.Where(c => !(previousDbItemList.Any(x => x.DbPrimaryKey == c.DbPrimaryKey))).Select(c => new AnalysisItem() { DbPrimaryKey = c.DbPrimaryKey, Id = (0) }).Cast<IAnalysisItem>().ToList();
            rawDeletedDbItems = previousDbItemList.Where(p => !(currentDbItemList.Any(c => c.DbPrimaryKey == p.DbPrimaryKey))).Cast<IAnalysisItem>().ToList();
            // As on the Outlook side, the stored entry represents a changed row, and a stored hash
            // of -1 is never reported as changed.
            rawChangedDbItems = previousDbItemList.Join(currentDbItemList, p => p.DbPrimaryKey, c => c.DbPrimaryKey, (p, c) => new {p = p, c = c}).Where(a => a.p.HashCode != a.c.HashCode && a.p.HashCode != -1).Select(a => a.p).Cast<IAnalysisItem>().ToList();
        }

        /// <summary>
        /// Builds a data adapter for the profile's provider. An init script is run first on the
        /// same connection, opened and closed just for it. The select text comes either from the
        /// profile's own command or from the generated table select. A filter text is appended as a
        /// where clause. For example, base "select … from T" with filter "Active = 1" becomes
        /// "select … from T where Active = 1". The connection is returned closed, and
        /// DbDataAdapter.Fill opens and closes it itself.
        /// </summary>
        public DbDataAdapter GetDataAdapter()
        {
            DbProviderFactory dbProviderFact = DbProviderFactories.GetFactory(AnalyseProfile.DbConnection.DbProvider);
            DbConnection conn = dbProviderFact.CreateConnection();
            conn.ConnectionString = AnalyseProfile.DbConnection.ConnectionStringDecrypted;
            // A null or blank init script is skipped.
            if (AnalyseProfile.DbConnection.InitSqlScript != null)
            {
                if (!string.IsNullOrEmpty(AnalyseProfile.DbConnection.InitSqlScript.Trim()))
                {
                    DbCommand cmdInit = conn.CreateCommand();
                    // The command timeout is set only for providers the helper reports as
                    // supporting it.
                    if (Provider.SupportsCommandTimeout(AnalyseProfile.DbConnection.DbProvider))
                    {
                        cmdInit.CommandTimeout = Settings.Default.DbCommandTimeout;
                    }
                    cmdInit.CommandText = AnalyseProfile.DbConnection.InitSqlScript;
                    OnProgressChanged(new StateChangedEventArgs(Resources.DoInitSql, 0, 1));
                    conn.Open();
                    cmdInit.ExecuteNonQuery();
                    conn.Close();
                }
            }
            DbCommand cmd = conn.CreateCommand();
            if (Provider.SupportsCommandTimeout(AnalyseProfile.DbConnection.DbProvider))
            {
                cmd.CommandTimeout = Settings.Default.DbCommandTimeout;
            }

            if (AnalyseProfile.Table.UseUserdefinedSqlCommand)
            {
                cmd.CommandText = AnalyseProfile.Table.UserdefinedSelectCommandSubstituted;
            }
            else
            {
                if (string.IsNullOrEmpty(AnalyseProfile.Table.FilterText))
                {
                    cmd.CommandText = BaseSqlCommandTextBuilder.GetSelectmdForTableText(AnalyseProfile);
                }
                else
                {
                    cmd.CommandText = string.Format("{0} where {1}",
                                                    BaseSqlCommandTextBuilder.GetSelectmdForTableText(
                                                        AnalyseProfile), AnalyseProfile.Table.FilterText);
                }
            }
                
            
            DbDataAdapter adapter = dbProviderFact.CreateDataAdapter();
            adapter.SelectCommand = cmd;
            return adapter;
        }

        /// <summary>
        /// Only sets the flag. The work stops at the next check after an item or stage, and the
        /// partial lists stay as they are.
        /// </summary>
        public void CancelAnalyse()
        {
            Cancelled = true;
        }

        /// <summary>
        /// Database-side hash of one row, built over the same relations as the Outlook hash and in
        /// the same XOR manner. A relation without a database field adds the null term. DBNull is
        /// treated like null for standard fields, and binary columns go through computeHash. The
        /// result is compared only with the stored database hash, so changing this method marks
        /// every row whose stored hash is not -1 as changed on the next run.
        /// </summary>
        public int GetDataRowHashCode(DataRow dr)
        {
            List<DebugHashCodeInfo> hashCodeInfos = new List<DebugHashCodeInfo>();
            int dbHashCode = 0;
            foreach (StdFieldRelation relation in AnalyseProfile.StdFieldRelations.AssignedFullList)
            {
                if (!relation.HasDbField())
                {
                    dbHashCode ^=
                        relation.GetHashCodeForAnalyser(null);
                }
                else
                {
                    object valueFromDb = dr[relation.DbField.Name];
                    if (valueFromDb != null && valueFromDb != DBNull.Value)
                    {
                        if (!relation.DataBaseFieldIsBinary())
                        {
                            dbHashCode ^= relation.GetHashCodeForAnalyser(valueFromDb.ToString());
                        }
                        else
                        {

                            dbHashCode ^= relation.GetHashCodeForAnalyser(computeHash((byte[])valueFromDb).ToString());
                        }
                    }
                    else
                    {
                        dbHashCode ^= relation.GetHashCodeForAnalyser(null);
                    }
                }
                if (writeDebugLog)
                {
                    string field = "[NULL!]";
                    if (relation.OutlookField != null)
                    {
                        field = relation.OutlookField.FieldName;
                    }
                    else if (relation.Transformer != null)
                    {
                        field = "Transformer " + relation.Transformer.ToString();
                    }
                    string valueString;
                    if (relation.DbField == null)
                    {
                        valueString = "[NULL!]";
                    }
                    else if (dr[relation.DbField.Name] == null)
                    {
                        valueString = "[NULL]";
                    }
                    else
                    {
                        valueString = dr[relation.DbField.Name].ToString();
                    }
                    hashCodeInfos.Add(new DebugHashCodeInfo() { Field = field, HashCode = dbHashCode, Value = valueString });
                }
            }

            foreach (UserFieldRelation relation in AnalyseProfile.UserFieldRelations.AssignedList)
            {
                if (!relation.HasDbField())
                {
                    dbHashCode ^= relation.GetHashCodeForAnalyser(null);
                }
                else
                {
                    // User fields are hashed by ToString. DBNull.Value.ToString() is an empty
                    // string, so a missing value passes "" here instead of the null term.
                    dbHashCode ^= relation.GetHashCodeForAnalyser(dr[relation.DbField.Name].ToString());
                }
                if (writeDebugLog)
                {
                    string valueString;
                    if (relation.DbField == null)
                    {
                        valueString = "[NULL!]";
                    }
                    else if (dr[relation.DbField.Name] == null)
                    {
                        valueString = "[NULL]";
                    }
                    else
                    {
                        valueString = dr[relation.DbField.Name].ToString();
                    }
                    hashCodeInfos.Add(new DebugHashCodeInfo() { Field = relation.OutlookField.Name, HashCode = dbHashCode, Value = valueString });
                }
            }

            // Traces are kept only for the row whose key matches the LogDbItem setting.
            if (writeDebugLog)
            {
                string outlookItemId = dr[AnalyseProfile.PkProperties.PrimaryKeyField.Name].ToString();
                if (outlookItemId == Settings.Default.LogDbItem)
                {
                    debugItems.Add(new DebugItem() { HashCodeInfos = hashCodeInfos, LogDate = DateTime.Now, Id = outlookItemId });
                }
            }

            return dbHashCode;
        }

        /// <summary>
        /// Public entry to the Outlook hash. The caller chooses whether the dictionary and
        /// stored-hash shortcut may be used.
        /// </summary>
        public int GetMailHashCode(OutlookItem item, bool useHashCodeDictionary)
        {
            return getMailHashCodeInternal(item, useHashCodeDictionary);
        }

        /// <summary>
        /// Uses the shortcut by default, which returns a value from this run or from the state file
        /// for ICS profiles.
        /// </summary>
        public int GetMailHashCode(OutlookItem item)
        {
            return getMailHashCodeInternal(item, true);
        }

        public void WriteDebugLog()
        {
            // The file sits next to the profile file, with its extension replaced. For example,
            // "sales.xml" becomes "sales.debugitems.bin".
            Serializer.Save(debugItems, Path.ChangeExtension(AnalyseProfile.ProfileFilePath, ".debugitems.bin"));
        }

        /// <summary>
        /// Runs a whole analysis. It takes the profile's named mutex, turns debug tracing on or
        /// off, loads the stored state, reads the sides that the direction requires, and derives
        /// the result lists. It then removes state rows deleted on both sides and fills Result. If
        /// another holder already has the mutex it throws instead of waiting. Any cancel returns
        /// early without setting IsDone.
        /// </summary>
        public void Analyse()
        {
            bool createdNew;
            List<int> delIds = new List<int>();
            // The mutex is requested as initially owned. createdNew is false when the name already
            // exists, and then this thread does not own it.
            using (Mutex syncLockMutex = new Mutex(true, AnalyseProfile.SyncLockMutexName, out createdNew))
            {
                if (!createdNew)
                {
                    throw new Exception("The mutex already exists. Most likely this means that an instance of this profile sync is already running.");
                }
                Cancelled = false;
                if (Settings.Default.LogLevel > 2)
                {
                    writeDebugLog = true;
                }
                else
                {
                    this.writeDebugLog = false;
                }
                fillPreviousList();

                if (Cancelled)
                {

                    deleteSyncStateIfEmpty();
                    return;
                }

                // A one-way direction reads the destination only when destination changes are to
                // be overridden. Otherwise the destination's raw lists stay empty.
                switch (AnalyseProfile.SyncProperties.Direction)
                {
                    case SyncDirection.Both:
                        fillRawOutlookLists();
                        if (Cancelled)
                        {

                            deleteSyncStateIfEmpty();
                            return;
                        }
                        fillRawDbLists();
                        if (Cancelled)
                        {

                            deleteSyncStateIfEmpty();
                            return;
                        }
                        break;
                    case SyncDirection.FromOutlookToDb:

                        fillRawOutlookLists();
                        if (Cancelled)
                        {

                            deleteSyncStateIfEmpty();
                            return;
                        }
                        if (AnalyseProfile.SyncProperties.OverrideDestinationChanges)
                        {
                            fillRawDbLists();
                            if (Cancelled)
                            {

                                deleteSyncStateIfEmpty();
                                return;
                            }
                        }
                        break;
                    case SyncDirection.FromDbToOutlook:
                        if (AnalyseProfile.SyncProperties.OverrideDestinationChanges)
                        {
                            fillRawOutlookLists();
                            if (Cancelled)
                            {

                                deleteSyncStateIfEmpty();
                                return;
                            }
                        }
                        fillRawDbLists();
                        if (Cancelled)
                        {

                            deleteSyncStateIfEmpty();
                            return;
                        }
                        break;
                }
                OnProgressChanged(new StateChangedEventArgs(Resources.AnalyseStart, 0, 1));


                // Pairs deleted on both sides are matched by state Id. They need no action, and
                // their state rows are removed near the end.
                delIds = rawDeletedDbItems.Join(rawDeletedOutlookItems, d => d.Id, o => o.Id, (d, o) => d.Id).ToList();


                // These are lazy queries that are evaluated each time a list is built from them
                // below. Each one keeps the items that were not deleted on the other side and
                // notes whether they were changed there too. Here database changes are matched to
                // Outlook changes and deletions by DbPrimaryKey.
                var isDeletedCheckChanged = from c in rawChangedDbItems select new { c, isChangedOnOtherSide = rawChangedOutlookItems.Any(x => x.DbPrimaryKey == c.DbPrimaryKey) } into a select new { a, isDeletedOnOtherSide = rawDeletedOutlookItems.Any(x => x.DbPrimaryKey == a.c.DbPrimaryKey) } into a where !a.isDeletedOnOtherSide select new ChangedAnalysisItem() { OutlookEntryId = a.a.c.OutlookEntryId, SourceKey = a.a.c.SourceKey, DbPrimaryKey = a.a.c.DbPrimaryKey, IsChangedOnOtherSide = a.a.isChangedOnOtherSide, IsDeletedOnOtherSide = a.isDeletedOnOtherSide, Id = a.a.c.Id };



// Mirror of the query above for Outlook changes, matched against database changes and deletions by
// OutlookEntryId.
var isDeletedCheckChangedTheOtherSide  = from c in rawChangedOutlookItems select new { c, isChangedOnOtherSide = rawChangedDbItems.Any(x => x.OutlookEntryId == c.OutlookEntryId) } into a select new { a, isDeletedOnOtherSide = rawDeletedDbItems.Any(x => x.OutlookEntryId == a.c.OutlookEntryId) } into a where !a.isDeletedOnOtherSide select new ChangedAnalysisItem() { OutlookEntryId = a.a.c.OutlookEntryId, SourceKey = a.a.c.SourceKey, DbPrimaryKey = a.a.c.DbPrimaryKey, IsChangedOnOtherSide = a.a.isChangedOnOtherSide, IsDeletedOnOtherSide = a.isDeletedOnOtherSide, Id = a.a.c.Id };



// Outlook deletions whose database row still exists. Each one notes whether that row was changed.
var isDeletedCheckDeleted  = from c in rawDeletedOutlookItems select new { c, isChangedOnOtherSide = rawChangedDbItems.Any(x => x.OutlookEntryId == c.OutlookEntryId) } into a select new { a, isNotDeletedOnOtherSide = !rawDeletedDbItems.Any(x => x.OutlookEntryId == a.c.OutlookEntryId) } into a where a.isNotDeletedOnOtherSide select new ChangedAnalysisItem() { OutlookEntryId = a.a.c.OutlookEntryId, SourceKey = a.a.c.SourceKey, DbPrimaryKey = a.a.c.DbPrimaryKey, IsChangedOnOtherSide = a.a.isChangedOnOtherSide, IsDeletedOnOtherSide = false, Id = a.a.c.Id };
// Database deletions whose Outlook item still exists. Each one notes whether that item was
// changed.
var isDeletedCheckDeletedTheOtherSide  = from c in rawDeletedDbItems select new { c, isChangedOnOtherSide = rawChangedOutlookItems.Any(x => x.DbPrimaryKey == c.DbPrimaryKey) } into a select new { a, isNotDeletedOnOtherSide = !rawDeletedOutlookItems.Any (x => x.DbPrimaryKey == a.c.DbPrimaryKey) } into a where a.isNotDeletedOnOtherSide select new ChangedAnalysisItem() { OutlookEntryId = a.a.c.OutlookEntryId, SourceKey = a.a.c.SourceKey, DbPrimaryKey = a.a.c.DbPrimaryKey, IsChangedOnOtherSide = a.a.isChangedOnOtherSide, IsDeletedOnOtherSide = false, Id = a.a.c.Id };
                // Database changes with no conflicting Outlook change.
                var deletionRawOutlook = isDeletedCheckChanged.Where(c => !c.IsChangedOnOtherSide);

                // Outlook changes with no conflicting database change.
                var deletionRawDb = isDeletedCheckChangedTheOtherSide.Where(c => !c.IsChangedOnOtherSide);


                // Database rows changed while their Outlook item was deleted, together with new
                // database rows. Union drops duplicates by the items' equality.
                var newItemOutlookRaw = rawChangedDbItems.Where(c => rawDeletedOutlookItems.Any(x => x.DbPrimaryKey == c.DbPrimaryKey)).Union(rawNewDbItems);
                // Outlook items changed while their database row was deleted, together with new
                // Outlook items.
                var newItemDbRaw = rawChangedOutlookItems.Where(c => rawDeletedDbItems.Any(x => x.OutlookEntryId == c.OutlookEntryId)).Union(rawNewOutlookItems);
                // Outlook deletions whose row still exists in the database, together with new
                // database rows. These are used to recreate items in Outlook.
                var oldItemNewWhereDeletedRawOutlook = rawDeletedOutlookItems.Where(c => !rawDeletedDbItems.Any(x => x.OutlookEntryId == c.OutlookEntryId)).Union(rawNewDbItems);
                // Database deletions whose item still exists in Outlook, together with new Outlook
                // items. These are used to recreate rows in the database.
                var oldItemNewWhereDeletedRawDb = rawDeletedDbItems.Where(c => !rawDeletedOutlookItems.Any(x => x.DbPrimaryKey == c.DbPrimaryKey)).Union(rawNewOutlookItems);


                if (Cancelled)
                {

                    deleteSyncStateIfEmpty();
                    return;
                }

                switch (AnalyseProfile.SyncProperties.Direction)
                {
                    case SyncDirection.Both:
                        switch (AnalyseProfile.SyncProperties.ConflictResolveMethod)
                        {
                            // Outlook wins conflicts. For example, a key changed on both sides has
                            // IsChangedOnOtherSide set, so it goes to changesForDbList and is left
                            // out of changesForOutlookList. A row changed in the database but
                            // deleted in Outlook is deleted from the database.
                            case SyncConflictResolveMethod.OverrideDb:
                                OnProgressChanged(new StateChangedEventArgs(Resources.AnalyseDetermineNewDbItems, 1, 20));
                                newItemsForDbList = newItemDbRaw.ToList();
                                if (Cancelled)
                                {

                                    deleteSyncStateIfEmpty();
                                    return;
                                }
                                OnProgressChanged(new StateChangedEventArgs(Resources.AnalyseDetermineNewOutlookItems, 1, 6));

                                newItemsForOutlookList = rawNewDbItems.ToList();
                                if (Cancelled)
                                {

                                    deleteSyncStateIfEmpty();
                                    return;
                                }
                                OnProgressChanged(new StateChangedEventArgs(Resources.AnalyseDetermineChangeDbItems, 2, 6));

                                changesForDbList = isDeletedCheckChangedTheOtherSide.Cast<IAnalysisItem>().ToList();
                                if (Cancelled)
                                {

                                    deleteSyncStateIfEmpty();
                                    return;
                                }
                                OnProgressChanged(new StateChangedEventArgs(Resources.AnalyseDetermineDeleteDbItems, 3, 6));

                                deletionsForDbList = isDeletedCheckDeleted.Cast<IAnalysisItem>().ToList();
                                if (Cancelled)
                                {

                                    deleteSyncStateIfEmpty();
                                    return;
                                }
                                OnProgressChanged(new StateChangedEventArgs(Resources.AnalyseDetermineChangeOutlookItems, 4, 6));

                                changesForOutlookList = deletionRawOutlook.Cast<IAnalysisItem>().ToList();

                                if (Cancelled)
                                {

                                    deleteSyncStateIfEmpty();
                                    return;
                                }
                                OnProgressChanged(new StateChangedEventArgs(Resources.AnalyseDetermineDeleteOutlookItems, 5, 6));

                                deletionsForOutlookList = isDeletedCheckDeletedTheOtherSide.Where(c => !c.IsChangedOnOtherSide).Cast<IAnalysisItem>().ToList();
                                if (Cancelled)
                                {

                                    deleteSyncStateIfEmpty();
                                    return;
                                }

                                break;
                            // The database wins conflicts. Database changes are all written to
                            // Outlook, Outlook changes that clash with database changes are
                            // dropped, and a database row changed while its Outlook item was
                            // deleted is created again in Outlook.
                            case SyncConflictResolveMethod.OverrideOutlook:
                                OnProgressChanged(new StateChangedEventArgs(Resources.AnalyseDetermineNewOutlookItems, 1, 20));
                                newItemsForOutlookList = newItemOutlookRaw.ToList();
                                if (Cancelled)
                                {

                                    deleteSyncStateIfEmpty();
                                    return;
                                }
                                OnProgressChanged(new StateChangedEventArgs(Resources.AnalyseDetermineNewDbItems, 1, 6));

                                newItemsForDbList = rawNewOutlookItems.ToList();
                                if (Cancelled)
                                {

                                    deleteSyncStateIfEmpty();
                                    return;
                                }
                                OnProgressChanged(new StateChangedEventArgs(Resources.AnalyseDetermineChangeDbItems, 2, 6));

                                changesForDbList = deletionRawDb.Cast<IAnalysisItem>().ToList();
                                if (Cancelled)
                                {

                                    deleteSyncStateIfEmpty();
                                    return;
                                }
                                OnProgressChanged(new StateChangedEventArgs(Resources.AnalyseDetermineDeleteDbItems, 3, 6));

                                deletionsForDbList = isDeletedCheckDeleted.Where(c => !c.IsChangedOnOtherSide).Cast<IAnalysisItem>().ToList();
                                if (Cancelled)
                                {

                                    deleteSyncStateIfEmpty();
                                    return;
                                }
                                OnProgressChanged(new StateChangedEventArgs(Resources.AnalyseDetermineChangeOutlookItems, 4, 6));

                                changesForOutlookList = isDeletedCheckChanged.Cast<IAnalysisItem>().ToList();
                                if (Cancelled)
                                {

                                    deleteSyncStateIfEmpty();
                                    return;
                                }
                                OnProgressChanged(new StateChangedEventArgs(Resources.AnalyseDetermineDeleteOutlookItems, 5, 6));

                                deletionsForOutlookList = isDeletedCheckDeletedTheOtherSide.Cast<IAnalysisItem>().ToList();
                                if (Cancelled)
                                {

                                    deleteSyncStateIfEmpty();
                                    return;
                                }


                                break;

                        }
                        break;
                    case SyncDirection.FromOutlookToDb:
                        // Outlook is made the truth for the database. Rows deleted only in the
                        // database are recreated, Outlook changes are applied, and database-only
                        // edits are written over by Outlook's version. Unless new destination
                        // items are to be kept, rows that exist only in the database are deleted
                        // as well.
                        if (AnalyseProfile.SyncProperties.OverrideDestinationChanges)
                        {
                            OnProgressChanged(new StateChangedEventArgs(Resources.AnalyseDetermineNewDbItems, 1, 20));

                            newItemsForDbList = oldItemNewWhereDeletedRawDb.ToList();
                            if (Cancelled)
                            {

                                deleteSyncStateIfEmpty();
                                return;
                            }
                            OnProgressChanged(new StateChangedEventArgs(Resources.AnalyseDetermineChangeDbItems, 1, 3));

                            changesForDbList = isDeletedCheckChangedTheOtherSide.Union(deletionRawOutlook).Cast<IAnalysisItem>().ToList();
                            if (Cancelled)
                            {

                                deleteSyncStateIfEmpty();
                                return;
                            }
                            OnProgressChanged(new StateChangedEventArgs(Resources.AnalyseDetermineDeleteDbItems, 2, 3));

                            if (AnalyseProfile.SyncProperties.KeepNewItemsOnDestination)
                            {
                                deletionsForDbList = isDeletedCheckDeleted.Cast<IAnalysisItem>().ToList();
                            }
                            else
                            {
                                deletionsForDbList = isDeletedCheckDeleted.Cast<IAnalysisItem>().Union(rawNewDbItems.Select(c => c)).ToList();
                            }
                            if (Cancelled)
                            {

                                deleteSyncStateIfEmpty();
                                return;
                            }
                        }
                        else
                        {
                            // Without overriding, the Outlook differences are passed to the
                            // database as they are.
                            OnProgressChanged(new StateChangedEventArgs(Resources.AnalyseDetermineNewDbItems, 1, 20));

                            newItemsForDbList = rawNewOutlookItems.ToList();
                            if (Cancelled)
                            {

                                deleteSyncStateIfEmpty();
                                return;
                            }
                            OnProgressChanged(new StateChangedEventArgs(Resources.AnalyseDetermineChangeDbItems, 1, 3));

                            changesForDbList = rawChangedOutlookItems.Cast<IAnalysisItem>().ToList();
                            if (Cancelled)
                            {

                                deleteSyncStateIfEmpty();
                                return;
                            }
                            OnProgressChanged(new StateChangedEventArgs(Resources.AnalyseDetermineDeleteOutlookItems, 2, 3));

                            deletionsForDbList = rawDeletedOutlookItems.Cast<IAnalysisItem>().ToList();
                            if (Cancelled)
                            {

                                deleteSyncStateIfEmpty();
                                return;
                            }
                        }


                        break;
                    case SyncDirection.FromDbToOutlook:
                        // Mirror of the branch above: the database is made the truth for Outlook.
                        if (AnalyseProfile.SyncProperties.OverrideDestinationChanges)
                        {
                            OnProgressChanged(new StateChangedEventArgs(Resources.AnalyseDetermineNewOutlookItems, 1, 20));

                            newItemsForOutlookList = oldItemNewWhereDeletedRawOutlook.ToList();
                            if (Cancelled)
                            {

                                deleteSyncStateIfEmpty();
                                return;
                            }
                            OnProgressChanged(new StateChangedEventArgs(Resources.AnalyseDetermineChangeOutlookItems, 1, 3));

                            changesForOutlookList = isDeletedCheckChanged.Union(deletionRawDb).Cast<IAnalysisItem>().ToList();
                            if (Cancelled)
                            {

                                deleteSyncStateIfEmpty();
                                return;
                            }
                            OnProgressChanged(new StateChangedEventArgs(Resources.AnalyseDetermineDeleteOutlookItems, 2, 3));

                            if (AnalyseProfile.SyncProperties.KeepNewItemsOnDestination)
                            {
                                deletionsForOutlookList = isDeletedCheckDeletedTheOtherSide.Cast<IAnalysisItem>().ToList();
                            }
                            else
                            {
                                deletionsForOutlookList = isDeletedCheckDeletedTheOtherSide.Cast<IAnalysisItem>().Union(rawNewOutlookItems.Select(c => c)).ToList();
                            }
                            if (Cancelled)
                            {

                                deleteSyncStateIfEmpty();
                                return;
                            }
                        }
                        else
                        {
                            // Without overriding, the database differences are passed to Outlook
                            // as they are.
                            OnProgressChanged(new StateChangedEventArgs(Resources.AnalyseDetermineNewOutlookItems, 1, 20));

                            newItemsForOutlookList = rawNewDbItems.ToList();
                            if (Cancelled)
                            {

                                deleteSyncStateIfEmpty();
                                return;
                            }
                            OnProgressChanged(new StateChangedEventArgs(Resources.AnalyseDetermineChangeOutlookItems, 1, 3));

                            changesForOutlookList = rawChangedDbItems.Cast<IAnalysisItem>().ToList();
                            if (Cancelled)
                            {

                                deleteSyncStateIfEmpty();
                                return;
                            }
                            OnProgressChanged(new StateChangedEventArgs(Resources.AnalyseDetermineDeleteOutlookItems, 2, 3));

                            deletionsForOutlookList = rawDeletedDbItems.Cast<IAnalysisItem>().ToList();
                            if (Cancelled)
                            {

                                deleteSyncStateIfEmpty();
                                return;
                            }
                        }

                        break;
                }

                OnProgressChanged(new StateChangedEventArgs(Resources.AnalyseCleanStateFile, 19, 20));
                if (delIds.Count > 0)
                {
                    using (var db = new SyncStateDataContext(new SqlCeConnection(string.Format(Settings.Default.SyncStateConnectionString, AnalyseProfile.StateFilePath))))
                    {
                        // Removes the state rows of pairs deleted on both sides in one submit, so
                        // they are not compared again on the next run.
                        db.SyncItem.DeleteAllOnSubmit(db.SyncItem.Where(s => delIds.Contains(s.Id)));
                        db.SubmitChanges();
                        db.Connection.Close();
                    }
                }
                // In CRM additional update mode only the change lists are kept. All additions and
                // deletions are dropped after the state cleanup.
                if (AnalyseProfile.SyncProperties.MicrosoftCrmAdditionalUpdateSynchronization)
                {
                    newItemsForDbList.Clear();
                    newItemsForOutlookList.Clear();
                    deletionsForDbList.Clear();
                    deletionsForOutlookList.Clear();
                }
                // The Db counters take the sizes of the lists bound for Outlook, and the Outlook
                // counters the sizes of the lists bound for the database.
                Result.DbAdd = newItemsForOutlookList.Count;
                Result.DbChange = changesForOutlookList.Count;
                Result.DbDelete = deletionsForOutlookList.Count;
                Result.DbItemsCount = DbItemCount;
                Result.OutlookAdd = newItemsForDbList.Count;
                Result.OutlookChange = ChangesForDbList.Count;
                Result.OutlookDelete = deletionsForDbList.Count;
                Result.OutlookItemsCount = OutlookItemCount;
                Result.Direction = AnalyseProfile.SyncProperties.Direction;
                Result.Profilename = AnalyseProfile.ProfileName;
                // A state file created new for this run is removed even after a complete analysis.
                deleteSyncStateIfEmpty();
                AnalyseTime = DateTime.Now;

                // Same threshold as the one that switched tracing on, so the saved file holds the
                // traces collected in this run.
                if (Settings.Default.LogLevel > 2)
                {


                    WriteDebugLog();
                }
                OnProgressChanged(new StateChangedEventArgs(Resources.AnalyseDetermineItemsDone, 1, 1));

                isDone = true;

            }
        }

        /// <summary>
        /// Deletes the profile's sync state only when this run created it empty.
        /// </summary>
        private void deleteSyncStateIfEmpty()
        {
            if (stateIsEmpty)
            {

                AnalyseProfile.DeleteSyncState();
            }
        }


        /// <summary>
        /// The single point where ProgressChanged is raised. With no subscriber nothing happens.
        /// </summary>
        protected void OnProgressChanged(StateChangedEventArgs e)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(this, e);
            }
        }

        /// <summary>
        /// Raises the event only when the percentage differs from the last one sent. For example,
        /// when several consecutive items produce the same PercentComplete, only the first of them
        /// is reported. Reports sent directly through OnProgressChanged do not update the stored
        /// value.
        /// </summary>
        private void fireProgressChangedIfNeed(StateChangedEventArgs e)
        {
            if (e.PercentComplete != previousPercentState)
            {
                previousPercentState = e.PercentComplete;
                OnProgressChanged(e);
            }
        }

    }
}
