/*
 * Gives each live sync test its own mailbox store and a shell script that stands in for the sync
 * program. It also offers helpers to save EWS profiles pointed at that store, write items, rewrite
 * service settings and poll for a condition. Tests hand ScriptPath to the runner as its
 * executable, and StartedCommands reads back one line per start. Dispose deletes only the saved
 * profiles whose text contains this store's root URI, so other tests' profiles stay.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using MailboxStore;
using OutlookSyncDb.Common;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.SynchronizeProfile;
using OutlookSyncDb.Tests.Foundation;
using TelteZa.Shared;

namespace OutlookSyncDb.Tests.LiveSync
{
    /// <summary>
    /// A mailbox store in a temporary folder, EWS profiles on it, ServiceSettings.xml in the test data
    /// folder, and a shell script standing in for the started sync program: it appends its arguments,
    /// separated by '|', as one line to a file, and ends with the given exit code.
    /// </summary>
    internal sealed class LiveSyncTestSupport : IDisposable
    {
        /// <summary>
        /// A unique subfolder of TestEnvironment.Folder that holds the store, the script and its
        /// output file.
        /// </summary>
        public readonly string Folder;
        public readonly Store Store;
        public readonly string ScriptPath;
        private readonly string outputPath;

        public LiveSyncTestSupport(int scriptExitCode = 0)
        {
            Folder = Path.Combine(TestEnvironment.Folder, "livesync-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(Folder, "store"));
            Store = Store.Open(Path.Combine(Folder, "store"));
            outputPath = Path.Combine(Folder, "started.txt");
            ScriptPath = Path.Combine(Folder, "sync.sh");
            // printf '%s|' writes each argument followed by '|' and the echo ends the line, so
            // "/sync /profile X" is recorded as "/sync|/profile|X|". The exit code is fixed when
            // the script is written.
            File.WriteAllText(ScriptPath, "#!/bin/sh\nprintf '%s|' \"$@\" >> '" + outputPath + "'\necho >> '" + outputPath + "'\nexit " + scriptExitCode + "\n");
            // The script needs the executable bit before it can be started; WaitForExit makes sure
            // chmod is done before the constructor returns.
            Process.Start("chmod", "+x '" + ScriptPath + "'").WaitForExit();
        }

        public string[] StartedCommands
        {
            // The script creates the file on its first run, so there is an empty array until then.
            get { return File.Exists(outputPath) ? File.ReadAllLines(outputPath) : new string[0]; }
        }

        public static void WriteServiceSettings(Action<ServiceSettings> change)
        {
            // A one-second timer, a one-second reconnect wait and a one-minute run timeout keep
            // the tests' waits short; the change callback can override any of them before saving.
            var settings = new ServiceSettings { SecondsRunSyncTimerIntervall = 1, SecondsWaitOnErrorReconnect = 1, MinutesWaitToRunTimeout = 1 };
            change(settings);
            Serializer.Save(settings, AppSettings.Default.ServiceSettingsFilePath);
            // Reload makes AppSettings.Default.ServiceSettings reflect the file just written.
            AppSettings.Default.Reload();
        }

        public static int FreePort()
        {
            // Port 0 lets the operating system choose a free port; the listener is stopped before
            // returning, so the port is only free at that moment.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>An EWS profile on this store's mailbox, saved in the profile folder.</summary>
        public Profile SaveEwsProfile(string name, string mailbox, Action<Profile> change)
        {
            // Makes sure the mailbox exists in this store before a profile refers to it.
            Store.GetMailbox(mailbox, true);
            var profile = new Profile { ProfileName = name, LiveSync = true };
            profile.OutlookConnection.Logon = LogonMethod.ExchangeWebServiceLogon;
            profile.OutlookConnection.EwsUseServiceUrl = true;
            // The service URL is the store root as an absolute URI, the same string Dispose
            // searches for.
            profile.OutlookConnection.EwsServiceUrl = new Uri(Store.Root).AbsoluteUri;
            profile.OutlookConnection.EwsUseImpersonation = true;
            profile.OutlookConnection.EwsImpersonationConnectingIdType = Microsoft.Exchange.WebServices.Data.ConnectingIdType.SmtpAddress;
            // Impersonation by SMTP address selects which mailbox in the store the profile reads.
            profile.OutlookConnection.EwsImpersonationId = mailbox;
            profile.EwsFolder.FolderMethod = FolderResolveMethodEws.DefaultFolder;
            profile.EwsFolder.WellKnowFolderName = DefaultFolderType.Contacts;
            // The callback runs before saving, so its changes end up in the profile file.
            change(profile);
            profile.SaveToFile(true, false);
            return profile;
        }

        public void WriteItem(string mailbox, string folder, string subject)
        {
            // Calendar gets appointment items; every other folder name gets contact items.
            var item = Store.GetMailbox(mailbox).GetDefaultFolder(folder).NewItem(folder == "Calendar" ? "IPM.Appointment" : "IPM.Contact");
            item["Subject"] = subject;
            item.Save();
        }

        /// <summary>Writes changes until the condition holds (a subscription sees only later changes).</summary>
        public static bool WaitFor(Func<bool> condition, int seconds, Action retry = null)
        {
            // Each round calls retry once and then polls the condition 20 times at 100 ms, so
            // retry runs about every two seconds. Example: 30 seconds gives about 15 retry writes,
            // followed by one final check after the deadline.
            var end = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < end)
            {
                retry?.Invoke();
                for (int i = 0; i < 20; i++)
                {
                    if (condition())
                        return true;
                    Thread.Sleep(100);
                }
            }
            return condition();
        }

        public void Dispose()
        {
            // Profiles are matched by their file text containing this store's URI, which
            // SaveEwsProfile writes as the service URL.
            foreach (var file in Directory.GetFiles(Profile.ProfileFolder, "*" + Profile.FileExtension))
                if (File.ReadAllText(file).Contains(new Uri(Store.Root).AbsoluteUri))
                    File.Delete(file);
        }
    }
}
