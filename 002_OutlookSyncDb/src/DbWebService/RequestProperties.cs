using System;
using System.Xml.Serialization;
using OutlookSyncDb.Localization;

namespace OutlookSyncDb.SynchronizeProfile.DbWebService
{
    /// <summary>
    /// One HTTP request of a web-service profile (PreInit, Init; base of the item requests). Url,
    /// query string, headers and body may hold profile placeholders and XPath tags that
    /// DbWebServiceProperties fills in.
    /// </summary>
    public class RequestProperties
    {
        public const string GetMethod = "GET";

        [LocalizedDescription("RequestProperties_Url")]
        public virtual string Url { get; set; }

        /// <summary>
        /// GET, POST, PUT or DELETE.
        /// </summary>
        [LocalizedDescription("RequestProperties_HttpMethod")]
        public string HttpMethod { get; set; } = GetMethod;

        [LocalizedDescription("RequestProperties_QueryString")]
        public virtual NamedValueItemCollection QueryString { get; set; } = new NamedValueItemCollection();

        [LocalizedDescription("RequestProperties_Headers")]
        public virtual NamedValueItemCollection Headers { get; set; } = new NamedValueItemCollection();

        [LocalizedDescription("RequestProperties_Body")]
        public virtual string Body { get; set; }

        /// <summary>
        /// A GET request is sent as a plain download, without a body.
        /// </summary>
        [XmlIgnore]
        public bool UseGetMethod => string.IsNullOrEmpty(HttpMethod) || string.Equals(HttpMethod, GetMethod, StringComparison.OrdinalIgnoreCase);
    }

    public class InsertRequestProperties : RequestProperties
    {
        [LocalizedDescription("InsertRequestProperties_QueryString")]
        public override NamedValueItemCollection QueryString { get => base.QueryString; set => base.QueryString = value; }

        [LocalizedDescription("InsertRequestProperties_Body")]
        public override string Body { get => base.Body; set => base.Body = value; }

        /// <summary>
        /// Where the insert reply holds the new item's key (read when the key is an auto value).
        /// </summary>
        [LocalizedDescription("InsertRequestProperties_PkRequestXPath")]
        public string PkRequestXPath { get; set; }

        [LocalizedDescription("InsertRequestProperties_XslStyleSheet")]
        public string XslStyleSheet { get; set; }
    }

    public class UpdateRequestProperties : RequestProperties
    {
        [LocalizedDescription("UpdateRequestProperties_Url")]
        public override string Url { get => base.Url; set => base.Url = value; }

        [LocalizedDescription("UpdateRequestProperties_QueryString")]
        public override NamedValueItemCollection QueryString { get => base.QueryString; set => base.QueryString = value; }

        [LocalizedDescription("UpdateRequestProperties_Body")]
        public override string Body { get => base.Body; set => base.Body = value; }

        /// <summary>
        /// Also writes the key into the item data sent.
        /// </summary>
        [LocalizedDescription("UpdateRequestProperties_SentPkValueWithData")]
        public bool SentPkValueWithData { get; set; }

        [LocalizedDescription("UpdateRequestProperties_XslStyleSheet")]
        public string XslStyleSheet { get; set; }
    }

    public class PostInsertRequestProperties : RequestProperties
    {
        [LocalizedDescription("PostInsertRequestProperties_QueryString")]
        public override NamedValueItemCollection QueryString { get => base.QueryString; set => base.QueryString = value; }

        [LocalizedDescription("PostInsertRequestProperties_Body")]
        public override string Body { get => base.Body; set => base.Body = value; }

        /// <summary>
        /// The request runs only when this XPath finds a non-empty value in the insert reply.
        /// </summary>
        [LocalizedDescription("PostInsertRequestProperties_ExecuteCriteriaXPath")]
        public string ExecuteCriteriaXPath { get; set; }

        [LocalizedDescription("PostInsertRequestProperties_XslStyleSheet")]
        public string XslStyleSheet { get; set; }
    }
}
