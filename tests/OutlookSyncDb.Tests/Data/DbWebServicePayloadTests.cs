/*
 * Checks the payload DbWebServiceReaderHelper builds for a web service profile. A row from
 * DbWebServiceSchemaHelper is filled from a fake Outlook item and written as XML or JSON bytes,
 * then cleaned and read back into an XElement so names, values and type marks can be compared. The
 * profile maps LastName as text, Visits as an integer user field, and the key Id. The last check
 * writes every value as a string. It then merges a JSON service answer into the payload, which
 * afterwards holds the item under data and the answer under response.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using OutlookSyncDb.DbWebService;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.SynchronizeProfile;
using OutlookSyncDb.SynchronizeProfile.DbWebService;
using Xunit;
using static OutlookSyncDb.Tests.Data.DataTestProfiles;

namespace OutlookSyncDb.Tests.Data
{
    public class DbWebServicePayloadTests
    {
        /// <summary>
        /// A mail item that only answers user properties.
        /// </summary>
        class UserPropertyItem : IOutlookItem
        {
            /// <summary>
            /// Values are looked up by field name only; a missing name throws KeyNotFoundException.
            /// Every other member returns a fixed value or throws NotSupportedException, so any
            /// payload path that touches them fails the test.
            /// </summary>
            private readonly Dictionary<string, object> values;
            public UserPropertyItem(Dictionary<string, object> values) { this.values = values; }
            public object GetUserPropertyValue(UserFieldProperties field) => values[field.Name];

            public string EntryID => "entry";
            public string SourceKey => "source";
            public string ChangeKey => null;
            public bool? IsRead => null;
            public string Subject => null;
            public string ConvertedEMailMessageClass => null;
            public IOutlookItem BaseItem => this;
            public IEnumerable<IAttachment> Attachments => Enumerable.Empty<IAttachment>();
            public void SetAttachments(DataTable dataTable) => throw new NotSupportedException();
            public int GetAttachmentsHashCode() => 0;
            public object GetPropertyValue(OutlookFieldProperties fieldProperties) => throw new NotSupportedException();
            public void SetPropertyValue(OutlookFieldProperties fieldProperties, object value) => throw new NotSupportedException();
            public void SetUserPropertyValue(UserFieldProperties field, object value, UserPropertyAddMethod method) => throw new NotSupportedException();
            public void Delete(DeleteFlag flag) => throw new NotSupportedException();
            public void Save() => throw new NotSupportedException();
            public void DeleteRecurrences() => throw new NotSupportedException();
            public IOutlookItem GetOccurrenceItem(int index) => throw new NotSupportedException();
            public IOutlookItem GetDeletedOccurrenceItem(int index, DateTime originalStart) => throw new NotSupportedException();
        }

        /// <summary>
        /// Starts from the contacts profile and swaps in two user fields whose names match the web
        /// service fields added below; the root tag contact becomes the name of the payload's root
        /// element.
        /// </summary>
        private static Profile webServiceProfile(ReaderWriterDataFormat format)
        {
            var profile = ContactsProfile(SqliteProvider);
            profile.UserFieldRelations = new UserFieldRelationList { UserRelation("LastName"), UserRelation("Visits", type: UserPropertyType.olInteger) };
            profile.DbWebService = new DbWebServiceProperties { Profile = profile, DataFormat = format, RootTagName = "contact" };
            profile.DbWebService.Fields.Add(new DbWebServiceFieldProperties { Name = "Id", XmlDataType = ValueDataFormat.integer });
            profile.DbWebService.Fields.Add(new DbWebServiceFieldProperties { Name = "LastName", XmlDataType = ValueDataFormat.@string });
            profile.DbWebService.Fields.Add(new DbWebServiceFieldProperties { Name = "Visits", XmlDataType = ValueDataFormat.integer });
            return profile;
        }

        private static XElement writeAndRead(ReaderWriterDataFormat format, bool allStringValue, out DataRow row)
        {
            var profile = webServiceProfile(format);
            // allStringValue switches the schema and the payload to string values; the key's data
            // format follows it, as the last check shows.
            var helper = new DbWebServiceSchemaHelper(profile, allStringValue);
            row = helper.NewRow();
            // The key gets the demo value for its format, which the checks expect to appear as 1
            // in the payload.
            row["Id"] = DbWebServiceReaderHelper.GetDemoPkValue(helper.PkDataFormat);
            var item = new UserPropertyItem(new Dictionary<string, object> { { "LastName", "Muster" }, { "Visits", 5 } });

            // Besides returning the bytes, GetXmlData writes the item's values into row, which the
            // XML check reads afterwards.
            byte[] data = DbWebServiceReaderHelper.GetXmlData(item, row, profile, allStringValue, true);
            // ClearData prepares the raw bytes before GetReader reads them in the given format;
            // for JSON the elements then carry a type attribute.
            return XElement.Load(DbWebServiceReaderHelper.GetReader(DbWebServiceReaderHelper.ClearData(data), format));
        }

        [Fact]
        public void XmlPayloadKeepsValuesAndTypes()
        {
            var root = writeAndRead(ReaderWriterDataFormat.XML, false, out var row);
            Assert.Equal("contact", root.Name.LocalName);
            Assert.Equal("1", root.Element("Id").Value);
            Assert.Equal("Muster", root.Element("LastName").Value);
            // In XML the value's type is carried on the element itself and read by GetTypeName,
            // and GetValue turns the text back into the integer 5.
            Assert.Equal(ValueDataFormat.integer, DbWebServiceFieldProperties.GetTypeName(root.Element("Visits")));
            Assert.Equal(5, DbWebServiceReaderHelper.GetValue(root.Element("Visits").Value, ValueDataFormat.integer));
            Assert.Equal("Muster", row["LastName"]);
        }

        [Fact]
        public void JsonPayloadUsesJsonTypes()
        {
            var root = writeAndRead(ReaderWriterDataFormat.JSON, false, out _);
            Assert.Equal("1", root.Element("Id").Value);
            Assert.Equal("Muster", root.Element("LastName").Value);
            // JSON marks the integer Visits with the type number and keeps its value as the text
            // 5.
            Assert.Equal("number", root.Element("Visits").Attribute("type").Value);
            Assert.Equal("5", root.Element("Visits").Value);
        }

        [Fact]
        public void ExamplePayloadWithStringColumnsAndMergedResponse()
        {
            var profile = webServiceProfile(ReaderWriterDataFormat.JSON);
            var helper = new DbWebServiceSchemaHelper(profile, true);
            Assert.Equal(ValueDataFormat.@string, helper.PkDataFormat);
            var row = helper.NewRow();
            var item = new UserPropertyItem(new Dictionary<string, object> { { "LastName", "Muster" }, { "Visits", 5 } });
            byte[] data = DbWebServiceReaderHelper.GetXmlData(item, row, profile, true, true);
            // With allStringValue the integer 5 is stored in the row as the text 5, matching the
            // string key format asserted above.
            Assert.Equal("5", row["Visits"]);

            // A minimal answer object holding a newId that is explicitly typed null.
            var response = new XElement("answer", new XAttribute("type", "object"), new XElement("newId", new XAttribute("type", "null")));
            byte[] merged = DbWebServiceReaderHelper.MergeResponseWithData(data, response, ReaderWriterDataFormat.JSON);
            var root = XElement.Load(DbWebServiceReaderHelper.GetReader(DbWebServiceReaderHelper.ClearData(merged), ReaderWriterDataFormat.JSON));
            Assert.Equal("Muster", root.Element("data").Element("LastName").Value);
            // After merging and reading back, the newId that went in typed null comes out typed
            // string.
            Assert.Equal("string", root.Element("response").Element("newId").Attribute("type").Value);
        }
    }
}
