/*
 * Converts enum values to localized text and back for type-descriptor users such as property
 * grids. getText builds the resource key and falls back to the member name. ConvertTo uses it for
 * strings, and ConvertFrom searches the members for the text shown.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Resources;

namespace TelteZa.Shared.Localization
{
    /// <summary>
    /// Zeigt Enum-Werte mit dem Text des Schlüssels "Typname_Wert" aus einem ResourceManager an
    /// und liest sie von dort zurück; ohne Eintrag gilt der Name des Werts.
    /// </summary>
    public class ResourceEnumConverter : EnumConverter
    {
        private readonly ResourceManager resourceManager;

        public ResourceEnumConverter(Type type, ResourceManager resourceManager) : base(type)
        {
            this.resourceManager = resourceManager;
        }

        private string getText(object value, CultureInfo culture)
        {
            // GetName is null for a value that matches no single member, such as a mix of flag
            // bits, so that value is shown in its own string form.
            var name = Enum.GetName(EnumType, value);
            if (name == null)
                return Convert.ToString(value, culture);
            // The key uses the type's simple name: SyncResult.Warnings looks up
            // "SyncResult_Warnings" and shows "Warnings" when the entry is missing or empty.
            var text = resourceManager.GetString(EnumType.Name + "_" + name, culture);
            return string.IsNullOrEmpty(text) ? name : text;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value != null && value.GetType() == EnumType)
                return getText(value, culture);
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var text = value as string;
            if (text != null)
            {
                // Members are tried in the order Enum.GetValues gives, and the first exact match
                // wins. Text that matches none goes to EnumConverter, which still accepts member
                // names.
                foreach (var v in Enum.GetValues(EnumType))
                    if (getText(v, culture) == text)
                        return v;
            }
            return base.ConvertFrom(context, culture, value);
        }
    }
}
