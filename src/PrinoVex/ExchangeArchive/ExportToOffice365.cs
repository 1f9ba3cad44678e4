/*
 * Migrates one Domino NSF mailbox into an Exchange Online mailbox and reports progress in the
 * grids of a status form. export drives the run: it makes a per-mailbox attachment folder,
 * resolves the user's principal name from Active Directory and authenticates through
 * Office365Engine. It then hands the session, service and database to NsfToPstConversion, which
 * copies the selected mail, folders, calendar and groups, and finally empties the folder. Grid
 * updates run on the form's thread through Invoke with the two delegates, and the counts that
 * getTotalMigrationCount copies into fields must be set before removeRowStatus reads them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using Domino;
using Microsoft.Exchange.WebServices.Data;
using Office365Writer;
using System.DirectoryServices;
using log4net;

namespace PrinoVex.ExchangeArchive
{
    class ExportToOffice365
    {
        #region Delegates

        /// <summary>
        /// Matches authenticateStatus and is passed to StatusReport.Invoke, so the grid is changed
        /// only on the form's thread.
        /// </summary>
        public delegate void AuthenticateDelegate(Boolean strStatus, string strMailboxName);

        /// <summary>
        /// Matches removeRowStatus, with the stopwatch supplying the elapsed time for the completed
        /// row.
        /// </summary>
        public delegate void RemoveRowDelegate(string strMailboxName, string strSourceNsfPath, Stopwatch TotalTime);

        #endregion

        #region Members

        /// <summary>
        /// m_AttachmentPath is set per mailbox by export and holds attachment files during the run.
        /// </summary>
        private string m_nsfPath, m_AttachmentPath;
        //Office365 Enhancement User ID For Enabling exchange
        string m_officeUserID;
        string m_officeUserPassword;

        string m_strOptionSelected;
        NsfToPstConversion m_nsfToPstConversion;
        ExportFilterOptions m_objExportFilterOptions;
        StatusReport m_statusReport;
        NotesSession m_lotusNotesSession;
        NotesDatabase m_lotusNotesDatabase ;
        /// <summary>
        /// Internal, and also handed to NsfToPstConversion, so both objects use the same engine.
        /// </summary>
        internal Office365Engine m_office365Engine;

        /// <summary>
        /// Copies of the converter's counts, written by getTotalMigrationCount and read by
        /// removeRowStatus for the completed row.
        /// </summary>
        int m_iMailCnt, m_iCalenderCnt, m_iContactCnt, m_iTasksCnt;

        public static ILog m_objLogFile = LogManager.GetLogger("");
        #endregion

        #region Constructor

        /// <summary>
        /// Supplies no database. With option "DOMINOTOEXCHANGEONLINE" the database field stays
        /// null, and export then only logs "NSF Database is null".
        /// </summary>
        public ExportToOffice365(string optionSelected, NotesSession lotesNotesSession, StatusReport statusReport, ExportFilterOptions filterOptions,
                                 string officeUserID)
        {
            m_strOptionSelected = optionSelected;
            m_lotusNotesSession = lotesNotesSession;
            //Office365 Enhancement User ID For Enabling exchange
            m_officeUserID = officeUserID;
            m_statusReport = statusReport;
            m_objExportFilterOptions = filterOptions;
            m_office365Engine = new Office365Engine();
        }

        /// <summary>
        /// The database given here is used only when the option is "DOMINOTOEXCHANGEONLINE";
        /// otherwise export opens the NSF by path.
        /// </summary>
        public ExportToOffice365(string optionSelected, NotesSession lotesNotesSession, NotesDatabase notesDatabase, StatusReport statusReport, 
            ExportFilterOptions filterOptions, string officeUserID)
        {
            m_strOptionSelected = optionSelected;
            m_lotusNotesSession = lotesNotesSession;
            m_lotusNotesDatabase = notesDatabase;
            //Office365 Enhancement User ID For Enabling exchange
            m_officeUserID = officeUserID;
            m_statusReport = statusReport;
            m_objExportFilterOptions = filterOptions;
            m_office365Engine = new Office365Engine();
        }

        #endregion

        #region Methods

        internal void export(string p_nsfPath)
        {
            try
            {
                m_nsfPath = p_nsfPath;
                // "D:\\mail\\mail01.nsf" gives "mail01", which names the attachment folder and
                // identifies the grid row.
                string strMailboxName = Path.GetFileNameWithoutExtension(m_nsfPath);

                #region CREATING ATTACHMENT PATH
                //Creating a temp folder to save Attachments in half migration
                m_AttachmentPath = System.Windows.Forms.Application.StartupPath + "\\Office365\\" + strMailboxName;
                //Create Attachment Temp folder
                try
                {
                    // One folder per mailbox under the startup path, so exports running side by side
                    // do not empty each other's. A failure to create it is swallowed, and later
                    // attachment writes then see the missing folder.
                    if (!System.IO.Directory.Exists(m_AttachmentPath))
                    {
                        System.IO.Directory.CreateDirectory(m_AttachmentPath);
                    }
                }
                catch (Exception)
                {
                }

                #endregion

                //Office365 Enhancement Get User Email ID
                m_officeUserID = getADUserEmailID(m_officeUserID);

                Stopwatch stopWatch = new Stopwatch();

                ExchangeService exchangeService;

                // Authenticates with the impersonation account from the filter options on behalf
                // of the resolved principal name. A null service sends the run to the error branch
                // below.
                exchangeService = m_office365Engine.Authenticate(m_objExportFilterOptions.impersonatedUserName, m_objExportFilterOptions.impersonatedUserPassword,
                    null, true, m_officeUserID, Office365Engine.ExchangeServerVersion.EXCHANGE2010SP1);
              
                // Timing starts after authentication, so the reported minutes cover only the
                // migration.
                stopWatch.Start();
                if (exchangeService != null)
                {
                    // Invoke waits until the form's thread has updated the row.
                    m_statusReport.Invoke(new AuthenticateDelegate(authenticateStatus), true, strMailboxName);
                    m_nsfToPstConversion = new NsfToPstConversion(m_objExportFilterOptions, m_statusReport, m_office365Engine, m_officeUserID);
                    m_nsfToPstConversion.passObjectValues(m_lotusNotesSession, exchangeService, strMailboxName, m_officeUserID, m_AttachmentPath);
                    // ToUpper makes the option match without regard to case.
                    if (m_strOptionSelected.ToUpper() == "DOMINOTOEXCHANGEONLINE")
                    {
                        m_nsfToPstConversion.m_serverDatabase = m_lotusNotesDatabase;
                    }
                    else
                    {
                        // An empty server name opens the file locally through the Notes session,
                        // and false means a missing file is not created.
                        m_nsfToPstConversion.m_serverDatabase = m_lotusNotesSession.GetDatabase("", m_nsfPath, false);
                    }

                    if (m_nsfToPstConversion.m_serverDatabase != null)
                    {
                        // With HTML set, nothing is copied, yet counts are still taken and the row
                        // is still moved to the completed grid.
                        if (!m_objExportFilterOptions.HTML)
                        {
                            if (m_objExportFilterOptions.AllFolders || m_objExportFilterOptions.Inbox || m_objExportFilterOptions.Drafts || m_objExportFilterOptions.Trash || m_objExportFilterOptions.JunkMail || m_objExportFilterOptions.SentItems)
                            {
                                m_nsfToPstConversion.getMailTable(m_AttachmentPath);
                            }
                            if (m_objExportFilterOptions.AllFolders || m_objExportFilterOptions.customFolder)
                            {
                                m_nsfToPstConversion.getOtherFolderTable(m_AttachmentPath, new ArrayList());
                            }
                            if (m_objExportFilterOptions.CalendarSelected)
                            {
                                m_nsfToPstConversion.getCalendarTable(m_AttachmentPath);
                            }
                            if (m_objExportFilterOptions.ContactSelected)
                            {
                                m_nsfToPstConversion.getGroupTable(m_nsfToPstConversion.m_serverDatabase);
                            }
                        }

                        stopWatch.Stop();
                        // Must run before the removeRowStatus call, because that method reports
                        // the fields set here.
                        getTotalMigrationCount(m_nsfToPstConversion.m_iMailCnt, m_nsfToPstConversion.m_iCalenderCnt,
                                               m_nsfToPstConversion.m_iContactCnt, m_nsfToPstConversion.m_iTasksCnt);

                        m_statusReport.Invoke(new RemoveRowDelegate(removeRowStatus), strMailboxName, m_nsfPath, stopWatch);
                    }
                    else
                    {
                        m_objLogFile.Debug("NSF Database is null");
                    }
                }
                else
                {
                    stopWatch.Stop();
                    m_statusReport.Invoke(new AuthenticateDelegate(authenticateStatus), false, strMailboxName);
                }

                try
                {
                    if (Directory.Exists(m_AttachmentPath))
                    {
                        // Only the folder's contents are removed; the folder itself stays.
                        deleteAllFilesAndSubdir(m_AttachmentPath);
                    }
                }
                catch (Exception)
                {
                }
            }
            catch (Exception ex)
            {
                // An exception anywhere in the run is logged and leaves the mailbox's grid row
                // unchanged.
                m_objLogFile.Error(@"ReadNSFProperties class : start() : " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
        }

        //Office365 Enhancement Get User Email ID
        private string getADUserEmailID(string userName)
        {
            // Stays empty when no account matches or the lookup throws, and export then
            // authenticates with that empty value.
            string office365UserEmailID = string.Empty;

            try
            {
                DirectoryEntry entry = null;
                DirectoryEntry rootDSE = new DirectoryEntry("LDAP://rootDSE");
                if (rootDSE.Properties["defaultNamingContext"].Value != null)
                {
                    entry = new DirectoryEntry("LDAP://" + (string)(rootDSE.Properties["defaultNamingContext"].Value));
                }

                DirectorySearcher ds = new DirectorySearcher(entry);

                // The account name is escaped, so a "*" in it cannot widen the filter to other
                // accounts.
                ds.Filter = "(&(objectClass=USER)(sAMAccountName=" + escapeLdapFilterValue(userName) + "))";
                DirectoryEntry user = null;
                // FindOne runs twice here, and each call is a separate directory query.
                if (ds != null && ds.FindOne() != null)
                {
                    user = ds.FindOne().GetDirectoryEntry();
                }

                if (user != null)
                {
                    // An account without userPrincipalName throws at ToString, and the catch
                    // returns the empty string.
                    office365UserEmailID = user.Properties["userPrincipalName"].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(@"ReadNSFProperties class : getADUserEmailID() : " + userName + " : " + ex.Message);
            }
            return office365UserEmailID;
        }

        /// <summary>
        /// Replaces filter-special characters with backslash hex escapes: "a*(b)" becomes
        /// "a\2a\28b\29". Null or empty input is returned unchanged.
        /// </summary>
        private static string escapeLdapFilterValue(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;

            StringBuilder escaped = new StringBuilder();
            foreach (char ch in value)
            {
                switch (ch)
                {
                    case '\\': escaped.Append("\\5c"); break;
                    case '*': escaped.Append("\\2a"); break;
                    case '(': escaped.Append("\\28"); break;
                    case ')': escaped.Append("\\29"); break;
                    case '\0': escaped.Append("\\00"); break;
                    default: escaped.Append(ch); break;
                }
            }
            return escaped.ToString();
        }

        private string getDomainName()
        {
            string domain_Name;
            try
            {
                DirectoryEntry entry = new DirectoryEntry("LDAP://rootDSE");
                if (entry.Properties["defaultNamingContext"].Value != null)
                {
                    // "DC=corp,DC=example,DC=com" splits into "corp,", "example," and "com", joins
                    // to "corp,.example,.com", loses its commas and becomes "CORP.EXAMPLE.COM".
                    // Null is returned when the value is missing or the bind throws.
                    domain_Name = (string.Join(".", entry.Properties["defaultNamingContext"].Value.ToString().Split(new string[] { "DC=" }, StringSplitOptions.RemoveEmptyEntries)).Replace(",", string.Empty)).ToUpper();
                    return domain_Name;
                }
            }
            catch (Exception)
            {

            }
            return null;
        }

        private ArrayList getExcludedFolders(string FolderNames)
        {
            ArrayList excludedFolder = new ArrayList();
            string[] temp = null;
            string strTemp = null;

            // " Inbox , ,Drafts" gives INBOX and DRAFTS, with blank entries dropped. A null
            // argument throws, because there is no catch here.
            foreach (string strFolderName in FolderNames.Split(','))
            {
                strTemp = strFolderName.Trim().ToString().ToUpper();
                if (!string.IsNullOrEmpty(strTemp))
                {
                    excludedFolder.Add(strTemp);
                }
            }
            return excludedFolder;
        }

        private void getTotalMigrationCount(int mailCnt, int calendarCnt, int contactCnt, int taskCnt )
        {
            try
            {
                m_iMailCnt = mailCnt;
                m_iCalenderCnt = calendarCnt;
                m_iContactCnt = contactCnt;
                m_iTasksCnt = taskCnt;
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Deletes files first, then each subdirectory recursively. The first failure stops the
        /// loop and is logged, leaving the remaining items in place.
        /// </summary>
        private void deleteAllFilesAndSubdir(string p_AttachmentPath)
        {
            try
            {
                DirectoryInfo di = new DirectoryInfo(p_AttachmentPath);

                foreach (System.IO.FileInfo file in di.GetFiles())
                {
                    file.Delete();
                }

                foreach (System.IO.DirectoryInfo subDirectory in di.GetDirectories())
                {
                    subDirectory.Delete(true);
                }
            }
            catch (Exception e)
            {
                m_objLogFile.Error(@"ReadNSFProperties class : deleteAllFilesAndSubdir() : " + e.Message);
                m_objLogFile.Error("Stack Strace :: " + e.StackTrace);
            }
        }

        /// <summary>
        /// Runs on the form's thread and updates every row whose first cell equals the mailbox
        /// name. A row with an empty first cell throws, ending the scan in the catch.
        /// </summary>
        private void authenticateStatus(Boolean p_strStatus, string p_strMailboxName)   {
            try {
                // DoEvents lets the form repaint before and after the change.
                Application.DoEvents();
                foreach (DataGridViewRow row in m_statusReport.grdvwCurrent.Rows) {
                    if (row.Cells[0].Value.ToString() == p_strMailboxName)     {
                        switch (p_strStatus) {
                            case true:
                                row.Cells[1].Value = Properties.Resources.Complete;
                                break;
                            default:
                                row.Cells[1].Value = Properties.Resources.input_error;
                                break;
                        }
                    }
                }
                Application.DoEvents();
            }
                catch (Exception e)     {
                m_objLogFile.Error(@"ReadNSFProperties class : updateMailsStatus() : " + e.Message);
                m_objLogFile.Error("Stack Strace :: " + e.StackTrace);
            }
        }

        private void removeRowStatus(string p_strMailboxName, string p_strSourceNsfPath,Stopwatch p_stopWatch)   {

            float nsfSize = 0f;
            try
            {
                Application.DoEvents();
                getNsfSize(p_strSourceNsfPath, out nsfSize);
                foreach (DataGridViewRow row in m_statusReport.grdvwCurrent.Rows)
                {
                    if (row.Cells[0].Value.ToString() == p_strMailboxName)
                    {
                        long elapsedMinutes;
                        elapsedMinutes = 0;

                        // 1 h 25 min 40 s gives 85: seconds are dropped, and so are whole days,
                        // because Elapsed.Hours ranges from 0 to 23.
                        elapsedMinutes = (p_stopWatch.Elapsed.Hours * 60) + p_stopWatch.Elapsed.Minutes;

                        m_statusReport.grdvwComplete.Rows.Add(p_strMailboxName, m_iMailCnt.ToString(), m_iContactCnt.ToString(), m_iCalenderCnt.ToString(), m_iTasksCnt.ToString(), "0", nsfSize.ToString() + " Mb", elapsedMinutes.ToString() + " Min(s)");
                        Application.DoEvents();

                        // Adds the same values as the completed grid, plus "Done", to the report
                        // table.
                        m_statusReport.m_objReportDataTable.Rows.Add(p_strMailboxName, m_iMailCnt.ToString(), m_iContactCnt.ToString(), m_iCalenderCnt.ToString(), m_iTasksCnt.ToString(), "0", nsfSize.ToString() + " Mb", elapsedMinutes.ToString() + " Min(s)", "Done");

                        m_statusReport.grdvwCurrent.Rows.Remove(row);
                        // Leaving right after Remove is required, because continuing the foreach
                        // over the changed Rows collection would fail.
                        break;
                    }
                }
                Application.DoEvents();
            }
            catch (Exception e)
            {
                m_objLogFile.Error(@"ReadNSFProperties class : removeRowStatus() : " + e.Message);
                m_objLogFile.Error("Stack Strace :: " + e.StackTrace);
            }
        }

        private void getNsfSize(string p_strNsfPath, out float SizeInMb)
        {
            SizeInMb = 0f;
            long fileLength = 0;
            try
            {
                FileInfo nsfFile = new FileInfo(p_strNsfPath);
                fileLength = nsfFile.Length;
                // The first division is an integer division, so bytes are cut to whole kilobytes:
                // 5,767,168 bytes gives 5632 KB, then 5.5. A missing file is logged and the size
                // stays 0.
                SizeInMb = Convert.ToSingle(fileLength / 1024L / 1024f);
            }
            catch (Exception e)
            {
                m_objLogFile.Error(@"ReadNSFProperties class : getNsfSize() : " + e.Message);
                m_objLogFile.Error("Stack Strace :: " + e.StackTrace);
            }
        }

        #endregion
    }
}
