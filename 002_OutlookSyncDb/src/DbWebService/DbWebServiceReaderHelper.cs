/*
 * Builds, parses and merges the XML or JSON payloads exchanged with a database web service, and
 * sends its optional pre-init and init HTTP requests. JSON goes through the JSON-to-XML mapping of
 * JsonReaderWriterFactory, so both formats share the same XmlReader, XmlWriter and XElement code.
 * GetXmlData serializes an Outlook item and its data row into a request body. GetPreInitResult and
 * GetInitResult parse the setup responses. MergeResponseWithData wraps a response and the sent
 * data into one document. Byte arrays taken from MemoryStream.GetBuffer can carry trailing zero
 * bytes, which ClearData strips before reparsing.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using OutlookSyncDb.Common;
using OutlookSyncDb.Data;
using OutlookSyncDb.Log;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.SynchronizeProfile;
using OutlookSyncDb.SynchronizeProfile.DbWebService;

namespace OutlookSyncDb.DbWebService
{
    public static class DbWebServiceReaderHelper
    {
        /// <summary>
        /// Runs once, before the first member of the class is used. The setting is therefore read
        /// only at that moment, and a later change to it has no effect for the rest of the process.
        /// </summary>
        static DbWebServiceReaderHelper()
        {
            if (AppSettings.Default.OverrideSslCertificateValidationToNoCheck)
            {
                NetHelper.SetSslCheckToNoCheck();
            }
        }

        /// <summary>
        /// Returns a reader over the bytes in the chosen format; any other format value yields
        /// null.
        /// </summary>
        public static XmlReader GetReader(byte[] data, ReaderWriterDataFormat dataFormat)
        {
            XmlReader reader = null;
            // The UTF-8 decode and re-encode round trip turns invalid byte sequences into
            // replacement characters, so the reader receives well-formed UTF-8.
            char[] chars = Encoding.UTF8.GetChars(data);
            data = Encoding.UTF8.GetBytes(chars);
            switch (dataFormat)
            {
                case ReaderWriterDataFormat.JSON:
                    // The JSON reader exposes the document as XML with a root element named
                    // "root", and each element carries a "type" attribute such as "object",
                    // "string" or "null".
                    reader = JsonReaderWriterFactory.CreateJsonReader(data, new XmlDictionaryReaderQuotas());
                    break;
                case ReaderWriterDataFormat.XML:
                    reader = XmlReader.Create(new StreamReader(new MemoryStream(data)));
                    break;
            }
            return reader;
        }

        /// <summary>
        /// Recursively walks every descendant and rewrites JSON null markers to string. A null
        /// value that is written back through the JSON writer then comes out as a string value
        /// rather than a null.
        /// </summary>
        private static void replaceTypeNull(XElement element)
        {
            foreach (XElement xElement in element.Elements())
            {
                if (xElement.HasAttributes && xElement.Attribute("type").Value == "null")
                {
                    xElement.Attribute("type").Value = "string";
                }
                replaceTypeNull(xElement);
            }
        }

        /// <summary>
        /// Produces a single document whose root holds the response renamed to "response" and the
        /// sent data renamed to "data". In JSON this is {"response": ..., "data": ...}.
        /// </summary>
        public static byte[] MergeResponseWithData(byte[] data, XElement xResponseData, ReaderWriterDataFormat dataFormat)
        {
            byte[] result;
            // The data is stripped of zero bytes first, because arrays from GetBuffer, as returned
            // by GetXmlData, may carry unused trailing buffer space.
            XElement xElement = XElement.Load(GetReader(ClearData(data), dataFormat));
            if (dataFormat == ReaderWriterDataFormat.JSON)
            {
                replaceTypeNull(xResponseData);
            }
            // The JSON writer needs the root named "root" with type "object". In XML the same
            // attribute is simply written out as an attribute.
            XElement xElement2 = new XElement("root");
            xElement2.SetAttributeValue("type", "object");
            xResponseData.Name = "response";
            xElement.Name = "data";
            xElement2.Add(xResponseData);
            xElement2.Add(xElement);
            using (MemoryStream memoryStream = new MemoryStream())
            {
                XmlWriter xmlWriter = null;
                switch (dataFormat)
                {
                    case ReaderWriterDataFormat.JSON:
                        xmlWriter = JsonReaderWriterFactory.CreateJsonWriter(memoryStream);
                        break;
                    case ReaderWriterDataFormat.XML:
                        xmlWriter = XmlWriter.Create(memoryStream);
                        break;
                }
                xElement2.WriteTo(xmlWriter);
                xmlWriter.Flush();
                // GetBuffer returns the whole internal buffer, so the result can be longer than
                // the written bytes and padded with zeros.
                result = memoryStream.GetBuffer();
            }
            return result;
        }

        /// <summary>
        /// Serializes the primary key and all assigned standard and user field values into a
        /// request body in the profile's format. As a side effect, every value written is also
        /// stored in the matching column of dbDr, so the row reflects what was sent.
        /// </summary>
        public static byte[] GetXmlData(IOutlookItem outlookItem, DataRow dbDr, Profile profile, bool allStringValue, bool isNewItem)
        {
            MemoryStream memoryStream = new MemoryStream();
            XmlWriter xmlWriter = null;
            DataConverter dataConverter = new DataConverter(profile);
            DbWebServiceSchemaHelper dbWebServiceSchemaHelper = new DbWebServiceSchemaHelper(profile);
            // JSON needs the fixed "root" element of type object, while XML uses the root tag name
            // configured in the profile.
            switch (profile.DbWebService.DataFormat)
            {
                case ReaderWriterDataFormat.JSON:
                    xmlWriter = JsonReaderWriterFactory.CreateJsonWriter(memoryStream);
                    xmlWriter.WriteStartElement("root");
                    xmlWriter.WriteAttributeString("type", "object");
                    break;
                case ReaderWriterDataFormat.XML:
                    xmlWriter = XmlWriter.Create(memoryStream);
                    xmlWriter.WriteStartElement(profile.DbWebService.RootTagName);
                    break;
            }

            #region PK

            // The key gets its own element only when no standard or user relation already maps the
            // key field, which avoids writing it twice, and only when the row has that column. A
            // null or DBNull key writes nothing.
            if (profile.PkProperties.PrimaryKeyField != null &&
                !profile.StdFieldRelations.Any(x => profile.PkProperties.PrimaryKeyField.Equals(x.DbField)) &&
                !profile.UserFieldRelations.Any(x => profile.PkProperties.PrimaryKeyField.Equals(x.DbField)) &&
                dbDr.Table.Columns.Contains(profile.PkProperties.PrimaryKeyField.Name))
            {
                if (dbDr[profile.PkProperties.PrimaryKeyField.Name] != null &&
                    dbDr[profile.PkProperties.PrimaryKeyField.Name] != DBNull.Value)
                {
                    // allStringValue forces the key into plain string form. Otherwise the key's
                    // configured format decides the text, for example an integer key 42 becomes
                    // "42".
                    string value = GetString(dbDr[profile.PkProperties.PrimaryKeyField.Name], allStringValue ? ValueDataFormat.@string : dbWebServiceSchemaHelper.PkDataFormat);
                    xmlWriter.WriteElementString(profile.PkProperties.PrimaryKeyField.Name, value);
                }
            }

            #endregion

            #region StdFieldRelations

            // Only relations for which TryGetValueForDb yields a value are written. Null and
            // DBNull results are skipped, so absent fields produce no element rather than an empty
            // one.
            foreach (StdFieldRelation relation in profile.StdFieldRelations.AssignedDbList)
            {
                object value;
                if (dataConverter.TryGetValueForDb(dbDr, outlookItem, relation, isNewItem, out value))
                {
                    if (value != null && value != DBNull.Value)
                    {
                        DbWebServiceFieldProperties dbWebServiceFieldProperties =
                            profile.DbWebService.Fields.FirstOrDefault(
                                x => x.Name == relation.DbField.Name);
                        // A field with no web service field properties is typed as string.
                        ValueDataFormat valueDataFormat = ValueDataFormat.@string;
                        if (dbWebServiceFieldProperties != null)
                        {
                            valueDataFormat = dbWebServiceFieldProperties.XmlDataType;
                        }
                        dbDr[relation.DbField.Name] = value;
                        xmlWriter.WriteStartElement(relation.DbField.Name);
                        xmlWriter.WriteAttributeString("type", GetTypeString(valueDataFormat, profile.DbWebService.DataFormat));
                        xmlWriter.WriteValue(value);
                        xmlWriter.WriteEndElement();
                    }
                }

            }

            #endregion

            #region UserFieldRelations

            foreach (UserFieldRelation relation in profile.UserFieldRelations.AssignedList)
            {
                // User relations read the raw user property from the Outlook item first, and the
                // converter then works on that value rather than on the item.
                object outlookRawItemValue = outlookItem.GetUserPropertyValue(relation.OutlookField);
                object value;
                if (dataConverter.TryGetValueForDb(dbDr, outlookRawItemValue, relation, isNewItem, out value))
                {
                    if (value != null && value != DBNull.Value)
                    {
                        DbWebServiceFieldProperties dbWebServiceFieldProperties =
                            profile.DbWebService.Fields.FirstOrDefault(
                                x => x.Name == relation.DbField.Name);
                        ValueDataFormat valueDataFormat = ValueDataFormat.@string;
                        if (dbWebServiceFieldProperties != null)
                        {
                            valueDataFormat = dbWebServiceFieldProperties.XmlDataType;
                        }
                        dbDr[relation.DbField.Name] = value;
                        xmlWriter.WriteStartElement(relation.DbField.Name);
                        xmlWriter.WriteAttributeString("type", GetTypeString(valueDataFormat, profile.DbWebService.DataFormat));
                        xmlWriter.WriteValue(value);
                        xmlWriter.WriteEndElement();
                    }
                }

            }

            #endregion

            xmlWriter.WriteEndElement();
            xmlWriter.Flush();
            // As in MergeResponseWithData, the returned buffer can contain trailing zero bytes
            // beyond the written length.
            return memoryStream.GetBuffer();
        }

        /// <summary>
        /// Maps a value format to the .NET type used to hold it. Both decimal and number map to
        /// decimal, and unknown formats fall back to string.
        /// </summary>
        public static Type GetDotNetType(ValueDataFormat dataFormat)
        {
            switch (dataFormat)
            {
                case ValueDataFormat.boolean:
                    return typeof(bool);
                case ValueDataFormat.@decimal:
                    return typeof(decimal);
                case ValueDataFormat.@float:
                    return typeof(float);
                case ValueDataFormat.@string:
                    return typeof(string);
                case ValueDataFormat.number:
                    return typeof(decimal);
                case ValueDataFormat.datetime:
                    return typeof(DateTime);
                case ValueDataFormat.integer:
                    return typeof(int);
                default:
                    return typeof(string);
            }
        }

        /// <summary>
        /// Supplies a sample key value of the right .NET type for each format, with the string
        /// "PkValue" as the fallback.
        /// </summary>
        public static object GetDemoPkValue(ValueDataFormat dataFormat)
        {
            switch (dataFormat)
            {
                case ValueDataFormat.boolean:
                    return true;
                case ValueDataFormat.@decimal:
                    return 1.1m;
                case ValueDataFormat.@float:
                    return (float)1.1;
                case ValueDataFormat.@string:
                    return "PkValue";
                case ValueDataFormat.number:
                    return (decimal)1;
                case ValueDataFormat.datetime:
                    return new DateTime(2000, 1, 1);
                case ValueDataFormat.integer:
                    return 1;
                default:
                    return "PkValue";
            }
        }

        /// <summary>
        /// Example: integer gives "number" for JSON but "integer" for XML, where the enum name
        /// itself is used. datetime gives "string" for JSON.
        /// </summary>
        public static string GetTypeString(ValueDataFormat dataFormat, ReaderWriterDataFormat readerWriterDataFormat)
        {
            // The JSON writer only knows the JSON types string, number and boolean.
            if (readerWriterDataFormat == ReaderWriterDataFormat.JSON)
                return dataFormat == ValueDataFormat.boolean ? "boolean" : dataFormat == ValueDataFormat.@string || dataFormat == ValueDataFormat.datetime ? "string" : "number";
            return dataFormat.ToString();
        }

        /// <summary>
        /// Parses service text into a typed value. Null or empty text gives null for every format,
        /// and text that does not fit the format makes the XmlConvert call throw.
        /// </summary>
        public static object GetValue(string value, ValueDataFormat dataFormat)
        {
            if (String.IsNullOrEmpty(value))
            {
                return null;
            }
            switch (dataFormat)
            {
                // XmlConvert accepts "true", "false", "1" and "0" here, so "1" becomes true.
                case ValueDataFormat.boolean:
                    return XmlConvert.ToBoolean(value);
                case ValueDataFormat.@decimal:
                case ValueDataFormat.number:
                    return XmlConvert.ToDecimal(value);
                case ValueDataFormat.@float:
                    return XmlConvert.ToSingle(value);
                case ValueDataFormat.@string:
                    return value;
                case ValueDataFormat.datetime:
                    // Date-times are converted to local time, matching the Local mode that
                    // GetString uses when writing.
                    return XmlConvert.ToDateTime(value, XmlDateTimeSerializationMode.Local);
                case ValueDataFormat.integer:
                    return XmlConvert.ToInt32(value);
                default:
                    return value;
            }
        }

        /// <summary>
        /// Produces the format-neutral XML text for a value, as the inverse of GetValue. For
        /// example, the decimal 1.50 becomes "1.50" regardless of the current culture, and a
        /// date-time is written in local ISO 8601 form.
        /// </summary>
        public static string GetString(object value, ValueDataFormat dataFormat)
        {
            switch (dataFormat)
            {
                case ValueDataFormat.boolean:
                    return XmlConvert.ToString(Convert.ToBoolean(value));
                case ValueDataFormat.@decimal:
                case ValueDataFormat.number:
                    return XmlConvert.ToString(Convert.ToDecimal(value));
                case ValueDataFormat.@float:
                    return XmlConvert.ToString(Convert.ToSingle(value));
                case ValueDataFormat.@string:
                    return Convert.ToString(value);
                case ValueDataFormat.datetime:
                    return XmlConvert.ToString(Convert.ToDateTime(value), XmlDateTimeSerializationMode.Local);
                case ValueDataFormat.integer:
                    return XmlConvert.ToString(Convert.ToInt32(value));
                default:
                    return Convert.ToString(value);
            }
        }

        /// <summary>
        /// Returns the text re-serialized with indentation and its declaration on the first line.
        /// Any parse failure returns the input unchanged.
        /// </summary>
        public static string FormatXml(string xmlText)
        {
            try
            {
                XDocument document = XDocument.Load(new MemoryStream(ClearData(Encoding.UTF8.GetBytes(xmlText))));
                // When there is no declaration, the first placeholder is empty, so the output
                // starts with a line break.
                return String.Format("{0}\r\n{1}", document.Declaration, document);
            }
            catch (Exception)
            {
                return xmlText;
            }
        }

        /// <summary>
        /// Removes every NUL character, not only trailing ones, by decoding the bytes as UTF-8 and
        /// encoding them again.
        /// </summary>
        public static byte[] ClearData(byte[] data)
        {
            return Encoding.UTF8.GetBytes(Encoding.UTF8.GetString(data).Replace("\0", String.Empty));
        }

        /// <summary>
        /// Performs the init request and returns the raw response, or null when no init URL is
        /// configured. In that case the pre-init request is not sent either, because the URL check
        /// comes first.
        /// </summary>
        public static byte[] GetInitData(DbWebServiceProperties webServiceProperties)
        {
            if (String.IsNullOrWhiteSpace(webServiceProperties.InitRequest.Url))
            {
                return null;
            }

            byte[] result;

            // The pre-init result, which may be null, feeds the query string, headers, body and
            // URL of the init request.
            XElement preInitResult = GetPreInitResult(webServiceProperties);
            using (WebClient webClient = new WebClient())
            {
                webClient.QueryString = webServiceProperties.GetQueryStringForInit(preInitResult);
                webClient.Headers = webServiceProperties.GetHeadersForInit(preInitResult);
                // Without a configured body, an empty array is sent. A GET request sends no body
                // at all.
                byte[] body = new byte[] { };
                if (!String.IsNullOrEmpty(webServiceProperties.InitRequest.Body))
                {
                    body = ClearData(Encoding.UTF8.GetBytes(webServiceProperties.GetBodyForInit(preInitResult)));
                }
                // GET downloads the data directly; any other case uploads the body with the
                // configured HTTP method, after the URL placeholders are resolved through the
                // profile.
                if (webServiceProperties.InitRequest.UseGetMethod)
                {
                    result = webClient.DownloadData(webServiceProperties.Profile.GetResolvedValue(webServiceProperties.GetUrlForInit(preInitResult)));
                }
                else
                {
                    result = webClient.UploadData(webServiceProperties.Profile.GetResolvedValue(webServiceProperties.GetUrlForInit(preInitResult)),
                        webServiceProperties.InitRequest.HttpMethod, body);
                }
                // Checked inside the using block, so an error response surfaces as an exception
                // before any caller parses it.
                webServiceProperties.ThrowErrorResponseExceptionIfNeeded(result);
            }
            return result;
        }
        
        /// <summary>
        /// Same flow as the init request, but the request is built from configuration alone, with
        /// no earlier result.
        /// </summary>
        public static byte[] GetPreInitData(DbWebServiceProperties webServiceProperties)
        {
            if (String.IsNullOrWhiteSpace(webServiceProperties.PreInitRequest.Url))
            {
                return null;
            }
            
            byte[] result;

            using (WebClient webClient = new WebClient())
            {
                webClient.QueryString = webServiceProperties.GetQueryStringForPreInit();
                webClient.Headers = webServiceProperties.GetHeadersForPreInit();
                byte[] body = new byte[] { };
                if (!String.IsNullOrEmpty(webServiceProperties.PreInitRequest.Body))
                {
                    body = ClearData(Encoding.UTF8.GetBytes(webServiceProperties.GetBodyForPreInit()));
                }
                if (webServiceProperties.PreInitRequest.UseGetMethod)
                {
                    result = webClient.DownloadData(webServiceProperties.Profile.GetResolvedValue(webServiceProperties.GetUrlForPreInit()));
                }
                else
                {
                    result = webClient.UploadData(webServiceProperties.Profile.GetResolvedValue(webServiceProperties.GetUrlForPreInit()),
                        webServiceProperties.PreInitRequest.HttpMethod, body);
                }
                webServiceProperties.ThrowErrorResponseExceptionIfNeeded(result);
            }
            return result;
        }

        /// <summary>
        /// Parses the pre-init response in the service's data format, or returns null when no
        /// pre-init URL is set.
        /// </summary>
        public static XElement GetPreInitResult(DbWebServiceProperties webServiceProperties)
        {
            byte[] resultData = GetPreInitData(webServiceProperties);
            if (resultData == null)
            {
                return null;
            }
            XmlReader reader = GetReader(resultData, webServiceProperties.DataFormat);

            return XElement.Load(reader);
        }

        /// <summary>
        /// Parses the init response, which also triggers the pre-init request when both URLs are
        /// set. Returns null when no init URL is set.
        /// </summary>
        public static XElement GetInitResult(DbWebServiceProperties webServiceProperties)
        {
            byte[] resultData = GetInitData(webServiceProperties);
            if (resultData == null)
            {
                return null;
            }
            XmlReader reader = GetReader(resultData, webServiceProperties.DataFormat);

            return XElement.Load(reader);
        }
    }
}
