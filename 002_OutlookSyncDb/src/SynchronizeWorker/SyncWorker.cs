/*
 * Carries out one synchronization run between a mailbox folder and a database table or web
 * service, using the lists that a finished Analyzer has filled. Synchronize checks the profile and
 * the license, then opens the Outlook connection (with a watchdog thread for MAPI logons), the
 * database schema or the web-service helper, and the sync-state context. It then runs the
 * to-database steps, the to-Outlook steps or both. Each step walks one analyser list, writes each
 * item to the other side and records keys and hashes as sync state. Failures are reported per item
 * through logErrorWarning, and Cancelled is polled after each item and each step. The run ends
 * with the category sync, an optional document import and the saving of the ICS state.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Data.Common;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using System.Xml.XPath;
using Microsoft.Exchange.WebServices.Data;
using Redemption;
using OutlookSyncDb;
using OutlookSyncDb.CategoriesSync;
using OutlookSyncDb.Data;
using OutlookSyncDb.DbWebService;
using OutlookSyncDb.Ews;
using OutlookSyncDb.Log;
using OutlookSyncDb.Oem.LorbeLor;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.Properties;
using OutlookSyncDb.Rdo;
using OutlookSyncDb.SynchronizeAnalysis;
using OutlookSyncDb.SynchronizeProfile;
using OutlookSyncDb.SynchronizeProfile.Attachments;


namespace OutlookSyncDb.SynchronizeWorker
{
    /// <summary>
    /// Each instance serves one run. The constructor takes over the analyser's done flag, and
    /// IsDone becomes true only when Synchronize reaches its end without an exception or a return
    /// caused by cancellation. Nothing is opened at construction; connections and the sync-state
    /// context are created inside Synchronize.
    /// </summary>
    class SyncWorker
    {
        /// <summary>
        /// Base names for the attachment-command parameters. The value name gets the running column
        /// count appended, so the columns become valuePARA1, valuePARA2 and so on. The other two
        /// names mark the item-key and attachment-number placeholders in the attachment UPDATE and
        /// DELETE filters, so they never clash with the numbered value names.
        /// </summary>
        const string valueParaName = "valuePARA";
        const string pkParaName = "pkPARA1";
        const string indexParaName = "indexPARA1";

        /// <summary>
        /// Set when a failure is reported for the first time, or without any item key. While it is
        /// set, Synchronize does not save the ICS state unless the analyser's sync data is empty.
        /// Synchronize resets it at the start of each call.
        /// </summary>
        bool hasWarnings;
        /// <summary>
        /// Set whenever a failed item is stored in the error-item table or found there again. When
        /// it is set on its own, Warning reports only WarningSavedIcs.
        /// </summary>
        bool hasErrorItems;

        public Profile Profile => profile;

        /// <summary>
        /// CancelSync sets this flag. The steps read it between items and between steps, so it
        /// takes effect at the next check and not in the middle of an item.
        /// </summary>
        public bool Cancelled { get; private set; }

        /// <summary>
        /// Warnings outranks WarningSavedIcs, so the caller sees Warnings when both flags are set.
        /// WarningSavedIcs alone means that only repeat failures happened and the ICS state was
        /// still saved.
        /// </summary>
        public SyncWarningType Warning
        {
            get
            {
                if (hasWarnings)
                    return SyncWarningType.Warnings;
                if (hasErrorItems)
                    return SyncWarningType.WarningSavedIcs;
                return SyncWarningType.None;
            }
        }

        /// <summary>
        /// Becomes true as the last statement of Synchronize, so a run that was cancelled or that
        /// threw never reports done.
        /// </summary>
        public bool IsDone => isDone;

        readonly Profile profile;
        readonly Analyzer analyser;
        readonly DataConverter dataConverter;

        /// <summary>
        /// Connection state filled by Synchronize. For the web-service method and for a
        /// categories-only run, dbProvider, dbConn and cmdTextBuilder stay null.
        /// dbWebServiceSchemaHelper is created only for the web-service method.
        /// </summary>
        OutlookConnector outlookConnector;
        DbProviderFactory dbProvider;
        DbConnection dbConn;
        SqlCmdTextBuilder cmdTextBuilder;
        DbWebServiceSchemaHelper dbWebServiceSchemaHelper;
        bool isDone = false;
        SyncStateDataContext syncStateDataContext;

        /// <summary>
        /// Shared by the thread running Synchronize and the timeoutCheck watchdog. The watchdog
        /// aborts rdoConnectionThread if connectionEstablished is still false after its wait.
        /// </summary>
        bool connectionEstablished;
        Thread rdoConnectionThread;

        /// <summary>
        /// CLR type of the primary key column, read from the schema. getPrimaryKeyValue turns GUID
        /// text into a Guid only when this is typeof(Guid). It stays null for the web-service
        /// method, so GUID keys remain strings there.
        /// </summary>
        Type pkDataType;

        /// <summary>
        /// Source keys of the items created in Outlook during this run, handed to SaveIcsParameter
        /// for EWS or ICS profiles. Only saveNewItemsToOutlook creates the list, so it stays null
        /// when the to-Outlook steps do not run.
        /// </summary>
        List<string> newIcsOutlookItems;
        /// <summary>
        /// Reset command read from the profile at the start of Synchronize. WritePkToOutlook
        /// narrows changeOutlookItems to the relations on the primary key and is cleared to None at
        /// the end. OutlookItems, DbItems and BothSides make Synchronize delete the sync state
        /// after the run.
        /// </summary>
        ResetSyncFlag resetSyncFlag;

        /// <summary>
        /// The analyser must have finished its analysis. Clearing its done flag means that a second
        /// SyncWorker built on the same analyser fails the IsDone check, so one analysis drives at
        /// most one run. The DataConverter is built from the same profile the analysis used.
        /// </summary>
        public SyncWorker(Analyzer analyser)
        {
            if (analyser == null)
                throw new ArgumentNullException();
            if (!analyser.IsDone)
                throw new ArgumentException("analyser is not done");
            analyser.ClearIsDone();
            this.analyser = analyser;
            this.profile = analyser.AnalyseProfile;
            this.dataConverter = new DataConverter(this.profile);
        }

        /// <summary>
        /// Raised synchronously on the thread running Synchronize, for progress, warnings and
        /// errors. Handlers hold up the run while they execute.
        /// </summary>
        public event EventHandler<StateChangedEventArgs> ProgressChanged;

        #region privates

        /// <summary>
        /// Adds one attachment column to the INSERT field and value lists and, unless it is the
        /// number column, to the UPDATE SET list. The parameter name comes from the insert
        /// dictionary's count after the add: item key, number and name become valuePARA1,
        /// valuePARA2 and valuePARA3. The update gets its own DbParameter with the same name,
        /// because one parameter object cannot sit in two commands' collections. Every appended
        /// fragment ends with a comma, which the caller trims.
        /// </summary>
        private void addAttachmentCmdParameters(ref Dictionary<string, DbParameter> updateparaList, ref Dictionary<string, DbParameter> insertparaList, ref StringBuilder updateStringBuilder, ref StringBuilder fieldsStringBuilder, ref StringBuilder valuesStringBuilder, string dbFieldName)
        {
            insertparaList.Add(dbFieldName, dbProvider.CreateParameter());
            // The count already includes the entry just added, so the numbering starts at 1 and
            // follows the order of the calls.
            var name = $"{valueParaName}{insertparaList.Count}";
            insertparaList[dbFieldName].ParameterName = SqlCmdTextBuilder.GetParameterName(name, profile.DbConnection.DbProvider);
            valuesStringBuilder.Append($"{SqlCmdTextBuilder.GetPositionsParameterName(name, profile.DbConnection.DbProvider)},");
            fieldsStringBuilder.Append($"{profile.DbConnection.ActualQuotePrefix}{dbFieldName}{profile.DbConnection.ActualQuoteSuffix},");
            // The number column stays out of SET because the UPDATE finds its row by item key and
            // number in the WHERE clause, with a separate index parameter.
            if (dbFieldName != profile.AttachmentSettings.NumberField)
            {
                updateparaList.Add(dbFieldName, dbProvider.CreateParameter());
                updateparaList[dbFieldName].ParameterName = SqlCmdTextBuilder.GetParameterName(name, profile.DbConnection.DbProvider);
                updateStringBuilder.Append($"{profile.DbConnection.ActualQuotePrefix}{dbFieldName}{profile.DbConnection.ActualQuoteSuffix} = " +
                                           $"{SqlCmdTextBuilder.GetPositionsParameterName(name, profile.DbConnection.DbProvider)},"
                    );
            }
        }

        /// <summary>
        /// Writes an Outlook item into an existing row. The UPDATE is built from every relation
        /// whose value DataConverter.TrySetDbValue accepts. The converter writes the value into
        /// dbDr and the parameter reads it back from there, so after the call dbDr holds what the
        /// database now holds for those columns. The method serves changed items and, with
        /// isNewItemWithAutoValue set, the placeholder row from newDataRowWithAutoPk, whose key the
        /// database has already assigned.
        /// </summary>
        private void updateDb(IOutlookItem outlookItem, bool isNewItemWithAutoValue, ref DataRow dbDr)
        {
            var sb = new StringBuilder($"UPDATE {cmdTextBuilder.TableName} SET ");
            var paraList = new List<DbParameter>();
            bool hasTempFieldFilled = false;

            // The primary key never goes into SET: it identifies the row in the WHERE clause
            // below.
            foreach (var relation in profile.StdFieldRelations.AssignedDbList)
            {
                if (!relation.DbField.Equals(profile.PkProperties.PrimaryKeyField))
                {
                    // When the converter declines a value, the column is left out of the statement
                    // and keeps its value in the database.
                    if (dataConverter.TrySetDbValue(outlookItem, relation, isNewItemWithAutoValue, ref dbDr))
                    {
                        // Remembered so that the fallback below does not add the temporary key
                        // column a second time.
                        if (relation.DbField.Equals(profile.PkProperties.TempKeyField))
                            hasTempFieldFilled = true;
                        sb.Append(
                            $"{profile.DbConnection.ActualQuotePrefix}{relation.DbField.Name}{profile.DbConnection.ActualQuoteSuffix} = {cmdTextBuilder.GetPositionsParameterName(relation.DbField.Name)},");
                        paraList.Add(dbProvider.CreateParameter());
                        paraList[paraList.Count - 1].ParameterName = cmdTextBuilder.GetParameterName(relation.DbField.Name);
                        // Only standard-field relations mark binary columns with DbType.Binary.
                        // User-field values are passed with the type the provider infers from the
                        // value.
                        if (relation.DataBaseFieldIsBinary())
                            paraList[paraList.Count - 1].DbType = DbType.Binary;
                        paraList[paraList.Count - 1].Value = dbDr[relation.DbField.Name];
                    }
                }
            }

            foreach (var relation in profile.UserFieldRelations.AssignedList)
            {
                // User relations are skipped only when their database field is the primary key.
                // Relations with no database field still go on to the converter.
                if (relation.DbField == null || !relation.DbField.Equals(profile.PkProperties.PrimaryKeyField))
                {
                    // The user property value is read first and passed to the value-based
                    // converter overload. For standard fields, the converter receives the whole
                    // item instead.
                    var userValue = outlookItem.GetUserPropertyValue(relation.OutlookField);
                    if (dataConverter.TrySetDbValue(userValue, relation, isNewItemWithAutoValue, ref dbDr))
                    {
                        if (relation.DbField.Equals(profile.PkProperties.TempKeyField))
                            hasTempFieldFilled = true;
                        sb.Append($"{profile.DbConnection.ActualQuotePrefix}{relation.DbField.Name}{profile.DbConnection.ActualQuoteSuffix} = {cmdTextBuilder.GetPositionsParameterName(relation.DbField.Name)},");
                        paraList.Add(dbProvider.CreateParameter());
                        paraList[paraList.Count - 1].ParameterName = cmdTextBuilder.GetParameterName(relation.DbField.Name);
                        paraList[paraList.Count - 1].Value = dbDr[relation.DbField.Name];
                    }
                }
            }

            #region write temp field, if not filled trough relations

            // A placeholder row created for a generated key still carries the temporary marker in
            // the temporary key column. Unless a relation already wrote that column, the column is
            // overwritten here so that the marker does not stay in the saved row.
            if (!hasTempFieldFilled && isNewItemWithAutoValue)
            {
                var tempFieldName = profile.PkProperties.TempKeyField.Name;
                sb.Append($"{profile.DbConnection.ActualQuotePrefix}{tempFieldName}{profile.DbConnection.ActualQuoteSuffix} = {cmdTextBuilder.GetPositionsParameterName(tempFieldName)},");
                paraList.Add(this.dbProvider.CreateParameter());
                var column = dbDr.Table.Columns[tempFieldName];
                // The replacement depends on the column schema. A nullable column without a
                // default gets NULL. A non-nullable column without a default gets
                // DataConverter.GetNotNullValue for its CLR type name, such as System.String. A
                // column with a default gets that default.
                if (column.AllowDBNull && column.DefaultValue == DBNull.Value)
                    paraList[paraList.Count - 1].Value = DBNull.Value;
                else if (!column.AllowDBNull && column.DefaultValue == DBNull.Value)
                    paraList[paraList.Count - 1].Value = DataConverter.GetNotNullValue(column.DataType.FullName);
                else
                    paraList[paraList.Count - 1].Value = column.DefaultValue;
                paraList[paraList.Count - 1].ParameterName = cmdTextBuilder.GetParameterName(tempFieldName);
            }

            #endregion

            // Removes the trailing comma of the last SET entry before the WHERE clause is
            // appended.
            sb.Remove(sb.Length - 1, 1);
            // The key value comes from dbDr. For a new row with a generated key, dbDr holds the
            // key that newDataRowWithAutoPk read back.
            sb.Append($" WHERE {profile.DbConnection.ActualQuotePrefix}{profile.PkProperties.PrimaryKeyField.Name}{profile.DbConnection.ActualQuoteSuffix} = {cmdTextBuilder.PkPositionParameterName}");
            paraList.Add(dbProvider.CreateParameter());
            paraList[paraList.Count - 1].Value = dbDr[profile.PkProperties.PrimaryKeyField.Name];
            paraList[paraList.Count - 1].ParameterName = cmdTextBuilder.PkParameterName;

            var cmd = dbConn.CreateCommand();
            // Only providers that report timeout support get the configured command timeout; the
            // others keep their own default. The same check precedes every command built in this
            // class.
            if (TelteZa.SharedDb.Provider.SupportsCommandTimeout(profile.DbConnection.DbProvider))
                cmd.CommandTimeout = Common.AppSettings.Default.DbCommandTimeout;
            // Parameters are added in the order of their placeholders, SET values first and the
            // key last, which matters for providers that use positional placeholders.
            cmd.Parameters.AddRange(paraList.ToArray());
            cmd.CommandText = sb.ToString();

            // No transaction is opened here. A failing statement throws to the calling step, which
            // reports the item and moves on to the next one.
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Maps null to DBNull.Value, which ADO.NET parameters need in order to send SQL NULL.
        /// Every other value is returned unchanged.
        /// </summary>
        private object getDbParaValue(object value)
        {
            if (value == null)
                return DBNull.Value;
            return value;
        }

        /// <summary>
        /// Builds a DataView.RowFilter expression that compares the primary key column with the key
        /// text. Single quotes are doubled for the filter syntax: with a key column named Id, the
        /// key A'17 gives [Id] = 'A''17'.
        /// </summary>
        private string pkFilter(string value)
        {
            return $"[{profile.PkProperties.PrimaryKeyField.Name}] = '{value.Replace("'", "''")}'";
        }

        /// <summary>
        /// Brings the attachment rows of one item in line with its current attachments, keyed by
        /// item key and zero-based attachment number. It reads the numbers already stored, deletes
        /// the rows numbered at or above the new count, then updates or inserts a row for each
        /// attachment. Example: with stored numbers 0, 1 and 2 and two attachments, number 2 is
        /// deleted and 0 and 1 are updated. With four attachments nothing is deleted, 0 to 2 are
        /// updated and 3 is inserted.
        /// </summary>
        private void insertAttachmentsInDb(DbConnection connection, IOutlookItem outlookItem, object pkValue)
        {
            var settings = profile.AttachmentSettings;
            var updateParaDictionary = new Dictionary<string, DbParameter>();
            var insertParaDictionary = new Dictionary<string, DbParameter>();
            var fieldsStringBuilder = new StringBuilder();
            var valuesStringBuilder = new StringBuilder();
            var updateStringBuilder = new StringBuilder();

            // The item key is registered first, so it is valuePARA1. Both dictionaries get the key
            // value once; only the per-attachment values change in the loop below.
            addAttachmentCmdParameters(ref updateParaDictionary, ref insertParaDictionary, ref updateStringBuilder, ref fieldsStringBuilder, ref valuesStringBuilder, settings.ItemKeyField);
            updateParaDictionary[settings.ItemKeyField].Value = pkValue;
            insertParaDictionary[settings.ItemKeyField].Value = pkValue;
            addAttachmentCmdParameters(ref updateParaDictionary, ref insertParaDictionary, ref updateStringBuilder, ref fieldsStringBuilder, ref valuesStringBuilder, settings.NumberField);
            addAttachmentCmdParameters(ref updateParaDictionary, ref insertParaDictionary, ref updateStringBuilder, ref fieldsStringBuilder, ref valuesStringBuilder, settings.NameField);
            // Key, number and name are always registered. The other columns are added only when
            // the settings mark them as set. The order of these calls fixes the numbering of the
            // value parameters.
            if (settings.DataFieldIsSet)
                addAttachmentCmdParameters(ref updateParaDictionary, ref insertParaDictionary, ref updateStringBuilder, ref fieldsStringBuilder, ref valuesStringBuilder, settings.DataField);
            if (settings.FolderPathIsSet)
                addAttachmentCmdParameters(ref updateParaDictionary, ref insertParaDictionary, ref updateStringBuilder, ref fieldsStringBuilder, ref valuesStringBuilder, settings.FolderPath);
            if (settings.LastModifiedTimeFieldIsSet)
                addAttachmentCmdParameters(ref updateParaDictionary, ref insertParaDictionary, ref updateStringBuilder, ref fieldsStringBuilder, ref valuesStringBuilder, settings.LastModifiedTimeField);
            if (settings.ContentIdFieldIsSet)
                addAttachmentCmdParameters(ref updateParaDictionary, ref insertParaDictionary, ref updateStringBuilder, ref fieldsStringBuilder, ref valuesStringBuilder, settings.ContentIdField);
            if (settings.ContentLocationFieldIsSet)
                addAttachmentCmdParameters(ref updateParaDictionary, ref insertParaDictionary, ref updateStringBuilder, ref fieldsStringBuilder, ref valuesStringBuilder, settings.ContentLocationField);
            if (settings.ContentTypeFieldIsSet)
                addAttachmentCmdParameters(ref updateParaDictionary, ref insertParaDictionary, ref updateStringBuilder, ref fieldsStringBuilder, ref valuesStringBuilder, settings.ContentTypeField);
            if (settings.SizeFieldIsSet)
                addAttachmentCmdParameters(ref updateParaDictionary, ref insertParaDictionary, ref updateStringBuilder, ref fieldsStringBuilder, ref valuesStringBuilder, settings.SizeField);
            if (settings.IsInlineFieldIsSet)
                addAttachmentCmdParameters(ref updateParaDictionary, ref insertParaDictionary, ref updateStringBuilder, ref fieldsStringBuilder, ref valuesStringBuilder, settings.IsInlineField);
            // Each builder ends with a comma from addAttachmentCmdParameters. Key, number and name
            // are always registered, so none of the three builders is empty at this point.
            fieldsStringBuilder.Remove(fieldsStringBuilder.Length - 1, 1);
            valuesStringBuilder.Remove(valuesStringBuilder.Length - 1, 1);
            updateStringBuilder.Remove(updateStringBuilder.Length - 1, 1);

            var insertCommand = dbConn.CreateCommand();
            if (TelteZa.SharedDb.Provider.SupportsCommandTimeout(profile.DbConnection.DbProvider))
                insertCommand.CommandTimeout = Common.AppSettings.Default.DbCommandTimeout;
            insertCommand.Parameters.AddRange(insertParaDictionary.Select(x => x.Value).ToArray());
            insertCommand.CommandText = $"INSERT INTO {settings.GetTableName()} ({fieldsStringBuilder}) VALUES ({valuesStringBuilder}) ";
            insertCommand.Connection = connection;

            var updateCommand = dbConn.CreateCommand();
            if (TelteZa.SharedDb.Provider.SupportsCommandTimeout(profile.DbConnection.DbProvider))
                updateCommand.CommandTimeout = Common.AppSettings.Default.DbCommandTimeout;
            updateCommand.Parameters.AddRange(updateParaDictionary.Select(x => x.Value).ToArray());
            // The UPDATE matches one attachment row by item key and number. The key and number
            // parameters are appended after the SET parameters, and only the number changes per
            // attachment.
            updateCommand.CommandText = $"UPDATE {settings.GetTableName()} SET {updateStringBuilder} WHERE " +
                                        $"{profile.DbConnection.ActualQuotePrefix}{settings.ItemKeyField}{profile.DbConnection.ActualQuoteSuffix} = {SqlCmdTextBuilder.GetPositionsParameterName(pkParaName, profile.DbConnection.DbProvider)} " +
                                        $"AND {profile.DbConnection.ActualQuotePrefix}{settings.NumberField}{profile.DbConnection.ActualQuoteSuffix} = {SqlCmdTextBuilder.GetPositionsParameterName(indexParaName, profile.DbConnection.DbProvider)}";
            // The key parameter gets its value once. The number parameter gets its value in the
            // loop, just before each update runs.
            var pkPara = dbProvider.CreateParameter();
            pkPara.ParameterName = SqlCmdTextBuilder.GetParameterName(pkParaName, profile.DbConnection.DbProvider);
            pkPara.Value = pkValue;
            var indexPara = dbProvider.CreateParameter();
            indexPara.ParameterName = SqlCmdTextBuilder.GetParameterName(indexParaName, profile.DbConnection.DbProvider);
            updateCommand.Parameters.Add(pkPara);
            updateCommand.Parameters.Add(indexPara);
            updateCommand.Connection = connection;

            // Reads the numbers already stored for this item, before the delete below runs.
            DbCommand selectCmd = dbConn.CreateCommand();
            if (TelteZa.SharedDb.Provider.SupportsCommandTimeout(profile.DbConnection.DbProvider))
                selectCmd.CommandTimeout = Common.AppSettings.Default.DbCommandTimeout;
            selectCmd.CommandText = profile.AttachmentSettings.GetSelectCmd(SelectCmdType.OnlyIndexes);
            DbParameter selectPkPara = dbProvider.CreateParameter();
            selectPkPara.ParameterName = SqlCmdTextBuilder.GetPkPositionParameterName(profile.DbConnection.DbProvider);
            selectPkPara.Value = pkValue;
            selectCmd.Parameters.Add(selectPkPara);
            DbDataAdapter da = dbProvider.CreateDataAdapter();
            da.SelectCommand = selectCmd;
            selectCmd.Connection = connection;
            var attDataTable = new DataTable();
            da.Fill(attDataTable);
            // Field<int>(0) reads the first column of the select as an int, so that column must
            // hold the attachment number as a non-null integer.
            int[] existingIndexes = attDataTable.AsEnumerable().Select(x => x.Field<int>(0)).ToArray();

            // Removes every row of this item whose number is at least the current attachment
            // count. When the item has no attachments, all of its rows are removed.
            var deleteCmd = dbProvider.CreateCommand();
            deleteCmd.CommandText = $"DELETE FROM {settings.GetTableName()} WHERE " +
                                    $"{profile.DbConnection.ActualQuotePrefix}{settings.ItemKeyField}{profile.DbConnection.ActualQuoteSuffix} = {SqlCmdTextBuilder.GetPositionsParameterName(pkParaName, profile.DbConnection.DbProvider)} " +
                                    $"AND {profile.DbConnection.ActualQuotePrefix}{settings.NumberField}{profile.DbConnection.ActualQuoteSuffix} >= {SqlCmdTextBuilder.GetPositionsParameterName(indexParaName, profile.DbConnection.DbProvider)}";
            var deletePkPara = dbProvider.CreateParameter();
            deletePkPara.ParameterName = SqlCmdTextBuilder.GetParameterName(pkParaName, profile.DbConnection.DbProvider);
            deletePkPara.Value = pkValue;
            var deleteIndexPara = dbProvider.CreateParameter();
            deleteIndexPara.ParameterName = SqlCmdTextBuilder.GetParameterName(indexParaName, profile.DbConnection.DbProvider);
            deleteCmd.Parameters.Add(deletePkPara);
            deleteCmd.Parameters.Add(deleteIndexPara);
            deleteCmd.Connection = connection;
            //delete all other entries in db with this pkValue and Index >= outlookItem.Attachments.Length
            deleteIndexPara.Value = outlookItem.Attachments.Count();
            deleteCmd.ExecuteNonQuery();

            int i = 0;
            // i is the zero-based position of the attachment and is stored as its number.
            foreach (var att in outlookItem.Attachments)
            {
                insertParaDictionary[settings.NameField].Value = att.Name;
                updateParaDictionary[settings.NameField].Value = att.Name;
                // The content goes to the data column as raw bytes for Db and as Base64 text for
                // ToLocalDbStore. For FileSystem it is saved to a file, and the placeholder form
                // of the path is stored. The Db and ToLocalDbStore types use the data column
                // without checking DataFieldIsSet, so that column must be configured for them. The
                // content is fetched separately for each dictionary.
                switch (settings.SyncType)
                {
                    case  SyncType.Db:
                        insertParaDictionary[settings.DataField].DbType = DbType.Binary;
                        insertParaDictionary[settings.DataField].Value = att.GetContent();
                        updateParaDictionary[settings.DataField].DbType = DbType.Binary;
                        updateParaDictionary[settings.DataField].Value = att.GetContent();
                        break;
                    case  SyncType.ToLocalDbStore:
                        insertParaDictionary[settings.DataField].Value = Convert.ToBase64String(att.GetContent());
                        updateParaDictionary[settings.DataField].Value = Convert.ToBase64String(att.GetContent());
                        break;
                    case  SyncType.FileSystem:
                        // The target path is derived from the item key and the attachment name.
                        // Its folder is created if missing before the content is written, and the
                        // stored values use the placeholder form of the path and of its folder.
                        string targetPath = settings.GetNewFileName(pkValue, att.Name);
                        if (settings.DataFieldIsSet)
                        {
                            insertParaDictionary[settings.DataField].Value = settings.GetPathWithPlaceholder(targetPath);
                            updateParaDictionary[settings.DataField].Value = settings.GetPathWithPlaceholder(targetPath);
                        }
                        if (settings.FolderPathIsSet)
                        {
                            insertParaDictionary[settings.FolderPath].Value = settings.GetPathWithPlaceholder(Path.GetDirectoryName(targetPath));
                            updateParaDictionary[settings.FolderPath].Value = settings.GetPathWithPlaceholder(Path.GetDirectoryName(targetPath));
                        }
                        if (!Directory.Exists(Path.GetDirectoryName(targetPath)))
                            Directory.CreateDirectory(Path.GetDirectoryName(targetPath));
                        att.SaveContent(targetPath);
                        break;
                }
                if (settings.LastModifiedTimeFieldIsSet)
                {
                    insertParaDictionary[settings.LastModifiedTimeField].Value = att.LastModifiedTime;
                    updateParaDictionary[settings.LastModifiedTimeField].Value = att.LastModifiedTime;
                }
                if (settings.ContentIdFieldIsSet)
                {
                    insertParaDictionary[settings.ContentIdField].Value = getDbParaValue(att.ContentId);
                    updateParaDictionary[settings.ContentIdField].Value = getDbParaValue(att.ContentId);
                }
                if (settings.ContentLocationFieldIsSet)
                {
                    insertParaDictionary[settings.ContentLocationField].Value = getDbParaValue(att.ContentLocation);
                    updateParaDictionary[settings.ContentLocationField].Value = getDbParaValue(att.ContentLocation);
                }
                if (settings.ContentTypeFieldIsSet)
                {
                    insertParaDictionary[settings.ContentTypeField].Value = getDbParaValue(att.ContentType);
                    updateParaDictionary[settings.ContentTypeField].Value = getDbParaValue(att.ContentType);
                }
                if (settings.SizeFieldIsSet)
                {
                    insertParaDictionary[settings.SizeField].Value = att.Size;
                    updateParaDictionary[settings.SizeField].Value = att.Size;
                }
                if (settings.IsInlineFieldIsSet)
                {
                    insertParaDictionary[settings.IsInlineField].Value = att.IsInline;
                    updateParaDictionary[settings.IsInlineField].Value = att.IsInline;
                }
                // existingIndexes was read before the delete. Only numbers below the current count
                // are looked up here, so the deleted rows never count as existing.
                if (existingIndexes.Contains(i))
                {
                    indexPara.Value = i;
                    updateCommand.ExecuteNonQuery();
                }
                else
                {
                    // Only the insert sets the number column per attachment. The update carries
                    // the number in the separate WHERE parameter.
                    insertParaDictionary[settings.NumberField].Value = i;
                    insertCommand.ExecuteNonQuery();
                }
                i++;
            }
        }

        /// <summary>
        /// Inserts one item through the web service. The item is rendered as XML data, and the
        /// query string, headers, URL and body come from the profile's insert request together with
        /// the analyser's initial response. The response is parsed only when a generated key must
        /// be read back or a post-insert request is configured. A failed post-insert request is
        /// only reported as a suppressed warning, so the insert itself still counts and its sync
        /// state is written.
        /// </summary>
        private void insertItemToDbWithWebService(IOutlookItem outlookItem, ref DataRow dbDr)
        {
            var xmlData = DbWebServiceReaderHelper.GetXmlData(outlookItem, dbDr, profile, false, true);

            XElement responseElement = null;
            using (var client = new WebClient())
            {
                client.QueryString = profile.DbWebService.GetQueryStringForInsert(analyser.DbWebServiceInitResponseElement, xmlData);
                client.Headers = profile.DbWebService.GetHeadersForInsert(analyser.DbWebServiceInitResponseElement);
                profile.DbWebService.AddAuthorizationIfNeeded(client);
                // An empty body is sent unless the insert request defines a body template.
                byte[] postData = new byte[0];
                if (!string.IsNullOrEmpty(profile.DbWebService.InsertItemRequest.Body))
                {
                    postData = DbWebServiceReaderHelper.ClearData(Encoding.UTF8.GetBytes(profile.DbWebService.GetBodyForInsert(analyser.DbWebServiceInitResponseElement, xmlData)));
                }

                byte[] response;
                // With UseGetMethod the data travels only in the URL and the query string.
                // Otherwise it is sent with the configured HTTP method and the body.
                if (profile.DbWebService.InsertItemRequest.UseGetMethod)
                {
                    response = client.DownloadData(profile.DbWebService.GetUrlForInsert(analyser.DbWebServiceInitResponseElement));
                }
                else
                {
                    response = client.UploadData(profile.DbWebService.GetUrlForInsert(analyser.DbWebServiceInitResponseElement), profile.DbWebService.InsertItemRequest.HttpMethod, postData);
                }
                // Optional pause after each request; for example, a setting of 500 pauses for half
                // a second.
                if (profile.DbWebService.WaitTimeAfterRequestInMilliseconds > 0)
                    Thread.Sleep(profile.DbWebService.WaitTimeAfterRequestInMilliseconds);

                // Throws when the response counts as an error, before any part of it is used.
                profile.DbWebService.ThrowErrorResponseExceptionIfNeeded(response);

                // responseElement stays null unless a key must be read back or a post-insert
                // request needs the response.
                if (profile.PkProperties.PkIsAutoValue || !string.IsNullOrWhiteSpace(profile.DbWebService.PostInsertItemRequest.Url))
                {
                    responseElement = XElement.Load(DbWebServiceReaderHelper.GetReader(DbWebServiceReaderHelper.ClearData(response), profile.DbWebService.DataFormat));
                }

                // The XPath must find the key in the response, otherwise the insert fails with an
                // exception that the calling step reports as InsertToDb2. The found text is
                // converted to the key's data format and stored in dbDr, so the sync state records
                // the new key.
                if (profile.PkProperties.PkIsAutoValue)
                {
                    var pkElement = responseElement.XPathSelectElement(profile.DbWebService.InsertItemRequest.PkRequestXPath, profile.DbWebService.GetNameSpaceManager());
                    if (pkElement == null)
                        throw new System.Exception("Es wurde kein Primärschlüssel vom Insert-Request zurückgegeben!");
                    dbDr[profile.PkProperties.PrimaryKeyField.Name] =
                        DbWebServiceReaderHelper.GetValue(pkElement.Value, dbWebServiceSchemaHelper.PkDataFormat);
                }
            }
            // The post-insert request runs outside the first client's using block, but it reuses
            // the parsed insert response.
            if(!string.IsNullOrWhiteSpace(profile.DbWebService.PostInsertItemRequest.Url))
            {
                try
                {
                    using (var client = new WebClient())
                    {
                        // The follow-up request is sent only when the execute-criterion XPath
                        // finds a non-empty element in the insert response.
                        var executeElement = responseElement.XPathSelectElement(profile.DbWebService.PostInsertItemRequest.ExecuteCriteriaXPath, profile.DbWebService.GetNameSpaceManager());
                        if (executeElement != null && !String.IsNullOrEmpty(executeElement.Value))
                        {
                            // The follow-up request gets the item data merged with the insert
                            // response, so its templates can use values that the insert returned.
                            byte[] data = DbWebServiceReaderHelper.MergeResponseWithData(xmlData, responseElement, profile.DbWebService.DataFormat);

                            client.QueryString = profile.DbWebService.GetQueryStringForPostInsert(analyser.DbWebServiceInitResponseElement, responseElement, data);
                            client.Headers = profile.DbWebService.GetHeadersForPostInsert(analyser.DbWebServiceInitResponseElement, responseElement);
                            profile.DbWebService.AddAuthorizationIfNeeded(client);
                            byte[] postData = new byte[0];
                            if (!string.IsNullOrEmpty(profile.DbWebService.PostInsertItemRequest.Body))
                            {
                                postData = DbWebServiceReaderHelper.ClearData(Encoding.UTF8.GetBytes(profile.DbWebService.GetBodyForPostInsert(analyser.DbWebServiceInitResponseElement, responseElement, data)));
                            }

                            byte[] responsePI;
                            if (profile.DbWebService.PostInsertItemRequest.UseGetMethod)
                            {
                                responsePI = client.DownloadData(profile.DbWebService.GetUrlForPostInsert(analyser.DbWebServiceInitResponseElement, responseElement));
                            }
                            else
                            {
                                responsePI = client.UploadData(profile.DbWebService.GetUrlForPostInsert(analyser.DbWebServiceInitResponseElement, responseElement), profile.DbWebService.PostInsertItemRequest.HttpMethod, postData);
                            }
                            if (profile.DbWebService.WaitTimeAfterRequestInMilliseconds > 0)
                                Thread.Sleep(profile.DbWebService.WaitTimeAfterRequestInMilliseconds);

                            profile.DbWebService.ThrowErrorResponseExceptionIfNeeded(responsePI);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Reported with PostInsertWebService, which logErrorWarning turns into
                    // WarningSuppress without setting hasWarnings, so the ICS state can still be
                    // saved.
                    var errorItem = new ErrorItem { OutlookSourceKey = outlookItem.SourceKey };
                    logErrorWarning(ex, 1, 1, errorItem, LogWarningType.PostInsertWebService);
                }
            }
        }

        /// <summary>
        /// Updates one item through the web service. When the request sends the key with the data,
        /// the key is first written into dbDr so that the XML data contains it. The key text is
        /// also passed to the URL, query and body builders. The response is only checked for an
        /// error.
        /// </summary>
        private void updateItemToDbWithWebService(IOutlookItem outlookItem, ref DataRow dbDr, string pkValueString)
        {
            if(profile.DbWebService.UpdateItemRequest.SentPkValueWithData)
                dbDr[profile.PkProperties.PrimaryKeyField.Name] =
                    DbWebServiceReaderHelper.GetValue(pkValueString, dbWebServiceSchemaHelper.PkDataFormat);
            var xmlData = DbWebServiceReaderHelper.GetXmlData(outlookItem, dbDr, profile, false, false);
            using (var client = new WebClient())
            {
                client.QueryString = profile.DbWebService.GetQueryStringForUpdate(analyser.DbWebServiceInitResponseElement, xmlData, pkValueString);
                client.Headers = profile.DbWebService.GetHeadersForUpdate(analyser.DbWebServiceInitResponseElement);
                profile.DbWebService.AddAuthorizationIfNeeded(client);
                byte[] postData = new byte[0];
                if (!string.IsNullOrEmpty(profile.DbWebService.UpdateItemRequest.Body))
                {
                    postData = DbWebServiceReaderHelper.ClearData(Encoding.UTF8.GetBytes(profile.DbWebService.GetBodyForUpdate(analyser.DbWebServiceInitResponseElement, xmlData, pkValueString)));
                }

                byte[] response;
                if (profile.DbWebService.UpdateItemRequest.UseGetMethod)
                {
                    response = client.DownloadData(profile.DbWebService.GetUrlForUpdate(analyser.DbWebServiceInitResponseElement, pkValueString));
                }
                else
                {
                    response = client.UploadData(profile.DbWebService.GetUrlForUpdate(analyser.DbWebServiceInitResponseElement, pkValueString), profile.DbWebService.UpdateItemRequest.HttpMethod, postData);
                }
                if (profile.DbWebService.WaitTimeAfterRequestInMilliseconds > 0)
                    Thread.Sleep(profile.DbWebService.WaitTimeAfterRequestInMilliseconds);

                profile.DbWebService.ThrowErrorResponseExceptionIfNeeded(response);
            }
        }

        /// <summary>
        /// Deletes one item through the web service. The key is turned into text with the schema's
        /// key format before it goes into the URL, the query string and the body.
        /// </summary>
        private void deleteItemToDbWithWebService(object pkValue)
        {
            using (var client = new WebClient())
            {
                var pkValueString = DbWebServiceReaderHelper.GetString(pkValue, dbWebServiceSchemaHelper.PkDataFormat);
                client.QueryString = profile.DbWebService.GetQueryStringForDelete(analyser.DbWebServiceInitResponseElement, pkValueString);
                client.Headers = profile.DbWebService.GetHeadersForDelete(analyser.DbWebServiceInitResponseElement);
                profile.DbWebService.AddAuthorizationIfNeeded(client);
                byte[] postData = new byte[0];
                if (!string.IsNullOrEmpty(profile.DbWebService.DeleteItemRequest.Body))
                {
                    postData = DbWebServiceReaderHelper.ClearData(Encoding.UTF8.GetBytes(profile.DbWebService.GetBodyForDelete(analyser.DbWebServiceInitResponseElement, pkValueString)));
                }

                byte[] response;
                if (profile.DbWebService.DeleteItemRequest.UseGetMethod)
                {
                    response = client.DownloadData(profile.DbWebService.GetUrlForDelete(analyser.DbWebServiceInitResponseElement, pkValueString));
                }
                else
                {
                    response = client.UploadData(profile.DbWebService.GetUrlForDelete(analyser.DbWebServiceInitResponseElement, pkValueString), profile.DbWebService.DeleteItemRequest.HttpMethod, postData);
                }
                if (profile.DbWebService.WaitTimeAfterRequestInMilliseconds > 0)
                    Thread.Sleep(profile.DbWebService.WaitTimeAfterRequestInMilliseconds);

                profile.DbWebService.ThrowErrorResponseExceptionIfNeeded(response);
            }
        }

        /// <summary>
        /// Inserts a new row with a plain INSERT that lists every column whose value the converter
        /// accepts, including the key column when a relation maps it. dbDr is filled in place, so
        /// the caller hashes and records exactly the values that were sent.
        /// </summary>
        private void insertItemToDb(IOutlookItem outlookItem, ref DataRow dbDr)
        {
            var sbFields = new StringBuilder();
            var sbValues = new StringBuilder();
            var paraList = new List<DbParameter>();

            foreach (StdFieldRelation relation in this.profile.StdFieldRelations.AssignedDbList)
            {
                if (dataConverter.TrySetDbValue(outlookItem, relation, true, ref dbDr))
                {
                    sbFields.Append(string.Format("{1}{0}{2},", relation.DbField.Name, this.profile.DbConnection.ActualQuotePrefix, this.profile.DbConnection.ActualQuoteSuffix));
                    sbValues.Append(string.Format("{0},", this.cmdTextBuilder.GetPositionsParameterName(relation.DbField.Name)));
                    paraList.Add(this.dbProvider.CreateParameter());
                    paraList[paraList.Count - 1].ParameterName = this.cmdTextBuilder.GetParameterName(relation.DbField.Name);
                    if (relation.DataBaseFieldIsBinary())
                        paraList[paraList.Count - 1].DbType = DbType.Binary;
                    paraList[paraList.Count - 1].Value = dbDr[relation.DbField.Name];
                }
            }
            foreach (UserFieldRelation relation in this.profile.UserFieldRelations.AssignedList)
            {
                object propertyValue = outlookItem.GetUserPropertyValue(relation.OutlookField);
                if (dataConverter.TrySetDbValue(propertyValue, relation, true, ref dbDr))
                {
                    sbFields.Append(string.Format("{1}{0}{2},", relation.DbField.Name, this.profile.DbConnection.ActualQuotePrefix, this.profile.DbConnection.ActualQuoteSuffix));
                    sbValues.Append(string.Format("{0},", this.cmdTextBuilder.GetPositionsParameterName(relation.DbField.Name)));
                    paraList.Add(this.dbProvider.CreateParameter());
                    paraList[paraList.Count - 1].ParameterName = this.cmdTextBuilder.GetParameterName(relation.DbField.Name);
                    paraList[paraList.Count - 1].Value = dbDr[relation.DbField.Name];
                }
            }
            // Trailing commas are removed from both lists. The lists stay parallel: the n-th field
            // matches the n-th value placeholder.
            sbFields.Remove(sbFields.Length - 1, 1);
            sbValues.Remove(sbValues.Length - 1, 1);
            DbCommand cmd = this.dbConn.CreateCommand();
            if (TelteZa.SharedDb.Provider.SupportsCommandTimeout(this.profile.DbConnection.DbProvider))
                cmd.CommandTimeout = Common.AppSettings.Default.DbCommandTimeout;
            // The parameters follow the order of the value placeholders, which matters for
            // providers with positional placeholders.
            cmd.Parameters.AddRange(paraList.ToArray());
            cmd.CommandText = string.Format("INSERT INTO {0} ({1}) VALUES ({2}) ", this.cmdTextBuilder.TableName, sbFields, sbValues);
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Inserts through the profile's own INSERT text. Converted values are collected by
        /// database field name, then bound in the order given by UserdefinedInsertParameterList,
        /// whose entries map a position to a field name. Every field named there must have been
        /// produced by the loops above, otherwise the dictionary lookup throws. MySqlDateTime
        /// values are sent as text, while dbDr keeps the unconverted value.
        /// </summary>
        private void insertItemToDbWithUserdefinedCommand(IOutlookItem outlookItem, ref DataRow dbDr)
        {
            var paraDictionary = new Dictionary<string, DbParameter>();

            foreach (StdFieldRelation relation in this.profile.StdFieldRelations.AssignedDbList)
            {
                object outputValue;
                if (dataConverter.TryGetValueForDb(dbDr, outlookItem, relation, true, out outputValue))
                {
                    paraDictionary.Add(relation.DbField.Name, dbProvider.CreateParameter());
                    paraDictionary[relation.DbField.Name].ParameterName = cmdTextBuilder.GetParameterName(relation.DbField.Name);
                    if (relation.DataBaseFieldIsBinary())
                        paraDictionary[relation.DbField.Name].DbType = DbType.Binary;
                    // A MySqlDateTime becomes text in yyyy-MM-dd HH:mm:ss form, with no fractional
                    // seconds.
                    if (outputValue is MySql.Data.Types.MySqlDateTime)
                        paraDictionary[relation.DbField.Name].Value = ((MySql.Data.Types.MySqlDateTime) outputValue).GetDateTime().ToString("yyyy-MM-dd HH:mm:ss");
                    else
                        paraDictionary[relation.DbField.Name].Value = outputValue;
                    // dbDr receives the unconverted output value, so the row hash does not depend
                    // on how the parameter carried the value.
                    dbDr[relation.DbField.Name] = outputValue;
                }
            }

            foreach (UserFieldRelation relation in profile.UserFieldRelations.AssignedList)
            {
                var value = outlookItem.GetUserPropertyValue(relation.OutlookField);
                object outputValue;
                if (dataConverter.TryGetValueForDb(dbDr, value, relation, true, out outputValue))
                {
                    paraDictionary.Add(relation.DbField.Name, dbProvider.CreateParameter());
                    paraDictionary[relation.DbField.Name].ParameterName = cmdTextBuilder.GetParameterName(relation.DbField.Name);
                    if (outputValue is MySql.Data.Types.MySqlDateTime)
                        paraDictionary[relation.DbField.Name].Value = ((MySql.Data.Types.MySqlDateTime) outputValue).GetDateTime().ToString("yyyy-MM-dd HH:mm:ss");
                    else
                        paraDictionary[relation.DbField.Name].Value = outputValue;
                    dbDr[relation.DbField.Name] = outputValue;
                }
            }

            var cmd = dbConn.CreateCommand();
            if (TelteZa.SharedDb.Provider.SupportsCommandTimeout(profile.DbConnection.DbProvider))
                cmd.CommandTimeout = Common.AppSettings.Default.DbCommandTimeout;
            // Positions are bound in list order. A field used at several positions gets a copy of
            // its parameter from parameterForPosition.
            foreach (var item in cmdTextBuilder.UserdefinedInsertParameterList)
            {
                cmd.Parameters.Add(parameterForPosition(cmd, paraDictionary[item.Value], item.Key));
            }

            // The text may hold an insert and a key query separated by --RETURN--. With a
            // generated key and both parts present, the insert runs first and the scalar result of
            // the second part becomes the key in dbDr. Empty pieces are dropped, so a text that
            // ends with the separator yields one part, and the whole text then runs as a scalar
            // query whose result is taken as the key.
            string[] finalCmdText = cmdTextBuilder.UserdefinedInsertCommand.Split(new[] { "--RETURN--" }, StringSplitOptions.RemoveEmptyEntries);
            if (profile.PkProperties.PkIsAutoValue)
            {
                if (finalCmdText.Length == 2)
                {
                    cmd.CommandText = finalCmdText[0];
                    cmd.ExecuteNonQuery();

                    // The key query runs as its own command, without parameters, on the same
                    // connection and right after the insert.
                    var cmdNew = dbConn.CreateCommand();
                    if (TelteZa.SharedDb.Provider.SupportsCommandTimeout(profile.DbConnection.DbProvider))
                        cmdNew.CommandTimeout = Common.AppSettings.Default.DbCommandTimeout;
                    cmdNew.CommandText = finalCmdText[1];
                    dbDr[profile.PkProperties.PrimaryKeyField.Name] = cmdNew.ExecuteScalar();
                }
                else
                {
                    cmd.CommandText = cmdTextBuilder.UserdefinedInsertCommand;
                    dbDr[profile.PkProperties.PrimaryKeyField.Name] = cmd.ExecuteScalar();
                }
            }
            else
            {
                // Without a generated key, the key is already in dbDr through a relation, so the
                // command only has to run.
                cmd.CommandText = cmdTextBuilder.UserdefinedInsertCommand;
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Updates through the profile's own UPDATE text. Values are bound by the positions in
        /// UserdefinedUpdateParameterList, with the same date handling as the user-defined insert.
        /// The key column is never taken from the relations; it is bound from dbDr under the entry
        /// PK.
        /// </summary>
        private void updateDbWithUserdefinedCommand(IOutlookItem outlookItem, ref DataRow dbDr)
        {
            var paraDictionary = new Dictionary<string, DbParameter>();

            foreach (StdFieldRelation relation in this.profile.StdFieldRelations.AssignedDbList)
            {
                object outputValue;
                if (!relation.DbField.Equals(this.profile.PkProperties.PrimaryKeyField) && dataConverter.TryGetValueForDb(dbDr, outlookItem, relation, true, out outputValue))
                {
                    paraDictionary.Add(relation.DbField.Name, dbProvider.CreateParameter());
                    paraDictionary[relation.DbField.Name].ParameterName = cmdTextBuilder.GetParameterName(relation.DbField.Name);
                    if (relation.DataBaseFieldIsBinary())
                        paraDictionary[relation.DbField.Name].DbType = DbType.Binary;
                    if (outputValue is MySql.Data.Types.MySqlDateTime)
                        paraDictionary[relation.DbField.Name].Value = ((MySql.Data.Types.MySqlDateTime) outputValue).GetDateTime().ToString("yyyy-MM-dd HH:mm:ss");
                    else
                        paraDictionary[relation.DbField.Name].Value = outputValue;
                    dbDr[relation.DbField.Name] = outputValue;
                }
            }

            foreach (UserFieldRelation relation in profile.UserFieldRelations.AssignedList)
            {
                // Unlike the standard loop, user relations without a database field are skipped
                // here before the Outlook property is read.
                if (relation.HasDbField() && !relation.DbField.Equals(profile.PkProperties.PrimaryKeyField))
                {
                    var value = outlookItem.GetUserPropertyValue(relation.OutlookField);
                    object outputValue;
                    if (dataConverter.TryGetValueForDb(dbDr, value, relation, true, out outputValue))
                    {
                        paraDictionary.Add(relation.DbField.Name, dbProvider.CreateParameter());
                        paraDictionary[relation.DbField.Name].ParameterName = cmdTextBuilder.GetParameterName(relation.DbField.Name);
                        if (outputValue is MySql.Data.Types.MySqlDateTime)
                            paraDictionary[relation.DbField.Name].Value = ((MySql.Data.Types.MySqlDateTime) outputValue).GetDateTime().ToString("yyyy-MM-dd HH:mm:ss");
                        else
                            paraDictionary[relation.DbField.Name].Value = outputValue;
                        dbDr[relation.DbField.Name] = outputValue;
                    }
                }
            }
            #region set pk parameter

            // Entries of the update parameter list that name PK bind the current key of the row.
            paraDictionary.Add("PK", dbProvider.CreateParameter());
            paraDictionary["PK"].ParameterName = cmdTextBuilder.PkParameterName;
            paraDictionary["PK"].Value = dbDr[profile.PkProperties.PrimaryKeyField.Name];

            #endregion

            DbCommand cmd = dbConn.CreateCommand();
            if (TelteZa.SharedDb.Provider.SupportsCommandTimeout(profile.DbConnection.DbProvider))
                cmd.CommandTimeout = Common.AppSettings.Default.DbCommandTimeout;
            foreach (var item in cmdTextBuilder.UserdefinedUpdateParameterList)
            {
                cmd.Parameters.Add(parameterForPosition(cmd, paraDictionary[item.Value], item.Key));
            }

            cmd.CommandText = cmdTextBuilder.UserdefinedUpdateCommand;
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// A field that stands more than once in a command with positional parameters gets a copy
        /// of its parameter for each further place, as one parameter can be added only once.
        /// </summary>
        private DbParameter parameterForPosition(DbCommand cmd, DbParameter parameter, int position)
        {
            if (!cmd.Parameters.Contains(parameter))
                return parameter;
            // Example: a field bound at positions 2 and 5 uses the parameter itself at position 2
            // and, at position 5, a copy whose name has _5 appended.
            var copy = dbProvider.CreateParameter();
            copy.ParameterName = $"{parameter.ParameterName}_{position}";
            copy.DbType = parameter.DbType;
            copy.Value = parameter.Value;
            return copy;
        }

        /// <summary>
        /// Creates a row whose key the database generates. It inserts a placeholder row marked with
        /// the temporary value, then selects the rows that carry the mark. One row is expected, and
        /// it is returned with the database's key for updateDb to fill. If several marked rows are
        /// found, all of them are deleted and one placeholder is inserted again. Zero rows, or a
        /// second insert that does not affect exactly one row, throw SelectNewRowException.
        /// </summary>
        private DataRow newDataRowWithAutoPk()
        {
            var insertedRows = cmdTextBuilder.NewSchemaTable();
            var dbAdapter = dbProvider.CreateDataAdapter();

            var insertTempCmd = dbProvider.CreateCommand();
            if (TelteZa.SharedDb.Provider.SupportsCommandTimeout(profile.DbConnection.DbProvider))
                insertTempCmd.CommandTimeout = Common.AppSettings.Default.DbCommandTimeout;
            insertTempCmd.Connection = dbConn;
            insertTempCmd.CommandText = cmdTextBuilder.InsertTempCmdText;
            insertTempCmd.ExecuteNonQuery();

            var selectTempCmd = dbProvider.CreateCommand();
            if (TelteZa.SharedDb.Provider.SupportsCommandTimeout(profile.DbConnection.DbProvider))
                selectTempCmd.CommandTimeout = Common.AppSettings.Default.DbCommandTimeout;
            selectTempCmd.Connection = dbConn;
            dbAdapter.SelectCommand = selectTempCmd;
            selectTempCmd.CommandText = cmdTextBuilder.SelectTempCmdText;

            dbAdapter.Fill(insertedRows);
            // More than one marked row means that placeholders from earlier attempts remain; all
            // of them are removed before trying again.
            if (insertedRows.Rows.Count > 1)
            {
                var deleteTempCmd = dbProvider.CreateCommand();
                if (TelteZa.SharedDb.Provider.SupportsCommandTimeout(profile.DbConnection.DbProvider))
                    deleteTempCmd.CommandTimeout = Common.AppSettings.Default.DbCommandTimeout;
                deleteTempCmd.Connection = dbConn;
                deleteTempCmd.CommandText = cmdTextBuilder.DeleteTempCmdText;
                deleteTempCmd.ExecuteNonQuery();
                // ExecuteNonQuery returns the affected row count. The select is repeated only if
                // exactly one new placeholder row was inserted.
                if (insertTempCmd.ExecuteNonQuery() == 1)
                {
                    // The table is cleared before it is refilled, so the deleted rows do not
                    // remain next to the new one.
                    insertedRows.Rows.Clear();
                    dbAdapter.Fill(insertedRows);
                }
                else
                    throw new SelectNewRowException($"{string.Format(Resources.TempRowError, profile.TempText, profile.PkProperties.TempKeyField)}");
            }
            else if (insertedRows.Rows.Count == 0)
            {
                // No marked row after the insert means the placeholder could not be found. The
                // exception names the temporary text and the temporary key field.
                throw new SelectNewRowException($"{string.Format(Resources.SelectTempRowError, profile.TempText, profile.PkProperties.TempKeyField)}");
            }
            return insertedRows.Rows[0];
        }

        /// <summary>
        /// Returns the hash of the attachments stored for a key, or 0 when attachments are off.
        /// Callers XOR it into the row hash, and XOR with 0 changes nothing (0x1234 ^ 0 = 0x1234),
        /// so profiles without attachments keep plain row hashes.
        /// </summary>
        private int getHashCodeForAttachments(object pkValue)
        {
            if (profile.AttachmentSettings.IsActivated)
            {
                DbDataAdapter da;
                DbParameter pkPara;

                analyser.GetAttachmentsDataAdapter(out pkPara, out da, SelectCmdType.ForHash, dbProvider, dbConn);

                return analyser.GetHashCodeForAttachments(da, pkPara, pkValue);
            }
            return 0;
        }

        /// <summary>
        /// Removes all attachment rows of one key unless the profile suppresses deletion in the
        /// database. Only rows are removed; files written for the file-system type are not touched
        /// by this method.
        /// </summary>
        private void deleteAttachments(object pkValue)
        {
            if(!profile.AttachmentSettings.SuppressDeleteInDb)
            {
                var deleteCmd = dbProvider.CreateCommand();
                deleteCmd.CommandText = $"DELETE FROM {profile.AttachmentSettings.GetTableName()} WHERE " +
                                        $"{profile.DbConnection.ActualQuotePrefix}{profile.AttachmentSettings.ItemKeyField}{profile.DbConnection.ActualQuoteSuffix} = {SqlCmdTextBuilder.GetPositionsParameterName(pkParaName, profile.DbConnection.DbProvider)}";
                DbParameter para = dbProvider.CreateParameter();
                para.ParameterName = SqlCmdTextBuilder.GetParameterName(pkParaName, profile.DbConnection.DbProvider);
                para.Value = pkValue;
                deleteCmd.Parameters.Add(para);
                deleteCmd.Connection = dbConn;
                deleteCmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Turns stored key text back into the value that the delete command binds. Integer text
        /// wins whatever the column type, so "42" becomes the int 42. GUID text becomes a Guid only
        /// when the key column is of type Guid. Anything else, such as "A-17", stays a string.
        /// </summary>
        private object getPrimaryKeyValue(string primaryKeyText)
        {
            object pkValue;
            int intValue;
            Guid guidValue;
            if (int.TryParse(primaryKeyText, out intValue))
            {
                pkValue = intValue;
            } //int
            else if (Guid.TryParse(primaryKeyText, out guidValue) && pkDataType == typeof(Guid))
            {
                pkValue = guidValue;
            } //guid
            else
            {
                pkValue = primaryKeyText;
            } //else string
            return pkValue;
        }

        #region LoggingHelper

        /// <summary>
        /// Reports a key lookup that found no row or several rows. hasWarnings takes the result of
        /// the type comparison; every call in this class passes Warning, which sets it.
        /// </summary>
        private void logPkWarning(string description, int currentItem, int itemCount, MessageType type)
        {
            OnProgressChanged(new StateChangedEventArgs(description, currentItem, itemCount, type));
            hasWarnings = type == MessageType.Warning;
        }

        /// <summary>
        /// Stored as an int in the error-item table and compared with it on the next run, so a
        /// member's position is part of the stored data: inserting a member shifts the later
        /// numbers, and old records would then match other types. The trailing digit tells which
        /// nested try block of a step failed, with 1 being the innermost.
        /// </summary>
        private enum LogWarningType
        {
            None,
            InsertToDb1,
            InsertToDb2,
            UpdateDb1,
            UpdateDb2,
            InsertOccurrenceToDb1,
            InsertOccurrenceToDb2,
            InsertOccurrenceToDb3,
            UpdateOccurrenceToDb1,
            UpdateOccurrenceToDb2,
            UpdateOccurrenceToDb3,
            DeleteOccurrenceToDb1,
            DeleteOccurrenceToDb2,
            DeleteDbItem1,
            DeleteDbItem2,
            DeleteOccurencesToDb1,
            DeleteOccurencesToDb2,
            DeleteOutlookItems1,
            ChangeOutlookItems1,
            ChangeOutlookItems2,
            SaveNewItemsToOutlook1,
            SaveNewItemsToOutlook2,
            SaveNewOrChangedOccurrencesToOutlook1,
            SaveNewOrChangedOccurrencesToOutlook2,
            DeleteOccurrencesToOutlook1,
            DeleteOccurrencesToOutlook2,
            PostInsertWebService,
        }

        /// <summary>
        /// Turns the exception into LogWriter's error description, then reports it like a message.
        /// </summary>
        private void logErrorWarning(Exception ex, int currentItem, int itemCount, ErrorItem errorItem, LogWarningType warningType)
        {
            logErrorWarning(LogWriter.GetErrorDescription(ex), currentItem, itemCount, errorItem, warningType);
        }

        /// <summary>
        /// Reports a failure and decides whether it blocks saving the ICS state. The German
        /// template gets the error text as {0} and the error item as {1}. Post-insert failures are
        /// only suppressed warnings. A failure with an item key is compared with this profile's
        /// stored error items that have the same keys and type: a match is reported as suppressed
        /// and sets hasErrorItems; otherwise a new record is stored and hasWarnings is set. A
        /// failure without keys only sets hasWarnings.
        /// </summary>
        private void logErrorWarning(string exMessage, int currentItem, int itemCount, ErrorItem errorItem, LogWarningType warningType)
        {
            string desc;
            switch (warningType)
            {
                // None reports nothing at all.
                case LogWarningType.None:
                    return;
                case LogWarningType.InsertToDb1:
                    desc = "Hinzufügen eines Datenbankelementes ({1}) fehlgeschlagen. Level: 1. Fehler: {0}";
                    break;
                case LogWarningType.InsertToDb2:
                    desc = "Hinzufügen eines Datenbankelementes ({1}) fehlgeschlagen. Level: 2. Fehler: {0}";
                    break;
                case LogWarningType.UpdateDb1:
                    desc = "Aktualisieren eines Datenbankelementes ({1}) fehlgeschlagen. Level: 1. Fehler: {0}";
                    break;
                case LogWarningType.UpdateDb2:
                    desc = "Aktualisieren eines Datenbankelementes ({1}) fehlgeschlagen. Level: 2. Fehler: {0}";
                    break;
                case LogWarningType.InsertOccurrenceToDb1:
                    desc = "Hinzufügen eines Datenbankelementes/Serienterminausnahme ({1}) fehlgeschlagen. Level: 1. Fehler: {0}";
                    break;
                case LogWarningType.InsertOccurrenceToDb2:
                    desc = "Hinzufügen eines Datenbankelementes/Serienterminausnahme ({1}) fehlgeschlagen. Level: 2. Fehler: {0}";
                    break;
                case LogWarningType.InsertOccurrenceToDb3:
                    desc = "Hinzufügen eines Datenbankelementes/Serienterminausnahme ({1}) fehlgeschlagen. Level: 3. Fehler: {0}";
                    break;
                case LogWarningType.UpdateOccurrenceToDb1:
                    desc = "Aktualisieren eines Datenbankelementes/Serienterminausnahme ({1}) fehlgeschlagen. Level: 1. Fehler: {0}";
                    break;
                case LogWarningType.UpdateOccurrenceToDb2:
                    desc = "Aktualisieren eines Datenbankelementes/Serienterminausnahme ({1}) fehlgeschlagen. Level: 2. Fehler: {0}";
                    break;
                case LogWarningType.UpdateOccurrenceToDb3:
                    desc = "Aktualisieren eines Datenbankelementes/Serienterminausnahme ({1}) fehlgeschlagen. Level: 3. Fehler: {0}";
                    break;
                case LogWarningType.DeleteOccurrenceToDb1:
                    desc = "Aktualisieren eines Datenbankelementes/gelöschte Serienterminausnahme ({1}) fehlgeschlagen. Level: 1. Fehler: {0}";
                    break;
                case LogWarningType.DeleteOccurrenceToDb2:
                    desc = "Aktualisieren eines Datenbankelementes/gelöschte Serienterminausnahme ({1}) fehlgeschlagen. Level: 2. Fehler: {0}";
                    break;
                case LogWarningType.DeleteDbItem1:
                    desc = "Löschen eines Datenbankelementes ({1}) fehlgeschlagen. Level: 1. Fehler: {0}";
                    break;
                case LogWarningType.DeleteDbItem2:
                    desc = "Löschen eines Datenbankelementes ({1}) fehlgeschlagen. Level: 2. Fehler: {0}";
                    break;
                case LogWarningType.DeleteOccurencesToDb1:
                    desc = "Löschen einer Serienterminausnahme ({1}) fehlgeschlagen. Level: 1. Fehler: {0}";
                    break;
                case LogWarningType.DeleteOccurencesToDb2:
                    desc = "Löschen einer Serienterminausnahme ({1}) fehlgeschlagen. Level: 2. Fehler: {0}";
                    break;
                case LogWarningType.DeleteOutlookItems1:
                    desc = "Löschen eines Outlookelementes ({1}) fehlgeschlagen. Level: 1. Fehler: {0}";
                    break;
                case LogWarningType.ChangeOutlookItems1:
                    desc = "Ändern eines Outlookelementes ({1}) fehlgeschlagen. Level: 1. Fehler: {0}";
                    break;
                case LogWarningType.ChangeOutlookItems2:
                    desc = "Ändern eines Outlookelementes ({1}) fehlgeschlagen. Level: 2. Fehler: {0}";
                    break;
                case LogWarningType.SaveNewItemsToOutlook1:
                    desc = "Speichern eines neuen Elementes in Outlook ({1}) fehlgeschlagen. Level: 1. Fehler: {0}";
                    break;
                case LogWarningType.SaveNewItemsToOutlook2:
                    desc = "Speichern eines neuen Elementes in Outlook ({1}) fehlgeschlagen. Level: 2. Fehler: {0}";
                    break;
                case LogWarningType.SaveNewOrChangedOccurrencesToOutlook1:
                    desc = "Speichern einer geänderten Serienterminausnahme in Outlook ({1}) fehlgeschlagen. Level: 1. Fehler: {0}";
                    break;
                case LogWarningType.SaveNewOrChangedOccurrencesToOutlook2:
                    desc = "Speichern einer geänderten Serienterminausnahme in Outlook ({1}) fehlgeschlagen. Level: 2. Fehler: {0}";
                    break;
                case LogWarningType.DeleteOccurrencesToOutlook1:
                    desc = "Löschen einer Serienterminausnahme ({1}) fehlgeschlagen. Level: 1. Fehler: {0}";
                    break;
                case LogWarningType.DeleteOccurrencesToOutlook2:
                    desc = "Löschen einer Serienterminausnahme ({1}) fehlgeschlagen. Level: 2. Fehler: {0}";
                    break;
                case LogWarningType.PostInsertWebService:
                    desc = "POST-Insert fehlgeschlagen ({1}). Fehler {0}";
                    break;
                // Every declared member has its own case, so only an undefined value reaches this
                // branch, and it returns without reporting.
                default:
                    desc = "Bearbeitung eines Elementes ({1}) fehlgeschlagen. Level: 0. Fehler: {0}";
                    return;
            }
            // Starts as Success, but every path below replaces it.
            var type = MessageType.Success;
            if (warningType == LogWarningType.PostInsertWebService)
            {
                type = MessageType.WarningSuppress;
            }
            else if (!string.IsNullOrEmpty(errorItem.OutlookSourceKey) || !string.IsNullOrEmpty(errorItem.DbItemPrimaryKey))
            {
                // All error items of the profile are loaded and compared in memory. Example: the
                // update of key 17 fails with UpdateDb2 in two runs in a row. The first run stores
                // a record and sets hasWarnings, which holds back the ICS state. The second run
                // finds the record, sets only hasErrorItems, and the state is saved.
                if (syncStateDataContext.SyncErrorItems.Where(x => x.ProfileId == profile.Uid).ToArray().Any(x =>
                    x.DbItemPrimaryKey == errorItem.DbItemPrimaryKey
                        && x.OutlookSourceKey == errorItem.OutlookSourceKey
                        && x.RecurrenceIndex == errorItem.RecurrenceIndex
                        && x.RecurrenceMasterId == errorItem.RecurrenceMasterId
                        && x.WarningType == (int)warningType))
                {
                    desc = "ICS-Status wird trotz des Fehlers gespeichert! " + desc;
                    type = MessageType.WarningSuppress;
                    hasErrorItems = true;
                }
                else
                {
                    // The new record keeps the ICS parameters current at the time of the failure,
                    // next to the item's keys and the warning type.
                    SyncErrorItem item = new SyncErrorItem
                    {
                        ProfileId = profile.Uid,
                        DbItemPrimaryKey = errorItem.DbItemPrimaryKey,
                        OutlookSourceKey = errorItem.OutlookSourceKey,
                        RecurrenceIndex = errorItem.RecurrenceIndex,
                        RecurrenceMasterId = errorItem.RecurrenceMasterId,
                        WarningType = (int)warningType,
                        IcsData = Profile.GetIcsParameter(true)
                    };
                    syncStateDataContext.SyncErrorItems.Add(item);
                    syncStateDataContext.SaveChanges();
                    hasWarnings = true;
                    type = MessageType.Warning;
                    hasErrorItems = true;
                }
            }
            else
            {
                hasWarnings = true;
                type = MessageType.Warning;
            }
            // The error item's ToString fills the {1} slot of the template.
            OnProgressChanged(new StateChangedEventArgs(string.Format(desc, exMessage, errorItem), currentItem, itemCount, type));
        }
        #endregion

        /// <summary>
        /// Writes every item that the analysis found new in Outlook to the database. The write path
        /// is a user-defined insert, a placeholder row plus update for a generated key, a plain
        /// insert, or the web service. The step then hashes the row and the attachments, writes a
        /// generated key back into the mapped Outlook fields, and records the pair as sync state. A
        /// failure reports the item, and the loop goes on with the next one.
        /// </summary>
        private void saveNewItemsToDb()
        {
            for (int itemCount = this.analyser.NewItemsForDbList.Count, index = 0; index < itemCount; ++index)
            {
                IOutlookItem outlookItem = null;
                IAnalysisItem newItem = this.analyser.NewItemsForDbList[index];
                try
                {
                    if (outlookConnector.IsRdoConnector)
                        RdoConnector.CleanReferences(index + 1);

                    outlookItem = outlookConnector.GetOutlookItem(newItem);
                    DataRow dbDr = null;
                    switch(profile.DbConnectionMethod)
                    {
                        case DbConnectionMethod.Database:
                            // The user-defined command comes before the generated-key path, which
                            // comes before the plain insert.
                            if (profile.Table.UseUserdefinedSqlCommand)
                            {
                                dbDr = cmdTextBuilder.NewRow();
                                insertItemToDbWithUserdefinedCommand(outlookItem, ref dbDr);
                            }
                            else if (profile.PkProperties.PkIsAutoValue)
                            {
                                dbDr = newDataRowWithAutoPk();
                                updateDb(outlookItem, true, ref dbDr);
                            }
                            else
                            {
                                dbDr = cmdTextBuilder.NewRow();
                                insertItemToDb(outlookItem, ref dbDr);
                            }
                            break;
                        case DbConnectionMethod.WebService:
                            dbDr = dbWebServiceSchemaHelper.NewRow();
                            insertItemToDbWithWebService(outlookItem, ref dbDr);
                            break;
                    }
                    //add up the hashCode of datarow and attachments.
                    var dbItemHashCode = analyser.GetDataRowHashCode(dbDr);
                    // Attachment failures are reported as InsertToDb1 and do not stop the item:
                    // the row stays inserted and the sync state is still written. The XOR is then
                    // skipped, so the stored hash holds only the row part. The row hash itself is
                    // taken after the write, from the converted values and any generated key.
                    try
                    {
                        if (profile.AttachmentSettings.IsActivated)
                            insertAttachmentsInDb(dbConn, outlookItem, dbDr[profile.PkProperties.PrimaryKeyField.Name]);
                        // XOR joins the row hash and the attachment hash into the single value
                        // stored as the database-side hash.
                        dbItemHashCode = dbItemHashCode ^getHashCodeForAttachments(dbDr[profile.PkProperties.PrimaryKeyField.Name]);
                    }
                    catch (Exception ex)
                    {
                        var errorItem = new ErrorItem { OutlookSourceKey = newItem.OutlookSourceKey };
                        logErrorWarning(ex, index + 1, itemCount, errorItem, LogWarningType.InsertToDb1);
                    }


                    var pkObject = dbDr[profile.PkProperties.PrimaryKeyField.Name];
                    var isPkWrittenToOutlookProperty = false;
                    // A generated key is known only now, so it is copied into every standard and
                    // user field mapped to the key column. This lets the next run link the Outlook
                    // item to its row.
                    if (profile.PkProperties.PkIsAutoValue)
                    {
                        //written pk to Outlook
                        foreach (var relation in profile.StdFieldRelations.AssignedDbList.Where(x => x.DbField.Name == profile.PkProperties.PrimaryKeyField.Name))
                        {
                            outlookItem.SetPropertyValue(relation.OutlookField, pkObject);
                            isPkWrittenToOutlookProperty = true;
                        }

                        foreach (var relation in profile.UserFieldRelations.AssignedList
                            .Where(x => x.HasDbField() && x.DbField?.Name == profile.PkProperties.PrimaryKeyField.Name))
                        {
                            outlookItem.SetUserPropertyValue(relation.OutlookField, pkObject, profile.SyncProperties.UserPropertyAddMethod);
                            isPkWrittenToOutlookProperty = true;
                        }
                    }

                    if (profile.SaveProfileUidInEwsItem)
                    {
                        // The profile's id is stored as a named text MAPI property; this also
                        // counts as a change that needs the Save below.
                        outlookItem.SetUserPropertyValue(new UserFieldProperties { Name = "SyncProfileUid", Type = UserPropertyType.olText }, $"{profile.Uid}", UserPropertyAddMethod.SetOnlyNamedMapiProperty);
                        isPkWrittenToOutlookProperty = true;
                    }
                    // The item is saved only when something was written to it; otherwise it is
                    // left unchanged.
                    if (isPkWrittenToOutlookProperty)
                        outlookItem.Save();

                    // Creates or updates the sync-state row with both hashes and with the Outlook
                    // identifiers read after the save. Items that are not
                    // SpecializeIcsAnalysisItem count as having no occurrences.
                    this.updateSyncStateNew(newItem.Id, Convert.ToString(pkObject), dbItemHashCode, outlookItem.EntryID,
                        analyser.GetMailHashCode(outlookItem),
                        outlookItem.ChangeKey, outlookItem.SourceKey, newItem.RecurrenceMasterId,
                        outlookItem.ConvertedEMailMessageClass, outlookItem.IsRead,
                        (newItem as SpecializeIcsAnalysisItem)?.IsOccurrences ?? false);
                    this.OnProgressChanged(new StateChangedEventArgs(string.Format(Resources.SyncStateNewDbItems, index + 1, itemCount), index + 1, itemCount));
                }
                catch (Exception ex)
                {
                    var errorItem = new ErrorItem { OutlookSourceKey = newItem.OutlookSourceKey };
                    logErrorWarning(ex, index + 1, itemCount, errorItem, LogWarningType.InsertToDb2);
                }
                // Cancellation is checked after every item, failed or not, so the item in progress
                // is always finished or reported first.
                if (Cancelled)
                    return;
            }
        }

        /// <summary>
        /// Writes every item the analysis found changed in Outlook to its database row. The row
        /// comes from the analyser's source table when there is one; otherwise it is a new row
        /// holding only the key, so only mapped columns are written. Attachments are rewritten only
        /// with the ValidateAllowDelete behaviour, but their hash is always included. Only hashes,
        /// change key, master id and read flag of the sync state are updated.
        /// </summary>
        private void changeDbItems()
        {
            for (int itemCount = this.analyser.ChangesForDbList.Count, index = 0; index < itemCount; ++index)
            {
                IOutlookItem outlookItem = null;
                IAnalysisItem syncItem = this.analyser.ChangesForDbList[index];
                try
                {
                    if (outlookConnector.IsRdoConnector)
                        RdoConnector.CleanReferences(index + 1);

                    outlookItem = outlookConnector.GetOutlookItem(syncItem);
                    DataRow dbDr = null;
                    switch(profile.DbConnectionMethod)
                    {
                        case DbConnectionMethod.Database:
                            // Without a source table, the row carries only the key, and the UPDATE
                            // touches only the columns that the converter fills.
                            if (analyser.SourceDataTable == null)
                            {
                                dbDr = cmdTextBuilder.NewRow();
                                dbDr[profile.PkProperties.PrimaryKeyField.Name] = syncItem.DbItemPrimaryKey;
                            }
                            else
                            {
                                DataView dv = new DataView(this.analyser.SourceDataTable);
                                dv.RowFilter = pkFilter(syncItem.DbItemPrimaryKey);
                                // Exactly one row must match the key. With no match or with
                                // duplicates, a warning is reported and the item is skipped
                                // without touching its sync state.
                                if (dv.Count == 1)
                                {
                                    dbDr = dv[0].Row;
                                }
                                else
                                {
                                    this.logPkWarning(
                                        string.Format(Resources.SyncErrorChangeDbItems, syncItem.DbItemPrimaryKey,
                                            string.Format(Resources.SyncErrorPrimaryKeyError, dv.Count,
                                                syncItem.DbItemPrimaryKey)), index + 1, itemCount, MessageType.Warning);
                                    continue;
                                }
                            }
                            // The user-defined update is used when one is configured, otherwise
                            // the generated UPDATE.
                            if (profile.Table.UseUserdefinedSqlCommand)
                                updateDbWithUserdefinedCommand(outlookItem, ref dbDr);
                            else
                                updateDb(outlookItem, false, ref dbDr);
                            break;
                        case DbConnectionMethod.WebService:
                            // The web-service path finds its row the same way, from the source
                            // table or as a new row with only the key.
                            if (analyser.SourceDataTable == null)
                            {
                                dbDr = dbWebServiceSchemaHelper.NewRow();
                                dbDr[profile.PkProperties.PrimaryKeyField.Name] = syncItem.DbItemPrimaryKey;
                            }
                            else
                            {
                                DataView dv = new DataView(this.analyser.SourceDataTable);
                                dv.RowFilter = pkFilter(syncItem.DbItemPrimaryKey);
                                if (dv.Count == 1)
                                {
                                    dbDr = dv[0].Row;
                                }
                                else
                                {
                                    this.logPkWarning(
                                        string.Format(Resources.SyncErrorChangeDbItems, syncItem.DbItemPrimaryKey,
                                            string.Format(Resources.SyncErrorPrimaryKeyError, dv.Count,
                                                syncItem.DbItemPrimaryKey)), index + 1, itemCount, MessageType.Warning);
                                    continue;
                                }
                            }
                            // The stored key text is passed on for the URL, query and body of the
                            // update request.
                            updateItemToDbWithWebService(outlookItem, ref dbDr, syncItem.DbItemPrimaryKey);
                            break;
                    }

                    //add up the hashCode of datarow and attachments.
                    var dbItemHashCode = analyser.GetDataRowHashCode(dbDr);
                    try
                    {
                        // Attachment rows are rewritten only with ValidateAllowDelete; the
                        // attachment hash is included either way.
                        if (profile.AttachmentSettings.IsActivated && profile.AttachmentSettings.SyncBehaviour == AttachmentSyncBehaviour.ValidateAllowDelete)
                            insertAttachmentsInDb(dbConn, outlookItem, dbDr[profile.PkProperties.PrimaryKeyField.Name]);
                        dbItemHashCode = dbItemHashCode ^getHashCodeForAttachments(dbDr[profile.PkProperties.PrimaryKeyField.Name]);
                    }
                    catch (Exception ex)
                    {
                        var errorItem = new ErrorItem { DbItemPrimaryKey = syncItem.DbItemPrimaryKey };
                        logErrorWarning(ex, index + 1, itemCount, errorItem, LogWarningType.UpdateDb1);
                    }

                    this.updateSyncStateChange(syncItem.Id, dbItemHashCode, analyser.GetMailHashCode(outlookItem),
                        outlookItem.ChangeKey, syncItem.RecurrenceMasterId, outlookItem.IsRead);
                    this.OnProgressChanged(new StateChangedEventArgs(string.Format(Resources.SyncStateChangeDbItems, index + 1, itemCount), index + 1, itemCount));
                }
                catch (ServiceResponseException sre)
                {
                    // An EWS item that no longer exists has its sync-state row removed, so the
                    // pair is forgotten; the failure is still reported as UpdateDb2.
                    if(sre.ErrorCode == ServiceError.ErrorItemNotFound)
                        updateSyncStateDelete(syncItem.Id);
                    var errorItem = new ErrorItem { DbItemPrimaryKey = syncItem.DbItemPrimaryKey };
                    logErrorWarning(sre, index + 1, itemCount, errorItem, LogWarningType.UpdateDb2);
                }
                catch (Exception ex)
                {
                    var errorItem = new ErrorItem { DbItemPrimaryKey = syncItem.DbItemPrimaryKey };
                    logErrorWarning(ex, index + 1, itemCount, errorItem, LogWarningType.UpdateDb2);
                }

                if (Cancelled)
                    return;
            }
        }

        /// <summary>
        /// Deletes the database rows of items removed in Outlook. For the database method, one
        /// command with one key parameter is reused for every item. The web-service method sends
        /// one request per item.
        /// </summary>
        private void deleteDbItems()
        {
            var itemCount = analyser.DeletionsForDbList.Count;
            if (itemCount == 0)
                return;
            DbCommand deleteCmd = null;
            DbParameter pkPara = null;

            // The command is prepared once, and only the value of its key parameter changes per
            // item. A user-defined delete text must use the same key parameter name, because only
            // PkParameterName is bound.
            if (profile.DbConnectionMethod == DbConnectionMethod.Database)
            {
                deleteCmd = dbConn.CreateCommand();
                if (TelteZa.SharedDb.Provider.SupportsCommandTimeout(profile.DbConnection.DbProvider))
                    deleteCmd.CommandTimeout = Common.AppSettings.Default.DbCommandTimeout;
                if(profile.Table.UseUserdefinedSqlCommand)
                {
                    deleteCmd.CommandText = cmdTextBuilder.UserdefinedDeleteCommand;
                }
                else
                {
                    deleteCmd.CommandText = cmdTextBuilder.DeleteCmdText;
                }
                pkPara = dbProvider.CreateParameter();
                pkPara.ParameterName = cmdTextBuilder.PkParameterName;
                deleteCmd.Parameters.Add(pkPara);
            }

            for (int index = 0; index < itemCount; ++index)
            {
                var delItem = analyser.DeletionsForDbList[index];
                // A state Id of 0 means that no state row exists, so none is removed for that
                // item.
                var dbEntityState = delItem.Id != 0;
                var strPk = delItem.DbItemPrimaryKey;
                try
                {
                    // The stored key text is turned back into an int, a Guid or a string before it
                    // is bound.
                    var pkObject = getPrimaryKeyValue(strPk);
                    if(profile.DbConnectionMethod == DbConnectionMethod.Database)
                    {
                        pkPara.Value = pkObject;
                        // The web-store copies of the attachments are removed first. If that
                        // throws, the row stays and the failure is reported as DeleteDbItem2.
                        DeleteAttachmentsFromWebStore(delItem.OutlookSourceKey, profile);
                        deleteCmd.ExecuteNonQuery();
                    }
                    else if(profile.DbConnectionMethod == DbConnectionMethod.WebService)
                    {
                        deleteItemToDbWithWebService(pkObject);
                    }

                    // Attachment rows are removed after the main row. A failure here is reported
                    // as DeleteDbItem1, but the state row is still removed.
                    try
                    {
                        if (profile.AttachmentSettings.IsActivated)
                            deleteAttachments(pkObject);
                    }
                    catch (Exception ex)
                    {
                        var errorItem = new ErrorItem { DbItemPrimaryKey = delItem.DbItemPrimaryKey };
                        logErrorWarning(ex, index + 1, itemCount, errorItem, LogWarningType.DeleteDbItem1);
                    }
                    if (dbEntityState)
                        updateSyncStateDelete(delItem.Id);
                }
                catch (Exception ex)
                {
                    var errorItem = new ErrorItem { DbItemPrimaryKey = delItem.DbItemPrimaryKey };
                    logErrorWarning(ex, index + 1, itemCount, errorItem, LogWarningType.DeleteDbItem2);
                }
                // Progress is reported for every item, including the failed ones.
                OnProgressChanged(new StateChangedEventArgs(string.Format(Resources.SyncStateDeleteDbItems, index + 1, itemCount), index + 1, itemCount));
                if (Cancelled)
                    return;
            }
        }

        /// <summary>
        /// Inserts changed occurrences of recurring items that are new to the database. Occurrences
        /// are grouped by master. The master's sync-state row gives access to the Outlook master,
        /// from which each occurrence is opened by its index and inserted like a new item. The
        /// state goes to the modified-occurrence table. Groups without a master row are skipped
        /// with a message, and c counts only the groups that are processed.
        /// </summary>
        private void saveNewOccurrencesToDb()
        {
            var groups = analyser.NewModifiedOccurrencesForDb.GroupBy(x => x.MasterId).ToArray();
            var c = 0;
            var ic = groups.Count();

            foreach (var newModifiedOccurrences in groups)
            {
                IOutlookItem mainItem = null;

                // The master's state row is looked up by master id within this profile;
                // FirstOrDefault takes the first row if several match.
                SyncItem mainSyncItem = syncStateDataContext.SyncItems
                    .Where(x => x.RecurrenceMasterId == newModifiedOccurrences.Key &&
                                x.ProfileId == profile.Uid
                    ).FirstOrDefault();
                if (mainSyncItem == null)
                {
                    OnProgressChanged(new StateChangedEventArgs(
                        $"Einfügen der Serienterminausnahme in die Datenbank übersprungen, da Hauptelement nicht vorhanden. Guid: {newModifiedOccurrences.Key}", c, ic));
                    continue;
                }

                try
                {
                    c++;
                    if (outlookConnector.IsRdoConnector)
                        RdoConnector.CleanReferences(c);
                    mainItem = outlookConnector.GetOutlookItem(mainSyncItem);

                    foreach (var modifiedOccurrence in newModifiedOccurrences)
                    {
                        try
                        {
                            // The occurrence is opened by its recurrence index on the master item.
                            IOutlookItem item = mainItem.GetOccurrenceItem(modifiedOccurrence.RecurrenceIndex);
                            DataRow dbDr;

                            // The same three database insert paths as for new items are used here.
                            if (profile.Table.UseUserdefinedSqlCommand)
                            {
                                dbDr = cmdTextBuilder.NewRow();
                                insertItemToDbWithUserdefinedCommand(item, ref dbDr);
                            }
                            else if (this.profile.PkProperties.PkIsAutoValue)
                            {
                                dbDr = this.newDataRowWithAutoPk();
                                updateDb(item, true, ref dbDr);
                            }
                            else
                            {
                                dbDr = cmdTextBuilder.NewRow();
                                insertItemToDb(item, ref dbDr);
                            }

                            int dbItemHashCode = analyser.GetDataRowHashCode(dbDr);
                            // Attachment failures are reported as InsertOccurrenceToDb1, and the
                            // occurrence still gets its state row.
                            try
                            {
                                if (this.profile.AttachmentSettings.IsActivated)
                                    insertAttachmentsInDb(this.dbConn, item, dbDr[this.profile.PkProperties.PrimaryKeyField.Name]);
                                dbItemHashCode = dbItemHashCode ^ getHashCodeForAttachments(dbDr[this.profile.PkProperties.PrimaryKeyField.Name]);
                            }
                            catch (Exception ex)
                            {
                                var errorItem = new ErrorItem { OutlookSourceKey = mainSyncItem.OutlookSourceKey, RecurrenceIndex = modifiedOccurrence.RecurrenceIndex, RecurrenceMasterId = modifiedOccurrence.MasterId };
                                logErrorWarning(ex, c, ic, errorItem, LogWarningType.InsertOccurrenceToDb1);
                            }
                            // An Id of 0 from the analysis creates a new modified-occurrence row.
                            // The key is read back from dbDr, which also holds a generated key.
                            this.updateSyncStateNewOrChangedOccurrence(
                                modifiedOccurrence.Id,
                                Convert.ToString(dbDr[this.profile.PkProperties.PrimaryKeyField.Name]),
                                dbItemHashCode,
                                analyser.GetMailHashCode(item),
                                item.SourceKey,
                                modifiedOccurrence.MasterId,
                                modifiedOccurrence.RecurrenceIndex
                                );
                            this.OnProgressChanged(new StateChangedEventArgs(string.Format("Neue Serienterminausnahmen zur Datenbank übertragen ({0} von {1})", c, ic), c, ic));
                        }
                        catch (Exception ex)
                        {
                            var errorItem = new ErrorItem { OutlookSourceKey = mainSyncItem.OutlookSourceKey, RecurrenceIndex = modifiedOccurrence.RecurrenceIndex, RecurrenceMasterId = modifiedOccurrence.MasterId };
                            logErrorWarning(ex, c, ic, errorItem, LogWarningType.InsertOccurrenceToDb2);
                        }
                    }

                }
                catch (Exception ex)
                {
                    var errorItem = new ErrorItem { OutlookSourceKey = mainSyncItem.OutlookSourceKey, RecurrenceMasterId = mainSyncItem.RecurrenceMasterId };
                    logErrorWarning(ex, c, ic, errorItem, LogWarningType.InsertOccurrenceToDb3);
                }
                if (Cancelled)
                    return;
            }
        }

        /// <summary>
        /// Updates the database rows of changed occurrences, grouped by master as for new
        /// occurrences. The row is found as in changeDbItems. The stored Outlook hash is the one
        /// the analysis computed, not a fresh one.
        /// </summary>
        private void saveChangedOccurrencesToDb()
        {
            var groups = analyser.ChangedModifiedOccurrencesForDb.GroupBy(x => x.MasterId).ToArray();
            var c = 0;
            var ic = groups.Count();

            foreach (var changedModifiedOccurrences in groups)
            {
                IOutlookItem mainItem = null;

                SyncItem mainSyncItem = syncStateDataContext.SyncItems.FirstOrDefault(x => x.RecurrenceMasterId == changedModifiedOccurrences.Key &&
                                x.ProfileId == profile.Uid
                                );
                try
                {
                    c++;
                    // c has already been increased here, so skipped groups also count toward the
                    // progress numbers.
                    if(mainSyncItem == null)
                    {
                        OnProgressChanged(new StateChangedEventArgs($"Ändern der Serienterminausnahme in die Datenbank übersprungen, da Hauptelement nicht vorhanden. Guid: {changedModifiedOccurrences.Key}", c + 1, ic));
                        continue;
                    }

                    if (outlookConnector.IsRdoConnector)
                        RdoConnector.CleanReferences(c);
                    mainItem = outlookConnector.GetOutlookItem(mainSyncItem);

                    foreach (var modifiedOccurrence in changedModifiedOccurrences)
                    {
                        try
                        {
                            IOutlookItem item = mainItem.GetOccurrenceItem(modifiedOccurrence.RecurrenceIndex);
                            DataRow dbDr;
                            // Without a source table the row holds only the key; otherwise exactly
                            // one matching row is required.
                            if (analyser.SourceDataTable == null)
                            {
                                dbDr = cmdTextBuilder.NewRow();
                                dbDr[profile.PkProperties.PrimaryKeyField.Name] = modifiedOccurrence.DbItemPrimaryKey;
                            }
                            else
                            {
                                var dv = new DataView(this.analyser.SourceDataTable);
                                dv.RowFilter = this.pkFilter(modifiedOccurrence.DbItemPrimaryKey);
                                if (dv.Count == 1)
                                {
                                    dbDr = dv[0].Row;
                                }
                                else
                                {
                                    this.logPkWarning(string.Format(Resources.SyncErrorChangeDbItems, modifiedOccurrence.DbItemPrimaryKey, string.Format(Resources.SyncErrorPrimaryKeyError, dv.Count, modifiedOccurrence.DbItemPrimaryKey)), c + 1, ic, MessageType.Warning);
                                    continue;
                                }
                            }

                            if (profile.Table.UseUserdefinedSqlCommand)
                                updateDbWithUserdefinedCommand(item, ref dbDr);
                            else
                                updateDb(item, false, ref dbDr);

                            //add up the hashCode of datarow and attachments.
                            var dbItemHashCode = analyser.GetDataRowHashCode(dbDr);
                            try
                            {
                                // Attachment rows are rewritten only with ValidateAllowDelete; the
                                // hash is included either way.
                                if (this.profile.AttachmentSettings.IsActivated && this.profile.AttachmentSettings.SyncBehaviour == AttachmentSyncBehaviour.ValidateAllowDelete)
                                    insertAttachmentsInDb(this.dbConn, item, dbDr[this.profile.PkProperties.PrimaryKeyField.Name]);
                                dbItemHashCode = dbItemHashCode ^ getHashCodeForAttachments(dbDr[this.profile.PkProperties.PrimaryKeyField.Name]);
                            }
                            catch (Exception ex)
                            {
                                var errorItem = new ErrorItem { OutlookSourceKey = mainSyncItem.OutlookSourceKey, RecurrenceMasterId = mainSyncItem.RecurrenceMasterId, RecurrenceIndex = modifiedOccurrence.RecurrenceIndex };
                                logErrorWarning(ex, c, ic, errorItem, LogWarningType.UpdateOccurrenceToDb1);
                            }

                            // The Outlook hash passed here comes from the analysis item, unlike
                            // the other occurrence steps, which hash the item again.
                            this.updateSyncStateNewOrChangedOccurrence(
                                modifiedOccurrence.Id,
                                Convert.ToString(dbDr[this.profile.PkProperties.PrimaryKeyField.Name]),
                                dbItemHashCode,
                                modifiedOccurrence.OutlookItemHashCode,
                                item.SourceKey,
                                modifiedOccurrence.MasterId,
                                modifiedOccurrence.RecurrenceIndex);
                            this.OnProgressChanged(new StateChangedEventArgs(string.Format("Geänderte Serienterminausnahmen zur Datenbank übertragen ({0} von {1})", c, ic), c, ic));
                        }
                        catch (Exception ex)
                        {
                            var errorItem = new ErrorItem { OutlookSourceKey = mainSyncItem.OutlookSourceKey, RecurrenceMasterId = mainSyncItem.RecurrenceMasterId };
                            logErrorWarning(ex, c, ic, errorItem, LogWarningType.UpdateOccurrenceToDb2);
                        }
                    }
                }
                catch (Exception ex)
                {
                    var errorItem = new ErrorItem { OutlookSourceKey = mainSyncItem.OutlookSourceKey, RecurrenceMasterId = mainSyncItem.RecurrenceMasterId };
                    logErrorWarning(ex, c, ic, errorItem, LogWarningType.UpdateOccurrenceToDb3);
                }
                if (Cancelled)
                    return;
            }
        }

        /// <summary>
        /// Occurrences deleted from an Outlook series are written to the database as new rows built
        /// from the deleted occurrence's data. Each one gets a new deleted-occurrence state row,
        /// which also removes any modified-occurrence row with the same master and index. No
        /// attachments are written for these rows.
        /// </summary>
        private void saveNewDeletedOccurrencesToDb()
        {
            var groups = analyser.NewDeletedOccurrencesForDb.GroupBy(x => x.MasterId).ToArray();
            var c = 0;
            var ic = groups.Count();

            foreach (var newDeletedOccurrences in groups)
            {
                IOutlookItem mainItem = null;

                SyncItem mainSyncItem = syncStateDataContext.SyncItems
                    .Where(x => x.RecurrenceMasterId == newDeletedOccurrences.Key &&
                                x.ProfileId == profile.Uid
                    ).FirstOrDefault();

                try
                {
                    c++;
                    if (mainSyncItem == null)
                    {
                        OnProgressChanged(new StateChangedEventArgs(
                        $"Löschen der Serienterminausnahme in die Datenbank übersprungen, da Hauptelement nicht vorhanden. Guid: {newDeletedOccurrences.Key}", c, ic));
                        continue;
                    }

                    if (outlookConnector.IsRdoConnector)
                        RdoConnector.CleanReferences(c);
                    mainItem = outlookConnector.GetOutlookItem(mainSyncItem);

                    foreach (var deletedOccurrence in newDeletedOccurrences)
                    {
                        try
                        {
                            // The deleted occurrence is located by its recurrence index together
                            // with its start time.
                            IOutlookItem item = mainItem.GetDeletedOccurrenceItem(deletedOccurrence.RecurrenceIndex, deletedOccurrence.Start);

                            DataRow dbDr;
                            if (profile.Table.UseUserdefinedSqlCommand)
                            {
                                dbDr = cmdTextBuilder.NewRow();
                                insertItemToDbWithUserdefinedCommand(item, ref dbDr);
                            }
                            else if (this.profile.PkProperties.PkIsAutoValue)
                            {
                                dbDr = newDataRowWithAutoPk();
                                updateDb(item, true, ref dbDr);
                            }
                            else
                            {
                                dbDr = cmdTextBuilder.NewRow();
                                insertItemToDb(item, ref dbDr);
                            }

                            // An Id of 0 always creates a new deleted-occurrence row.
                            this.updateSyncStateDeletedOccurrence(
                                0,
                                Convert.ToString(dbDr[this.profile.PkProperties.PrimaryKeyField.Name]),
                                deletedOccurrence.MasterId,
                                deletedOccurrence.RecurrenceIndex);
                            this.OnProgressChanged(new StateChangedEventArgs($"Gelöschte Serienterminausnahmen zur Datenbank übertragen ({c} von {ic})", c, ic));
                        }
                        catch (Exception ex)
                        {
                            var errorItem = new ErrorItem { OutlookSourceKey = mainSyncItem.OutlookSourceKey, RecurrenceMasterId = mainSyncItem.RecurrenceMasterId, RecurrenceIndex = deletedOccurrence.RecurrenceIndex };
                            logErrorWarning(ex, c, ic, errorItem, LogWarningType.DeleteOccurrenceToDb1);
                        }
                    }

                }
                catch (Exception ex)
                {
                    var errorItem = new ErrorItem { OutlookSourceKey = mainSyncItem.OutlookSourceKey, RecurrenceMasterId = mainSyncItem.RecurrenceMasterId };
                    logErrorWarning(ex, c, ic, errorItem, LogWarningType.DeleteOccurrenceToDb2);
                }
                if (Cancelled)
                    return;
            }
        }

        /// <summary>
        /// Deletes the database rows of occurrences that the analysis marked for removal, using one
        /// reused delete command and key parameter. Unlike deleteDbItems, it has no web-service
        /// branch and no web-store step.
        /// </summary>
        private void deleteOccurrencesToDb()
        {
            var itemCount = analyser.DeletedOccurrencesForDb.Count;
            if (itemCount == 0)
                return;
            DbCommand deleteCmd = dbConn.CreateCommand();
            if (TelteZa.SharedDb.Provider.SupportsCommandTimeout(profile.DbConnection.DbProvider))
                deleteCmd.CommandTimeout = Common.AppSettings.Default.DbCommandTimeout;
            if (profile.Table.UseUserdefinedSqlCommand)
            {
                deleteCmd.CommandText = cmdTextBuilder.UserdefinedDeleteCommand;
            }
            else
            {
                deleteCmd.CommandText = cmdTextBuilder.DeleteCmdText;
            }

            var pkPara = dbProvider.CreateParameter();
            pkPara.ParameterName = cmdTextBuilder.PkParameterName;
            deleteCmd.Parameters.Add(pkPara);

            for (int index = 0; index < itemCount; ++index)
            {
                var delItem = this.analyser.DeletedOccurrencesForDb[index];
                var dbEntityState = delItem.Id != 0;
                var strPk = this.analyser.DeletedOccurrencesForDb[index].DbItemPrimaryKey;
                try
                {
                    var pkObject = getPrimaryKeyValue(strPk);
                    pkPara.Value = pkObject;
                    deleteCmd.ExecuteNonQuery();

                    try
                    {
                        if (profile.AttachmentSettings.IsActivated)
                            deleteAttachments(pkObject);
                    }
                    catch (Exception ex)
                    {
                        var errorItem = new ErrorItem { DbItemPrimaryKey = strPk };
                        logErrorWarning(ex, index + 1, itemCount, errorItem, LogWarningType.DeleteOccurencesToDb1);
                    }
                    // Only occurrences with a state row have one to remove. Which table it leaves
                    // depends on the occurrence item's type.
                    if(dbEntityState)
                        this.updateSyncStateDeleteOccurences(delItem);
                }
                catch (Exception ex)
                {
                    var errorItem = new ErrorItem { DbItemPrimaryKey = strPk };
                    logErrorWarning(ex, index + 1, itemCount, errorItem, LogWarningType.DeleteOccurencesToDb2);
                }
                this.OnProgressChanged(new StateChangedEventArgs(string.Format(Resources.SyncStateDeleteDbItems, index + 1, itemCount), index + 1, itemCount));
                if (Cancelled)
                    return;
            }
        }

        /// <summary>
        /// Removes an Outlook item's attachment copies from the web store, together with their
        /// records in the sync-state store, using its own short-lived context. Records are loaded
        /// for the profile and filtered by source key in memory, with an exact, case-sensitive
        /// comparison. One DELETE request is sent per stored key. A failure is logged and rethrown,
        /// so the later keys are not tried and no record is removed.
        /// </summary>
        public static void DeleteAttachmentsFromWebStore(string outlookSourceKey, Profile profile)
        {
            if(profile.AttachmentSettings.IsActivated && profile.AttachmentSettings.WebStoreSettings.TransferFilesToWebStore)
            {
                using (var dc = new SyncStateDataContext(profile.SyncStateConnectionProperties))
                {
                    // items wraps the loaded array, so enumerating it twice, for the requests and
                    // for RemoveRange, yields the same records.
                    var items = dc.PagedAttachments.Where(x => x.ProfileId == profile.Uid).ToArray().Where(x => string.Equals(x.OutlookSourceKey, outlookSourceKey, StringComparison.InvariantCulture));
                    foreach (var item in items.Select(x => x.KeyText))
                    {
                        try
                        {
                            var myWebClient = new WebClient();
                            var nvc0 = new NameValueCollection();
                            // The stored key is sent as a form value under the configured id
                            // parameter name.
                            nvc0.Add(profile.AttachmentSettings.WebStoreSettings.IdParameter, item);
                            if (!string.IsNullOrWhiteSpace(profile.AttachmentSettings.WebStoreSettings.UserName))
                            {
                                myWebClient.Credentials = new NetworkCredential(profile.AttachmentSettings.WebStoreSettings.UserName, profile.AttachmentSettings.WebStoreSettings.Password);
                            }
                            // Applies the configured certificate check before the request, through
                            // the shared network helper.
                            Common.NetHelper.SetSslCertificateValidation(profile.AttachmentSettings.WebStoreSettings.CertificateCheckMethod);
                            // UploadValues sends the form to the configured delete URL with the
                            // DELETE method.
                            myWebClient.UploadValues(new Uri(profile.AttachmentSettings.WebStoreSettings.DeleteFileUrl),
                                "DELETE", nvc0);
                        }
                        catch (Exception ex)
                        {
                            profile.LogWriter.WriteWithRef($"Fehler beim Löschen des Attachments ({item}) aus dem Webservice!", ex, EventIdType.AttachmentWebStoreError);
                            throw;
                        }
                    }
                    // Reached only when every request succeeded, because any failure is rethrown
                    // above.
                    dc.PagedAttachments.RemoveRange(items);
                    dc.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Deletes the Outlook items whose database rows were removed. Web-store attachments go
        /// first, then the item is deleted with the profile's delete flag. An EWS not-found error
        /// counts as already deleted. The sync-state row is removed afterwards and, for a recurring
        /// master, all of its occurrence state rows as well.
        /// </summary>
        private void deleteOutlookItems()
        {
            for (int itemCount = analyser.DeletionsForOutlookList.Count, index = 0; index < itemCount; ++index)
            {
                var delItem = this.analyser.DeletionsForOutlookList[index];
                try
                {
                    if (outlookConnector.IsRdoConnector)
                        RdoConnector.CleanReferences(index + 1);

                    // Web-store attachments are removed before the item. A failure there skips the
                    // deletion and is reported as DeleteOutlookItems1.
                    DeleteAttachmentsFromWebStore(delItem.OutlookSourceKey, profile);
                    try
                    {
                        // The item is deleted with the delete flag from the profile's sync
                        // properties.
                        outlookConnector.GetOutlookItem(delItem).Delete(this.profile.SyncProperties.OutlookDeleteFlag);
                    }
                    catch(ServiceResponseException sre)
                    {
                        //ErrorItemNotFound --> may already deleted a recurring series save it as state anyway
                        if(sre.ErrorCode == ServiceError.ErrorItemNotFound)
                        {
                            // The state row is removed here and again after the catch; the second
                            // removal finds nothing and has nothing to save.
                            if(delItem.Id != 0)
                                updateSyncStateDelete(delItem.Id);
                        }
                        else
                        {
                            throw;
                        }
                    }

                    // Items without a state row (Id 0) have nothing to remove.
                    if (delItem.Id != 0)
                        this.updateSyncStateDelete(delItem.Id);
                    // A set master id marks a series, whose modified and deleted occurrence state
                    // rows are removed as well.
                    if (delItem.RecurrenceMasterId != null)
                        this.updateSyncStateRemovedOccurrences(delItem.RecurrenceMasterId.Value);

                }
                catch (Exception ex)
                {
                    var errorItem = new ErrorItem { OutlookSourceKey = delItem.OutlookSourceKey };
                    logErrorWarning(ex, index + 1, itemCount, errorItem, LogWarningType.DeleteOutlookItems1);
                }
                this.OnProgressChanged(new StateChangedEventArgs(string.Format(Resources.SyncStateDeleteOutlookItems, index + 1, itemCount), index + 1, itemCount));
                if (Cancelled)
                    return;
            }
        }

        /// <summary>
        /// Writes changed database rows into their Outlook items. Only relations set to Always are
        /// written, not OnlyNew ones; with the WritePkToOutlook reset, only the relations on the
        /// key column are written. Attachments are replaced from the database with
        /// ValidateAllowDelete. The Outlook hash and read flag are taken before the save and the
        /// change key after it, and then the sync state is updated.
        /// </summary>
        private void changeOutlookItems()
        {
            for (int itemCount = this.analyser.ChangesForOutlookList.Count, index = 0; index < itemCount; ++index)
            {
                IAnalysisItem analysisChangedOItem = this.analyser.ChangesForOutlookList[index];
                try
                {
                    if (outlookConnector.IsRdoConnector)
                        RdoConnector.CleanReferences(index + 1);

                    var changedItem = outlookConnector.GetOutlookItem(analysisChangedOItem);
                    // The row is looked up by key text in the analyser's source table and must
                    // match exactly once.
                    using (DataView dv = new DataView(this.analyser.SourceDataTable))
                    {
                        dv.RowFilter = this.pkFilter(analysisChangedOItem.DbItemPrimaryKey);
                        if (dv.Count == 1)
                        {
                            DataRow dbDr = dv[0].Row;
                            List<StdFieldRelation> stdRelationItems;

                            // WritePkToOutlook limits the write to relations whose database field
                            // is the key; the other fields of the item keep their values.
                            if (this.resetSyncFlag == ResetSyncFlag.WritePkToOutlook)
                                stdRelationItems = this.profile.StdFieldRelations.AssignedFullList.Where(x => x.DbField?.Name == profile.PkProperties.PrimaryKeyField.Name).ToList();
                            else
                                stdRelationItems = this.profile.StdFieldRelations.AssignedFullList;

                            foreach (StdFieldRelation relation in stdRelationItems)
                            {
                                object dbValue = null;
                                var oneWaytransformer = relation.Transformer?.Parameter as IOneWayTransformerParameter;

                                // Relations without a database field pass null to the converter.
                                if (relation.HasDbField())
                                    dbValue = dbDr[relation.DbField.Name];
                                // A one-way transformer directed from Outlook to the database
                                // blocks the write unless it returns raw values in reverse.
                                // Relations without such a transformer are always written.
                                if (oneWaytransformer == null || oneWaytransformer.OneWayDirection != OneWayDirection.FromOutlookToDb || oneWaytransformer.ReturnRawInReverse)
                                {
                                    if (relation.ToOutlookBehaviour == TransmissionBehaviour.Always)
                                        changedItem.SetPropertyValue(relation.OutlookField, this.dataConverter.ConvertToOutlookValue(dbValue, relation));
                                }
                            }

                            List<UserFieldRelation> userRelationItems;
                            if (this.resetSyncFlag == ResetSyncFlag.WritePkToOutlook)
                                userRelationItems = this.profile.UserFieldRelations.AssignedList.Where(x => x.HasDbField() && x.DbField?.Name == profile.PkProperties.PrimaryKeyField.Name).ToList();
                            else
                                userRelationItems = this.profile.UserFieldRelations.AssignedList;

                            foreach (UserFieldRelation uRelation in userRelationItems)
                            {
                                object dbValue = null;
                                var oneWaytransformer = uRelation.Transformer?.Parameter as IOneWayTransformerParameter;
                                if(uRelation.HasDbField())
                                    dbValue = dbDr[uRelation.DbField.Name];
                                if (oneWaytransformer == null || oneWaytransformer.OneWayDirection != OneWayDirection.FromOutlookToDb || oneWaytransformer.ReturnRawInReverse)
                                {
                                    if (uRelation.ToOutlookBehaviour == TransmissionBehaviour.Always)
                                        changedItem.SetUserPropertyValue(uRelation.OutlookField, dataConverter.ConvertToOutlookValue(dbValue, uRelation), this.profile.SyncProperties.UserPropertyAddMethod);
                                }
                            }
                            if (profile.SaveProfileUidInEwsItem)
                            {
                                changedItem.SetUserPropertyValue(new UserFieldProperties { Name = "SyncProfileUid", Type = UserPropertyType.olText }, $"{profile.Uid}", UserPropertyAddMethod.SetOnlyNamedMapiProperty);
                            }

                            // Attachment failures are reported as ChangeOutlookItems1; the item is
                            // still saved and its state updated.
                            if (profile.AttachmentSettings.IsActivated && profile.AttachmentSettings.SyncBehaviour == AttachmentSyncBehaviour.ValidateAllowDelete)
                            {
                                try
                                {
                                    DbDataAdapter da;
                                    DbParameter pkPara;
                                    analyser.GetAttachmentsDataAdapter(out pkPara, out da, SelectCmdType.SelectedFields, dbProvider, dbConn);
                                    var dt = new DataTable();
                                    pkPara.Value = dbDr[profile.PkProperties.PrimaryKeyField.Name];
                                    da.Fill(dt);
                                    changedItem.SetAttachments(dt);
                                }
                                catch (Exception ex)
                                {
                                    var errorItem = new ErrorItem { OutlookSourceKey = analysisChangedOItem.OutlookSourceKey };
                                    logErrorWarning(ex, index + 1, itemCount, errorItem, LogWarningType.ChangeOutlookItems1);
                                }
                            }

                            //add up the hashCode of datarow and attachments.
                            var dbItemHashCode = analyser.GetDataRowHashCode(dbDr);
                            // The attachment hash is included even when the attachments were not
                            // rewritten.
                            dbItemHashCode = dbItemHashCode ^ getHashCodeForAttachments(dbDr[profile.PkProperties.PrimaryKeyField.Name]);

                            // The Outlook hash and the read flag are read before Save.
                            var outlookItemHashCode = analyser.GetMailHashCode(changedItem, false);
                            var isRead = changedItem.IsRead;
                            changedItem.Save();

                            // ChangeKey is read after Save, so the stored value belongs to the
                            // item as saved.
                            this.updateSyncStateChange(analysisChangedOItem.Id, dbItemHashCode, outlookItemHashCode, changedItem.ChangeKey, analysisChangedOItem.RecurrenceMasterId, isRead);
                            this.OnProgressChanged(new StateChangedEventArgs(string.Format(Resources.SyncStateChangeOutlookItems, index + 1, itemCount), index + 1, itemCount));
                        }
                        else
                        {
                            // With no matching row or several, only a warning is given, and the
                            // Outlook item and its state stay unchanged.
                            this.logPkWarning(string.Format(Resources.SyncErrorChangeOutlookItems, analysisChangedOItem.OutlookItemEntryId,
                                string.Format(Resources.SyncErrorPrimaryKeyError, dv.Count, analysisChangedOItem.DbItemPrimaryKey)), index + 1, itemCount, MessageType.Warning);
                        }
                    }
                }
                catch (ServiceResponseException sre)
                {
                    //ErrorItemNotFound --> may already deleted an item save it as state anyway
                    if (sre.ErrorCode == ServiceError.ErrorItemNotFound)
                    {
                        // A missing EWS item has its state row removed; the failure is still
                        // reported.
                        updateSyncStateDelete(analysisChangedOItem.Id);
                    }
                    var errorItem = new ErrorItem { OutlookSourceKey = analysisChangedOItem.OutlookSourceKey };
                    logErrorWarning(sre, index + 1, itemCount, errorItem, LogWarningType.ChangeOutlookItems2);
                }
                catch (Exception ex)
                {
                    var errorItem = new ErrorItem { OutlookSourceKey = analysisChangedOItem.OutlookSourceKey };
                    logErrorWarning(ex, index + 1, itemCount, errorItem, LogWarningType.ChangeOutlookItems2);
                }
                if (Cancelled)
                    return;
            }
        }

        /// <summary>
        /// Creates Outlook items for new database rows. Relations set to Always or OnlyNew are
        /// written, then the attachments, then the item is saved. A failed save is reported, and
        /// processing continues with the not-saved check. Only saved items get sync state and, for
        /// EWS or ICS, have their source key collected.
        /// </summary>
        private void saveNewItemsToOutlook()
        {
            // The list starts empty on each call; the keys collected here reach SaveIcsParameter
            // at the end of Synchronize.
            newIcsOutlookItems = new List<string>();
            for (int itemCount = analyser.NewItemsForOutlookList.Count, index = 0; index < itemCount; ++index)
            {
                var newItem = analyser.NewItemsForOutlookList[index];
                try
                {
                    if (outlookConnector.IsRdoConnector)
                        RdoConnector.CleanReferences(index + 1);

                    var dv = new DataView(this.analyser.SourceDataTable);
                    dv.RowFilter = this.pkFilter(newItem.DbItemPrimaryKey);
                    using (dv)
                    {
                        if (dv.Count == 1)
                        {
                            DataRow dbDr = dv[0].Row;

                            //get type
                            string messageClassString = null;
                            // The message class comes from the first relation whose Outlook field
                            // is MessageClass, converted from the row value.
                            var profileProperty = this.profile.StdFieldRelations.AssignedFullList.Find(x => x.OutlookField.FieldName == "MessageClass");
                            if (profileProperty != null)
                            {
                                object value = null;
                                if (profileProperty.HasDbField())
                                    value = dbDr[profileProperty.DbField.Name];
                                messageClassString = Convert.ToString(this.dataConverter.ConvertToOutlookValue(value, profileProperty));
                            }

                            // AddOutlookItem receives the message class, or null when no relation
                            // supplies one.
                            IOutlookItem outlookItem = outlookConnector.AddOutlookItem(messageClassString);
                            foreach (StdFieldRelation relation in this.profile.StdFieldRelations.AssignedFullList)
                            {
                                object dbValue = null;
                                var oneWaytransformer = relation.Transformer?.Parameter as IOneWayTransformerParameter;

                                if (relation.HasDbField())
                                    dbValue = dbDr[relation.DbField.Name];
                                if (oneWaytransformer == null || oneWaytransformer.OneWayDirection != OneWayDirection.FromOutlookToDb || oneWaytransformer.ReturnRawInReverse)
                                {
                                    // New items also take OnlyNew relations, which
                                    // changeOutlookItems leaves out.
                                    if (relation.ToOutlookBehaviour == TransmissionBehaviour.Always || relation.ToOutlookBehaviour == TransmissionBehaviour.OnlyNew)
                                        outlookItem.SetPropertyValue(relation.OutlookField, this.dataConverter.ConvertToOutlookValue(dbValue, relation));
                                }
                            }
                            foreach (UserFieldRelation uRelation in this.profile.UserFieldRelations.AssignedList)
                            {
                                object dbValue = null;
                                var oneWaytransformer = uRelation.Transformer?.Parameter as IOneWayTransformerParameter;

                                if (uRelation.HasDbField())
                                    dbValue = dbDr[uRelation.DbField.Name];

                                if (oneWaytransformer == null || oneWaytransformer.OneWayDirection != OneWayDirection.FromOutlookToDb || oneWaytransformer.ReturnRawInReverse)
                                {
                                    if (uRelation.ToOutlookBehaviour == TransmissionBehaviour.Always || uRelation.ToOutlookBehaviour == TransmissionBehaviour.OnlyNew)
                                        outlookItem.SetUserPropertyValue(uRelation.OutlookField, this.dataConverter.ConvertToOutlookValue(dbValue, uRelation), this.profile.SyncProperties.UserPropertyAddMethod);
                                }
                            }
                            if (profile.SaveProfileUidInEwsItem)
                            {
                                outlookItem.SetUserPropertyValue(new UserFieldProperties { Name = "SyncProfileUid", Type = UserPropertyType.olText }, $"{profile.Uid}", UserPropertyAddMethod.SetOnlyNamedMapiProperty);
                            }

                            //add up the hashCode of datarow and attachments.
                            var dbItemHashCode = analyser.GetDataRowHashCode(dbDr);
                            // Attachments are loaded from the database by key and set on the new
                            // item before its first save.
                            if (profile.AttachmentSettings.IsActivated)
                            {
                                DbDataAdapter da;
                                DbParameter pkPara;
                                analyser.GetAttachmentsDataAdapter(out pkPara, out da, SelectCmdType.SelectedFields, dbProvider, dbConn);
                                var dt = new DataTable();
                                pkPara.Value = dbDr[profile.PkProperties.PrimaryKeyField.Name];
                                da.Fill(dt);
                                outlookItem.SetAttachments(dt);

                                dbItemHashCode = dbItemHashCode ^ getHashCodeForAttachments(dbDr[profile.PkProperties.PrimaryKeyField.Name]);
                            }

                            // The read flag is taken before the save.
                            var isRead = outlookItem.IsRead;
                            // A failed save is reported as SaveNewItemsToOutlook1, and the item
                            // then goes on to the not-saved check instead of leaving this block.
                            try
                            {
                                outlookItem.Save();
                            }
                            catch (Exception ex)
                            {
                                var errorItem = new ErrorItem { DbItemPrimaryKey = newItem.DbItemPrimaryKey };
                                logErrorWarning(ex, index + 1, itemCount, errorItem, LogWarningType.SaveNewItemsToOutlook1);
                            }

                            // An EWS item flagged as not saved gets no sync state. For other item
                            // types the flag counts as false, and the state is written.
                            var isEwsNotSaved = (outlookItem.BaseItem as EwsItem)?.IsNotSaved ?? false;
                            if (!isEwsNotSaved)
                            {
                                var convertedEMailMessageClass = outlookItem.ConvertedEMailMessageClass;
                                var olHashCode = analyser.GetMailHashCode(outlookItem, false);

                                this.updateSyncStateNew(newItem.Id, newItem.DbItemPrimaryKey, dbItemHashCode,
                                    outlookItem.EntryID,
                                    olHashCode, outlookItem.ChangeKey, outlookItem.SourceKey,
                                    newItem.RecurrenceMasterId, convertedEMailMessageClass, isRead, false);

                                // Only items with a source key are collected, and only for EWS
                                // connectors or ICS profiles.
                                if ((profile.OutlookConnection.OutlookConnectorType == Outlook.ConnectorType.Ews || profile.SyncProperties.UseICS) && !string.IsNullOrEmpty(outlookItem.SourceKey))
                                    newIcsOutlookItems.Add(outlookItem.SourceKey);

                                // For new appointments, the global appointment id may be written
                                // back to the database.
                                executeGlobalAppointmentSqlCmdIfNeeded(outlookItem.SourceKey, newItem.DbItemPrimaryKey);
                            }
                            this.OnProgressChanged(new StateChangedEventArgs(string.Format(Resources.SyncStateNewOutlookItems, index + 1, itemCount), index + 1, itemCount));
                        }
                        else
                        {
                            this.logPkWarning(string.Format(Resources.SyncErrorNewOutlookItems, string.Format(Resources.SyncErrorPrimaryKeyError, dv.Count, newItem.DbItemPrimaryKey)), index + 1, itemCount, MessageType.Warning);
                        }
                    }
                }
                catch (Exception ex)
                {
                    var errorItem = new ErrorItem { DbItemPrimaryKey = newItem.DbItemPrimaryKey };
                    logErrorWarning(ex, index + 1, itemCount, errorItem, LogWarningType.SaveNewItemsToOutlook2);
                }
                if (Cancelled)
                    return;
            }
        }

        private void executeGlobalAppointmentSqlCmdIfNeeded(string sourceKey, string primaryKey)
        {
            try
            {
                if (profile.IsEwsAppointmentSync && !string.IsNullOrEmpty(profile.DbConnection.GlobalAppointmentIdSqlCmd))
                {
                    // Binds the appointment by its source key through a service built from the
                    // profile's connection, loading only the global id property.
                    var item = Appointment.Bind(
                        Ews.EwsConnector.GetService(profile.OutlookConnection),
                        sourceKey, 
                        new PropertySet(EwsItem.GlobalAppointmentIdPropertyDefinition)
                       );

                    // Nothing runs when the item has no global appointment id.
                    if (item.TryGetProperty(EwsItem.GlobalAppointmentIdPropertyDefinition, out byte[] gaid))
                    {
                        var hexString = EwsItem.ByteArrayToHexString(gaid);
                        var cmd = dbConn.CreateCommand();
                        if (TelteZa.SharedDb.Provider.SupportsCommandTimeout(profile.DbConnection.DbProvider))
                            cmd.CommandTimeout = Common.AppSettings.Default.DbCommandTimeout;
                        // The placeholders are replaced as plain text, so the SQL text itself
                        // decides any quoting around them.
                        cmd.CommandText = profile.DbConnection.GlobalAppointmentIdSqlCmd.Replace("@PK@", primaryKey?.Replace("'", "''")).Replace("@GlobalAppointmentId@", hexString);
                        cmd.ExecuteNonQuery();
                    }
                }
                

            }
            catch (Exception ex)
            {
                // Only the message is written to the log, and the run continues.
                profile.LogWriter.WriteWithRef($"Fehler bei der Ausführung des SQL-Befehls für die Eintragung des GlobalAppointmentId-Wertes!\r\n{ex.Message}", EventIdType.ErrorExecuteGlobalAppointmentSqlCmd);
            }
        }

        /// <summary>
        /// Writes new or changed occurrences from the database into Outlook series, grouped by
        /// master id. Each occurrence is opened by index on the master and filled from its row like
        /// a new item. Attachments are set for new occurrences, or for all occurrences with
        /// ValidateAllowDelete. Some EWS save errors are only logged, so the state is still
        /// written. New occurrences also trigger the global appointment id command.
        /// </summary>
        private void saveNewOrChangedOccurrencesToOutlook()
        {
            var groups = analyser.ModifiedOccurrencesForOutlook.GroupBy(x => x.RecurrenceMasterId).ToArray();
            var c = 0;
            var ic = groups.Count();

            foreach (var newOccurrences in groups)
            {
                IOutlookItem mainItem = null;

                SyncItem mainSyncItem = syncStateDataContext.SyncItems
                    .FirstOrDefault(x => x.RecurrenceMasterId == newOccurrences.Key &&
                                        x.ProfileId == profile.Uid
                    );
                if (mainSyncItem == null)
                {
                    OnProgressChanged(new StateChangedEventArgs(
                        $"Einfügen oder Ändern der Serienterminausnahme in Outlook übersprungen, da Hauptelement nicht vorhanden. Guid: {newOccurrences.Key}", c, ic));
                    continue;
                }

                try
                {
                    c++;
                    if (outlookConnector.IsRdoConnector)
                        RdoConnector.CleanReferences(c);
                    mainItem = outlookConnector.GetOutlookItem(mainSyncItem);

                    foreach (var newOccurrence in newOccurrences)
                    {
                        try
                        {
                            var item = mainItem.GetOccurrenceItem(newOccurrence.RecurrenceIndex);
                            var dv = new DataView(this.analyser.SourceDataTable);
                            dv.RowFilter = this.pkFilter(newOccurrence.DbItemPrimaryKey);
                            using (dv)
                            {
                                if (dv.Count == 1)
                                {
                                    DataRow dbDr = dv[0].Row;
                                    foreach (StdFieldRelation relation in this.profile.StdFieldRelations.AssignedFullList)
                                    {
                                        object dbValue = null;
                                        var oneWaytransformer = relation.Transformer?.Parameter as IOneWayTransformerParameter;

                                        if (relation.HasDbField())
                                            dbValue = dbDr[relation.DbField.Name];
                                        if (oneWaytransformer == null || oneWaytransformer.OneWayDirection != OneWayDirection.FromOutlookToDb || oneWaytransformer.ReturnRawInReverse)
                                        {
                                            // The relation whose Outlook field bears this
                                            // recurrence-information name is never written to a
                                            // single occurrence.
                                            if (relation.OutlookField.FieldName == "DevExpressXmlRecurrenceInfo")
                                                continue;
                                            if (relation.ToOutlookBehaviour == TransmissionBehaviour.Always || relation.ToOutlookBehaviour == TransmissionBehaviour.OnlyNew)
                                                item.SetPropertyValue(relation.OutlookField, this.dataConverter.ConvertToOutlookValue(dbValue, relation));
                                        }
                                    }
                                    foreach (UserFieldRelation uRelation in this.profile.UserFieldRelations.AssignedList)
                                    {
                                        object dbValue = null;
                                        var oneWaytransformer = uRelation.Transformer?.Parameter as IOneWayTransformerParameter;
                                        if (uRelation.HasDbField())
                                            dbValue = dbDr[uRelation.DbField.Name];
                                        if (oneWaytransformer == null || oneWaytransformer.OneWayDirection != OneWayDirection.FromOutlookToDb || oneWaytransformer.ReturnRawInReverse)
                                        {
                                            if (uRelation.ToOutlookBehaviour == TransmissionBehaviour.Always || uRelation.ToOutlookBehaviour == TransmissionBehaviour.OnlyNew)
                                                item.SetUserPropertyValue(uRelation.OutlookField, this.dataConverter.ConvertToOutlookValue(dbValue, uRelation), this.profile.SyncProperties.UserPropertyAddMethod);
                                        }
                                    }
                                    if (profile.SaveProfileUidInEwsItem)
                                    {
                                        item.SetUserPropertyValue(new UserFieldProperties { Name = "SyncProfileUid", Type = UserPropertyType.olText }, $"{profile.Uid}", UserPropertyAddMethod.SetOnlyNamedMapiProperty);
                                    }

                                    if (profile.AttachmentSettings.IsActivated)
                                    {
                                        // Attachments are set on new occurrences always, and on
                                        // existing ones only with ValidateAllowDelete.
                                        if (profile.AttachmentSettings.SyncBehaviour == AttachmentSyncBehaviour.ValidateAllowDelete || newOccurrence.Id == 0)
                                        {
                                            DbDataAdapter da;
                                            DbParameter pkPara;
                                            this.analyser.GetAttachmentsDataAdapter(out pkPara, out da, SelectCmdType.SelectedFields, this.dbProvider, this.dbConn);
                                            var dt = new DataTable();
                                            pkPara.Value = dbDr[this.profile.PkProperties.PrimaryKeyField.Name];
                                            da.Fill(dt);
                                            item.SetAttachments(dt);
                                        }
                                    }

                                    //add up the hashCode of datarow and attachments.
                                    var dbItemHashCode = analyser.GetDataRowHashCode(dbDr);
                                    dbItemHashCode = dbItemHashCode ^ getHashCodeForAttachments(dbDr[this.profile.PkProperties.PrimaryKeyField.Name]);

                                    // Hashed before Save. Unlike for main items, no change key is
                                    // stored for occurrences.
                                    var outlookItemHashCode = analyser.GetMailHashCode(item);
                                    try
                                    {
                                        item.Save();
                                    }
                                    catch(ServiceResponseException sre)
                                    {
                                        // Overlap, time-span and attachment-size errors are only
                                        // logged, so the occurrence still gets its state row. Any
                                        // other EWS error is logged and rethrown to the
                                        // occurrence's catch block.
                                        if(sre.ErrorCode == ServiceError.ErrorOccurrenceCrossingBoundary || sre.ErrorCode == ServiceError.ErrorOccurrenceTimeSpanTooBig)
                                        {
                                            profile.LogWriter.WriteWithRef($"Das Aktualisieren der Serientermins konnte nicht durchgeführt werden, da sich der Termin mit einem anderen Serienelement überschneidet. (Masterkey={item.SourceKey})", EventIdType.RecurrencePatternWarning1);
                                        }
                                        else if(sre.ErrorCode == ServiceError.ErrorAttachmentSizeLimitExceeded)
                                        {
                                            profile.LogWriter.WriteWithRef($"Das Aktualisieren der Serientermins wurde eventuell nicht durchgeführt, da der Fehler ErrorAttachmentSizeLimitExceeded zurückgegeben wurde. (Masterkey={item.SourceKey})", EventIdType.RecurrencePatternWarning1);
                                        }
                                        else
                                        {
                                            profile.LogWriter.WriteWithRef($"ServiceResponseExeption={sre.ErrorCode}", EventIdType.RecurrencePatternWarning1);
                                            throw;
                                        }
                                    }

                                    // RecurrenceMasterId is the group key and must have a value
                                    // here.
                                    this.updateSyncStateNewOrChangedOccurrence(
                                        newOccurrence.Id,
                                        newOccurrence.DbItemPrimaryKey,
                                        dbItemHashCode,
                                        outlookItemHashCode,
                                        item.SourceKey,
                                        newOccurrence.RecurrenceMasterId.Value,
                                        newOccurrence.RecurrenceIndex
                                        );
                                    // Only new occurrences, those with Id 0, trigger the global
                                    // appointment id command.
                                    if(newOccurrence.Id == 0)
                                    {
                                        executeGlobalAppointmentSqlCmdIfNeeded(item.SourceKey, newOccurrence.DbItemPrimaryKey);
                                    }
                                    OnProgressChanged(new StateChangedEventArgs($"Outlook Serienterminausnahmen übertragen ({c} von {ic})", c, ic));
                                }
                                else
                                {
                                    logPkWarning(string.Format(Resources.SyncErrorChangeOccurrenceItem, item.SourceKey,
                                        string.Format(Resources.SyncErrorPrimaryKeyError, dv.Count, newOccurrence.DbItemPrimaryKey)), c, ic, MessageType.Warning);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            var errorItem = new ErrorItem { OutlookSourceKey = mainSyncItem.OutlookSourceKey, RecurrenceMasterId = mainSyncItem.RecurrenceMasterId, RecurrenceIndex = newOccurrence.RecurrenceIndex };
                            logErrorWarning(ex, c + 1, ic, errorItem, LogWarningType.SaveNewOrChangedOccurrencesToOutlook1);
                        }

                        // Here cancellation is checked after each occurrence, not only after each
                        // group.
                        if (Cancelled)
                            return;
                    }
                }
                catch (Exception ex)
                {
                    var errorItem = new ErrorItem { OutlookSourceKey = mainSyncItem.OutlookSourceKey, RecurrenceMasterId = mainSyncItem.RecurrenceMasterId };
                    logErrorWarning(ex, c + 1, ic, errorItem, LogWarningType.SaveNewOrChangedOccurrencesToOutlook2);
                }
            }
        }

        /// <summary>
        /// Soft-deletes in Outlook the occurrences whose database rows were deleted, grouped by
        /// master id. Each deletion is recorded as a deleted-occurrence state row under its
        /// existing Id, which also removes the modified-occurrence row for the same index.
        /// </summary>
        private void deleteOccurrencesToOutlook()
        {
            var groups = analyser.NewDeletedOccurrencesForOutlook.GroupBy(x => x.RecurrenceMasterId).ToArray();
            var c = 0;
            var ic = groups.Count();

            foreach (var newDeletedOccurrences in groups)
            {
                IOutlookItem mainItem = null;

                SyncItem mainSyncItem = syncStateDataContext.SyncItems
                    .Where(x => x.RecurrenceMasterId == newDeletedOccurrences.Key &&
                                x.ProfileId == profile.Uid
                    ).FirstOrDefault();
                if (mainSyncItem == null)
                {
                    OnProgressChanged(new StateChangedEventArgs(
                        $"Löschen der Serienterminausnahme in Outlook übersprungen, da Hauptelement nicht vorhanden. Guid: {newDeletedOccurrences.Key}", c, ic));
                    continue;
                }

                try
                {
                    c++;
                    if (outlookConnector.IsRdoConnector)
                        RdoConnector.CleanReferences(c);
                    mainItem = outlookConnector.GetOutlookItem(mainSyncItem);

                    foreach (var deletedOccurrence in newDeletedOccurrences)
                    {
                        try
                        {
                            // Occurrences are always soft-deleted, whatever delete flag the
                            // profile sets for whole items.
                            mainItem.GetOccurrenceItem(deletedOccurrence.RecurrenceIndex).Delete(DeleteFlag.SoftDelete);
                            updateSyncStateDeletedOccurrence(
                                deletedOccurrence.Id,
                                deletedOccurrence.DbItemPrimaryKey,
                                deletedOccurrence.RecurrenceMasterId.Value,
                                deletedOccurrence.RecurrenceIndex);
                            OnProgressChanged(new StateChangedEventArgs(string.Format(Resources.SyncStateChangeOutlookItems, c, ic), c, ic));
                        }
                        catch (Exception ex)
                        {
                            var errorItem = new ErrorItem { OutlookSourceKey = mainSyncItem.OutlookSourceKey, RecurrenceMasterId = mainSyncItem.RecurrenceMasterId, RecurrenceIndex = deletedOccurrence.RecurrenceIndex };
                            logErrorWarning(ex, c + 1, ic, errorItem, LogWarningType.DeleteOccurrencesToOutlook1);
                        }
                    }
                }
                catch (Exception ex)
                {
                    var errorItem = new ErrorItem { OutlookSourceKey = mainSyncItem.OutlookSourceKey, RecurrenceMasterId = mainSyncItem.RecurrenceMasterId };
                    logErrorWarning(ex, c + 1, ic, errorItem, LogWarningType.DeleteOccurrencesToOutlook2);
                }
                if (Cancelled)
                    return;
            }
        }

        /// <summary>
        /// Removes the occurrence exceptions of series marked for reset, then removes their
        /// occurrence state rows. This happens only for masters that already have a state row and
        /// are not among the items the analysis lists as new for Outlook.
        /// </summary>
        private void resetOccurrencesToOutlook()
        {
            for (int index = 0; index < analyser.ToResetRecurrencesForOutlook.Count; index++)
            {
                var guid = analyser.ToResetRecurrencesForOutlook[index];
                SyncItem sItem = syncStateDataContext.SyncItems
                    .Where(x => x.RecurrenceMasterId == guid &&
                                x.ProfileId == profile.Uid
                    ).FirstOrDefault();
                if(sItem != null)
                {
                    // Masters in the analyser's list of new Outlook items are left alone.
                    if (!analyser.NewItemsForOutlookList.Any(x => x.RecurrenceMasterId == guid)) //only when item already exists in Outlook
                    {
                        outlookConnector.GetOutlookItem(sItem).DeleteRecurrences();
                        updateSyncStateRemovedOccurrences(guid);
                    }
                }
                if (Cancelled)
                    return;
            }
        }

        /// <summary>
        /// Brings the Outlook color categories in line with the category group selected by index.
        /// Categories match by trimmed, case-insensitive name; the name, color and shortcut of each
        /// match are updated, and missing categories are added. For EWS the master category list is
        /// changed and Update is sent; for RDO the session's categories are changed directly. Any
        /// exception becomes a warning and a false result.
        /// </summary>
        private bool runCategorySync()
        {
            bool result = false;
            try
            {
                // A negative group index turns the category sync off; the method then still
                // returns true.
                if (profile.SyncProperties.CategorySyncGroupIndex >= 0)
                {
                    OnProgressChanged(new StateChangedEventArgs($"Starte Farbkategorien-Synchronisation...", 0, 1));
                    var syncList = CategoriesSyncProperties.GetCategoryListFromIndex(profile.SyncProperties.CategorySyncGroupIndex);
                    var olSessionProp = this.profile.OutlookConnection;
                    if (olSessionProp.Logon == LogonMethod.ExchangeWebServiceLogon)
                    {
                        var ewsMasterCategories = MasterCategoryList.Bind(EwsConnector.GetService(olSessionProp));

                        var newCategories = new List<OutlookSyncDb.CategoriesSync.Category>();
                        var changed = false;
                        foreach (var syncCategory in syncList)
                        {
                            // Example: a sync entry "Work" matches an existing entry "work " and
                            // renames it to "Work", because the names differ as written.
                            var category = ewsMasterCategories.Categories.FirstOrDefault(x => String.Compare(x.Name?.Trim(), syncCategory.Name?.Trim(), true) == 0);
                            if (category != null)
                            {
                                if(syncCategory.Name != category.Name)
                                {
                                    category.Name = syncCategory.Name;
                                    changed = true;
                                }
                                if (syncCategory.ColorNumber != category.ColorNumber)
                                {
                                    category.Color = (OutlookSyncDb.CategoriesSync.CategoryColor)syncCategory.ColorNumber;
                                    changed = true;
                                }
                                if (syncCategory.KeyboardShortcut != category.KeyboardShortcut)
                                {
                                    category.KeyboardShortcut = syncCategory.KeyboardShortcut;
                                    changed = true;
                                }
                            }
                            else
                            {
                                newCategories.Add(new OutlookSyncDb.CategoriesSync.Category { Name = syncCategory.Name, ColorNumber = syncCategory.ColorNumber, KeyboardShortcut = syncCategory.KeyboardShortcut });
                            }
                        }
                        // New categories are added only after the loop, so the matching above runs
                        // against the list as it was bound.
                        foreach (var cat in newCategories)
                        {
                            ewsMasterCategories.Categories.Add(new OutlookSyncDb.Ews.Category { Name = cat.Name, Color = (OutlookSyncDb.CategoriesSync.CategoryColor)cat.ColorNumber, KeyboardShortcut = cat.KeyboardShortcut });
                            changed = true;
                        }
                        // Update is sent only when a match changed or a category was added.
                        if (changed)
                            ewsMasterCategories.Update();
                    }
                    else
                    {
                        var rdoMasterCategories = RdoConnector.GetSession(olSessionProp).Categories;
                        // The RDO categories are read into the shared category type so that colors
                        // and shortcuts compare in the sync list's terms. The query is lazy and is
                        // read again on each lookup.
                        var allItems = rdoMasterCategories.Cast<RDOCategory>().Select(x => new OutlookSyncDb.CategoriesSync.Category { Name = x.Name, ColorNumberFromRdo = x.Color, KeyboardShortcut = (CategoryKeyboardShortcut)(byte)x.ShortcutKey });

                        var newCategories = new List<OutlookSyncDb.CategoriesSync.Category>();
                        foreach (var syncCategory in syncList)
                        {
                            var category = allItems.FirstOrDefault(x => String.Compare(x.Name?.Trim(), syncCategory.Name?.Trim(), true) == 0);
                            if (category != null)
                            {
                                if(syncCategory.Name != category.Name)
                                    rdoMasterCategories[category.Name].Name = syncCategory.Name;
                                // RDO color numbers are the sync color numbers plus one, with -1
                                // kept as -1: color 0 becomes RDO color 1, and -1 stays -1.
                                if (syncCategory.ColorNumber != category.ColorNumber)
                                    rdoMasterCategories[category.Name].Color = (rdoCategoryColor)(syncCategory.ColorNumber == -1 ? -1 : syncCategory.ColorNumber + 1);
                                if (syncCategory.KeyboardShortcut != category.KeyboardShortcut)
                                    rdoMasterCategories[category.Name].ShortcutKey = (rdoCategoryShortcutKey)syncCategory.KeyboardShortcut;
                            }
                            else
                            {
                                newCategories.Add(new OutlookSyncDb.CategoriesSync.Category { Name = syncCategory.Name, ColorNumber = syncCategory.ColorNumber, KeyboardShortcut = syncCategory.KeyboardShortcut });
                            }
                        }
                        foreach (var cat in newCategories)
                        {
                            // New RDO categories are created with the same color mapping.
                            rdoMasterCategories.Add(cat.Name, (rdoCategoryColor)(cat.ColorNumber == -1 ? -1 : cat.ColorNumber + 1), (rdoCategoryShortcutKey)cat.KeyboardShortcut);
                        }
                    }
                }
                // Also reached when the category sync is off.
                result = true;
            }
            catch(System.Exception ex)
            {
                OnProgressChanged(new StateChangedEventArgs($"Fehler bei der Farbkategorien-Synchronisation!\r\n{LogWriter.GetErrorDescription(ex)}", 1, 1, MessageType.Warning));
                result = false;
            }
            // The completion message is raised after success and after failure alike.
            OnProgressChanged(new StateChangedEventArgs($"Farbkategorien-Synchronisation abgeschlossen", 1, 1));
            return result;
        }

        /// <summary>
        /// New items go first, so that masters created here already have state rows when the
        /// occurrence steps look them up by master id. Cancellation is checked between the steps.
        /// </summary>
        private void runToDbSteps()
        {
            saveNewItemsToDb();
            if (Cancelled) return;
            changeDbItems();
            if (Cancelled) return;
            deleteDbItems();
            if (Cancelled) return;
            saveNewOccurrencesToDb();
            if (Cancelled) return;
            saveChangedOccurrencesToDb();
            if (Cancelled) return;
            saveNewDeletedOccurrencesToDb();
            if (Cancelled) return;
            deleteOccurrencesToDb();
        }

        /// <summary>
        /// The steps run in a fixed order, with cancellation checked between them. Resets come
        /// before changes, and occurrence deletions come before occurrences are written.
        /// </summary>
        private void runToOutlookSteps()
        {
            saveNewItemsToOutlook();
            if (Cancelled) return;
            resetOccurrencesToOutlook();
            if (Cancelled) return;
            changeOutlookItems();
            if (Cancelled) return;
            deleteOutlookItems();
            if (Cancelled) return;
            deleteOccurrencesToOutlook();
            if (Cancelled) return;
            saveNewOrChangedOccurrencesToOutlook();
        }

        #region handle sync state db
        /// <summary>
        /// Removes every deleted and modified occurrence state row of one master in this profile
        /// and saves them in one call.
        /// </summary>
        private void updateSyncStateRemovedOccurrences(Guid masterId)
        {
            syncStateDataContext.DeletedOccurrenceItems.RemoveRange(syncStateDataContext.DeletedOccurrenceItems.Where(x => x.MasterId == masterId && x.ProfileId == profile.Uid));
            syncStateDataContext.ModifiedOccurrenceItems.RemoveRange(syncStateDataContext.ModifiedOccurrenceItems.Where(x => x.MasterId == masterId && x.ProfileId == profile.Uid));
            syncStateDataContext.SaveChanges();
        }

        /// <summary>
        /// Removes one occurrence state row by Id from the table that matches the item's runtime
        /// type; a row that is no longer present is ignored.
        /// </summary>
        private void updateSyncStateDeleteOccurences(IOccurrenceItem occurrenceItem)
        {
            if (occurrenceItem is DeletedOccurrenceItem)
            {
                var item = syncStateDataContext.DeletedOccurrenceItems.FirstOrDefault(x => x.Id == occurrenceItem.Id);
                if (item != null)
                {
                    syncStateDataContext.DeletedOccurrenceItems.Remove(item);
                    syncStateDataContext.SaveChanges();
                }
            }
            if (occurrenceItem is ModifiedOccurrenceItem)
            {
                var item = syncStateDataContext.ModifiedOccurrenceItems.FirstOrDefault(x => x.Id == occurrenceItem.Id);
                if (item != null)
                {
                    syncStateDataContext.ModifiedOccurrenceItems.Remove(item);
                    syncStateDataContext.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Creates the modified-occurrence state row when Id is 0, otherwise updates the row with
        /// that Id; First throws when that row is gone. All fields are overwritten, so an existing
        /// row takes the new key, hashes and position.
        /// </summary>
        private void updateSyncStateNewOrChangedOccurrence(int id, string dbItemPrimaryKey, int dbItemHashCode, int outlookItemHashCode, string outlookSourceKey, Guid masterId, int recurrenceIndex)
        {
            ModifiedOccurrenceItem item;
            if (id == 0)
            {
                item = new ModifiedOccurrenceItem();
                syncStateDataContext.ModifiedOccurrenceItems.Add(item);
            }
            else
            {
                item = syncStateDataContext.ModifiedOccurrenceItems.Where(x => x.Id == id).First();
            }
            item.DbItemHashCode = dbItemHashCode;
            item.DbItemPrimaryKey = dbItemPrimaryKey;
            item.OutlookItemHashCode = outlookItemHashCode;
            item.OutlookSourceKey = outlookSourceKey;
            item.MasterId = masterId;
            item.RecurrenceIndex = recurrenceIndex;
            item.ProfileId = profile.Uid;
            syncStateDataContext.SaveChanges();
        }

        /// <summary>
        /// The same create-or-update for deleted occurrences. It also removes any
        /// modified-occurrence row with the same master and index, so one occurrence is not
        /// recorded both ways, and it saves both changes together.
        /// </summary>
        private void updateSyncStateDeletedOccurrence(int id, string dbItemPrimaryKey, Guid masterId, int recurrenceIndex)
        {
            DeletedOccurrenceItem item;
            if (id == 0)
            {
                item = new DeletedOccurrenceItem();
                syncStateDataContext.DeletedOccurrenceItems.Add(item);
            }
            else
            {
                item = syncStateDataContext.DeletedOccurrenceItems.Where(x => x.Id == id).First();
            }
            item.DbItemPrimaryKey = dbItemPrimaryKey;
            item.MasterId = masterId;
            item.RecurrenceIndex = recurrenceIndex;
            item.ProfileId = profile.Uid;

            syncStateDataContext.ModifiedOccurrenceItems.RemoveRange(syncStateDataContext.ModifiedOccurrenceItems.Where(x => x.MasterId == masterId && x.RecurrenceIndex == recurrenceIndex && x.ProfileId == profile.Uid));

            syncStateDataContext.SaveChanges();
        }

        /// <summary>
        /// Creates the main sync-state row when Id is 0, otherwise overwrites all fields of the
        /// existing row, including the key and the Outlook identifiers.
        /// </summary>
        private void updateSyncStateNew(int id, string dbItemPrimaryKey, int dbItemHashCode, string outlookItemEntryId, int outlookItemHashCode, string outlookChangeKey, string outlookSourceKey, Guid? recurrenceMasterId, string convertedEMailMessageClass, bool? isRead, bool isOccurrences)
        {
            SyncItem item;
            if (id == 0)
            {
                item = new SyncItem();
                syncStateDataContext.SyncItems.Add(item);
            }
            else
            {
                item = syncStateDataContext.SyncItems.Where(x => x.Id == id).First();
            }
            item.DbItemHashCode = dbItemHashCode;
            item.DbItemPrimaryKey = dbItemPrimaryKey;
            item.OutlookChangeKey = outlookChangeKey;
            item.OutlookItemEntryId = outlookItemEntryId;
            item.OutlookItemHashCode = outlookItemHashCode;
            item.OutlookSourceKey = outlookSourceKey;
            item.RecurrenceMasterId = recurrenceMasterId;
            item.ConvertedEMailMessageClass = convertedEMailMessageClass;
            item.IsRead = isRead;
            item.ProfileId = profile.Uid;
            // Items with occurrences are typed HasOccurrences, all others Plain.
            item.Type = isOccurrences ? SyncItemType.HasOccurrences : SyncItemType.Plain;
            syncStateDataContext.SaveChanges();
        }

        /// <summary>
        /// Updates the hashes, change key, master id and read flag of an existing row; the key,
        /// entry id and source key stay as they are. First throws if the row is gone.
        /// </summary>
        private void updateSyncStateChange(int id, int dbItemHashCode, int outlookItemHashCode, string outlookChangeKey, Guid? recurrenceMasterId, bool? isRead)
        {
            SyncItem item = syncStateDataContext.SyncItems.Where(x => x.Id == id).First();
            item.DbItemHashCode = dbItemHashCode;
            item.OutlookChangeKey = outlookChangeKey;
            item.OutlookItemHashCode = outlookItemHashCode;
            item.RecurrenceMasterId = recurrenceMasterId;
            item.IsRead = isRead;
            item.ProfileId = profile.Uid;
            syncStateDataContext.SaveChanges();
        }

        /// <summary>
        /// Removing by query tolerates a missing row: nothing is removed, and SaveChanges has
        /// nothing to write.
        /// </summary>
        private void updateSyncStateDelete(int id)
        {
            var results = syncStateDataContext.SyncItems.Where(x => x.Id == id);
            syncStateDataContext.SyncItems.RemoveRange(results);
            syncStateDataContext.SaveChanges();
        }
        #endregion

        /// <summary>
        /// Watchdog for MAPI logons. It sleeps 600000 ms, that is ten minutes, then aborts the
        /// synchronizing thread if the Outlook connection has still not been established.
        /// Thread.Abort raises a ThreadAbortException in that thread.
        /// </summary>
        private void timeoutCheck()
        {
            Thread.Sleep(600000);
            // Once the connection is up, waking up changes nothing.
            if (!this.connectionEstablished && this.rdoConnectionThread != null)
                this.rdoConnectionThread.Abort();
        }

        #endregion

        /// <summary>
        /// Handlers run synchronously on the caller's thread.
        /// </summary>
        protected void OnProgressChanged(StateChangedEventArgs e)
        {
            if (ProgressChanged != null)
                ProgressChanged(this, e);
        }

        /// <summary>
        /// Only sets the flag. The running step finishes its current item and returns at the next
        /// check.
        /// </summary>
        public void CancelSync()
        {
            this.Cancelled = true;
        }

        /// <summary>
        /// Runs the whole synchronization on the calling thread. Failures before the steps, such as
        /// a disabled profile, license problems or connection errors, are thrown to the caller.
        /// Failures inside the steps are reported per item.
        /// </summary>
        public void Synchronize()
        {
            this.hasWarnings = false;
            // Read before any step, because changeOutlookItems and the end of the run depend on
            // it.
            resetSyncFlag = this.profile.GetResetCmd();

            if (!this.profile.Enabled)
                throw new System.Exception(string.Format(Resources.ProfileX0IsDeactivated, this.profile.ProfileName));

            #region check license
            // Only a valid or an evaluation license allows a run.
            var ls = Licensing.LicenseInfo.UniqueInstance.GetState(out var lsText);
            if(ls != Licensing.LicenseState.Valid && ls != Licensing.LicenseState.Evaluation)
            {
                throw new Licensing.LicenseInValidException(string.Format(Resources.LicenseNotValid, lsText));
            }

            // Without the public-folder feature, syncing a public-folder store with a mailbox
            // logon, or an EWS public folder, is refused.
            if((Licensing.LicenseInfo.UniqueInstance.LicensedFeatures & Shared.Features.PublicFolder) == 0)
            {
                if ((this.profile.OutlookConnection.Logon == LogonMethod.ExchangeMailboxLogon && this.profile.RdoFolder.StoreKind == StoreKind.skPublicFolders) ||
                    (this.profile.OutlookConnection.Logon == LogonMethod.ExchangeWebServiceLogon && this.profile.EwsFolder.IsPublicFolder))
                {
                    throw new Licensing.LicenseInValidException("Die Lizenz lässt keine Synchronisation von öffentlichen Ordnern zu.");
                }
            }
            #endregion

            this.OnProgressChanged(new StateChangedEventArgs(Resources.SyncStartHint, 0, 1));

            // For the MAPI logons, the current thread is recorded and the watchdog is started
            // before the connector is created.
            if ((this.profile.OutlookConnection.Logon == LogonMethod.OutlookDefaultLogon) || (this.profile.OutlookConnection.Logon == LogonMethod.OutlookProfileLogon) || (this.profile.OutlookConnection.Logon == LogonMethod.ExchangeMailboxLogon))
            {
                this.rdoConnectionThread = Thread.CurrentThread;
                var timeout = new Thread(this.timeoutCheck) { IsBackground = true };
                this.connectionEstablished = false;
                RdoConnector.CleanReferences();
                timeout.Start();
            }
            outlookConnector = new OutlookConnector(this.profile);
            // Set as soon as the connector's constructor returns, so the watchdog does nothing
            // when it wakes.
            this.connectionEstablished = true;

            // With this option, the run refuses to start while a process named OUTLOOK, compared
            // case-insensitively, runs in the same Windows session.
            if (this.profile.SyncProperties.MicrosoftCrmAdditionalUpdateSynchronization)
            {
                var currentSessionId = Process.GetCurrentProcess().SessionId;
                var processArr = Process.GetProcesses();
                foreach (var p in processArr)
                {
                    if (string.Compare(p.ProcessName, "OUTLOOK", true) == 0 && p.SessionId == currentSessionId)
                        throw new System.Exception(Resources.OutlookHasStartedThisIsNotPermittedAtMicro);
                }
            }

            // A categories-only run needs no data source, and a web-service run needs only the
            // schema helper. The database method opens the connection and reads the schema.
            if (this.Profile.SyncProperties.Direction == SyncDirection.OnlyCategoriesSync)
            {
                this.dbProvider = null;
                this.dbConn = null;
                this.cmdTextBuilder = null;
            }
            else if(this.Profile.DbConnectionMethod == DbConnectionMethod.Database)
            {
                this.dbProvider = DbProviderFactories.GetFactory(this.profile.DbConnection.DbProvider);
                this.dbConn = this.dbProvider.CreateConnection();
                this.dbConn.ConnectionString = this.profile.DbConnection.ConnectionStringDecryptedResolved;
                this.dbConn.Open();
                DbDataAdapter dataAdapter = this.dbProvider.CreateDataAdapter();
                var dtSchema = new DataTable();
                DbCommand selectCmd = this.dbConn.CreateCommand();
                if (TelteZa.SharedDb.Provider.SupportsCommandTimeout(this.profile.DbConnection.DbProvider))
                    selectCmd.CommandTimeout = Common.AppSettings.Default.DbCommandTimeout;
                if(this.profile.Table.UseUserdefinedSqlCommand)
                {
                    selectCmd.CommandText = this.profile.Table.UserdefinedSelectCommandResolved;
                }
                else
                {
                    selectCmd.CommandText = SqlCmdTextBuilder.GetSelectCmdMainTable(this.profile);
                }
                dataAdapter.SelectCommand = selectCmd;
                // AddWithKey brings key information into the schema table.
                dataAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                // The alternative way derives the schema by filling at most one data row, starting
                // at record 0, instead of calling FillSchema.
                if (profile.DbConnection.AlternativeDbSchemaComputing)
                    dataAdapter.Fill(0, 1, new[] {dtSchema});
                else
                    dataAdapter.FillSchema(dtSchema, SchemaType.Source);
                // The select must contain the key column, whose type drives getPrimaryKeyValue.
                this.pkDataType = dtSchema.Columns[this.profile.PkProperties.PrimaryKeyField.Name].DataType;
                this.cmdTextBuilder = new SqlCmdTextBuilder(this.profile, dtSchema);
                dbWebServiceSchemaHelper = null;
            }
            else if(this.Profile.DbConnectionMethod == DbConnectionMethod.WebService)
            {
                dbWebServiceSchemaHelper = new DbWebServiceSchemaHelper(this.profile);
                this.dbProvider = null;
                this.dbConn = null;
                this.cmdTextBuilder = null;
            }

            // A cancellation during connecting ends the run before the sync-state store is
            // touched.
            if (this.Cancelled)
                return;

            // The sync-state context is created only here, after the data source is ready; every
            // step and logErrorWarning depend on it.
            this.syncStateDataContext = new SyncStateDataContext(this.profile.SyncStateConnectionProperties);

            // Creates the profile's state store if needed, before any step reads or writes it.
            this.profile.CreateStateIfNeeded(this.syncStateDataContext);
            // Both runs the database steps before the Outlook steps. OnlyCategoriesSync matches no
            // case and goes straight to the category sync.
            switch (this.profile.SyncProperties.Direction)
            {
                case SyncDirection.Both:
                    this.runToDbSteps();
                    if (this.Cancelled)
                        return;
                    this.runToOutlookSteps();
                    if (this.Cancelled)
                        return;
                    break;
                case SyncDirection.FromOutlookToDb:
                    this.runToDbSteps();
                    if (this.Cancelled)
                        return;
                    break;
                case SyncDirection.FromDbToOutlook:
                    this.runToOutlookSteps();
                    if (this.Cancelled)
                        return;
                    break;
            }

            if (this.Cancelled)
                return;

            // Runs after the data steps for every direction, including categories-only runs.
            bool successCategories = runCategorySync();

            // The database connection is closed before the document import, which opens its own
            // SQL Server connection.
            if (dbConn != null)
                dbConn.Close();

            #region dokumentenimport
            // Optional document import. For every sync-state row, two text user properties of the
            // Outlook item are read: an id used to find files by name prefix in a base folder, and
            // a folder that is searched recursively. Matching Office and PDF files are imported as
            // annotation rows. A local SQL Server Compact database remembers each imported path
            // with its annotation id and write time.
            if (this.profile.AnnotationImportSettings != null && this.profile.AnnotationImportSettings.ImportOnNextSync)
            {
                this.OnProgressChanged(new StateChangedEventArgs("Dateien werden importiert...", 0, 1));
                // The tracking database sits in the profile folder, is named after the profile,
                // and is created on first use.
                var annotationImportDataContext =
                    new Oem.LorbeLor.AnnotationImportDataClassesDataContext(new System.Data.SqlServerCe.SqlCeConnection($"Data Source={Path.Combine(this.profile.ProfilePath, string.Format("{0}.AnnotaionImport.sdf", this.profile.ProfileName))}"));
                if (!annotationImportDataContext.DatabaseExists())
                    annotationImportDataContext.CreateDatabase();
                var importItems = annotationImportDataContext.ImportItem;
                var businessUnit = this.profile.AnnotationImportSettings.OwningBusinessUnit;
                var owningUser = this.profile.AnnotationImportSettings.OwningUser;
                var anoCvBasePath = this.profile.AnnotationImportSettings.AnoCVBasePath;
                var anoCvField = this.profile.AnnotationImportSettings.AnoCvField;
                var cvFolderField = this.profile.AnnotationImportSettings.CvFolderField;
                using (var connection = new SqlConnection(this.profile.DbConnection.ConnectionStringDecryptedResolved))
                {
                    connection.Open();
                    // One parameter object cannot belong to two commands, so the update gets its
                    // own parameters with the same names.
                    var pAnnotationId = new SqlParameter("@AnnotationId", SqlDbType.UniqueIdentifier);
                    var pObjectId = new SqlParameter("@ObjectId", SqlDbType.UniqueIdentifier);
                    var pOwningBusinessUnit = new SqlParameter("@OwningBusinessUnit", SqlDbType.UniqueIdentifier);
                    var pSubject = new SqlParameter("@Subject", SqlDbType.NVarChar);
                    var pNoteText = new SqlParameter("@NoteText", SqlDbType.NVarChar,-1);
                    var pMimeType = new SqlParameter("@MimeType", SqlDbType.NVarChar);
                    var pDocumentBody = new SqlParameter("@DocumentBody", SqlDbType.VarChar, -1);
                    var pCreatedOn = new SqlParameter("@CreatedOn", SqlDbType.DateTime);
                    var pCreatedBy = new SqlParameter("@CreatedBy", SqlDbType.UniqueIdentifier);
                    var pModifiedBy = new SqlParameter("@ModifiedBy", SqlDbType.UniqueIdentifier);
                    var pModifiedOn = new SqlParameter("@ModifiedOn", SqlDbType.DateTime);
                    var pOwnerId = new SqlParameter("@OwnerId", SqlDbType.UniqueIdentifier);
                    var pFileSize = new SqlParameter("@FileSize", SqlDbType.Int);
                    var pFileName = new SqlParameter("@FileName", SqlDbType.NVarChar);
                    var pFileSize2 = new SqlParameter("@FileSize", SqlDbType.Int);
                    var pDocumentBody2 = new SqlParameter("@DocumentBody", SqlDbType.VarChar, -1);
                    // ReSharper disable once InconsistentNaming
                    var pModifiedBy2 = new SqlParameter("@ModifiedBy", SqlDbType.UniqueIdentifier);
                    // ReSharper disable once InconsistentNaming
                    var pModifiedOn2 = new SqlParameter("@ModifiedOn", SqlDbType.DateTime);
                    var pAnnotationId2 = new SqlParameter("@AnnotationId", SqlDbType.UniqueIdentifier);
                    // Object type code, document flag, private flag and owner type are fixed
                    // values in the statement; the rest comes from parameters set once below or
                    // per file.
                    var insertAnnotationCmd =
                        new SqlCommand(
                            "INSERT INTO [dbo].[AnnotationBase] ([AnnotationId], [ObjectTypeCode], [ObjectId], [OwningBusinessUnit], [Subject], [IsDocument], [NoteText], [MimeType], [DocumentBody], [CreatedOn], [FileSize], [FileName], [CreatedBy], [IsPrivate], [ModifiedBy], [ModifiedOn], [OwnerId], [ObjectIdTypeCode], [OwnerIdType])"
                            + "VALUES(@AnnotationId, 2, @ObjectId, @OwningBusinessUnit, @Subject, 1, @NoteText, @MimeType, @DocumentBody, @CreatedOn, @FileSize, @FileName, @CreatedBy, 0, @ModifiedBy, @ModifiedOn, @OwnerId, 2, 8)",
                            connection);
                    var updateAnnotationCmd =
                        new SqlCommand(
                            "UPDATE [dbo].[AnnotationBase] SET [DocumentBody] = @DocumentBody, [FileSize] = @FileSize, [ModifiedBy] = @ModifiedBy, [ModifiedOn] = @ModifiedOn WHERE [AnnotationId] = @AnnotationId",
                            connection);
                    insertAnnotationCmd.Parameters.AddRange(new[]
                    {
                        pAnnotationId, pObjectId, pOwningBusinessUnit, pSubject, pNoteText, pMimeType, pDocumentBody,
                        pCreatedOn, pCreatedBy, pModifiedBy, pModifiedOn, pOwnerId, pFileSize, pFileName
                    });

                    updateAnnotationCmd.Parameters.AddRange(new[]
                        {pDocumentBody2, pModifiedBy2, pModifiedOn2, pFileSize2, pAnnotationId2});

                    // Owner, creator and business unit are the same for the whole import and are
                    // set once; NoteText is always NULL.
                    pOwningBusinessUnit.Value = businessUnit;
                    pCreatedBy.Value = owningUser;
                    pModifiedBy.Value = owningUser;
                    pModifiedBy2.Value = owningUser;
                    pOwnerId.Value = owningUser;
                    pNoteText.Value = DBNull.Value;



                    // One UTC time stamp serves as created and modified time and as the date in
                    // the subjects for the whole import.
                    var now = DateTime.Now.ToUniversalTime();
                    var connector = new OutlookConnector(this.profile);
                    var c = 0;
                    // Counts and walks every row of the state context's SyncItems.
                    var ic = syncStateDataContext.SyncItems.Count();
                    foreach (var item in syncStateDataContext.SyncItems)
                    {
                        string subject = string.Empty;
                        try
                        {
                            subject = $"Primärschlüssel: {item.DbItemPrimaryKey}";
                            // The Outlook item is opened from the stored key, entry id and source
                            // key. Once read, its subject replaces the key-based text used in
                            // error messages.
                            var outlookItem = connector.GetOutlookItem(new AnalysisItem() { DbItemPrimaryKey = item.DbItemPrimaryKey, OutlookItemEntryId = item.OutlookItemEntryId, OutlookSourceKey = item.OutlookSourceKey, Id = item.Id });
                            subject = outlookItem.Subject;
                            this.OnProgressChanged(new StateChangedEventArgs($"Importiere Dokumente für Kontakt {c + 1} von {ic}", c + 1, ic));
                            c++;
                            // The key must be GUID text; otherwise the constructor throws and the
                            // item is only logged.
                            pObjectId.Value = new Guid(item.DbItemPrimaryKey);
                            pCreatedOn.Value = now;
                            pModifiedOn.Value = now;
                            pModifiedOn2.Value = now;
                            var anoCVId = Convert.ToString(outlookItem.GetUserPropertyValue(new UserFieldProperties { Type = UserPropertyType.olText, Name = anoCvField }));
                            IEnumerable<Documents> documents = new List<Documents>();
                            // Without an id in the property, no prefix search happens and the list
                            // starts empty.
                            if (!string.IsNullOrEmpty(anoCVId))
                            {
                                documents = Directory.GetFiles(anoCvBasePath, $"{anoCVId}*.doc").Select(x => new Documents(x, "Ano-CV"))
                                    .Union(Directory.GetFiles(anoCvBasePath, $"{anoCVId}*.docx").Select(x => new Documents(x, "Ano-CV")))
                                    .Union(Directory.GetFiles(anoCvBasePath, $"{anoCVId}*.pdf").Select(x => new Documents(x, "Ano-CV")))
                                    .Union(Directory.GetFiles(anoCvBasePath, $"{anoCVId}*.ppt").Select(x => new Documents(x, "Ano-CV")))
                                    .Union(Directory.GetFiles(anoCvBasePath, $"{anoCVId}*.xls").Select(x => new Documents(x, "Ano-CV")))
                                    .Union(Directory.GetFiles(anoCvBasePath, $"{anoCVId}*.xlsx").Select(x => new Documents(x, "Ano-CV")))
                                    .Union(Directory.GetFiles(anoCvBasePath, $"{anoCVId}*.pptx").Select(x => new Documents(x, "Ano-CV")));
                            }
                            var cvFolderPath = Convert.ToString(outlookItem.GetUserPropertyValue(new UserFieldProperties { Type = UserPropertyType.olText, Name = cvFolderField }));
                            // A path that starts with the configured drive letter has its first
                            // two characters replaced by the configured UNC prefix, so X:\CV\A
                            // becomes the prefix followed by \CV\A.
                            if (!string.IsNullOrEmpty(cvFolderPath) && cvFolderPath.StartsWith(this.profile.AnnotationImportSettings.DriveLetter))
                            {
                                cvFolderPath = $"{this.profile.AnnotationImportSettings.UncPathForDriveLetter}{cvFolderPath.Substring(2)}";
                            }
                            // The folder is searched only if it exists, recursively, for the same
                            // seven extensions.
                            if (!string.IsNullOrEmpty(cvFolderPath) && Directory.Exists(cvFolderPath))
                            {
                                documents = documents.Union(
                                    Directory.GetFiles(cvFolderPath, "*.doc", SearchOption.AllDirectories).Select(x => new Documents(x, "CV"))
                                    .Union(Directory.GetFiles(cvFolderPath, "*.docx", SearchOption.AllDirectories).Select(x => new Documents(x, "CV")))
                                    .Union(Directory.GetFiles(cvFolderPath, "*.pdf", SearchOption.AllDirectories).Select(x => new Documents(x, "CV")))
                                    .Union(Directory.GetFiles(cvFolderPath, "*.ppt", SearchOption.AllDirectories).Select(x => new Documents(x, "CV")))
                                    .Union(Directory.GetFiles(cvFolderPath, "*.xls", SearchOption.AllDirectories).Select(x => new Documents(x, "CV")))
                                    .Union(Directory.GetFiles(cvFolderPath, "*.xlsx", SearchOption.AllDirectories).Select(x => new Documents(x, "CV")))
                                    .Union(Directory.GetFiles(cvFolderPath, "*.pptx", SearchOption.AllDirectories).Select(x => new Documents(x, "CV"))));
                            }
                            foreach (var document in documents)
                            {
                                //check whether file is inserted or changed
                                var lastWriteTime = new FileInfo(document.FilePath).LastWriteTime;
                                // Files are tracked by exact path. An unknown path inserts a new
                                // annotation with a new id, plus a tracking row. A known path with
                                // a newer write time updates the body, size and modified fields.
                                // All others are left alone.
                                var exisitingItem = importItems.FirstOrDefault(x => x.FilePath == document.FilePath);
                                if (exisitingItem == null)
                                {
                                    var annotationId = Guid.NewGuid();
                                    pAnnotationId.Value = annotationId;
                                    pSubject.Value = $"{document.SubjectPrefix} {now:dd.MM.yyyy} {Path.GetFileName(document.FilePath)}";
                                    Documents.GetDataFromFile(document.FilePath, out var file, out var fileSize);
                                    pDocumentBody.Value = file;
                                    pFileSize.Value = fileSize;
                                    pFileName.Value = Path.GetFileName(document.FilePath);
                                    pMimeType.Value = document.MimeType;
                                    insertAnnotationCmd.ExecuteNonQuery();
                                    importItems.InsertOnSubmit(new Oem.LorbeLor.ImportItem() { AnnotationId = annotationId, ImportDate = now, FilePath = document.FilePath, LastWriteTime = lastWriteTime });
                                    annotationImportDataContext.SubmitChanges();
                                }
                                else if (lastWriteTime > exisitingItem.LastWriteTime)
                                {
                                    pAnnotationId2.Value = exisitingItem.AnnotationId;
                                    Documents.GetDataFromFile(document.FilePath, out var file, out var fileSize);
                                    pDocumentBody2.Value = file;
                                    pFileSize2.Value = fileSize;
                                    updateAnnotationCmd.ExecuteNonQuery();
                                    exisitingItem.LastWriteTime = lastWriteTime;
                                    annotationImportDataContext.SubmitChanges();
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Import errors are logged per item and never stop the run.
                            profile.LogWriter.WriteWithRef($"{string.Format(Resources.ErrorAnnotationImport, subject)}", ex, EventIdType.AnnotationFileImportError);
                        }
                        if (Cancelled)
                            return;
                    }
                }
                OnProgressChanged(new StateChangedEventArgs("Dateien-Import abgeschlossen", 1, 1));
            }
            #endregion

            // At log levels above 2, the analyser writes its debug log.
            if (Common.AppSettings.Default.LogLevel > 2)
                analyser.WriteDebugLog();

            // The ICS state is saved when the analysis produced sync data and no blocking warning
            // occurred, or when there is no sync data. EWS and ICS profiles also pass the source
            // keys created in Outlook.
            if((analyser.HasSyncData && !this.hasWarnings) || string.IsNullOrEmpty(analyser.SyncData))
            {
                if (this.profile.OutlookConnection.OutlookConnectorType == Outlook.ConnectorType.Ews || profile.SyncProperties.UseICS)
                    this.profile.SaveIcsParameter(analyser.SyncData, newIcsOutlookItems);
                else
                    this.profile.SaveIcsParameter(analyser.SyncData, null);
            }

            // Full resets delete the sync state after the run, and the key-write reset is cleared
            // to None.
            if(resetSyncFlag == ResetSyncFlag.OutlookItems || resetSyncFlag == ResetSyncFlag.DbItems || resetSyncFlag == ResetSyncFlag.BothSides)
                this.profile.DeleteSyncState();
            if (resetSyncFlag == ResetSyncFlag.WritePkToOutlook)
                this.profile.SetResetCmd(ResetSyncFlag.None, false);

            // A failed category sync counts as a warning for the Warning property. isDone is set
            // last, so a return caused by cancellation or an exception leaves IsDone false.
            outlookConnector.LogoffSession();
            if (!successCategories)
                hasWarnings = true;
            this.isDone = true;
        }
    }
}
