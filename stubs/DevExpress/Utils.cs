// Stand-in for DevExpress.Utils, DevExpress.LookAndFeel, DevExpress.Skins, DevExpress.UserSkins, DevExpress.Data:
// appearance and skin settings are plain properties; ImageCollection holds images.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum WordWrap { Default, NoWrap, Wrap }
    public enum Trimming { Default, None, Character, Word }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum Locations { Default, Left, Top, Right, Bottom }
    public enum ToolTipIconType { None, Application, Asterisk, Error, Exclamation, Hand, Information, Question, Warning }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
        public Trimming Trimming { get; set; }
    }

    /// <summary>Font and colours of an element; owners read them when they draw.</summary>
    public class AppearanceObject
    {
        Font font; Color foreColor;
        public event EventHandler Changed;
        public Font Font { get => font; set { font = value; Options.UseFont = value != null; Changed?.Invoke(this, EventArgs.Empty); } }
        public Color ForeColor { get => foreColor; set { foreColor = value; Options.UseForeColor = !value.IsEmpty; Changed?.Invoke(this, EventArgs.Empty); } }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();

        internal void ApplyTo(Control c)
        {
            if (Options.UseFont && font != null) c.Font = font;
            if (Options.UseForeColor && !foreColor.IsEmpty) c.ForeColor = foreColor;
        }

        internal static ContentAlignment ToContentAlignment(HorzAlignment h) =>
            h == HorzAlignment.Center ? ContentAlignment.MiddleCenter : h == HorzAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
    }

    /// <summary>Format of a displayed value (string.Format pattern or format string).</summary>
    public class FormatInfo
    {
        public string FormatString { get; set; } = "";
        public FormatType FormatType { get; set; }

        public string Format(object value)
        {
            if (value == null || value == DBNull.Value) return "";
            if (FormatType == FormatType.None || string.IsNullOrEmpty(FormatString)) return Convert.ToString(value);
            if (FormatString.Contains("{")) return string.Format(FormatString, value);
            return value is IFormattable f ? f.ToString(FormatString, null) : Convert.ToString(value);
        }
    }

    /// <summary>Serialised images of an ImageCollection (as stored in .resx files).</summary>
    [Serializable]
    public class ImageCollectionStreamer
    {
        public ImageCollectionStreamer(IEnumerable<Image> images) { Images = new List<Image>(images); }
        public List<Image> Images { get; }
    }

    public class ImageCollectionImages : List<Image>
    {
        readonly Dictionary<int, string> keys = new Dictionary<int, string>();
        /// <summary>
        /// Names are stored but nothing in this stub reads them back, unlike DevExpress, where a
        /// key name set here can fetch the image from Images.
        /// </summary>
        public void SetKeyName(int index, string name) => keys[index] = name;
    }

    /// <summary>A list of images used by buttons and bar items through an image index.</summary>
    public class ImageCollection : Component, ISupportInitialize
    {
        public ImageCollection() { }
        public ImageCollection(IContainer container) { container?.Add(this); }
        public ImageCollectionImages Images { get; } = new ImageCollectionImages();
        public ImageCollectionStreamer ImageStream
        {
            get => new ImageCollectionStreamer(Images);
            set { Images.Clear(); if (value != null) Images.AddRange(value.Images); }
        }
        public void BeginInit() { }
        public void EndInit() { }

        internal static Image GetImage(object list, int index)
        {
            if (index < 0) return null;
            if (list is ImageCollection ic) return index < ic.Images.Count ? ic.Images[index] : null;
            if (list is ImageList il) return index < il.Images.Count ? il.Images[index] : null;
            return null;
        }
    }
}

namespace DevExpress.Utils.Menu
{
    /// <summary>Something that shows context menus for editors (a BarManager or a RibbonControl).</summary>
    public interface IDXMenuManager { }
}

namespace DevExpress.Utils.Drawing.Helpers
{
    public static class NativeVista
    {
        public static bool IsVista => Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major >= 6;
    }
}

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, WindowsXP, Skin }

    /// <summary>Skin settings: kept as plain values, drawing stays the system's.</summary>
    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();
        public string SkinName { get; set; } = "";
        public Color SkinMaskColor { get; set; }
        public LookAndFeelStyle Style { get; set; } = LookAndFeelStyle.Skin;
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public void SetSkinStyle(string skinName) { SkinName = skinName; Style = LookAndFeelStyle.Skin; UseDefaultLookAndFeel = false; }
    }
}

namespace DevExpress.Skins
{
    public static class SkinManager
    {
        public static bool AllowFormSkins { get; private set; }
        /// <summary>
        /// Only a flag here that nothing in this stub reads; in DevExpress it lets skinned forms
        /// paint their own title bar and borders.
        /// </summary>
        public static void EnableFormSkins() => AllowFormSkins = true;
        public static void DisableFormSkins() => AllowFormSkins = false;
    }
}

namespace DevExpress.UserSkins
{
    public static class BonusSkins
    {
        public static bool Registered { get; private set; }
        /// <summary>
        /// Only a flag here; in DevExpress this registers the bonus skins so their names can be
        /// passed to SetSkinStyle, which in this stub takes any name.
        /// </summary>
        public static void Register() => Registered = true;
    }
}

namespace DevExpress.Data
{
    /// <summary>
    /// No Descending value here, unlike DevExpress.Data.ColumnSortOrder.
    /// </summary>
    public enum ColumnSortOrder { None, Ascending }
}
