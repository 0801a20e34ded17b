/*
 * Strips characters that XML cannot carry from a value's text and reports whether an EWS item is a
 * contact with a picture; both helpers return a fallback instead of throwing.
 */
namespace OutlookSyncDb.Ews
{
    using Microsoft.Exchange.WebServices.Data;
    using OutlookSyncDb.Log;
    using OutlookSyncDb.Outlook;
    using System;
    using System.Linq;
    using System.Xml;

    public partial class EwsItem : IOutlookItem, IOutlookErrorItem
    {
        private string getValidXmlString(object value)
        {
            string v = Convert.ToString(value);

            if (v == null)
            {
                return null;
            }

            // Each half of a surrogate pair is kept only if it pairs validly with its neighbour,
            // so a lone high surrogate at the end is dropped.
            return new string(v.Where((ch, i) => XmlConvert.IsXmlChar(ch)
                || (char.IsHighSurrogate(ch) && i + 1 < v.Length && XmlConvert.IsXmlSurrogatePair(v[i + 1], ch))
                || (char.IsLowSurrogate(ch) && i > 0 && XmlConvert.IsXmlSurrogatePair(ch, v[i - 1]))).ToArray());
        }

        private bool hasPicture(Item item)
        {
            bool hasPicture = false;

            // An item that is not a Contact, or any failure reading the flag, yields false.
            try
            {
                Contact contact = (Contact)item;
                hasPicture = contact.HasPicture;
            }
            catch (Exception)
            {
                // Do nothing
            }

            return hasPicture;
        }
    }
}
