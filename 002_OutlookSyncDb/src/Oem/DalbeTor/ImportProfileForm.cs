/*
 * Imports synchronisation profiles for users read from a SQL Server view. The server and database
 * names come from the current user's registry and end up in the text fields, and
 * getConnectionString turns those fields into the connection string used by every database call
 * here. The constructor and the read button fill the checked user list through the binding source.
 * The import button first runs every .sql script in the profile folder, split into batches at GO
 * lines. It then loads each profile template and saves one adapted copy per checked user.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using DevExpress;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using OutlookSyncDb.Common;
using OutlookSyncDb.SynchronizeProfile;

namespace OutlookSyncDb.Oem.DalbeTor
{
    public partial class ImportProfileForm : XtraForm
    {
        /// <summary>
        /// InitializeComponent must run first because initDbValues writes into its text fields, and
        /// initDbValues must come before fillUsersList, whose connection string is built from those
        /// fields.
        /// </summary>
        public ImportProfileForm()
        {
            InitializeComponent();

            initDbValues();
            fillUsersList();
        }

        /// <summary>
        /// Set to true once the first profile file is saved, and never set back, so it tells the
        /// caller whether anything was written.
        /// </summary>
        public bool HasProfilesImported { get; private set; }

        private void initDbValues()
        {
            // An 8-byte IntPtr means a 64-bit process, which reads the Wow6432Node key. A missing
            // key or value makes GetValue return null, and Convert.ToString turns that into an
            // empty field.
            if (Marshal.SizeOf(typeof(IntPtr)) == 8) // 64 bit
            {
                this.sqlServerTextEdit.Text = Convert.ToString(Microsoft.Win32.Registry.GetValue(@"HKEY_CURRENT_USER\Software\Wow6432Node\DalbeTor Information Systems GmbH\Officew.ini\Database", "Server", null));
                this.databaseTextEdit.Text = Convert.ToString(Microsoft.Win32.Registry.GetValue(@"HKEY_CURRENT_USER\Software\Wow6432Node\DalbeTor Information Systems GmbH\Officew.ini\Database", "Name", null));
            }
            else // 32 bit
            {
                this.sqlServerTextEdit.Text = Convert.ToString(Microsoft.Win32.Registry.GetValue(@"HKEY_CURRENT_USER\Software\DalbeTor Information Systems GmbH\Officew.ini\Database", "Server", null));
                this.databaseTextEdit.Text = Convert.ToString(Microsoft.Win32.Registry.GetValue(@"HKEY_CURRENT_USER\Software\DalbeTor Information Systems GmbH\Officew.ini\Database", "Name", null));
            }
        }


        /// <summary>
        /// Any failure, such as an unreachable server, is only shown in a message box, and the
        /// binding source keeps whatever list it had before.
        /// </summary>
        private void fillUsersList()
        {
            try
            {
                using (DalbeTorDataClassesDataContext dalbeTorDataClassesDataContext = new DalbeTorDataClassesDataContext(this.getConnectionString()))
                {
                    // ToArray reads all rows while the context is still open, so the list stays
                    // usable after the using block disposes the context.
                    this.vOWEXCONUSERBindingSource.DataSource = dalbeTorDataClassesDataContext.V_OWEXCON_USER.ToArray();
                }
            }
            catch (Exception exception)
            {
                XtraMessageBox.Show(exception.Message, OutlookSyncDb.Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Lets the user reload the list after correcting the server or database fields.
        /// </summary>
        private void readUsersButton_Click(object sender, EventArgs e)
        {
            fillUsersList();
        }

        /// <summary>
        /// Runs the scripts, then writes the profiles; the wait cursor is restored in finally on
        /// every path.
        /// </summary>
        private void cmdCopyProfiles_Click(object sender, EventArgs e)
        {
            Cursor oldCursor = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                string dalbeTorProfilePath;

                if (Marshal.SizeOf(typeof(IntPtr)) == 8) // 64 bit
                    dalbeTorProfilePath = Convert.ToString(Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\DalbeTor Information Systems GmbH\Settings", "DalbeTor Verzeichnis", null));
                else // 32 bit
                    dalbeTorProfilePath = Convert.ToString(Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\DalbeTor Information Systems GmbH\Settings", "DalbeTor Verzeichnis", null));

                // Without an install directory nothing is run or saved.
                if (string.IsNullOrEmpty(dalbeTorProfilePath))
                {
                    XtraMessageBox.Show("Importpfad wurde nicht in der Registrierung gefunden!", OutlookSyncDb.Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                // An install directory value D becomes D\OWEXCON\Profiles, the folder holding both
                // the scripts and the profile templates.
                dalbeTorProfilePath = System.IO.Path.Combine(dalbeTorProfilePath, @"OWEXCON\Profiles");

                string sqlCommand = string.Empty;
                // Stays false if any script step throws, and then the final message reports only
                // the profile copy.
                bool sqlCommandExecuted = false;

                // An error in one batch stops all remaining scripts, but after the message the
                // profile import below still runs.
                try
                {
                    // Get all SQL files sort by names
                    string[] files = System.IO.Directory.GetFiles(dalbeTorProfilePath, "*.sql");
                    // Sorting makes the scripts run in name order, for example 01_a.sql before
                    // 02_b.sql.
                    Array.Sort(files);

                    foreach (string filename in files)
                    {
                        // Each file gets its own connection; it is opened after the file is read
                        // and closed once the file's last batch has run.
                        System.Data.SqlClient.SqlConnection connection = new System.Data.SqlClient.SqlConnection(this.getConnectionString());
                        System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand();
                        command.CommandTimeout = AppSettings.Default.DbCommandTimeout;
                        command.Connection = connection;

                        string sqlContent = System.IO.File.ReadAllText(filename, System.Text.Encoding.Default);
                        connection.Open();

                        bool commentInProgress = false;
                        bool newLine = true;

                        // SQL GO handling (must be surrounded by whitespaces)
                        for (int i = 0; i < sqlContent.Length - 1; i++)
                        {
                            // Start of comment?
                            if (i < sqlContent.Length - 1)
                            {
                                string block = sqlContent.Substring(i, 2);
                                if (block == "/*")
                                {
                                    commentInProgress = true;
                                    i++;
                                }
                            }

                            if (!commentInProgress)
                            {
                                bool goSeparator = false;

                                // GO is matched case-insensitively and only while newLine is set;
                                // newLine is set at the start and after whitespace or a closing
                                // comment, and is cleared when a non-whitespace character is copied.
                                if (string.Compare(sqlContent.Substring(i, 2), "GO", true) == 0 && newLine)
                                {
                                    // GO only splits when it is followed by whitespace or is the
                                    // end of the text, so a word like GOTO is left alone.
                                    if (i == sqlContent.Length - 2 || char.IsWhiteSpace(sqlContent, i + 2))
                                    {
                                        goSeparator = true;

                                        // A GO with nothing collected before it is dropped without
                                        // running an empty batch; the i++ skips the 'O' in both
                                        // cases.
                                        if (!string.IsNullOrEmpty(sqlCommand.Trim()))
                                        {
                                            command.CommandText = sqlCommand;
                                            command.ExecuteNonQuery();
                                            sqlCommand = string.Empty;
                                        }
                                        i++;
                                    }
                                }

                                if (!goSeparator)
                                {
                                    sqlCommand += sqlContent.Substring(i, 1);
                                    if (!char.IsWhiteSpace(sqlContent, i))
                                        newLine = false;

                                    // The loop stops one character before the end, so the final
                                    // character is added here together with the current one.
                                    if (i == sqlContent.Length - 2)
                                        sqlCommand += sqlContent.Substring(i + 1, 1);
                                }
                            }

                            // Handle last command seperately
                            if (i == sqlContent.Length - 2 && !string.IsNullOrEmpty(sqlCommand.Trim()))
                            {
                                // The final batch runs when the loop reaches its last index. For
                                // "A\nGO\nB", the GO at index 2 runs "A\n", and index 4 appends
                                // "\nB" and runs it.
                                command.CommandText = sqlCommand;
                                command.ExecuteNonQuery();
                                sqlCommand = string.Empty;
                            }


                            // Comment finished
                            if (i < sqlContent.Length - 1 && sqlContent.Substring(i, 2) == "*/")
                            {
                                commentInProgress = false;
                                newLine = true;
                                i++;
                            }

                            // Is next character a whitepace?                      
                            if (i < sqlContent.Length - 1 && char.IsWhiteSpace(sqlContent, i + 1))
                                newLine = true;

                        }

                        connection.Close();
                    }

                    // Reached only when every file's batches ran without an exception, including
                    // when the folder holds no .sql files.
                    sqlCommandExecuted = true;
                }
                catch (Exception ex)
                {
                    XtraMessageBox.Show(string.Format("Fehler beim Ausführen der SQL-Skripte: {0}", ex.Message), OutlookSyncDb.Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                

                // Each template file is paired with the display suffix used in the profile name; a
                // template missing from the folder is skipped.
                foreach (var profileEntry in new[] 
                { 
                    new { FileName = "OW_Kontakte_OWUser.SyncProfile", DisplayName = "DalbeTor Kontakte" }, 
                    new { FileName = "OW_Termine_OWUser.SyncProfile", DisplayName = "DalbeTor Termine" }, 
                    new { FileName = "OW_EMAIL_OWUser.SyncProfile", DisplayName = "DalbeTor E-Mails" }, 
                    new { FileName = "OW_Notizen_OWUser.SyncProfile", DisplayName = "DalbeTor Notizen" }, 
                    new { FileName = "OW_Aufgaben_OWUser.SyncProfile", DisplayName = "DalbeTor Aufgaben" } 
                })
                {
                    string profilePath = System.IO.Path.Combine(dalbeTorProfilePath, profileEntry.FileName);
                    if (System.IO.File.Exists(profilePath))
                    {
                        // Each checked user gets one saved profile per existing template; with no
                        // user checked nothing is saved.
                        foreach (V_OWEXCON_USER selectedUser in this.userListboxControl.CheckedItems)
                        {
                            // The template is reloaded for every user, so changes made for one
                            // user never carry over into the next user's profile.
                            Profile profile = Profile.LoadProfileFromPath(profilePath);

                            profile.SetDefaultSyncStateDbSettings();
                            profile.DbConnection.ConnectionStringDecrypted = this.getConnectionString();
                            // Each "OWUser" placeholder in the profile's SQL text is replaced by
                            // this user's OWUSER value.
                            profile.SetSqlTextSubstitution("OWUser", selectedUser.OWUSER);
                            // Example: user "MUELLER" with the contacts template gives the name
                            // "MUELLER DalbeTor Kontakte".
                            profile.ProfileName = string.Format("{0} {1}", selectedUser.OWUSER, profileEntry.DisplayName);


                            // Set sync direction
                            SyncDirection direction = SyncDirection.Both;
                            // A view value of 10 for the matching category makes the profile
                            // one-way from the database; null or any other value keeps Both.
                            switch (profileEntry.FileName)
                            {
                                case "OW_Kontakte_OWUser.SyncProfile":
                                    if (selectedUser.KONTAKTE == 10)
                                        direction = SyncDirection.FromDbToOutlook;
                                    break;
                                case "OW_Termine_OWUser.SyncProfile":
                                    if (selectedUser.TERMINE == 10)
                                        direction = SyncDirection.FromDbToOutlook;
                                    break;
                                case "OW_EMAIL_OWUser.SyncProfile":
                                    if (selectedUser.EMAILS == 10)
                                        direction = SyncDirection.FromDbToOutlook;
                                    break;
                                case "OW_Aufgaben_OWUser.SyncProfile":
                                    if (selectedUser.AUFGABEN == 10)
                                        direction = SyncDirection.FromDbToOutlook;
                                    break;
                                case "OW_Notizen_OWUser.SyncProfile":
                                    if (selectedUser.NOTIZEN == 10)
                                        direction = SyncDirection.FromDbToOutlook;
                                    break;
                            }
                            profile.SyncProperties.Direction = direction;

                            profile.SaveToFile(true, true);
                            this.HasProfilesImported = true;
                        }
                    }
                }

                if (sqlCommandExecuted)
                    XtraMessageBox.Show("Profile kopiert und SQL Befehle ausgeführt!", OutlookSyncDb.Properties.Resources.MsgBoxComplete, MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    XtraMessageBox.Show("Profile kopiert!", OutlookSyncDb.Properties.Resources.MsgBoxComplete, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    
            }
            catch (Exception ex)
            {
                // Catches errors outside the script phase, such as a template that fails to load
                // or save; profiles saved before the error stay saved.
                XtraMessageBox.Show(ex.Message, OutlookSyncDb.Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }

        /// <summary>
        /// The field texts are inserted unchanged, so an empty server field gives "Data Source=;"
        /// and the later connection attempt fails inside the caller's catch.
        /// </summary>
        private string getConnectionString()
        {
            return $"Data Source={this.sqlServerTextEdit.Text};Initial Catalog={this.databaseTextEdit.Text};Persist Security Info=True;User ID=SYSADM;Password=YOUR_PASSWORD";
        }
    }
}
