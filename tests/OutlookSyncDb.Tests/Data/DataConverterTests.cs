/*
 * Checks how DataConverter moves single values between an Outlook user field and a database
 * column, with and without transformers, using the contacts profile on the SQLite provider. Each
 * check builds a fresh four-column row through newRow, converts one value with toDb or toOutlook,
 * and compares the result. The transformer checks cover the constant, format-string and cascade
 * kinds. They also cover how the factory handles a missing or unknown transformer, and whether
 * transformer settings keep their content and analyser hash through XmlSerializer.
 */
using System;
using System.Data;
using System.IO;
using System.Xml.Serialization;
using MySql.Data.Types;
using OutlookSyncDb.Data;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.SynchronizeProfile;
using Xunit;
using static OutlookSyncDb.Tests.Data.DataTestProfiles;

namespace OutlookSyncDb.Tests.Data
{
    public class DataConverterTests
    {
        /// <summary>
        /// Detached row of a throwaway table whose column names match the field names the checks
        /// pass to UserRelation, so the converter finds its target column by name.
        /// </summary>
        private static DataRow newRow()
        {
            var table = new DataTable();
            table.Columns.Add("Phone", typeof(string));
            // Disallowing DBNull here is why a null Outlook value for Count is expected to arrive
            // as 0 rather than DBNull.
            table.Columns.Add("Count", typeof(int)).AllowDBNull = false;
            // The column type is MySqlDateTime, so the date check casts the stored value back to
            // it before comparing.
            table.Columns.Add("When", typeof(MySqlDateTime));
            table.Columns.Add("Keys", typeof(string));
            return table.NewRow();
        }

        /// <summary>
        /// Converts one Outlook value into a new row and returns the column named by the relation's
        /// DbField. The assertion stops the test as soon as TrySetDbValue reports failure. isNew is
        /// passed through so transformers limited to new database items can be checked.
        /// </summary>
        private static object toDb(UserFieldRelation relation, object outlookValue, bool isNew = true)
        {
            var row = newRow();
            Assert.True(new DataConverter(ContactsProfile(SqliteProvider)).TrySetDbValue(outlookValue, relation, isNew, ref row));
            return row[relation.DbField.Name];
        }

        /// <summary>
        /// The opposite direction needs no row; whatever the converter returns for the database
        /// value is handed back unchanged for comparison.
        /// </summary>
        private static object toOutlook(UserFieldRelation relation, object dbValue)
        {
            return new DataConverter(ContactsProfile(SqliteProvider)).ConvertToOutlookValue(dbValue, relation);
        }

        [Fact]
        public void WithoutTransformerValuesPassAndNotNullColumnsGetDefaults()
        {
            Assert.Equal("0711 123", toDb(UserRelation("Phone"), "0711 123"));
            // A null Outlook value becomes DBNull in a nullable text column but 0 in the non-null
            // Count column, and DBNull read back into a text field gives an empty string, not
            // null.
            Assert.Equal(DBNull.Value, toDb(UserRelation("Phone"), null));
            Assert.Equal(0, toDb(UserRelation("Count"), null));
            Assert.Equal("0711 123", toOutlook(UserRelation("Phone"), "0711 123"));
            Assert.Equal("", toOutlook(UserRelation("Phone"), DBNull.Value));
        }

        [Fact]
        public void UserFieldDatesAndKeywordsFitTheirColumns()
        {
            var when = new DateTime(2024, 5, 6, 7, 8, 9);
            // GetDateTime turns the stored MySqlDateTime back into a DateTime, so the check
            // compares the value that went in with the value that came out.
            Assert.Equal(when, ((MySqlDateTime)toDb(UserRelation("When", type: UserPropertyType.olDateTime), when)).GetDateTime());

            var keys = UserRelation("Keys", type: UserPropertyType.olKeywords);
            // Keyword arrays are joined with semicolons: two items give A;B, an empty array gives
            // an empty string, and the way back splits the text into an array again.
            Assert.Equal("A;B", toDb(keys, new object[] { "A", "B" }));
            Assert.Equal("", toDb(keys, new object[0]));
            Assert.Equal(new[] { "A", "B" }, toOutlook(keys, "A;B"));
        }

        [Fact]
        public void ConstantTransformerGivesItsValueBothWays()
        {
            // A constant transformer ignores its input in both directions: anything becomes fixed
            // going to the database, and other becomes fixed coming back.
            var relation = UserRelation("Phone", Transformer(TransformerFactory.ConstantStringIndex, new ConstantStringParameter { Value = "fixed" }));
            Assert.Equal("fixed", toDb(relation, "anything"));
            Assert.Equal("fixed", toOutlook(relation, "other"));
        }

