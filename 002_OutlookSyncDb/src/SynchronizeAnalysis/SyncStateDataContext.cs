/*
 * Entity Framework Core model for the synchronisation state store. The context picks its database
 * provider in OnConfiguring from the connection properties it was given. OnModelCreating adds
 * lookup indexes and the parameter key, and each entity class below maps to the table named in its
 * Table attribute. Every row carries ProfileId, so several profiles share one database, and every
 * index starts with that column.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace OutlookSyncDb.SynchronizeAnalysis
{
    /// <summary>
    /// Stored in SyncItem.Type, which EF Core saves as the integer value. Reordering members or
    /// inserting new ones would change the meaning of rows already stored.
    /// </summary>
    public enum SyncItemType
    {
        Plain,
        HasOccurrences,
        Occurrence
    }

    /// <summary>
    /// Die Status-DB der Synchronisation: je Profil die abgeglichenen Items, Serienausnahmen,
    /// Fehler-Items, ausgelagerte Anhänge und Parameter (ICS-Status, Reset-Befehl, letztes Ergebnis).
    /// </summary>
    public class SyncStateDataContext : DbContext
    {
        private readonly SyncStateConnectionProperties connectionProperties;

        /// <summary>
        /// The properties are kept until EF Core first needs options. They are the context's only
        /// configuration, since nothing is passed to the base constructor.
        /// </summary>
        public SyncStateDataContext(SyncStateConnectionProperties connectionProperties)
        {
            this.connectionProperties = connectionProperties;
        }

        public DbSet<SyncItem> SyncItems { get; set; }
        public DbSet<ModifiedOccurrenceItem> ModifiedOccurrenceItems { get; set; }
        public DbSet<DeletedOccurrenceItem> DeletedOccurrenceItems { get; set; }
        public DbSet<SyncErrorItem> SyncErrorItems { get; set; }
        public DbSet<PagedAttachment> PagedAttachments { get; set; }
        public DbSet<SyncParameter> SyncParameters { get; set; }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            switch (connectionProperties.DbType)
            {
                case SyncStateDbType.Sqlite:
                    optionsBuilder.UseSqlite(connectionProperties.ConnectionString);
                    break;
                case SyncStateDbType.SqlServerCompact:
                    optionsBuilder.UseSqlCe(connectionProperties.ConnectionString);
                    break;
                case SyncStateDbType.SqlServer:
                    optionsBuilder.UseSqlServer(connectionProperties.ConnectionString);
                    break;
            }
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // These composite indexes, with ProfileId first, serve lookups of a profile's item
            // either by its Outlook source key or by its database primary key.
            modelBuilder.Entity<SyncItem>().HasIndex(x => new { x.ProfileId, x.OutlookSourceKey });
            modelBuilder.Entity<SyncItem>().HasIndex(x => new { x.ProfileId, x.DbItemPrimaryKey });
            // Rows for a recurring series are looked up per profile by master id.
            modelBuilder.Entity<ModifiedOccurrenceItem>().HasIndex(x => new { x.ProfileId, x.MasterId });
            modelBuilder.Entity<DeletedOccurrenceItem>().HasIndex(x => new { x.ProfileId, x.MasterId });
            // The composite key allows one value per name and profile. Adding a second row with
            // the same name is rejected, so an existing parameter has to be updated instead.
            modelBuilder.Entity<SyncParameter>().HasKey(x => new { x.ProfileId, x.Name });
        }
    }

    [Table("SyncItems")]
    public class SyncItem : IAnalysisItem
    {
        /// <summary>
        /// EF Core treats an int key as database-generated, so Id is assigned on insert.
        /// </summary>
        [Key]
        public int Id { get; set; }
        public Guid ProfileId { get; set; }
        /// <summary>
        /// Limited to 255 characters so the column can take part in an index; an unbounded string
        /// maps to a type SQL Server cannot use as an index key.
        /// </summary>
        [StringLength(255)]
        public string DbItemPrimaryKey { get; set; }
        public int DbItemHashCode { get; set; }
        public string OutlookItemEntryId { get; set; }
        [StringLength(255)]
        public string OutlookSourceKey { get; set; }
        public string OutlookChangeKey { get; set; }
        public int OutlookItemHashCode { get; set; }
        public Guid? RecurrenceMasterId { get; set; }
        public string ConvertedEMailMessageClass { get; set; }
        public bool? IsRead { get; set; }
        public SyncItemType Type { get; set; }
        public DateTime? EndDate { get; set; }
    }

    [Table("ModifiedOccurrenceItems")]
    public class ModifiedOccurrenceItem : IOccurrenceItem
    {
        [Key]
        public int Id { get; set; }
        public Guid ProfileId { get; set; }
        public Guid MasterId { get; set; }
        /// <summary>
        /// RecurrenceIndex is not part of any key or index, so the database does not stop two rows
        /// from having the same master id and index.
        /// </summary>
        public int RecurrenceIndex { get; set; }
        public string DbItemPrimaryKey { get; set; }
        public int DbItemHashCode { get; set; }
        public string OutlookSourceKey { get; set; }
        public int OutlookItemHashCode { get; set; }
    }

    [Table("DeletedOccurrenceItems")]
    public class DeletedOccurrenceItem : IOccurrenceItem
    {
        [Key]
        public int Id { get; set; }
        public Guid ProfileId { get; set; }
        public Guid MasterId { get; set; }
        public int RecurrenceIndex { get; set; }
        public string DbItemPrimaryKey { get; set; }
    }

    [Table("SyncErrorItems")]
    public class SyncErrorItem
    {
        [Key]
        public int Id { get; set; }
        public Guid ProfileId { get; set; }
        public string DbItemPrimaryKey { get; set; }
        public string OutlookSourceKey { get; set; }
        public int? RecurrenceIndex { get; set; }
        public Guid? RecurrenceMasterId { get; set; }
        public int WarningType { get; set; }
        public string IcsData { get; set; }
    }

    [Table("PagedAttachments")]
    public class PagedAttachment
    {
        [Key]
        public int Id { get; set; }
        public Guid ProfileId { get; set; }
        public string OutlookSourceKey { get; set; }
        public string KeyText { get; set; }
        public string LinkName { get; set; }
        public string Url { get; set; }
    }

    /// <summary>
    /// Ein Name/Wert-Paar eines Profils (z.B. ICS-Status, Reset-Befehl).
    /// </summary>
    [Table("SyncParameters")]
    public class SyncParameter
    {
        /// <summary>
        /// There is no Id column; rows are keyed only by ProfileId and Name, as set in
        /// OnModelCreating.
        /// </summary>
        public Guid ProfileId { get; set; }
        [StringLength(255)]
        public string Name { get; set; }
        /// <summary>
        /// Stored as free text, so callers convert the value on write and parse it on read.
        /// </summary>
        public string ValueText { get; set; }
    }
}
