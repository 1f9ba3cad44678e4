/*
 * Moves one Notes NSF extract into an Exchange mailbox and shows its progress in a status form.
 * createActiveDirUser optionally finds or creates the directory user for the mailbox, using the
 * server, domain and credentials it stores in fields. importNSFToMailbox then stores the NSF data,
 * signs in to Exchange through Office365Engine with impersonation, and lets createFolders write
 * mails, contacts, calendar entries and tasks in that order. After each category it clears the
 * table. Grid updates are marshalled through StatusReport.Invoke using the delegates below. The
 * per-category counts live in fields that removeRowStatus copies into the completed grid and the
 * report table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Security.Policy;
using System.Runtime.InteropServices;

using Microsoft.Exchange.WebServices.Data;
using Office365Writer;


//Using Log4Net
using log4net;
using log4net.Config;

//DirectoryServices namespace
using System.DirectoryServices;
using System.Windows.Forms;

namespace PrinoVex.ExchangeArchive
{
    /// <summary>
    /// Holds the state of one mailbox import at a time. Its fields are overwritten by each
    /// createActiveDirUser and importNSFToMailbox call, so one instance should not run two imports
    /// at once.
    /// </summary>
    class BulkExportToExchangeMailBox
    {
        /// <summary>
        /// The delegates match the two-string and one-string signatures of the status methods, so
        /// they can be passed to m_objStatusReport.Invoke with an object array of the same
        /// arguments.
        /// </summary>
        public delegate void UpdateMailDelegate(string strStatus, string strMailboxName);
        public delegate void UpdateContactDelegate(string strStatus, string strMailboxName);
        public delegate void UpdateCalenderDelegate(string strStatus, string strMailboxName);
        public delegate void UpdateTasksDelegate(string strStatus, string strMailboxName);
        public delegate void RemoveRowDelegate(string strMailboxName);

        #region -->  Private Variable

        /// <summary>
        /// Supplies the mail, contact, calendar and to-do tables, the NSF file name and the export
        /// filter credentials; it is set by importNSFToMailbox before anything reads it.
        /// </summary>
        private BulkNSFClass m_objNSFClass;
        private StatusReport m_objStatusReport;
        /// <summary>
        /// Rows written per category, computed as table rows minus rows not written;
        /// removeRowStatus reports them, and they keep their old values when a table is null.
        /// </summary>
        private int m_iMailCnt, m_iCalenderCnt, m_iContactCnt, m_iTasksCnt;
        /// <summary>
        /// Rows not written per category: writeMails resets and fills the mail count, and
        /// writeItems returns the other three.
        /// </summary>
        private int m_iEmptyMailCnt, m_iEmptyContactCnt, m_iEmptyCalenderCnt, m_iEmptyTaskCnt;
        /// <summary>
        /// All five are set by createActiveDirUser; importNSFToMailbox overwrites the server and
        /// domain only, and m_strDCString is derived from the domain.
        /// </summary>
        private string m_strServerName, m_strDomainName, m_strDCString, m_strUserName, m_strPassword;
        /// <summary>
        /// Copied unchanged onto a newly created directory user by createMailBoxUser.
        /// </summary>
        private string m_strMailStoreName, m_strHomeMDBPath, m_strHomeMTAPath, m_strExchHomeServerName;
        private bool m_bExchLogon;
        private bool m_bUserExist;
        /// <summary>
        /// Receives each folder path the first time writeMails meets it in a call; no method of the
        /// class clears it, so it accumulates over every mailbox this instance imports.
        /// </summary>
        private ArrayList m_objFolderList;
        // The Exchange logon of the import: the items are written through the Office 365 writer (EWS).
        private Office365Engine m_objOffice365Engine;
        /// <summary>
        /// The authenticated, impersonating service that exchangeLogon returns; every folder lookup
        /// and save in writeMails and writeItems goes through it.
        /// </summary>
        private ExchangeService m_objExchangeService;
        // The demo version writes at most 15 mails per folder.
        private bool m_bIsDemoVersion = !PrinoVex.Gadgets.Util.IsFullVersion();
        //Variable for logging
        public static ILog m_objLogFile;

        #endregion


        #region -->  Public Methods

        /// <summary>
        /// Runs once per process before the class is first used, so every instance shares one
        /// logger.
        /// </summary>
        static BulkExportToExchangeMailBox()
        {
            //To Log
            m_objLogFile = LogManager.GetLogger("BulkExportToExchangeMailBox \n");
        }

        //Constructor
        public BulkExportToExchangeMailBox()
        {
            m_objFolderList = new ArrayList();
            // Reads the log4net settings from the application configuration each time an instance
            // is built.
            log4net.Config.XmlConfigurator.Configure();
        }

        /// <summary>
        /// Copies the connection settings into fields, then creates the mailbox user only when
        /// searchUser finds no user whose mailNickname equals the name. Any exception is logged and
        /// swallowed, so the caller gets no signal that the user is missing.
        /// </summary>
        public void createActiveDirUser(ExchangeInfoClass p_objExchInfo, string p_strMailboxName)
        {
            try
            {
                //Get Server and Domain Name
                m_strDomainName = p_objExchInfo.m_strDomainName;
                m_strServerName = p_objExchInfo.m_strServerName;
                m_strMailStoreName = p_objExchInfo.m_strMailStoreName;
                m_strHomeMDBPath = p_objExchInfo.m_strHomeMDBPath;
                m_strHomeMTAPath = p_objExchInfo.m_strHomeMTAPath;
                m_strExchHomeServerName = p_objExchInfo.m_strExchHomeServerName;
                m_strUserName = p_objExchInfo.m_strUserName;
                m_strPassword = p_objExchInfo.m_strPassword;

                //DC parts of the domain: zebra.net.com to DC=zebra,DC=net,DC=com
                m_strDCString = "DC=" + m_strDomainName.Replace(".", ",DC=");

                //Check User
                m_bUserExist = searchUser(p_strMailboxName);
                // searchUser also returns false when its directory query throws, so a failed
                // search leads to a creation attempt. That attempt fails and is logged if the cn
                // already exists.
                if (!m_bUserExist)
                {
                    createMailBoxUser(p_strMailboxName);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("BulkExportToExchangeMailBox class createActiveDirUser() : " + ex.Message);
            }
        }

        #endregion


        #region -->  Private Methods

        //Search user in Active Directory
        private bool searchUser(string p_strMailboxName)
        {
            bool bUserExist = false;
            try
            {
                // DoEvents pumps the UI message queue so the status form stays responsive while
                // the whole user list is enumerated on this thread.
                Application.DoEvents();
                // Binds to the server named in m_strServerName with the stored account and secure
                // authentication, so createActiveDirUser must have set these fields first.
                DirectoryEntry objDir = new DirectoryEntry("LDAP://" + m_strServerName, m_strUserName, m_strPassword, AuthenticationTypes.Secure);

                DirectorySearcher objSearcher = new DirectorySearcher(objDir);
                // The filter returns every person user in scope; the mailbox name is matched
                // client-side in the loop below rather than in the filter.
                objSearcher.Filter = "(&(objectClass=user)(objectcategory=person))";

                SearchResultCollection objResColl = objSearcher.FindAll();

                DirectoryEntry objUser;
                foreach (SearchResult objRes in objResColl)
                {
                    Application.DoEvents();
                    // GetDirectoryEntry opens each result as a full entry so its mail and
                    // mailNickname properties can be read.
                    objUser = objRes.GetDirectoryEntry();
                    if (objUser.Properties["mail"].Value != null)
                    {
                        // mailNickname is read only for users that have a mail value (one without it
                        // does not match). The comparison is exact and case-sensitive, and the loop
                        // keeps running after a match.
                        if (Convert.ToString(objUser.Properties["mailNickname"].Value) == p_strMailboxName)
                        {
                            bUserExist = true;
                        }
                    }
                    Application.DoEvents();
                }
            }
            catch(Exception ex)
            {
                m_objLogFile.Error("BulkExportToExchangeMailBox class searchUser() : " + ex.Message);
            }

            // False when no user matched, when the result set was empty, or when any step threw.
            return bUserExist;
        }

        //Create New User in Active Directory
        private string createMailBoxUser(string p_strMailBoxName)
        {
            // The mailbox name serves as cn, sAMAccountName and mailNickname alike, and it is the
            // prefix of the userPrincipalName.
            string strUserName = null;
            string strValue = null;
            try
            {
                strUserName = p_strMailBoxName;
                strValue = p_strMailBoxName;

                DirectoryEntry objRoot;
                DirectoryEntry objUser;

                //Create User
                objRoot = new DirectoryEntry("LDAP://" + m_strDomainName + "/CN=Users," + m_strDCString, m_strUserName, m_strPassword, AuthenticationTypes.Secure);
                
                objUser = objRoot.Children.Add("cn=" + strValue, "user");
                objUser.Properties["sAMAccountName"].Add(strUserName);
                objUser.Properties["homeMTA"].Value = m_strHomeMTAPath;
                objUser.Properties["homeMDB"].Value = m_strHomeMDBPath;
                objUser.Properties["mailNickname"].Value = strUserName;
                objUser.Properties["userPrincipalName"].Value = strUserName + "@" + m_strDomainName;
                objUser.Properties["msExchHomeServerName"].Value = m_strExchHomeServerName;
                // The user object is committed first so that it exists in the directory.
                // userAccountControl is then written in a second commit on that entry: a normal
                // account, disabled until an administrator gives it a password.
                objUser.CommitChanges();
                objUser.Properties["userAccountControl"].Value = 514;
                objUser.CommitChanges();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("BulkExportToExchangeMailBox class createMailBoxUser() : " + ex.Message);
            }
            // Returns the mailbox name whether or not creation succeeded; createActiveDirUser
            // ignores the value.
            return strUserName;
        }

        //Method To Export all mails, folders, contact and calender to exchange mailbox
        public void importNSFToMailbox(BulkNSFClass p_objNsfClass, string p_strServerName, string p_strDomainName, StatusReport p_objStatusReport, string p_strMailboxName)
        {
            System.Diagnostics.Stopwatch stpWatch = new Stopwatch();
            try
            {
                // These fields must be set before exchangeLogon, which reads m_strDomainName and
                // the export filter of m_objNSFClass.
                m_strServerName = p_strServerName;
                m_strDomainName = p_strDomainName;
                m_objStatusReport = p_objStatusReport;
                m_objNSFClass = p_objNsfClass;
                // If Authenticate throws inside exchangeLogon, control jumps to the catch below,
                // so neither createFolders nor the deletion of the extracted folder runs. A false
                // result skips only createFolders; the folder named after the NSF file under the
                // startup path is still deleted recursively.
                m_bExchLogon = exchangeLogon(p_strMailboxName);

                if (m_bExchLogon)
                {
                    createFolders();
                }

                //Clean files 
                Directory.Delete((Path.Combine(Application.StartupPath, Path.GetFileNameWithoutExtension(m_objNSFClass.strNSFName))), true);
                
            }
            catch (Exception ex)
            {
                // Also catches the deletion failing, for example when the extracted folder does
                // not exist.
                m_objLogFile.Error("BulkExportToExchangeMailBox class importNSFToMailbox() : " + ex.Message);
            }
        }

        //Check mailbox exist or not for current server and domain
        private bool searchCurrUser(string p_strMailboxName)
        {
            // For "zebra.net.com" the compared label is "zebra".
            bool bUserExist = false;
            // The first label is kept so the value can be compared with the plain domain names
            // returned by GetDomainList.
            string strDomain = m_strDomainName.Split('.')[0];
            try
            {
                //Get All Domain Name
                arrDomainLst = new ArrayList();
                // Replaces arrDomainLst with the name values of the domain objects found at
                // m_strServerName; the list is empty if that query failed.
                arrDomainLst = GetDomainList(m_strServerName);
                DirectoryEntry objUser;
                foreach (string strDomainName in arrDomainLst)
                {
                    if (strDomainName == strDomain)
                    {
                        DirectoryEntry objRoot = new DirectoryEntry("LDAP://" + strDomainName + "/CN=Users,DC=" + m_strDomainName.Replace(".", ",DC="));
                        // Only the direct children of CN=Users are checked, so a user placed in
                        // another container is not found by this method.
                        foreach (DirectoryEntry objEntry in objRoot.Children)
                        {
                            Application.DoEvents();
                            if (objEntry.Properties["mail"].Value != null)
                            {
                                if (Convert.ToString(objEntry.Properties["mailnickname"].Value) == p_strMailboxName)
                                {
                                    bUserExist = true;
                                }
                            }
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                m_objLogFile.Error("BulkExportToExchangeMailBox class searchCurrUser() : " + ex.Message);
            }

            // False when no domain matched, when no child matched, or after a logged exception.
            return bUserExist;
        }

        //get All Domain Name
        ArrayList arrDomainLst;
        /// <summary>
        /// Binds to the server with the current process credentials and collects every name value
        /// of every object whose category is Domain. Duplicates are kept, and the list stays empty
        /// on failure; it is partial if the loop throws midway.
        /// </summary>
        private ArrayList GetDomainList(string p_strServerName)
        {
            string strDomainname = "";
            ArrayList StrDomains = new ArrayList();
            try
            {
                DirectoryEntry RootDir = new DirectoryEntry("LDAP://" + p_strServerName);
                DirectorySearcher DomSrch = new DirectorySearcher(RootDir);
                DomSrch.Filter = "objectCategory=Domain";
                SearchResultCollection AllDomains = DomSrch.FindAll();
                foreach (System.DirectoryServices.SearchResult resEnt in AllDomains)
                {
                    System.DirectoryServices.ResultPropertyCollection resDir = resEnt.Properties;
                    foreach (object domname in resDir["name"])
                    {
                        strDomainname = domname.ToString();
                        StrDomains.Add(strDomainname);
                    }
                }
            }
            catch(Exception ex)
            {
                m_objLogFile.Error("BulkExportToExchangeMailBox class GetDomainList() : " + ex.Message);
            }
                return StrDomains;
        }

        //Update status of mails, contacts, calender and tasks and clear the tables
        private void createFolders()
        {
            // Each category is reported "Processing", then written, counted and cleared, then reported
            // "Completed", in the order mail, contacts, calendar, tasks. If a table is null, its
            // count keeps the value from the previous mailbox.
            try
            {
                //Status
                m_objStatusReport.Invoke(new UpdateMailDelegate(updateMailsStatus), new Object[] { "Processing", m_objNSFClass.strNSFName });
                // Mails go through writeMails, which sets m_iEmptyMailCnt itself, while the other
                // three tables use writeItems and store its return value.
                if (m_objNSFClass.objMailTable != null)
                {
                    writeMails();
                    // The sort applies only to the table's DefaultView, after writeMails has
                    // already walked Rows in their stored order.
                    m_objNSFClass.objMailTable.DefaultView.Sort = "Parent_Id ASC";
                    // The count must be taken before Clear empties the table. With 120 rows, 5
                    // blank and 3 failed, m_iEmptyMailCnt is 8 and m_iMailCnt becomes 112.
                    m_iMailCnt = m_objNSFClass.objMailTable.Rows.Count - m_iEmptyMailCnt;
                    // Clearing frees the rows so the next NSF starts from an empty table.
                    m_objNSFClass.objMailTable.Clear();
                }
                //Status
                m_objStatusReport.Invoke(new UpdateMailDelegate(updateMailsStatus), new Object[] { "Completed", m_objNSFClass.strNSFName });

                
                //Status
                m_objStatusReport.Invoke(new UpdateContactDelegate(updateContactsStatus), new Object[] { "Processing", m_objNSFClass.strNSFName });
                if (m_objNSFClass.objContactsTable != null)
                {
                    m_iEmptyContactCnt = writeItems(m_objNSFClass.objContactsTable, WellKnownFolderName.Contacts);
                    m_iContactCnt = m_objNSFClass.objContactsTable.Rows.Count - m_iEmptyContactCnt;
                    m_objNSFClass.objContactsTable.Clear();
                }
                //Status
                m_objStatusReport.Invoke(new UpdateContactDelegate(updateContactsStatus), new Object[] { "Completed", m_objNSFClass.strNSFName });

                
                //Status
                m_objStatusReport.Invoke(new UpdateCalenderDelegate(updateCalenderStatus), new Object[] { "Processing", m_objNSFClass.strNSFName });
                if (m_objNSFClass.objCalenderTable != null)
                {
                    m_iEmptyCalenderCnt = writeItems(m_objNSFClass.objCalenderTable, WellKnownFolderName.Calendar);
                    m_iCalenderCnt = m_objNSFClass.objCalenderTable.Rows.Count - m_iEmptyCalenderCnt;
                    m_objNSFClass.objCalenderTable.Clear();
                }
                //Status
                m_objStatusReport.Invoke(new UpdateCalenderDelegate(updateCalenderStatus), new Object[] { "Completed", m_objNSFClass.strNSFName });

               
                //Status
                m_objStatusReport.Invoke(new UpdateTasksDelegate(updateTasksStatus), new Object[] { "Processing", m_objNSFClass.strNSFName });
                // Any WellKnownFolderName other than Contacts or Calendar makes writeItems call
                // saveTask, which is what the Tasks folder relies on.
                if (m_objNSFClass.objToDoTable != null)
                {
                    m_iEmptyTaskCnt = writeItems(m_objNSFClass.objToDoTable, WellKnownFolderName.Tasks);
                    m_iTasksCnt = m_objNSFClass.objToDoTable.Rows.Count - m_iEmptyTaskCnt;
                    m_objNSFClass.objToDoTable.Clear();
                }                
                //Status
                m_objStatusReport.Invoke(new UpdateTasksDelegate(updateTasksStatus), new Object[] { "Completed", m_objNSFClass.strNSFName });

                //Status
                m_objStatusReport.Invoke(new RemoveRowDelegate(removeRowStatus), new Object[] { m_objNSFClass.strNSFName });
            }
            catch (Exception ex)
            {
                // An exception here skips the remaining categories and the row removal, so the
                // mailbox's row stays in the current grid and btnOk is not enabled by it.
                m_objLogFile.Error("BulkExportToExchangeMailBox class createFolders() : " + ex.Message);
            }
        }

        /// <summary>
        /// The Exchange logon of the import: the admin account of the migrations (ImpersonatedUserID, handed on in
        /// the export filter) signs in and impersonates the mailbox of the directory user whose mailNickname is the
        /// mailbox name (its mail address; nickname@domain, the address the mailbox creation gives, when it has none).
        /// </summary>
        private bool exchangeLogon(string p_strMailboxName)
        {
            string strMailAddress = p_strMailboxName + "@" + m_strDomainName;
            try
            {
                // Binds to the domain without explicit credentials, so the search runs as the
                // current process user.
                DirectorySearcher objSearcher = new DirectorySearcher(new DirectoryEntry("LDAP://" + m_strDomainName));
                objSearcher.Filter = "(&(objectClass=user)(mailNickname=" + p_strMailboxName + "))";
                // FindOne returns the first user whose mailNickname equals the mailbox name, or
                // null when none does.
                SearchResult objResult = objSearcher.FindOne();
                if (objResult != null && objResult.Properties["mail"] != null && objResult.Properties["mail"].Count > 0)
                {
                    // Only the first value of a multi-valued mail attribute is used.
                    strMailAddress = objResult.Properties["mail"][0].ToString();
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("BulkExportToExchangeMailBox class exchangeLogon() [mail address] : " + ex.Message);
            }
            // A new engine replaces the previous one on each logon. The Authenticate call below is
            // outside any try, so its exceptions reach importNSFToMailbox.
            m_objOffice365Engine = new Office365Engine();
            // Exchange 2007 SP1 requests are served by Exchange 2007 and 2010 alike.
            m_objExchangeService = m_objOffice365Engine.Authenticate(m_objNSFClass.m_ExportFilter.impersonatedUserName, m_objNSFClass.m_ExportFilter.impersonatedUserPassword,
                null, true, strMailAddress, Office365Engine.ExchangeServerVersion.EXCHANGE2007SP1);
            try
            {
                // The sign-in alone does not reach the mailbox: opening its top folder does.
                Folder.Bind(m_objExchangeService, WellKnownFolderName.MsgFolderRoot);
                // Binding the root folder succeeded, so the impersonated mailbox is reachable and
                // createFolders may write to it.
                return true;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("BulkExportToExchangeMailBox class exchangeLogon() : the Exchange logon to " + strMailAddress + " failed : " + ex.Message);
                // False makes importNSFToMailbox skip createFolders; the counts then keep their
                // previous values.
                return false;
            }
        }

        /// <summary>
        /// Writes the mails of objMailTable into their folders (the NSF's folder path under the top of the mailbox).
        /// Rows not written (blank folder entries, over the demo limit, failed) are counted in m_iEmptyMailCnt.
        /// </summary>
        private void writeMails()
        {
            // Maps each folder path to its FolderId, or to null when getFolder returned null. As a
            // result, each path is looked up only once per call, even when that lookup failed.
            Hashtable objFolders = new Hashtable();
            // Number of mails saved so far per folder path; only successful saves raise it, so the
            // demo limit counts written mails.
            Hashtable objFolderCnt = new Hashtable();
            // Reset per call, since createFolders subtracts this from the row count of the current
            // table.
            m_iEmptyMailCnt = 0;
            foreach (DataRow objRow in m_objNSFClass.objMailTable.Rows)
            {
                try
                {
                    string strFolderPath = objRow["Folder_Path"].ToString();
                    if (!objFolders.ContainsKey(strFolderPath))
                    {
                        // Finds or creates the folder by its NSF path with class IPF.Note under
                        // the top of the mailbox's message folders.
                        Folder objFolder = m_objOffice365Engine.getFolder(m_objExchangeService, strFolderPath, "IPF.Note", WellKnownFolderName.MsgFolderRoot);
                        objFolders[strFolderPath] = objFolder == null ? null : objFolder.Id;
                        m_objFolderList.Add(strFolderPath);
                    }
                    int iFolderCnt = objFolderCnt.ContainsKey(strFolderPath) ? (int)objFolderCnt[strFolderPath] : 0;
                    int iSize;
                    // A Size that does not parse leaves iSize at 0.
                    int.TryParse(objRow["Size"].ToString(), out iSize);
                    // Rows flagged Empty, in any letter case, are skipped, while a DBNull flag is
                    // not treated as empty. In the demo, a folder of 20 mails saves the first 15
                    // and counts the other 5 as not written.
                    EmailProperties objEmail = objRow["Empty"].ToString().ToUpper() == "TRUE" || (m_bIsDemoVersion && iFolderCnt >= 15)
                        ? null : new ConvertToOffice365WriterObject().convertEmailProperties(objRow, iSize);
                    // A null FolderId cached for a path is passed on unchanged for every row of
                    // that path.
                    if (objEmail != null && m_objOffice365Engine.saveEmail(m_objExchangeService, (FolderId)objFolders[strFolderPath], objEmail))
                    {
                        objFolderCnt[strFolderPath] = iFolderCnt + 1;
                        // continue skips the not-written counter below; every other path through
                        // the loop, exceptions included, reaches it.
                        continue;
                    }
                }
                catch (Exception ex)
                {
                    m_objLogFile.Error("BulkExportToExchangeMailBox class writeMails() : " + ex.Message);
                }
                m_iEmptyMailCnt++;
            }
        }

        /// <summary>
        /// Writes the contacts, calendar entries or to-dos of a table into the mailbox's folder of that kind and
        /// returns the number of rows not written (blank entries and failed ones).
        /// </summary>
        private int writeItems(DataTable p_objTable, WellKnownFolderName p_objFolder)
        {
            // Counts every row that ends without a successful save: blank rows, save calls that
            // return false, and rows whose conversion or save threw.
            int iNotWritten = 0;
            foreach (DataRow objRow in p_objTable.Rows)
            {
                bool bSaved = false;
                try
                {
                    if (objRow["Empty"].ToString().ToUpper() != "TRUE")
                    {
                        // Items are saved into the mailbox's default folder of that kind, not into
                        // an NSF folder path.
                        if (p_objFolder == WellKnownFolderName.Contacts)
                            bSaved = m_objOffice365Engine.saveContact(m_objExchangeService, p_objFolder, getContactProperties(objRow));
                        else if (p_objFolder == WellKnownFolderName.Calendar)
                            bSaved = m_objOffice365Engine.saveCalendar(m_objExchangeService, p_objFolder, getCalendarProperties(objRow));
                        else
                            bSaved = m_objOffice365Engine.saveTask(m_objExchangeService, p_objFolder, getTaskProperties(objRow));
                    }
                }
                catch (Exception ex)
                {
                    m_objLogFile.Error("BulkExportToExchangeMailBox class writeItems() " + p_objFolder + " : " + ex.Message);
                }
                if (!bSaved)
                {
                    iNotWritten++;
                }
            }
            return iNotWritten;
        }

        /// <summary>
        /// Each column is read with ToString, so a DBNull value becomes an empty string. A column
        /// missing from the table throws, and writeItems then counts the row as not written.
        /// </summary>
        private ContactProperties getContactProperties(DataRow p_objRow)
        {
            ContactProperties objContact = new ContactProperties();
            objContact.GivenName = p_objRow["FirstName"].ToString();
            objContact.MiddleName = p_objRow["MiddleInitial"].ToString();
            objContact.Surname = p_objRow["LastName"].ToString();
            objContact.NickName = p_objRow["NickName"].ToString();
            objContact.JobTitle = p_objRow["JobTitle"].ToString();
            objContact.CompanyName = p_objRow["CompanyName"].ToString();
            objContact.Department = p_objRow["Department"].ToString();
            objContact.Manager = p_objRow["Manager"].ToString();
            objContact.AssistantName = p_objRow["Assistant"].ToString();
            objContact.SpouseName = p_objRow["Spouse"].ToString();
            objContact.BusinessHomePage = p_objRow["WebSite"].ToString();
            // MailAddress is preferred; when it is empty, the InternetAddress column is used
            // instead.
            objContact.EmailAddress1 = p_objRow["MailAddress"].ToString() != "" ? p_objRow["MailAddress"].ToString() : p_objRow["InternetAddress"].ToString();
            objContact.BusinessPhone = p_objRow["OfficePhoneNumber"].ToString();
            objContact.HomePhone = p_objRow["PhoneNumber"].ToString();
            objContact.MobilePhone = p_objRow["CellPhoneNumber"].ToString();
            objContact.BusinessFax = p_objRow["OfficeFAXPhoneNumber"].ToString();
            objContact.HomeFax = p_objRow["HomeFAXPhoneNumber"].ToString();
            objContact.Pager = p_objRow["PagerNumber"].ToString();
            objContact.Home_StreetAddress = p_objRow["StreetAddress"].ToString();
            objContact.Home_City = p_objRow["City"].ToString();
            objContact.Home_State = p_objRow["State"].ToString();
            objContact.Home_Zip = p_objRow["Zip"].ToString();
            objContact.Home_Country = p_objRow["Country"].ToString();
            objContact.Business_StreetAddress = p_objRow["OfficeStreetAddress"].ToString();
            objContact.Business_City = p_objRow["OfficeCity"].ToString();
            objContact.Business_State = p_objRow["OfficeState"].ToString();
            objContact.Business_Zip = p_objRow["OfficeZip"].ToString();
            objContact.Business_Country = p_objRow["OfficeCountry"].ToString();
            objContact.OfficeLocation = p_objRow["OfficeLocation"].ToString();
            objContact.Categories = p_objRow["Categories"].ToString();
            objContact.Body = p_objRow["Comment"].ToString();
            // Any value that is not a DateTime, such as DBNull, becomes DateTime.MinValue rather
            // than failing the row.
            objContact.Birthday = p_objRow["Birthday"] is DateTime ? (DateTime)p_objRow["Birthday"] : DateTime.MinValue;
            objContact.WeddingAnniversary = p_objRow["Anniversary"] is DateTime ? (DateTime)p_objRow["Anniversary"] : DateTime.MinValue;
            return objContact;
        }

        /// <summary>
        /// A calendar entry; a repeating one runs from RepeatStartDate to RepeatUntil.
        /// </summary>
        private CalendarProperties getCalendarProperties(DataRow p_objRow)
        {
            CalendarProperties objCalendar = new CalendarProperties();
            objCalendar.Subject = p_objRow["Subject"].ToString();
            objCalendar.Body = p_objRow["Body"].ToString();
            objCalendar.bodyFormat = p_objRow["bodyFormat"].ToString();
            objCalendar.Location = p_objRow["Location"].ToString();
            objCalendar.Categories = p_objRow["Categories"].ToString();
            objCalendar.From = p_objRow["From"].ToString();
            objCalendar.SendTo = p_objRow["SendTo"].ToString();
            objCalendar.CopyTo = p_objRow["CopyTo"].ToString();
            objCalendar.BlindCopyTo = p_objRow["BlindCopyTo"].ToString();
            // The date columns and RepeatFor are cast directly, so a DBNull or a value of another
            // type throws InvalidCastException and writeItems counts the row as not written.
            objCalendar.STARTDATETIME = (DateTime)p_objRow["STARTDATETIME"];
            objCalendar.ENDDATETIME = (DateTime)p_objRow["EndDateTime"];
            objCalendar.Repeats = p_objRow["Repeats"].ToString();
            objCalendar.RepeatUnit = p_objRow["RepeatUnit"].ToString();
            objCalendar.RepeatInterval = p_objRow["RepeatInterval"].ToString();
            objCalendar.RepeatAdjust = p_objRow["RepeatAdjust"].ToString();
            objCalendar.RepeatHow = p_objRow["RepeatHow"].ToString();
            // The unboxing cast succeeds only when the cell holds an Int32 exactly.
            objCalendar.RepeatFor = (int)p_objRow["RepeatFor"];
            objCalendar.RepeatForUnit = p_objRow["RepeatForUnit"].ToString();
            objCalendar.RepeatWeekends = p_objRow["RepeatWeekends"].ToString();
            objCalendar.RepeatStartDate = (DateTime)p_objRow["RepeatStartDate"];
            objCalendar.RepeatUntil = (DateTime)p_objRow["RepeatUntil"];
            objCalendar.dispRepeatDateList = p_objRow["dispRepeatDateList"].ToString();
            // A RepeatStartDate of MinValue marks a single entry, whose instance start and end are
            // left unset.
            if (objCalendar.RepeatStartDate != DateTime.MinValue)
            {
                objCalendar.RepeatInstStartDateTime = objCalendar.RepeatStartDate;
                objCalendar.RepeatInstEndDateTime = objCalendar.RepeatUntil;
            }
            objCalendar.ListOfAttachments = getAttachmentList(p_objRow["Attachments"]);
            return objCalendar;
        }

        /// <summary>
        /// The date casts below throw on DBNull as in getCalendarProperties, and the row is then
        /// counted by writeItems as not written.
        /// </summary>
        private TaskProperties getTaskProperties(DataRow p_objRow)
        {
            TaskProperties objTask = new TaskProperties();
            int iImportance;
            objTask.Subject = p_objRow["Subject"].ToString();
            objTask.Body = p_objRow["Body"].ToString();
            objTask.From = p_objRow["From"].ToString();
            objTask.SendTo = p_objRow["SendTo"].ToString();
            objTask.CopyTo = p_objRow["CopyTo"].ToString();
            objTask.BlindCopyTo = p_objRow["BlindCopyTo"].ToString();
            objTask.Categories = p_objRow["Categories"].ToString();
            objTask.StartDate = (DateTime)p_objRow["StartDate"];
            objTask.DueDate = (DateTime)p_objRow["DueDate"];
            objTask.DueDateTime = (DateTime)p_objRow["DueDateTime"];
            objTask.STARTDATETIME = (DateTime)p_objRow["STARTDATETIME"];
            // A blank or non-numeric Importance parses to 0, which the mapping below turns into 1,
            // normal.
            int.TryParse(p_objRow["Importance"].ToString(), out iImportance);
            // Notes importance 1 high, 2 normal, 3 low; TaskProperties 2 high, 1 normal, 0 low.
            objTask.Importance = iImportance == 1 ? 2 : iImportance == 3 ? 0 : 1;
            objTask.ListOfAttachments = getAttachmentList(p_objRow["Attachments"]);
            return objTask;
        }

        /// <summary>
        /// The files the reader extracted (their paths joined with ";"), or null.
        /// </summary>
        private ArrayList getAttachmentList(object p_objAttachPaths)
        {
            // DBNull or an empty string gives null. Otherwise the paths are split on ";", so
            // "a.txt;b.pdf" gives two entries and a trailing ";" adds an empty one.
            return p_objAttachPaths is DBNull || p_objAttachPaths.ToString() == "" ? null : new ArrayList(getAttachmentPaths(p_objAttachPaths.ToString()));
        }

        //Get members divided by semicolon
        private string[] getMemberList(string p_strMembers)
        {
            string[] sMembers = null;
            try
            {
                // A null input throws inside the try, and the method then logs and returns null.
                sMembers = p_strMembers.Split(';');
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("BulkExportToExchangeMailBox class -> getMemberList() : " + ex.Message);
            }
            return sMembers;
        }

        //Get Parent folder name
        private string getParentFolderName(string p_strFolderPath)
        {
            string strParentFolderName= null;
            try
            {
                // Returns the second-to-last segment of a backslash path: "Inbox\Sub\Leaf" gives
                // "Sub". A single segment indexes -1 and throws, so the result is null.
                string[] strparentfolder = p_strFolderPath.Split('\\');
                strparentfolder = p_strFolderPath.Split('\\');
                strParentFolderName = strparentfolder[strparentfolder.Length - 2];
            }
            catch(Exception ex)
            {
                m_objLogFile.Error("BulkExportToExchangeMailBox class getParentFolderName() : " + ex.Message);
            }
            return strParentFolderName;
        }

        //Get Attachment paths divided by semicolon
        private string[] getAttachmentPaths(string p_strAttachPaths)
        {
            string[] sAttachmentPaths = null;
            try
            {
                // A null input is logged and gives null; an empty string gives a one-element array
                // holding an empty string.
                sAttachmentPaths = p_strAttachPaths.Split(';');
            }
            catch(Exception ex)
            {
                m_objLogFile.Error("BulkExportToExchangeMailBox class getAttachmentPaths() : " + ex.Message);
            }
                return sAttachmentPaths;
        }

        //Update Mail Status
        private void updateMailsStatus(string p_strStatus, string p_strNsfPath)
        {
            try
            {
                // The grid keys rows by the NSF file name without extension, so "mbx1.nsf" matches
                // a row whose first cell is "mbx1".
                string strMailboxName = Path.GetFileNameWithoutExtension(p_strNsfPath);
                Application.DoEvents();
                // Every row carrying the name is updated, since the loop does not stop at the
                // first match.
                foreach (DataGridViewRow objRow in m_objStatusReport.grdvwCurrent.Rows)
                {
                    // A row with a null first cell throws here, and the catch then skips the rows
                    // after it.
                    if (objRow.Cells[0].Value.ToString() == strMailboxName)
                    {
                        //Status In Progress
                        if (p_strStatus == "Processing")
                        {
                            // Column 1 shows mail progress; a status other than the two strings
                            // checked leaves the cell as it was.
                            objRow.Cells[1].Value = PrinoVex.ExchangeArchive.Properties.Resources.Processing_bar;
                        }
                        //Status Complete
                        else if (p_strStatus == "Completed")
                        {
                            objRow.Cells[1].Value = PrinoVex.ExchangeArchive.Properties.Resources.Complete;
                        }

                    }
                }
                Application.DoEvents();
            }
            catch(Exception ex)
            {
                m_objLogFile.Error("BulkExportToExchangeMailBox class updateMailsStatus() : " + ex.Message);
            }
        }

        //Update Contacts Status
        private void updateContactsStatus(string p_strStatus, string p_strNsfPath)
        {
            try
            {
                string strMailboxName = Path.GetFileNameWithoutExtension(p_strNsfPath);
                Application.DoEvents();
                foreach (DataGridViewRow objRow in m_objStatusReport.grdvwCurrent.Rows)
                {
                    if (objRow.Cells[0].Value.ToString() == strMailboxName)
                    {
                        //Status In Progress
                        if (p_strStatus == "Processing")
                        {
                            // Column 2 holds the contacts status; the matching and error behaviour
                            // follow updateMailsStatus.
                            objRow.Cells[2].Value = PrinoVex.ExchangeArchive.Properties.Resources.Processing_bar;
                        }
                        //Status Complete
                        else if (p_strStatus == "Completed")
                        {
                            objRow.Cells[2].Value = PrinoVex.ExchangeArchive.Properties.Resources.Complete;
                        }

                    }
                }
                Application.DoEvents();
            }
            catch(Exception ex)
            {
                m_objLogFile.Error("BulkExportToExchangeMailBox class updateContactsStatus() : " + ex.Message);
            }
        }

        //Update Calender Status
        private void updateCalenderStatus(string p_strStatus, string p_strNsfPath)
        {
            try
            {
                string strMailboxName = Path.GetFileNameWithoutExtension(p_strNsfPath);
                Application.DoEvents();
                foreach (DataGridViewRow objRow in m_objStatusReport.grdvwCurrent.Rows)
                {
                    if (objRow.Cells[0].Value.ToString() == strMailboxName)
                    {
                        //Status In Progress
                        if (p_strStatus == "Processing")
                        {
                            // Column 3 holds the calendar status.
                            objRow.Cells[3].Value = PrinoVex.ExchangeArchive.Properties.Resources.Processing_bar;
                        }
                        //Status Complete
                        else if (p_strStatus == "Completed")
                        {
                            objRow.Cells[3].Value = PrinoVex.ExchangeArchive.Properties.Resources.Complete;
                        }

                    }
                }
                Application.DoEvents();
            }
            catch(Exception ex)
            {
                m_objLogFile.Error("BulkExportToExchangeMailBox class updateCalenderStatus() : " + ex.Message);
            }
        }

        //Update Tasks Status
        private void updateTasksStatus(string p_strStatus, string p_strNsfPath)
        {
            try
            {
                string strMailboxName = Path.GetFileNameWithoutExtension(p_strNsfPath);
                Application.DoEvents();
                foreach (DataGridViewRow objRow in m_objStatusReport.grdvwCurrent.Rows)
                {
                    if (objRow.Cells[0].Value.ToString() == strMailboxName)
                    {
                        //Status In Progress
                        if (p_strStatus == "Processing")
                        {
                            // Column 4 holds the tasks status.
                            objRow.Cells[4].Value = PrinoVex.ExchangeArchive.Properties.Resources.Processing_bar;
                        }
                        //Status Complete
                        else if (p_strStatus == "Completed")
                        {
                            objRow.Cells[4].Value = PrinoVex.ExchangeArchive.Properties.Resources.Complete;
                        }

                    }
                }
                Application.DoEvents();
            }
            catch(Exception ex )
            {
                m_objLogFile.Error("BulkExportToExchangeMailBox class updateTasksStatus() : " + ex.Message);
            }
        }

        //To Delete Row in Grid View
        private void removeRowStatus(string p_strNsfPath)
        {
            try
            {
                // Must run after all four categories, since it publishes the counts createFolders
                // stored in the fields.
                string strMailboxName = Path.GetFileNameWithoutExtension(p_strNsfPath);
                Application.DoEvents();
                foreach (DataGridViewRow objRow in m_objStatusReport.grdvwCurrent.Rows)
                {
                    if (objRow.Cells[0].Value.ToString() == strMailboxName)
                    {
                        // Rows are matched by mailbox name; the first row carrying that name is moved
                        // (Mono's enumerator throws once the collection has changed).
                        m_objStatusReport.grdvwComplete.Rows.Add(strMailboxName, m_iMailCnt.ToString(), m_iContactCnt.ToString(), m_iCalenderCnt.ToString(), m_iTasksCnt.ToString());
                        // The report row takes the same four counts plus fixed trailing values;
                        // its column order has to match m_objReportDataTable.
                        m_objStatusReport.m_objReportDataTable.Rows.Add(strMailboxName, m_iMailCnt.ToString(), m_iContactCnt.ToString(), m_iCalenderCnt.ToString(), m_iTasksCnt.ToString(), "0", "", "", "Done");
                        m_objStatusReport.grdvwCurrent.Rows.Remove(objRow);
                        break;

                    }
                }
                // btnOk is enabled once the current grid has no rows left, that is after the last
                // mailbox row has been moved.
                if (m_objStatusReport.grdvwCurrent.Rows.Count == 0)
                {
                    m_objStatusReport.btnOk.Enabled = true;
                }
                Application.DoEvents();
            }
            catch(Exception ex)
            {
                m_objLogFile.Error("BulkExportToExchangeMailBox class removeRowStatus() : " + ex.Message);
            }
        }

        //Method To Display object in Data Table
        private void displayDataTable()
        {
            try
            {
                Application.DoEvents();
                // Binds the grid to the live mail table, so it shows whatever rows the table holds
                // at that moment, which is none after createFolders has cleared it.
                m_objStatusReport.dataGridView1.DataSource = this.m_objNSFClass.objMailTable;
                Application.DoEvents();

            }
            catch (Exception ex)
            {
                m_objLogFile.Error("BulkExportToExchangeMailBox class -> displayDataTable() : " + ex.Message);
            }
        }

        #endregion
    }
}
