/*
 * Checks that application settings are read from the CommonAppSettings.xml prepared in
 * TestEnvironment.Folder, with missing values falling back to defaults, and that a per-user
 * setting survives a save and reload.
 */
using System;
using System.IO;
using OutlookSyncDb.Common;
using Xunit;

namespace OutlookSyncDb.Tests.Foundation
{
    public class SettingsTests
    {
        [Fact]
        public void CommonSettings_AreReadFromCommonAppSettingsXml()
        {
            Assert.True(AppSettings.UseCommonSettings);
            // The file path, command timeout, SMTP server and profiles path all come from the file
            // that TestEnvironment writes.
            Assert.Equal(Path.Combine(TestEnvironment.Folder, "CommonAppSettings.xml"), AppSettings.Default.CommonAppSettingsFilePath);
            Assert.Equal(77, AppSettings.Default.DbCommandTimeout);
            Assert.Equal("mail.example.test", AppSettings.Default.SmtpServer);
            Assert.Equal(TestEnvironment.ProfilesFolder, AppSettings.Default.ProfilesPath);
            // Values the file leaves out keep the defaults of CommonAppSettings.
            Assert.Equal(60, AppSettings.Default.LicenseCheckTimeout);
            Assert.Equal(30, AppSettings.Default.CategoriesSyncProperties.CategoryGroups.Count);
        }

        [Fact]
        public void UserSettings_SaveThenReload_KeepDefaultValues()
        {
            // Mono keeps user.config under XDG_DATA_HOME/XDG_CONFIG_HOME: a temporary folder here.
            string xdg = Path.Combine(TestEnvironment.Folder, "xdg"), data = Environment.GetEnvironmentVariable("XDG_DATA_HOME"), config = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", xdg);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", xdg);
            // The finally block restores both variables and deletes the folder even when an
            // assertion fails, so later tests don't keep using this temporary location.
            try
            {
                var settings = new OutlookSyncDb.Properties.Settings();
                settings.PreviousSettingsUpgraded = true;
                settings.Save();
                var reloaded = new OutlookSyncDb.Properties.Settings();
                Assert.True(reloaded.PreviousSettingsUpgraded);
                // ParameterPrefix was never set, so "p" is its declared default, which must
                // survive the save alongside the changed flag.
                Assert.Equal("p", reloaded.ParameterPrefix);
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", data);
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
                if (Directory.Exists(xdg)) Directory.Delete(xdg, true);
            }
        }
    }
}
