/*
 * Unit tests for ProfileSelection.GetFromArgs, which reads a command (such as /sync or /resetics),
 * an optional target (/profile, /group or /uid with its value, otherwise all profiles) and then
 * option pairs. They check each parsed field, the null result for an unknown command, and the
 * command line rebuilt in SyncArguments.
 */
using System;
using OutlookSyncDb.SynchronizeProfile;
using Xunit;

namespace OutlookSyncDb.Tests.Foundation
{
    public class ProfileSelectionTests
    {
        [Fact]
        public void GetFromArgs_ReadsEachTargetForm()
        {
            var byProfile = ProfileSelection.GetFromArgs(new[] { "/sync", "/profile", "Kontakte" });
            Assert.Equal(SelectionCommand.Sync, byProfile.Command);
            Assert.Equal(SelectionKind.Profile, byProfile.Kind);
            Assert.Equal("Kontakte", byProfile.ProfileName);

            // "*" in the command position is still parsed; only the kind and group name are
            // checked here.
            var byGroup = ProfileSelection.GetFromArgs(new[] { "*", "/group", "Vertrieb" });
            Assert.Equal(SelectionKind.Group, byGroup.Kind);
            Assert.Equal("Vertrieb", byGroup.GroupName);

            var uid = Guid.NewGuid();
            // The Guid goes in as its string form and must come back equal to the original value.
            var byUid = ProfileSelection.GetFromArgs(new[] { "/sync", "/uid", uid.ToString() });
            Assert.Equal(SelectionKind.Uid, byUid.Kind);
            Assert.Equal(uid, byUid.Uid);

            var all = ProfileSelection.GetFromArgs(new[] { "/sync" });
            Assert.Equal(SelectionKind.All, all.Kind);
            // With no target the pairs start right after the command.
            var allInFolder = ProfileSelection.GetFromArgs(new[] { "/sync", "/foldername", "Kontakte", "/key", "K" });
            Assert.Equal(SelectionKind.All, allInFolder.Kind);
            Assert.Equal("Kontakte", allInFolder.FolderName);
            Assert.Equal("K", allInFolder.DynDataKey);
            // An unrecognised command yields null rather than a selection.
            Assert.Null(ProfileSelection.GetFromArgs(new[] { "/unknown" }));
        }

        [Fact]
        public void GetFromArgs_KeepsCommandAndOptionWithATarget()
        {
            var reset = ProfileSelection.GetFromArgs(new[] { "/resetics", "/profile", "Termine" });
            Assert.Equal(SelectionCommand.ResetIcs, reset.Command);
            Assert.Equal(SelectionKind.Profile, reset.Kind);
            Assert.Equal("Termine", reset.ProfileName);
            // Turned back into a command line (the remote start), the command and option stay.
            Assert.Equal("/resetics /profile \"Termine\"", reset.SyncArguments);

            // "/sync-notnew" is read as the Sync command plus the NotNew option, and
            // /commonsettings is a flag that takes no value.
            var options = ProfileSelection.GetFromArgs(new[] { "/sync-notnew", "/profile", "P", "/sourcekey", "S", "/key", "K", "/dbitemkey", "D", "/foldername", "F", "/commonsettings" });
            Assert.Equal(SelectionCommand.Sync, options.Command);
            Assert.Equal(SyncOption.NotNew, options.Option);
            Assert.Equal("S", options.DynDataSourceKey);
            Assert.Equal("K", options.DynDataKey);
            Assert.Equal("D", options.DbItemKey);
            Assert.Equal("F", options.FolderName);
            Assert.True(options.UseCommonAppSettings);
            // Every value is quoted and the pairs keep their input order, while the flag stays
            // bare.
            Assert.Equal("/sync-notnew /profile \"P\" /sourcekey \"S\" /key \"K\" /dbitemkey \"D\" /foldername \"F\" /commonsettings", options.SyncArguments);
        }
    }
}
