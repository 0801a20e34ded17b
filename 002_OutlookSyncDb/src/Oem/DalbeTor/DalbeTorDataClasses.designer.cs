using System.Data.Linq;
using System.Data.SqlClient;
using System.Data.Linq.Mapping;

namespace OutlookSyncDb.Oem.DalbeTor
{
    /// <summary>
    /// LINQ-to-SQL-Kontext der DalbeTor-Datenbank (SQL Server): nur die Benutzersicht
    /// SYSADM.V_OWEXCON_USER, aus der ImportProfileForm die Benutzerliste füllt. Die Verbindung ist
    /// eine SqlConnection, die der Kontext zu jeder Abfrage öffnet und danach wieder schließt.
    /// </summary>
    [Database]
    public class DalbeTorDataClassesDataContext : DataContext
    {
        private static readonly MappingSource mappingSource = new AttributeMappingSource();

        public DalbeTorDataClassesDataContext(string connection) : base(new SqlConnection(connection), mappingSource)
        {
        }

        public Table<V_OWEXCON_USER> V_OWEXCON_USER
        {
            get { return GetTable<V_OWEXCON_USER>(); }
        }
    }
}
