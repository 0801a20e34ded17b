/*
 * Serves a small HTTP front end for starting synchronizations. A GET without a query returns a
 * form that lists every profile group, every profile and one preselected entry. A GET with a
 * query, or a POST, names a selection; it is checked against the profile list and then passed to
 * the sync executable as command-line arguments. Listen opens an HttpListener on the prefix from
 * the service settings and starts an asynchronous accept. Each callback starts the next accept
 * before handling its own request, so requests can overlap on pool threads, and ShutDown closes
 * the listener, which ends the accept loop.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Web;
using OutlookSyncDb.Common;
using OutlookSyncDb.Log;
using OutlookSyncDb.Properties;
using OutlookSyncDb.SynchronizeProfile;

namespace OutlookSyncDb
{
    public class WebServer
    {
        /// <summary>
        /// Created only by Listen, so Listen has to run before ShutDown or any callback.
        /// </summary>
        private HttpListener listener;

        /// <summary>
        /// Das gestartete Synchronisationsprogramm: OutlookSyncDb.exe aus dem eigenen Ordner.
        /// </summary>
        public string SyncExecutablePath { get; set; } = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), Constants.AssemblyNameCodeBase);

        public void Listen()
        {
            ServiceSettings serviceSettings = AppSettings.Default.ServiceSettings;
            this.listener = new HttpListener();
            this.listener.Prefixes.Add(serviceSettings.WebServiceUrlPrefix);
            this.listener.Start();
            // Only the first accept is started here; every later accept is started from the
            // callback.
            this.listener.BeginGetContext(new AsyncCallback(this.contextReceivedCallback), null);
        }

        public void ShutDown()
        {
            this.listener.Close();
        }

        private void contextReceivedCallback(IAsyncResult asyncResult)
        {
            HttpListenerContext context;
            try
            {
                // Once the listener is closed, EndGetContext throws and the method returns without
                // starting another accept, which is how the accept loop stops.
                context = this.listener.EndGetContext(asyncResult);
            }
            catch (Exception)
            {
                return;
            }
            try
            {
                // Starting the next accept before processing lets another request be accepted
                // while this one is handled; an exception from processing is logged and does not
                // stop the loop.
                this.listener.BeginGetContext(new AsyncCallback(this.contextReceivedCallback), null);
                this.processRequest(context);
            }
            catch (Exception ex)
            {
                LogWriter.Write(HttpResource.ErrorRequest, ex, EventIdType.WebServiceError);
            }
        }

        private void writeResponse(HttpListenerContext context, string response)
        {
            // Writes the UTF-8 body with the default status and closes the response, so nothing
            // can be sent after this call.
            byte[] bytes = Encoding.UTF8.GetBytes(response);
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private void runSync(HttpListenerContext context, string input)
        {
            // Empty or whitespace-only input is answered with 400 and never parsed.
            if (string.IsNullOrWhiteSpace(input))
            {
                this.writeError(context, 400);
            }
            else
            {
                ProfileSelection selection = ProfileSelection.GetFromRequestInput(input);
                // Input that cannot be parsed, or that matches no existing profile, is answered
                // with 404.
                if (selection == null || !selectsAnyProfile(selection))
                {
                    this.writeError(context, 404);
                }
                else
                {
                    // The feedback page is sent and closed before the process starts, so the
                    // client sees success even if launching fails; that failure is only logged.
                    string response = HttpResource.Feedback.Replace("#synccmd#", HttpUtility.HtmlEncode(selection.CommandDescription));
                    this.writeResponse(context, response);
                    try
                    {
                        ProcessStartInfo startInfo = new ProcessStartInfo(this.SyncExecutablePath)
                        {
                            Arguments = selection.SyncArguments
                        };
                        // Disposing the Process object releases only its handle; the sync program
                        // keeps running and is not awaited.
                        using (Process process = new Process() { StartInfo = startInfo })
                            process.Start();
                    }
                    catch (Exception ex)
                    {
                        LogWriter.Write("Fehler bei der Synchronisation!", ex, EventIdType.WebServiceSyncError);
                    }
                }
            }
        }

        /// <summary>
        /// Ein unbekanntes Profil, eine leere Gruppe oder eine unbekannte Uid wird mit 404 beantwortet.
        /// </summary>
        private static bool selectsAnyProfile(ProfileSelection selection)
        {
            // All passes without reading the profile list. Profile and group names match ordinally
            // and ignore case, so 'team' selects group 'Team', while a Uid must be equal.
            return selection.Kind == SelectionKind.All || Profile.GetProfileList(false).Any(x =>
                (selection.Kind == SelectionKind.Profile && string.Equals(x.ProfileName, selection.ProfileName, StringComparison.OrdinalIgnoreCase)) ||
                (selection.Kind == SelectionKind.Group && string.Equals(x.ProfileGroup, selection.GroupName, StringComparison.OrdinalIgnoreCase)) ||
                (selection.Kind == SelectionKind.Uid && x.Uid == selection.Uid));
        }

        private void processRequest(HttpListenerContext context)
        {
            // Methods other than GET and POST match no case, and no response is written for them.
            switch (context.Request.HttpMethod)
            {
                case "GET":
                    try
                    {
                        if (context.Request.QueryString.Count > 0)
                        {
                            // Substring(1) drops the leading '?', so '?Sync=Group!Team%20A'
                            // becomes 'Sync=Group!Team A' before parsing.
                            this.runSync(context, HttpUtility.UrlDecode(context.Request.Url.Query.Substring(1)));
                            break;
                        }
                        List<Profile> profiles = Profile.GetProfileList(true);
                        IEnumerable<DisplayProfileSelection> profileSelections = profiles.Select(x => new DisplayProfileSelection(x, profiles));
                        // Groups are the distinct, non-blank ProfileGroup values; Distinct
                        // compares case-sensitively, so 'Team' and 'team' give two rows.
                        IEnumerable<DisplayProfileSelection> groups = profiles.Where(x => !string.IsNullOrWhiteSpace(x.ProfileGroup)).Select(x => x.ProfileGroup).Distinct().Select(x => new DisplayProfileSelection(x));
                        if (profiles.Count > 0)
                        {
                            // Union also drops entries that compare equal under
                            // DisplayProfileSelection's own equality; the parameterless entry is
                            // added once.
                            IEnumerable<DisplayProfileSelection> selections = groups.Union(profileSelections).Union(new DisplayProfileSelection[1]
                            {
                new DisplayProfileSelection()
                            });
                            // LINQ ordering is stable, so the later OrderByDescending sorts by
                            // Kind and keeps the DisplayName order within each Kind.
                            DisplayProfileSelection[] sortedSelections = selections.OrderBy(x => x.DisplayName).OrderByDescending(x => x.Kind).ToArray();
                            string tableRows = string.Empty;
                            foreach (DisplayProfileSelection displayProfileSelection in sortedSelections)
                            {
                                string encodedName = HttpUtility.HtmlEncode(displayProfileSelection.DisplayName);
                                // Each radio value is the Kind, '!' and the HTML-encoded name, and
                                // it comes back as the request input; the All row carries only the
                                // Kind and is checked by default.
                                switch (displayProfileSelection.Kind)
                                {
                                    case SelectionKind.Group:
                                        tableRows += string.Format("\t\t<tr>\r\n\t\t\t<td>\r\n\t\t\t<input name=\"Sync\" type=\"radio\" value=\"{0}!{1}\" /></td>\r\n\t\t\t<td><b>{1}</b></td>\r\n\t\t</tr>\r\n", displayProfileSelection.Kind, encodedName);
                                        continue;
                                    case SelectionKind.All:
                                        tableRows += string.Format("\t\t<tr>\r\n\t\t\t<td>\r\n\t\t\t<input checked=\"checked\" name=\"Sync\" type=\"radio\" value=\"{0}\" /></td>\r\n\t\t\t<td><i><b>{1}</b></i></td>\r\n\t\t</tr>\r\n", displayProfileSelection.Kind, encodedName);
                                        continue;
                                    default:
                                        tableRows += string.Format("\t\t<tr>\r\n\t\t\t<td>\r\n\t\t\t<input name=\"Sync\" type=\"radio\" value=\"{0}!{1}\" /></td>\r\n\t\t\t<td>{1}</td>\r\n\t\t</tr>\r\n", displayProfileSelection.Kind, encodedName);
                                        continue;
                                }
                            }
                            this.writeResponse(context, HttpResource.RemoteFormular.Replace("#table#", tableRows));
                            break;
                        }
                        // Reached only when the profile list is empty.
                        this.writeResponse(context, HttpResource.NoProfile);
                        break;
                    }
                    catch (Exception ex)
                    {
                        LogWriter.Write(HttpResource.ErrorRequest, ex, EventIdType.WebServiceError);
                        break;
                    }
                case "POST":
                    List<byte> byteList = new List<byte>();
                    // The body is read one byte at a time until ReadByte returns -1, then
                    // URL-decoded as UTF-8 in one piece.
                    int nextByte = context.Request.InputStream.ReadByte();
                    while (nextByte != -1)
                    {
                        byteList.Add((byte) nextByte);
                        nextByte = context.Request.InputStream.ReadByte();
                    }
                    string input = HttpUtility.UrlDecode(byteList.ToArray(), Encoding.UTF8);
                    this.runSync(context, input);
                    break;
            }
        }

        private void writeError(HttpListenerContext context, int statusCode)
        {
            try
            {
                // The formatted error page is used both as the body and as the status description.
                string errorPage = string.Format(HttpResource.ErrorPage, statusCode);
                byte[] bytes = Encoding.UTF8.GetBytes(errorPage);
                context.Response.StatusCode = statusCode;
                context.Response.StatusDescription = errorPage;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
            catch
            {
            }
        }
    }
}
