/*
 * Holds the settings for one synchronized EWS folder: how the folder is located, its default item
 * type, and filters on sensitivity, date, age, category, journal type, recurrences and appointment
 * privacy. Several settings come as a fixed value plus a "Dyn" string. When the string is
 * non-empty, it is resolved through the owning Profile's GetResolvedValue, and the matching
 * "Resolved" property prefers it. Profile is excluded from XML serialization, so it has to be
 * assigned after loading before the resolved properties that use it are read.
 */
using System;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using OutlookSyncDb.Localization;
using OutlookSyncDb.Outlook;
#nullable enable
namespace OutlookSyncDb.SynchronizeProfile {
    public partial class EwsFolderProperties {
        /// <summary>
        /// Backing store for DefaultItemType. Its getter returns this only for folder methods other
        /// than DefaultFolder, SubFolder and PublicSubFolder, and Clear resets it to olMailItem.
        /// </summary>
        private OutlookItemType defaultItemType;
        /// <summary>
        /// Written only through the AgeFilter setter, which validates the format first.
        /// </summary>
        private string ageFilter;

        [XmlIgnore]
        public Profile? Profile { get; set; }

        public EwsFolderProperties() { }


        [LocalizedDescription("EwsFolderProperties_CustomerIdNotNullOrEmptyFilter")]
        public bool CustomerIdNotNullOrEmptyFilter { get; set; }

        /// <summary>
        /// For example, FolderId with an empty UniqueId fails the check below and falls through to
        /// the SubFolder comparison, so it reports false.
        /// </summary>
        public bool IsSet
        {
            get
            {
                // DefaultFolder needs nothing more. FolderId and PublicSubFolder are set only when UniqueId
                // is non-empty.
                if (FolderMethod != FolderResolveMethodEws.DefaultFolder)
                {
                    if ((FolderMethod == FolderResolveMethodEws.FolderId ||
                         FolderMethod == FolderResolveMethodEws.PublicSubFolder) &&
                        !string.IsNullOrEmpty(UniqueId))
                    {
                        return true;
                    }

                    // Any method other than DefaultFolder, FolderId or PublicSubFolder falls through to
                    // here, so SubFolder counts as set even without a UniqueId.
                    return FolderMethod == FolderResolveMethodEws.SubFolder;
                }

                return true;
            }
        }

        [LocalizedDescription("EwsFolderProperties_DisplayName")]
        public string DisplayName { get; set; }

        [LocalizedDescription("FolderProperties_SubFolderName")]
        public string SubFolderName { get; set; }

        /// <summary>
        /// Resolves through Profile on every read, even when SubFolderName is empty.
        /// </summary>
        public string SubFolderNameResolved => Profile.GetResolvedValue(SubFolderName);

        [LocalizedDescription("FolderProperties_FolderMethod")]
        public FolderResolveMethodEws FolderMethod { get; set; }

        public string UniqueId { get; set; }

        public bool IsPublicFolder { get; set; }

        public bool UseWellKnownFolderName { get; set; }

        [LocalizedDescription("EwsFolderProperties_WellKnowFolderName")]
        public DefaultFolderType WellKnowFolderName { get; set; }

        /// <summary>
        /// Resets only the item type, display name and unique id. FolderMethod, the well-known
        /// folder and every filter keep their values.
        /// </summary>
        public void Clear()
        {
            defaultItemType = OutlookItemType.olMailItem;
            DisplayName = string.Empty;
            UniqueId = string.Empty;
        }

        public OutlookItemType DefaultItemType
        {
            get
            {
                // For these three methods the item type follows WellKnowFolderName. A value given
                // to the setter is stored but has no effect until FolderMethod changes to another
                // method.
                if (FolderMethod == FolderResolveMethodEws.DefaultFolder || FolderMethod == FolderResolveMethodEws.SubFolder ||
                    FolderMethod == FolderResolveMethodEws.PublicSubFolder)
                    return WellKnowFolderName.GetDefaultItemType();

                return defaultItemType;
            }
            set { defaultItemType = value; }
        }

        [LocalizedDescription("EwsFolderProperties_SensitivityFilter")]
        public SensitivityFilterType SensitivityFilter { get; set; }

        [LocalizedDescription("EwsFolderProperties_DynSensitivityFilter")]
        public string? DynSensitivityFilter { get; set; }

        /// <summary>
        /// Yields a value only when the resolved text converts to an integer from 0 to 2. For
        /// example, "5" gives null, so SensitivityFilterResolved falls back to SensitivityFilter.
        /// Text that is not numeric makes Convert.ToInt32 throw, because nothing here catches it.
        /// </summary>
        private int? dynSensitivityFilterResolved
        {
            get
            {
                if (!string.IsNullOrEmpty(DynSensitivityFilter))
                {
                    var f = Convert.ToInt32(Profile.GetResolvedValue(DynSensitivityFilter));
                    if (f >= 0 && f <= 2)
                    {
                        return f;
                    }
                }

                return null;
            }
        }

        public SensitivityFilterType SensitivityFilterResolved
        {
            get
            {
                // An in-range dynamic value wins over the fixed SensitivityFilter.
                if (dynSensitivityFilterResolved != null)
                    return (SensitivityFilterType)dynSensitivityFilterResolved;

                return SensitivityFilter;
            }
        }

