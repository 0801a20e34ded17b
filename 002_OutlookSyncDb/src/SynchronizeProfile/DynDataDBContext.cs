/*
 * Two Entity Framework Core contexts for a table named ControlItem. LegacyDynDataDbContext opens a
 * SQL Server Compact database with LegacyControlItem rows keyed by KeyProperty. DynDataDbContext
 * opens SQLite with ControlItem rows keyed by an integer Id. Each context keeps the connection
 * string given to its constructor and applies it in OnConfiguring.
 */
using System.Data.Common;
using System.Data.SqlServerCe;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

using System.Drawing.Design;
using TelteZa.Shared;
using DevExpress.XtraEditors;
using DevExpress.LookAndFeel;
using System.Windows.Forms;
using System.Data.OleDb;
using FirebirdSql.Data.FirebirdClient;
using MySql.Data.MySqlClient;
using System.Runtime.CompilerServices;
using DevExpress.XtraScheduler;
using Fbk = FirebirdSql.Data.FirebirdClient;
using Microsoft.Exchange.WebServices.Data;
using Microsoft.EntityFrameworkCore;

using TelteZa;
using OutlookSyncDb;
using OutlookSyncDb.Common;

namespace OutlookSyncDb.SynchronizeProfile
{
	public class LegacyDynDataDbContext : DbContext
	{
		string connectionString;

		public LegacyDynDataDbContext(string connectionString) : this(connectionString, false)
		{
			this.connectionString = connectionString;
		}

		public LegacyDynDataDbContext(string connectionString, bool oldFormat)
		{
			this.connectionString = connectionString;
		}

		public virtual DbSet<LegacyControlItem> ControlItem { get; set; }

		protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
		{
			optionsBuilder.UseSqlCe(connectionString);
		}
	}

	public class DynDataDbContext : DbContext
	{
		string connectionString;

		public DynDataDbContext(string connectionString) 
		{
			this.connectionString = connectionString;
		}

		public virtual DbSet<ControlItem> ControlItem { get; set; }

		/// <summary>
		/// Id is generated on insert, while KeyProperty must be present and unique, so saving a
		/// second row with an existing KeyProperty fails.
		/// </summary>
		protected override void OnModelCreating(ModelBuilder modelBuilder)
		{
			modelBuilder.Entity<ControlItem>().HasKey(x => x.Id);
			modelBuilder.Entity<ControlItem>().Property(x => x.Id).ValueGeneratedOnAdd();
			modelBuilder.Entity<ControlItem>().Property(x => x.KeyProperty).IsRequired();
			modelBuilder.Entity<ControlItem>().HasIndex(x => x.KeyProperty).IsUnique();
		}
		
		protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
		{
			optionsBuilder.UseSqlite(connectionString);
		}
	}


}
