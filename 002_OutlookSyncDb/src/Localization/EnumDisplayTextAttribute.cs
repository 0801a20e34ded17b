/*
 * An attribute allowed only on fields, such as enum members, that carries one display text, fixed
 * through its constructor.
 */
using System;

namespace OutlookSyncDb.Localization
{
    /// <summary>
    /// Anzeigetext eines Enum-Werts.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class EnumDisplayTextAttribute : Attribute
    {
        public EnumDisplayTextAttribute(string text)
        {
            Text = text;
        }

        public string Text { get; private set; }
    }
}
