using System;

namespace TelteZa.SharedDb
{
    /// <summary>
    /// Adds a Type string. Equality and hashing ignore it.
    /// </summary>
    public class TableOrViewEx : TableOrView, ITableOrView
    {
        public string Type { get; set; }
    }
}
