using System;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace OutlookSyncDb.Oem.LorbeLor
{
    /// <summary>
    /// LINQ-to-SQL-Kontext der lokalen Import-Datenbank (&lt;Profil&gt;.AnnotaionImport.sdf): merkt sich,
    /// welche Dateien schon als CRM-Notiz importiert wurden.
    /// </summary>
    public class AnnotationImportDataClassesDataContext : DataContext
    {
        public AnnotationImportDataClassesDataContext(IDbConnection connection)
            : base(connection)
        {
        }

        public Table<ImportItem> ImportItem
        {
            get { return GetTable<ImportItem>(); }
        }
    }

    /// <summary>
    /// Eine importierte Datei: die angelegte Notiz (AnnotationId) und der Dateistand beim Import.
    /// </summary>
    [Table(Name = "ImportItem")]
    public class ImportItem
    {
        [Column(IsPrimaryKey = true, DbType = "UniqueIdentifier NOT NULL")]
        public Guid AnnotationId { get; set; }

        [Column(DbType = "DateTime NOT NULL")]
        public DateTime ImportDate { get; set; }

        [Column(DbType = "NVarChar(1024) NOT NULL", CanBeNull = false)]
        public string FilePath { get; set; }

        [Column(DbType = "DateTime NOT NULL")]
        public DateTime LastWriteTime { get; set; }
    }
}
