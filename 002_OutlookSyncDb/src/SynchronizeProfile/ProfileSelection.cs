/*
 * Describes which profiles to synchronize and what to do with them, and converts that choice to
 * and from two text forms. GetFromArgs reads command-line style arguments such as /sync /group
 * "Sales" /key 42. SyncArguments writes the same switches back in an order GetFromArgs can read.
 * GetFromRequestInput reads an "&"-separated string such as Sync=Group!Sales&Key=42. Kind picks
 * which of Uid, ProfileName or GroupName is the target, and the optional key and folder values
 * narrow it further. DisplayName and CommandDescription render the selection as text.
 */
using System.Linq;
using System.Text.RegularExpressions;

namespace OutlookSyncDb.SynchronizeProfile
{
    public class ProfileSelection : IProfileSelection
    {
        /// <summary>
        /// Defaults to synchronizing all profiles.
        /// </summary>
        public ProfileSelection()
        {
            this.Kind = SelectionKind.All;
            this.Command = SelectionCommand.Sync;
        }

        /// <summary>
        /// Display text for the selection; All uses a localized resource string, and an unlisted
        /// kind gives an empty string.
        /// </summary>
        public string DisplayName
        {
            get
            {
                switch (this.Kind)
                {
                    case SelectionKind.Profile: return this.ProfileName;
                    case SelectionKind.Uid: return this.Uid.ToString();
                    case SelectionKind.Group: return this.GroupName;
                    case SelectionKind.All: return Properties.Resources.Alle;
                    default: return string.Empty;
                }
            }
        }

        /// <summary>
        /// Builds a German summary. For example, Command Sync, Kind Group and GroupName "Sales"
        /// give: Synchronisation, Gruppe="Sales". Key and folder values are appended after the
        /// target whatever the command is.
        /// </summary>
        public string CommandDescription
        {
            get
            {
                string summary = null;

                switch (this.Command)
                {
                    case SelectionCommand.Sync:
                        summary = "Synchronisation";
                        break;
                    case SelectionCommand.ResetIcs:
                        summary = "Rücksetzen des ICS Status";
                        break;
                    default:
                        summary = "Kein gültiger Befehl angegeben";
                        break;
                }

                // With Command None only the invalid-command text is kept, without the target
                // part.
                if (this.Command != SelectionCommand.None)
                {
                    switch (this.Kind)
                    {
                        case SelectionKind.Profile:
                            summary += string.Format(", Profil=\"{0}\"", this.ProfileName);
                            break;
                        case SelectionKind.Group:
                            summary += string.Format(", Gruppe=\"{0}\"", this.GroupName);
                            break;
                        case SelectionKind.All:
                            summary += ", alle Profile";
                            break;
                        case SelectionKind.Uid:
                            summary += string.Format(", Uid={0}", this.Uid);
                            break;
                    }
                }

                if (!string.IsNullOrEmpty(this.DynDataKey))
                    summary += string.Format(", Schlüsselwert=\"{0}\"", this.DynDataKey);
                if (!string.IsNullOrEmpty(this.DynDataSourceKey))
                    summary += string.Format(", Datenquellen-Schlüsselwert=\"{0}\"", this.DynDataSourceKey);
                if (!string.IsNullOrEmpty(this.DbItemKey))
                    summary += string.Format(", Datenbankelement-Schlüsselwert=\"{0}\"", this.DbItemKey);
                if (!string.IsNullOrEmpty(this.FolderName))
                    summary += string.Format(", Ordnername=\"{0}\"", this.FolderName);

                return summary;
            }
        }

