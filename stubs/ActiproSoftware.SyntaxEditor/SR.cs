// Stand-in for Actipro SyntaxEditor: ActiproSoftware.Products.SyntaxEditor.SR, the table of interface
// strings. SetCustomString replaces a built-in string; the editor's context menu and the find/replace form
// read their texts through GetString.
using System.Collections.Concurrent;

namespace ActiproSoftware.Products.SyntaxEditor
{
    public static class SR
    {
        private static readonly ConcurrentDictionary<string, string> customStrings = new ConcurrentDictionary<string, string>();

        public static void SetCustomString(string name, string text)
        {
            if (string.IsNullOrEmpty(name))
                return;
            if (text == null)
                customStrings.TryRemove(name, out _);
            else
                customStrings[name] = text;
        }

        /// <summary>The custom string set for name, else the built-in English text.</summary>
        public static string GetString(string name, string builtIn) =>
            customStrings.TryGetValue(name, out string text) ? text : builtIn;
    }
}
