/*
 * Reads both sides of a calendar sync: recurring appointments from an Exchange folder, and
 * database rows from either an ADO.NET provider or a paged HTTP web service. Recurring
 * appointments are fetched in month-sized windows and filtered in memory by sensitivity and
 * category. Database rows go into a DataTable. Each row is hashed, together with its attachments
 * when those are synced, and sorted into plain or series items, modified occurrences and deleted
 * occurrences. These are then compared by primary key with the previous lists to fill the raw new,
 * deleted and changed database lists. The loops poll the Cancelled flag that CancelAnalyse sets,
 * and fillRawDbLists reads the previous* list fields, which must already exist (InitAndResetLists
 * creates them empty).
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using System.Xml.XPath;
using DevExpress.XtraScheduler.Xml;
using Microsoft.Exchange.WebServices.Data;
using OutlookSyncDb;
using OutlookSyncDb.Common;
using OutlookSyncDb.Data;
using OutlookSyncDb.DbWebService;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.Properties;
using OutlookSyncDb.SynchronizeProfile;
using OutlookSyncDb.SynchronizeProfile.DbWebService;
using TelteZa.SharedDb;
using IRecurrenceInfo = DevExpress.XtraScheduler.IRecurrenceInfo;

namespace OutlookSyncDb.SynchronizeAnalysis {
    /// <summary>
    ///     Analysiert die Unterschiede zwischen den Datenbankitems und den Outlook-Items.
    /// </summary>
    public partial class Analyzer {
        /// <summary>
        /// Gibt die gefunden Serientermine für einen Zeitbereich zurück.
        /// </summary>
        /// <param name="service">Der Exchange-Service.</param>
        /// <param name="folderId">Die Folder-ID.</param>
        /// <param name="categories">Die Kategorien-Filter.</param>
        /// <param name="from">Von.</param>
        /// <param name="to">Bis.</param>
        /// <returns>Die gefunden Serientermine.</returns>
        private List<Appointment> getFilteredRecurrences(ExchangeService service, FolderId folderId,
            string[] categories, DateTime from, DateTime to) {
            // Window size in months. With from = Jan 1, to = Jul 15 and a chunk of 3, the requests
            // cover Jan 1–Apr 1, Apr 1–Jul 1 and Jul 1–Jul 15. Each window starts where the
            // previous one ended, and the last is clipped to `to`.
            int monthChunk = Settings.Default.RecurrenceFindMonthChuckCount;
            var dtFrom = from;
            var dtTo = to > dtFrom.AddMonths(monthChunk) ? dtFrom.AddMonths(monthChunk) : to;
            // Only the id and IsRecurring are requested by default, to keep responses small;
            // Categories and Sensitivity are added below only when a filter will read them.
            var ps = new PropertySet(BasePropertySet.IdOnly, AppointmentSchema.IsRecurring);
            // If request is by no means filtered by category, exclude Categories property...
            var categoriesPropertyIsNeeded = categories != null && categories.Length> 0;
            var returns = new List<Appointment>();

            bool bMoreItems = true;
            if (categoriesPropertyIsNeeded) {
                // The category filter runs in code against appointment.Categories, so the property
                // has to be loaded.
                ps.Add(ItemSchema.Categories);
            }

            if (AnalyseProfile.EwsFolder.SensitivityFilterResolved != SensitivityFilterType.None) {
                // Sensitivity is loaded only when a sensitivity filter is active, because only the
                // checks inside the loop read it.
                ps.Add(ItemSchema.Sensitivity);
            }

            // Rough total for the progress bar, from days divided by 30.5 and truncated: a 91-day
            // range gives 2.
            var estimateCount = (int) (to.Subtract(@from).TotalDays / 30.5);
            var realCount = 0;

            do {
                // Run EWS is split into smaller steps
                var calendarView = new CalendarView(dtFrom, dtTo) { PropertySet = ps };
                // One EWS FindAppointments call per window; the results are filtered below rather
                // than on the server.
                FindItemsResults<Appointment> appointments = service.FindAppointments(folderId, calendarView);
                OnProgressChanged(new StateChangedEventArgs(@"Serientermine werden abgerufen...", ++realCount, estimateCount));
                // In this new list instead of "itemType is FindItemType.Recurrence"
                foreach (Appointment appointment in appointments.Where(x => x.IsRecurring)) {
                    // Starts as true, so with no sensitivity filter, or any value other than
                    // OnlyPrivate or OnlyNormal, every appointment passes this check.
                    var correctSensitivity = true;

                    if (AnalyseProfile.EwsFolder.SensitivityFilterResolved == SensitivityFilterType.OnlyPrivate) {
                        correctSensitivity = appointment.Sensitivity == Sensitivity.Private;
                    } else if (AnalyseProfile.EwsFolder.SensitivityFilterResolved == SensitivityFilterType.OnlyNormal) {
                        correctSensitivity = appointment.Sensitivity == Sensitivity.Normal;
                    }

                    bool add;

                    // With IncludeSomeone, the item is kept only if some category wildcard-matches
                    // some filter entry. With ExcludeSomeone, it is kept only if none match. Any
                    // other filter type yields false whenever categories were given.
                    if (categoriesPropertyIsNeeded) {
                        // ... but filter for at least one matching category in code later.
                        if (AnalyseProfile.EwsFolder.CategoryFilterType != EwsCategoryFilterType.IncludeSomeone ||
                            !appointment.Categories.Any(x => categories.Any(y => isWildcardMatching(x, y)))) {
                            add = AnalyseProfile.EwsFolder.CategoryFilterType == EwsCategoryFilterType.ExcludeSomeone &&
                                  !appointment.Categories.Any(x => categories.Any(y => isWildcardMatching(x, y)));
                        } else {
                            add = true;
                        }
                    } else {
                        add = true;
                    }

                    // An appointment is returned only when it passes both the sensitivity and the
                    // category check.
                    if (correctSensitivity && add) {
                        returns.Add(appointment);
                    }
                }

                // Moves the window forward while `to` lies beyond the current end; the loop stops
                // after the window that ends exactly at `to`.
                if (to > dtTo) {
                    dtFrom = dtTo;
                    dtTo = dtFrom.AddMonths(monthChunk) < to ? dtFrom.AddMonths(monthChunk) : to;
                    bMoreItems = true;
                } else {
                    bMoreItems = false;
                }
            } while (bMoreItems);

            return returns;
        }

        /// <summary>
        /// Fills the raw outlook lists.
        /// </summary>
        private void fillRawOutlookLists() {
            // The configured logon method alone selects the EWS path or the RDO path for reading
            // the Outlook side.
            if (AnalyseProfile.OutlookConnection.Logon == Outlook.LogonMethod.ExchangeWebServiceLogon) {
                fillRawOutlookListsWithEws();
            } else {
                fillRawOutlookListWithRdo();
            }
        }

        /// <summary>
        /// Fills the datatable with web service.
        /// </summary>
        /// <param name="dt">Zieltabelle</param>
        private void fillDataTableWithWebService(DataTable dt) {
            // Uses the configured page size; CheckWebGetItemRequest calls the overload directly
            // with 1.
            fillDataTableWithWebService(dt, AnalyseProfile.DbWebService.GetItemsRequest.RequestItemsMaxCount);
        }

        /// <summary>
        /// Fills the datatable with web service.
        /// </summary>
        /// <param name="dt">Zieltabelle</param>
        /// <param name="maxCount">Max. Anzahl Elemente, die geliefert werden</param>
        private void fillDataTableWithWebService(DataTable dt, int maxCount) {
            // Felder im Schema anlegen
            AnalyseProfile.FillSchemaWithUsedFields(dt);

            var dws = AnalyseProfile.DbWebService;

            // The init response is stored in a field and passed to every query string, header, URL
            // and body builder for all pages of this read.
            initResponseElement = DbWebServiceReaderHelper.GetInitResult(dws);
            var item = dws.GetItemsRequest;

            // Only XML child elements whose name equals one of these used fields are copied into a
            // row.
            List<DbFieldProperties> allDbFields = AnalyseProfile.GetAllUsedFields();

            // count is the 1-based page number, startIndex the number of items read so far, and
            // keys collects primary keys to detect repeated pages.
            var itemCount = 0;
            var count = 1;
            var startIndex = 0;
            var keys = new List<string>();
            do {
                int? index;
                // Picks the paging value sent with each request. With 50 items per page and two
                // pages already read: Count sends 100, Page sends 3, PageIndex sends 2, and None
                // sends no index, so every request is identical.
                switch (item.OffsetMethod) {
                    case OffsetMethod.None:
                        index = null;
                        break;
                    case OffsetMethod.Count:
                        index = startIndex;
                        break;
                    case OffsetMethod.Page:
                        index = count;
                        break;
                    case OffsetMethod.PageIndex:
                        index = count - 1;
                        break;
                    default:
                        index = null;
                        break;
                }

                // A fresh WebClient is created and disposed for every page.
                using (var wc = new WebClient()) {
                    wc.QueryString = dws.GetQueryStringForGetItems(initResponseElement, index);
                    wc.Headers = dws.GetHeadersForGetItems(initResponseElement, index);
                    dws.AddAuthorizationIfNeeded(wc);

                    byte[] data;
                    // GET downloads directly; any other HTTP method uploads a body, which is an
                    // empty byte array when no body template is configured.
                    if (item.UseGetMethod) {
                        data = wc.DownloadData(dws.GetUrlForGetItems(initResponseElement, index));
                    } else {
                        // POST, etc. BODY daten
                        byte[] pd = new byte[0];
                        if (!string.IsNullOrEmpty(item.Body)) {
                            pd = DbWebServiceReaderHelper.ClearData(Encoding.UTF8.GetBytes(
                                dws.GetBodyForGetItems(initResponseElement,index)));
                        }
                        data = wc.UploadData(dws.GetUrlForGetItems(initResponseElement, index), item.HttpMethod, pd);
                    }

                    // The error check runs on the raw response, before any XSL transform or
                    // parsing.
                    dws.ThrowErrorResponseExceptionIfNeeded(data);

                    data = dws.TransformDataIfNeeded(data, dws.GetItemsRequest.XslStyleSheet);

                    // The payload is parsed according to the configured data format, and the item
                    // elements are selected with the configured XPath and namespace manager.
                    var datas = XElement.Load(DbWebServiceReaderHelper.GetReader(data, dws.DataFormat))
                        .XPathSelectElements(item.GetItemsXPath, dws.GetNameSpaceManager());
                    
                    // The counters advance before the rows are processed, so the next iteration
                    // already uses the next page or offset.
                    count++;
                    // The number of elements on this page decides, together with maxCount, whether
                    // another page is requested.
                    itemCount = datas.Count();
                    startIndex += itemCount;
                    foreach (XElement xElement in datas) {
                        DataRow row = dt.Rows.Add();

                        foreach (XElement xe in xElement.Elements().Where(x => allDbFields.Any(y => y.Name == x.Name))) {
                            string name = xe.Name.LocalName;
                            DbWebServiceFieldProperties webServiceField = dws.Fields.FirstOrDefault(x => x.Name == name);
                            // Fields not described in the web service field list are converted as
                            // strings.
                            ValueDataFormat webServiceDataType = ValueDataFormat.@string;
                            if (webServiceField != null) webServiceDataType = webServiceField.XmlDataType;
                            // A null conversion result is stored as DBNull so the column accepts
                            // it.
                            row[name] = DbWebServiceReaderHelper.GetValue(xe.Value, webServiceDataType) ?? DBNull.Value;
                        }

                        // A repeated primary key aborts the read. For example, with
                        // OffsetMethod.None and a full first page, the second identical request
                        // returns the same keys and throws here instead of looping forever.
                        string primKey = row[AnalyseProfile.PkProperties.PrimaryKeyField.Name].ToString();
                        if (keys.Contains(primKey))
                            throw new Exception(
                                $@"Primärschlüssel '{primKey}' wurde mehrmals gelesen! Prüfen Sie gegebenenfalls die Einstellung für die Paginierung!");
                        else keys.Add(primKey);
                    }
                    OnProgressChanged(new StateChangedEventArgs(string.Format("Lese Elemente... (Bisher eingelesen: {0})", startIndex),
                        1, 2));
                }
                // Cancellation is checked after each page and leaves a partly filled table.
                // Otherwise paging continues only while maxCount is positive and the last page was
                // full: with maxCount 100 and pages of 100, 100 and 37 items, three requests are
                // made.
                if (Cancelled) return;
            } while (maxCount > 0 && itemCount >= maxCount);
        }


        /// <summary>
        ///     Füllt die rohen Datenbanklisten.
        /// </summary>
        private void fillRawDbLists() {
            // Holds only plain items and series masters; occurrence rows go into the two
            // occurrence lists.
            var currentDbItemList = new List<SpecializeAnalysisItem>();
            var sourceDt = new DataTable();

            OnProgressChanged(new StateChangedEventArgs(Resources.AnalyseReadDbElements, 0, 1));

            // These start as null so that the finally block can close a connection only if one was
            // opened. On the web service path they stay null, so attachments are not hashed there.
            DbConnection src = null;
            DbDataAdapter dtAttachment = null;
            DbParameter attachmentPkParameter = null;

            try {
            // Any connection method other than WebService or Database leaves sourceDt empty, so
            // the loop below does nothing.
            if (AnalyseProfile.DbConnectionMethod == SynchronizeProfile.DbConnectionMethod.WebService) {
                fillDataTableWithWebService(sourceDt);
            } else if (AnalyseProfile.DbConnectionMethod == SynchronizeProfile.DbConnectionMethod.Database) {
                DbProviderFactory factory = DbProviderFactories.GetFactory(AnalyseProfile.DbConnection.DbProvider);
                src = factory.CreateConnection();
                src.ConnectionString = AnalyseProfile.DbConnection.ConnectionStringDecryptedResolved;
                // The connection stays open for the whole row loop, because the attachment adapter
                // queries it once per row; the finally block closes it.
                src.Open();

                // The ForHash command selects only the attachment columns the hash needs, filtered
                // by the shared primary key parameter.
                GetAttachmentsDataAdapter(out attachmentPkParameter, out dtAttachment,
                    SynchronizeProfile.Attachments.SelectCmdType.ForHash, factory, src);

                DbCommand selCmd = src.CreateCommand();

                if (Provider.SupportsCommandTimeout(AnalyseProfile.DbConnection.DbProvider)) {
                    selCmd.CommandTimeout = AppSettings.Default.DbCommandTimeout;
                }
                selCmd.CommandText = AnalyseProfile.GetSelectCmdText();
                DbDataAdapter da = factory.CreateDataAdapter();
                da.SelectCommand = selCmd;
                da.Fill(sourceDt);
            }
           
            // The raw table is kept in SourceDataTable for use after the analysis.
            SourceDataTable = sourceDt;
            
            int i = 0;
            int count = sourceDt.Rows.Count;

            // The occurrence lists are rebuilt on every read.
            modifiedOccurenceDbItemFullList = new List<SpecializeAnalysisItem>();
            deletedOccurenceDbItemFullList = new List<SpecializeAnalysisItem>();

            foreach (DataRow dsVorhanden in sourceDt.Rows) {
                int hashCode = GetDataRowHashCode(dsVorhanden);

                // When attachment sync is inactive, GetHashCodeForAttachments returns 0 and the
                // XOR leaves the row hash unchanged.
                if (dtAttachment != null && attachmentPkParameter!=null) {
                    hashCode ^= GetHashCodeForAttachments(dtAttachment, attachmentPkParameter,
                        dsVorhanden[AnalyseProfile.PkProperties.PrimaryKeyField.Name]);
                }

                // Stays 0 unless the recurrence fields are mapped and the type column holds a
                // value.
                int recurrenceType = 0;


                var dbAnalyseItem = new SpecializeAnalysisItem() {
                    DbItemPrimaryKey = dsVorhanden[AnalyseProfile.PkProperties.PrimaryKeyField.Name].ToString(),
                    HashCode = hashCode
                };

                // First() throws if no relation targets the expected Outlook field name.
                if (recurrenceIsAssigned) {
                    StdFieldRelation rule = AnalyseProfile.StdFieldRelations.Where(x=>x.OutlookField.FieldName == @"DevExpressXmlRecurrenceInfo").First();

                    // Kontrollieren, ob der Termin eine Serie ist.
                    string dri = dsVorhanden[rule.DbField.Name].ToString();

                    StdFieldRelation ruleTypeField = AnalyseProfile.StdFieldRelations.Where(x=>x.OutlookField.FieldName==@"RecurrenceType").First();
                    object recurrenceTypeValueObj =  dsVorhanden[ruleTypeField.DbField.Name];

                    // A null or DBNull type column keeps recurrenceType at 0.
                    if (recurrenceTypeValueObj!=null && recurrenceTypeValueObj != DBNull.Value) {
                        recurrenceType = Convert.ToInt32(recurrenceTypeValueObj);
                    }

                    IRecurrenceInfo dxRecurrenceInfo = RecurrenceInfoXmlPersistenceHelper.ObjectFromXml(dri);
                    // The series id from the DevExpress recurrence XML becomes the master id; an
                    // unparsed result gives null.
                    dbAnalyseItem.RecurrenceMasterId = (Guid?) dxRecurrenceInfo?.Id;
                    if (recurrenceType==(int)OlRecurrenceType.Exception || recurrenceType==(int)OlRecurrenceType.Deleted) {
                        // Takes the digits of the Index="…" attribute and stores them 1-based:
                        // Index="4" gives 5. Without a match the index defaults to 1.
                        var match = Regex.Match(dri, @"(?<=Index="")\d+(?="")");
                        if (!string.IsNullOrEmpty(match.Value)) {
                            dbAnalyseItem.RecurrenceIndex = Convert.ToInt32(match.Value) + 1;
                        } else {
                            dbAnalyseItem.RecurrenceIndex = 1;
                        }
                    }
                }

                // Rows whose type matches none of these four values are added to no list.
                if (recurrenceType == (int)OlRecurrenceType.None || recurrenceType==(int)OlRecurrenceType.Master) {
                    currentDbItemList.Add(dbAnalyseItem);
                } else if (recurrenceType == (int)OlRecurrenceType.Exception) {
                    modifiedOccurenceDbItemFullList.Add(dbAnalyseItem);
                } else if (recurrenceType == (int)OlRecurrenceType.Deleted) {
                    deletedOccurenceDbItemFullList.Add(dbAnalyseItem);
                }

                i++;

                // The progress call is named IfNeed, so it does not necessarily report every row.
                fireProgressChangedIfNeed(new StateChangedEventArgs(string.Format(Resources.AnalyseReadDbElementX, i, count), i, count));
                // Einlesen der Datenbankitems unterbrechen, wenn eine Abbruchanforderung vorlieg
                if (Cancelled) {
                    // Returning here skips the diff below, so the raw Db lists keep their previous
                    // contents; the finally block still closes the connection.
                    return;
                }
            }

            } finally {
                src?.Close();
            }

            // Counts plain items and masters only, not occurrence rows.
            DbItemCount = currentDbItemList.Count;

            // Occurrence items take over the Id of the previous occurrence item with the same
            // primary key, so they stay linked across runs.
            foreach (var item in modifiedOccurenceDbItemFullList) {
                var corresPondingItem =
                    previousModifiedOccurrenceItemList.Where(x => x.DbItemPrimaryKey == item.DbItemPrimaryKey)
                        .FirstOrDefault();
                if (corresPondingItem != null) {
                    item.Id = corresPondingItem.Id;
                }
            }
            foreach (var item in deletedOccurenceDbItemFullList) {
                var corresPondingItem =
                    previousDeletedOccurrenceItemList.Where(x => x.DbItemPrimaryKey == item.DbItemPrimaryKey)
                        .FirstOrDefault();
                if (corresPondingItem != null) {
                    item.Id = corresPondingItem.Id;
                }
            }

            // A current master id overwrites the one on the matching previous item, while a
            // current null leaves it as it was.
            foreach (var item in currentDbItemList) {
                var corresPondingItem = previousDbItemList.Where(x => x.DbItemPrimaryKey == item.DbItemPrimaryKey).FirstOrDefault();

                if (corresPondingItem != null) {
                    if (item.RecurrenceMasterId.HasValue) {
                        corresPondingItem.RecurrenceMasterId = item.RecurrenceMasterId;
                    }
                }
            }


            // New means a primary key present now but absent from the previous list. Because
            // InitAndResetLists empties that list, every current item counts as new after a reset.
            rawNewDbItems =
                currentDbItemList.Where(c => previousDbItemList.All(x => x.DbItemPrimaryKey != c.DbItemPrimaryKey))
                    .Cast<IAnalysisItem>()
                    .ToList();
            // Deleted means a previous key that no longer appears in the current rows.
            rawDeletedDbItems =
                previousDbItemList.Where(p => currentDbItemList.All(x => x.DbItemPrimaryKey != p.DbItemPrimaryKey))
                    .Cast<IAnalysisItem>()
                    .ToList();
            // Changed items are matched by key with differing hashes, excluding previous items
            // marked with ItemIsNotChangedHashCode. The previous object is returned, so its stored
            // state goes forward.
            rawChangedDbItems =
                previousDbItemList.Join(currentDbItemList,
                    p => p.DbItemPrimaryKey, c => c.DbItemPrimaryKey,
                    (p, c) => new
                    {
                        p,
                        c
                    })
                    .Where(a => a.p.HashCode != a.c.HashCode && a.p.HashCode != ItemIsNotChangedHashCode)
                    .Select(a => a.p)
                    .Cast
                    <
                        IAnalysisItem>()
                    .ToList();
        }

        /// <summary>
        ///     Führt das Init-SQL-Skript der Datenbankverbindung aus, falls eines hinterlegt ist.
        /// </summary>
        private void runInitSqlScriptIfNeeded() {
            // Runs only for database connections whose script contains more than whitespace, on
            // its own connection separate from the one used to read rows.
            if (AnalyseProfile.DbConnectionMethod == SynchronizeProfile.DbConnectionMethod.Database &&
                AnalyseProfile.DbConnection.InitSqlScript != null &&
                !string.IsNullOrEmpty(AnalyseProfile.DbConnection.InitSqlScript.Trim())) {
                DbConnection conn = DbProviderFactories.GetFactory(AnalyseProfile.DbConnection.DbProvider).CreateConnection();
                conn.ConnectionString = AnalyseProfile.DbConnection.ConnectionStringDecryptedResolved;

                DbCommand initCmd = conn.CreateCommand();

                if (Provider.SupportsCommandTimeout(AnalyseProfile.DbConnection.DbProvider)) {
                    initCmd.CommandTimeout = AppSettings.Default.DbCommandTimeout;
                }
                initCmd.CommandText = AnalyseProfile.DbConnection.InitSqlScript;

                OnProgressChanged(new StateChangedEventArgs(Resources.DoInitSql, 0, 1));

                conn.Open();
                initCmd.ExecuteNonQuery();
                conn.Close();
            }
        }

        /// <summary>
        /// Probes the web service with a page size of 1 and reports any exception as false. Because
        /// paging goes on while a page holds at least one item, the probe ends on an empty page, a
        /// duplicate key, or cancellation. It also sets initResponseElement and adds schema columns
        /// to a throwaway table.
        /// </summary>
        public bool CheckWebGetItemRequest() {
            try {
                DataTable dt = new DataTable();
                fillDataTableWithWebService(dt, 1);
            } catch (Exception) {
                return false;
            }

            return true;
        }

        /// <summary>
        ///     Leert und initialisiert alle AnalyseListen.
        /// </summary>
        public void InitAndResetLists() {
            // Every analysis list is replaced by a new empty list and SourceDataTable is cleared.
            // The previous-item lists are emptied too, so they must be refilled before
            // fillRawDbLists for the diff to mean anything.
            previousDbItemList = new List<SpecializeAnalysisItem>();
            previousOutlookItemList = new List<SpecializeIcsAnalysisItem>();
            newItemsForOutlookList = new List<IAnalysisItem>();
            newItemsForDbList = new List<IAnalysisItem>();
            deletionsForOutlookList = new List<IAnalysisItem>();
            changesForOutlookList = new List<IAnalysisItem>();
            deletionsForDbList = new List<IAnalysisItem>();
            changesForDbList = new List<IAnalysisItem>();
            rawDeletedOutlookItems = new List<IAnalysisItem>();
            rawChangedOutlookItems = new List<IAnalysisItem>();
            rawNewOutlookItems = new List<IAnalysisItem>();
            rawNewDbItems = new List<IAnalysisItem>();
            rawDeletedDbItems = new List<IAnalysisItem>();
            rawChangedDbItems = new List<IAnalysisItem>();

            previousModifiedOccurrenceItemList = new List<ModifiedOccurrenceItem>();
            previousDeletedOccurrenceItemList = new List<DeletedOccurrenceItem>();
            modifiedOccurenceIcsItemFullList = new List<AnalyseModifiedOccurrence>();
            deletedOccurenceIcsItemFullList = new List<AnalyseDeletedOccurrence>();
            modifiedOccurenceDbItemFullList = new List<SpecializeAnalysisItem>();
            deletedOccurenceDbItemFullList = new List<SpecializeAnalysisItem>();
            changedIcsItemsList = new List<SpecializeAnalysisItem>();

            newModifiedOccurrencesForDb = new List<AnalyseModifiedOccurrence>();
            changedModifiedOccurrencesForDb = new List<AnalyseModifiedOccurrence>();
            newDeletedOccurrencesForDb = new List<AnalyseDeletedOccurrence>();

            toResetOccurrencesForDb = new List<IOccurrenceItem>();
            toResetRecurrencesForOutlook = new List<Guid>();

            modifiedOccurrencesForEws = new List<SpecializeAnalysisItem>();
            newDeletedOccurrencesForEws = new List<SpecializeAnalysisItem>();

            SourceDataTable = null;
        }

        #region attachments

        /// <summary>
        /// The parameter and adapter are always created, but the select command is attached only
        /// when attachment sync is active. The caller sets the parameter's Value per row before
        /// each Fill.
        /// </summary>
        public void GetAttachmentsDataAdapter(out DbParameter pkParameter, out DbDataAdapter attachmentDa,
            SynchronizeProfile.Attachments.SelectCmdType selectCmdType,
            DbProviderFactory provider,
            DbConnection conn) {
            pkParameter = provider.CreateParameter();
            // The parameter name depends on the provider, so it matches the placeholder in the
            // generated select command.
            pkParameter.ParameterName = SqlCmdTextBuilder.GetPkParameterName(AnalyseProfile.DbConnection.DbProvider);

            attachmentDa = provider.CreateDataAdapter();
            if (AnalyseProfile.AttachmentSettings.SyncType != SynchronizeProfile.Attachments.SyncType.Inactive) {
                var cmdAttachment = conn.CreateCommand();

                if (Provider.SupportsCommandTimeout(AnalyseProfile.DbConnection.DbProvider)) {
                    cmdAttachment.CommandTimeout = AppSettings.Default.DbCommandTimeout;
                }
                cmdAttachment.CommandText =
                    AnalyseProfile.AttachmentSettings.GetSelectCmd(selectCmdType);
                cmdAttachment.Parameters.Add(pkParameter);

                attachmentDa.SelectCommand = cmdAttachment;
            }
        }

        /// <summary>
        /// Combines per-attachment values with XOR, so the order of attachment rows does not change
        /// the result. Inactive sync returns 0.
        /// </summary>
        public int GetHashCodeForAttachments(DbDataAdapter attachmentDa, DbParameter pkParameterForAttachmentDa,
            object pkValue) {
            int hash = 0;
            if (AnalyseProfile.AttachmentSettings.SyncType != SynchronizeProfile.Attachments.SyncType.Inactive) {
                var dt = new DataTable();
                pkParameterForAttachmentDa.Value = pkValue;
                attachmentDa.Fill(dt);
                foreach (DataRow drAtt in dt.Rows) {
                    hash ^= drAtt[AnalyseProfile.AttachmentSettings.NameField].GetHashCode();
                    if (AnalyseProfile.AttachmentSettings.SizeFieldIsSet) {
                        hash ^= drAtt[AnalyseProfile.AttachmentSettings.SizeField].GetHashCode();
                    }
                    if (AnalyseProfile.AttachmentSettings.LastModifiedTimeFieldIsSet) {
                        // Times are reduced to minute precision before hashing, so changes within
                        // the same minute do not alter the hash.
                        hash ^= Convert.ToDateTime(drAtt[AnalyseProfile.AttachmentSettings.LastModifiedTimeField])
                            .ToString("dd.MM.yy HH:mm").GetHashCode();
                    }
                    if (AnalyseProfile.AttachmentSettings.TimestampFieldIsSet) {
                        var att = drAtt[AnalyseProfile.AttachmentSettings.TimestampField];
                        // A binary timestamp is hashed by content; a DateTime timestamp is treated
                        // like the last-modified time.
                        if (att is byte[]) {
                            hash ^= computeHash((byte[]) drAtt[AnalyseProfile.AttachmentSettings.TimestampField]);
                        }
                        if (att is DateTime) {
                            hash ^= Convert.ToDateTime(drAtt[AnalyseProfile.AttachmentSettings.TimestampField])
                                .ToString("dd.MM.yy HH:mm").GetHashCode();
                        }
                    }

                    // Attachment content is hashed only when neither a modification time nor a
                    // timestamp field is configured. Db hashes the stored bytes, ToLocalDbStore
                    // the data field's text, and FileSystem the file's last write time if the file
                    // exists.
                    if (!AnalyseProfile.AttachmentSettings.LastModifiedTimeFieldIsSet &&
                        !AnalyseProfile.AttachmentSettings.TimestampFieldIsSet)
                        switch (AnalyseProfile.AttachmentSettings.SyncType) {
                            case SynchronizeProfile.Attachments.SyncType.Db:
                                hash ^= computeHash((byte[]) drAtt[AnalyseProfile.AttachmentSettings.DataField]);
                                break;
                            case SynchronizeProfile.Attachments.SyncType.ToLocalDbStore:
                                hash ^= drAtt[AnalyseProfile.AttachmentSettings.DataField].ToString().GetHashCode();
                                break;
                            case SynchronizeProfile.Attachments.SyncType.FileSystem:
                                try {
                                    string fileName =
                                        AnalyseProfile.AttachmentSettings.GetFileName(drAtt);
                                    if (File.Exists(fileName)) {
                                        hash ^= File.GetLastWriteTime(fileName).ToString("dd.MM.yy HH:mm").GetHashCode();
                                    }
                                } catch (Exception) {
                                    // Errors not handled (e.g. access denied)
                                    // Generic Exception Handler is justified here
                                }
                                break;
                        }
                }
            }
            return hash;
        }

        #endregion

        /// <summary>
        /// Only sets the flag; the read loops check it after each page or row and return early.
        /// </summary>
        public void CancelAnalyse() {
            Cancelled = true;
        }
    }
}
