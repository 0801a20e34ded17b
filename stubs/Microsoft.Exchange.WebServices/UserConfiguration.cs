// Stand-in for the EWS Managed API (Microsoft.Exchange.WebServices.Data): user configuration objects.
// Only "CategoryList" exists: its XmlData is the mailbox's category list from the mailbox store
// (<categories xmlns="CategoryList.xsd"><category name=".." color="0..24, -1 none" keyboardShortcut=".."/>),
// and Update writes the list back.
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Microsoft.Exchange.WebServices.Data
{
    [Flags]
    public enum UserConfigurationProperties { Id = 1, Dictionary = 2, XmlData = 4, BinaryData = 8, All = 15 }

    public sealed class UserConfiguration
    {
        private static readonly XNamespace ns = "CategoryList.xsd";
        private readonly ExchangeService service;
        private MailboxStore.Mailbox mailbox;

        public UserConfiguration(ExchangeService service)
        {
            this.service = service;
        }

        public string Name { get; private set; }
        public byte[] XmlData { get; set; }

        public static UserConfiguration Bind(ExchangeService service, string name, WellKnownFolderName parentFolderName, UserConfigurationProperties properties)
        {
            return Bind(service, name, new FolderId(parentFolderName), properties);
        }

        public static UserConfiguration Bind(ExchangeService service, string name, FolderId parentFolderId, UserConfigurationProperties properties)
        {
            // Only CategoryList can be bound in this stub, and any other name gives
            // ErrorItemNotFound even where a real mailbox holds it. The properties argument is
            // ignored, so Dictionary and BinaryData are never filled.
            if (!string.Equals(name, "CategoryList", StringComparison.OrdinalIgnoreCase))
                throw ExchangeService.ItemNotFound();
            var config = new UserConfiguration(service) { Name = name, mailbox = service.ResolveFolder(parentFolderId).Mailbox };
            var doc = new XDocument(new XElement(ns + "categories", config.mailbox.Categories.Select(c => new XElement(ns + "category",
                new XAttribute("name", c.Name ?? ""), new XAttribute("color", c.Color <= 0 ? -1 : c.Color - 1), new XAttribute("keyboardShortcut", c.ShortcutKey)))));
            config.XmlData = Encoding.UTF8.GetBytes(doc.ToString());
            return config;
        }

        public void Update()
        {
            var doc = XDocument.Load(new MemoryStream(XmlData ?? new byte[0]));
            var list = mailbox.Categories;
            list.Clear();
            foreach (var e in doc.Root.Elements().Where(e => e.Name.LocalName == "category"))
            {
                list.Add(new MailboxStore.Category
                {
                    Name = (string)e.Attribute("name"),
                    Color = ((int?)e.Attribute("color") ?? -1) < 0 ? -1 : (int)e.Attribute("color") + 1,
                    ShortcutKey = (int?)e.Attribute("keyboardShortcut") ?? 0
                });
            }
            mailbox.SaveCategories();
        }
    }
}
