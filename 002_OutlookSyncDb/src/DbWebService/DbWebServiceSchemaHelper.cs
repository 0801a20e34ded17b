using System.Data;
using System.Linq;
using OutlookSyncDb.SynchronizeProfile;
using OutlookSyncDb.SynchronizeProfile.DbWebService;

namespace OutlookSyncDb.DbWebService
{
    /// <summary>
    /// The row schema of a web-service profile: one column per field of DbWebService.Fields, typed
    /// after its XML data type, plus the key column. With allStringValue every column is a string
    /// (as for the example requests of the wizard, whose values are written as text).
    /// </summary>
    public class DbWebServiceSchemaHelper
    {
        private readonly DataTable schemaTable = new DataTable("Item");

        public DbWebServiceSchemaHelper(Profile profile) : this(profile, false)
        {
        }

        public DbWebServiceSchemaHelper(Profile profile, bool allStringValue)
        {
            var pkName = profile.PkProperties.PrimaryKeyField?.Name;
            var pkField = profile.DbWebService.Fields.FirstOrDefault(x => x.Name == pkName);
            PkDataFormat = allStringValue || pkField == null ? ValueDataFormat.@string : pkField.XmlDataType;

            foreach (var field in profile.DbWebService.Fields.Where(x => !string.IsNullOrEmpty(x.Name)))
            {
                if (!schemaTable.Columns.Contains(field.Name))
                    schemaTable.Columns.Add(field.Name, allStringValue ? typeof(string) : DbWebServiceReaderHelper.GetDotNetType(field.XmlDataType));
            }
            if (!string.IsNullOrEmpty(pkName) && !schemaTable.Columns.Contains(pkName))
                schemaTable.Columns.Add(pkName, DbWebServiceReaderHelper.GetDotNetType(PkDataFormat));
        }

        /// <summary>
        /// The data format of the key field (string when the key is not among the fields).
        /// </summary>
        public ValueDataFormat PkDataFormat { get; }

        public DataRow NewRow()
        {
            return schemaTable.NewRow();
        }
    }
}
