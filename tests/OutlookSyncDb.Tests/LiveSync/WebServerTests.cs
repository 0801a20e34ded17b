/*
 * Checks the web page that starts syncs on request. A free local port goes into the service
 * settings, and a profile is saved with live sync off and a group. WebServer then runs with the
 * support's script as its sync executable. StartedCommands lists each command line the script was
 * started with, arguments joined by "|". The single test runs in order: the form page, a start by
 * GET, a start by POST with a key, posting the form as shown, then the refusals. ShutDown is in
 * finally, so the listener is released even when an assertion fails.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace OutlookSyncDb.Tests.LiveSync
{
    public class WebServerTests
    {
        /// <summary>
        /// Sends a GET, or a form-encoded POST when postBody is not null. GetResponse throws
        /// WebException for error statuses such as 400 or 404. The catch takes the response out of
        /// the exception, so the caller gets the status and the error page instead of an exception.
        /// A WebException that carries no response, such as a refused connection, still propagates.
        /// </summary>
        private static HttpStatusCode request(string url, string postBody, out string page)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            // Null and an empty string differ here: an empty string still sends a POST, with a
            // zero-length body, which the server must refuse with BadRequest.
            if (postBody != null)
            {
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                byte[] body = Encoding.UTF8.GetBytes(postBody);
                // ContentLength is set before GetRequestStream, and the bytes written must match
                // it.
                request.ContentLength = body.Length;
                using (var stream = request.GetRequestStream())
                    stream.Write(body, 0, body.Length);
            }
            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex) when (ex.Response != null)
            {
                response = (HttpWebResponse)ex.Response;
            }
            using (response)
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                // The body is read before the response is disposed, so page is filled for error
                // statuses too.
                page = reader.ReadToEnd();
                return response.StatusCode;
            }
        }

        [Fact]
        public void RemoteStart_FormPageStartsAndRefusals()
        {
            using (var support = new LiveSyncTestSupport())
            {
                int port = LiveSyncTestSupport.FreePort();
                // The listener prefix and the request URL use the same free port, so requests
                // reach this server and no other.
                LiveSyncTestSupport.WriteServiceSettings(s => s.WebServiceUrlPrefix = string.Format("http://127.0.0.1:{0}/OutlookSyncDb/", port));
                // The "&" in the group name checks that the form HTML-encodes the values it lists.
                support.SaveEwsProfile("Fernstart", "erik@example.test", p => { p.LiveSync = false; p.ProfileGroup = "Fern & Gruppe"; });
                string url = string.Format("http://127.0.0.1:{0}/OutlookSyncDb/", port);

                var server = new WebServer { SyncExecutablePath = support.ScriptPath };
                server.Listen();
                try
                {
                    string page;
                    Assert.Equal(HttpStatusCode.OK, request(url, null, out page));
                    // Form choices are "Profile!" or "Group!" followed by the name, and the
                    // group's "&" shows as "&amp;".
                    Assert.Contains("value=\"Profile!Fernstart\"", page);
                    Assert.Contains("value=\"Group!Fern &amp; Gruppe\"", page);
                    // With no choice made, the radio button for "All" is the one checked.
                    Assert.Contains("checked=\"checked\" name=\"Sync\" type=\"radio\" value=\"All\"", page);

                    // A GET with a Sync query starts the profile. Starting is asynchronous, so
                    // WaitFor polls until the command shows up, with the limit given as 10.
                    Assert.Equal(HttpStatusCode.OK, request(url + "?Sync=Profile!Fernstart", null, out page));
                    Assert.Contains("Profil=&quot;Fernstart&quot;", page);
                    Assert.True(LiveSyncTestSupport.WaitFor(() => support.StartedCommands.Length > 0, 10));
                    Assert.Equal(new[] { "/sync|/profile|Fernstart|/commonsettings|" }, support.StartedCommands);

                    // The "!" is percent-encoded in the POST body. The Key value ends up as
                    // "/key|42" before "/commonsettings".
                    Assert.Equal(HttpStatusCode.OK, request(url, "Sync=Profile%21Fernstart&Key=42", out page));
                    Assert.True(LiveSyncTestSupport.WaitFor(() => support.StartedCommands.Length > 1, 10));
                    Assert.Equal("/sync|/profile|Fernstart|/key|42|/commonsettings|", support.StartedCommands[1]);

                    // what a browser posts for the form as it comes: the checked choice ("All") and every text box
                    request(url, null, out page);
                    // Builds the body a browser would post: each self-closing input that is a text
                    // box or checked becomes name=value. Each value is HTML-decoded from the page,
                    // then URL-escaped. With "All" checked, the sync starts with no profile or
                    // group arguments.
                    string form = string.Join("&", Regex.Matches(page, "<input ([^>]*)/>").Cast<Match>().Select(x => x.Groups[1].Value)
                        .Where(x => x.Contains("type=\"text\"") || x.Contains("checked="))
                        .Select(x => Regex.Match(x, "name=\"(.*?)\"").Groups[1].Value + "=" + Uri.EscapeDataString(WebUtility.HtmlDecode(Regex.Match(x, "value=\"(.*?)\"").Groups[1].Value))));
                    Assert.Equal(HttpStatusCode.OK, request(url, form, out page));
                    Assert.True(LiveSyncTestSupport.WaitFor(() => support.StartedCommands.Length > 2, 10));
                    Assert.Equal("/sync|/commonsettings|", support.StartedCommands[2]);

                    // An empty body, an unknown profile and an unknown choice are all refused, and
                    // the 404 cases return an error page.
                    Assert.Equal(HttpStatusCode.BadRequest, request(url, "", out page));
                    Assert.Equal(HttpStatusCode.NotFound, request(url + "?Sync=Profile!Unbekannt", null, out page));
                    Assert.Contains("404", page);
                    Assert.Equal(HttpStatusCode.NotFound, request(url + "?Sync=Nichts", null, out page));
                    // The pause lets any command a refused request wrongly started appear before
                    // the count is checked, so exactly the three accepted requests must have
                    // started something.
                    System.Threading.Thread.Sleep(500);
                    Assert.Equal(3, support.StartedCommands.Length);
                }
                finally
                {
                    server.ShutDown();
                }
            }
        }
    }
}
