/*
 * Converts between strings and in-memory streams, using UTF-8 in both directions.
 */
using System.IO;
using System.Text;

namespace OutlookSyncDb
{
    public class StreamHelpers
    {
        public static MemoryStream GetStreamFromText(string text)
        {
            return new MemoryStream(Encoding.UTF8.GetBytes(text));
        }

        public static string GetTextFromStream(MemoryStream stream)
        {
            using (StreamReader streamReader = new StreamReader(stream, Encoding.UTF8))
            {
                // Rewinds first so the whole stream is read, whatever the earlier position was;
                // disposing the reader also disposes the stream.
                stream.Position = 0L;
                return streamReader.ReadToEnd();
            }
        }
    }
}
