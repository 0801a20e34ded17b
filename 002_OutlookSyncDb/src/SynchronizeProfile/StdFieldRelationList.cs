/*
 * A list of field relations with filtered views. AssignedDbList holds relations that have a
 * database field. AssignedFullList also keeps relations whose transformer selector is valid
 * without a relation. Both views are new lists built on every read, and the body field count and
 * ToString work on the full view.
 */
using OutlookSyncDb.Outlook;
using System.Collections.Generic;
using System.Linq;

namespace OutlookSyncDb.SynchronizeProfile
{
    public class StdFieldRelationList : List<StdFieldRelation>
    {
        public const string DbPresetPrefix = "DbPreset";
        public const string BodyFieldPrefix = "BodyField";

        public List<StdFieldRelation> AssignedFullList
        {
            get { return this.Where(x => x.HasDbField() || (x.Transformer != null && x.Transformer.Selector.IsValidWithoutRelation)).ToList<StdFieldRelation>(); }
        }

        public List<StdFieldRelation> AssignedDbList
        {
            get { return this.Where(x => x.HasDbField()).ToList<StdFieldRelation>(); }
        }

        /// <summary>
        /// Liefert die Anzahl der lückenlos zugewiesenen Body-Felder
        /// </summary>
        public int BodyFieldAssignedCount
        {
            get
            {
                // Checks BodyField01 to BodyField20 and counts from 01 up to the first gap, so 01,
                // 02 and 04 assigned gives 2. AssignedFullList is rebuilt for each of the 20
                // checks.
                const int MAX_COUNT = 20;
                bool[] isAssigned = new bool[MAX_COUNT];
                for (int ix = 1; ix <= MAX_COUNT; ix++)
                    isAssigned[ix - 1] = this.AssignedFullList.Any(x => x.OutlookField.FieldName == BodyFieldPrefix + ix.ToString().PadLeft(2, '0'));
                return isAssigned.TakeWhile(x => x).Count();
            }
        }

        public override string ToString()
        {
            string assignments = string.Empty;
            foreach (var item in this.AssignedFullList)
            {
                if (item.Transformer == null)
                    assignments += string.Format("{0} <-> {1}, ", item.OutlookField.FieldName, item.DbField);
                else
                    assignments += string.Format("{0} <-> {1} ({2}), ", item.OutlookField.FieldName, item.DbField, item.Transformer.Selector.Name);
            }
            // Strips the trailing ", " left by the last entry; when nothing is assigned the result
            // is "None".
            if (assignments.Length > 2)
                return assignments.Substring(0, assignments.Length - 2);
            else
                return "None";
        }
    }
}
