/*
 * Turns messages and exceptions into entries in a Windows event log and, depending on the SMTP
 * setting, mails the outcomes of sync and analysis runs. The static Write overloads all end in
 * Write(string, EventIdType). That method maps the event id to Warning, Error or Information,
 * shortens long text and writes through one shared EventLog. GetErrorDescription turns an
 * exception into text whose detail grows with AppSettings.Default.LogLevel. The instance methods
 * put the profile name and process id in front of each entry, and the two completion methods
 * choose the entry and the mail for an error, a cancellation or a finished run. Failures while
 * writing to the log are discarded, and a failed mail is logged instead.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Net.Mail;
using TelteZa.Shared;
using Microsoft.Exchange.WebServices.Data;
using OutlookSyncDb.Common;
using OutlookSyncDb.Properties;
using OutlookSyncDb.Shared;
using OutlookSyncDb.SynchronizeProfile;
using MailMessage = System.Net.Mail.MailMessage;
namespace OutlookSyncDb.Log
{
    public class LogWriter
    {
        /// <summary>
        /// The profile is read only by WriteWithRef, for its name. A LogWriter built with null
        /// throws there.
        /// </summary>
        private Profile profile;

        public LogWriter(Profile profile)
        {
            this.profile = profile;
        }

        /// <summary>
        /// One instance is created for the type and shared by every call. It writes to the log
        /// named by SharedConstants.EventLogName on the local machine ("."), under
        /// SharedConstants.EventLogSource.
        /// </summary>
        private static EventLog appLog = new EventLog(SharedConstants.EventLogName, ".", SharedConstants.EventLogSource);

        /// <summary>
        /// Builds the text recursively. LogLevel 0 gives only the message, above 0 the stack trace
        /// is added, and above 1 InnerException is also described. The inner exceptions of an
        /// AggregateException are expanded at every level, using the same rules.
        /// </summary>
        public static string GetErrorDescription(Exception ex)
        {
            string message = string.Empty;
            if (ex == null)
            {
                return string.Empty;
            }
            if (AppSettings.Default.LogLevel > 0)
            {
                message = message + ex.Message + ex.StackTrace;
            }
            else
            {
                message += ex.Message;
            }
            // For an Exchange Web Services response error, the service error code is appended.
            var serviceEx = ex as ServiceResponseException;
            if (serviceEx != null)
            {
                message += string.Format("ServiceResponseException: {0}\r\n", serviceEx.ErrorCode);
            }
            var webEx = ex as WebException;
            var aggrEx = ex as AggregateException;
            if (webEx !=  null)
            {
                try
                {
                    // Appends the HTTP error body read as UTF-8. A missing response, a stream that
                    // cannot report its Length, or any read failure is caught, and then only the
                    // body is left out.
                    Stream responseStream = webEx.Response.GetResponseStream();
                    byte[] responseData = new byte[responseStream.Length];
                    responseStream.Read(responseData, 0, (int) responseStream.Length);
                    string responseStr = Encoding.UTF8.GetString(responseData);
                    message += string.Format("Response: {0}\r\n", responseStr);
                }
                catch (Exception)
                {
                    // ignored
                }
            }
            if (aggrEx != null)
            {
                foreach (Exception ex2 in aggrEx.InnerExceptions)
                {
                    // Each inner exception is described with the same LogLevel rules and wrapped
                    // in the Resources.InnerEx format.
                    message += string.Format(Resources.InnerEx, GetErrorDescription(ex2));
                }
            }
            // For example, at LogLevel 2 an exception that wraps another gives the outer message
            // and stack, followed by the inner exception's text in InnerEx. At LogLevel 1 the
            // inner part is omitted.
            if (AppSettings.Default.LogLevel > 1 && ex.InnerException != null)
            {
                message += string.Format(Resources.InnerEx, GetErrorDescription(ex.InnerException));
            }
            return message;
        }

        public static void Write(string message, Exception ex, EventIdType eventId, params NameValuePair[] nameValuePairs)
        {
            // The exception description goes on the line after the message. A null exception
            // leaves that second line empty.
            Write(string.Format("{0}\r\n{1}", message, GetErrorDescription(ex)), eventId, nameValuePairs);
        }

        /// <summary>
        /// Each pair is appended on its own line as key: value, and only string values are put in
        /// quotes. For example, ("Folder", "Inbox") and ("Count", 3) become Folder: "Inbox" and
        /// Count: 3.
        /// </summary>
        public static void Write(string message, EventIdType eventId, params NameValuePair[] nameValuePairs)
        {
            string messageParams = string.Empty;
            foreach (var nameValuePair in nameValuePairs)
            {
                messageParams += Environment.NewLine;
                if (nameValuePair.Value is string)
                {
                    messageParams += string.Format("{0}: \"{1}\"",nameValuePair.Key, nameValuePair.Value);
                }
                else
                {
                    messageParams += string.Format("{0}: {1}", nameValuePair.Key, nameValuePair.Value);
                }
            }
            Write(string.Format("{0}{1}", message, messageParams), eventId);
        }

        public static void Write(string message, Exception ex, EventIdType eventId)
        {
            Write(string.Format("{0}\r\n{1}", message, GetErrorDescription(ex)), eventId);
        }

        /// <summary>
        /// Any id that is not in one of the two case groups, including one newly added to
        /// EventIdType, is logged as Information.
        /// </summary>
        public static void Write(string message, EventIdType eventId)
        {
            EventLogEntryType type;
            switch (eventId)
            {
                case EventIdType.AnalyseCancelled:
                case EventIdType.AnalyseAborted:
                case EventIdType.AnalyseICSError:
                case EventIdType.SyncWarning:
                case EventIdType.SyncCancelled:
                case EventIdType.SyncAborted:
                case EventIdType.SyncMaxProcessesWarning:
                case EventIdType.SyncMaxTotalRamUsageWarning:
                case EventIdType.SyncDoneWarning:
                case EventIdType.SyncWarningSuppress:
                case EventIdType.GeneralWarning:
                case EventIdType.ContactPicturePathWarning:
                case EventIdType.ContactPicturePathWarningToDb:
                case EventIdType.ContactPicturePathWarningRemoveEntry:
                case EventIdType.LicenseNotSufficient:
                case EventIdType.AttachmentReadError:
                case EventIdType.AttachmentWebStoreError:
                case EventIdType.RecurrencePatternWarning1:
                case EventIdType.RecurrencePatternWarning2:
                case EventIdType.AnnotationFileImportError:
                case EventIdType.ContactLinkWarning:
                case EventIdType.AnalyseFilterWarning:
                case EventIdType.ResetCmdIsSet:
                case EventIdType.ErrorReadingLastSyncState:
                case EventIdType.ErrorExecuteGlobalAppointmentSqlCmd:
                case EventIdType.LiveSyncMutexWarning1:
                case EventIdType.LiveSyncMutexWarning2:
                case EventIdType.LiveSyncUnsubscribeWarning:
                case EventIdType.WarningRaised:
                    type = EventLogEntryType.Warning;
                    break;

                case EventIdType.AnalyseError:
                case EventIdType.SyncError:
                case EventIdType.UpdateCheckError:
                case EventIdType.GeneralError:
                case EventIdType.ErrorReadLicense:
                case EventIdType.ErrorReadLicenseV1:
                case EventIdType.ErrorLicenseV1SaInvalid:
                case EventIdType.EvalRestrictionError:
                case EventIdType.SilentSyncError:
                case EventIdType.DynamicProfileGenError:
                case EventIdType.AdError:
                case EventIdType.WebServiceError:
                case EventIdType.WebServiceSyncError:
                case EventIdType.SendMailError:
                case EventIdType.ErrorScriptRaisedAnError:
                case EventIdType.ErrorMoveStateDb:
                case EventIdType.ErrorMigrateMgrDynDb:
                case EventIdType.ErrorWhileCheckStateDbExists:
                case EventIdType.ErrorMigrateStateDb:
                case EventIdType.ErrorRisedEx:
                case EventIdType.LiveSyncConnectionError:
                case EventIdType.LiveSyncDequeueError:
                case EventIdType.LiveSyncGeneralError:
                case EventIdType.LiveSyncNoSubcriptionForConnectionError:
                case EventIdType.LiveSyncReconnectError:
                case EventIdType.LiveSyncRunSyncError:
                case EventIdType.LiveSyncSubscriptionError:
                case EventIdType.LiveSyncException:
                    type = EventLogEntryType.Error;
                    break;

                default:
                    type = EventLogEntryType.Information;
                    break;
            }
            // Text longer than 5030 characters keeps its first and last 2500 characters with a
            // marker between them. For example, an 8000-character message loses the middle 3000
            // characters.
            if (message.Length > 5030)
            {
                message = string.Format("{0}...\r\n(Text gekürzt)\r\n...{1}", message.Substring(0, 2500), message.Substring(message.Length - 2500, 2500));
            }
            try
            {
                // The entry's event id is the enum's numeric value. Any exception from the write
                // is discarded, so the caller carries on and the entry is lost.
                appLog.WriteEntry(message, type, (int)eventId);
            }
            catch (Exception)
            {
                //Log Lock if Log to big
            }
        }

        public void WriteWithRef(string message, Exception ex, EventIdType eventId)
        {
            WriteWithRef(string.Format("{0}\r\n{1}", message, GetErrorDescription(ex)), eventId);
        }

        /// <summary>
        /// Puts the profile name and the current process id in front of the message, then logs
        /// through the static Write.
        /// </summary>
        public void WriteWithRef(string message, EventIdType eventId)
        {
            int processId = Process.GetCurrentProcess().Id;
            Write(string.Format("Profil: {1}, PID: {2}\r\n{0}", message, profile.ProfileName, processId), eventId);
        }

        /// <summary>
        /// Sends one message to every address in SmtpToMailAddress, which is split on semicolons
        /// and commas with empty parts skipped. Credentials are assigned only when SmtpUser is not
        /// empty. Any failure, including a malformed address, is logged as SendMailError and
        /// reported by returning false.
        /// </summary>
        public static bool SendMail(string messageText, string subject)
        {
            try
            {
                using (SmtpClient mClient = new SmtpClient())
                {
                    mClient.Host = AppSettings.Default.SmtpServer;
                    using (MailMessage message = new MailMessage())
                     {
                        message.From = new MailAddress(AppSettings.Default.SmtpFromMailAddress, AppSettings.Default.SmtpSenderName);
                        message.Subject = subject;
                        message.Body = messageText;
                        if (!String.IsNullOrEmpty(AppSettings.Default.SmtpUser))
                        {
                            mClient.Credentials = new NetworkCredential(AppSettings.Default.SmtpUser,
                                AppSettings.Default.SmtpPassword);
                        }
                        foreach (var address in AppSettings.Default.SmtpToMailAddress.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            message.To.Add(new MailAddress(address));
                        }
                        mClient.Send(message);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Write(string.Format("Es ist ein Fehler beim Senden der E-Mail Benachrichtungen aufgetreten! {0}", ex.Message), EventIdType.SendMailError);
                return false;
            }
        }

        /// <summary>
        /// The cases are checked in order: error, then cancellation, then completion. Only the
        /// first case that matches is logged.
        /// </summary>
        public void WriteAnalyseComplete(WorkResult workResult)
        {
            if (workResult == null)
            {
                return;
            }
            if (workResult.Error != null)
            {
                // && binds tighter than ||. SmtpOption 1 mails every error except
                // ProfileIsUsedException, SmtpOption 2 or higher mails all errors, and 0 mails
                // none.
                if (AppSettings.Default.SmtpOption >= 1 && !(workResult.Error is ProfileIsUsedException) || AppSettings.Default.SmtpOption >= 2)
                {
                    // The subject reads Result.Profilename, so Result has to be set even when
                    // Error is set.
                    SendMail(string.Format(Resources.MailBodyAnalyseError, GetErrorDescription(workResult.Error)), string.Format(Resources.MailSubjectSynError, workResult.Result.Profilename));
                }
                // A profile that is already in use is logged as AnalyseAborted, which maps to
                // Warning, rather than as an error.
                if (workResult.Error is ProfileIsUsedException)
                {
                    WriteWithRef(Resources.AnalyseError, workResult.Error, EventIdType.AnalyseAborted);
                    return;
                }
                WriteWithRef(Resources.AnalyseError, workResult.Error, EventIdType.AnalyseError);
                return;
            }
            if (workResult.Cancelled)
            {
                WriteWithRef(Resources.AnalyseCancel, EventIdType.AnalyseCancelled);
                return;
            }
            WriteWithRef(string.Format("{1}\r\n{0}", workResult.Result, Resources.AnalyseDone), EventIdType.AnalyseDone);
        }

        public void WriteSyncComplete(WorkResult workResult, TimeSpan duration)
        {
            if (workResult == null)
            {
                return;
            }
            string result;
            if (workResult.Error != null)
            {
                // The error text becomes the mail body. On success the body is the profile name
                // followed by the result's text.
                result = string.Format(Resources.MailBodySyncError, GetErrorDescription(workResult.Error));
            }
            else
            {
                result = string.Format("{0}:\r\n{1}", workResult.Result.Profilename, workResult.Result);
            }
            if (workResult.Error != null)
            {
                if (AppSettings.Default.SmtpOption >= 1 && !(workResult.Error is ProfileIsUsedException) || AppSettings.Default.SmtpOption >= 2)
                {
                    SendMail(result, string.Format(Resources.MailSubjectSynError, workResult.Result.Profilename));
                }
                if (workResult.Error is ProfileIsUsedException)
                {
                    WriteWithRef(Resources.LogErrorSync, workResult.Error, EventIdType.SyncAborted);
                    return;
                }
                WriteWithRef(Resources.LogErrorSync, workResult.Error, EventIdType.SyncError);
                return;
            }
            if (workResult.Cancelled)
            {
                WriteWithRef(Resources.SyncCancel, EventIdType.SyncCancelled);
                return;
            }
            // On success, SmtpOption 2 mails only runs with warnings, while 3 or higher mails
            // every finished run. With option 3 and warnings, a single mail goes out with the
            // warnings subject.
            if (AppSettings.Default.SmtpOption >= 2 && workResult.WarningType == SynchronizeWorker.SyncWarningType.Warnings)
            {
                SendMail(result, string.Format(Resources.MailSubjectSynWarnings, workResult.Result.Profilename));
            }
            else if (AppSettings.Default.SmtpOption >= 3)
            {
                SendMail(result, string.Format(Resources.MailSubjectSyncDone, workResult.Result.Profilename));
            }
            // The duration is formatted into the resource text. A run with warnings is logged as
            // SyncDoneWarning (Warning) and any other run as SyncDone (Information).
            if (workResult.WarningType == SynchronizeWorker.SyncWarningType.Warnings)
            {
                WriteWithRef(string.Format(Resources.SyncDoneWarningWithDuration, duration), EventIdType.SyncDoneWarning);
                return;
            }
            WriteWithRef(string.Format(Resources.SyncDoneWithDuration, duration), EventIdType.SyncDone);
        }
    }
}