        /// <summary>
        /// Rebuilds the argument string GetFromArgs parses. For example, Kind Group, GroupName
        /// "Sales", Option OnlyNew and DynDataKey "42" give: /sync-onlynew /group "Sales" /key
        /// "42". Only one switch leads the string, so ResetIcs takes precedence over any Option.
        /// </summary>
        public string SyncArguments
        {
            get
            {
                string input = string.Empty;
                // The first switch gives the command, or the sync option, as GetFromArgs reads it.
                string commandArg = this.Command == SelectionCommand.ResetIcs ? resetIcsArg
                    : this.Option == SyncOption.NotNew ? syncArgNotNew
                    : this.Option == SyncOption.OnlyNew ? syncArgOnlyNew
                    : this.Option == SyncOption.IgnoreIcs ? syncArgIgnoreIcs : SyncArg;
                // Names and key values are wrapped in quotes; Guids are not.
                switch (this.Kind)
                {
                    case SelectionKind.Profile:
                        // A Profile selection that carries a Uid is written with /uid, so
                        // GetFromArgs reads it back as Kind Uid, not Profile.
                        if (this.Uid != System.Guid.Empty)
                        {
                            input = string.Format("{1} {2} {0}", this.Uid, commandArg, uidArg);
                        }
                        else
                        {
                            input = string.Format("{1} {2} \"{0}\"", this.ProfileName, commandArg, ProfileSelection.ProfileArg);
                        }
                        break;
                    case SelectionKind.Uid:
                        input = string.Format("{1} {2} {0}", this.Uid, commandArg, uidArg);
                        break;
                    case SelectionKind.Group:
                        input = string.Format("{1} {2} \"{0}\"", this.GroupName, commandArg, groupArg);
                        break;
                    // All needs no target switch; GetFromArgs then reads option pairs from args[1]
                    // on.
                    case SelectionKind.All:
                        input = commandArg;
                        break;
                }

                // Option pairs follow the target directly, matching the pair positions GetFromArgs
                // expects.
                if (!string.IsNullOrEmpty(this.DynDataSourceKey))
                    input = string.Format("{0} {1} \"{2}\"", input, dynDataSourceKeyArg, this.DynDataSourceKey);
                if (!string.IsNullOrEmpty(this.DynDataKey))
                    input = string.Format("{0} {1} \"{2}\"", input, dynDataPkKeyArg, this.DynDataKey);
                if (!string.IsNullOrEmpty(this.DbItemKey))
                    input = string.Format("{0} {1} \"{2}\"", input, dbItemKeyArg, this.DbItemKey);
                if (!string.IsNullOrEmpty(this.FolderName))
                    input = string.Format("{0} {1} \"{2}\"", input, folderNameArg, this.FolderName);

                // /commonsettings is appended after every pair, so it does not shift the pairs
                // GetFromArgs reads; GetFromArgs finds it at any position.
                if (this.UseCommonAppSettings)
                    input = string.Format("{0} {1}", input, ProfileSelection.UseCommonAppSettingsArg);

                return input;
            }
        }

        /// <summary>
        /// Protected setters: outside the class and subclasses these are set only through the
        /// constructors and the two static parse methods.
        /// </summary>
        public System.Guid Uid { get; protected set; }
        public string ProfileName { get; protected set; }
        public string GroupName { get; protected set; }
        public SelectionKind Kind { get; protected set; }
        public bool UseCommonAppSettings { get; protected set; }
        public SelectionCommand Command { get; protected set; }
        /// <summary>
        /// Optional narrowing values; null or empty means not given, and each maps to its own
        /// switch and value pair.
        /// </summary>
        public string DynDataSourceKey { get; set; }
        public string DynDataKey { get; set; }
        public SyncOption Option { get; set; }
        public string DbItemKey { get; set; }
        public string FolderName { get; set; }

