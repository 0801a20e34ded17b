/*
 * Describes one file to import, with the prefix for the subject of the note it becomes. The MIME
 * type comes from the file extension alone. GetDataFromFile reads a file into a Base64 string plus
 * its byte count. Two instances are equal when their paths match without regard to case, and the
 * hash code follows the same rule so sets and dictionaries drop duplicate paths.
 */
using System;
using System.IO;

namespace OutlookSyncDb.Oem.LorbeLor
{
    /// <summary>
    /// Eine zu importierende Datei (Lebenslauf o.ä.) mit dem Präfix für den Betreff der Notiz.
    /// Gleich sind zwei Dokumente mit demselben Pfad.
    /// </summary>
    public class Documents
    {
        public Documents(string filePath, string subjectPrefix)
        {
            FilePath = filePath;
            SubjectPrefix = subjectPrefix;
        }

        public string FilePath { get; private set; }

        public string SubjectPrefix { get; private set; }

        public string MimeType
        {
            get
            {
                // Path.GetExtension returns null for a null path, so the fallback keeps the switch
                // working. Case is ignored, so "CV.PDF" gives application/pdf, and an unknown or
                // missing extension gives application/octet-stream.
                switch ((Path.GetExtension(FilePath) ?? string.Empty).ToLowerInvariant())
                {
                    case ".doc": return "application/msword";
                    case ".docx": return "application/vnd.openxmlformats-officedocument.wordprocessingml.document";
                    case ".pdf": return "application/pdf";
                    case ".ppt": return "application/vnd.ms-powerpoint";
                    case ".pptx": return "application/vnd.openxmlformats-officedocument.presentationml.presentation";
                    case ".xls": return "application/vnd.ms-excel";
                    case ".xlsx": return "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                    default: return "application/octet-stream";
                }
            }
        }

        /// <summary>
        /// Inhalt der Datei Base64-codiert (so erwartet ihn AnnotationBase.DocumentBody) und ihre Größe in Bytes.
        /// </summary>
        public static void GetDataFromFile(string filePath, out string file, out int fileSize)
        {
            // Reads the whole file into memory; file system exceptions pass to the caller, and the
            // out values are then not assigned.
            var bytes = File.ReadAllBytes(filePath);
            file = Convert.ToBase64String(bytes);
            // This is the raw byte count, not the length of the Base64 text: 3 bytes become 4
            // characters, while fileSize is 3.
            fileSize = bytes.Length;
        }

        public override bool Equals(object obj)
        {
            var other = obj as Documents;
            // Paths compare ordinally, ignoring case, with no normalization, so "C:\a.pdf" and
            // "c:\A.PDF" are equal but a relative and an absolute path to the same file are not.
            return other != null && string.Equals(FilePath, other.FilePath, StringComparison.OrdinalIgnoreCase);
        }

        public override int GetHashCode()
        {
            // Lowercasing the path keeps the hash consistent with the case-insensitive Equals; a
            // null path hashes like an empty one.
            return (FilePath ?? string.Empty).ToLowerInvariant().GetHashCode();
        }
    }
}
