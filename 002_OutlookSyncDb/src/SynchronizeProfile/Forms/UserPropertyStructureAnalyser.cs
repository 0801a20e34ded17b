using System;
using System.Collections.Generic;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.SynchronizeProfile;
using Redemption;

namespace OutlookSyncDb.Rdo
{
    /// <summary>Reads the user properties (user fields) a folder's items carry, by name and type.</summary>
    public class UserPropertyStructureAnalyser
    {
        private readonly RDOFolder folder;

        public UserPropertyStructureAnalyser(RDOFolder folder)
        {
            this.folder = folder ?? throw new ArgumentNullException(nameof(folder));
        }

        /// <summary>The user properties found on the folder's items, each name once (first type seen).</summary>
        public List<UserFieldProperties> GetItemsFields()
        {
            var fields = new List<UserFieldProperties>();
            var names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (RDOMail item in folder.Items)
            {
                foreach (RDOUserProperty property in item.UserProperties)
                {
                    if (names.Add(property.Name))
                        fields.Add(new UserFieldProperties { Name = property.Name, Type = (UserPropertyType)(int)property.Type });
                }
            }
            return fields;
        }

        /// <summary>
        /// The folder's user fields. A folder's field definitions are the user properties its items
        /// carry (fields added to the folder are added through its items), so they are read from there.
        /// </summary>
        public List<UserFieldProperties> GetFolderFields()
        {
            return GetItemsFields();
        }
    }
}
