/*
 * Reads Outlook-side changes for a sync analysis and sorts them into raw new, changed and deleted
 * lists. fillRawOutlookListWithRdoIcs pulls an ICS change set from an RDO folder and matches each
 * reported message against previousOutlookItemList by source key or entry ID, caching content hash
 * codes in outlookItemsHashcodeDictionary. For recurring EWS appointments,
 * tryLoadRecurringProperties yields a bound appointment and the modified and deleted occurrence
 * counts that resolveOccurrencesIfNeeded takes as its stop conditions while it walks occurrence
 * indexes. getMaxDate and getCurrentIsRead bind single extra properties, and isWildcardMatching
 * compares text against a '*' pattern.
 */
using OutlookSyncDb.Log;
using OutlookSyncDb.Ews;
using OutlookSyncDb.Rdo;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.Properties;
using OutlookSyncDb.SynchronizeProfile;
using Redemption;
using Microsoft.Exchange.WebServices.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace OutlookSyncDb.SynchronizeAnalysis
{
    public partial class Analyzer
    {
        #region METHODS
        /// <summary>
        /// Fills rawNewOutlookItems, rawChangedOutlookItems and rawDeletedOutlookItems from the
        /// folder's ICS change set. If Cancelled is seen mid-loop, it returns before any of the
        /// three fields is assigned, so they keep whatever values they held before.
        /// </summary>
        private void fillRawOutlookListWithRdoIcs(RDOFolder2 folder)
        {
            OnProgressChanged(new StateChangedEventArgs(Resources.AnalyseReadIcsData, 0, 1));
            List<IAnalysisItem> rawNewOutlookItems = new List<IAnalysisItem>();
            List<IAnalysisItem> rawDeletedOutlookItems = new List<IAnalysisItem>();
            List<IAnalysisItem> rawChangedOutlookItems = new List<IAnalysisItem>();

            // Recreated on every run and keyed by EntryID; an entry is only added if the key is
            // absent, so a message reported twice keeps its first hash.
            outlookItemsHashcodeDictionary = new Dictionary<string, int>();

            // OutlookItemCount only reports the folder size, taken either from all items or from
            // the items left after the profile's filter; the change detection itself runs on the
            // ICS items.
            if (string.IsNullOrEmpty(this.AnalyseProfile.RdoFolder.FilterText))
            {
                var folderItems = folder.Items;
                OutlookItemCount = folderItems.Count;
            }
            else
            {
                var sortItems = folder.Items.Restrict(this.AnalyseProfile.RdoFolder.GetFilterText());
                OutlookItemCount = sortItems.Count;
            }


            RDOSyncMessagesCollection icsItems;
            string icsparameter;
            // With IgnoreIcs an empty ICS parameter is passed, and that same emptiness later
            // selects the full-comparison way of finding deletions.
            if (IgnoreIcs)
            {
                icsparameter = string.Empty;
            }
            else
            {
                icsparameter = this.AnalyseProfile.GetIcsParameter();
            }

            icsItems = folder.ExchangeSynchonizer.SyncItems(icsparameter , this.AnalyseProfile.RdoFolder.GetFilterText());

            // The sync data returned by the collection is kept on the analyzer, and HasSyncData
            // marks it as present.
            SyncData = icsItems.SyncData;
            HasSyncData = true;



            // Holds the keys of every message the sync reports as new, whether or not it was
            // already known; deletion detection below compares against it.
            var newIcsItemsList = new List<AnalysisItem>();

            // In contact folders, distribution lists are skipped unless the sync reports them as
            // deleted.
            var isContact = folder.DefaultItemType == (int)rdoItemType.olContactItem;

            if (icsItems.Count != 0)
            {

                var counter = 0;
                var max = icsItems.Count;


                foreach (RDOSyncMessageItem item in icsItems)
                {
                    if (item.Kind != rdoSyncItemKind.sikDeleted && isContact && item.Item is RDODistListItem)
                    {
                        continue;
                    }

                    // A read-status change is treated like a content change only when the profile
                    // maps the Outlook field "UnRead".
                    if (item.Kind == rdoSyncItemKind.sikChanged ||
                        (item.Kind == rdoSyncItemKind.sikReadStatusChanged && this.AnalyseProfile.StdFieldRelations.AssignedFullList.Any(x => x.OutlookField.FieldName == "UnRead")))
                    {
                        if (item.IsNewMessage)
                        {
                            // A match needs equal source keys that are both non-empty, or equal
                            // entry IDs; two items with empty source keys match only through their
                            // EntryID.
                            var found = previousOutlookItemList.Find(x => (x.OutlookSourceKey == item.SourceKey && !string.IsNullOrEmpty(x.OutlookSourceKey) && !string.IsNullOrEmpty(item.SourceKey)) || x.OutlookItemEntryId == item.EntryID);
                            newIcsItemsList.Add(new AnalysisItem()
                            {
                                OutlookSourceKey = item.SourceKey,
                                OutlookItemEntryId = item.EntryID
                            });
                            // Unknown items become new entries with Id 0, and their hash is cached
                            // for later storage.
                            if (found == null)
                            {
                                rawNewOutlookItems.Add(new SpecializeIcsAnalysisItem()
                                {
                                    Id = 0,
                                    OutlookItemEntryId = item.EntryID,
                                    OutlookSourceKey = item.SourceKey
                                });
                                if (!outlookItemsHashcodeDictionary.ContainsKey(item.EntryID))
                                {
                                    outlookItemsHashcodeDictionary.Add(item.EntryID, getMailHashCodeFromRdoMail(item.Item));
                                }
                            }
                            else
                            {
                                // A differing ChangeKey only triggers a hash check; the item lands
                                // in the changed list only when the recomputed hash also differs,
                                // so a change-key bump with identical content is ignored.
                                if (found.ChangeKey != item.ChangeKey)
                                {
                                    //is item modified?
                                    if (found.HashCode != ItemIsNotChangedHashCode)
                                    {
                                        int newHashCode = getMailHashCodeFromRdoMail(item.Item);
                                        if (found.HashCode != newHashCode)
                                        {
                                            rawChangedOutlookItems.Add(found);
                                            if (!outlookItemsHashcodeDictionary.ContainsKey(item.EntryID))
                                            {
                                                outlookItemsHashcodeDictionary.Add(item.EntryID, newHashCode);
                                            }
                                        }
                                    }
                                    else if (!outlookItemsHashcodeDictionary.ContainsKey(item.EntryID))
                                    {
                                        outlookItemsHashcodeDictionary.Add(item.EntryID, getMailHashCodeFromRdoMail(item.Item));
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Items reported as changed but absent from the previous list are
                            // ignored here.
                            var found = previousOutlookItemList.Find(x => (x.OutlookSourceKey == item.SourceKey && !string.IsNullOrEmpty(x.OutlookSourceKey) && !string.IsNullOrEmpty(item.SourceKey)) || x.OutlookItemEntryId == item.EntryID);
                            if (found != null && found.ChangeKey != item.ChangeKey)
                            {
                                //is item modified?
                                if (found.HashCode != ItemIsNotChangedHashCode)
                                {
                                    int newHashCode = getMailHashCodeFromRdoMail(item.Item);
                                    if (found.HashCode != newHashCode)
                                    {
                                        rawChangedOutlookItems.Add(found);
                                        if (!outlookItemsHashcodeDictionary.ContainsKey(item.EntryID))
                                        {
                                            outlookItemsHashcodeDictionary.Add(item.EntryID, newHashCode);
                                        }
                                    }
                                }
                                else if (!outlookItemsHashcodeDictionary.ContainsKey(item.EntryID))
                                {
                                    outlookItemsHashcodeDictionary.Add(item.EntryID, getMailHashCodeFromRdoMail(item.Item));
                                }
                            }
                        }
                    }
                    else if (item.Kind == rdoSyncItemKind.sikDeleted)
                    {
                        // Deletions count only for items known from the previous run; unknown
                        // deleted keys are dropped.
                        var found = previousOutlookItemList.Find(x => (x.OutlookSourceKey == item.SourceKey && !string.IsNullOrEmpty(x.OutlookSourceKey) && !string.IsNullOrEmpty(item.SourceKey)) || x.OutlookItemEntryId == item.EntryID);
                        if (found != null)
                        {
                            rawDeletedOutlookItems.Add(found);
                        }
                    }

                    counter++;

                    // CleanReferences gets the running counter on every iteration.
                    RdoConnector.CleanReferences(counter);
                    fireProgressChangedIfNeed(new StateChangedEventArgs(string.Format(Resources.AnalyseXfromY, counter, max), counter, max));
                    if (Cancelled)
                    {
                        return;
                    }
                }
            }

            this.rawNewOutlookItems = rawNewOutlookItems;
            this.rawChangedOutlookItems = rawChangedOutlookItems;

            //deleted items not found by rdo --> finding it via ics changes!!
            if (String.IsNullOrEmpty(icsparameter))
            {
                // Without an ICS state, every previously known item that the sync did not report
                // again as new counts as deleted; this replaces the deletions gathered in the
                // loop.
                this.rawDeletedOutlookItems = previousOutlookItemList.Where(p => !newIcsItemsList.Any(isSameOutlookItem(p))).Cast<IAnalysisItem>().ToList();
            }
            else
            {
                // With an ICS state, source keys from GetIcsInsertsFromLastSync that were not
                // reported again as new in this run are looked up in the previous list, and any
                // matches are appended to the deletions from the loop.
                var delIdsArray = this.AnalyseProfile.GetIcsInsertsFromLastSync().Where(x => !newIcsItemsList.Any(y=> string.Compare(y.OutlookSourceKey,x) == 0)).ToArray();

                for (int i = 0; i < delIdsArray.Length; i++)
                {
                    string delId = delIdsArray[i];
                    var foundSpecializeIcsAnalysisItem = previousOutlookItemList.FirstOrDefault(x => x.OutlookSourceKey == delId);
                    if (foundSpecializeIcsAnalysisItem != null)
                    {
                        rawDeletedOutlookItems.Add(foundSpecializeIcsAnalysisItem);
                    }
                }
                this.rawDeletedOutlookItems = rawDeletedOutlookItems;
            }
        }


        /// <summary>
        /// Walks a recurring appointment's occurrences by index, recording exceptions in
        /// modifiedOccurenceIcsItemFullList and removed occurrences in
        /// deletedOccurenceIcsItemFullList, each tagged with the same master id.
        /// </summary>
        private void resolveOccurrencesIfNeeded(EwsConnector connector, Appointment appointmentItem, int modifiedOccurrencesCount, int deletedOccurrencesCount, ref SpecializeIcsAnalysisItem analysisItem)
        {
            if (appointmentItem == null)
            {
                return;
            }


            var modified = 0;
            var deleted = 0;

            // A master id is created only if none exists, so a caller passing the item by ref sees
            // the id that every occurrence record uses.
            if (!analysisItem.RecurrenceMasterId.HasValue)
            {
                analysisItem.RecurrenceMasterId = Guid.NewGuid();
            }

            analysisItem.IsRecurringMaster = appointmentItem.AppointmentType == AppointmentType.RecurringMaster;

            // Without modified or deleted occurrences there is nothing to look up, so no binding
            // is done.
            if (modifiedOccurrencesCount > 0 || deletedOccurrencesCount > 0)
            {
                var i = 0;
                var errorCount = 0;
                var broke = false;
                var delOccurrences = appointmentItem.DeletedOccurrences;
                var masterId = analysisItem.RecurrenceMasterId.Value;
                while (!broke)
                {
                    try
                    {
                        i++;
                        // Occurrence indexes start at 1; only the AppointmentType property is
                        // loaded for the check.
                        var occurrence = Appointment.BindToOccurrence(connector.Service, appointmentItem.Id, i, new PropertySet(AppointmentSchema.AppointmentType));

                        if (occurrence.AppointmentType == AppointmentType.Exception)
                        {
                            // Only exceptions are recorded as modified; their hash comes from a
                            // full OutlookItem built for the occurrence and its index.
                            var hashCode = GetMailHashCode(new OutlookItem(occurrence, AnalyseProfile, connector, masterId, i));
                            modified++;
                            AnalyseModifiedOccurrence item = new AnalyseModifiedOccurrence()
                            {
                                MasterId = masterId,
                                OutlookSourceKey = occurrence.Id.UniqueId,
                                OutlookItemHashCode = hashCode,
                                RecurrenceIndex = i
                            };

                            modifiedOccurenceIcsItemFullList.Add(item);

                        }
                    }
                    catch (ServiceResponseException ex)
                    {
                        // A removed occurrence is paired with DeletedOccurrences by arrival order;
                        // for example, if indexes 2 and 5 are removed, index 2 takes entry 0 and
                        // index 5 takes entry 1.
                        if (ex.ErrorCode == ServiceError.ErrorCalendarOccurrenceIsDeletedFromRecurrence)
                        {
                            deleted++;

                            AnalyseDeletedOccurrence item = new AnalyseDeletedOccurrence()
                            {
                                MasterId = masterId, 
                                RecurrenceIndex = i, 
                                Start = delOccurrences[deleted - 1].OriginalStart
                            };
                            deletedOccurenceIcsItemFullList.Add(item);
                        }
                        else if (ex.ErrorCode == ServiceError.ErrorCalendarOccurrenceIndexIsOutOfRecurrenceRange ||
                                 (int)ex.ErrorCode == 342)
                        {
                            broke = true;
                        }
                        else
                        {
                            // errorCount is never reset, so a second unexpected service error
                            // anywhere in the walk stops it.
                            errorCount++;
                        }
                        if (errorCount > 1)
                        {
                            broke = true;
                        }
                    }
                    catch (Exception)
                    {
                        // Any other exception stops the walk at once without recording the index.
                        broke = true;
                    }

                    // Stops early once both expected counts are reached; with 1 modified and 0
                    // deleted expected, the walk ends right after the first exception is found.
                    if (deleted >= deletedOccurrencesCount && modified >= modifiedOccurrencesCount)
                    {
                        broke = true;
                    }
                }
            }
        }
        /// <summary>
        /// Returns null unless the "UnRead" mapping is active and the item is an e-mail or post;
        /// only then is the item bound again, loading just IsRead.
        /// </summary>
        private bool? getCurrentIsRead(Item item)
        {
            bool? isRead = null;
            ExchangeService service = item.Service;
            if (unreadIsAssigned)
            {
                if (item is EmailMessage || item is PostItem)
                {
                    var boundItem = Item.Bind(service, item.Id,
                        new PropertySet(EmailMessageSchema.IsRead));
                    if (boundItem is EmailMessage)
                    {
                        isRead = ((EmailMessage) boundItem).IsRead;
                    }
                    else if (boundItem is PostItem)
                    {
                        isRead = ((PostItem)boundItem).IsRead;
                    }
                }
            }
            return isRead;
        }
        /// <summary>
        /// Gives the date used for date filtering: the end of the last occurrence for a series
        /// master, or the item's own End otherwise.
        /// </summary>
        private DateTime? getMaxDate(ExchangeService service, ItemId appointmentId)
        {
            DateTime? retDate = null;
            try
            {
                var appointment = Appointment.Bind(service, appointmentId, new PropertySet(AppointmentSchema.End, AppointmentSchema.AppointmentType, AppointmentSchema.LastOccurrence));

                if (appointment.AppointmentType == AppointmentType.RecurringMaster)
                {
                    if (appointment.LastOccurrence != null)
                    {
                        retDate = appointment.LastOccurrence.End;
                    }
                    else
                    {
                        // A series master with no last occurrence is treated as open-ended and
                        // gets the largest DateTime date.
                        return new DateTime(9999, 12, 31);
                    }
                }
                else
                {
                    retDate = appointment.End;
                }

            }
            catch (Exception ex)
            {
                // On failure a warning is logged and null is returned, so the caller may be unable
                // to filter this item.
                AnalyseProfile.LogWriter.WriteWithRef(string.Format("Fehler beim Ermitteln des Datumsfilters. Das Element (UniqueId={1}) wird unter Umständen nicht gefiltert!\r\n{0}", ex.Message, appointmentId.UniqueId), EventIdType.AnalyseFilterWarning);
            }
            return retDate;
        }
        /// <summary>
        /// Returns false for any non-appointment and on a bind failure, which is logged. An
        /// appointment that is not a series master, or whose recurrence is ignored, returns true
        /// with zero counts and a null appointmentItem.
        /// </summary>
        private bool tryLoadRecurringProperties(Item item, bool ignoreRecurrence, out Appointment appointmentItem, out int modifiedOccurrencesCount, out int deletedOccurrencesCount)
        {
            modifiedOccurrencesCount = 0;
            deletedOccurrencesCount = 0;
            appointmentItem = null;
            bool retBool;
            if (item is Appointment)
            {
                try
                {
                    if (!ignoreRecurrence && ((Appointment)item).AppointmentType == AppointmentType.RecurringMaster)
                    {
                        // The master is bound again because the modified and deleted occurrence
                        // collections are loaded only on request; a null collection leaves its
                        // count at zero.
                        appointmentItem = Appointment.Bind(item.Service, item.Id, new PropertySet(AppointmentSchema.DeletedOccurrences, AppointmentSchema.ModifiedOccurrences, AppointmentSchema.AppointmentType));
                        if (appointmentItem.ModifiedOccurrences != null)
                        {
                            modifiedOccurrencesCount = appointmentItem.ModifiedOccurrences.Count;
                        }

                        if (appointmentItem.DeletedOccurrences != null)
                        {
                            deletedOccurrencesCount = appointmentItem.DeletedOccurrences.Count;
                        }
                    }
                    retBool = true;
                }
                catch (Exception ex)
                {
                    AnalyseProfile.LogWriter.WriteWithRef(string.Format("Fehler beim Lesen der Serienterminausnahmen (UniqueId={1})!\r\n{0}", ex.Message, item.Id.UniqueId), EventIdType.AnalyseFilterWarning);
                    retBool = false;
                }
            }
            else
            {
                return false;
            }
            return retBool;
        }
        /// <summary>
        /// Two nulls match and a single null does not; otherwise both strings are trimmed.
        /// </summary>
        private static bool isWildcardMatching(string text, string search)
        {
            if (search == null && text == null)
            {
                return true;
            }
            if (search == null)
            {
                return false;
            }
            if (text == null)
            {
                return false;
            }
            search = search.Trim();
            text = text.Trim();
            // The search is regex-escaped, then each escaped '*' becomes '.*', and the result is
            // anchored at both ends and matched case-insensitively. For example, "Team*" matches "
            // team meeting " after trimming, while other characters such as '?' stay literal.
            string sRegex = String.Format("^{0}$", Regex.Escape(search).Replace("\\*", ".*"));
            return Regex.IsMatch(text, sRegex, RegexOptions.IgnoreCase);
        }

        #endregion
    }
}
