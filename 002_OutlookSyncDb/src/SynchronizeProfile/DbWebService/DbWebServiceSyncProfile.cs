/*
 * Defines web-service field metadata and the request settings for deleting and fetching items.
 * DbWebServiceFieldProperties computes its .NET type name from an XML value format, and
 * GetTypeName reads that format from an element's type attribute. The two request classes override
 * inherited Url, Body and QueryString, plus Headers for fetching, only to attach localized
 * descriptions, keeping the values in the base class. The fetch request also adds a maximum item
 * count, an offset method, an XPath for locating items and an XSL stylesheet setting.
 */
using System;
using OutlookSyncDb.Log;
using OutlookSyncDb.SynchronizeProfile;
using OutlookSyncDb.Common;
using System.Xml.Schema;
using Microsoft.Win32.TaskScheduler;
using OutlookSyncDb.DbWebService;
using System.Xml.Linq;
using System.Xml.Xsl;
using TelteZa.SharedDb;
using DevExpress.Data;
using OutlookSyncDb.Localization;

namespace OutlookSyncDb.SynchronizeProfile.DbWebService
{
    public class DbWebServiceFieldProperties : DbFieldProperties
    {
        [LocalizedDisplayName("DbWebServiceFieldProperties_DataType")]
        [System.ComponentModel.ReadOnly(true)]
        public override string DataType
        {
            // Computed on each read by mapping XmlDataType to a .NET type through
            // DbWebServiceReaderHelper and returning its short name, so it follows any change to
            // XmlDataType.
            get { return DbWebServiceReaderHelper.GetDotNetType(XmlDataType).Name; }
        }
        [LocalizedDisplayName("DbWebServiceFieldProperties_XmlDataType")]
        public ValueDataFormat XmlDataType { get; set; }

        /// <summary>
        /// Parses the type attribute as an enum member name, case-sensitively; a missing attribute
        /// or an unmatched value falls back to the string format. Enum.TryParse also accepts
        /// numeric text and returns that number as the value.
        /// </summary>
        public static ValueDataFormat GetTypeName(XElement noteElement)
        {
            var typeAttr = noteElement.Attribute("type");

            if (typeAttr != null)
            {
                ValueDataFormat typeValue;

                if (Enum.TryParse<ValueDataFormat>(typeAttr.Value, out typeValue))
                {
                    return typeValue;
                }
            }
            return ValueDataFormat.@string;
        }

        /// <summary>
        /// Equals and GetHashCode only delegate, so equality is whatever the base class defines.
        /// </summary>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    //Webservice aufruf
    public class DeleteRequestProperties : RequestProperties
    {
        /// <summary>
        /// These overrides add a localized description only; reading and writing go straight to the
        /// base class.
        /// </summary>
        [LocalizedDescription("DeleteRequestProperties_QueryString")]
        public override NamedValueItemCollection QueryString
        {
            get
            {
                return base.QueryString;
            }
            set
            {
                base.QueryString = value;
            }
        }

        [LocalizedDescription("DeleteRequestProperties_Body")]
        public override string Body
        {
            get
            {
                return base.Body;
            }
            set
            {
                base.Body = value;
            }
        }

        [LocalizedDescription("DeleteRequestProperties_Url")]
        public override string Url
        {
            get
            {
                return base.Url;
            }
            set
            {
                base.Url = value;
            }
        }
    }

    //Webservice aufruf
    public class GetItemsRequestProperties : RequestProperties
    {
        /// <summary>
        /// Upper bound on items per request; this class does not range-check it.
        /// </summary>
        [LocalizedDescription("GetItemsRequestProperties_RequestItemsMaxCount")]
        public Int32 RequestItemsMaxCount { get; set; }

        [LocalizedDescription("GetItemsRequestProperties_OffsetMethod")]
        public OffsetMethod OffsetMethod { get; set; }

        [LocalizedDescription("GetItemsRequestProperties_GetItemsXPath")]
        public String GetItemsXPath { get; set; }

        /// <summary>
        /// Only the fetch request re-declares Headers with its own description.
        /// </summary>
        [LocalizedDescription("GetItemsRequestProperties_Headers")]
        public override NamedValueItemCollection Headers
        {
            get
            {
                return base.Headers;
            }
            set
            {
                base.Headers = value;
            }
        }

        [LocalizedDescription("GetItemsRequestProperties_QueryString")]
        public override NamedValueItemCollection QueryString
        {
            get
            {
                return base.QueryString;
            }
            set
            {
                base.QueryString = value;
            }
        }

        [LocalizedDescription("GetItemsRequestProperties_Body")]
        public override string Body
        {
            get
            {
                return base.Body;
            }
            set
            {
                base.Body = value;
            }
        }

        [LocalizedDescription("GetItemsRequestProperties_Url")]
        public override string Url
        {
            get
            {
                return base.Url;
            }
            set
            {
                base.Url = value;
            }
        }

        public String XslStyleSheet { get; set; }
    }
}
