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
            Assert.Equal(Path.Combine(TestEnvironment.Folder, "CommonAppSettings.xml"), AppSettings.Default.CommonAppSettingsFilePath);
            Assert.Equal(77, AppSettings.Default.DbCommandTimeout);
            Assert.Equal("mail.example.test", AppSettings.Default.SmtpServer);
            Assert.Equal(TestEnvironment.ProfilesFolder, AppSettings.Default.ProfilesPath);
            // Values the file leaves out keep the defaults of CommonAppSettings.
            Assert.Equal(60, AppSettings.Default.LicenseCheckTimeout);
            Assert.Equal(30, AppSettings.Default.CategoriesSyncProperties.CategoryGroups.Count);
        }
    }
}