        [Fact]
        public void ConstantTransformerForNewRowsOnlyLeavesExistingRowsRaw()
        {
            // With OnlyApplyToNewDatabaseItems the constant is written only when isNew is true.
            // For an existing row, and on the way back to Outlook, the raw value passes through
            // untouched.
            var parameter = new ConstantStringParameter { Value = "fixed", Behaviour = TransformerBehaviour.OnlyApplyToNewDatabaseItems };
            var relation = UserRelation("Phone", Transformer(TransformerFactory.ConstantStringIndex, parameter));
            Assert.Equal("fixed", toDb(relation, "raw", isNew: true));
            Assert.Equal("raw", toDb(relation, "raw", isNew: false));
            Assert.Equal("raw", toOutlook(relation, "raw"));
        }

        [Fact]
        public void FormatStringTransformerWrapsAndUnwraps()
        {
            // Doubled braces in the format string are literal braces, so {{mobil}} is written as
            // {mobil}. Reading back strips the surrounding text when the value matches the
            // pattern, and text that does not match is returned unchanged.
            var relation = UserRelation("Phone", Transformer(TransformerFactory.FormatStringIndex, new FormatStringParameter { FormatString = "Tel: {0} {{mobil}}" }));
            Assert.Equal("Tel: 0711 123 {mobil}", toDb(relation, "0711 123"));
            Assert.Equal("0711 123", toOutlook(relation, "Tel: 0711 123 {mobil}"));
            Assert.Equal("other text", toOutlook(relation, "other text"));
        }

        [Fact]
        public void CascadeAppliesActiveItemsInOrderAndBackwards()
        {
            var cascade = new CascadeParameter();
            cascade.TransformerList.Add(new CascadeTransformerParameterItem { TransformerProperties = Transformer(TransformerFactory.FormatStringIndex, new FormatStringParameter { FormatString = "<{0}>" }) });
            // Active = false keeps this item out of the chain in both directions; otherwise its
            // constant would replace the value on its way through.
            cascade.TransformerList.Add(new CascadeTransformerParameterItem { Active = false, TransformerProperties = Transformer(TransformerFactory.ConstantStringIndex, new ConstantStringParameter { Value = "off" }) });
            cascade.TransformerList.Add(new CascadeTransformerParameterItem { TransformerProperties = Transformer(TransformerFactory.FormatStringIndex, new FormatStringParameter { FormatString = "Tel: {0}" }) });
            var relation = UserRelation("Phone", Transformer(TransformerFactory.CascadeIndex, cascade));

            // Active items run in list order towards the database: 0711 becomes <0711> and then
            // Tel: <0711>. Towards Outlook they run in reverse, so Tel: is stripped first and the
            // angle brackets last.
            Assert.Equal("Tel: <0711>", toDb(relation, "0711"));
            Assert.Equal("0711", toOutlook(relation, "Tel: <0711>"));
        }

        [Fact]
        public void FactoryGivesPassThroughForNoneAndRefusesUnknownIndexes()
        {
            // A null TransformerProperties yields a pass-through transformer that has no default
            // parameter. An index the factory does not support, such as 99, throws
            // NotSupportedException instead of falling back to pass-through.
            var factory = new TransformerFactory(ContactsProfile(SqliteProvider));
            Assert.Equal("x", factory.GetTransformer(null).FromOutlookToDbValue("x"));
            Assert.Null(factory.GetTransformer(null).GetDefaultParameter());
            Assert.Throws<NotSupportedException>(() => factory.GetTransformer(new TransformerProperties { Selector = new TransformerSelector { Index = 99 } }));
        }

        [Fact]
        public void TransformerSettingsSurviveTheProfileXmlAndKeepTheirHash()
        {
            var cascade = new CascadeParameter();
            cascade.TransformerList.Add(new CascadeTransformerParameterItem { TransformerProperties = Transformer(TransformerFactory.ConstantStringIndex, new ConstantStringParameter { Value = "A" }) });
            var original = Transformer(TransformerFactory.CascadeIndex, cascade);

            // Round-trips the properties through XmlSerializer into a separate object graph, so
            // the checks below compare two independent instances.
            var serializer = new XmlSerializer(typeof(TransformerProperties));
            var writer = new StringWriter();
            serializer.Serialize(writer, original);
            var loaded = (TransformerProperties)serializer.Deserialize(new StringReader(writer.ToString()));

            Assert.Equal(TransformerFactory.CascadeIndex, loaded.Selector.Index);
            var item = Assert.Single(((CascadeParameter)loaded.Parameter).TransformerList);
            Assert.Equal("A", ((ConstantStringParameter)item.TransformerProperties.Parameter).Value);
            // Equal hashes after loading show that GetHashCodeForAnalyser depends on content, not
            // identity. Changing the nested constant from A to B in the loaded copy must then
            // change its hash, so the hash also covers parameters nested inside a cascade.
            Assert.Equal(original.Parameter.GetHashCodeForAnalyser(), loaded.Parameter.GetHashCodeForAnalyser());
            ((ConstantStringParameter)item.TransformerProperties.Parameter).Value = "B";
            Assert.NotEqual(original.Parameter.GetHashCodeForAnalyser(), loaded.Parameter.GetHashCodeForAnalyser());
        }
    }
}
