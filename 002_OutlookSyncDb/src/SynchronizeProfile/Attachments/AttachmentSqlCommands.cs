/*
 * Bundles three settable SQL command texts, one each for update, delete and insert, with no
 * behaviour of its own.
 */
using TelteZa.SharedDb;
using OutlookSyncDb.Common;
using OutlookSyncDb.Data;
using OutlookSyncDb.Log;
using System.Data.OleDb;

namespace OutlookSyncDb.SynchronizeProfile.Attachments
{
    public class AttachmentSqlCommands
    {
        public string UpdateCommand { get; set; }
        public string DeleteCommand { get; set; }
        public string InsertCommand { get; set; }
    }
}
