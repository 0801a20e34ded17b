// Stand-in for Redemption (RDO): the enumerations the program uses, plus the few Outlook-interop
// names (OlObjectClass, RecipType, MAPITags) that the program's RDO files use without an import.
// Values are those of the MAPI / Outlook object model.
namespace Redemption
{
    /// <summary>
    /// Only the calendar, contacts, journal, notes and tasks folders are defined in this stub.
    /// Redemption's enumeration also holds the mail folders, such as the inbox and deleted items.
    /// </summary>
    public enum rdoDefaultFolders
    {
        olFolderCalendar = 9, olFolderContacts = 10, olFolderJournal = 11, olFolderNotes = 12,
        olFolderTasks = 13
    }

    public enum rdoItemType
    {
        olMailItem = 0, olAppointmentItem = 1, olContactItem = 2, olTaskItem = 3, olJournalItem = 4,
        olNoteItem = 5, olPostItem = 6, olDistributionListItem = 7
    }

    public enum TxStoreKind
    {
        skUnknown = 0, skPstAnsi = 1, skPstUnicode = 2, skPrimaryExchangeMailbox = 3,
        skDelegateExchangeMailbox = 4, skPublicFolders = 5
    }

    public enum redDeleteFlags { dfSoftDelete = 0, dfMoveToDeletedItems = 1, dfHardDelete = 2 }

    /// <summary>
    /// Only by-value attachments are defined in this stub. Redemption also has the by-reference,
    /// embedded-item and OLE attachment types.
    /// </summary>
    public enum rdoAttachmentType { olByValue = 1 }

    public enum rdoUserPropertyType
    {
        olOutlookInternal = 0, olText = 1, olNumber = 3, olDateTime = 5, olYesNo = 6, olDuration = 7,
        olKeywords = 11, olPercent = 12, olCurrency = 14, olInteger = 20
    }

    public enum rdoFileUnderId
    {
        fuCustom = 0, fuLastFirst = 1, fuFirstLast = 2, fuCompany = 3, fuLastFirstCompany = 4,
        fuCompanyLastFirst = 5
    }

    public enum rdoGender { olUnspecified = 0, olFemale = 1, olMale = 2 }

    public enum rdoMailingAddress { olNone = 0, olHome = 1, olBusiness = 2, olOther = 3 }

    public enum rdoBusyStatus { olFree = 0, olTentative = 1, olBusy = 2, olOutOfOffice = 3, olWorkingElsewhere = 4 }

    public enum rdoMeetingStatus
    {
        olNonMeeting = 0, olMeeting = 1, olMeetingReceived = 3, olMeetingCanceled = 5, olMeetingReceivedAndCanceled = 7
    }

    public enum rdoNetMeetingType { olNetMeeting = 0, olNetShow = 1, olExchangeConferencing = 2 }

    public enum rdoRecurrenceState { olApptNotRecurring = 0, olApptMaster = 1, olApptOccurrence = 2, olApptException = 3 }

    public enum rdoRecurrenceType
    {
        olRecursDaily = 0, olRecursWeekly = 1, olRecursMonthly = 2, olRecursMonthNth = 3, olRecursYearly = 5, olRecursYearNth = 6
    }

    public enum rdoTaskStatus
    {
        olTaskNotStarted = 0, olTaskInProgress = 1, olTaskComplete = 2, olTaskWaiting = 3, olTaskDeferred = 4
    }

    public enum rdoNoteColor { olBlue = 0, olGreen = 1, olPink = 2, olYellow = 3, olWhite = 4 }

    public enum rdoSyncItemKind { sikChanged = 1, sikDeleted = 2, sikReadStatusChanged = 3 }

    public enum rdoCategoryColor
    {
        olCategoryColorNone = -1, olCategoryColorRed = 1, olCategoryColorOrange, olCategoryColorPeach,
        olCategoryColorYellow, olCategoryColorGreen, olCategoryColorTeal, olCategoryColorOlive,
        olCategoryColorBlue, olCategoryColorPurple, olCategoryColorMaroon, olCategoryColorLightSteel,
        olCategoryColorSteel, olCategoryColorLightGray, olCategoryColorGray, olCategoryColorBlack,
        olCategoryColorLightRed, olCategoryColorLightOrange, olCategoryColorLightPeach,
        olCategoryColorLightYellow, olCategoryColorLightGreen, olCategoryColorLightTeal,
        olCategoryColorLightOlive, olCategoryColorLightBlue, olCategoryColorLightPurple, olCategoryColorLightMaroon
    }

    public enum rdoCategoryShortcutKey
    {
        olCategoryShortcutKeyNone = 0, olCategoryShortcutKeyCtrlF2 = 2, olCategoryShortcutKeyCtrlF3,
        olCategoryShortcutKeyCtrlF4, olCategoryShortcutKeyCtrlF5, olCategoryShortcutKeyCtrlF6,
        olCategoryShortcutKeyCtrlF7, olCategoryShortcutKeyCtrlF8, olCategoryShortcutKeyCtrlF9,
        olCategoryShortcutKeyCtrlF10, olCategoryShortcutKeyCtrlF11, olCategoryShortcutKeyCtrlF12
    }

    // Outlook object-model names used by the program's RDO files without an import.
    public enum OlObjectClass
    {
        olAppointment = 26, olContact = 40, olDistributionList = 69, olJournal = 42, olMail = 43,
        olNote = 44, olPost = 45, olTask = 48
    }

    public enum RecipType { olOriginator = 0, olTo = 1, olCC = 2, olBCC = 3 }

    public enum MAPITags
    {
        PR_SOURCE_KEY = 0x65E00102, PR_CHANGE_KEY = 0x65E20102
    }
}
