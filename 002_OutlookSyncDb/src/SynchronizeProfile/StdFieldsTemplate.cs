/*
 * Loads the default field lists per Outlook item type from an XML file embedded in the assembly,
 * chosen by a name prefix. GetFields("X") reads the resource
 * OutlookSyncDb.Templates.XStdFieldsTemplate.xml. GetManifestResourceStream returns null for a
 * name that is not embedded, and deserialization then fails.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Serialization;

namespace OutlookSyncDb.SynchronizeProfile
{
    public class StdFieldsTemplate
    {
        public static StdFieldsTemplate GetFields(string templatePrefix)
        {
            var xmlSer = new XmlSerializer(typeof(StdFieldsTemplate));
            var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(
                string.Format("OutlookSyncDb.Templates.{0}StdFieldsTemplate.xml", templatePrefix));
            return (StdFieldsTemplate)xmlSer.Deserialize(stream);
        }

        public List<StdFieldProperties> MailFields { get; set; }
        public List<StdFieldProperties> TaskFields { get; set; }
        public List<StdFieldProperties> CalendarFields { get; set; }
        public List<StdFieldProperties> NoteFields { get; set; }
        public List<StdFieldProperties> JournalFields { get; set; }
        public List<StdFieldProperties> ContactFields { get; set; }
    }
}