        public DateTime? DateFilterResolved
        {
            get
            {
                // Stays null unless the dynamic text parses, so an empty DynDateFilter or any
                // parse failure leads to DateFilter.
                var parsedDate = default(DateTime?);
                if (!string.IsNullOrEmpty(DynDateFilter))
                {
                    try
                    {
                        // Parsed with the invariant culture, so the resolved text is read the same
                        // way whatever the machine's regional settings are.
                        parsedDate = DateTime.Parse(
                            Profile.GetResolvedValue(DynDateFilter, false)
                            , System.Globalization.CultureInfo.InvariantCulture);
                    }
                    catch (Exception)
                    {
                    }
                }

                if (parsedDate != null)
                    return parsedDate;

                return DateFilter;
            }
        }

        [LocalizedDescription("EwsFolderProperties_CategoryFilter")]
        public string CategoryFilter { get; set; }

        [LocalizedDescription("EwsFolderProperties_CategoryFilterType")]
        public EwsCategoryFilterType CategoryFilterType { get; set; }


        [LocalizedDescription("EwsFolderProperties_DateFilter")]
        public DateTime? DateFilter { get; set; }

        public string? DynDateFilter { get; set; }

        /// <summary>
        /// Derived from RecurrencesMethod and not written to XML. It is true only for
        /// KeepOneOccurrence or AsOneTimeAppointment.
        /// </summary>
        [XmlIgnore]
        [LocalizedDescription("EwsFolderProperties_IgnoreRecurrences")]
        public bool IgnoreRecurrencesPattern => RecurrencesMethod == EwsRecurrencesMethod.KeepOneOccurrence ||
                                                RecurrencesMethod == EwsRecurrencesMethod.AsOneTimeAppointment;

        /// <summary>
        /// Mapped to the XML element "IgnoreRecurrences". Nothing in this class links it to
        /// RecurrencesMethod or IgnoreRecurrencesPattern.
        /// </summary>
        [XmlElement("IgnoreRecurrences")]
        public bool IgnoreRecurrencesOld { get; set; }

        [LocalizedDescription("EwsFolderProperties_AgeFilter")]
        public string AgeFilter
        {
            get { return ageFilter; }
            set
            {
                // Accepts only three forms: digits only (the empty string included), text wrapped
                // in '#' characters, or the literal "%now%". For example, "30" and "#Age#" are
                // stored, while "30d" throws.
                if (Regex.IsMatch(value, "^\\d*$") || Regex.IsMatch(value, "^#.+#$") || value == "%now%")
                {
                    ageFilter = value;
                }
                else
                    throw new ArgumentOutOfRangeException();
            }
        }

        public int AgeFilterResolved
        {
            get
            {
                // Empty and "%now%" both give 0. Anything else is resolved through Profile and
                // converted, and Convert.ToInt32 throws if the result is not numeric.
                if (!string.IsNullOrEmpty(AgeFilter) && AgeFilter != "%now%")
                    return Convert.ToInt32(Profile.GetResolvedValue(AgeFilter));
                return 0;
            }
        }

        [LocalizedDescription("EwsFolderProperties_JournalTypeFilter")]
        public JournalTypeFlag JournalTypeFilter { get; set; }

        [LocalizedDescription("EwsFolderProperties_RecurrenceToDate")]
        public DateTime? RecurrenceToDate { get; set; }

        [LocalizedDescription("EwsFolderProperties_RecurrencesMethod")]
        public EwsRecurrencesMethod RecurrencesMethod { get; set; }

        [LocalizedDescription("EwsFolderProperties_EwsMeetingWorkflowActive")]
        public bool EwsMeetingWorkflowActive { get; set; }

        [LocalizedDescription("EwsFolderProperties_FilterOtherOwnerMeetings")]
        public bool FilterOtherOwnerMeetings { get; set; }

        [LocalizedDescription("EwsFolderProperties_OrganizationMeetingsOwnerRegexPattern")]
        public string OrganizationMeetingsOwnerRegexPattern { get; set; }

        [LocalizedDescription("EwsFolderProperties_AppointmentPrivacy")]
        public AppointmentPrivacyType AppointmentPrivacy { get; set; }

        [XmlIgnore]
        public AppointmentPrivacyType AppointmentPrivacyResolved
        {
            get
            {
                // Unlike the sensitivity filter, there is no range check here, so any integer from
                // the dynamic value is cast straight to AppointmentPrivacyType.
                if (!string.IsNullOrEmpty(DynAppointmentPrivacy))
                    return (AppointmentPrivacyType)Convert.ToInt32(Profile.GetResolvedValue(DynAppointmentPrivacy));
                return AppointmentPrivacy;
            }
        }

        [LocalizedDescription("EwsFolderProperties_DynAppointmentPrivacy")]
        public string DynAppointmentPrivacy { get; set; }

        [LocalizedDescription("EwsFolderProperties_AlternativeAppointmentSubject")]
        public string? AlternativeAppointmentSubject { get; set; }


        [LocalizedDescription("EwsFolderProperties_AlternativeAppointmentLocation")]
        public string? AlternativeAppointmentLocation { get; set; }

        [LocalizedDescription("EwsFolderProperties_AlternativeAppointmentBody")]
        public string? AlternativeAppointmentBody { get; set; }

        [LocalizedDescription("EwsFolderProperties_RecurrenceFromDate")]
        public DateTime RecurrenceFromDate { get; set; } = new DateTime(2017, 1, 1);

        [LocalizedDescription("EwsFolderProperties_RecurrenceRange")]
        public int RecurrenceRange { get; set; } = 720;
    }
}
