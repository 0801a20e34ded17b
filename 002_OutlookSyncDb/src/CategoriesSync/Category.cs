using Redemption;

namespace OutlookSyncDb.CategoriesSync
{
    /// <summary>
    /// Farbe einer Kategorie als Farbindex der Exchange-Kategorieliste (0 = Rot ... 24 = Dunkelbraun, -1 = keine).
    /// RDO zählt dieselben Farben ab 1.
    /// </summary>
    public enum CategoryColor
    {
        None = -1,
        Red = 0, Orange, Peach, Yellow, Green, Teal, Olive, Blue, Purple, Maroon, LightSteel, Steel,
        LightGray, Gray, Black, DarkRed, DarkOrange, DarkPeach, DarkYellow, DarkGreen, DarkTeal,
        DarkOlive, DarkBlue, DarkPurple, DarkMaroon
    }

    /// <summary>
    /// Tastenkürzel einer Kategorie (Werte wie rdoCategoryShortcutKey: Strg+F2 = 2 ... Strg+F12 = 12).
    /// </summary>
    public enum CategoryKeyboardShortcut : byte
    {
        None = 0,
        CtrlF2 = 2, CtrlF3, CtrlF4, CtrlF5, CtrlF6, CtrlF7, CtrlF8, CtrlF9, CtrlF10, CtrlF11, CtrlF12
    }

    /// <summary>
    /// Eine Farbkategorie, wie sie mit den Outlook-Sitzungen abgeglichen wird.
    /// </summary>
    public class Category
    {
        public string Name { get; set; }

        /// <summary>Farbindex (siehe <see cref="CategoryColor"/>), -1 = keine Farbe.</summary>
        public int ColorNumber { get; set; } = -1;

        /// <summary>Setzt die Farbe aus der RDO-Zählung (ab 1, keine = -1 bzw. 0).</summary>
        public rdoCategoryColor ColorNumberFromRdo
        {
            get { return (rdoCategoryColor)(ColorNumber < 0 ? -1 : ColorNumber + 1); }
            set { ColorNumber = (int)value <= 0 ? -1 : (int)value - 1; }
        }

        public CategoryKeyboardShortcut KeyboardShortcut { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
