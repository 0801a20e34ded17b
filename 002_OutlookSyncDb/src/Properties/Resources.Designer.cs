namespace OutlookSyncDb.Properties
{
    /// <summary>
    /// Die Texte des Programms (Resources.resx).
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("OutlookSyncDb.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string Access2003 => ResourceManager.GetString("Access2003", Culture);
        internal static string Access2007 => ResourceManager.GetString("Access2007", Culture);
        internal static string AdConnectionCoosed => ResourceManager.GetString("AdConnectionCoosed", Culture);
        internal static string Alle => ResourceManager.GetString("Alle", Culture);
        internal static string AnalyseCancel => ResourceManager.GetString("AnalyseCancel", Culture);
        internal static string AnalyseCleanStateFile => ResourceManager.GetString("AnalyseCleanStateFile", Culture);
        internal static string AnalyseCountResult => ResourceManager.GetString("AnalyseCountResult", Culture);
        internal static string AnalyseCountSumDb => ResourceManager.GetString("AnalyseCountSumDb", Culture);
        internal static string AnalyseCountSumOutlook => ResourceManager.GetString("AnalyseCountSumOutlook", Culture);
        internal static string AnalyseDbCountDes => ResourceManager.GetString("AnalyseDbCountDes", Culture);
        internal static string AnalyseDetermineChangeDbItems => ResourceManager.GetString("AnalyseDetermineChangeDbItems", Culture);
        internal static string AnalyseDetermineChangeOutlookItems => ResourceManager.GetString("AnalyseDetermineChangeOutlookItems", Culture);
        internal static string AnalyseDetermineDeleteDbItems => ResourceManager.GetString("AnalyseDetermineDeleteDbItems", Culture);
        internal static string AnalyseDetermineDeleteOutlookItems => ResourceManager.GetString("AnalyseDetermineDeleteOutlookItems", Culture);
        internal static string AnalyseDetermineItemsDone => ResourceManager.GetString("AnalyseDetermineItemsDone", Culture);
        internal static string AnalyseDetermineNewDbItems => ResourceManager.GetString("AnalyseDetermineNewDbItems", Culture);
        internal static string AnalyseDetermineNewOutlookItems => ResourceManager.GetString("AnalyseDetermineNewOutlookItems", Culture);
        internal static string AnalyseDone => ResourceManager.GetString("AnalyseDone", Culture);
        internal static string AnalyseError => ResourceManager.GetString("AnalyseError", Culture);
        internal static string AnalyseOutlookCountDes => ResourceManager.GetString("AnalyseOutlookCountDes", Culture);
        internal static string AnalyseReadDbElementX => ResourceManager.GetString("AnalyseReadDbElementX", Culture);
        internal static string AnalyseReadDbElements => ResourceManager.GetString("AnalyseReadDbElements", Culture);
        internal static string AnalyseReadIcsData => ResourceManager.GetString("AnalyseReadIcsData", Culture);
        internal static string AnalyseReadOutlookElementX => ResourceManager.GetString("AnalyseReadOutlookElementX", Culture);
        internal static string AnalyseReadOutlookElements => ResourceManager.GetString("AnalyseReadOutlookElements", Culture);
        internal static string AnalyseReadPrevElements => ResourceManager.GetString("AnalyseReadPrevElements", Culture);
        internal static string AnalyseStart => ResourceManager.GetString("AnalyseStart", Culture);
        internal static string AnalyseStartLog => ResourceManager.GetString("AnalyseStartLog", Culture);
        internal static string AnalyseXFromYElementsMoreChangesAvailable => ResourceManager.GetString("AnalyseXFromYElementsMoreChangesAvailable", Culture);
        internal static string AnalyseXfromY => ResourceManager.GetString("AnalyseXfromY", Culture);
        internal static string ApplicationError => ResourceManager.GetString("ApplicationError", Culture);
        internal static string AttachementFilePathInfo => ResourceManager.GetString("AttachementFilePathInfo", Culture);
        internal static string AttachmentFileNotFound => ResourceManager.GetString("AttachmentFileNotFound", Culture);
        internal static string BeginAnalysis => ResourceManager.GetString("BeginAnalysis", Culture);
        internal static string ChangeSyncStateDbHint => ResourceManager.GetString("ChangeSyncStateDbHint", Culture);
        internal static string ChangedConfigHint => ResourceManager.GetString("ChangedConfigHint", Culture);
        internal static string ChangedConfigQuestionHeader => ResourceManager.GetString("ChangedConfigQuestionHeader", Culture);
        internal static string ChildProfileWarning => ResourceManager.GetString("ChildProfileWarning", Culture);
        internal static string CloseWithoutSave => ResourceManager.GetString("CloseWithoutSave", Culture);
        internal static string ContactPhotoError => ResourceManager.GetString("ContactPhotoError", Culture);
        internal static string ControlDataSave => ResourceManager.GetString("ControlDataSave", Culture);
        internal static string DbFieldsRead => ResourceManager.GetString("DbFieldsRead", Culture);
        internal static string DeleteDynStateHint => ResourceManager.GetString("DeleteDynStateHint", Culture);
        internal static string DeleteFlagReset => ResourceManager.GetString("DeleteFlagReset", Culture);
        internal static string DiscoverSqlError => ResourceManager.GetString("DiscoverSqlError", Culture);
        internal static string DoInitSql => ResourceManager.GetString("DoInitSql", Culture);
        internal static string DynProfileDbConfigured => ResourceManager.GetString("DynProfileDbConfigured", Culture);
        internal static string DynProfileMgtDbConfigured => ResourceManager.GetString("DynProfileMgtDbConfigured", Culture);
        internal static string DynamicMultiDataSource => ResourceManager.GetString("DynamicMultiDataSource", Culture);
        internal static string EditionEnterprise => ResourceManager.GetString("EditionEnterprise", Culture);
        internal static string EnterpriseUnlimited => ResourceManager.GetString("EnterpriseUnlimited", Culture);
        internal static string ErrorAnnotationImport => ResourceManager.GetString("ErrorAnnotationImport", Culture);
        internal static string ErrorConnectionDynProfileControlData => ResourceManager.GetString("ErrorConnectionDynProfileControlData", Culture);
        internal static string ErrorContactPicture => ResourceManager.GetString("ErrorContactPicture", Culture);
        internal static string ErrorRemoveContactPicture => ResourceManager.GetString("ErrorRemoveContactPicture", Culture);
        internal static string ErrorSilentSync => ResourceManager.GetString("ErrorSilentSync", Culture);
        internal static string EvalVersion => ResourceManager.GetString("EvalVersion", Culture);
        internal static string Excel2003 => ResourceManager.GetString("Excel2003", Culture);
        internal static string Excel2007 => ResourceManager.GetString("Excel2007", Culture);
        internal static string ExcelOrAccess => ResourceManager.GetString("ExcelOrAccess", Culture);
        internal static string Exchange2007OrHigherHint => ResourceManager.GetString("Exchange2007OrHigherHint", Culture);
        internal static string FeatureNotAvailable => ResourceManager.GetString("FeatureNotAvailable", Culture);
        internal static string FilterCountHint => ResourceManager.GetString("FilterCountHint", Culture);
        internal static string FirebirdProvider => ResourceManager.GetString("FirebirdProvider", Culture);
        internal static string IcsError => ResourceManager.GetString("IcsError", Culture);
        internal static string ImportPictureError => ResourceManager.GetString("ImportPictureError", Culture);
        internal static string InnerEx => ResourceManager.GetString("InnerEx", Culture);
        internal static string LicenseForX0 => ResourceManager.GetString("LicenseForX0", Culture);
        internal static string LicenseIsInsufficient2 => ResourceManager.GetString("LicenseIsInsufficient2", Culture);
        internal static string LicenseNotValid => ResourceManager.GetString("LicenseNotValid", Culture);
        internal static string LoadTableFieldsError => ResourceManager.GetString("LoadTableFieldsError", Culture);
        internal static string LoadTableListError => ResourceManager.GetString("LoadTableListError", Culture);
        internal static string LoadUserFieldsError => ResourceManager.GetString("LoadUserFieldsError", Culture);
        internal static string LogErrorSync => ResourceManager.GetString("LogErrorSync", Culture);
        internal static string MAPISessionForX0IsSuccessfullyConnected => ResourceManager.GetString("MAPISessionForX0IsSuccessfullyConnected", Culture);
        internal static string MSSQLServerProvider => ResourceManager.GetString("MSSQLServerProvider", Culture);
        internal static string MailBodyAnalyseError => ResourceManager.GetString("MailBodyAnalyseError", Culture);
        internal static string MailBodySyncError => ResourceManager.GetString("MailBodySyncError", Culture);
        internal static string MailSubjectSynError => ResourceManager.GetString("MailSubjectSynError", Culture);
        internal static string MailSubjectSynWarnings => ResourceManager.GetString("MailSubjectSynWarnings", Culture);
        internal static string MailSubjectSyncDone => ResourceManager.GetString("MailSubjectSyncDone", Culture);
        internal static string MsgBoxAttention => ResourceManager.GetString("MsgBoxAttention", Culture);
        internal static string MsgBoxComplete => ResourceManager.GetString("MsgBoxComplete", Culture);
        internal static string MsgBoxError => ResourceManager.GetString("MsgBoxError", Culture);
        internal static string MsgBoxHint => ResourceManager.GetString("MsgBoxHint", Culture);
        internal static string MsgBoxQuestion => ResourceManager.GetString("MsgBoxQuestion", Culture);
        internal static string MsgBoxWarning => ResourceManager.GetString("MsgBoxWarning", Culture);
        internal static string MsgInfoHeader => ResourceManager.GetString("MsgInfoHeader", Culture);
        internal static string MuchKeys => ResourceManager.GetString("MuchKeys", Culture);
        internal static string MySqlProvider => ResourceManager.GetString("MySqlProvider", Culture);
        internal static string NewProfilename => ResourceManager.GetString("NewProfilename", Culture);
        internal static string NoContactLinkLinkIdX => ResourceManager.GetString("NoContactLinkLinkIdX", Culture);
        internal static string NoControlData => ResourceManager.GetString("NoControlData", Culture);
        internal static string NoFieldsForExample => ResourceManager.GetString("NoFieldsForExample", Culture);
        internal static string NoFilterString => ResourceManager.GetString("NoFilterString", Culture);
        internal static string NoItemForEntryIdX => ResourceManager.GetString("NoItemForEntryIdX", Culture);
        internal static string NoKey => ResourceManager.GetString("NoKey", Culture);
        internal static string NoLinkedContactProfile => ResourceManager.GetString("NoLinkedContactProfile", Culture);
        internal static string NoPlaceholderSelected => ResourceManager.GetString("NoPlaceholderSelected", Culture);
        internal static string NoPrimaryKeyForExample => ResourceManager.GetString("NoPrimaryKeyForExample", Culture);
        internal static string NoRefIdLinked => ResourceManager.GetString("NoRefIdLinked", Culture);
        internal static string NoRestrictedProfileEditing => ResourceManager.GetString("NoRestrictedProfileEditing", Culture);
        internal static string NoTempAvailable => ResourceManager.GetString("NoTempAvailable", Culture);
        internal static string NotValidWithWebServices => ResourceManager.GetString("NotValidWithWebServices", Culture);
        internal static string OdbcProvider => ResourceManager.GetString("OdbcProvider", Culture);
        internal static string OleDbProvider => ResourceManager.GetString("OleDbProvider", Culture);
        internal static string OnlyApplyToNewDatabaseItemsHint => ResourceManager.GetString("OnlyApplyToNewDatabaseItemsHint", Culture);
        internal static string OpenAccessOrExcelTitle => ResourceManager.GetString("OpenAccessOrExcelTitle", Culture);
        internal static string OracleProvider => ResourceManager.GetString("OracleProvider", Culture);
        internal static string OutlookHasStartedThisIsNotPermittedAtMicro => ResourceManager.GetString("OutlookHasStartedThisIsNotPermittedAtMicro", Culture);
        internal static string ParaConstDynParaDescription => ResourceManager.GetString("ParaConstDynParaDescription", Culture);
        internal static string ParaConstMaxCountDescription => ResourceManager.GetString("ParaConstMaxCountDescription", Culture);
        internal static string ParaConstOffsetDescription => ResourceManager.GetString("ParaConstOffsetDescription", Culture);
        internal static string ParaConstPkDescription => ResourceManager.GetString("ParaConstPkDescription", Culture);
        internal static string ParaConstPreInitDescription => ResourceManager.GetString("ParaConstPreInitDescription", Culture);
        internal static string ParaConstXPathDataDescription => ResourceManager.GetString("ParaConstXPathDataDescription", Culture);
        internal static string ParaConstXPathInitDescription => ResourceManager.GetString("ParaConstXPathInitDescription", Culture);
        internal static string ParaConstXPathPostInsertDescription => ResourceManager.GetString("ParaConstXPathPostInsertDescription", Culture);
        internal static string ParentProfileWarning => ResourceManager.GetString("ParentProfileWarning", Culture);
        internal static string PrimaryKeyWithSequenzHint => ResourceManager.GetString("PrimaryKeyWithSequenzHint", Culture);
        internal static string ProfileIsInUseError => ResourceManager.GetString("ProfileIsInUseError", Culture);
        internal static string ProfileNotcomplete => ResourceManager.GetString("ProfileNotcomplete", Culture);
        internal static string ProfileUnlock => ResourceManager.GetString("ProfileUnlock", Culture);
        internal static string ProfileX0IsDeactivated => ResourceManager.GetString("ProfileX0IsDeactivated", Culture);
        internal static string RefIdNotPkAndNoTableWarning => ResourceManager.GetString("RefIdNotPkAndNoTableWarning", Culture);
        internal static string RelNoValidHint => ResourceManager.GetString("RelNoValidHint", Culture);
        internal static string RemoveCategoryInAllSessions => ResourceManager.GetString("RemoveCategoryInAllSessions", Culture);
        internal static string ResetCompleteHint => ResourceManager.GetString("ResetCompleteHint", Culture);
        internal static string ResetProfileQuestion => ResourceManager.GetString("ResetProfileQuestion", Culture);
        internal static string RestrictedParentEditing => ResourceManager.GetString("RestrictedParentEditing", Culture);
        internal static string RestrictedProfileEditing => ResourceManager.GetString("RestrictedProfileEditing", Culture);
        internal static string SearchResultIsNull => ResourceManager.GetString("SearchResultIsNull", Culture);
        internal static string SelectOnePrimaryKey => ResourceManager.GetString("SelectOnePrimaryKey", Culture);
        internal static string SelectPrimaryKey => ResourceManager.GetString("SelectPrimaryKey", Culture);
        internal static string SelectStatementWithIdentityQuestion => ResourceManager.GetString("SelectStatementWithIdentityQuestion", Culture);
        internal static string SelectTempRowError => ResourceManager.GetString("SelectTempRowError", Culture);
        internal static string SetResetFlagQuestion => ResourceManager.GetString("SetResetFlagQuestion", Culture);
        internal static string SqlCeProvider => ResourceManager.GetString("SqlCeProvider", Culture);
        internal static string StatusMovedBackSuccessfully => ResourceManager.GetString("StatusMovedBackSuccessfully", Culture);
        internal static string StdFieldDescription => ResourceManager.GetString("StdFieldDescription", Culture);
        internal static string StdFieldRel => ResourceManager.GetString("StdFieldRel", Culture);
        internal static string SuccessfullyConnectedToURLX0 => ResourceManager.GetString("SuccessfullyConnectedToURLX0", Culture);
        internal static string SureToDeleteAllQuestion => ResourceManager.GetString("SureToDeleteAllQuestion", Culture);
        internal static string SyncCancel => ResourceManager.GetString("SyncCancel", Culture);
        internal static string SyncDoneWarningWithDuration => ResourceManager.GetString("SyncDoneWarningWithDuration", Culture);
        internal static string SyncDoneWithDuration => ResourceManager.GetString("SyncDoneWithDuration", Culture);
        internal static string SyncErrorChangeDbItems => ResourceManager.GetString("SyncErrorChangeDbItems", Culture);
        internal static string SyncErrorChangeOccurrenceItem => ResourceManager.GetString("SyncErrorChangeOccurrenceItem", Culture);
        internal static string SyncErrorChangeOutlookItems => ResourceManager.GetString("SyncErrorChangeOutlookItems", Culture);
        internal static string SyncErrorNewOutlookItems => ResourceManager.GetString("SyncErrorNewOutlookItems", Culture);
        internal static string SyncErrorPrimaryKeyError => ResourceManager.GetString("SyncErrorPrimaryKeyError", Culture);
        internal static string SyncStartHint => ResourceManager.GetString("SyncStartHint", Culture);
        internal static string SyncStartLog => ResourceManager.GetString("SyncStartLog", Culture);
        internal static string SyncStateChangeDbItems => ResourceManager.GetString("SyncStateChangeDbItems", Culture);
        internal static string SyncStateChangeOutlookItems => ResourceManager.GetString("SyncStateChangeOutlookItems", Culture);
        internal static string SyncStateDeleteDbItems => ResourceManager.GetString("SyncStateDeleteDbItems", Culture);
        internal static string SyncStateDeleteOutlookItems => ResourceManager.GetString("SyncStateDeleteOutlookItems", Culture);
        internal static string SyncStateNewDbItems => ResourceManager.GetString("SyncStateNewDbItems", Culture);
        internal static string SyncStateNewOutlookItems => ResourceManager.GetString("SyncStateNewOutlookItems", Culture);
        internal static string Table => ResourceManager.GetString("Table", Culture);
        internal static string TempRowError => ResourceManager.GetString("TempRowError", Culture);
        internal static string TransmissionAlways => ResourceManager.GetString("TransmissionAlways", Culture);
        internal static string TransmissionNever => ResourceManager.GetString("TransmissionNever", Culture);
        internal static string TransmissionNew => ResourceManager.GetString("TransmissionNew", Culture);
        internal static string UnexpectedErrorInOutlookSyncDb => ResourceManager.GetString("UnexpectedErrorInOutlookSyncDb", Culture);
        internal static string UserDefRel => ResourceManager.GetString("UserDefRel", Culture);
        internal static string VersionX0 => ResourceManager.GetString("VersionX0", Culture);
        internal static string WarningExcelOleDb => ResourceManager.GetString("WarningExcelOleDb", Culture);
        internal static string WouldYouLikeCancelWithoutSaving => ResourceManager.GetString("WouldYouLikeCancelWithoutSaving", Culture);
        internal static string WrongCommandLineParameters => ResourceManager.GetString("WrongCommandLineParameters", Culture);
    }
}
