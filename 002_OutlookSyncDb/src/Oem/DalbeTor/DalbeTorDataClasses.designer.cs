using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace OutlookSyncDb.Oem.DalbeTor
{
    /// <summary>
    /// LINQ-to-SQL-Kontext der DalbeTor-Datenbank (SQL Server): nur die Benutzersicht
    /// SYSADM.V_OWEXCON_USER, aus der ImportProfileForm die Benutzerliste füllt.
    /// </summary>
    [Database]
    public class DalbeTorDataClassesDataContext : DataContext
    {
        private static readonly MappingSource mappingSource = new AttributeMappingSource();

        public DalbeTorDataClassesDataContext(string connection) : base(connection, mappingSource)
        {
        }

        public Table<V_OWEXCON_USER> V_OWEXCON_USER
        {
            get { return GetTable<V_OWEXCON_USER>(); }
        }
    }
}
