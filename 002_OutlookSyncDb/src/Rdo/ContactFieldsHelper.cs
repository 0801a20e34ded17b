/*
 * Turns one of a contact's three address blocks into multi-line text. GetAddressString copies the
 * six parts of the chosen block into locals. It then uses join to build a "postal code city state"
 * line and stacks that line with street, post office box and country, separated by CRLF. join
 * drops null, empty and whitespace-only parts and trims the rest, so missing parts leave neither
 * blank lines nor doubled spaces.
 */
using System.Linq;
using Redemption;

namespace OutlookSyncDb.Rdo
{
    public enum AddressKind { Business, Home, Other }

    /// <summary>Builds a contact's full address text from its parts, as Outlook shows it.</summary>
    public static class ContactFieldsHelper
    {
        public static string GetAddressString(RDOContactItem contact, AddressKind kind)
        {
            string street, postOfficeBox, postalCode, city, state, country;
            switch (kind)
            {
                case AddressKind.Business:
                    street = contact.BusinessAddressStreet; postOfficeBox = contact.BusinessAddressPostOfficeBox; postalCode = contact.BusinessAddressPostalCode;
                    city = contact.BusinessAddressCity; state = contact.BusinessAddressState; country = contact.BusinessAddressCountry;
                    break;
                case AddressKind.Home:
                    street = contact.HomeAddressStreet; postOfficeBox = contact.HomeAddressPostOfficeBox; postalCode = contact.HomeAddressPostalCode;
                    city = contact.HomeAddressCity; state = contact.HomeAddressState; country = contact.HomeAddressCountry;
                    break;
                // Any kind other than Business or Home, including an undefined enum value, reads
                // the Other address fields.
                default:
                    street = contact.OtherAddressStreet; postOfficeBox = contact.OtherAddressPostOfficeBox; postalCode = contact.OtherAddressPostalCode;
                    city = contact.OtherAddressCity; state = contact.OtherAddressState; country = contact.OtherAddressCountry;
                    break;
            }
            // Street, post office box, "postal code city state", country: one line each, empty ones left out.
            string cityLine = join(" ", postalCode, city, state);
            return join("\r\n", street, postOfficeBox, cityLine, country);
        }

        /// <summary>
        /// Example: join(" ", " 10115", null, "Springfield ") returns "10115 Springfield". If every
        /// part is blank it returns an empty string, so a contact with no address at all yields "".
        /// </summary>
        private static string join(string separator, params string[] parts)
        {
            return string.Join(separator, parts.Where(p => !string.IsNullOrWhiteSpace(p)).Select(p => p.Trim()));
        }
    }
}
