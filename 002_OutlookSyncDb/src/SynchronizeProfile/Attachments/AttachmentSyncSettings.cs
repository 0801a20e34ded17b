/*
 * Describes how a profile's attachments map onto a database table and, for file-based storage,
 * onto disk paths, and builds the SELECT statements that read them. The field-name properties name
 * table columns, and the matching *IsSet flags decide which columns each query includes.
 * GetFileName takes a path from a folder column or from the data column, or generates one through
 * GetNewFileName. Placeholder substitution swaps a token for a real folder, and
 * GetPathWithPlaceholder reverses it. Profile must be assigned before most members are used, since
 * path resolution, logging, quoting and column lookup all go through it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Win32.TaskScheduler;
using OutlookSyncDb.Common;
using System.Data;
using TelteZa.SharedDb;
using OutlookSyncDb.Log;
using System.IO;
using OutlookSyncDb.Data;
using DevExpress.XtraEditors.DXErrorProvider;
using System.Xml.Serialization;
using OutlookSyncDb.Localization;

namespace OutlookSyncDb.SynchronizeProfile.Attachments
{
    public class AttachmentSyncSettings
    {
        /// <summary>
        /// Creates a web store settings object, so a new instance has non-null WebStoreSettings.
        /// </summary>
        public AttachmentSyncSettings()
        {
            WebStoreSettings = new AttachmentWebStoreSettings();
        }

        /// <summary>
        /// Excluded from XML serialization, so it must be assigned again after deserializing;
        /// RootAttachmentPathResolved, GetFileName's logging, GetColumns and the SQL builders all
        /// dereference it.
        /// </summary>
        [XmlIgnore]
        public Profile Profile { get; set; }

        public AttachmentWebStoreSettings WebStoreSettings { get; set; }

        [LocalizedDescription("AttachmentSyncSettings_SyncType")]
        public SyncType SyncType { get; set; }

        [LocalizedDescription("AttachmentSyncSettings_SyncBehaviour")]
        public AttachmentSyncBehaviour SyncBehaviour { get; set; }

        [LocalizedDescription("AttachmentSyncSettings_RootAttachmentPath")]
        public string RootAttachmentPath { get; set; }
        /// <summary>
        /// Passes the raw root path through the profile's resolver on every read; nothing is
        /// cached.
        /// </summary>
        public string RootAttachmentPathResolved { get { return Profile.GetResolvedValue(RootAttachmentPath); } }

        [LocalizedDescription("AttachmentSyncSettings_PathMethod")]
        public PathMethod PathMethod { get; set; }

        [LocalizedDescription("AttachmentSyncSettings_NumberField")]
        public string NumberField { get; set; }

        [LocalizedDescription("AttachmentSyncSettings_ContentIdField")]
        public string ContentIdField { get; set; }

        [LocalizedDescription("AttachmentSyncSettings_ContentLocationField")]
        public string ContentLocationField { get; set; }

        [LocalizedDescription("AttachmentSyncSettings_ContentTypeField")]
        public string ContentTypeField { get; set; }

        [LocalizedDescription("AttachmentSyncSettings_NameField")]
        public string NameField { get; set; }

        [LocalizedDescription("AttachmentSyncSettings_SizeField")]
        public string SizeField { get; set; }

        [LocalizedDescription("AttachmentSyncSettings_LastModifiedTimeField")]
        public string LastModifiedTimeField { get; set; }

        [LocalizedDescription("AttachmentSyncSettings_DataField")]
        public string DataField { get; set; }

        [LocalizedDescription("AttachmentSyncSettings_ItemKeyField")]
        public string ItemKeyField { get; set; }

        [LocalizedDescription("AttachmentSyncSettings_IsInlineField")]
        public string IsInlineField { get; set; }

        [LocalizedDescription("AttachmentSyncSettings_Table")]
        public TableOrView Table { get; set; }

        [LocalizedDescription("AttachmentSyncSettings_PathPlaceholder")]
        public AttachmentsPathPlaceholder PathPlaceholder { get; set; }

        [LocalizedDescription("AttachmentSyncSettings_FolderPath")]
        public string FolderPath { get; set; }

        [LocalizedDescription("AttachmentSyncSettings_TimestampField")]
        public string TimestampField { get; set; }

        [LocalizedDescription("AttachmentSyncSettings_SuppressDeleteInDb")]
        public bool SuppressDeleteInDb { get; set; }

        /// <summary>
        /// True only for FileSystem sync with a non-blank FolderPath; under other sync types the
        /// folder column is ignored even when it is named.
        /// </summary>
        public bool FolderPathIsSet { get { return !string.IsNullOrWhiteSpace(FolderPath) && SyncType == OutlookSyncDb.SynchronizeProfile.Attachments.SyncType.FileSystem; } }
        /// <summary>
        /// Each of these flags treats a null, empty or whitespace-only column name as not
        /// configured.
        /// </summary>
        public bool NumberFieldIsSet { get { return !string.IsNullOrWhiteSpace(NumberField); } }
        public bool ContentIdFieldIsSet { get { return !string.IsNullOrWhiteSpace(ContentIdField); } }
        public bool ContentLocationFieldIsSet { get { return !string.IsNullOrWhiteSpace(ContentLocationField); } }
        public bool ContentTypeFieldIsSet { get { return !string.IsNullOrWhiteSpace(ContentTypeField); } }
        public bool NameFieldIsSet { get { return !string.IsNullOrWhiteSpace(NameField); } }
        public bool SizeFieldIsSet { get { return !string.IsNullOrWhiteSpace(SizeField); } }
        public bool LastModifiedTimeFieldIsSet { get { return !string.IsNullOrWhiteSpace(LastModifiedTimeField); } }
        public bool DataFieldIsSet { get { return !string.IsNullOrWhiteSpace(DataField); } }
        public bool ItemKeyFieldIsSet { get { return !string.IsNullOrWhiteSpace(ItemKeyField); } }
        public bool IsInlineFieldIsSet { get { return !string.IsNullOrWhiteSpace(IsInlineField); } }
        public bool TimestampFieldIsSet { get { return !string.IsNullOrWhiteSpace(TimestampField); } }
        /// <summary>
        /// Any sync type other than Inactive counts as activated.
        /// </summary>
        public bool IsActivated { get { return SyncType != OutlookSyncDb.SynchronizeProfile.Attachments.SyncType.Inactive; } }

        /// <summary>
        /// Chooses the path source in priority order: folder column plus name column (FileSystem
        /// only), then the data column read as a full path, then a generated path. Returns null if
        /// combining the folder and name throws.
        /// </summary>
        public string GetFileName(DataRow attachmentDr)
        {
            string fileName = null;
            if (FolderPathIsSet)
            {
                // FolderPath holds a column name here; that column's value in the row is the
                // directory.
                string folderPath = attachmentDr[FolderPath].ToString();

                if (PathPlaceholder != null)
                {
                    // Expands the token, e.g. a stored value "%R%\a" with token "%R%" and folder
                    // "D:\files" gives "D:\files\a".
                    folderPath = folderPath.Replace(PathPlaceholder.PlaceHolderName, PathPlaceholder.FolderPath);
                }
                // Path.Combine throws on invalid path characters; the error is logged and fileName
                // stays null instead of propagating.
                try
                {
                    fileName = Path.Combine(folderPath, attachmentDr[NameField].ToString());
                }
                catch (Exception ex)
                {
                    Profile.LogWriter.WriteWithRef(string.Format("Der Dateiname {0} ist ungültig", attachmentDr[NameField]),
                        ex, EventIdType.AttachmentReadError);
                }
            }
            else if (DataFieldIsSet)
            {
                string filePathFromDataField = attachmentDr[DataField].ToString();

                if (PathPlaceholder != null)
                {
                    // Same token expansion as for the folder column, applied to the whole stored
                    // path.
                    fileName = filePathFromDataField.Replace(PathPlaceholder.PlaceHolderName, PathPlaceholder.FolderPath);
                }
                else
                {
                    fileName = filePathFromDataField;
                }
            }
            else
            {
                // No folder or data column is configured, so a new path is generated from the
                // row's item key value and name.
                fileName = GetNewFileName(attachmentDr[ItemKeyField], attachmentDr[NameField].ToString());
            }
            return fileName;
        }


        /// <summary>
        /// Builds root\[month\]key\name. The root is resolved through the profile and has its
        /// placeholder expanded, and the key and the name are passed through FileHelpers to strip
        /// invalid file-name characters. ToString is called on pkValue, so pkValue must not be
        /// null.
        /// </summary>
        public string GetNewFileName(object pkValue, string attachmentName)
        {
            string filePath;
            string rootPath;

            if (PathPlaceholder != null)
            {
                rootPath = RootAttachmentPathResolved.Replace(PathPlaceholder.PlaceHolderName, PathPlaceholder.FolderPath);
            }
            else
            {
                rootPath = RootAttachmentPathResolved;
            }

            switch (PathMethod)
            {
                case PathMethod.MonthPrimaryKeyFileName:
                    // Format "yyy_MM" prints a four-digit year in full, then an underscore and the
                    // two-digit month. DateTime.Now makes the folder depend on when this is
                    // called.
                    filePath = Path.Combine(rootPath, DateTime.Now.ToString("yyy_MM"),
                        FileHelpers.RemoveInvalidCharsFromFileName(pkValue.ToString()),
                        FileHelpers.RemoveInvalidCharsFromFileName(attachmentName));
                    break;
                // Every other PathMethod, including PrimaryKeyFileName, gives root\key\name, e.g.
                // root D:\att, key 17 and name a.pdf give D:\att\17\a.pdf.
                default:
                    filePath = Path.Combine(rootPath, FileHelpers.RemoveInvalidCharsFromFileName(pkValue.ToString()),
                        FileHelpers.RemoveInvalidCharsFromFileName(attachmentName));
                    break;
            }

            return filePath;
        }



        /// <summary>
        /// Inverse of the token expansion: every occurrence of the real folder path becomes the
        /// token. String.Replace matches case-sensitively, so a path that differs only in letter
        /// case is left unchanged.
        /// </summary>
        public string GetPathWithPlaceholder(string path)
        {
            if (PathPlaceholder != null)
            {
                return path.Replace(PathPlaceholder.FolderPath, PathPlaceholder.PlaceHolderName);
            }
            else return path;
        }

        /// <summary>
        /// Runs SELECT * on the table through DbStuctureAnalyser and returns the column names; any
        /// exception yields null, so callers must check for null.
        /// </summary>
        public string[] GetColumns()
        {
            try
            {
                return DbStuctureAnalyser.GetColumns(Profile.DbConnection.DbProvider,
                        Profile.DbConnection.ConnectionStringDecryptedResolved, GetSelectCmd(SelectCmdType.AllTableData),
                        AppSettings.Default.DbCommandTimeout).Select(x => x.Name).ToArray();
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Quotes the name, and the schema when present, with the connection's quote prefix and
        /// suffix. For example, quotes [ and ] with schema dbo and name Att give [dbo].[Att], or
        /// [Att] without a schema. Table must not be null.
        /// </summary>
        public string GetTableName()
        {
            string tableName;
            TableOrView dbTableOrView = Table;

            if (string.IsNullOrEmpty(dbTableOrView.Schema))
            {
                tableName = string.Format("{0}{2}{1}", Profile.DbConnection.ActualQuotePrefix,
                    Profile.DbConnection.ActualQuoteSuffix, dbTableOrView.Name);
            }
            else
            {
                tableName = string.Format("{0}{3}{1}.{0}{2}{1}", Profile.DbConnection.ActualQuotePrefix,
                    Profile.DbConnection.ActualQuoteSuffix, dbTableOrView.Name,
                    dbTableOrView.Schema);
            }
            return tableName;
        }

        /// <summary>
        /// Every type except AllTableData selects only the chosen columns, filters on the item key
        /// with the provider's positional parameter and orders by the number column.
        /// </summary>
        public string GetSelectCmd(SelectCmdType cmdType)
        {
            List<string> fieldNames = new List<string>();
            switch (cmdType)
            {
                // Name and key are always selected; size, modified time and timestamp are added
                // when configured.
                case SelectCmdType.ForHash:
                    {
                        fieldNames.Add(NameField);
                        fieldNames.Add(ItemKeyField);
                        if (SizeFieldIsSet)
                            fieldNames.Add(SizeField);
                        if (LastModifiedTimeFieldIsSet)
                            fieldNames.Add(LastModifiedTimeField);
                        if (TimestampFieldIsSet)
                            fieldNames.Add(TimestampField);

                        // With neither a modified-time nor a timestamp column, content columns are
                        // added instead.
                        if (!LastModifiedTimeFieldIsSet && !TimestampFieldIsSet)
                        {
                            // Reads the sync type through Profile.AttachmentSettings rather than
                            // this object's own SyncType; Inactive adds nothing.
                            switch (Profile.AttachmentSettings.SyncType)
                            {
                                case OutlookSyncDb.SynchronizeProfile.Attachments.SyncType.Db:
                                case OutlookSyncDb.SynchronizeProfile.Attachments.SyncType.ToLocalDbStore:
                                    // These two modes add the data column without checking
                                    // DataFieldIsSet.
                                    fieldNames.Add(DataField);
                                    break;
                                case SyncType.FileSystem:
                                    if (DataFieldIsSet)
                                        fieldNames.Add(DataField);
                                    if (FolderPathIsSet)
                                        fieldNames.Add(FolderPath);
                                    break;
                            }

                        }
                    }
                    break;
                case SelectCmdType.OnlyIndexes:
                    fieldNames.Add(NumberField);
                    break;
                // Adds each configured column in a fixed order and skips unset ones.
                case SelectCmdType.SelectedFields:
                    {
                        if (NameFieldIsSet)
                            fieldNames.Add(NameField);
                        if (ItemKeyFieldIsSet)
                            fieldNames.Add(ItemKeyField);
                        if (LastModifiedTimeFieldIsSet)
                            fieldNames.Add(LastModifiedTimeField);
                        if (DataFieldIsSet)
                            fieldNames.Add(DataField);
                        if (NumberFieldIsSet)
                            fieldNames.Add(NumberField);
                        if (SizeFieldIsSet)
                            fieldNames.Add(SizeField);
                        if (ContentIdFieldIsSet)
                            fieldNames.Add(ContentIdField);
                        if (ContentLocationFieldIsSet)
                            fieldNames.Add(ContentLocationField);
                        if (ContentTypeFieldIsSet)
                            fieldNames.Add(ContentTypeField);
                        if (IsInlineFieldIsSet)
                            fieldNames.Add(IsInlineField);
                        if (FolderPathIsSet)
                            fieldNames.Add(FolderPath);
                    }
                    break;
            }

            StringBuilder selectCmd = new StringBuilder("SELECT ");
            // Only AllTableData selects * without WHERE or ORDER BY; GetColumns relies on it.
            if (cmdType == SelectCmdType.AllTableData)
            {
                selectCmd.Append("*");
            }
            else
            {
                foreach (var fieldName in fieldNames)
                {
                    // Each column gets the quote prefix and suffix plus a trailing comma, e.g.
                    // [Name],[Key],
                    selectCmd.Append(string.Format("{1}{0}{2},", fieldName,
                    Profile.DbConnection.ActualQuotePrefix, Profile.DbConnection.ActualQuoteSuffix));
                }
                // Drops the last comma. If no column was added, as with SelectedFields and nothing
                // set, it removes the space after SELECT instead.
                selectCmd.Remove(selectCmd.Length - 1, 1);
            }
            selectCmd.Append(string.Format(" FROM {0}", GetTableName()));

            if (cmdType != SelectCmdType.AllTableData)
            {
                // The caller must bind the item key value to the provider's positional parameter
                // name supplied by SqlCmdTextBuilder.
                selectCmd.Append(string.Format(" WHERE {0}{2}{1} = {3}",
                Profile.DbConnection.ActualQuotePrefix, Profile.DbConnection.ActualQuoteSuffix, ItemKeyField, SqlCmdTextBuilder.GetPkPositionParameterName(Profile.DbConnection.DbProvider)));

                // Orders by the number column whether or not it is in the select list.
                selectCmd.Append(string.Format(" ORDER BY {0}{2}{1}",
                    Profile.DbConnection.ActualQuotePrefix, Profile.DbConnection.ActualQuoteSuffix, NumberField));
            }

            return selectCmd.ToString();
        }
    }

    /// <summary>
    /// Storage modes for attachment content; Inactive turns sync off through IsActivated, and
    /// FileSystem is the only mode in which the folder column applies.
    /// </summary>
    public enum SyncType
    {
        [LocalizedDescription("SyncType_Inactive")]
        [EnumDisplayText("Inaktiv")]
        Inactive,

        [LocalizedDescription("SyncType_DbField")]
        [EnumDisplayText("DB-Feld")]
        Db,

        [LocalizedDescription("SyncType_LocalDbToWebStore")]
        [EnumDisplayText("lokale DB-Feld -> WebStore")]
        ToLocalDbStore,

        [LocalizedDescription("SyncType_FileSystem")]
        [EnumDisplayText("Datei-System")]
        FileSystem
    }

    /// <summary>
    /// Two validation behaviours that, by their display texts, differ in whether deletion in the
    /// Outlook tables is allowed.
    /// </summary>
    public enum AttachmentSyncBehaviour
    {
        [LocalizedDescription("AttachmentSyncBehaviour_ValidateNoDelete")]
        [EnumDisplayText("Überprüfen: Kein löschen in Outlook-Tabellen")]
        ValidateNoDelete,

        [LocalizedDescription("AttachmentSyncBehaviour_ValidateAllowDelete")]
        [EnumDisplayText("Überprüfen: Löschen in Outlook-Tabellen zulassen")]
        ValidateAllowDelete
    }

    /// <summary>
    /// Layout of paths generated by GetNewFileName; the display texts show the resulting segments.
    /// </summary>
    public enum PathMethod
    {
        [LocalizedDescription("PathMethod_PrimaryKeyFileName")]
        [EnumDisplayText("{Wurzelpfad}\\{Primärschlüsselwert}\\{Dateiname}")]
        PrimaryKeyFileName,

        [LocalizedDescription("PathMethod_MonthPrimaryKeyFileName")]
        [EnumDisplayText("{Wurzelpfad}\\{aktuelles Monatsverzeichnis(JJJJ_MM)}\\{Primärschlüsselwert}\\{Dateiname}")]
        MonthPrimaryKeyFileName
    }

    /// <summary>
    /// Chooses the column set and clauses that GetSelectCmd builds.
    /// </summary>
    public enum SelectCmdType
    {
        OnlyIndexes,
        ForHash,
        AllTableData,
        SelectedFields
    }

    /// <summary>
    /// A token and the folder it stands for; GetFileName and GetNewFileName replace the token with
    /// FolderPath, and GetPathWithPlaceholder does the reverse.
    /// </summary>
    public class AttachmentsPathPlaceholder
    {
        [LocalizedDescription("AttachmentsPathPlaceholder_PlaceHolderName")]
        public string PlaceHolderName { get; set; }

        [LocalizedDescription("AttachmentsPathPlaceholder_FolderPath")]
        public string FolderPath { get; set; }
    }
}
