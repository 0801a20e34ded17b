/*
 * Enumerates the ODBC data source names by calling the ODBC driver manager directly through
 * P/Invoke. GetOdbcDataSources allocates an environment handle and declares ODBC 3 behaviour on
 * it. It then calls SQLDataSources once with SQL_FETCH_FIRST and afterwards with SQL_FETCH_NEXT
 * until SQL_NO_DATA, collecting each name. The environment handle is freed in finally, whether
 * enumeration succeeds or throws.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace TelteZa.SharedDb
{
    /// <summary>
    /// Calls into the ODBC driver manager (odbc32.dll on Windows; Mono maps it to unixODBC's
    /// libodbc.so.2).
    /// </summary>
    internal static class NativeMethods
    {
        private const short SQL_HANDLE_ENV = 1;
        private const int SQL_ATTR_ODBC_VERSION = 200;
        private const int SQL_OV_ODBC3 = 3;
        private const short SQL_FETCH_NEXT = 1;
        private const short SQL_FETCH_FIRST = 2;
        private const short SQL_SUCCESS = 0;
        private const short SQL_SUCCESS_WITH_INFO = 1;
        private const short SQL_NO_DATA = 100;

        [DllImport("odbc32.dll")]
        private static extern short SQLAllocHandle(short handleType, IntPtr inputHandle, out IntPtr outputHandle);

        [DllImport("odbc32.dll")]
        private static extern short SQLSetEnvAttr(IntPtr environmentHandle, int attribute, IntPtr value, int stringLength);

        [DllImport("odbc32.dll")]
        private static extern short SQLFreeHandle(short handleType, IntPtr handle);

        [DllImport("odbc32.dll", CharSet = CharSet.Ansi)]
        private static extern short SQLDataSources(IntPtr environmentHandle, short direction,
            StringBuilder serverName, short bufferLength1, out short nameLength1,
            StringBuilder description, short bufferLength2, out short nameLength2);

        /// <summary>
        /// The names of the user and system data sources (DSN).
        /// </summary>
        public static List<string> GetOdbcDataSources()
        {
            var result = new List<string>();
            IntPtr env;
            // When allocation fails there is no handle to free, so the exception is thrown before
            // the try block.
            if (SQLAllocHandle(SQL_HANDLE_ENV, IntPtr.Zero, out env) != SQL_SUCCESS)
                throw new InvalidOperationException("The ODBC environment could not be allocated.");
            try
            {
                // ODBC 3 requires the version attribute on an environment before other calls use
                // it.
                SQLSetEnvAttr(env, SQL_ATTR_ODBC_VERSION, new IntPtr(SQL_OV_ODBC3), 0);
                var name = new StringBuilder(1024);
                var description = new StringBuilder(1024);
                // SQL_FETCH_FIRST starts the list at the first data source, user and system alike;
                // after the first row the direction switches to SQL_FETCH_NEXT.
                short direction = SQL_FETCH_FIRST;
                while (true)
                {
                    short nameLength, descriptionLength;
                    // Both buffers are reused for every row. A longer name is cut to the buffer
                    // size and returned with SQL_SUCCESS_WITH_INFO, which the loop accepts.
                    short rc = SQLDataSources(env, direction, name, (short)name.Capacity, out nameLength, description, (short)description.Capacity, out descriptionLength);
                    // SQL_NO_DATA ends the loop normally; when no data source exists it comes on
                    // the first call and the list stays empty.
                    if (rc == SQL_NO_DATA)
                        break;
                    if (rc != SQL_SUCCESS && rc != SQL_SUCCESS_WITH_INFO)
                        throw new InvalidOperationException($"Reading the ODBC data sources failed ({rc}).");
                    result.Add(name.ToString());
                    direction = SQL_FETCH_NEXT;
                }
            }
            finally
            {
                SQLFreeHandle(SQL_HANDLE_ENV, env);
            }
            return result;
        }
    }
}
