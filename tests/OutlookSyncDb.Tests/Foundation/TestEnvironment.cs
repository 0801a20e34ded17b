using System;
using System.IO;
using System.Runtime.CompilerServices;
using OutlookSyncDb.Common;
using TelteZa.Shared;

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    internal sealed class ModuleInitializerAttribute : Attribute { }
}

namespace OutlookSyncDb.Tests.Foundation
{
    /// <summary>
    /// Runs before any test: the program's shared data folder is a fresh temporary folder holding a
    /// CommonAppSettings.xml, and the settings are read from it as with /commonsettings.
    /// </summary>
    internal static class TestEnvironment
    {
        public static string Folder;
        public static string ProfilesFolder;

        [ModuleInitializer]
        internal static void Init()
        {
            Folder = Path.Combine(Path.GetTempPath(), "osdb-tests-" + Guid.NewGuid().ToString("N"));
            ProfilesFolder = Path.Combine(Folder, "Profiles");
            Directory.CreateDirectory(ProfilesFolder);
            Environment.SetEnvironmentVariable("OUTLOOKSYNCDB_COMMONDATA", Folder);
            Serializer.Save(new CommonAppSettings { ProfilesPath = ProfilesFolder, DbCommandTimeout = 77, SmtpServer = "mail.example.test" },
                Path.Combine(Folder, "CommonAppSettings.xml"));
            AppSettings.UseCommonSettings = true;
            // Mono's System.Web (HttpUtility.HtmlEncode/UrlEncode) swaps in a configuration system that, in xunit's test
            // AppDomain, no longer reads OutlookSyncDb.Tests.dll.config; the provider table is read once, so read it now.
            System.Data.Common.DbProviderFactories.GetFactoryClasses();
        }
    }
}
