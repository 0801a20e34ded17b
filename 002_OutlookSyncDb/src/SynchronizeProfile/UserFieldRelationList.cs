/*
 * Holds the relations between Outlook user fields and DB fields, adds user fields that are still
 * missing and lists the pairs that have a DB field.
 */
using System.Collections.Generic;
using System.Linq;

namespace OutlookSyncDb.SynchronizeProfile
{
    public class UserFieldRelationList : List<UserFieldRelation>
    {
        /// <summary>
        /// Die Zuordnungen mit DB-Feld.
        /// </summary>
        public List<UserFieldRelation> AssignedList
        {
            // Builds a new filtered list on each read, so adding to or removing from the result
            // does not change this list.
            get { return this.Where(x => x.HasDbField()).ToList(); }
        }

        /// <summary>
        /// Fügt jedes Benutzerfeld, das noch keine Zuordnung hat, ohne DB-Feld hinzu.
        /// </summary>
        public void AddUserFields(IEnumerable<UserFieldProperties> fields)
        {
            foreach (var field in fields)
            {
                // Matched by exact, case-sensitive name. A name repeated in fields is added once,
                // because the first copy is already in the list when the second is checked.
                if (!this.Any(x => x.OutlookField.Name == field.Name))
                    Add(new UserFieldRelation { OutlookField = field, ToDbBehaviour = TransmissionBehaviour.Always, ToOutlookBehaviour = TransmissionBehaviour.Always });
            }
        }

        public override string ToString()
        {
            var list = AssignedList;
            return list.Count == 0 ? "None" : string.Join(", ", list.Select(x => string.Format("{0} <-> {1}", x.OutlookField.Name, x.DbField)));
        }
    }
}
