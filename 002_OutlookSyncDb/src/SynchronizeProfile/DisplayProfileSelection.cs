/*
 * Builds the nodes of a profile selection tree. There is a root node for all profiles, one node
 * per group and one per profile. Each node's Parent holds the ID string of the node above it,
 * which is what links them. The root ID is "*All", a group's ID is "*" plus its name, and a
 * profile's ID is its profile name. So a profile in group "Sales" gets Parent "*Sales" and hangs
 * under that group node. Profile nodes also read the profile's last sync outcome through
 * RefreshSyncState, and ImageIndex maps the combined icon flags to a fixed image slot.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace OutlookSyncDb.SynchronizeProfile
{
    public class DisplayProfileSelection : ProfileSelection
    {
        /// <summary>
        /// Root node: Kind stays All from the base constructor and Parent stays null, so nothing
        /// sits above it.
        /// </summary>
        public DisplayProfileSelection()
        {
            this.icon = SelectionIcon.All;
        }

        /// <summary>
        /// Group node; its ID becomes "*" plus groupName, the same string its profile nodes put
        /// into Parent.
        /// </summary>
        public DisplayProfileSelection(string groupName)
        {
            this.GroupName = groupName;
            this.Kind = SelectionKind.Group;
            this.icon = SelectionIcon.Group;
            this.Parent = rootId;
        }

        /// <summary>
        /// Profile node. allProfiles is only used to find the node above a Child profile; when it
        /// is null, a Child node stays directly under the root.
        /// </summary>
        public DisplayProfileSelection(Profile profile, IEnumerable<Profile> allProfiles)
        {
            this.profile = profile;
            this.Uid = profile.Uid;
            this.ProfileName = profile.ProfileName;
            this.GroupName = profile.ProfileGroup;
            this.Kind = SelectionKind.Profile;
            this.Parent = rootId;

            // Single and Parent profiles go under their group node when they have a group name,
            // otherwise under the root.
            switch (profile.DynamicProfileSettings.Type)
            {
                case DynamicProfileType.Single:
                    this.icon = SelectionIcon.Profile;
                    if (!string.IsNullOrEmpty(this.GroupName))
                        this.Parent = string.Format("*{0}", this.GroupName);
                    break;
                case DynamicProfileType.Parent:
                    this.icon = SelectionIcon.Parent;
                    if (!string.IsNullOrEmpty(this.GroupName))
                        this.Parent = string.Format("*{0}", this.GroupName);
                    break;
                case DynamicProfileType.Child:
                    this.icon = SelectionIcon.Child;
                    if (allProfiles != null)
                    {
                        // A child with its own folder hangs below the sibling that shares its
                        // ParentUid and KeyValue but has no folder id of its own. Otherwise Parent
                        // is the name of the profile whose Uid equals ParentUid, so ParentUid must
                        // have a value there. Either lookup yields a null Parent when nothing
                        // matches.
                        if (!string.IsNullOrEmpty(profile.DynamicProfileSettings.OutlookFolderId))
                        {
                            // Profile mit eigenem Outlook-Ordner sind Unterordner
                            this.Parent = allProfiles.FirstOrDefault(x => x.DynamicProfileSettings.ParentUid == profile.DynamicProfileSettings.ParentUid
                                    && string.IsNullOrEmpty(x.DynamicProfileSettings.OutlookFolderId)
                                    && x.DynamicProfileSettings.KeyValue == profile.DynamicProfileSettings.KeyValue)?.ProfileName;
                            this.icon = SelectionIcon.SubFolder;
                        }
                        else
                        {
                            // andernfalls (ohne eigenem Outlook-Ordner) stammen die Profile-Unterwerten vom übergeordneten Profile
                            this.Parent = allProfiles.FirstOrDefault(x => x.Uid == profile.DynamicProfileSettings.ParentUid.Value)?.ProfileName;
                        }
                    }
                    break;
            }

            // Sync state is read before the deactivation check; for Parent-type profiles
            // IsSyncStateRefreshable is false and the fields keep their defaults.
            this.RefreshSyncState();

            // Deactivated is OR-ed onto the icon already chosen, so a deactivated Child becomes
            // Child | Deactivated, which ImageIndex maps to 6.
            if (!profile.Enabled || (profile.DynamicProfileSettings.Type == DynamicProfileType.Child && profile.DynamicProfileSettings.IsDeactivated))
            {
                this.icon |= SelectionIcon.Deactivated;
                this.IsDeactivated = true;
            }
        }

        /// <summary>
        /// Same as the two-argument constructor without the profile list, so a Child profile stays
        /// under the root.
        /// </summary>
        public DisplayProfileSelection(Profile profile)
            : this(profile, null)
        { }

        /// <summary>
        /// The sync duration held as a DateTime whose ticks equal the duration's ticks; see
        /// RefreshSyncState.
        /// </summary>
        public DateTime? LastSyncDuration
        {
            get { return this.lastSyncDuration; }
        }

        public DateTime? LastSyncDate
        {
            get { return this.lastSyncDate; }
        }

        public int LastSyncResult
        {
            get { return this.lastSyncResult; }
        }

        public bool IsDeactivated { get; private set; }

        /// <summary>
        /// Raw numeric value of the icon flags, including any Deactivated bit.
        /// </summary>
        public int IconIndex
        {
            get { return (int)this.icon; }
        }

        /// <summary>
        /// Only the exact flag combinations listed here get their own slot; every other value
        /// returns 7, the slot also used for All.
        /// </summary>
        public int ImageIndex
        {
            get
            {
                switch (this.icon)
                {
                    case SelectionIcon.Profile:
                        return 4;
                    case SelectionIcon.Deactivated:
                        return 3;
                    case SelectionIcon.Group:
                        return 2;
                    case SelectionIcon.Parent:
                        return 0;
                    case SelectionIcon.Parent | SelectionIcon.Deactivated:
                        return 5;
                    case SelectionIcon.Child:
                        return 1;
                    case SelectionIcon.Child | SelectionIcon.Deactivated:
                        return 6;
                    case SelectionIcon.SubFolder:
                        return 13;
                    case SelectionIcon.Deactivated | SelectionIcon.SubFolder:
                        return 14;
                    case SelectionIcon.All:
                    default:
                        return 7;
                }
            }
        }

        /// <summary>
        /// The value other nodes store in Parent. Group and root IDs start with "*", profile IDs
        /// are the plain profile name, and Uid selections use the Guid text.
        /// </summary>
        public string ID
        {
            get
            {
                switch(this.Kind)
                {
                    case SelectionKind.Profile:
                        return this.ProfileName;
                    case SelectionKind.Group:
                        return string.Format("*{0}", this.GroupName);
                    case SelectionKind.All:
                        return rootId;
                    case SelectionKind.Uid:
                        return string.Format("{0}", this.Uid);
                    default:
                        return "";
                }
            }
        }

        public string Parent { get; private set; }

        /// <summary>
        /// False for root and group nodes, which have no profile, and for Parent-type profiles.
        /// </summary>
        public bool IsSyncStateRefreshable
        {
            get { return this.profile != null && this.profile.DynamicProfileSettings.Type != DynamicProfileType.Parent; }
        }

        /// <summary>
        /// Copies the profile's last sync result into the fields; when the node is not refreshable
        /// it does nothing, so earlier values stay.
        /// </summary>
        public void RefreshSyncState()
        {
            if (this.IsSyncStateRefreshable)
            {
                var lastSyncResult = this.profile.GetLastSyncResult();
                // The TimeSpan becomes a DateTime by ticks: 90 seconds gives DateTime.MinValue
                // plus 90 seconds, whose time part reads 00:01:30.
                if (lastSyncResult.LastSyncDuration.HasValue)
                    this.lastSyncDuration = new DateTime(lastSyncResult.LastSyncDuration.Value.Ticks);
                else
                    this.lastSyncDuration = null;
                this.lastSyncDate = lastSyncResult.LastSyncDate;
                // The result enum is kept as its integer value.
                this.lastSyncResult = (int)lastSyncResult.LastSyncResult;
            }
        }

        private SelectionIcon icon;
        private Profile profile;
        private DateTime? lastSyncDuration;
        private DateTime? lastSyncDate;
        private int lastSyncResult;
        /// <summary>
        /// ID of the root node and the Parent of top-level group and profile nodes.
        /// </summary>
        private const string rootId = "*All";
    }
}