        /// <summary>
        /// Expected layout: args[0] is the command, then "/uid|/group|/profile value", then
        /// "/option value" pairs from index 3 on, or from index 1 when no target is given. Returns
        /// null when args[0] is not a known command, unless args[1..2] name a target.
        /// </summary>
        public static ProfileSelection GetFromArgs(string[] args)
        {
            // Each check compares the whole argument case-insensitively, so "/SYNC" matches /sync,
            // while "/sync-notnew" matches only its own check.
            ProfileSelection repackInfo = null;
            if (args != null)
            {
                // "*" is accepted in place of /sync.
                if (args.Length >= 1 && (string.Compare(args[0], SyncArg, true) == 0 || args[0] == "*"))
                {
                    repackInfo = new ProfileSelection();
                }
                if (args.Length >= 1 && string.Compare(args[0], resetIcsArg, true) == 0)
                {
                    repackInfo = new ProfileSelection() { Command = SelectionCommand.ResetIcs };
                }
                if (args.Length >= 1 && string.Compare(args[0], syncArgNotNew, true) == 0)
                {
                    repackInfo = new ProfileSelection() { Option = SyncOption.NotNew };
                }
                if (args.Length >= 1 && string.Compare(args[0], syncArgOnlyNew, true) == 0)
                {
                    repackInfo = new ProfileSelection() { Option = SyncOption.OnlyNew };
                }
                if (args.Length >= 1 && string.Compare(args[0], syncArgIgnoreIcs, true) == 0)
                {
                    repackInfo = new ProfileSelection() { Option = SyncOption.IgnoreIcs };
                }
                // These branches replace the object created from args[0]. Its Command (ResetIcs)
                // and Option are copied over below.
                var first = repackInfo;
                // A target needs both the switch in args[1] and its value in args[2]; a malformed
                // Guid after /uid makes the Guid constructor throw a FormatException.
                if (args.Length >= 3)
                {
                    if (string.Compare(args[1], uidArg, true) == 0)
                    {
                        repackInfo = new ProfileSelection()
                        {
                            Kind = SelectionKind.Uid,
                            Uid = new System.Guid(args[2])
                        };
                    }
                    if (string.Compare(args[1], groupArg, true) == 0)
                    {
                        repackInfo = new ProfileSelection()
                        {
                            Kind = SelectionKind.Group,
                            GroupName = args[2]
                        };
                    }
                    if (string.Compare(args[1], ProfileArg, true) == 0)
                    {
                        repackInfo = new ProfileSelection()
                        {
                            Kind = SelectionKind.Profile,
                            ProfileName = args[2]
                        };
                    }
                }

                // When args[0] was a known command and a target followed, the target object takes
                // over command and option, so /resetics /uid followed by a Guid keeps ResetIcs.
                // When args[0] was unknown, the target object keeps the constructor default Sync.
                if (first != null && repackInfo != first)
                {
                    repackInfo.Command = first.Command;
                    repackInfo.Option = first.Option;
                }

                if (repackInfo != null)
                {
                    // Options are read in pairs starting at args[3]/args[4], or at args[1]/args[2]
                    // when no target replaced the object from args[0]. A flag with no value,
                    // such as /commonsettings placed before a pair, shifts every later pair out of
                    // alignment.
                    for (var ix = repackInfo == first ? 2 : 4; ix < args.Length; ix += 2)
                    {
                        // Example: /sync /group "Sales" /key 42 /foldername Inbox starts at ix 4,
                        // so args[3] and args[4] set DynDataKey to 42, and args[5] and args[6] set
                        // FolderName. Pairs with an unknown switch are passed over.
                        if (string.Compare(args[ix - 1], dynDataSourceKeyArg, true) == 0)
                            repackInfo.DynDataSourceKey = args[ix];
                        if (string.Compare(args[ix - 1], dynDataPkKeyArg, true) == 0)
                            repackInfo.DynDataKey = args[ix];
                        if (string.Compare(args[ix - 1], dbItemKeyArg, true) == 0)
                            repackInfo.DbItemKey = args[ix];
                        if (string.Compare(args[ix - 1], folderNameArg, true) == 0)
                            repackInfo.FolderName = args[ix];
                    }

                    // Matched anywhere in args, independent of the pair positions.
                    if (args.Any(x => string.Compare(x, ProfileSelection.UseCommonAppSettingsArg, true) == 0))
                    {
                        repackInfo.UseCommonAppSettings = true;
                    }
                }
            }
            return repackInfo;
        }

