using System;
using System.Data;
using System.Data.Sql;
using System.Windows.Forms;
using OutlookSyncDb.Common;
using OutlookSyncDb.SynchronizeProfile;
using TelteZa.Shared;

namespace OutlookSyncDb.SynchronizeAnalysis
{
    public partial class ConfigureSyncStateConnectionDialog
    {
        /// <summary>
        /// Öffnet den Dialog mit den Statusdatenbank-Einstellungen aus AppSettings und schreibt sie
        /// mit OK zurück (Verbindungszeichenfolgen verschlüsselt wie Profile.SyncStateConnectionProperties
        /// sie liest) und speichert. Abbrechen nimmt zurück, was die Bindungen schon geschrieben haben.
        /// </summary>
        public static bool EditAppSettings(IWin32Window owner)
        {
            var settings = AppSettings.Default;
            bool useMdf = settings.UseMdfForSyncState, useCommonDb = settings.UseCommonSyncStateDb;
            string mdfFilePath = settings.MdfFilePath;
            using (var dialog = new ConfigureSyncStateConnectionDialog(decrypt(settings.CommonSyncStateConnectionStringEncrypted),
                decrypt(settings.SyncStateConnectionStringEncrypted), mdfFilePath, useMdf, useCommonDb))
            {
                if (dialog.ShowDialog(owner) != DialogResult.OK)
                {
                    settings.UseMdfForSyncState = useMdf;
                    settings.UseCommonSyncStateDb = useCommonDb;
                    settings.MdfFilePath = mdfFilePath;
                    return false;
                }
                settings.CommonSyncStateConnectionStringEncrypted = encrypt(dialog.CommonConnString);
                settings.SyncStateConnectionStringEncrypted = encrypt(dialog.ConnString);
                settings.MdfFilePath = dialog.DbFilePath;
                settings.UseMdfForSyncState = dialog.UseMdf;
                settings.UseCommonSyncStateDb = dialog.UseCommonDb;
                settings.Save();
                return true;
            }
        }

        /// <summary>
        /// Die SQL-Server im Netz. Mono kennt die Suche nicht (NotImplementedException): dann ist
        /// die Liste leer, wie in einem Netz ohne SQL Server.
        /// </summary>
        private static DataTable getSqlDataSources()
        {
            try
            {
                return SqlDataSourceEnumerator.Instance.GetDataSources();
            }
            catch (NotImplementedException)
            {
                return new DataTable();
            }
        }

        private static string decrypt(string encrypted)
        {
            return string.IsNullOrEmpty(encrypted) ? null : Serializer.Decrypt(encrypted, DynamicSettings.ConnectionCryptoKey);
        }

        private static string encrypt(string connectionString)
        {
            return string.IsNullOrEmpty(connectionString) ? null : Serializer.Encrypt(connectionString, DynamicSettings.ConnectionCryptoKey);
        }
    }
}
