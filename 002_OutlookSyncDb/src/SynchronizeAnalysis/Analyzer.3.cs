/*
 * Builds the new, changed and deleted item lists for one Exchange folder. It reads incremental
 * changes through EWS SyncFolderItems, either from the stored sync state or from scratch when
 * there is none. Each change is run through the profile's sensitivity, category, journal-type,
 * recurrence, contact and meeting-owner filters, then compared with previousOutlookItemList by
 * change key, read flag and hash, and filed through an EwsItemListManager into shared lists.
 * Appointment folders then have their series occurrences expanded and compared. When a date filter
 * applies, a FindItems search adds items that are in range and removes items that have fallen out
 * of range. Finally the new sync state goes to SyncData and the results go to rawNewOutlookItems,
 * rawChangedOutlookItems and rawDeletedOutlookItems; if Cancelled becomes set, the method returns
 * early and skips the remaining steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OutlookSyncDb.SynchronizeProfile;
using OutlookSyncDb.Ews;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.Properties;
using Microsoft.Exchange.WebServices.Data;
using System.Text.RegularExpressions;

namespace OutlookSyncDb.SynchronizeAnalysis
{
    public partial class Analyzer
    {
        /// <summary>
        /// Every match in this method is made against previousOutlookItemList, the items stored by
        /// earlier syncs, so that list must be set before the call. Its OutlookSourceKey values
        /// must be unique, because the occurrence step turns it into a dictionary with
        /// ToDictionary, which throws on duplicate keys.
        /// </summary>
        private void fillRawOutlookListsWithEws()
        {
            // Reports 0 of 1 before the connection is made, so the progress display shows this
            // phase while EWS is still binding.
            OnProgressChanged(new StateChangedEventArgs(Resources.AnalyseReadIcsData, 0, 1)); 

            // bind EWS service  
            var connector = new EwsConnector(AnalyseProfile);
            ExchangeService service = connector.Service;

            // list items created by analysis
            List<IAnalysisItem> newOutlookItems = new List<IAnalysisItem>();
            List<IAnalysisItem> deletedItems = new List<IAnalysisItem>();
            List<IAnalysisItem> changedOutlookItems = new List<IAnalysisItem>();
            // The method never adds to these three lists directly; entries reach them only through
            // the manager's AddTo calls. The lists are later read as locals (deletedItems in the
            // out-of-range check) and published as the raw results.
            var ewsItemsListManager = new EwsItemListManager(ref newOutlookItems, ref changedOutlookItems, ref deletedItems);

            // create filter member
            string[] categories = null;
            // The resolved filter text is split on semicolons, with empty pieces dropped and each
            // piece trimmed, so "Work; Private;" becomes the two patterns "Work" and "Private".
            if (!string.IsNullOrWhiteSpace(AnalyseProfile.EwsFolder.CategoryFilter))
            {
                categories = AnalyseProfile.GetResolvedValue(AnalyseProfile.EwsFolder.CategoryFilter)
                .Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()).ToArray();
            }
            // A missing or empty pattern list turns all category checks off, both in the change
            // loop and in the date-range search.
            bool isCategoryFilterDefined = (categories != null && categories.Length > 0);

            // calculate absolute date as filter 
            int ageFilterDays = AnalyseProfile.EwsFolder.AgeFilterResolved;
            DateTime? ageFilterTokenDate = null;
            // A positive day count gives a moving lower bound at the current time of day, so 30 at
            // 14:00 means 30 days earlier at 14:00; zero or less sets no age bound.
            if (ageFilterDays > 0)
            {
                ageFilterTokenDate = DateTime.Now.AddDays(-ageFilterDays);
            }
            // The literal "%now%" overrides any day count with today's midnight, so only items
            // from today onward pass.
            if (AnalyseProfile.EwsFolder.AgeFilter == "%now%")
            {
                ageFilterTokenDate = DateTime.Now.Date;
            }

            // combination of date filters: the earlier date wins
            DateTime? dateFilter;
            // When both an age date and a fixed date exist, the earlier one is kept, which widens
            // the range. For example, 30 days ago against one year ago gives one year ago; if only
            // one is set, that one is used, and if neither is set, no date filter applies.
            if (ageFilterTokenDate != null && AnalyseProfile.EwsFolder.DateFilterResolved != null)
            {
                if (ageFilterTokenDate < AnalyseProfile.EwsFolder.DateFilterResolved)
                {
                    dateFilter = ageFilterTokenDate;
                }
                else
                {
                    dateFilter = AnalyseProfile.EwsFolder.DateFilterResolved;
                }
            }
            else if (ageFilterTokenDate != null)
            {
                dateFilter = ageFilterTokenDate;
            }
            else
            { 
                dateFilter = AnalyseProfile.EwsFolder.DateFilterResolved;
            }

            // workaround to filter, but include recurring-masters with occurrences in range ..
            bool isDateFilterDefined = (dateFilter != null);
            // Occurrences are fetched from the later of the date filter and RecurrenceFromDate.
            // For example, a date filter of 10 days ago with RecurrenceFromDate 60 days ago starts
            // the fetch 10 days ago; without a date filter, RecurrenceFromDate is used unchanged.
            DateTime recurrencesFromDate = (dateFilter != null && dateFilter.Value > AnalyseProfile.EwsFolder.RecurrenceFromDate)
                ? dateFilter.Value
                : AnalyseProfile.EwsFolder.RecurrenceFromDate;
            // A fixed RecurrenceToDate takes precedence; otherwise the window ends RecurrenceRange
            // days after today's midnight, so a range of 90 moves forward one day with each day
            // that passes.
            DateTime recurrencesToDate = AnalyseProfile.EwsFolder.RecurrenceToDate ?? DateTime.Now.Date.AddDays(AnalyseProfile.EwsFolder.RecurrenceRange);

            // test edit folder
            connector.CreateSubFolderIfNeeded();
            // The folder id is read only after CreateSubFolderIfNeeded has run, and every later
            // EWS call in this method targets it.
            var folderId = connector.FolderId;

            // Only TotalCount is requested, so OutlookItemCount is the size of the whole folder,
            // counted before any filter.
            Folder folder = Folder.Bind(service, folderId, new PropertySet(FolderSchema.TotalCount));
            OutlookItemCount = folder.TotalCount;

            // collect changed- and new-items in new-list 
            List<AnalysisItem> newIcsItemsList = new List<AnalysisItem>();

            // The sync request starts with ids only, and each filter below adds just the property
            // it reads. This way the filters can evaluate the returned item without binding it
            // again.
            PropertySet idOnly = new PropertySet(PropertySet.IdOnly);

            if (isCategoryFilterDefined)
            {
                // The category checks read item.Categories from the sync response, so the property
                // must be requested whenever category patterns exist.
                idOnly.Add(ItemSchema.Categories);
            }
            // Requested only when a sensitivity filter is set, because the filter code reads
            // item.Sensitivity.
            if (AnalyseProfile.EwsFolder.SensitivityFilterResolved != SensitivityFilterType.None)
            {
                idOnly.Add(ItemSchema.Sensitivity);
            }

            // The journal-type property is needed only for journal folders that have a journal
            // filter, which is the same condition the filter check uses later.
            if (AnalyseProfile.EwsFolder.DefaultItemType == OutlookItemType.olJournalItem && AnalyseProfile.EwsFolder.JournalTypeFilter != JournalTypeFlag.None)
            {
                idOnly.Add(EwsItem.JournalTypePropertyDefinition);
            }

            bool isOtherOwnerAppointmentFilterDefined = false;
            // The meeting-owner filter reads these three appointment properties, and
            // isOtherOwnerAppointmentFilterDefined records that they were requested.
            if (AnalyseProfile.EwsFolder.DefaultItemType == OutlookItemType.olAppointmentItem && AnalyseProfile.EwsFolder.FilterOtherOwnerMeetings == true)
            {
                isOtherOwnerAppointmentFilterDefined = true;
                idOnly.Add(AppointmentSchema.IsMeeting);
                idOnly.Add(AppointmentSchema.MyResponseType);
                idOnly.Add(AppointmentSchema.Organizer);
            }

            string syncData;
            // When IgnoreIcs is set, the stored state is replaced with an empty one, which forces
            // a full scan and makes EWS report every item as a Create.
            if (IgnoreIcs)
            {
                syncData = string.Empty;
            }
            else
            {
                syncData = AnalyseProfile.GetIcsParameter();
            }
            // True when there is no stored sync state, meaning the run is a full scan from scratch.
            bool isFullScan = string.IsNullOrEmpty(syncData);

            // In the database-to-Outlook direction, the per-item filters and the later date-filter
            // step are both skipped.
            bool isReverseDirection = (AnalyseProfile.SyncProperties.Direction == SyncDirection.FromDbToOutlook);
            // Ids of created or updated items that fail a filter are collected here, so the
            // date-range search cannot add them back as new items.
            List<string> notMatchedIds = new List<string>(); 

            bool useDummyEntryId = AnalyseProfile.UseDummyEntryId;

            // This flag gates the occurrence step. It starts true on a full scan and is raised
            // later by recurring items, unmatched deletes or a moved rolling window.
            bool modifiedRowExists = isFullScan;

            // On an incremental run without a fixed end date, the occurrence window moves forward
            // each day. If the last sync happened before today, occurrences are re-read even when
            // no item changed. A missing last-sync date makes the comparison false, so no refresh
            // is forced.
            if (!isFullScan && AnalyseProfile.EwsFolder.RecurrencesMethod == EwsRecurrencesMethod.AsOneTimeAppointment)
            {
                if (AnalyseProfile.EwsFolder.RecurrenceToDate == null && AnalyseProfile.GetLastSyncResult()?.LastSyncDate?.Date < DateTime.Now.Date)
                {
                    modifiedRowExists = true;
                }
            }

            // AppointmentType is requested so that the cast and property read below can tell
            // single items from recurring ones.
            if (AnalyseProfile.EwsFolder.DefaultItemType == OutlookItemType.olAppointmentItem)
            {
                idOnly.Add(AppointmentSchema.AppointmentType);
            }

            // get changes
            ChangeCollection<ItemChange> changes;
            do
            {
                // Fetches up to 512 changes per call, and each call resumes from the state
                // returned by the previous one. The loop repeats until EWS reports no more
                // changes, and the last returned state becomes SyncData.
                changes = service.SyncFolderItems(folderId, idOnly, null, 512, SyncFolderItemsScope.NormalItems, syncData);
                syncData = changes.SyncState;

                // The counter i restarts for each batch, so progress is reported per batch of
                // changes and not for the whole run.
                if (changes.Count > 0)
                {
                    // number of changes to process
                    int i = 0, count = changes.Count;

                    // Each change goes through the filters and then through exactly one branch by
                    // change type: Create, Update, ReadFlagChange (only when unread tracking is
                    // on) or Delete.
                    foreach (ItemChange itemChange in changes)
                    {
                        Item item = null;
                        item = itemChange.Item;

                        // IS NewItem or UpdatedItem ?
                        if (itemChange.ChangeType != ChangeType.Delete)
                        {
                            // is an appointment-, mailitem etc. ewsitem or an undefined item like Microsoft-Series-Item
                            switch (AnalyseProfile.EwsFolder.DefaultItemType)
                            {
                                // A non-delete change whose item is not of the folder's default
                                // type is skipped with continue. It therefore skips filtering,
                                // list updates, the progress counter and the cancel check; journal
                                // and other folder types have no case, so all their items pass.
                                case OutlookItemType.olAppointmentItem:
                                    if (!(item is Appointment)) continue; break;
                                case OutlookItemType.olContactItem:
                                    if (!(item is Contact)) continue; break;
                                case OutlookItemType.olTaskItem:
                                    if (!(item is Microsoft.Exchange.WebServices.Data.Task)) continue; break;
                                case OutlookItemType.olPostItem:
                                    if (!(item is PostItem)) continue; break;
                            }
                        }

                        // Properties of recurring items 
                        Appointment recurringAppointment;
                        int modifiedOccurrencesCount;
                        int deletedOccurrencesCount;
                        // The boolean result is not used here; only the out values are kept for
                        // the later resolveOccurrencesIfNeeded calls.
                        tryLoadRecurringProperties(item, AnalyseProfile.EwsFolder.IgnoreRecurrencesPattern, out recurringAppointment, out modifiedOccurrencesCount, out deletedOccurrencesCount);

                        // Recurring items may need to be checked for all days (not only if they are changed or new) e.g. 
                        AppointmentType itemType = AppointmentType.Single;
                        // For non-appointments, for a missing property, or when the cast or
                        // property read throws for any other reason, the exception is swallowed
                        // and the item is treated as Single.
                        try
                        {
                            // Only possible for Appointments
                            itemType = ((Appointment)item).AppointmentType;
                        }
                        catch (Exception) { }

                        // RecurringMaster needed for re-process date-filter
                        if (itemType != AppointmentType.Single)
                        {
                            // Any recurring master, occurrence or exception forces the occurrence
                            // step, even when this change alone would not need it.
                            modifiedRowExists = true;
                        }


                        // Date-Range
                        bool isInDateRange = true;

                        // new target = get all, but old-sync
                        if (!isReverseDirection && itemChange.ChangeType != ChangeType.Delete && itemChange.ChangeType != ChangeType.ReadFlagChange)
                        {
                            // comparison is only works before sync to outlook  

                            // assume change matching ..
                            bool isMatchingSensitivityFilter = true;
                            // OnlyPrivate passes only Private items and OnlyNormal passes only
                            // Normal items; with any other setting the item passes.
                            if (AnalyseProfile.EwsFolder.SensitivityFilterResolved == SensitivityFilterType.OnlyPrivate)
                            {
                                isMatchingSensitivityFilter = (item.Sensitivity == Sensitivity.Private);
                            }
                            else if (AnalyseProfile.EwsFolder.SensitivityFilterResolved == SensitivityFilterType.OnlyNormal)
                            {
                                isMatchingSensitivityFilter = (item.Sensitivity == Sensitivity.Normal);
                            }

                            bool isMatchingCategoryFilter;
                            if (isCategoryFilterDefined)
                            {
                                // IncludeSomeone passes when at least one item category matches at
                                // least one pattern. ExcludeSomeone passes when no item category
                                // matches any pattern. Any other filter type fails the item.
                                // isWildcardMatching decides whether a single category matches a
                                // single pattern.
                                if (
                                         AnalyseProfile.EwsFolder.CategoryFilterType == EwsCategoryFilterType.IncludeSomeone
                                      && item.Categories.Any(x => categories.Any(y => isWildcardMatching(x, y)))
                                   )
                                    isMatchingCategoryFilter = true;
                                else if (
                                        AnalyseProfile.EwsFolder.CategoryFilterType == EwsCategoryFilterType.ExcludeSomeone
                                     && !item.Categories.Any(x => categories.Any(y => isWildcardMatching(x, y)))
                                   )
                                    isMatchingCategoryFilter = true;
                                else
                                    isMatchingCategoryFilter = false;
                            }
                            else
                                isMatchingCategoryFilter = true;

                            // When the journal-type property is absent on the item, the filter
                            // stays true and the item passes.
                            bool isMatchingJournalTypeFilter = true;
                            if (AnalyseProfile.EwsFolder.DefaultItemType == OutlookItemType.olJournalItem && AnalyseProfile.EwsFolder.JournalTypeFilter != JournalTypeFlag.None)
								if (item.TryGetProperty(EwsItem.JournalTypePropertyDefinition, out string journalType))
									isMatchingJournalTypeFilter = JournalType.IsMatch(AnalyseProfile.EwsFolder.JournalTypeFilter, journalType);

							// recurring items will be filtered as business object
							bool isMatchingRecurringItem = (!(AnalyseProfile.EwsFolder.IgnoreRecurrencesPattern && itemType != AppointmentType.Single));

                            // ignore contacts without customer id
                            bool isMatchingContactWithoutCustomerId = true;
                            // Each created or updated contact is bound again with a single
                            // extended property, which costs one extra EWS call per contact. A
                            // property that is missing or empty excludes the contact.
                            if (item is Contact && AnalyseProfile.EwsFolder.CustomerIdNotNullOrEmptyFilter)
                            {
                                var propertyDefinition = new ExtendedPropertyDefinition(0x3A4A, MapiPropertyType.String);
                                PropertySet propertySet = new PropertySet(propertyDefinition);
                                var contact = Contact.Bind(service, item.Id, propertySet);

                                if (contact.TryGetProperty(propertyDefinition, out string customerId))
                                {
                                    if (string.IsNullOrEmpty(customerId))
                                        isMatchingContactWithoutCustomerId = false;
                                }
                                else
                                    isMatchingContactWithoutCustomerId = false;
                            }

                            // filter only meeting request to oter mailbox or another ressource user
                            bool isMatchingMeetingOwnerFilter = true;
                            // Meetings where this mailbox is not the organizer are excluded unless
                            // a pattern is set. With a pattern, SMTP organizers pass only when
                            // their address does not match it, and all other routing types pass.
                            // Non-meetings and the mailbox's own meetings always pass.
                            if (isOtherOwnerAppointmentFilterDefined)
                            {
                                if (item is Appointment appointment && appointment.IsMeeting && appointment.MyResponseType != MeetingResponseType.Organizer)
                                {
                                    isMatchingMeetingOwnerFilter = false;
                                    // is there any filter ?
                                    if (!string.IsNullOrEmpty(AnalyseProfile.EwsFolder.OrganizationMeetingsOwnerRegexPattern))
                                    {
                                        // is resource user ? : organizer is a SMTP Adress - else if is addressbookentry is no resource user ..
                                        if (appointment.Organizer?.RoutingType == "SMTP")
                                        {
                                            isMatchingMeetingOwnerFilter = (!Regex.IsMatch(appointment.Organizer.Address, AnalyseProfile.EwsFolder.OrganizationMeetingsOwnerRegexPattern));
                                        }
                                        else
                                            isMatchingMeetingOwnerFilter = true;
                                    }
                                    else
                                        isMatchingMeetingOwnerFilter = true;
                                }
                            }

                            // The item passes only when every filter passes; a single false
                            // excludes it.
                            isInDateRange = isMatchingSensitivityFilter && isMatchingCategoryFilter && isMatchingJournalTypeFilter && isMatchingRecurringItem && isMatchingContactWithoutCustomerId && isMatchingMeetingOwnerFilter;
                        }

                        // save filter-result to process date-filter in the next step
                        if (!isInDateRange)
                        {
                            // Only Create and Update changes can reach this point with a false
                            // result, because the other change types keep the flag true.
                            notMatchedIds.Add(itemChange.ItemId.UniqueId);
                        }

                        // A full scan reports every existing item as Create, so this branch also
                        // handles items that were already synced before.
                        if (itemChange.ChangeType == ChangeType.Create)
                        {
                            if (isInDateRange)
                            {
                                // Matching uses the EWS UniqueId stored as OutlookSourceKey; Find
                                // walks the whole previous list once per change.
                                var match = previousOutlookItemList.Find(x => x.OutlookSourceKey == itemChange.ItemId.UniqueId);

                                // Every in-range Create is recorded here, known items included.
                                // The full-scan deletion step and the date-range search use this
                                // list to tell which items were seen in this run.
                                newIcsItemsList.Add(new AnalysisItem() { OutlookSourceKey = itemChange.ItemId.UniqueId });

                                // An unknown id becomes a new item with Id 0, meaning it has no
                                // stored row yet.
                                if (match == null)
                                {
                                    var analysisItem = new SpecializeIcsAnalysisItem()
                                    {
                                        Id = 0,
                                        OutlookSourceKey = itemChange.ItemId.UniqueId,
                                        OutlookItemEntryId = EwsItem.GetEntryID(item, useDummyEntryId)
                                    };

                                    ewsItemsListManager.AddToNewItems(analysisItem);

                                    // The item is passed by ref after it is added, so it can still
                                    // be updated with occurrence data for the recurring
                                    // appointment.
                                    resolveOccurrencesIfNeeded(connector, recurringAppointment, modifiedOccurrencesCount, deletedOccurrencesCount, ref analysisItem);
                                }
                                else
                                {
                                    // A changed ChangeKey marks the item as changed. With unread
                                    // tracking on, an unchanged key still counts as a change when
                                    // the stored read flag differs from the current one.
                                    var isChanged = (match.ChangeKey != itemChange.ItemId.ChangeKey);
                                    if (!isChanged && unreadIsAssigned)
                                    {
                                        isChanged = !(match.IsRead == getCurrentIsRead(item));
                                    }

                                    //  add changed value to changed-items
                                    if (isChanged)
                                    {
                                        // Entries whose stored hash equals
                                        // ItemIsNotChangedHashCode are never reported as changed
                                        // from this branch.
                                        if (match.HashCode != ItemIsNotChangedHashCode)
                                        {
                                            resolveOccurrencesIfNeeded(connector, recurringAppointment, modifiedOccurrencesCount, deletedOccurrencesCount, ref match);

                                            // Every item whose key changed goes to the generic
                                            // list, but it reaches the manager only when the
                                            // current content hash differs from the stored hash. A
                                            // stored hash of 123 that is recomputed as 123 stays
                                            // generic only.
                                            changedIcsItemsList.Add(match); // generic output

                                            if (GetMailHashCode(new OutlookItem(item, AnalyseProfile, connector)) != match.HashCode)
                                            {
                                                ewsItemsListManager.AddToChangedItems(match); // specialized output
                                            }
                                        }

                                    }
                                }
                            }
                        }
                        else if (itemChange.ChangeType == ChangeType.Update)
                        {
                            // Same decision as for Create, except that the id is not added to
                            // newIcsItemsList.
                            if (isInDateRange)
                            {
                                var match = previousOutlookItemList.Find(x => x.OutlookSourceKey == itemChange.ItemId.UniqueId);

                                // A known id that is now unknown, or an item that newly passes the
                                // filters, is treated as new.
                                if (match == null) // is new (not created) or changed correspond filter (uncreated before)
                                {
                                    var analysisItem = new SpecializeIcsAnalysisItem()
                                    {
                                        Id = 0,
                                        OutlookSourceKey = itemChange.ItemId.UniqueId,
                                        OutlookItemEntryId = EwsItem.GetEntryID(item, useDummyEntryId)
                                    };

                                    ewsItemsListManager.AddToNewItems(analysisItem);

                                    resolveOccurrencesIfNeeded(connector, recurringAppointment, modifiedOccurrencesCount, deletedOccurrencesCount, ref analysisItem);
                                }
                                else
                                {
                                    var isChanged = (match.ChangeKey != itemChange.ItemId.ChangeKey);
                                    if (!isChanged && unreadIsAssigned)
                                    {
                                        isChanged = !(match.IsRead == getCurrentIsRead(item));
                                    }

                                    if (isChanged)
                                    {
                                        if (match.HashCode != ItemIsNotChangedHashCode)
                                        {
                                            resolveOccurrencesIfNeeded(connector, recurringAppointment, modifiedOccurrencesCount, deletedOccurrencesCount, ref match);

                                            changedIcsItemsList.Add(match); // generic output

                                            // The content hash is recomputed from the current item
                                            // and compared with the stored one to decide whether
                                            // the manager gets the item.
                                            var newHashCode = GetMailHashCode(new OutlookItem(item, AnalyseProfile, connector));
                                            if (match.HashCode != newHashCode)
                                            {
                                                ewsItemsListManager.AddToChangedItems(match); // specialized output
                                            }

                                        }
                                    }

                                }
                            }
                            else // Filtered by Category or SensitivityFilter
                            {

                                // An update that now fails a filter removes an item that was
                                // synced before; if the item was never synced, nothing happens.
                                var match = previousOutlookItemList.Find(x => x.OutlookSourceKey == itemChange.ItemId.UniqueId);
                                if (match != null)
                                    ewsItemsListManager.AddToDeletedItems(match);
                            }
                        }
                        else if (itemChange.ChangeType == ChangeType.ReadFlagChange && unreadIsAssigned)
                        {
                            // A read-flag change is passed on as changed without a hash
                            // comparison, unless the stored entry is marked as not changed.
                            var match = previousOutlookItemList.Find(x => x.OutlookSourceKey == itemChange.ItemId.UniqueId);
                            if (match != null && match.HashCode != ItemIsNotChangedHashCode)
                            {
                                ewsItemsListManager.AddToChangedItems(match);
                            }
                        }
                        else if (itemChange.ChangeType == ChangeType.Delete) // Deleted
                        {
                            //  add deleted value to deleted-items
                            var match = previousOutlookItemList.Find(x => x.OutlookSourceKey == itemChange.ItemId.UniqueId);
                            // A Delete for an item that was synced before becomes a deletion.
                            if (match != null)
                            {
                                ewsItemsListManager.AddToDeletedItems(match);
                            }
                            else
                            {
                                // A Delete that matches no stored item still forces the occurrence
                                // step, so that occurrences are reconciled against the server.
                                modifiedRowExists = true;
                            }
                        }

                        // i counts processed changes in the current batch and feeds the progress
                        // text along with the batch size.
                        i++;

                        if (changes.MoreChangesAvailable)
                            fireProgressChangedIfNeed(new StateChangedEventArgs(string.Format(Resources.AnalyseXFromYElementsMoreChangesAvailable, i, count), i, count));
                        else
                            fireProgressChangedIfNeed(new StateChangedEventArgs(string.Format(Resources.AnalyseXfromY, i, count), i, count));

                        // Cancelling here leaves SyncData and the raw lists unset, so the next run
                        // reuses the previous sync state.
                        if (Cancelled)
                            return;
                    }
                }

            } while (changes.MoreChangesAvailable);

            // Stays null unless the occurrence step fills it; it is appended to the deleted
            // results at the very end.
            SpecializeIcsAnalysisItem[] deletedOccurrences = null;

            List<Appointment> allRecurrenses = null;

            // Only appointment folders expand occurrences. With AsOneTimeAppointment, occurrences
            // are compared only when modifiedRowExists is set; with any other method, every
            // previously synced occurrence is marked deleted.
            if (AnalyseProfile.EwsFolder.DefaultItemType == OutlookItemType.olAppointmentItem)
            {
                // get changes in occurrences and delete missing occurrences .. but ONLY IF changes ARE exists - NO change between last sync to next sync
                if (AnalyseProfile.EwsFolder.RecurrencesMethod == EwsRecurrencesMethod.AsOneTimeAppointment)
                {
                    if (modifiedRowExists)
                    {
                        OnProgressChanged(new StateChangedEventArgs("Serientermine werden abgerufen...", 0, 1));
                        // Reads all occurrences in the recurrence window, applying the category
                        // patterns, so that they can be compared with the stored items by
                        // UniqueId.
                        allRecurrenses = getFilteredRecurrences(service, folderId, categories, recurrencesFromDate, recurrencesToDate);

                        // add not existing occurrences
                        // if the attempt of that an occurrence was held before in target-db than ignore add
                        var prevOutlookItemsDictionary = previousOutlookItemList.ToDictionary(x => x.OutlookSourceKey);

                        // create report with new occurrences
                        foreach (var appointment in allRecurrenses.Where(x => !prevOutlookItemsDictionary.ContainsKey(x.Id.UniqueId)))
                        {
                            // Occurrences with no stored row are added as new items flagged
                            // IsOccurrences, which later steps use to tell them apart from
                            // ordinary items.
                            var analysisItem = new SpecializeIcsAnalysisItem()
                            {
                                Id = 0,
                                OutlookSourceKey = appointment.Id.UniqueId,
                                OutlookItemEntryId = EwsItem.GetEntryID(appointment, useDummyEntryId),
                                IsOccurrences = true // its in the history
                            };

                            ewsItemsListManager.AddToNewItems(analysisItem);
                        }

                        // create report with changed occurrences
                        var changedOccurrences = allRecurrenses.Where(x => prevOutlookItemsDictionary.ContainsKey(x.Id.UniqueId) && prevOutlookItemsDictionary[x.Id.UniqueId].ChangeKey != x.Id.ChangeKey);
                        // changedOccurrences is a deferred query, so Count and the following
                        // foreach each evaluate it once.
                        int changedCount = changedOccurrences.Count();
                        int currentChanged = 0;
                        foreach (var occurrence in changedOccurrences)
                        {
                            // A changed ChangeKey alone is not enough; the stored entry is
                            // reported as changed only when the recomputed hash differs.
                            if (GetMailHashCode(new OutlookItem(occurrence, AnalyseProfile,  connector)) != prevOutlookItemsDictionary[occurrence.Id.UniqueId].HashCode)
                            {
                                var analysisItem = new SpecializeIcsAnalysisItem()
                                {
                                    Id = 0,
                                    OutlookSourceKey = occurrence.Id.UniqueId,
                                    OutlookItemEntryId = EwsItem.GetEntryID(occurrence, useDummyEntryId),
                                    IsOccurrences = true
                                };

                                // The stored entry, not a newly built item, is reported, so it
                                // keeps its database Id.
                                ewsItemsListManager.AddToChangedItems(prevOutlookItemsDictionary[occurrence.Id.UniqueId]);
                            }

                            // Progress is reported for every checked occurrence, whether or not
                            // its hash differed.
                            OnProgressChanged(new StateChangedEventArgs("Geänderte Serienelemente werden geprüft...", ++currentChanged, changedCount));
                        }

                        // create report with deleted occurrences
                        deletedOccurrences = previousOutlookItemList.Where(x => x.IsOccurrences && !allRecurrenses.Any(y => y.Id.UniqueId == x.OutlookSourceKey)).ToArray();
                    }
                }
                else
                {
                    // remove all previously synchronized occurrences
                    deletedOccurrences = previousOutlookItemList.Where(x => x.IsOccurrences).ToArray();
                }
            }

            // The new sync state is published before the date-filter step, so a cancel from here
            // on still keeps it.
            SyncData = syncData;

            // HasSyncData tells later code that SyncData now holds the state from this run.
            HasSyncData = true;

            // These assignments share the list objects, so the RemoveAt calls below on
            // rawNewOutlookItems also change newOutlookItems.
            rawNewOutlookItems = newOutlookItems;
            rawChangedOutlookItems = changedOutlookItems;

            // Returning here skips the date filter and leaves rawDeletedOutlookItems unassigned.
            if (Cancelled)
            {
                return;
            }

            // calculate period filter add / delete all in proposed changes (rows can change inside, if they does contain different period-conditions)
            if (isDateFilterDefined && !isReverseDirection)
            {
                // get new incomming items which not in a folder scan

                OnProgressChanged(new StateChangedEventArgs("Elemente für Datumsfilter werden abgerufen...", 0, 1));

                // Create a list of search filters.
                List<SearchFilter> searchFilterCollection = new List<SearchFilter>();

                // Add the date filter to the collection.
                if (AnalyseProfile.EwsFolder.DefaultItemType == OutlookItemType.olAppointmentItem)
                {
                    // Appointments are in range when they end on or after the filter date; all
                    // other items are in range when they were sent on or after it.
                    searchFilterCollection.Add(new SearchFilter.IsGreaterThanOrEqualTo(AppointmentSchema.End, dateFilter));
                }
                else
                {
                    searchFilterCollection.Add(new SearchFilter.IsGreaterThanOrEqualTo(ItemSchema.DateTimeSent, dateFilter));
                }

                // Sensitivity filter 
                if (AnalyseProfile.EwsFolder.SensitivityFilterResolved == SensitivityFilterType.OnlyPrivate)
                {
                    searchFilterCollection.Add(new SearchFilter.IsEqualTo(ItemSchema.Sensitivity, Sensitivity.Private));
                }
                else if (AnalyseProfile.EwsFolder.SensitivityFilterResolved == SensitivityFilterType.OnlyNormal)
                {
                    searchFilterCollection.Add(new SearchFilter.IsEqualTo(ItemSchema.Sensitivity, Sensitivity.Normal));
                }

                // Create the search filter.
                SearchFilter searchFilter;
                // A single condition is used as it is; two conditions are combined with And.
                if (searchFilterCollection.Count == 1)
                    searchFilter = searchFilterCollection.First();
                else
                    searchFilter = new SearchFilter.SearchFilterCollection(LogicalOperator.And, searchFilterCollection.ToArray());


                // added all outlook-items in date range
                List<Item> inDateRangeItems = new List<Item>();

                // get all items (page wise)
                int? nextPageOffset = null;
                // Pages of maxItemsForAgeFilterView items are read, and each following page starts
                // at the offset returned by the previous one.
                int pageIndex = 0;
                FindItemsResults<Item> findResults;
                do
                {
                    // Create a view for the next page.
                    ItemView view;
                    // The first page has no offset; later pages cast the nullable offset returned
                    // by EWS.
                    if (nextPageOffset == null)
                        view = new ItemView(maxItemsForAgeFilterView);
                    else
                        view = new ItemView(maxItemsForAgeFilterView, (int)nextPageOffset);

                    // Only the item ids are returned.
                    view.PropertySet = new PropertySet(BasePropertySet.IdOnly);
                    // Add custom fitler properties
                    if (isCategoryFilterDefined)
                    {
                        view.PropertySet.Add(ItemSchema.Categories);
                    }
                    // add extended properties
                    if (AnalyseProfile.EwsFolder.DefaultItemType == OutlookItemType.olAppointmentItem)
                    {
                        view.PropertySet.Add(AppointmentSchema.AppointmentType);
                    }

                    // Send the request to search the folder and get the results.
                    findResults = service.FindItems(folderId, searchFilter, view);
                    // NextPageOffset is kept for the next view and for the progress text.
                    nextPageOffset = findResults.NextPageOffset;

                    // copy to new list
                    foreach (var itemInDateRange in findResults.Items)
                    {
                        // Categories are not part of the server-side filter, so they are checked
                        // here with the same include/exclude rules as in the change loop.
                        bool isMatchingCategoryFilter;
                        if (isCategoryFilterDefined)
                        {
                            if (
                                     AnalyseProfile.EwsFolder.CategoryFilterType == EwsCategoryFilterType.IncludeSomeone
                                  && itemInDateRange.Categories.Any(x => categories.Any(y => isWildcardMatching(x, y)))
                               )
                                isMatchingCategoryFilter = true;
                            else if (
                                    AnalyseProfile.EwsFolder.CategoryFilterType == EwsCategoryFilterType.ExcludeSomeone
                                 && !itemInDateRange.Categories.Any(x => categories.Any(y => isWildcardMatching(x, y)))
                               )
                                isMatchingCategoryFilter = true;
                            else
                                isMatchingCategoryFilter = false;
                        }
                        else
                            isMatchingCategoryFilter = true;

                        if (isMatchingCategoryFilter)
                        {
                            inDateRangeItems.Add(itemInDateRange);
                        }
                    }

                    // percent step calculated similar to SyncProcessor.fireStateChanged()
                    pageIndex++;
                    // The total is unknown while paging, so progress shows pageIndex of pageIndex
                    // + 1.
                    if (findResults.MoreAvailable)
                    {
                        OnProgressChanged(new StateChangedEventArgs($"Weitere Elemente für Datumsfilter werden abgerufen (> {nextPageOffset})...", pageIndex, pageIndex + 1));
                    }

                    if (Cancelled)
                        return;

                } while (findResults.MoreAvailable);

                // correct possibly wrong filter results
                for (int j = rawNewOutlookItems.Count - 1; j >= 0; j--)
                {
                    // The loop runs backwards so that RemoveAt does not shift the entries still to
                    // be visited. count is re-read after each removal, and count - j gives the
                    // position, so 10 items with j = 9 report 1.
                    int count = rawNewOutlookItems.Count;

                    OnProgressChanged(new StateChangedEventArgs("Filter auf hinzugefügte Elemente anwenden...", -(j - count), rawNewOutlookItems.Count));

                    var newOutlookItem = rawNewOutlookItems[j];
                    var recurringItemIn = (newOutlookItem as SpecializeIcsAnalysisItem);
                    // Only non-occurrence items that were not returned by the date-range search
                    // are candidates for removal; other entry types stay.
                    if (recurringItemIn is SpecializeIcsAnalysisItem newOutlookItemI && !newOutlookItemI.IsOccurrences &&
                        !inDateRangeItems.Any(x => x.Id.UniqueId == newOutlookItem.OutlookSourceKey))
                    {
                        // its a recurring-master or each republication (then not .IsRecurringMaster) 
                        if (recurringItemIn.IsRecurringMaster)
                        {
                            // A recurring master is dropped only when its latest end date is known
                            // and earlier than the filter date. A master that ends later, or whose
                            // end date is unknown, stays.
                            var maxEndDate = getMaxDate(service, new ItemId(newOutlookItem.OutlookSourceKey));
                            if (maxEndDate != null && maxEndDate < dateFilter)
                                rawNewOutlookItems.RemoveAt(j);
                        }
                        else
                        {
                            // Non-recurring new items outside the search result are dropped from
                            // the new list.
                            rawNewOutlookItems.RemoveAt(j);
                        }
                    }

                    if (Cancelled)
                        return;
                }

                // get old outlook items outside date range
                var outOffRangeItems = previousOutlookItemList.Where(x => !inDateRangeItems.Any(y => y.Id.UniqueId == x.OutlookSourceKey)
                &&
                !deletedItems.Any(y => y.OutlookSourceKey == x.OutlookSourceKey) // dont post deleted items ..
                ).ToArray();

                // perform a status table search
                using (SyncStateDataContext statedb = new SyncStateDataContext(AnalyseProfile.SyncStateConnectionProperties))
                {
                    // The candidates are stored items that the date-range search did not return
                    // and that the change loop has not already deleted.
                    int j = outOffRangeItems.Length;  // for report count
                    int i = 0;
                    bool modifySyncItem = false;

                    foreach (var outOffRangeItem in outOffRangeItems)
                    {
                        i++;
                        OnProgressChanged(new StateChangedEventArgs("Filter auf alte Elemente anwenden...", i, j));

                        // Searching for matching NormalItem for RecurringMaster .. its not allways a problem
                        if (AnalyseProfile.EwsFolder.DefaultItemType == OutlookItemType.olAppointmentItem)
                        {
                            // For appointments, the item is deleted only when its latest end date
                            // lies before the filter date.
                            DateTime? maxDate;

                            // for records that no changes bynd... when clean table only
                            if (changedOutlookItems.Any(x => x.OutlookSourceKey == outOffRangeItem.OutlookSourceKey) ||
                               (outOffRangeItem.EndDate == null))
                            {
                                // The end date is recomputed when the item changed in this run or
                                // no end date was stored. It is written back to the matching state
                                // row, and First throws if no row with that Id exists.
                                maxDate = getMaxDate(service, new ItemId(outOffRangeItem.OutlookSourceKey));
                                statedb.SyncItems.First(x => x.Id == outOffRangeItem.Id).EndDate = maxDate;
                                modifySyncItem = true;
                            }
                            else
                            {
                                // Otherwise the cached end date from the last computation is used,
                                // which avoids an EWS call.
                                maxDate = outOffRangeItem.EndDate;
                            }

                            // An unknown end date keeps the item.
                            if (maxDate != null && maxDate < dateFilter)
                            {
                                ewsItemsListManager.AddToDeletedItems(outOffRangeItem);
                            }
                        }
                        else
                        {
                            // Non-appointments outside the range are deleted outright.
                            ewsItemsListManager.AddToDeletedItems(outOffRangeItem);
                        }

                        if (Cancelled)
                            return;

                    }

                    // The state database is saved once, and only when at least one end date was
                    // updated.
                    if (modifySyncItem)
                    {
                        statedb.SaveChanges();
                    }
                }


                // process filter-results, get new mails which not retrieved by the folder-scan
                Item[] newItemsInRange = inDateRangeItems.Where(x => 
                    !notMatchedIds.Any(y => y == x.Id.UniqueId)
                    && !previousOutlookItemList.Any(y => x.Id.UniqueId == y.OutlookSourceKey)
                    && !newIcsItemsList.Any(y => x.Id.UniqueId == y.OutlookSourceKey)
                ).ToArray();

                // newItemsInRange holds items that are in range, were not rejected by a filter,
                // and are neither stored nor already seen in this run.
                int inRangeCount = newItemsInRange.Length;  // for report count
                int k = 0;
                foreach (Item item in newItemsInRange)
                {
                    k++;
                    OnProgressChanged(new StateChangedEventArgs("Filter auf neue Elemente anwenden...", k, inRangeCount));

                    // may be recurring-master or occurence ..
                    Appointment appointmentItem;
                    int modifiedOccurrencesCount;
                    int deletedOccurrencesCount;
                    // A false result means a standard, non-recurring item, which is added like a
                    // created item.
                    if (!tryLoadRecurringProperties(item, AnalyseProfile.EwsFolder.IgnoreRecurrencesPattern, out appointmentItem, out modifiedOccurrencesCount, out deletedOccurrencesCount))
                    {
                        // its a standard (not recurring) item
                        var analysisItem = new SpecializeIcsAnalysisItem()
                        {
                            Id = 0,
                            OutlookSourceKey = item.Id.UniqueId,
                            OutlookItemEntryId = EwsItem.GetEntryID(item, useDummyEntryId)
                        };

                        ewsItemsListManager.AddToNewItems(analysisItem);

                        resolveOccurrencesIfNeeded(connector, appointmentItem, modifiedOccurrencesCount, deletedOccurrencesCount, ref analysisItem);
                    }
                    else
                    {
                        // its a recurring item
                        if (((Appointment)item).AppointmentType == AppointmentType.Occurrence ||
                            ((Appointment)item).AppointmentType == AppointmentType.Exception
                            )
                        {
                            // response with recurring master ( BindToNonRecurring ? ) to get hashkey from recurrence master
                            PropertySet addPropertySet = new PropertySet();
                            // The entry id property is requested for the master unless dummy entry
                            // ids are used.
                            if (!useDummyEntryId)
                            {
                                addPropertySet.Add(EwsItem.EntryIDPropertyDefinition);
                            }
                            // The occurrence is bound to its series master, so the master's entry
                            // id can be used for the new item.
                            Appointment recurrenceMasterAppointment = Appointment.BindToRecurringMaster(service, appointmentItem.Id, addPropertySet);

                            // is not in previous list - use hashcode of recurring master -> remove new occurrence from createlist ..
                            if (!previousOutlookItemList.Any(x => x.OutlookSourceKey == appointmentItem.Id.UniqueId)
                                &&
                                !newOutlookItems.Any(x => x.OutlookSourceKey == recurrenceMasterAppointment.Id.UniqueId))
                            {
                                // The occurrence is added under its own UniqueId but with the
                                // master's entry id. This happens only when the occurrence is not
                                // stored and the master is not already among the new items.
                                var analysisItem = new SpecializeIcsAnalysisItem()
                                {
                                    Id = 0,
                                    OutlookSourceKey = item.Id.UniqueId,
                                    OutlookItemEntryId = EwsItem.GetEntryID(recurrenceMasterAppointment, useDummyEntryId)
                                };
                                ewsItemsListManager.AddToNewItems(analysisItem);

                                resolveOccurrencesIfNeeded(connector, appointmentItem, modifiedOccurrencesCount, deletedOccurrencesCount, ref analysisItem);
                            }
                        }
                    }

                    if (Cancelled)
                        return;
                }
            }

            // use report result ..
            if (isFullScan)
            {
                // full-scan: previous items which were not found again are deleted
                rawDeletedOutlookItems = previousOutlookItemList.Where(p => !newIcsItemsList.Any(x => x.OutlookSourceKey == p.OutlookSourceKey) && !p.IsOccurrences).Cast<IAnalysisItem>().Union(deletedItems).ToList();
            }
            else
            {
                // inserts of the last sync which are missing now
                var insertsFromLastSync = AnalyseProfile.GetIcsInsertsFromLastSync().Where(x => !newIcsItemsList.Any(y => string.Compare(y.OutlookSourceKey, x) == 0)).ToArray();
                // On an incremental run, ids recorded as inserts by the last sync that did not
                // show up again as creates in this run are treated as deleted, provided they are
                // still stored.
                foreach (var delId in insertsFromLastSync)
                {
                    var itemDeleted = previousOutlookItemList.FirstOrDefault(x => x.OutlookSourceKey == delId);
                    if (itemDeleted!=null)
                    {
                        ewsItemsListManager.AddToDeletedItems(itemDeleted);
                    }
                }

                // Here the result is the manager-filled list itself. On a full scan, stored
                // non-occurrence items that were not seen again are instead merged with
                // deletedItems through Union, which also drops duplicate references.
                rawDeletedOutlookItems = deletedItems;
            }


            // add deleted occurrences
            if (deletedOccurrences != null && deletedOccurrences.Count() > 0)
            {
                // Deleted occurrences are appended last, because the full-scan branch leaves out
                // all occurrences from its own not-seen set.
                rawDeletedOutlookItems?.AddRange(deletedOccurrences);
            }
        }
    }
}
