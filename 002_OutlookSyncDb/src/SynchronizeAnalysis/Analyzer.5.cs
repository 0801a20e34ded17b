/*
 * Works out, for one sync profile, every insert, update and delete that a later sync run must
 * apply to the Outlook side and to the database side, plus the work on exceptions of recurring
 * series, and stores the totals in Result. Analyse reloads the profile if its file changed, then
 * loads the previous sync state and the raw change lists of one or both sides, as the sync
 * direction requires, and returns early whenever Cancelled is set. With no reset command it
 * crosses the raw new, changed and deleted lists of both sides, settles conflicts by direction and
 * conflict rule, and derives occurrence work when recurrenceIsAssigned. It then purges state rows
 * that vanished on both sides and applies the CRM, EWS and suppress filters. A pending reset
 * command instead turns the previous state directly into delete or change lists. All results live
 * in list fields shared with the rest of the partial class, and isDone is set only when the run
 * ends without a cancel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Instrumentation;
using System.Windows.Forms;
using OutlookSyncDb.Common;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.Properties;
using OutlookSyncDb.SynchronizeProfile;
using OutlookSyncDb.SynchronizeWorker;
using Microsoft.Exchange.WebServices.Data;

namespace OutlookSyncDb.SynchronizeAnalysis
{
    public partial class Analyzer
    {

        /// <summary>
        /// Runs one full analysis pass and leaves its findings in the shared work-list fields and
        /// in Result. It raises progress events along the way, and each loading step is followed by
        /// a Cancelled check, so a cancel returns before any list is compared and before isDone is
        /// set.
        /// </summary>
        public void Analyse()
        {
            #region Vorbereitung

            // Reloads the profile from its file when the file was written after the profile was
            // last read, so settings edited since the previous run apply now. This replaces the
            // AnalyseProfile instance, so every later read in this method sees the reloaded one.
            if (AnalyseProfile.LastReadTime < AnalyseProfile.LastWriteTime)
                AnalyseProfile = Profile.LoadProfileFromPath(AnalyseProfile.ProfileFilePath);
            

            // Clears a cancel request left from an earlier run; the loading steps below may set it
            // again, and each of them is followed by a check.
            Cancelled = false;

            // Log levels above 2 set writeDebugLog for the other members of the class to read; the
            // same threshold is tested again at the end before WriteDebugLog runs.
            if (AppSettings.Default.LogLevel > 2)
            {
                writeDebugLog = true;
            }
            else
            {
                writeDebugLog = false;
            }

            // Called first, so the later loading steps and this analysis start from the state it
            // sets up.
            InitAndResetLists();

            // The previous-state load comes before the init script and the raw side lists, and a
            // cancel during it ends the run before anything else is read.
            fillPreviousList();

            if (Cancelled)
                return;

            // Runs after the previous state is loaded and before any raw list is filled; the early
            // returns keep these steps in this order and stop at the first cancel.
            runInitSqlScriptIfNeeded();

            if (Cancelled)
                return;

            // Only the sides this direction needs are read. Both reads both sides; a one-way
            // direction always reads its source side and reads the destination side only when
            // OverrideDestinationChanges is set, because only the override branches below compare
            // destination-side changes. Example: FromDbToOutlook without override reads the
            // database lists alone.
            switch (AnalyseProfile.SyncProperties.Direction)
            {
                case SyncDirection.Both:
                    // Outlook is read before the database, so a cancel between the two returns
                    // before the database lists are loaded.
                    fillRawOutlookLists();
                    if (Cancelled)
                        return;                    
                    fillRawDbLists();
                    if (Cancelled)
                        return;         
                    break;

                case SyncDirection.FromOutlookToDb:
                    // The Outlook side is the source here and is always read.
                    fillRawOutlookLists();
                    if (Cancelled)
                        return;                    
                    // Database lists are needed only when destination-side edits are to be found
                    // and overwritten.
                    if (AnalyseProfile.SyncProperties.OverrideDestinationChanges)
                    {
                        fillRawDbLists();
                        if (Cancelled)
                            return;                
                    }
                    break;

                case SyncDirection.FromDbToOutlook:
                    // Outlook lists are read only when Outlook-side edits are to be found and
                    // overwritten.
                    if (AnalyseProfile.SyncProperties.OverrideDestinationChanges)
                    {
                        fillRawOutlookLists();
                        if (Cancelled)
                            return;                        
                    }
                    // The database side is the source here and is always read.
                    fillRawDbLists();
                    if (Cancelled)
                        return;                    
                    break;
            }
            #endregion

            // Reports step 0 of 1 before the comparison; later calls pass other totals (20, 6 and
            // 3), so the step pairs are not on one common scale.
            OnProgressChanged(new StateChangedEventArgs(Resources.AnalyseStart, 0, 1));
            // The reset command stored in the profile picks between the normal comparison and the
            // reset branch at the end of this method.
            var syncResetFlag = AnalyseProfile.GetResetCmd();

            

            // Only ResetSyncFlag.None runs the normal comparison. Any other flag skips the
            // whole diff and goes to the reset branch below, which fills only deletion or change
            // lists and never adds.
            if (syncResetFlag == ResetSyncFlag.None)
            {
                // Ids present in both deleted lists, joined on Id: such items are gone on both
                // sides, so no sync work is planned for them and they are only purged from the
                // state store in the cleanup step. The Join yields one Id per matching pair, so an
                // Id repeated on either side appears more than once.
                var deletedItemsOnBothSides =
                    rawDeletedDbItems.Join(rawDeletedOutlookItems, d => d.Id, o => o.Id, (d, o) => d.Id).ToList();

                // Pairs each changed database item with a flag telling whether Outlook changed the
                // same item too, matched on DbItemPrimaryKey; a true flag marks an edit conflict.
                // This and the queries that follow are deferred LINQ, so each later enumeration
                // re-runs them and, for the projections below, builds new ChangedAnalysisItem
                // objects.
                var changedDbItems =
                    rawChangedDbItems.Select(
                        c =>
                            new {
                                c,
                                isChangedOnOtherSide = rawChangedOutlookItems.Any(x => x.DbItemPrimaryKey == c.DbItemPrimaryKey)
                            });

                // Mirror of the database check, but matched through isSameOutlookItem, the
                // predicate this method uses whenever an Outlook-side item is looked up among
                // database-side items.
                var changedOutlookItems =
                    rawChangedOutlookItems.Select(
                        c =>
                            new {
                                c,
                                isChangedOnOtherSide = rawChangedDbItems.Any(isSameOutlookItem(c))
                            });


                // Changed database items whose Outlook counterpart was not deleted, copied into
                // ChangedAnalysisItem with their conflict flag. Because of the Where,
                // IsDeletedOnOtherSide is always false in the result; an item changed in the
                // database but deleted in Outlook is routed to newRawDbItems instead.
                var activeDbList =
                    changedDbItems.Select(
                        a =>
                            new {
                                a.c,
                                a.isChangedOnOtherSide,
                                isDeletedOnOtherSide = rawDeletedOutlookItems.Any(x => x.DbItemPrimaryKey == a.c.DbItemPrimaryKey)
                            })
                        .Where(a => !a.isDeletedOnOtherSide)
                        .Select(
                            a =>
                                new ChangedAnalysisItem {
                                    OutlookItemEntryId = a.c.OutlookItemEntryId,
                                    OutlookSourceKey = a.c.OutlookSourceKey,
                                    DbItemPrimaryKey = a.c.DbItemPrimaryKey,
                                    IsChangedOnOtherSide = a.isChangedOnOtherSide,
                                    IsDeletedOnOtherSide = a.isDeletedOnOtherSide,
                                    RecurrenceMasterId = a.c.RecurrenceMasterId,
                                    Id = a.c.Id,
                                    ConvertedEMailMessageClass = a.c.ConvertedEMailMessageClass
                                });

                // Same as activeDbList for Outlook changes: an Outlook change whose database item
                // was deleted is left out here and reappears in newRawOutlookItems.
                var activeOutllokList =
                    changedOutlookItems.Select(
                        a =>
                            new {
                                a.c,
                                a.isChangedOnOtherSide,
                                isDeletedOnOtherSide = rawDeletedDbItems.Any(isSameOutlookItem(a.c))
                            })
                        .Where(a => !a.isDeletedOnOtherSide)
                        .Select(
                            a =>
                                new ChangedAnalysisItem {
                                    OutlookItemEntryId = a.c.OutlookItemEntryId,
                                    OutlookSourceKey = a.c.OutlookSourceKey,
                                    DbItemPrimaryKey = a.c.DbItemPrimaryKey,
                                    IsChangedOnOtherSide = a.isChangedOnOtherSide,
                                    IsDeletedOnOtherSide = a.isDeletedOnOtherSide,
                                    RecurrenceMasterId = a.c.RecurrenceMasterId,
                                    Id = a.c.Id,
                                    ConvertedEMailMessageClass = a.c.ConvertedEMailMessageClass
                                });

                // Database deletions whose Outlook item was not deleted as well, each flagged when
                // Outlook changed it meanwhile. Items deleted on both sides are excluded and
                // handled only through deletedItemsOnBothSides.
                var passiveDbList =
                    rawDeletedDbItems.Select(
                        c =>
                            new {
                                c,
                                isChangedOnOtherSide = rawChangedOutlookItems.Any(x => x.DbItemPrimaryKey == c.DbItemPrimaryKey)
                            })
                        .Where(a => !rawDeletedOutlookItems.Any(x => x.DbItemPrimaryKey == a.c.DbItemPrimaryKey))
                        .Select(
                            a =>
                                new ChangedAnalysisItem {
                                    OutlookItemEntryId = a.c.OutlookItemEntryId,
                                    OutlookSourceKey = a.c.OutlookSourceKey,
                                    DbItemPrimaryKey = a.c.DbItemPrimaryKey,
                                    IsChangedOnOtherSide = a.isChangedOnOtherSide,
                                    IsDeletedOnOtherSide = false,
                                    RecurrenceMasterId = a.c.RecurrenceMasterId,
                                    Id = a.c.Id,
                                    ConvertedEMailMessageClass = a.c.ConvertedEMailMessageClass
                                });

                // Outlook deletions whose database item was not deleted as well, flagged when the
                // database changed that item; built the same way as passiveDbList.
                var passiveOutlookList =
                    rawDeletedOutlookItems.Select(
                        c =>
                            new {
                                c,
                                isChangedOnOtherSide = rawChangedDbItems.Any(isSameOutlookItem(c))
                            })
                        .Where(a => !rawDeletedDbItems.Any(isSameOutlookItem(a.c)))
                        .Select(
                            a =>
                                new ChangedAnalysisItem {
                                    OutlookItemEntryId = a.c.OutlookItemEntryId,
                                    OutlookSourceKey = a.c.OutlookSourceKey,
                                    DbItemPrimaryKey = a.c.DbItemPrimaryKey,
                                    IsChangedOnOtherSide = a.isChangedOnOtherSide,
                                    IsDeletedOnOtherSide = false,
                                    RecurrenceMasterId = a.c.RecurrenceMasterId,
                                    Id = a.c.Id,
                                    ConvertedEMailMessageClass = a.c.ConvertedEMailMessageClass
                                });

                // Changes that do not conflict with an edit on the other side; the conflict rule
                // below decides whether these or the full active lists are applied.
                var changedDbListFiltered = activeDbList.Where(c => !c.IsChangedOnOtherSide);
                var changedOutlookListFiltered = activeOutllokList.Where(c => !c.IsChangedOnOtherSide);

                // Database items that may be created in Outlook: new database items plus changed
                // ones whose Outlook copy was deleted. Example: a row with key 5 edited in the
                // database while its appointment was deleted in Outlook lands here, so
                // OverrideOutlook recreates it; under OverrideDb the Outlook deletion wins and the
                // row reaches deletionsForDbList through passiveOutlookList instead.
                var newRawDbItems =
                    rawChangedDbItems.Where(c => rawDeletedOutlookItems.Any(x => x.DbItemPrimaryKey == c.DbItemPrimaryKey))
                        .Union(rawNewDbItems);

                // Mirror for the other side: new Outlook items plus changed Outlook items whose
                // database row was deleted, which the database may recreate.
                var newRawOutlookItems =
                    rawChangedOutlookItems.Where(c => rawDeletedDbItems.Any(isSameOutlookItem(c)))
                        .Union(rawNewOutlookItems);

                // Used only by FromDbToOutlook with override: Outlook deletions not matched by a
                // database deletion, plus new database items, all become Outlook inserts, so items
                // removed only in Outlook are written back from the database.
                var rawOutlookChangeOrDeleteMix =
                    rawDeletedOutlookItems.Where(c => !rawDeletedDbItems.Any(isSameOutlookItem(c)))
                        .Union(rawNewDbItems);

                // Used only by FromOutlookToDb with override: database deletions not matched by an
                // Outlook deletion, plus new Outlook items, all become database inserts so the
                // database again holds what Outlook has.
                var rawDbChangeOrDeleteMix =
                    rawDeletedDbItems.Where(c => !rawDeletedOutlookItems.Any(x => x.DbItemPrimaryKey == c.DbItemPrimaryKey))
                        .Union(rawNewOutlookItems);
                
                // Assigns the top-level work lists. For Both the conflict rule picks the winner; a
                // conflict rule other than the two cases below assigns nothing here.
                switch (AnalyseProfile.SyncProperties.Direction)
                {
                    case SyncDirection.Both:
                        switch (AnalyseProfile.SyncProperties.ConflictResolveMethod)
                        {
                            // OverrideDb: Outlook wins conflicts. All Outlook changes and
                            // deletions go to the database, while database changes and deletions
                            // reach Outlook only where Outlook made no edit of its own to the same
                            // item.
                            case SyncConflictResolveMethod.OverrideDb:
                                // The first call of each branch reports step 1 of 20, the same
                                // scale as the 19 of 20 used in the cleanup step; the following
                                // calls switch to a total of 6.
                                OnProgressChanged(new StateChangedEventArgs(Resources.AnalyseDetermineNewDbItems, 1,
                                    20));
                                // Includes Outlook items edited while their database row was
                                // deleted, so the Outlook edit restores the row.
                                newItemsForDbList = newRawOutlookItems.ToList();

                                OnProgressChanged(new StateChangedEventArgs(Resources.AnalyseDetermineNewOutlookItems,
                                    1, 6));
                                // Only genuinely new database items; a database item changed after
                                // its Outlook copy was deleted is not recreated under this rule.
                                newItemsForOutlookList = rawNewDbItems.ToList();

                                OnProgressChanged(new StateChangedEventArgs(Resources.AnalyseDetermineChangeDbItems, 2,
                                    6));
                                // Cast and ToList run the deferred query once and keep the
                                // resulting objects; conflicting items stay in because Outlook
                                // wins.
                                changesForDbList = activeOutllokList.Cast<IAnalysisItem>().ToList();

                                OnProgressChanged(new StateChangedEventArgs(Resources.AnalyseDetermineDeleteDbItems, 3,
                                    6));
                                // Every Outlook deletion of a row the database still has, even a
                                // row the database edited, so the deletion beats the database
                                // edit.
                                deletionsForDbList = passiveOutlookList.Cast<IAnalysisItem>().ToList();

                                OnProgressChanged(
                                    new StateChangedEventArgs(Resources.AnalyseDetermineChangeOutlookItems, 4, 6));
                                // Database changes are passed on only where Outlook did not change
                                // the same item.
                                changesForOutlookList = changedDbListFiltered.Cast<IAnalysisItem>().ToList();

                                OnProgressChanged(
                                    new StateChangedEventArgs(Resources.AnalyseDetermineDeleteOutlookItems, 5, 6));
                                // A database deletion is skipped when Outlook edited the item;
                                // that edit instead recreates the row through newItemsForDbList.
                                deletionsForOutlookList =
                                    passiveDbList.Where(c => !c.IsChangedOnOtherSide).Cast<IAnalysisItem>().ToList();
                                break;

                            // OverrideOutlook: the database wins, and this branch mirrors
                            // OverrideDb with the roles of the two sides swapped.
                            case SyncConflictResolveMethod.OverrideOutlook:
                                OnProgressChanged(new StateChangedEventArgs(Resources.AnalyseDetermineNewOutlookItems, 1,
                                    20));
                                // Includes database items edited while their Outlook copy was
                                // deleted, so they are recreated in Outlook.
                                newItemsForOutlookList = newRawDbItems.ToList();

                                OnProgressChanged(new StateChangedEventArgs(Resources.AnalyseDetermineNewDbItems, 1,
                                    6));
                                newItemsForDbList = rawNewOutlookItems.ToList();

                                OnProgressChanged(new StateChangedEventArgs(Resources.AnalyseDetermineChangeDbItems, 2,
                                    6));
                                // Outlook changes are passed on only where the database did not
                                // change the same item.
                                changesForDbList = changedOutlookListFiltered.Cast<IAnalysisItem>().ToList();

                                OnProgressChanged(new StateChangedEventArgs(Resources.AnalyseDetermineDeleteDbItems, 3,
                                    6));
                                // An Outlook deletion is dropped when the database edited the
                                // item; that edit recreates it in Outlook through newRawDbItems.
                                deletionsForDbList = passiveOutlookList.Where(c => !c.IsChangedOnOtherSide).Cast<IAnalysisItem>().ToList();

                                OnProgressChanged(
                                    new StateChangedEventArgs(Resources.AnalyseDetermineChangeOutlookItems, 4, 6));
                                // All database changes, conflicts included, are written to
                                // Outlook.
                                changesForOutlookList = activeDbList.Cast<IAnalysisItem>().ToList();

                                OnProgressChanged(
                                    new StateChangedEventArgs(Resources.AnalyseDetermineDeleteOutlookItems, 5, 6));
                                // Every database deletion of an item Outlook still has, even one
                                // Outlook edited.
                                deletionsForOutlookList = passiveDbList.Cast<IAnalysisItem>().ToList();
                                break;
                        }
                        break;


                    // FromOutlookToDb: the database is only a destination, so nothing is planned
                    // for Outlook in this case.
                    case SyncDirection.FromOutlookToDb:
                        if (AnalyseProfile.SyncProperties.OverrideDestinationChanges)
                        {
                            // With override the database is made to match Outlook again, including
                            // undoing edits made only in the database.
                            OnProgressChanged(new StateChangedEventArgs(Resources.AnalyseDetermineNewDbItems, 1, 20));
                            // Recreates rows deleted only in the database and adds new Outlook
                            // items.
                            newItemsForDbList = rawDbChangeOrDeleteMix.ToList();

                            OnProgressChanged(new StateChangedEventArgs(Resources.AnalyseDetermineChangeDbItems, 1, 3));
                            // Outlook changes plus database changes that Outlook did not touch;
                            // the latter are written back from Outlook, so the database-side edit
                            // is overwritten.
                            changesForDbList =
                                activeOutllokList.Union(changedDbListFiltered).Cast<IAnalysisItem>().ToList();

                            OnProgressChanged(new StateChangedEventArgs(Resources.AnalyseDetermineDeleteDbItems, 2, 3));
                            // KeepNewItemsOnDestination spares rows created only in the database;
                            // without it those rows are deleted too, so the database keeps only
                            // what Outlook has.
                            if (AnalyseProfile.SyncProperties.KeepNewItemsOnDestination)
                                deletionsForDbList = passiveOutlookList.Cast<IAnalysisItem>().ToList();
                            else
                                deletionsForDbList =
                                    passiveOutlookList.Cast<IAnalysisItem>().Union(rawNewDbItems).ToList();
                        }
                        else
                        {
                            // Without override the database lists were not read in this run, so
                            // the raw Outlook lists are applied as they are, without conflict or
                            // cross-side checks.
                            OnProgressChanged(new StateChangedEventArgs(Resources.AnalyseDetermineNewDbItems, 1, 20));
                            newItemsForDbList = rawNewOutlookItems.ToList();

                            OnProgressChanged(new StateChangedEventArgs(Resources.AnalyseDetermineChangeDbItems, 1, 3));
                            changesForDbList = rawChangedOutlookItems.Cast<IAnalysisItem>().ToList();

                            OnProgressChanged(
                                new StateChangedEventArgs(Resources.AnalyseDetermineDeleteOutlookItems, 2, 3));
                            // All Outlook deletions are passed through unchecked.
                            deletionsForDbList = rawDeletedOutlookItems.Cast<IAnalysisItem>().ToList();
                        }

                        break;

                    // FromDbToOutlook: mirror of FromOutlookToDb, with Outlook only as the
                    // destination.
                    case SyncDirection.FromDbToOutlook:
                        if (AnalyseProfile.SyncProperties.OverrideDestinationChanges)
                        {
                            OnProgressChanged(new StateChangedEventArgs(Resources.AnalyseDetermineNewOutlookItems, 1,
                                20));
                            // Items removed only in Outlook are recreated from the database,
                            // together with new database items.
                            newItemsForOutlookList = rawOutlookChangeOrDeleteMix.ToList();

                            OnProgressChanged(
                                new StateChangedEventArgs(Resources.AnalyseDetermineChangeOutlookItems, 1, 3));
                            // Database changes plus Outlook changes the database did not touch;
                            // those Outlook-side edits are overwritten from the database.
                            changesForOutlookList =
                                activeDbList.Union(changedOutlookListFiltered).Cast<IAnalysisItem>().ToList();

                            OnProgressChanged(
                                new StateChangedEventArgs(Resources.AnalyseDetermineDeleteOutlookItems, 2, 3));
                            // KeepNewItemsOnDestination spares items created only in Outlook;
                            // without it they are deleted so Outlook keeps only what the database
                            // has.
                            if (AnalyseProfile.SyncProperties.KeepNewItemsOnDestination)
                                deletionsForOutlookList = passiveDbList.Cast<IAnalysisItem>().ToList();
                            else
                                deletionsForOutlookList =
                                    passiveDbList.Cast<IAnalysisItem>().Union(rawNewOutlookItems).ToList();
                        }
                        else
                        {
                            // Without override only the database lists were read, so they are
                            // applied unfiltered.
                            OnProgressChanged(new StateChangedEventArgs(Resources.AnalyseDetermineNewOutlookItems, 1,
                                20));
                            newItemsForOutlookList = rawNewDbItems.ToList();

                            OnProgressChanged(
                                new StateChangedEventArgs(Resources.AnalyseDetermineChangeOutlookItems, 1, 3));
                            changesForOutlookList = rawChangedDbItems.Cast<IAnalysisItem>().ToList();

                            OnProgressChanged(
                                new StateChangedEventArgs(Resources.AnalyseDetermineDeleteOutlookItems, 2, 3));
                            deletionsForOutlookList = rawDeletedDbItems.Cast<IAnalysisItem>().ToList();
                        }
                        break;
                }

                #region Serientermine

                // Occurrence state rows to purge in the cleanup step; they stay empty when
                // recurrence handling is skipped, so the Count checks there always have a list to
                // test.
                var toRemoveModifiedOccurrencesFromState = new List<ModifiedOccurrenceItem>();
                var toRemoveDeletedOccurrencesFromState = new List<DeletedOccurrenceItem>();
                // Occurrence work runs only when recurrenceIsAssigned; otherwise every occurrence
                // work list keeps the value it had on reaching this point.
                if (recurrenceIsAssigned)
                {
                    // Previous-state occurrence records that duplicate another record for the same
                    // series and index.
                    var toRemoveDuplicatedModifiedOccurrences = new List<ModifiedOccurrenceItem>();
                    var toRemoveDuplicatedDeletedOccurrences = new List<DeletedOccurrenceItem>();

                    // Groups previous deleted and modified occurrence records by master id and
                    // recurrence index; only groups with more than one record are handled.
                    var deuplicatedDeletedOccurrences = previousDeletedOccurrenceItemList.GroupBy(x => new { x.MasterId, x.RecurrenceIndex }).Where(x => x.Count() > 1);
                    var deuplicatedModifiedOccurrences = previousModifiedOccurrenceItemList.GroupBy(x => new { x.MasterId, x.RecurrenceIndex }).Where(x => x.Count() > 1);
                    // In each duplicate group the first record whose DbItemPrimaryKey still exists
                    // among the current database deleted occurrences is kept and all others are
                    // marked; if none matches, the first record is kept. Example: three records
                    // for master M at index 4, the second matching a database key, mark the first
                    // and third.
                    foreach (var duplicates in deuplicatedDeletedOccurrences)
                    {
                        var keepOccurence = duplicates.FirstOrDefault(x => deletedOccurenceDbItemFullList.Any(y => y.DbItemPrimaryKey == x.DbItemPrimaryKey));
                        if (keepOccurence != null)
                        {
                            toRemoveDuplicatedDeletedOccurrences.AddRange(duplicates.Where(x => x != keepOccurence));
                        }
                        else
                        {
                            toRemoveDuplicatedDeletedOccurrences.AddRange(duplicates.Skip(1));
                        }
                    }
                    // Same duplicate rule for modified occurrence records, matched against the
                    // current database modified occurrences.
                    foreach (var duplicates in deuplicatedModifiedOccurrences)
                    {
                        var keepOccurence = duplicates.FirstOrDefault(x => modifiedOccurenceDbItemFullList.Any(y => y.DbItemPrimaryKey == x.DbItemPrimaryKey));
                        if (keepOccurence != null)
                        {
                            toRemoveDuplicatedModifiedOccurrences.AddRange(duplicates.Where(x => x != keepOccurence));
                        }
                        else
                        {
                            toRemoveDuplicatedModifiedOccurrences.AddRange(duplicates.Skip(1));
                        }
                    }

                    // With duplicates gone, each master and index pair has at most one previous
                    // record, so the lookups below find a single match.
                    previousDeletedOccurrenceItemList.RemoveAll(x=>toRemoveDuplicatedDeletedOccurrences.Contains(x));
                    previousModifiedOccurrenceItemList.RemoveAll(x=>toRemoveDuplicatedModifiedOccurrences.Contains(x));

                    #region DbItemPrimaryKey synchronisieren


                    // Copies into each previous deleted record the DbItemPrimaryKey of the current
                    // database occurrence with the same master and index, so the key-based checks
                    // below do not report a re-keyed row as new. The records are changed in place.
                    foreach (var previousToBackUpdate in previousDeletedOccurrenceItemList)
                    {
                        var item2 = deletedOccurenceDbItemFullList.FirstOrDefault(x => x.RecurrenceMasterId == previousToBackUpdate.MasterId && x.RecurrenceIndex == previousToBackUpdate.RecurrenceIndex);
                        if (item2 != null)
                        {
                            if (item2.DbItemPrimaryKey != previousToBackUpdate.DbItemPrimaryKey)
                            {
                                previousToBackUpdate.DbItemPrimaryKey = item2.DbItemPrimaryKey;
                            }
                        }
                    }

                    // Same key refresh for the previous modified records; records with no database
                    // occurrence at their position keep their old key.
                    foreach (var previousToBackUpdate in previousModifiedOccurrenceItemList)
                    {
                        var item2 = modifiedOccurenceDbItemFullList.FirstOrDefault(x => x.RecurrenceMasterId == previousToBackUpdate.MasterId && x.RecurrenceIndex == previousToBackUpdate.RecurrenceIndex);
                        if (item2 != null)
                        {
                            if (item2.DbItemPrimaryKey != previousToBackUpdate.DbItemPrimaryKey)
                            {
                                previousToBackUpdate.DbItemPrimaryKey = item2.DbItemPrimaryKey;
                            }
                        }
                    }

                    #endregion


                    // Database modified occurrences whose key has no previous record are new in
                    // the database.
                    var newModifiedOccurrencesInDb =
                        modifiedOccurenceDbItemFullList.Where(
                            x => !previousModifiedOccurrenceItemList.Any(y => y.DbItemPrimaryKey == x.DbItemPrimaryKey))
                            .ToArray();

                    // Previous records whose database occurrence still exists under the same key
                    // but whose stored DbItemHashCode differs from the current HashCode count as
                    // changed in the database.
                    var changedModifiedOccurrencesInDb =
                        previousModifiedOccurrenceItemList.Where(
                            x =>
                                modifiedOccurenceDbItemFullList.Any(
                                    y =>
                                        y.DbItemPrimaryKey == x.DbItemPrimaryKey && !(x.DbItemHashCode == y.HashCode)))
                            .ToArray();

                    // Database deleted occurrences whose key has no previous record.
                    var newDeletedOccurrencesInDb =
                    deletedOccurenceDbItemFullList.Where(
                        x => !previousDeletedOccurrenceItemList.Any(y => y.DbItemPrimaryKey == x.DbItemPrimaryKey))
                        .ToArray();

                    // Modified occurrences reported on the Outlook side whose OutlookSourceKey has
                    // no previous record are new there.
                    var newModifiedOccurrencesInEws =
                        modifiedOccurenceIcsItemFullList.Where(
                            x => !previousModifiedOccurrenceItemList.Any(y => y.OutlookSourceKey == x.OutlookSourceKey)).ToArray();

                    // Previous records whose Outlook occurrence still exists under the same source
                    // key but with another hash. Each is rebuilt as AnalyseModifiedOccurrence with
                    // ids, key and position from the previous record and the current Outlook hash
                    // from the first occurrence with that source key.
                    var changedModifiedOccurrencesInEws =
                        previousModifiedOccurrenceItemList.Where(
                            x => modifiedOccurenceIcsItemFullList.Any(y => y.OutlookSourceKey == x.OutlookSourceKey && !(y.OutlookItemHashCode == x.OutlookItemHashCode)))
                        .Select(x => new AnalyseModifiedOccurrence
                        {
                            DbItemPrimaryKey = x.DbItemPrimaryKey,
                            Id = x.Id,
                            OutlookItemHashCode =
                                modifiedOccurenceIcsItemFullList.First(y => y.OutlookSourceKey == x.OutlookSourceKey).OutlookItemHashCode,
                            OutlookSourceKey = x.OutlookSourceKey,
                            RecurrenceIndex = x.RecurrenceIndex,
                            MasterId = x.MasterId
                        })
                            .ToArray();

                    // Outlook deleted occurrences are matched to previous records by master and
                    // index, not by key.
                    var newDeletedOccurrencesInEws =
                        deletedOccurenceIcsItemFullList.Where(
                            x => !previousDeletedOccurrenceItemList.Any(y => y.MasterId == x.MasterId && y.RecurrenceIndex == x.RecurrenceIndex)).ToArray();


                    // Previous modified records with no database modified occurrence at the same
                    // master and index any more.
                    var removedModifiedOccurrencesInDb =
                        previousModifiedOccurrenceItemList.Where(
                            x =>
                                !modifiedOccurenceDbItemFullList.Any(
                                    y => y.RecurrenceIndex == x.RecurrenceIndex && y.RecurrenceMasterId == x.MasterId)).ToArray();

                    // Previous deleted records with no database deleted occurrence at the same
                    // master and index any more.
                    var removedDeletedOccurrencesInDb =
                        previousDeletedOccurrenceItemList.Where(
                            x =>
                                !deletedOccurenceDbItemFullList.Any(
                                    y => y.RecurrenceIndex == x.RecurrenceIndex && y.RecurrenceMasterId == x.MasterId)).ToArray();

                    // A previous modified record counts as removed on the Outlook side when its
                    // series is among the changed Outlook items and the series now has neither
                    // that modified occurrence nor a deleted one at its index, or when the whole
                    // series was deleted in Outlook. The && terms bind before ||, so a series
                    // deletion alone is enough.
                    var removedModifiedOccurrencesInEws =
                        previousModifiedOccurrenceItemList.Where(
                            x =>
                                changedIcsItemsList.Any(y => y.RecurrenceMasterId == x.MasterId) &&
                                !modifiedOccurenceIcsItemFullList.Any(y => y.OutlookSourceKey == x.OutlookSourceKey) &&
                                !deletedOccurenceIcsItemFullList.Any(
                                    y => y.MasterId == x.MasterId && y.RecurrenceIndex == x.RecurrenceIndex) ||
                                rawDeletedOutlookItems.Any(y => y.RecurrenceMasterId == x.MasterId))
                            .ToArray();

                    // Same rule for deleted records: removed when their changed series no longer
                    // lists a deleted occurrence at that index, or when the series was deleted in
                    // Outlook.
                    var removedDeletedOccurrencesInEws =
                        previousDeletedOccurrenceItemList.Where(
                            x =>
                                changedIcsItemsList.Any(y => y.RecurrenceMasterId == x.MasterId) &&
                                !deletedOccurenceIcsItemFullList.Any(
                                    y => y.MasterId == x.MasterId && y.RecurrenceIndex == x.RecurrenceIndex) ||
                                rawDeletedOutlookItems.Any(y => y.RecurrenceMasterId == x.MasterId))
                            .ToArray();

                    // Only records gone from both the database and the Outlook side are purged
                    // from the state store; a removal on one side is synced instead.
                    toRemoveModifiedOccurrencesFromState =
                        previousModifiedOccurrenceItemList.Where(
                            x => removedModifiedOccurrencesInDb.Any(y => y.MasterId == x.MasterId && y.RecurrenceIndex == x.RecurrenceIndex)
                                 &&
                                 removedModifiedOccurrencesInEws.Any(y => y.MasterId == x.MasterId && y.RecurrenceIndex == x.RecurrenceIndex))
                            .ToList();

                    // Same both-sides rule for previous deleted records.
                    toRemoveDeletedOccurrencesFromState =
                        previousDeletedOccurrenceItemList.Where(
                            x => removedDeletedOccurrencesInDb.Any(y => y.MasterId == x.MasterId && y.RecurrenceIndex == x.RecurrenceIndex)
                                 &&
                                 removedDeletedOccurrencesInEws.Any(y => y.MasterId == x.MasterId && y.RecurrenceIndex == x.RecurrenceIndex))
                            .ToList();

                    toRemoveModifiedOccurrencesFromState.RemoveAll(x=>toRemoveDuplicatedModifiedOccurrences.Contains(x));
                    toRemoveDeletedOccurrencesFromState.RemoveAll(x=>toRemoveDuplicatedDeletedOccurrences.Contains(x));

                    // Replaced below with the masters that are reset in Outlook or whose series
                    // was deleted there.
                    var mustOrHasResetedInOutlook = new List<Guid>();

                    // Empty defaults, replaced below by the database occurrences of each series
                    // that is reset.
                    var modifiedOccurrencesInDb = new SpecializeAnalysisItem[0];
                    var deletedOccurrencesInDb = new SpecializeAnalysisItem[0];

                    // A series is reset in Outlook when a database exception vanished: a modified
                    // occurrence gone from the database and not turned into a deleted one, or a
                    // deleted occurrence gone from the database. The list starts with distinct
                    // master ids; the additions below may bring duplicates back.
                    var mustResetInOutlook = removedModifiedOccurrencesInDb.Where(
                        x => !deletedOccurenceDbItemFullList.Any(
                            y => y.RecurrenceMasterId == x.MasterId && y.RecurrenceIndex == x.RecurrenceIndex))
                        .Union<IOccurrenceItem>(
                            removedDeletedOccurrencesInDb).Select(x => x.MasterId).Distinct().ToList();

                    // With both directions and the database winning, an Outlook deletion of an
                    // occurrence the database newly modified or changed is resolved by resetting
                    // the whole series in Outlook.
                    if (AnalyseProfile.SyncProperties.Direction == SyncDirection.Both
                        && AnalyseProfile.SyncProperties.ConflictResolveMethod == SyncConflictResolveMethod.OverrideOutlook)
                    {
                        foreach (var newDeletedOccurrenceInEws in newDeletedOccurrencesInEws)
                        {
                            if (newModifiedOccurrencesInDb.Any(
                                        x => x.RecurrenceMasterId == newDeletedOccurrenceInEws.MasterId
                                             &&
                                             x.RecurrenceIndex == newDeletedOccurrenceInEws.RecurrenceIndex) ||
                                    changedModifiedOccurrencesInDb.Any(
                                        x =>
                                            x.MasterId == newDeletedOccurrenceInEws.MasterId
                                            && x.RecurrenceIndex == newDeletedOccurrenceInEws.RecurrenceIndex))
                            {
                                mustResetInOutlook.Add(newDeletedOccurrenceInEws.MasterId);
                            }
                        }
                    }

                    // In FromDbToOutlook every exception added or deleted on the Outlook side
                    // marks its series for reset, so Outlook is brought back to the database's
                    // version of the series.
                    if (AnalyseProfile.SyncProperties.Direction == SyncDirection.FromDbToOutlook)
                    {
                        mustResetInOutlook.AddRange(newModifiedOccurrencesInEws.Select(x => x.MasterId).ToArray());
                        mustResetInOutlook.AddRange(newDeletedOccurrencesInEws.Select(x => x.MasterId).ToArray());
                    }

                    // All database modified occurrences of each series being reset; they are
                    // merged into the Outlook-bound lists below so the reset series gets its full
                    // set of exceptions.
                    modifiedOccurrencesInDb =
                        modifiedOccurenceDbItemFullList.Where(
                            y =>
                                mustResetInOutlook.Any(
                                    z => z == y.RecurrenceMasterId)).ToArray();

                    // All database deleted occurrences of each series being reset, merged into the
                    // Outlook deletion list below.
                    deletedOccurrencesInDb =
                        deletedOccurenceDbItemFullList.Where(
                            y =>
                                mustResetInOutlook.Any(
                                    z => z == y.RecurrenceMasterId)).ToArray();

                    // Zeroes Id on these objects. They are the same instances held in
                    // modifiedOccurenceDbItemFullList, so the change also shows wherever that list
                    // is read afterwards.
                    foreach (var item in modifiedOccurrencesInDb)
                    {
                        item.Id = 0;
                    }

                    // Same for the deleted occurrences of reset series, which are shared with
                    // deletedOccurenceDbItemFullList.
                    foreach (var item in deletedOccurrencesInDb)
                    {
                        item.Id = 0;
                    }

                    // Series whose master is being deleted in Outlook are not reset; Distinct
                    // removes the duplicates the additions above may have brought.
                    toResetRecurrencesForOutlook = mustResetInOutlook
                        .Where(x => !deletionsForOutlookList.Any(y => y.RecurrenceMasterId == x))
                        .Distinct()
                        .ToList();

                    // Reset masters plus masters of series deleted in Outlook; occurrence updates
                    // for these series are kept out of the Outlook-bound lists below.
                    mustOrHasResetedInOutlook = mustResetInOutlook.ToList();
                    mustOrHasResetedInOutlook.AddRange(
                        rawDeletedOutlookItems.Where(x => x.RecurrenceMasterId.HasValue).Select(x => x.RecurrenceMasterId.Value));

                    // A reset needs the series master itself to be written. When neither a queued
                    // change nor an Outlook deletion already covers the series, the first previous
                    // Outlook item with that master is added to changesForOutlookList; a series
                    // without such an item gets no change entry.
                    foreach (var resetItemId in toResetRecurrencesForOutlook)
                    {
                        if (!changesForOutlookList.Any(x => x.RecurrenceMasterId == resetItemId)
                            && !rawDeletedOutlookItems.Any(x => x.RecurrenceMasterId == resetItemId))
                        {
                            var prevResetItem = previousOutlookItemList
                                .Where(x => x.RecurrenceMasterId == resetItemId)
                                .FirstOrDefault();

                            if (prevResetItem != null)
                                changesForOutlookList.Add(prevResetItem);
                        }
                    }

                    #region AnalyseProfile

                    // Distributes occurrence work by direction and conflict rule. Inside each
                    // branch the order matters: every list is filtered against the lists built
                    // before it, so the winning side's lists come first.
                    switch (AnalyseProfile.SyncProperties.Direction)
                    {
                        case SyncDirection.Both:
                            switch (AnalyseProfile.SyncProperties.ConflictResolveMethod)
                            {
                                // OverrideDb: Outlook wins, so the database-bound lists are built
                                // first and the Outlook-bound lists exclude each master and index
                                // they claim.
                                case SyncConflictResolveMethod.OverrideDb:

                                    // Outlook new or changed exceptions with no database modified
                                    // occurrence at that master and index become database inserts.
                                    // A series deleted in the database is skipped unless it is
                                    // being recreated through newItemsForDbList.
                                    newModifiedOccurrencesForDb = (newModifiedOccurrencesInEws
                                        .Union(changedModifiedOccurrencesInEws))
                                        .Where(
                                            x =>
                                                !modifiedOccurenceDbItemFullList.Any(
                                                    y =>
                                                        y.RecurrenceMasterId == x.MasterId
                                                        && y.RecurrenceIndex == x.RecurrenceIndex))
                                        .Where(
                                            x =>
                                                !rawDeletedDbItems.Any(
                                                    y => y.RecurrenceMasterId == x.MasterId) ||
                                                newItemsForDbList.Any(
                                                    y => y.RecurrenceMasterId == x.MasterId))
                                        .ToList();

                                    // The same set, where the database already holds a modified
                                    // occurrence at that position, becomes database updates, under
                                    // the same series rule.
                                    changedModifiedOccurrencesForDb = (changedModifiedOccurrencesInEws
                                        .Union(newModifiedOccurrencesInEws))
                                        .Where(
                                            x =>
                                                modifiedOccurenceDbItemFullList.Any(
                                                    y =>
                                                        y.RecurrenceMasterId == x.MasterId
                                                        && y.RecurrenceIndex == x.RecurrenceIndex))
                                        .Where(
                                            x =>
                                                !rawDeletedDbItems.Any(
                                                    y => y.RecurrenceMasterId == x.MasterId) ||
                                                newItemsForDbList.Any(
                                                    y => y.RecurrenceMasterId == x.MasterId))
                                        .ToList();

                                    // Outlook deletions of occurrences the database has not
                                    // deleted yet, with the same series rule.
                                    newDeletedOccurrencesForDb = newDeletedOccurrencesInEws.Where(
                                        x =>
                                            !deletedOccurenceDbItemFullList.Any(
                                                y =>
                                                    y.RecurrenceMasterId == x.MasterId &&
                                                    y.RecurrenceIndex == x.RecurrenceIndex)).Where(
                                                        x =>
                                                            !rawDeletedDbItems.Any(
                                                                y =>
                                                                    y.RecurrenceMasterId == x.MasterId) ||
                                                            newItemsForDbList.Any(
                                                                y =>
                                                                    y.RecurrenceMasterId == x.MasterId))
                                        .ToList();


                                    // Database occurrence records to reset: those removed on the
                                    // Outlook side, all occurrences of series being deleted in the
                                    // database (carrying only DbItemPrimaryKey), database modified
                                    // occurrences Outlook now deletes, and database deleted
                                    // occurrences Outlook now modifies. The last two read
                                    // RecurrenceMasterId.Value, which throws for an occurrence
                                    // without a master.
                                    toResetOccurrencesForDb = removedModifiedOccurrencesInEws.Cast<IOccurrenceItem>()
                                        .Union(removedDeletedOccurrencesInEws)
                                        .Union(
                                            modifiedOccurenceDbItemFullList.Where(
                                                x =>
                                                    deletionsForDbList.Any(
                                                        y => y.RecurrenceMasterId == x.RecurrenceMasterId))
                                                .Select(
                                                    x =>
                                                        new ModifiedOccurrenceItem {DbItemPrimaryKey = x.DbItemPrimaryKey}))
                                        .Union(
                                            deletedOccurenceDbItemFullList.Where(
                                                x =>
                                                    deletionsForDbList.Any(
                                                        y => y.RecurrenceMasterId == x.RecurrenceMasterId))
                                                .Select(x => new ModifiedOccurrenceItem {DbItemPrimaryKey = x.DbItemPrimaryKey}))
                                        .Union(
                                            modifiedOccurenceDbItemFullList.Where(
                                                x => newDeletedOccurrencesForDb.Any(
                                                    y =>
                                                        y.MasterId == x.RecurrenceMasterId &&
                                                        y.RecurrenceIndex == x.RecurrenceIndex))
                                                .Select(x => new DeletedOccurrenceItem {MasterId = x.RecurrenceMasterId.Value, RecurrenceIndex = x.RecurrenceIndex, Id = x.Id, DbItemPrimaryKey = x.DbItemPrimaryKey}))
                                        .Union(
                                            deletedOccurenceDbItemFullList.Where(
                                                x => newModifiedOccurrencesForDb.Any(
                                                    y =>
                                                        y.MasterId == x.RecurrenceMasterId &&
                                                        y.RecurrenceIndex == x.RecurrenceIndex))
                                                .Select(x => new DeletedOccurrenceItem {MasterId = x.RecurrenceMasterId.Value, RecurrenceIndex = x.RecurrenceIndex, Id = x.Id, DbItemPrimaryKey = x.DbItemPrimaryKey}))
                                        .ToList();

                                    // Database exceptions go to Outlook only if the series is not
                                    // being deleted in Outlook, Outlook has not claimed that
                                    // master and index for the database, the position is not being
                                    // reset in the database, and the series is not reset or
                                    // deleted in Outlook; reset series' full exception sets are
                                    // then added back.
                                    modifiedOccurrencesForEws =
                                        newModifiedOccurrencesInDb
                                            .Union(
                                                changedModifiedOccurrencesInDb
                                                    .Select(
                                                        x =>
                                                            new SpecializeAnalysisItem {
                                                                Id = x.Id,
                                                                RecurrenceIndex = x.RecurrenceIndex,
                                                                RecurrenceMasterId = x.MasterId,
                                                                DbItemPrimaryKey = x.DbItemPrimaryKey,
                                                                OutlookSourceKey = x.OutlookSourceKey,
                                                                HashCode = x.DbItemHashCode
                                                            }))
                                            .Where(
                                                x =>
                                                    !deletionsForOutlookList.Any(
                                                        y =>
                                                            y.RecurrenceMasterId == x.RecurrenceMasterId) &&
                                                    !rawDeletedOutlookItems.Any(
                                                        y =>
                                                            y.RecurrenceMasterId == x.RecurrenceMasterId))
                                            .Where(
                                                x =>
                                                    !newDeletedOccurrencesForDb.Any(
                                                        y =>
                                                            y.MasterId == x.RecurrenceMasterId &&
                                                            y.RecurrenceIndex == x.RecurrenceIndex) &&
                                                    !newModifiedOccurrencesForDb.Union(changedModifiedOccurrencesForDb).Any(
                                                        y =>
                                                            y.MasterId == x.RecurrenceMasterId &&
                                                            y.RecurrenceIndex == x.RecurrenceIndex))
                                            .Where(
                                                x =>
                                                    !toResetOccurrencesForDb.Any(
                                                        y =>
                                                            y.MasterId == x.RecurrenceMasterId &&
                                                            y.RecurrenceIndex == x.RecurrenceIndex))
                                            .Where(
                                                x =>
                                                    !mustOrHasResetedInOutlook.Any(
                                                        y => y == x.RecurrenceMasterId))
                                            .Union(modifiedOccurrencesInDb)
                                            .ToList();

                                    // Database deletions of occurrences Outlook has not deleted
                                    // yet, under the same exclusions, plus the deleted occurrences
                                    // of each reset series.
                                    newDeletedOccurrencesForEws =
                                        newDeletedOccurrencesInDb.Where(
                                            x =>
                                                !deletedOccurenceIcsItemFullList.Any(
                                                    y =>
                                                        y.MasterId ==
                                                        x.RecurrenceMasterId &&
                                                        y.RecurrenceIndex == x.RecurrenceIndex))
                                            .Where(
                                                x =>
                                                    !deletionsForOutlookList.Any(
                                                        y => y.RecurrenceMasterId == x.RecurrenceMasterId) &&
                                                    !rawDeletedOutlookItems.Any(
                                                        y => y.RecurrenceMasterId == x.RecurrenceMasterId))
                                            .Where(
                                                x =>
                                                    !newDeletedOccurrencesForDb.Any(
                                                        y =>
                                                            y.MasterId == x.RecurrenceMasterId &&
                                                            y.RecurrenceIndex == x.RecurrenceIndex))
                                            .Where(
                                                x =>
                                                    !toResetOccurrencesForDb.Any(
                                                        y =>
                                                            y.MasterId ==
                                                            x.RecurrenceMasterId &&
                                                            y.RecurrenceIndex == x.RecurrenceIndex))
                                            .Where(
                                                x =>
                                                    !mustOrHasResetedInOutlook.Any(
                                                        y => y == x.RecurrenceMasterId))
                                            .Union(deletedOccurrencesInDb)
                                            .ToList();

                                    break;

                                // OverrideOutlook: the database wins, so the Outlook-bound lists
                                // are built first and the database-bound lists drop every master
                                // and index they claim.
                                case SyncConflictResolveMethod.OverrideOutlook:

                                    // New and changed database exceptions, minus series reset or
                                    // deleted in Outlook and series about to be deleted there,
                                    // plus the full exception sets of reset series.
                                    modifiedOccurrencesForEws =
                                        newModifiedOccurrencesInDb
                                            .Union(
                                                changedModifiedOccurrencesInDb
                                                    .Select(
                                                        x =>
                                                            new SpecializeAnalysisItem {
                                                                Id = x.Id,
                                                                RecurrenceIndex = x.RecurrenceIndex,
                                                                RecurrenceMasterId = x.MasterId,
                                                                DbItemPrimaryKey = x.DbItemPrimaryKey,
                                                                OutlookSourceKey = x.OutlookSourceKey,
                                                                HashCode = x.DbItemHashCode
                                                            }))
                                            .Where(
                                                x =>
                                                    !mustOrHasResetedInOutlook.Any(
                                                        y => y == x.RecurrenceMasterId))
                                            .Where(
                                                x =>
                                                    !deletionsForOutlookList.Any(
                                                        y => y.RecurrenceMasterId == x.RecurrenceMasterId))
                                            .Union(modifiedOccurrencesInDb)
                                            .ToList();

                                    // Database deletions not yet present in Outlook, with the same
                                    // series filters, plus deletions of reset series.
                                    newDeletedOccurrencesForEws = newDeletedOccurrencesInDb.Where(
                                        x =>
                                            !mustOrHasResetedInOutlook.Any(
                                                y => y == x.RecurrenceMasterId))
                                        .Where(
                                            x =>
                                                !deletedOccurenceIcsItemFullList.Any(
                                                    y =>
                                                        y.MasterId == x.RecurrenceMasterId &&
                                                        y.RecurrenceIndex == x.RecurrenceIndex))
                                        .Where(
                                            x =>
                                                !deletionsForOutlookList.Any(
                                                    y => y.RecurrenceMasterId == x.RecurrenceMasterId))
                                        .Union(deletedOccurrencesInDb)
                                        .ToList();

                                    // Outlook exceptions become database inserts only where the
                                    // database has no modified occurrence at that position, the
                                    // Outlook-bound lists do not already cover it, and the series
                                    // is not about to be deleted in Outlook.
                                    newModifiedOccurrencesForDb = newModifiedOccurrencesInEws
                                        .Union(changedModifiedOccurrencesInEws)
                                        .Where(
                                            x =>
                                                !modifiedOccurenceDbItemFullList.Any(
                                                    y =>
                                                        y.RecurrenceMasterId == x.MasterId
                                                        && y.RecurrenceIndex == x.RecurrenceIndex))
                                        .Where(
                                            x =>
                                                !newModifiedOccurrencesInDb.Any(
                                                    y =>
                                                        y.RecurrenceMasterId == x.MasterId
                                                        && y.RecurrenceIndex == x.RecurrenceIndex))
                                        .Where(
                                            x =>
                                                !modifiedOccurrencesForEws.Any(
                                                    y =>
                                                        y.RecurrenceMasterId == x.MasterId
                                                        && y.RecurrenceIndex == x.RecurrenceIndex) &&
                                                !newDeletedOccurrencesForEws.Any(
                                                    y =>
                                                        y.RecurrenceMasterId == x.MasterId
                                                        && y.RecurrenceIndex == x.RecurrenceIndex))
                                        .Where(
                                            x =>
                                                !deletionsForOutlookList.Any(
                                                    y => y.RecurrenceMasterId == x.MasterId))
                                        .ToList();

                                    // Outlook exceptions the database already holds become
                                    // updates, with the same exclusions against the Outlook-bound
                                    // lists and the Outlook deletion list.
                                    changedModifiedOccurrencesForDb = (changedModifiedOccurrencesInEws
                                        .Union(newModifiedOccurrencesInEws))
                                        .Where(
                                            x =>
                                                modifiedOccurenceDbItemFullList.Any(
                                                    y =>
                                                        y.RecurrenceMasterId == x.MasterId
                                                        && y.RecurrenceIndex == x.RecurrenceIndex))
                                        .Where(
                                            x =>
                                                !modifiedOccurrencesForEws.Any(
                                                    y =>
                                                        y.RecurrenceMasterId == x.MasterId
                                                        && y.RecurrenceIndex == x.RecurrenceIndex) &&
                                                !newDeletedOccurrencesForEws.Any(
                                                    y =>
                                                        y.RecurrenceMasterId == x.MasterId
                                                        && y.RecurrenceIndex == x.RecurrenceIndex))
                                        .Where(
                                            x =>
                                                !deletionsForOutlookList.Any(
                                                    y => y.RecurrenceMasterId == x.MasterId))
                                        .ToList();

                                    // Outlook deletions reach the database only where neither the
                                    // database nor the Outlook-bound lists already hold that
                                    // position.
                                    newDeletedOccurrencesForDb = newDeletedOccurrencesInEws
                                        .Where(
                                            x =>
                                                !deletedOccurenceDbItemFullList.Any(
                                                    y =>
                                                        y.RecurrenceMasterId == x.MasterId &&
                                                        y.RecurrenceIndex == x.RecurrenceIndex))
                                        .Where(
                                            x =>
                                                !modifiedOccurrencesForEws.Any(
                                                    y =>
                                                        y.RecurrenceMasterId == x.MasterId &&
                                                        y.RecurrenceIndex == x.RecurrenceIndex) &&
                                                !newDeletedOccurrencesForEws.Any(
                                                    y =>
                                                        y.RecurrenceMasterId == x.MasterId &&
                                                        y.RecurrenceIndex == x.RecurrenceIndex))
                                        .Where(
                                            x =>
                                                !deletionsForOutlookList.Any(
                                                    y => y.RecurrenceMasterId == x.MasterId)).ToList();


                                    // Reset sources are the Outlook-side removals and the
                                    // occurrences of series being deleted in the database; any
                                    // position the Outlook-bound lists claim is dropped, so the
                                    // database's own version is not reset away.
                                    toResetOccurrencesForDb = removedModifiedOccurrencesInEws.Cast<IOccurrenceItem>()
                                        .Union(removedDeletedOccurrencesInEws)
                                        .Union(modifiedOccurenceDbItemFullList.Where(
                                                x =>
                                                    deletionsForDbList.Any(
                                                        y => y.RecurrenceMasterId == x.RecurrenceMasterId))
                                                .Select(
                                                    x =>
                                                        new ModifiedOccurrenceItem {DbItemPrimaryKey = x.DbItemPrimaryKey}))
                                        .Union(deletedOccurenceDbItemFullList.Where(
                                                x =>
                                                    deletionsForDbList.Any(
                                                        y => y.RecurrenceMasterId == x.RecurrenceMasterId))
                                                .Select(
                                                    x =>
                                                        new ModifiedOccurrenceItem {DbItemPrimaryKey = x.DbItemPrimaryKey}))
                                        .Where(
                                            x =>
                                                !modifiedOccurrencesForEws.Any(
                                                    y =>
                                                        y.RecurrenceMasterId == x.MasterId &&
                                                        y.RecurrenceIndex == x.RecurrenceIndex) &&
                                                !newDeletedOccurrencesForEws.Any(
                                                    y =>
                                                        y.RecurrenceMasterId == x.MasterId &&
                                                        y.RecurrenceIndex == x.RecurrenceIndex))
                                        .ToList();

                                    break;
                            }
                            break;

                        // FromOutlookToDb: Outlook is the source, and with override, exception
                        // edits made only in the database are undone too.
                        case SyncDirection.FromOutlookToDb:
                            if (AnalyseProfile.SyncProperties.OverrideDestinationChanges)
                            {
                                // Besides Outlook's new or changed exceptions missing in the
                                // database, previous exceptions removed in the database, unless
                                // replaced there by a deleted occurrence, are inserted again from
                                // their state record; the same series rule as above applies.
                                newModifiedOccurrencesForDb = (newModifiedOccurrencesInEws
                                    .Union(changedModifiedOccurrencesInEws))
                                    .Where(
                                        x =>
                                            !modifiedOccurenceDbItemFullList.Any(
                                                y =>
                                                    y.RecurrenceMasterId == x.MasterId
                                                    && y.RecurrenceIndex == x.RecurrenceIndex))
                                    .Union(
                                        removedModifiedOccurrencesInDb
                                            .Where(
                                                x =>
                                                    !deletedOccurenceDbItemFullList.Any(
                                                        y =>
                                                            x.MasterId == y.RecurrenceMasterId &&
                                                            x.RecurrenceIndex == y.RecurrenceIndex))
                                            .Select(
                                                x =>
                                                    new AnalyseModifiedOccurrence
                                                    {
                                                        Id = x.Id,
                                                        RecurrenceIndex = x.RecurrenceIndex,
                                                        MasterId = x.MasterId,
                                                        DbItemPrimaryKey = x.DbItemPrimaryKey,
                                                        OutlookItemHashCode = x.OutlookItemHashCode,
                                                        OutlookSourceKey = x.OutlookSourceKey
                                                    }))
                                    .Where(
                                        x =>
                                            !rawDeletedDbItems.Any(
                                                y => y.RecurrenceMasterId == x.MasterId) ||
                                            newItemsForDbList.Any(
                                                y => y.RecurrenceMasterId == x.MasterId))
                                    .ToList();

                                // Updates cover Outlook exceptions the database already holds plus
                                // exceptions changed in the database, which are written again from
                                // the stored record.
                                changedModifiedOccurrencesForDb = (newModifiedOccurrencesInEws
                                    .Union(changedModifiedOccurrencesInEws))
                                    .Where(
                                        x =>
                                            modifiedOccurenceDbItemFullList.Any(
                                                y =>
                                                    y.RecurrenceMasterId == x.MasterId
                                                    && y.RecurrenceIndex == x.RecurrenceIndex))
                                    .Union(
                                        changedModifiedOccurrencesInDb
                                            .Select(
                                                x =>
                                                    new AnalyseModifiedOccurrence
                                                    {
                                                        Id = x.Id,
                                                        RecurrenceIndex = x.RecurrenceIndex,
                                                        MasterId = x.MasterId,
                                                        DbItemPrimaryKey = x.DbItemPrimaryKey,
                                                        OutlookItemHashCode = x.OutlookItemHashCode,
                                                        OutlookSourceKey = x.OutlookSourceKey
                                                    }))
                                    .Where(
                                        x =>
                                            !rawDeletedDbItems.Any(
                                                y => y.RecurrenceMasterId == x.MasterId) ||
                                            newItemsForDbList.Any(
                                                y => y.RecurrenceMasterId == x.MasterId))
                                    .ToList();

                                // Outlook deletions plus deleted occurrences removed in the
                                // database are written again; the restored entries carry only
                                // master, index and a fixed Start value.
                                newDeletedOccurrencesForDb = newDeletedOccurrencesInEws
                                    .Union(removedDeletedOccurrencesInDb
                                        .Select(
                                            x =>
                                                new AnalyseDeletedOccurrence
                                                {
                                                    MasterId = x.MasterId,
                                                    RecurrenceIndex = x.RecurrenceIndex,
                                                    Start = new DateTime(2000, 1, 1)
                                                }))
                                    .Where(
                                        x =>
                                            !deletedOccurenceDbItemFullList.Any(
                                                y =>
                                                    y.RecurrenceMasterId == x.MasterId &&
                                                    y.RecurrenceIndex == x.RecurrenceIndex))
                                    .Where(
                                        x =>
                                            !rawDeletedDbItems.Any(
                                                y => y.RecurrenceMasterId == x.MasterId) ||
                                            newItemsForDbList.Any(
                                                y => y.RecurrenceMasterId == x.MasterId))
                                    .ToList();


                                // Same reset sources as under OverrideDb: Outlook-side removals,
                                // series deleted in the database, and positions whose kind changes
                                // between modified and deleted.
                                toResetOccurrencesForDb = removedModifiedOccurrencesInEws.Cast<IOccurrenceItem>()
                                    .Union(removedDeletedOccurrencesInEws)
                                    .Union(modifiedOccurenceDbItemFullList.Where(
                                            x =>
                                                deletionsForDbList.Any(
                                                    y => y.RecurrenceMasterId == x.RecurrenceMasterId))
                                            .Select(
                                                x =>
                                                    new ModifiedOccurrenceItem {DbItemPrimaryKey = x.DbItemPrimaryKey}))
                                    .Union(deletedOccurenceDbItemFullList.Where(
                                            x =>
                                                deletionsForDbList.Any(
                                                    y => y.RecurrenceMasterId == x.RecurrenceMasterId))
                                            .Select(
                                                x =>
                                                    new ModifiedOccurrenceItem {DbItemPrimaryKey = x.DbItemPrimaryKey}))
                                    .Union(
                                        modifiedOccurenceDbItemFullList.Where(
                                            x =>
                                                newDeletedOccurrencesForDb.Any(
                                                    y =>
                                                        y.MasterId == x.RecurrenceMasterId &&
                                                        y.RecurrenceIndex == x.RecurrenceIndex))
                                            .Select(x => new DeletedOccurrenceItem {MasterId = x.RecurrenceMasterId.Value, RecurrenceIndex = x.RecurrenceIndex, Id = x.Id, DbItemPrimaryKey = x.DbItemPrimaryKey}))
                                    .Union(
                                        deletedOccurenceDbItemFullList.Where(
                                            x =>
                                                newModifiedOccurrencesForDb.Any(
                                                    y =>
                                                        y.MasterId == x.RecurrenceMasterId &&
                                                        y.RecurrenceIndex == x.RecurrenceIndex))
                                            .Select(x => new DeletedOccurrenceItem {MasterId = x.RecurrenceMasterId.Value, RecurrenceIndex = x.RecurrenceIndex, Id = x.Id, DbItemPrimaryKey = x.DbItemPrimaryKey}))
                                    .ToList();

                            }
                            else
                            {
                                // Without override the database side was not compared, so the
                                // Outlook-side lists are used as they are.
                                newModifiedOccurrencesForDb = newModifiedOccurrencesInEws.ToList();

                                changedModifiedOccurrencesForDb = changedModifiedOccurrencesInEws.ToList();

                                newDeletedOccurrencesForDb = newDeletedOccurrencesInEws.ToList();

                                // Only the Outlook-side removals are reset in the database.
                                toResetOccurrencesForDb = removedModifiedOccurrencesInEws.Cast<IOccurrenceItem>()
                                    .Union(removedDeletedOccurrencesInEws).ToList();
                            }

                            break;

                        // FromDbToOutlook: the database is the source, so nothing is planned for
                        // the database in this case.
                        case SyncDirection.FromDbToOutlook:
                            if (AnalyseProfile.SyncProperties.OverrideDestinationChanges)
                            {
                                // With override, Outlook exceptions changed on the Outlook side
                                // are also sent back so the database version replaces them. Series
                                // reset or deleted in Outlook and series about to be deleted there
                                // are filtered out, and reset series' full sets added.
                                modifiedOccurrencesForEws =
                                    newModifiedOccurrencesInDb
                                        .Union(
                                            changedModifiedOccurrencesInDb
                                                .Select(
                                                    x =>
                                                        new SpecializeAnalysisItem
                                                        {
                                                            Id = x.Id,
                                                            RecurrenceIndex = x.RecurrenceIndex,
                                                            RecurrenceMasterId = x.MasterId,
                                                            DbItemPrimaryKey = x.DbItemPrimaryKey,
                                                            OutlookSourceKey = x.OutlookSourceKey
                                                        }))
                                        .Union(changedModifiedOccurrencesInEws.Select(x => new SpecializeAnalysisItem { Id = x.Id, RecurrenceIndex = x.RecurrenceIndex, RecurrenceMasterId = x.MasterId, DbItemPrimaryKey = x.DbItemPrimaryKey, OutlookSourceKey = x.OutlookSourceKey }))
                                            .Where(
                                                x =>
                                                    !mustOrHasResetedInOutlook.Any(y => y == x.RecurrenceMasterId)
                                                    && !deletionsForOutlookList.Any(
                                                        y => y.RecurrenceMasterId == x.RecurrenceMasterId))
                                        .Union(modifiedOccurrencesInDb)
                                        .ToList();

                                // Database deletions not present in Outlook, under the same series
                                // filters, plus deletions of reset series.
                                newDeletedOccurrencesForEws =
                                    newDeletedOccurrencesInDb.Where(
                                        x =>
                                            !mustOrHasResetedInOutlook.Any(
                                                y => y == x.RecurrenceMasterId))
                                        .Where(
                                            x =>
                                                !deletedOccurenceIcsItemFullList.Any(
                                                    y =>
                                                        y.MasterId == x.RecurrenceMasterId &&
                                                        y.RecurrenceIndex == x.RecurrenceIndex))
                                        .Where(
                                            x =>
                                                !deletionsForOutlookList.Any(
                                                    y => y.RecurrenceMasterId == x.RecurrenceMasterId))
                                        .Union(deletedOccurrencesInDb)
                                        .ToList();
                            }
                            else
                            {
                                // Without override the Outlook-side exception edits are not sent
                                // back; only new and changed database exceptions flow out, under
                                // the same series filters.
                                modifiedOccurrencesForEws =
                                    newModifiedOccurrencesInDb
                                        .Union(
                                            changedModifiedOccurrencesInDb
                                                .Select(
                                                    x =>
                                                        new SpecializeAnalysisItem { Id = x.Id, RecurrenceIndex = x.RecurrenceIndex, RecurrenceMasterId = x.MasterId, DbItemPrimaryKey = x.DbItemPrimaryKey, OutlookSourceKey = x.OutlookSourceKey }))
                                        .Where(x => !mustOrHasResetedInOutlook.Any(y => y == x.RecurrenceMasterId)
                                                    && !deletionsForOutlookList.Any(
                                                        y => y.RecurrenceMasterId == x.RecurrenceMasterId))
                                        .Union(modifiedOccurrencesInDb)
                                        .ToList();

                                // Database deletions filtered only by the series checks, plus
                                // deletions of reset series.
                                newDeletedOccurrencesForEws =
                                    newDeletedOccurrencesInDb.Where(
                                        x =>
                                            !mustOrHasResetedInOutlook.Any(
                                                y => y == x.RecurrenceMasterId))
                                        .Where(
                                            x =>
                                                !deletionsForOutlookList.Any(
                                                    y => y.RecurrenceMasterId == x.RecurrenceMasterId))
                                        .Union(deletedOccurrencesInDb)
                                        .ToList();
                            }
                            break;
                    }
                    #endregion

                }
                #endregion

                #region Aufräumen
                // Purges from the state store the items deleted on both sides and the occurrence
                // records removed on both sides; no context is opened when all three lists are
                // empty.
                OnProgressChanged(new StateChangedEventArgs(Resources.AnalyseCleanStateFile, 19, 20));
                if (deletedItemsOnBothSides.Count > 0 || toRemoveModifiedOccurrencesFromState.Count > 0 || toRemoveDeletedOccurrencesFromState.Count > 0)
                {
                    // The context is disposed after SaveChanges, and all removals below are
                    // committed in that single call.
                    using (var msStateDataContext = new SyncStateDataContext(AnalyseProfile.SyncStateConnectionProperties))
                    {
                        // Deferred query selecting SyncItems by Id; it is enumerated once by the
                        // attachment loop and again by RemoveRange.
                        var itemsToDelete = from si in msStateDataContext.SyncItems
                                            where deletedItemsOnBothSides.Contains(si.Id)
                                            select si;
                        foreach (var itemToDelete in itemsToDelete)
                        {
                            // Attachments are removed for each item while its state row, and with
                            // it the OutlookSourceKey, is still loaded.
                            SyncWorker.DeleteAttachmentsFromWebStore(itemToDelete.OutlookSourceKey, AnalyseProfile);
                        }
                        msStateDataContext.SyncItems.RemoveRange(itemsToDelete);


                        // ToArray loads the whole occurrence table into memory so the Any against
                        // the local list can run; rows match on Id.
                        var itemsToDeleteOccurrences = from o in msStateDataContext.ModifiedOccurrenceItems.ToArray()
                                                       where toRemoveModifiedOccurrencesFromState.Any(x => x.Id == o.Id )
                                                       select o;
                        msStateDataContext.ModifiedOccurrenceItems.RemoveRange(itemsToDeleteOccurrences);

                        // Same in-memory match on Id for deleted occurrence records.
                        var itemsToDeleteOccurrences2 = from o in msStateDataContext.DeletedOccurrenceItems.ToArray()
                                                        where toRemoveDeletedOccurrencesFromState.Any(x => x.Id == o.Id )
                                                        select o;
                        msStateDataContext.DeletedOccurrenceItems.RemoveRange(itemsToDeleteOccurrences2);

                        msStateDataContext.SaveChanges();
                    }
                }
                #endregion 
                #region Sonderbehandlung Microsoft CRM (Doppelte Item)
                // With the additional CRM update sync only changes are kept: inserts and deletions
                // on both sides are cleared, while occurrence lists stay as they are.
                if (AnalyseProfile.SyncProperties.MicrosoftCrmAdditionalUpdateSynchronization)
                {
                    newItemsForDbList.Clear();
                    newItemsForOutlookList.Clear();
                    deletionsForDbList.Clear();
                    deletionsForOutlookList.Clear();
                }
                #endregion
                #region Weiter Aussonderungen
                // Filter for converted e-mail items, used only with the EWS connector. An Outlook
                // deletion of an item with a converted message class is kept only when that class
                // is listed in ToDeleteConvertedMessageClasses, compared case-insensitively; items
                // without a converted class are unaffected.
                if (AnalyseProfile.OutlookConnection.OutlookConnectorType == Outlook.ConnectorType.Ews)
                {
                    var ignoreDeletionsForOutlookList = new List<IAnalysisItem>();
                    foreach (var item in deletionsForOutlookList)
                    {
                        if (!String.IsNullOrEmpty(item.ConvertedEMailMessageClass)
                            && !AnalyseProfile.SyncProperties.ToDeleteConvertedMessageClasses.Any(x=>String.Compare(item.ConvertedEMailMessageClass,x.MessageClass, true) == 0))
                        {
                            ignoreDeletionsForOutlookList.Add(item);
                        }
                    }
                    // Items are collected first and removed afterwards, so the list is not changed
                    // while the loop runs.
                    deletionsForOutlookList.RemoveAll(x=>ignoreDeletionsForOutlookList.Contains(x));

                    // Outlook changes to any item with a converted message class are dropped,
                    // whatever the class.
                    var ignoreChangesForOutlookList = new List<IAnalysisItem>();
                    foreach (var item in changesForOutlookList)
                    {
                        if (!String.IsNullOrEmpty(item.ConvertedEMailMessageClass))
                        {
                            ignoreChangesForOutlookList.Add(item);
                        }
                    }
                    changesForOutlookList.RemoveAll(x => ignoreChangesForOutlookList.Contains(x));
                }



                // Each suppress flag first removes occurrence work belonging to series in the
                // suppressed list and only then clears the list; clearing first would leave
                // nothing to match against. Example: a new Outlook series with master M drops
                // every modified and deleted occurrence and any series reset queued for M.
                if (AnalyseProfile.SyncProperties.SuppressInsertToOutlook)
                {
                    modifiedOccurrencesForEws.RemoveAll(x => newItemsForOutlookList.Any(y => y.RecurrenceMasterId == x.RecurrenceMasterId));
                    newDeletedOccurrencesForEws.RemoveAll(x => newItemsForOutlookList.Any(y => y.RecurrenceMasterId == x.RecurrenceMasterId));
                    toResetRecurrencesForOutlook.RemoveAll(x => newItemsForOutlookList.Any(y => y.RecurrenceMasterId == x));
                    newItemsForOutlookList.Clear();
                }
                // Same pattern for Outlook updates: occurrence work of the changed series goes
                // with them.
                if (AnalyseProfile.SyncProperties.SuppressUpdateToOutlook)
                {
                    modifiedOccurrencesForEws.RemoveAll(x => changesForOutlookList.Any(y => y.RecurrenceMasterId == x.RecurrenceMasterId));
                    newDeletedOccurrencesForEws.RemoveAll(x => changesForOutlookList.Any(y => y.RecurrenceMasterId == x.RecurrenceMasterId));
                    toResetRecurrencesForOutlook.RemoveAll(x => changesForOutlookList.Any(y => y.RecurrenceMasterId == x));
                    changesForOutlookList.Clear();
                }
                // Same pattern for Outlook deletions.
                if (AnalyseProfile.SyncProperties.SuppressDeleteToOutlook)
                {
                    modifiedOccurrencesForEws.RemoveAll(x => deletionsForOutlookList.Any(y => y.RecurrenceMasterId == x.RecurrenceMasterId));
                    newDeletedOccurrencesForEws.RemoveAll(x => deletionsForOutlookList.Any(y => y.RecurrenceMasterId == x.RecurrenceMasterId));
                    toResetRecurrencesForOutlook.RemoveAll(x => deletionsForOutlookList.Any(y => y.RecurrenceMasterId == x));
                    deletionsForOutlookList.Clear();
                }


                // Same pattern for the database side; occurrence entries are matched on MasterId
                // against RecurrenceMasterId, and the database reset list is trimmed too.
                if (AnalyseProfile.SyncProperties.SuppressInsertToDb)
                {
                    newModifiedOccurrencesForDb.RemoveAll(x => newItemsForDbList.Any(y => y.RecurrenceMasterId == x.MasterId));
                    changedModifiedOccurrencesForDb.RemoveAll(x => newItemsForDbList.Any(y => y.RecurrenceMasterId == x.MasterId));
                    newDeletedOccurrencesForDb.RemoveAll(x => newItemsForDbList.Any(y => y.RecurrenceMasterId == x.MasterId));
                    toResetOccurrencesForDb.RemoveAll(x => newItemsForDbList.Any(y => y.RecurrenceMasterId == x.MasterId));
                    newItemsForDbList.Clear();
                }
                // Suppressed database updates take occurrence work of the same series with them.
                if (AnalyseProfile.SyncProperties.SuppressUpdateToDb)
                {
                    newModifiedOccurrencesForDb.RemoveAll(x => changesForDbList.Any(y => y.RecurrenceMasterId == x.MasterId));
                    changedModifiedOccurrencesForDb.RemoveAll(x => changesForDbList.Any(y => y.RecurrenceMasterId == x.MasterId));
                    newDeletedOccurrencesForDb.RemoveAll(x => changesForDbList.Any(y => y.RecurrenceMasterId == x.MasterId));
                    toResetOccurrencesForDb.RemoveAll(x => changesForDbList.Any(y => y.RecurrenceMasterId == x.MasterId));
                    changesForDbList.Clear();
                }
                // Suppressed database deletions take occurrence work of the same series with them.
                if (AnalyseProfile.SyncProperties.SuppressDeleteToDb)
                {
                    newModifiedOccurrencesForDb.RemoveAll(x => deletionsForDbList.Any(y => y.RecurrenceMasterId == x.MasterId));
                    changedModifiedOccurrencesForDb.RemoveAll(x => deletionsForDbList.Any(y => y.RecurrenceMasterId == x.MasterId));
                    newDeletedOccurrencesForDb.RemoveAll(x => deletionsForDbList.Any(y => y.RecurrenceMasterId == x.MasterId));
                    toResetOccurrencesForDb.RemoveAll(x => deletionsForDbList.Any(y => y.RecurrenceMasterId == x.MasterId));
                    deletionsForDbList.Clear();
                }
                #endregion
            }
            else
            {
                // Reset branch: no comparison is made, only the previous state is turned into
                // work. Lists not assigned here keep whatever value they had on entering this
                // branch, and an unlisted flag assigns nothing.
                switch (syncResetFlag)
                {
                    case ResetSyncFlag.OutlookItems:
                        // Every previously synced Outlook item is deleted, except those already
                        // deleted in Outlook.
                        deletionsForOutlookList = previousOutlookItemList.Where(x => !rawDeletedOutlookItems.Any(isSameOutlookItem(x))).Cast<IAnalysisItem>().ToList();
                        break;

                    case ResetSyncFlag.DbItems:
                        // Every previously synced database row is deleted, except those already
                        // deleted in the database.
                        deletionsForDbList = previousDbItemList.Where(x => !rawDeletedDbItems.Any(y => y.DbItemPrimaryKey == x.DbItemPrimaryKey)).Cast<IAnalysisItem>().ToList();
                        break;

                    case ResetSyncFlag.BothSides:
                        // Both previous lists are turned into deletions, with the same
                        // already-deleted checks.
                        deletionsForOutlookList = previousOutlookItemList.Where(x => !rawDeletedOutlookItems.Any(isSameOutlookItem(x))).Cast<IAnalysisItem>().ToList();
                        deletionsForDbList = previousDbItemList.Where(x => !rawDeletedDbItems.Any(y => y.DbItemPrimaryKey == x.DbItemPrimaryKey)).Cast<IAnalysisItem>().ToList();
                        break;

                    case ResetSyncFlag.WritePkToOutlook:
                        // Every previously synced Outlook item is queued as a change; nothing is
                        // deleted.
                        changesForOutlookList = previousOutlookItemList.Cast<IAnalysisItem>().ToList();
                        break;
                }
            }

            // Counts are taken after all filters, so they reflect the final work lists.
            Result.AddOutlook = newItemsForOutlookList.Count;
            Result.ChangeOutlook = changesForOutlookList.Count;
            Result.DeleteOutlook = deletionsForOutlookList.Count;
            Result.DbItemsCount = DbItemCount;
            Result.AddDb = newItemsForDbList.Count;
            Result.ChangeDb = ChangesForDbList.Count;
            Result.DeleteDb = deletionsForDbList.Count;
            // Adds a suffix when EWS is used, recurrences are handled as one-time appointments and
            // the default item type is appointment. Example: 42 items give 42 (+ Serientermine).
            var recurrenceMode = AnalyseProfile.OutlookConnection.OutlookConnectorType == OutlookSyncDb.Outlook.ConnectorType.Ews
                                 && AnalyseProfile.EwsFolder.RecurrencesMethod == EwsRecurrencesMethod.AsOneTimeAppointment
                                 && AnalyseProfile.EwsFolder.DefaultItemType == OutlookItemType.olAppointmentItem
                ? " (+ Serientermine)"
                : string.Empty;
            Result.OutlookItemsCount = $"{OutlookItemCount}{recurrenceMode}";
            Result.Direction = AnalyseProfile.SyncProperties.Direction;

            // These occurrence lists are read even when recurrence handling was skipped or the
            // reset branch ran, so they must not be null here.
            Result.DbAddModifiedOccurrencesCount = newModifiedOccurrencesForDb.Count;
            Result.DbChangedModifiedOccurrencesCount = changedModifiedOccurrencesForDb.Count;
            Result.DbDeletedOccurrencesCount = newDeletedOccurrencesForDb.Count;
            Result.DbResetedOccurrencesCount = toResetOccurrencesForDb.Count;
            Result.OutlookModifiedOccurrencesCount = modifiedOccurrencesForEws.Count;
            Result.OutlookDeletedOccurrencesCount = newDeletedOccurrencesForEws.Count;
            Result.OutlookResetRecurrenceCount = toResetRecurrencesForOutlook.Count;

            // Local time at which this analysis finished.
            AnalyseTime = DateTime.Now;

            // The setting is read again here rather than taken from writeDebugLog.
            if (AppSettings.Default.LogLevel > 2)
            {
                WriteDebugLog();
            }

            // A cancel after the comparison still leaves Result filled, but skips the final
            // progress event and isDone.
            if (Cancelled)
                return;

            OnProgressChanged(new StateChangedEventArgs(Resources.AnalyseDetermineItemsDone, 1, 1));
            // Set last, only after a run that was not cancelled.
            isDone = true;
        }
    }
}
