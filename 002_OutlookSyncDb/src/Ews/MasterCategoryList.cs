/*
 * Reads and writes a mailbox's category list, stored as XML in a user configuration object of the
 * calendar folder. Load parses each category element into a Category and keeps both the parsed
 * document and the configuration. Update then writes the edited Categories back into that same
 * document, reusing each category's old element, and saves it to the server. Update therefore
 * needs a prior Load, which Bind performs right after construction.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Microsoft.Exchange.WebServices.Data;
using OutlookSyncDb.CategoriesSync;

namespace OutlookSyncDb.Ews
{
    /// <summary>
    /// Die Hauptkategorienliste eines Postfachs über EWS: das Benutzerkonfigurationsobjekt
    /// "CategoryList" des Kalenders (XML &lt;categories&gt;&lt;category name color keyboardShortcut/&gt;).
    /// </summary>
    public class MasterCategoryList : IEnumerable<Category>
    {
        /// <summary>
        /// Namespace for new category elements, used only when the loaded root element has none.
        /// </summary>
        private static readonly XNamespace ns = "CategoryList.xsd";
        private readonly ExchangeService service;
        /// <summary>
        /// Both stay null until Load runs; Update depends on them.
        /// </summary>
        private UserConfiguration configuration;
        private XDocument document;

        public MasterCategoryList(ExchangeService service)
        {
            this.service = service;
            Categories = new List<Category>();
        }

        public List<Category> Categories { get; private set; }

        public static MasterCategoryList Bind(ExchangeService service)
        {
            var list = new MasterCategoryList(service);
            list.Load();
            return list;
        }

        public void Load()
        {
            configuration = UserConfiguration.Bind(service, "CategoryList", WellKnownFolderName.Calendar, UserConfigurationProperties.XmlData);
            document = XDocument.Load(new MemoryStream(configuration.XmlData));
            // Elements are matched by local name, so any namespace is accepted; a missing color
            // becomes -1 and a missing keyboardShortcut becomes 0.
            Categories = document.Root.Elements().Where(x => x.Name.LocalName == "category").Select(x => new Category
            {
                Name = (string)x.Attribute("name"),
                ColorNumber = (int?)x.Attribute("color") ?? -1,
                KeyboardShortcut = (CategoryKeyboardShortcut)(byte)((int?)x.Attribute("keyboardShortcut") ?? 0)
            }).ToList();
        }

        /// <summary>
        /// Schreibt die Liste zurück; Attribute, die hier nicht bearbeitet werden, bleiben erhalten.
        /// </summary>
        public void Update()
        {
            // New elements take the root's own namespace so they match the existing ones.
            var rootNs = document.Root.Name.Namespace == XNamespace.None ? ns : document.Root.Name.Namespace;
            var old = document.Root.Elements().Where(x => x.Name.LocalName == "category").ToList();
            // Every old category element is removed first and the list is then added back in
            // Categories order, so categories dropped from the list disappear and the XML order
            // follows the list.
            old.ForEach(x => x.Remove());
            foreach (var category in Categories)
            {
                // An old element with the same name is reused and keeps its other attributes; a
                // category renamed in the list gets a fresh element with only name, color and
                // keyboardShortcut.
                var element = old.FirstOrDefault(x => (string)x.Attribute("name") == category.Name) ?? new XElement(rootNs + "category");
                element.SetAttributeValue("name", category.Name);
                element.SetAttributeValue("color", category.ColorNumber);
                element.SetAttributeValue("keyboardShortcut", (int)category.KeyboardShortcut);
                document.Root.Add(element);
            }
            // The whole document is serialised again, encoded as UTF-8 and saved to the server.
            configuration.XmlData = Encoding.UTF8.GetBytes(document.ToString());
            configuration.Update();
        }

        public IEnumerator<Category> GetEnumerator()
        {
            return Categories.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// Eine Kategorie der EWS-Hauptkategorienliste.
    /// </summary>
    public class Category : CategoriesSync.Category
    {
        public CategoryColor Color
        {
            get { return (CategoryColor)ColorNumber; }
            set { ColorNumber = (int)value; }
        }

        /// <summary>Farbe in der Outlook-Zählung (ab 1, keine = uint.MaxValue) wie Rdo.CategoryColor.</summary>
        public uint ColorIndex
        {
            // Shifts the zero-based colour number by one: -1 (none) gives uint.MaxValue, 0 gives 1
            // and 7 gives 8.
            get { return ColorNumber < 0 ? uint.MaxValue : (uint)(ColorNumber + 1); }
        }
    }
}
