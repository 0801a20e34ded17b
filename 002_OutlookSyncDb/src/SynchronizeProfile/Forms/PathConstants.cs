using System;

namespace OutlookSyncDb.SyntaxEditor
{
    /// <summary>Folders the editors read their language and schema files from.</summary>
    public static class PathConstants
    {
        /// <summary>The program's own folder: the language files (SQL.xdef, JSON.xdef, *.xsd) are copied beside the exe.</summary>
        public static string RootFolder => AppDomain.CurrentDomain.BaseDirectory;
    }
}
