/*
 * Describes a standard Outlook field by adding a value range, a read-only flag and category
 * attributes to the base field properties, and builds localized display texts for it. Each text
 * comes from a resource manager chosen from a list by the item type's numeric value.
 * getLocFieldName supplies the localized name that both GetDescription and ToString use.
 */
using OutlookSyncDb.Localization;
using OutlookSyncDb.Outlook;
using System.Xml.Serialization;

namespace OutlookSyncDb.SynchronizeProfile
{
    public class StdFieldProperties : OutlookFieldProperties
    {
        public int Range { get; set; }
        public bool Readonly { get; set; }

        [XmlAttribute]
        public StdFieldCategory Category { get; set; }
        [XmlAttribute]
        public StdFieldMarking Marking { get; set; }
        [XmlAttribute]
        public StdFieldVisibilityLevel VisibilityLevel { get; set; }

        public string GetCategoryDescription()
        {
            return ResourceManagers.FieldCategoryResourceMgr.GetString(Category.ToString());
        }

        public string GetDescription()
        {
            // Post items have no resource entry of their own, so olPostItem is mapped to
            // olMailItem's index before the lists are indexed.
            var itemTypeValue = (ItemType == OutlookItemType.olPostItem) ? (int)OutlookItemType.olMailItem : (int)ItemType;

            // "DbPreset" is eight characters long, so DbPreset3, for example, passes "3" into the
            // DbPreset template. Body fields drop their first nine characters the same way.
            // FieldName must not be null here, unlike in getLocFieldName.
            if (FieldName.StartsWith("DbPreset"))
                return string.Format(ResourceManagers.FieldDescriptionResourceMgrList[itemTypeValue].GetString("DbPreset"), FieldName.Substring(8));
            else if (IsBodyField)
                return string.Format(ResourceManagers.FieldDescriptionResourceMgrList[itemTypeValue].GetString("BodyField"), FieldName.Substring(9));
            else
                return string.Format(Properties.Resources.StdFieldDescription, getLocFieldName(), FieldName, ResourceManagers.FieldDescriptionResourceMgrList[itemTypeValue].GetString(FieldName));
        }

        private string getLocFieldName()
        {
            var itemTypeValue = (ItemType == OutlookItemType.olPostItem) ? (int)OutlookItemType.olMailItem : (int)ItemType;
            string locFieldName;

            if (FieldName != null)
            {
                if (FieldName.StartsWith("DbPreset"))
                    locFieldName = string.Format(ResourceManagers.FieldNameResourceMgrList[itemTypeValue].GetString("DbPreset"), FieldName.Substring(8));
                else if (IsBodyField)
                    locFieldName = string.Format(ResourceManagers.FieldNameResourceMgrList[itemTypeValue].GetString("BodyField"), FieldName.Substring(9));
                else
                    locFieldName = ResourceManagers.FieldNameResourceMgrList[itemTypeValue].GetString(FieldName);
            }
            else
                locFieldName = "None";

            // ResourceManager.GetString returns null for a missing key, so unknown field names
            // show as themselves. The "None" set for a null name is non-empty and is kept.
            if (string.IsNullOrEmpty(locFieldName))
                locFieldName = FieldName;

            return locFieldName;
        }

        public override string ToString()
        {
            var locFieldName = getLocFieldName();
            // For example, Range 10 gives "Name [DataType (0-10)]", with " ->" appended when
            // Readonly is set. Range 0 shows the data type alone.
            var dtRangeStr = Range == 0 ? DataType.ToString() : string.Format("{0} (0-{1})", DataType, Range);
            var readonlyStr = Readonly ? " ->" : string.Empty;
            return string.Format("{0} [{1}]{2}", locFieldName, dtRangeStr, readonlyStr);
        }
    }
}
