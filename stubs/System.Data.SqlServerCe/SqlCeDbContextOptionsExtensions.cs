// Stand-in for the EF Core SQL Server Compact provider (EntityFrameworkCore.SqlServerCompact): the
// UseSqlCe extension. EF Core calls it when a context is first used; with no SQL Server Compact engine
// here it fails with a SqlCeException naming the .sdf file, so the callers' own error paths run.
using System.Data.SqlServerCe;

namespace Microsoft.EntityFrameworkCore
{
    public static class SqlCeDbContextOptionsExtensions
    {
        public static DbContextOptionsBuilder UseSqlCe(this DbContextOptionsBuilder optionsBuilder, string connectionString)
        {
            if (optionsBuilder == null)
                throw new System.ArgumentNullException(nameof(optionsBuilder));
            throw SqlCeException.NoEngine(connectionString, "open");
        }
    }
}
