/*
 * Carries the configuration for sending attachment files to a web store. It covers whether to
 * transfer, the attach and delete URLs, the request parameter and response field names,
 * credentials, the certificate check method and two HTML templates, and the constructor fills in
 * some defaults. A small companion type holds the URL, link name and id of one stored attachment.
 */
using Microsoft.Win32.TaskScheduler;
using OutlookSyncDb.Common;
using TelteZa.SharedDb;
using OutlookSyncDb.Log;
using OutlookSyncDb.Data;
using DevExpress.XtraEditors.DXErrorProvider;
using System.Xml.Serialization;
using OutlookSyncDb.Localization;

namespace OutlookSyncDb.SynchronizeProfile.Attachments
{
    public class AttachmentWebStoreSettings
    {
        /// <summary>
        /// Defaults only the parameter and field names and the two HTML templates; the URLs,
        /// credentials and transfer flag stay null or false.
        /// </summary>
        public AttachmentWebStoreSettings()
        {
            IdParameter = "id";
            FileNameParameter = "file_name";
            UrlField = "url";
            LinkNameField = "link_name";
            // Used as a string.Format pattern, argument 0 becomes the link text and argument 1 the
            // unquoted href, e.g. ("a.pdf", "x") gives <p><a href=x>a.pdf</a></p>.
            AttachmentLinkTemplate = "<p><a href={1}>{0}</a></p>";
            // Argument 0 is placed inside a div that follows a horizontal rule.
            AttachmentRegionTemplate = "<hr/><div>{0}</div>";
        }

        [LocalizedDescription("AttachmentWebStoreSettings_TransferFilesToWebStore")]
        public bool TransferFilesToWebStore { get; set; }

        [LocalizedDescription("AttachmentWebStoreSettings_AttachFileUrl")]
        public string AttachFileUrl { get; set; }

        [LocalizedDescription("AttachmentWebStoreSettings_DeleteFileUrl")]
        public string DeleteFileUrl { get; set; }

        [LocalizedDescription("AttachmentWebStoreSettings_IdParameter")]
        public string IdParameter { get; set; }

        [LocalizedDescription("AttachmentWebStoreSettings_FileNameParameter")]
        public string FileNameParameter { get; set; }

        [LocalizedDescription("AttachmentWebStoreSettings_UrlField")]
        public string UrlField { get; set; }

        [LocalizedDescription("AttachmentWebStoreSettings_LinkNameField")]
        public string LinkNameField { get; set; }

        [LocalizedDescription("AttachmentWebStoreSettings_UserName")]
        public string UserName { get; set; }

        [LocalizedDescription("AttachmentWebStoreSettings_Password")]
        public string Password { get; set; }

        [LocalizedDescription("AttachmentWebStoreSettings_CertificateCheckMethod")]
        public SslCheckMethod CertificateCheckMethod { get; set; }

        [LocalizedDescription("AttachmentWebStoreSettings_AttachmentRegionTemplate")]
        public string AttachmentRegionTemplate { get; set; }

        [LocalizedDescription("AttachmentWebStoreSettings_AttachmentLinkTemplate")]
        public string AttachmentLinkTemplate { get; set; }
    }

    public class WebStoreAttachmentInfo
    {
        public string Url { get; set; }
        public string LinkName { get; set; }
        public string Id { get; set; }
    }
}
