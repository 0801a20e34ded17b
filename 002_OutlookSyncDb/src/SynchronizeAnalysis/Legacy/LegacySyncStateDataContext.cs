/*
 * Entity Framework Core context over one SyncParameters table of string-keyed text values,
 * choosing SQLite, SQL Server Compact or SQL Server from the connection properties. The
 * constructor copies the connection string and database type into fields that OnConfiguring reads
 * later, when EF Core first configures the context.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;

namespace OutlookSyncDb.SynchronizeAnalysis.Legacy
{
    public class LegacySyncStateDataContext : DbContext
    {
        private readonly string connectionString;


        private readonly SyncStateDbType dbType;

        public LegacySyncStateDataContext(SyncStateConnectionProperties connectionProperties)
        {
            connectionString = connectionProperties.ConnectionString;
            dbType = connectionProperties.DbType;
        }

        public virtual DbSet<SyncParameter> SyncParameters { get; set; }


        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // A type matching none of these three cases registers no provider, and EF Core then
            // throws when the context is used.
            switch (dbType)
            {
                case SyncStateDbType.Sqlite:
                    optionsBuilder.UseSqlite(connectionString);
                    break;
                case SyncStateDbType.SqlServerCompact:
                    optionsBuilder.UseSqlCe(connectionString);
                    break;
                case SyncStateDbType.SqlServer:
                    optionsBuilder.UseSqlServer(connectionString);
                    break;
            }
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<SyncParameter>().HasKey(x => new {x.Id});
        }

        #region LegacyDBKeyValueContext

        [Table("SyncParameters")]
        public class SyncParameter
        {
            [StringLength(255)]
            public string Id { get; set; }

            /// <summary>
            /// Values are stored as ntext, while Id is limited to 255 characters.
            /// </summary>
            [Column(TypeName = "ntext")]
            public string ValueText { get; set; }
        }

        #endregion
    }
}
