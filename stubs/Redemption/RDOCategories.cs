// Stand-in for Redemption (RDO): the master category list of a mailbox of the store (mailbox.xml).
// The store keeps the colour as Outlook's category colour (olCategoryColorRed = 1, none -1), as RDO shows it.
using System;
using System.Collections;
using System.Linq;
using MailboxStore;

namespace Redemption
{
    public class RDOCategory
    {
        private readonly Mailbox mailbox;
        private readonly Category category;
        internal RDOCategory(Mailbox mailbox, Category category) { this.mailbox = mailbox; this.category = category; }

        public string Name { get => category.Name; set { category.Name = value; mailbox.SaveCategories(); } }
        public rdoCategoryColor Color
        {
            get => (rdoCategoryColor)category.Color;
            set { category.Color = (int)value; mailbox.SaveCategories(); }
        }
        public rdoCategoryShortcutKey ShortcutKey { get => (rdoCategoryShortcutKey)category.ShortcutKey; set { category.ShortcutKey = (int)value; mailbox.SaveCategories(); } }

        public void Delete()
        {
            mailbox.Categories.Remove(category);
            mailbox.SaveCategories();
        }
    }

    public class RDOCategories : IEnumerable
    {
        private readonly Mailbox mailbox;
        internal RDOCategories(Mailbox mailbox) { this.mailbox = mailbox; }

        public int Count => mailbox.Categories.Count;
        public IEnumerator GetEnumerator() => mailbox.Categories.Select(c => new RDOCategory(mailbox, c)).ToList().GetEnumerator();

        /// <summary>A category by name (case-insensitive) or 1-based index; null when there is none.</summary>
        public RDOCategory this[object index]
        {
            get
            {
                var c = index is string name ? mailbox.Categories.FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase))
                    : mailbox.Categories.ElementAtOrDefault(Convert.ToInt32(index) - 1);
                return c == null ? null : new RDOCategory(mailbox, c);
            }
        }

        /// <summary>Adds a category; the colour is an rdoCategoryColor value (a number), the key an rdoCategoryShortcutKey.</summary>
        public RDOCategory Add(string name, object color = null, object shortcutKey = null)
        {
            if (string.IsNullOrWhiteSpace(name))
                throw new ArgumentException("A category needs a name.", nameof(name));
            if (this[name] != null)
                throw new ArgumentException("The category '" + name + "' exists already.", nameof(name));
            var c = new Category { Name = name, Color = -1 };
            mailbox.Categories.Add(c);
            var result = new RDOCategory(mailbox, c);
            result.Color = color == null || color == Type.Missing ? rdoCategoryColor.olCategoryColorNone : (rdoCategoryColor)unchecked((int)Convert.ToInt64(color));
            result.ShortcutKey = shortcutKey == null || shortcutKey == Type.Missing ? rdoCategoryShortcutKey.olCategoryShortcutKeyNone : (rdoCategoryShortcutKey)Convert.ToInt32(shortcutKey);
            return result;
        }
    }
}
