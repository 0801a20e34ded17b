using System.Collections.Generic;
using Microsoft.Exchange.WebServices.Data;

namespace OutlookSyncDb.Ews
{
    public enum EmailAddressFragment { Address, RoutingType, Name }

    /// <summary>
    /// Collects the parts (address, routing type, display name) of one e-mail slot of a contact as
    /// they are written one by one, and writes the slot once on Save.
    /// </summary>
    public class EmailAddressUpdater
    {
        private readonly EmailAddressKey key;
        private string address, routingType, name;
        private bool addressSet, routingTypeSet, nameSet;

        public EmailAddressUpdater(Item item, EmailAddressKey key)
        {
            this.key = key;
        }

        public void SetAddress(string value) { address = value; addressSet = true; }
        public void SetRoutingType(string value) { routingType = value; routingTypeSet = true; }
        public void SetName(string value) { name = value; nameSet = true; }

        /// <summary>
        /// Writes the collected parts over the slot's current ones. A missing display name becomes
        /// "contact subject (address)" as Outlook shows it. True when the slot changed.
        /// </summary>
        public bool UpdateIfNeeded(Item item, string contactSubject)
        {
            var contact = item as Contact;
            if (contact == null || !(addressSet || routingTypeSet || nameSet))
                return false;
            EmailAddress current;
            contact.EmailAddresses.TryGetValue(key, out current);
            string newAddress = addressSet ? address : current?.Address;
            string newType = routingTypeSet ? routingType : current?.RoutingType;
            string newName = nameSet ? name : current?.Name;
            if (string.IsNullOrEmpty(newType))
                newType = "SMTP";
            if (string.IsNullOrEmpty(newName) && !string.IsNullOrEmpty(newAddress))
                newName = string.IsNullOrEmpty(contactSubject) ? newAddress : string.Format("{0} ({1})", contactSubject.Trim(), newAddress);
            addressSet = routingTypeSet = nameSet = false;

            if (string.IsNullOrEmpty(newAddress))
            {
                if (current == null)
                    return false;
                contact.EmailAddresses[key] = null;
                return true;
            }
            if (current != null && current.Address == newAddress && current.RoutingType == newType && current.Name == newName)
                return false;
            contact.EmailAddresses[key] = new EmailAddress(newName, newAddress, newType);
            return true;
        }

        /// <summary>The named properties (PSETID_Address) of the slot: display name, address type, address, original display name.</summary>
        public static IEnumerable<PropertyDefinitionBase> GetExtendedPropertyDefinitions(EmailAddressKey key)
        {
            int first = 0x8080 + 0x10 * (int)key;
            return new PropertyDefinitionBase[]
            {
                new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Address, first, MapiPropertyType.String),
                new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Address, first + 2, MapiPropertyType.String),
                new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Address, first + 3, MapiPropertyType.String),
                new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Address, first + 4, MapiPropertyType.String)
            };
        }

        public static string GetValue(Item item, EmailAddressKey key, EmailAddressFragment fragment)
        {
            var contact = item as Contact;
            EmailAddress entry;
            if (contact == null || !contact.EmailAddresses.TryGetValue(key, out entry) || entry == null)
                return null;
            switch (fragment)
            {
                case EmailAddressFragment.RoutingType: return entry.RoutingType;
                case EmailAddressFragment.Name: return entry.Name;
                default: return entry.Address;
            }
        }
    }
}
