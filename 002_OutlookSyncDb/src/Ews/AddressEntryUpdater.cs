/*
 * Buffers single address fields written for one address key of a contact and later sets them on
 * the contact as one complete address entry. The Set methods only store values; UpdateIfNeeded
 * merges them with the current fields read through GetValue, assigns a new entry only if some
 * field really differs, and then empties the buffer for the next round.
 */
using System.Collections.Generic;
using Microsoft.Exchange.WebServices.Data;

namespace OutlookSyncDb.Ews
{
    public enum AddressFragment { City, CountryOrRegion, PostalCode, State, Street }

    /// <summary>
    /// Collects the parts of one postal address of a contact as they are written one by one, and
    /// writes them on Save: EWS sets a contact's address as one entry.
    /// </summary>
    public class AddressEntryUpdater
    {
        private readonly PhysicalAddressKey key;
        /// <summary>
        /// Holds only the fields set since the last update; setting a field twice keeps the last
        /// value, and a null value still counts as set.
        /// </summary>
        private readonly Dictionary<AddressFragment, string> parts = new Dictionary<AddressFragment, string>();

        public AddressEntryUpdater(Item item, PhysicalAddressKey key)
        {
            this.key = key;
        }

        public void SetCity(string value) { parts[AddressFragment.City] = value; }
        public void SetCountryOrRegion(string value) { parts[AddressFragment.CountryOrRegion] = value; }
        public void SetPostalCode(string value) { parts[AddressFragment.PostalCode] = value; }
        public void SetState(string value) { parts[AddressFragment.State] = value; }
        public void SetStreet(string value) { parts[AddressFragment.Street] = value; }

        /// <summary>Writes the collected parts over the address's current ones; true when it changed.</summary>
        public bool UpdateIfNeeded(Item item)
        {
            var contact = item as Contact;
            // Nothing is written for an item that is not a Contact or when no field was set; in
            // that case the collected fields are kept.
            if (contact == null || parts.Count == 0)
                return false;
            var entry = new PhysicalAddressEntry();
            bool changed = false;
            // All five fields go into the new entry, the unset ones copied from the current
            // address, because the new entry replaces the whole old one.
            foreach (AddressFragment fragment in new[] { AddressFragment.City, AddressFragment.CountryOrRegion, AddressFragment.PostalCode, AddressFragment.State, AddressFragment.Street })
            {
                string current = GetValue(item, key, fragment);
                string value;
                // Null and empty count as equal, so setting "" on a missing field is no change;
                // e.g. current City "A", set City "B": changed is true and the entry gets City "B"
                // plus the four current fields.
                if (parts.TryGetValue(fragment, out value))
                    changed |= (value ?? string.Empty) != (current ?? string.Empty);
                else
                    value = current;
                set(entry, fragment, value);
            }
            // Emptied before writing, whether or not anything changed.
            parts.Clear();
            if (changed)
                contact.PhysicalAddresses[key] = entry;
            return changed;
        }

        /// <summary>
        /// Street is the default case, so it also takes any fragment value not listed.
        /// </summary>
        private static void set(PhysicalAddressEntry entry, AddressFragment fragment, string value)
        {
            switch (fragment)
            {
                case AddressFragment.City: entry.City = value; break;
                case AddressFragment.CountryOrRegion: entry.CountryOrRegion = value; break;
                case AddressFragment.PostalCode: entry.PostalCode = value; break;
                case AddressFragment.State: entry.State = value; break;
                default: entry.Street = value; break;
            }
        }

        /// <summary>
        /// Returns null when the item is not a Contact or has no entry for this key; UpdateIfNeeded
        /// treats that null like an empty string.
        /// </summary>
        public static string GetValue(Item item, PhysicalAddressKey key, AddressFragment fragment)
        {
            var contact = item as Contact;
            PhysicalAddressEntry entry;
            if (contact == null || !contact.PhysicalAddresses.TryGetValue(key, out entry) || entry == null)
                return null;
            switch (fragment)
            {
                case AddressFragment.City: return entry.City;
                case AddressFragment.CountryOrRegion: return entry.CountryOrRegion;
                case AddressFragment.PostalCode: return entry.PostalCode;
                case AddressFragment.State: return entry.State;
                default: return entry.Street;
            }
        }
    }
}