        /// <summary>
        /// Parses "&amp;"-separated Name=Value parts. Each value runs from its prefix to the next
        /// "&amp;" or the end and is used as matched, with no decoding in this method. A prefix
        /// only counts at the start or right after "&amp;", so "SourceKey=" is not read as "Key=".
        /// </summary>
        public static ProfileSelection GetFromRequestInput(string input)
        {
            if (input != null)
            {
                ProfileSelection syncInfo = null;
                // Sync=All must be the whole input. With anything more, as in Sync=All&Key=1, no
                // target pattern matches either and null is returned.
                if (string.Compare(input, syncAllCommand, true) == 0)
                {
                    syncInfo = new ProfileSelection();
                }
                var matchGroup = Regex.Match(input, string.Format("(?<=(^|&){0}).*?(?=&|$)", syncGroupPrefix), RegexOptions.IgnoreCase);
                var matchProfileName = Regex.Match(input, string.Format("(?<=(^|&){0}).*?(?=&|$)", syncProfileNamePrefix), RegexOptions.IgnoreCase);
                var matchUid = Regex.Match(input, string.Format("(?<=(^|&){0}).*?(?=&|$)", syncUidPrefix), RegexOptions.IgnoreCase);
                // Checked in the order group, profile, uid, each replacing the previous object, so
                // when several are present Uid wins, then Profile. A malformed Guid after
                // Sync=Uid! throws a FormatException.
                if (matchGroup.Success)
                {
                    syncInfo = new ProfileSelection()
                    {
                        Kind = SelectionKind.Group,
                        GroupName = matchGroup.Value
                    };
                }
                if (matchProfileName.Success)
                {
                    syncInfo = new ProfileSelection()
                    {
                        Kind = SelectionKind.Profile,
                        ProfileName = matchProfileName.Value
                    };
                }
                if (matchUid.Success)
                {
                    syncInfo = new ProfileSelection()
                    {
                        Kind = SelectionKind.Uid,
                        Uid = new System.Guid(matchUid.Value)
                    };
                }
                if (syncInfo != null)
                {
                    // Request input always sets UseCommonAppSettings, while GetFromArgs sets it
                    // only when /commonsettings is present.
                    syncInfo.UseCommonAppSettings = true;
                    var sourceKeyMatch = Regex.Match(input, "(?<=(^|&)SourceKey=).*?(?=&|$)", RegexOptions.IgnoreCase);
                    if (sourceKeyMatch.Success)
                        syncInfo.DynDataSourceKey = sourceKeyMatch.Value;
                    var keyMatch = Regex.Match(input, "(?<=(^|&)Key=).*?(?=&|$)", RegexOptions.IgnoreCase);
                    if (keyMatch.Success)
                        syncInfo.DynDataKey = keyMatch.Value;
                    var dbItemKeyMatch = Regex.Match(input, "(?<=(^|&)DbItemKey=).*?(?=&|$)", RegexOptions.IgnoreCase);
                    if (dbItemKeyMatch.Success)
                        syncInfo.DbItemKey = dbItemKeyMatch.Value;
                    var folderNameMatch = Regex.Match(input, "(?<=(^|&)FolderName=).*?(?=&|$)", RegexOptions.IgnoreCase);
                    if (folderNameMatch.Success)
                        syncInfo.FolderName = folderNameMatch.Value;
                }
                if (syncInfo != null)
                    syncInfo.Command = SelectionCommand.Sync;
                // Null when no target part was recognized.
                return syncInfo;
            }
            return null;
        }

        /// <summary>
        /// Same text as DisplayName.
        /// </summary>
        public override string ToString()
        {
            return this.DisplayName;
        }

        /// <summary>
        /// Switch names, compared case-insensitively by GetFromArgs and written as they stand by
        /// SyncArguments.
        /// </summary>
        protected const string uidArg = "/uid";
        protected const string groupArg = "/group";
        public const string UseCommonAppSettingsArg = "/commonsettings";
        protected const string dynDataSourceKeyArg = "/sourcekey";
        protected const string dynDataPkKeyArg = "/key";
        protected const string dbItemKeyArg = "/dbitemkey";
        protected const string folderNameArg = "/foldername";

        public const string ProfileArg = "/profile";
        public const string SyncArg = "/sync";
        protected const string resetIcsArg = "/resetics";

        protected const string syncArgNotNew = "/sync-notnew";
        protected const string syncArgOnlyNew = "/sync-onlynew";
        protected const string syncArgIgnoreIcs = "/sync-ignoreics";

        /// <summary>
        /// Prefixes inserted into the regex patterns of GetFromRequestInput without escaping.
        /// </summary>
        private const string syncGroupPrefix = "Sync=Group!";
        private const string syncProfileNamePrefix = "Sync=Profile!";
        private const string syncUidPrefix = "Sync=Uid!";
        private const string syncAllCommand = "Sync=All";
    }
}
