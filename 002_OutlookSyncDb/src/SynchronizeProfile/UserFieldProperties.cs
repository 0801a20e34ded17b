/*
 * Value type describing an Outlook user-defined property by name, type and display format, with a
 * compact text form.
 */
using OutlookSyncDb.Outlook;

namespace OutlookSyncDb.SynchronizeProfile
{
    public struct UserFieldProperties
    {
        public string Name { get; set; }
        public UserPropertyType Type { get; set; }
        public int DisplayFormat { get; set; }

        public override string ToString()
        {
            // The display format appears only when it is non-zero.
            return DisplayFormat == 0
            ? string.Format("{0} ({1})", Name, Type)
            : string.Format("{0} ({1}, {2})", Name, Type, DisplayFormat);
        }
    }
}
