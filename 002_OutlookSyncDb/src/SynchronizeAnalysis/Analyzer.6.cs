using System.Collections.Generic;
using System.Linq;
using Microsoft.Exchange.WebServices.Data;

namespace OutlookSyncDb.SynchronizeAnalysis
{
    public partial class Analyzer
    {

        #region public methods

        public void ClearIsDone()
        {
            isDone = false;
        }

        #endregion
        /// <summary>
        /// Manages the ref lists of new, changed and deleted AnalysisItems together so methods can use an object instead of 3 separate lists.
        /// It also ensures that a AnalisisItem exists in only one of the lists.
        /// </summary>
        private class EwsItemListManager
        {
            private readonly List<IAnalysisItem> newItems = new List<IAnalysisItem>();
            private readonly List<IAnalysisItem> deletedItems = new List<IAnalysisItem>();
            private readonly List<IAnalysisItem> changeItems = new List<IAnalysisItem>();
            /// <summary>
            /// The caller's lists are stored by reference, so every add or remove here changes the
            /// caller's lists directly; the initializers above are replaced.
            /// </summary>
            public EwsItemListManager(ref List<IAnalysisItem> newItems, ref List<IAnalysisItem> changeItems, ref List<IAnalysisItem> deletedItems)
            {
                this.newItems = newItems;
                this.changeItems = changeItems;
                this.deletedItems = deletedItems;
            }

            /// <summary>
            /// New wins over changed: a pending change for the same key is dropped. An item already
            /// marked deleted is never re-added as new.
            /// </summary>
            public void AddToNewItems(IAnalysisItem item)
            {
                // Items are matched only by OutlookSourceKey; two items with the same key count as
                // one.
                var changeItem = changeItems.FirstOrDefault(x => x.OutlookSourceKey == item.OutlookSourceKey);
                if (changeItem != null)
                {
                    //remove from changes
                    changeItems.Remove(changeItem);
                }

                //if not new && not deleted
                if (!newItems.Any(x => x.OutlookSourceKey == item.OutlookSourceKey)
                    && !deletedItems.Any(x => x.OutlookSourceKey == item.OutlookSourceKey))
                {
                    newItems.Add(item);
                }
            }

            public void AddToChangedItems(IAnalysisItem item)
            {
                // Changed has the lowest priority: it is only recorded when the key is not yet
                // new, changed or deleted, so the first change for a key is kept.
                if (!newItems.Any(x => x.OutlookSourceKey == item.OutlookSourceKey) && !changeItems.Any(x => x.OutlookSourceKey == item.OutlookSourceKey) && !deletedItems.Any(x => x.OutlookSourceKey == item.OutlookSourceKey))
                {
                    changeItems.Add(item);
                }
            }

            /// <summary>
            /// Deleted wins over both other sets: any new or changed entry for the key is removed,
            /// so an item created and deleted within one run ends up only in deleted.
            /// </summary>
            public void AddToDeletedItems(IAnalysisItem item)
            {
                //if  changed  remove changed
                var changeItem = changeItems.FirstOrDefault(x => x.OutlookSourceKey == item.OutlookSourceKey);
                if (changeItem != null)
                {
                    //remove from changes
                    changeItems.Remove(changeItem);
                }


                //if new remove new
                var newItem = newItems.FirstOrDefault(x => x.OutlookSourceKey == item.OutlookSourceKey);
                if (newItem != null)
                {
                    //remove from new
                    newItems.Remove(newItem);
                }

                //if not exist in delete
                if (!deletedItems.Any(x => x.OutlookSourceKey == item.OutlookSourceKey))
                {
                    deletedItems.Add(item);
                }
            }
        }
    }
}
