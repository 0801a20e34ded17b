using System;
using System.Data.Common;
using System.Linq;

namespace TelteZa.SharedDb
{
    public static class ConnectionStringHelper
    {
        private static readonly string[] passwordKeys = { "password", "pwd" };
        private const string HiddenPassword = "*****";

        /// <summary>
        /// The password of the connection string; null when it has none.
        /// </summary>
        public static string GetPassword(string connectionString)
        {
            var builder = parse(connectionString);
            var key = builder == null ? null : passwordKeys.FirstOrDefault(builder.ContainsKey);
            return key == null ? null : Convert.ToString(builder[key]);
        }

        /// <summary>
        /// The connection string for display, its password replaced by stars; an empty string when
        /// it is empty or cannot be read (so nothing of it is shown).
        /// </summary>
        public static string HidePassword(string connectionString)
        {
            var builder = parse(connectionString);
            if (builder == null)
                return string.Empty;
            foreach (var key in passwordKeys.Where(builder.ContainsKey))
                builder[key] = HiddenPassword;
            return builder.ConnectionString;
        }

        private static DbConnectionStringBuilder parse(string connectionString)
        {
            if (string.IsNullOrEmpty(connectionString))
                return null;
            try
            {
                return new DbConnectionStringBuilder { ConnectionString = connectionString };
            }
            catch (ArgumentException)
            {
                return null;
            }
        }
    }
}
