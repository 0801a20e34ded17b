/*
 * Wraps an EWS ExchangeService built from a profile's connection settings and works on the one
 * mailbox folder that the profile resolves to. The constructor sets up the time zone, then the
 * service, then the folder, in that order. The folder can be a default folder, a folder given by
 * id, a named subfolder of a default or public folder, a folder in a delegator's mailbox, or a
 * dynamic-profile override. From that folder it creates new items or binds existing ones, each
 * wrapped in an OutlookItem with the profile and this connector. It also collects items by
 * category, by profile UID or as duplicates, deletes them in batches, and lists the folder tree
 * below the resolved folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Exchange.WebServices.Data;
using OutlookSyncDb.Common;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.SynchronizeAnalysis;
using OutlookSyncDb.SynchronizeProfile;
using OutlookSyncDb.SynchronizeProfile.DynamicProfile;

namespace OutlookSyncDb.Ews
{
    public class EwsConnector : IOutlookConnector
    {
        /// <summary>
        /// Name of the string extended property in the PublicStrings set that the ByUid mode of
        /// GetItemsToDelete compares with the profile's Uid text.
        /// </summary>
        public const string ProfileUidPropertyName = "SyncProfileUid";
        /// <summary>
        /// Not readonly because createSubFolderIfNeeded reassigns it after creating the subfolder.
        /// It is null when a SubFolder or PublicSubFolder name matches no child folder, or when
        /// FolderMethod matches none of the cases in GetFolderId.
        /// </summary>
        private FolderId folderId;
        private readonly Profile profile;

        private ExchangeService service;
        private readonly TimeZoneInfo timeZone;

        /// <summary>
        /// Page size for item and folder views, and batch size for DeleteItems. For example, 250
        /// ids are deleted in three calls of 100, 100 and 50.
        /// </summary>
        private const int rangeCount = 100;

        /// <summary>
        /// GetFolderId binds folders through the service for the subfolder methods, so the service
        /// must exist before the folder is resolved.
        /// </summary>
        public EwsConnector(Profile profile)
        {
            this.profile = profile;
            timeZone = getTimeZoneFromId(profile.OutlookConnection.EwsTimeZoneIdResolved);
            service = GetService(profile.OutlookConnection);
            // The folder is resolved when the connector is built, and again when
            // CreateSubFolderIfNeeded creates it. GetItemsToDelete resolves it again for every call.
            folderId = GetFolderId(profile, service);
        }

        public TimeZoneInfo TimeZone
        {
            get { return timeZone; }
        }

        public bool EnterpriseLicenseRequired
        {
            // Always true for this connector.
            get { return true; }
        }

        public ExchangeService Service
        {
            get { return service; }
        }

        /// <summary>
        /// A blank name returns the root's own id. Otherwise the root's direct children are
        /// searched for an exact display-name match, with a page size of 1, so only the first match
        /// counts. The method returns null when nothing matches.
        /// </summary>
        private static FolderId getSubFolder(Folder rootFolder, string subFolderName)
        {
            if (!string.IsNullOrWhiteSpace(subFolderName))
            {
                var view = new FolderView(1);
                view.PropertySet = new PropertySet(BasePropertySet.IdOnly);
                view.PropertySet.Add(FolderSchema.DisplayName);

                SearchFilter filter = new SearchFilter.IsEqualTo(FolderSchema.DisplayName, subFolderName);

                var file = rootFolder.FindFolders(filter, view).FirstOrDefault();

                if (file != null)
                {
                    return file.Id;
                }
                
                return null;
            }

            return rootFolder.Id;
        }

        /// <summary>
        /// Runs only for the two subfolder methods and only for a non-blank name. The folder type
        /// created depends on WellKnowFolderName, not on the item type.
        /// </summary>
        private void createSubFolderIfNeeded(Folder rootFolder)
        {
            if (profile.EwsFolder.FolderMethod == FolderResolveMethodEws.SubFolder ||
                profile.EwsFolder.FolderMethod == FolderResolveMethodEws.PublicSubFolder)
            {
                if (!string.IsNullOrWhiteSpace(profile.EwsFolder.SubFolderNameResolved))
                {
                    var view = new FolderView(1);
                    view.PropertySet = new PropertySet(BasePropertySet.IdOnly);
                    view.PropertySet.Add(FolderSchema.DisplayName);

                    SearchFilter filter = new SearchFilter.IsEqualTo(FolderSchema.DisplayName, profile.EwsFolder.SubFolderNameResolved);

                    var file = rootFolder.FindFolders(filter, view).FirstOrDefault();

                    // A missing subfolder is created only before the profile's first
                    // synchronization. For an already synchronized profile, folderId keeps the
                    // value resolved earlier.
                    if (file == null && profile.IsAlreadySynchronized == false)
                    {
                        switch (profile.EwsFolder.WellKnowFolderName)
                        {
                            case DefaultFolderType.Calendar:
                                file = new CalendarFolder(service);
                                break;
                            case DefaultFolderType.Contacts:
                                file = new ContactsFolder(service);
                                break;
                            case DefaultFolderType.Journal:
                                // Journal and notes folders are plain Folder objects whose
                                // FolderClass marks their kind.
                                file = new Folder(service) {FolderClass = "IPF.Journal"};
                                break;
                            case DefaultFolderType.Notes:
                                file = new Folder(service) { FolderClass = "IPF.StickyNote" };
                                break;
                            case DefaultFolderType.Task:
                                file = new TasksFolder(service);
                                break;
                            default:
                                file = new Folder(service);
                                break;
                        }

                        file.DisplayName = profile.EwsFolder.SubFolderNameResolved;
                        // The new folder is saved under the root before it is resolved again, so
                        // the FolderId property then points at it.
                        file.Save(rootFolder.Id);
                        folderId = GetFolderId(profile, service);
                    }
                }
            }
        }

        /// <summary>
        /// A null or empty id gives the machine's local zone. An id unknown to the system makes
        /// FindSystemTimeZoneById throw TimeZoneNotFoundException.
        /// </summary>
        private static TimeZoneInfo getTimeZoneFromId(string timeZoneId)
        {
            if (String.IsNullOrEmpty(timeZoneId))
            {
                return TimeZoneInfo.Local;
            }

            return TimeZoneInfo.FindSystemTimeZoneById(timeZoneId);
        }

        /// <summary>
        /// Soft-deletes the ids in batches of rangeCount, sends no cancellations, and covers all
        /// task occurrences. An empty sequence skips the loop and returns Success.
        /// </summary>
        public ServiceResult DeleteAllEwsItems(IEnumerable<ItemId> itemsToDelete)
        {
            ServiceResult result = ServiceResult.Success;

            for (int i = 0, cnt = itemsToDelete.Count(); i < cnt; i = i + rangeCount)
            {
                var deleteResults = Service.DeleteItems(itemsToDelete.Skip(i).Take(rangeCount),DeleteMode.SoftDelete,SendCancellationsMode.SendToNone, AffectedTaskOccurrence.AllOccurrences);
                // Error outranks Warning, and Warning outranks Success. A Warning is recorded only
                // while the result is still Success, so a later Warning never lowers an Error. For
                // example, batch results Warning, Error, Success give Warning, then Error, and the
                // result stays Error.
                if (deleteResults.OverallResult == ServiceResult.Warning && result == ServiceResult.Success)
                {
                    result = ServiceResult.Warning;
                }
                if (deleteResults.OverallResult == ServiceResult.Error)
                {
                    result = ServiceResult.Error;
                }
            }

            return result;
        }


        /// <summary>
        /// Collects every page of matching items from a freshly resolved folder id rather than from
        /// the cached field. ByCategory uses a query string, ByUid uses the extended property, and
        /// Duplicates takes the whole folder and then trims it.
        /// </summary>
        public List<Item> GetItemsToDelete(RemoveEwsItemsMethod useCategories)
        {
            var psetIdAndSubject = new PropertySet(BasePropertySet.IdOnly, ItemSchema.Subject, ItemSchema.Categories);
            FindItemsResults<Item> findResults;
            int? offset = null;
            List<Item> propertySetDeleteFolder = new List<Item>();
            ItemView view;
            var deleteFolderId = GetFolderId(profile, service);

            string filterExpression = null;
            if (useCategories == RemoveEwsItemsMethod.ByCategory)
            {
                string[] categories = null;
                // The category setting is resolved through the profile, split on ";", trimmed, and
                // stripped of empty entries. For example, "A; B" becomes System.Category:"A" OR
                // System.Category:"B", and NotInCategoryList wraps that as NOT (...). With no
                // categories, filterExpression stays null.
                if (!string.IsNullOrWhiteSpace(profile.EwsFolder.CategoryFilter))
                {
                    categories = profile.GetResolvedValue(profile.EwsFolder.CategoryFilter).Split(new[] {";"}, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()).ToArray();
                }
                if (categories != null && categories.Length > 0)
                {
                    if (profile.EwsFolder.CategoryFilterType == CategoryFilterType.InCategoryList)
                    {
                        filterExpression = string.Join(" OR ", categories.Select(x => string.Format("System.Category:\"{0}\"", x)));
                    }
                    else //NotInCategoryList
                    {
                        filterExpression = string.Format("NOT ({0})",string.Join(" OR ", categories.Select(x => string.Format("System.Category:\"{0}\"", x))));
                    }
                }
            }

            do
            {
                // The first page has no offset. Each later page starts at the NextPageOffset of
                // the previous result, until MoreAvailable is false.
                if (offset.HasValue)
                {
                    view = new ItemView(rangeCount, offset.Value);
                }
                else
                {
                    view = new ItemView(rangeCount);
                }

                // Start, End and DateTimeCreated are loaded for appointments so that the
                // Duplicates grouping below can read them.
                if (profile.EwsFolder.DefaultItemType == OutlookItemType.olAppointmentItem)
                {
                    psetIdAndSubject.Add(AppointmentSchema.Start);
                    psetIdAndSubject.Add(AppointmentSchema.End);
                    psetIdAndSubject.Add(ItemSchema.DateTimeCreated);
                }

                view.PropertySet = psetIdAndSubject;

                switch (useCategories)
                {
                    case RemoveEwsItemsMethod.ByCategory:
                        findResults = service.FindItems(deleteFolderId, filterExpression, view);
                        break;
                    case RemoveEwsItemsMethod.ByUid:
                        // The item's PublicStrings property must equal profile.Uid.ToString()
                        // exactly.
                        var uidProperty = new ExtendedPropertyDefinition(DefaultExtendedPropertySet.PublicStrings, ProfileUidPropertyName, MapiPropertyType.String);
                        var filter = new SearchFilter.IsEqualTo(uidProperty, profile.Uid.ToString());
                        findResults = service.FindItems(deleteFolderId, filter, view);
                        break;
                    case RemoveEwsItemsMethod.Duplicates:
                        findResults = service.FindItems(deleteFolderId, view);
                        break;
                    default:
                        findResults = null;
                        break;
                }

                offset = findResults.NextPageOffset;
                propertySetDeleteFolder.AddRange(findResults.Items);
            }
            while (findResults.MoreAvailable);

            // Every item is cast to Appointment, so a non-appointment item throws
            // InvalidCastException. Items are ordered by creation time and grouped by subject,
            // start and end, and the oldest item of each group is removed from the list. For
            // example, three items with the same key created at 9:00, 10:00 and 11:00 leave the
            // 10:00 and 11:00 items for deletion, and an item with a unique key is never returned.
            if (useCategories == RemoveEwsItemsMethod.Duplicates)
            {
                var firstItems = propertySetDeleteFolder.Cast<Appointment>().OrderBy(x=>x.DateTimeCreated).GroupBy(x => new {x.Subject,x.Start,x.End}).Select(x => x.First().Id).ToList();
                propertySetDeleteFolder.RemoveAll(x => firstItems.Contains(x.Id));
            }

            return propertySetDeleteFolder;
        }

        /// <summary>
        /// Does nothing under delegate access. Otherwise it binds the root folder, either a
        /// well-known folder of the own mailbox or the public folder given by UniqueId, and hands
        /// it to the private overload.
        /// </summary>
        public void CreateSubFolderIfNeeded()
        {
            if (!profile.OutlookConnection.EwsUseDelegateAccess)
            {
                switch (profile.EwsFolder.FolderMethod)
                {
                    case FolderResolveMethodEws.SubFolder:
                        var defaultRootFolder = Folder.Bind(service, profile.EwsFolder.WellKnowFolderName.GetWellKnowFolderName());
                        createSubFolderIfNeeded(defaultRootFolder);
                        break;
                    case FolderResolveMethodEws.PublicSubFolder:
                        var publicRootFolder = Folder.Bind(service, new FolderId(profile.EwsFolder.UniqueId));
                        createSubFolderIfNeeded(publicRootFolder);
                        break;
                }
            }
        }

        /// <summary>
        /// Used by the constructor, by GetItemsToDelete, by GetSubFolderNames and after a subfolder
        /// is created. Delegate access ignores FolderMethod and addresses the well-known folder in
        /// the delegator's mailbox. The subfolder methods bind their root folder on the server each
        /// time this runs.
        /// </summary>
        public static FolderId GetFolderId(Profile profile, ExchangeService service)
        {
            FolderId ret = null;
            if (profile.OutlookConnection.EwsUseDelegateAccess)
            {
                ret = new FolderId(profile.EwsFolder.WellKnowFolderName.GetWellKnowFolderName(),profile.OutlookConnection.EwsDelegatorsEmailAddressResolved);
            }
            else
            {
                switch (profile.EwsFolder.FolderMethod)
                {
                    case FolderResolveMethodEws.FolderId:
                        ret = new FolderId(profile.EwsFolder.UniqueId);
                        break;
                    case FolderResolveMethodEws.DefaultFolder:
                        ret = new FolderId(profile.EwsFolder.WellKnowFolderName.GetWellKnowFolderName());
                        break;
                    case FolderResolveMethodEws.SubFolder:
                        var defaultRootFolder = Folder.Bind(service, profile.EwsFolder.WellKnowFolderName.GetWellKnowFolderName());
                        ret = getSubFolder(defaultRootFolder, profile.EwsFolder.SubFolderNameResolved);
                        break;
                    case FolderResolveMethodEws.PublicSubFolder:
                        var publicRootFolder = Folder.Bind(service, new FolderId(profile.EwsFolder.UniqueId));
                        ret = getSubFolder(publicRootFolder, profile.EwsFolder.SubFolderNameResolved);
                        break;
                }
            }

            // A dynamic-profile folder id replaces any result above. The root bind for the
            // subfolder methods has still taken place before this check.
            if (!string.IsNullOrEmpty(profile.DynamicProfileSettings.OutlookFolderId))
            {
                return new FolderId(profile.DynamicProfileSettings.OutlookFolderId);
            }

            return ret;
        }

        /// <summary>
        /// Maps the profile's item type to a folder class, with IPF.Note for any other type. It
        /// builds its own service and returns the subfolders at every depth whose class matches,
        /// ignoring case. The flag is true when the resolved folder's own class differs from the
        /// expected class by a case-sensitive comparison. For example, an appointment profile on a
        /// folder of class IPF.Appointment yields false.
        /// </summary>
        public static Tuple<SubFolderProperties[],bool> GetSubFolderNames(Profile profile)
        {
            string folderClass = "IPF.Note";
            switch (profile.EwsFolder.DefaultItemType)
            {
                case OutlookItemType.olAppointmentItem:
                    folderClass = "IPF.Appointment";
                    break;
                case OutlookItemType.olContactItem:
                    folderClass = "IPF.Contact";
                    break;
                case OutlookItemType.olJournalItem:
                    folderClass = "IPF.Journal";
                    break;
                case OutlookItemType.olNoteItem:
                    folderClass = "IPF.StickyNote";
                    break;
                case OutlookItemType.olTaskItem:
                    folderClass = "IPF.Task";
                    break;
            }

            var service = EwsConnector.GetService(profile.OutlookConnection);
            var rootFolder = Folder.Bind(service, GetFolderId(profile, service), new PropertySet(FolderSchema.FolderClass, FolderSchema.ChildFolderCount));
            return Tuple.Create(getSubFolderProperties(rootFolder, string.Empty).Where(x => string.Compare(x.FolderClass, folderClass, true) == 0).ToArray(), rootFolder.FolderClass != folderClass);
        }

        /// <summary>
        /// Reads the direct children page by page, filtered on the boolean extended property being
        /// false, and then recurses into each child. Display names are joined to the parent path
        /// with " ~ ", so child B of top-level folder A is listed as "A ~ B".
        /// </summary>
        private static List<SubFolderProperties> getSubFolderProperties(Folder rootFolder, string folderPath)
        {
            var searchfilter = new SearchFilter.IsEqualTo(new ExtendedPropertyDefinition(0x10FC, MapiPropertyType.Boolean), false);
            var propertySet = new PropertySet(BasePropertySet.IdOnly, FolderSchema.FolderClass, FolderSchema.ChildFolderCount, FolderSchema.DisplayName, FolderSchema.ParentFolderId);

            var list = new List<SubFolderProperties>();
            FindFoldersResults rets = null;
            do
            {
                // rets is null on the first pass, so the first page starts at offset 0. A null
                // NextPageOffset also falls back to 0.
                var view = new FolderView(rangeCount, rets?.NextPageOffset ?? 0);
                view.PropertySet = propertySet;
                view.Traversal = FolderTraversal.Shallow;
                rets = rootFolder.FindFolders(searchfilter, view);

                string folderPathPrefix;
                if (string.IsNullOrEmpty(folderPath))
                {
                    folderPathPrefix = string.Empty;
                }
                else
                {
                    folderPathPrefix = string.Format("{0}{1}",folderPath," ~ ");
                }

                list.AddRange(rets.Folders.Select(x => new SubFolderProperties(string.Format("{0}{1}", folderPathPrefix, x.DisplayName), x.Id.UniqueId, x.ParentFolderId.UniqueId, x.FolderClass)));
            } while (rets.MoreAvailable);

            // Recursion depends on ChildFolderCount being loaded on the folder passed in.
            // GetSubFolderNames requests that property explicitly.
            if (rootFolder.ChildFolderCount > 0)
            {
                // The ids are copied with ToArray because the loop appends to list. Enumerating
                // list itself while it grows would throw InvalidOperationException.
                foreach (var id in list.Select(x=>x.FolderId).ToArray())
                {
                    string ses;
                    if (string.IsNullOrEmpty(folderPath))
                    {
                        ses = string.Empty;
                    }
                    else
                    {
                        ses = string.Format("{0}{1}", folderPath, " ~ ");
                    }
                    var f = Folder.Bind(rootFolder.Service, new FolderId(id));
                    list.AddRange(getSubFolderProperties(f, string.Format("{0}{1}", ses, f.DisplayName)));
                }
            }
            return list;
        }

        /// <summary>
        /// Certificate validation is set through NetHelper before the service is created.
        /// Credentials are assigned before autodiscovery because AutodiscoverUrl contacts the
        /// server with the service's credentials.
        /// </summary>
        public static ExchangeService GetService(IEwsConnectionProperties connectionProperties)
        {
            NetHelper.SetSslCertificateValidation(connectionProperties.EwsCertificateCheckMethod);

            var service = new ExchangeService(connectionProperties.EwsServerVersion,
                getTimeZoneFromId(connectionProperties.EwsTimeZoneIdResolved));
            service.WebProxy = NetHelper.GetWebProxy();
            service.KeepAlive = connectionProperties.EwsKeepAlive;

            if (AppSettings.Default.TraceEws)
            {
                service.TraceFlags = TraceFlags.DebugMessage | TraceFlags.EwsRequest | TraceFlags.EwsResponse;
                service.TraceListener = new TraceListener();
                service.TraceEnabled = true;
            }

            // Without other credentials, the current Windows user's credentials are used.
            // Otherwise the resolved user name, password and domain are used.
            if (!connectionProperties.EwsUseOtherCredentials)
            {
                service.UseDefaultCredentials = true;
            }
            else
            {
                service.UseDefaultCredentials = false;
                service.Credentials = new WebCredentials(connectionProperties.EwsUsernameResolved,
                    connectionProperties.EwsPasswordResolved, connectionProperties.EwsDomainResolved);
            }
            

            // A configured service URL skips autodiscovery completely.
            if (connectionProperties.EwsUseServiceUrl)
            {
                service.Url = new Uri(connectionProperties.EwsServiceUrlResolved);
            }
            else
            {
                if (connectionProperties.EwsIgnoreRedirection)
                {
                    // The callback accepts a redirection only to an absolute https URL.
                    service.AutodiscoverUrl(connectionProperties.EwsAutodiscoverEmailAddressResolved, isHttpsRedirectionUrl);
                }
                else
                {
                    service.AutodiscoverUrl(connectionProperties.EwsAutodiscoverEmailAddressResolved);
                }
            }

            // Impersonation is applied after the URL is known. Every later request from this
            // service then acts as the given user.
            if (connectionProperties.EwsUseImpersonation)
            {
                service.ImpersonatedUserId = new ImpersonatedUserId(connectionProperties.EwsImpersonationConnectingIdType, connectionProperties.EwsImpersonationIdResolved);
            }

            // EwsTimeout is in seconds, while ExchangeService.Timeout is in milliseconds, so 30
            // becomes 30000.
            service.Timeout = connectionProperties.EwsTimeout * 1000;
            return service;
        }

        private static bool isHttpsRedirectionUrl(string redirectionUrl)
        {
            Uri redirectionUri;
            return Uri.TryCreate(redirectionUrl, UriKind.Absolute, out redirectionUri) &&
                   redirectionUri.Scheme == Uri.UriSchemeHttps;
        }

        /// <summary>
        /// The item type follows the profile's DefaultItemType, not messageClass. Journal and note
        /// items are EmailMessage objects whose class defaults to IPM.Activity or IPM.StickyNote.
        /// In the default case, "IPM.Note.X" is kept, "IPM.Post" becomes "IPM.Note", and null stays
        /// null, so ItemClass is left unset. The item is not saved here.
        /// </summary>
        public IOutlookItem AddOutlookItem(string messageClass)
        {
            Item newItem;

            switch (profile.EwsFolder.DefaultItemType)
            {
                case OutlookItemType.olAppointmentItem:
                    newItem = new Appointment(service);
                    break;
                case OutlookItemType.olContactItem:
                    newItem = new Contact(service);
                    break;
                case OutlookItemType.olTaskItem:
                    newItem = new Task(service);
                    break;
                case OutlookItemType.olPostItem:
                    newItem = new PostItem(service);
                    break;
                case OutlookItemType.olJournalItem:
                    newItem = new EmailMessage(service);
                    if (string.IsNullOrEmpty(messageClass))
                    {
                        messageClass = "IPM.Activity";
                    }
                    break;
                case OutlookItemType.olNoteItem:
                    newItem = new EmailMessage(service);
                    if (string.IsNullOrEmpty(messageClass))
                    {
                        messageClass = "IPM.StickyNote";
                    }
                    break;
                default:
                    // Only a non-null class that does not start with IPM.Note is replaced. A null
                    // or empty class falls through unchanged to the ItemClass check below.
                    if (messageClass != null && !messageClass.StartsWith("IPM.Note"))
                    {
                        messageClass = "IPM.Note";
                    }

                    newItem = new EmailMessage(service);
                    break;
            }

            if (!string.IsNullOrEmpty(messageClass))
            {
                newItem.ItemClass = messageClass;
            }

            return new OutlookItem(newItem,profile,this);
        }

        /// <summary>
        /// Treats the analysis item's OutlookSourceKey as an EWS item id. Only the id is loaded
        /// here, and the recurrence master id is passed along to the wrapper.
        /// </summary>
        public IOutlookItem GetOutlookItem(IAnalysisItem item)
        {
            return new OutlookItem(Item.Bind(service, new ItemId(item.OutlookSourceKey), BasePropertySet.IdOnly),profile,this,item.RecurrenceMasterId,null);
        }

        /// <summary>
        /// Returns the folder resolved at construction or after CreateSubFolderIfNeeded created the
        /// subfolder. It can be null, as described at the field.
        /// </summary>
        public FolderId FolderId
        {
            get { return folderId; }
        }
    }
}
