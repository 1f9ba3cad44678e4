/*
 * Copies Lotus Notes data, read through the Domino COM classes, into an Exchange mailbox through
 * an Office365Writer.Office365Engine and an EWS ExchangeService. The four-argument constructor
 * subscribes to the engine's events and picks the target root folder from the
 * ArchiveTargetRootFolder app setting, and passObjectValues then supplies the Notes session,
 * service, NSF name, user id and attachment path. getGroupTable and getCalendarTable each look up
 * their target folder, store its id in the shared m_saveMailInFolder field and walk a Notes view.
 * Groups go one by one through addContactGroupTableData, which fills a one-row DataTable, converts
 * the row with ConvertToOffice365WriterObject and has the engine save it. executeOtherFolders runs
 * as a worker that counts down the static m_siNumBusy and sets the static doneEvent when the count
 * reaches zero.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using Domino;
using log4net;
using PrinoVex.ExchangeArchive;
using Microsoft.Exchange.WebServices.Data;

namespace PrinoVex.ExchangeArchive
{
    /// <summary>
    /// This file contains core conversion logic from NSF to PST
    /// </summary>
    partial class NsfToPstConversion                                                                 // Class to convert perticular NSF to PST
    {
        #region Variable Declaration

        /// <summary>
        /// Engine that looks up target folders and saves items. Only the four-argument constructor
        /// sets it there, and that constructor subscribes this instance's handlers to its events.
        /// </summary>
        internal Office365Writer.Office365Engine m_office365Engine;
        internal Office365Writer.EmailProperties m_emailProperties;
        internal Office365Writer.CalendarProperties m_calendarProperties;
        /// <summary>
        /// Service passed to every getFolder and save call of the engine. passObjectValues sets it.
        /// </summary>
        internal ExchangeService m_exchangeService;

        /// <summary>
        /// Id of the folder the current walk writes into. getGroupTable and getCalendarTable
        /// overwrite it before walking, so the adders always use the folder set last. It is null
        /// when the folder lookup returned null, and then no group is saved.
        /// </summary>
        internal FolderId m_saveMailInFolder;
        internal Office365Writer.ContactProperties m_contactProperties;
        internal Office365Writer.ContactGroupProperties m_contactGroupProperties;
        internal Office365Writer.TaskProperties m_taskProperties;
        static object lockObject = new object();

        internal string m_officeUserID;
        private string m_FolderName;
        private string m_FolderPath;

        private string m_strEmailID;                                              ///< Email id of current account
        private string m_strOptionSelected;                                       ///< Option selected by user (UserMail, Entire Log, Contact/Calender)
        internal string m_strAttachmentPath;                                      ///< Path for attachment folders

        internal string m_strNSFName;                                             ///< name of nsf
        private string m_strDestFoldPath;                                         ///< folder path - to store Pst
        private StreamWriter m_objCsvWriter;                  ///< object of StreamWriter class for csv file.     
        private StreamWriter m_objCsvReport;                 ///< read csv which contains nsf information
        private string m_strNsfFolderPath;                                        ///< Path of main nsf folder

        private string m_strEnableMigrationLog;
        private int m_iPstMailCnt = 0;                                    ///<    mail count - total no of converted mail
        private int m_iPstCalendarCount = 0;                                     ///<    mail count - total no of converted calendar
        private int m_iPstContactCount = 0;                                      ///<    mail count - total no of converted contact
        private int m_iPstDistListCount = 0;                                     ///<    mail count - total no of converted distribution list
        private int m_iPstJournalCount = 0;                                      ///<    mail count - total no of converted journal
        private int m_iPstToDoCount = 0;                                         ///<    mail count - total no of converted task
        private int m_iCalendarViewCnt = 0;                                      ///< counter to get calendar records (max and min)
        private int m_OtherFolderIndex = 0;
        private Boolean m_inlineImages = false;                                ///< Inline Images
        private string m_ConfigContactCNValue;

        /// <summary>
        /// Read by executeOtherFolders: MailSelected gates the whole step, and
        /// ExcludeFoldersSelected with ExcludeFolders builds the exclusion list.
        /// </summary>
        public ExportFilterOptions m_ExportFilter;                     ///< Object to export filter options.
        /// <summary>
        /// Static, so every instance writes to the same "NsfToPstConversion" logger.
        /// </summary>
        public static ILog m_objLogFile = LogManager.GetLogger("NsfToPstConversion");   ///< Object of Log file class (log4net).

        public static int m_siAttachCnt = 1;
        private Stopwatch m_sw = new Stopwatch();

        private System.Collections.ArrayList m_objListOfAppt;
        private System.Collections.ArrayList m_objListOfToDoUNID;

        #region convert Nsf to Pst
        private string m_StrPstName = "";
        private string m_StrPstPath = "";
        private bool m_IsUnicode = true;
        private long m_PstMaxSize = 0;
        /// <summary>
        /// Root under which target folders are looked up. The four-argument constructor may replace
        /// it from the app setting, while the one-argument constructor keeps this default.
        /// </summary>
        WellKnownFolderName m_targetFolder = WellKnownFolderName.ArchiveMsgFolderRoot;
        #endregion
        /// ! Object for DataTable
        private DataTable MailTable = null;
        private DataTable ToDoTable = null;
        private DataTable CalendarTable = null;
        private DataTable ContactTable = null;
        private DataTable GroupTable = null;
        /// ! Object for LotusNotes
        public NotesDatabase m_serverDatabase;                                       ///< Object of server ClsDatabase Class
        public NotesSession m_lotesNotesSession;                                    ///< variable for Lotus Class.

        /// <summary>
        /// Cursor fields: a walk keeps its current view and document here. getGroupTable and
        /// getCalendarTable set these fields back to null when they finish.
        /// </summary>
        public NotesDocument _DocInbox = null;
        public NotesDocument _DocSent = null;
        public NotesDocument _DocDrafts = null;
        public NotesDocument _DocTrash = null;
        public NotesDocument _DocJunk = null;

        public NotesView _InboxView = null;
        public NotesView _SentView = null;
        public NotesView _DraftsView = null;
        public NotesView _TrashView = null;
        public NotesView _JunkMailsView = null;

        public NotesView _ToDoView = null;
        public NotesDocument _DocToDo = null;

        public NotesView _CalendarView = null;
        public NotesDocument _DocCalendar = null;

        public NotesView _ContactsView = null;
        public NotesDocument _ContactsDoc = null;

        public NotesView _JournalView = null;
        public NotesDocument _JournalDoc = null;

        public NotesDocument _FolderDoc = null;

        public NotesDocument _EDocInbox = null;
        public NotesDocument _EDocSent = null;
        public NotesView _EInboxView = null;
        public NotesView _ESentView = null;

        public NotesView _GroupView = null;
        public NotesDocument _GroupDoc = null;
        public NotesDatabase _EncryptionDatabase = null;
        public NotesSession _EncryptionNotesSession = null;
        /// array list contains excluded folders by user
        private ArrayList m_arrExcludedFolders;
        /// Counter to check how many mails, contacts, calenders had been exported or not
        internal int m_iMailCnt;                                                ///< Integer type variable use in fast conversion
        internal int m_iCalenderCnt;                                            ///< Integer type variable use in fast conversion
        /// <summary>
        /// Incremented once per contact group the engine reports as saved, and shown through the
        /// status report.
        /// </summary>
        internal int m_iContactCnt;                                             ///< Integer type variable use in fast conversion
        internal int m_iTasksCnt;                                               ///< Integer type variable use in fast conversion
        internal int m_iJournalCnt;                                             ///< Integer type variable use in fast conversion
        private int m_iOtherCalender;                                            ///< Integer type variable use in fast conversion
        private int m_iOtherTask;                                                ///< Integer type variable use in fast conversion
        private int m_iOtherJournal;                                             ///< Integer type variable use in fast conversion
        private int m_iOtherContact;    

        /// <summary>
        /// Set by the four-argument constructor when Util.IsFullVersion is false; getGroupTable
        /// calls IsFullVersion itself for its limit.
        /// </summary>
        private Boolean m_isDemoVersion = false;                                  // to check demo version
        private int m_iEncryptedCalendar = 0;
        BulkNSFClass m_objNSFClass = null;                                             //NSF class for static variables
        private StatusReport m_statusReport = null;
        private ArrayList m_DXLAttachmentName = new ArrayList();
        CreateEML m_objCreateEML;
        private ExchangeService m_service;
        /// <summary>
        /// Static, so it is shared by all instances: the number of executeOtherFolders workers
        /// still running. It must already include a worker when that worker starts, or doneEvent is
        /// set too early.
        /// </summary>
        private static int m_siNumBusy;
        /// <summary>
        /// Static signal set by whichever executeOtherFolders worker brings m_siNumBusy down to
        /// zero.
        /// </summary>
        private static ManualResetEvent doneEvent;
        #endregion


        #region Function Definitions

        /// <summary>
        /// default constructor
        /// </summary>
        public NsfToPstConversion(ExportFilterOptions ExportFilter)
        {
            // Only the filter is set. The engine, status report and user id stay unset and
            // m_targetFolder keeps its default.
            m_ExportFilter = ExportFilter;
        }//end of default constructor

        public NsfToPstConversion(ExportFilterOptions ExportFilter, StatusReport p_statusReport, Office365Writer.Office365Engine p_office365Engine, string office365UserId)
        {
            m_ExportFilter = ExportFilter;
            m_statusReport = p_statusReport;
            m_office365Engine = p_office365Engine;
            m_officeUserID = office365UserId;
            // These subscriptions run before the try block, so a null p_office365Engine throws out
            // of the constructor rather than being caught.
            m_office365Engine.GetUploadRateEvent += new Office365Writer.Office365Engine.GetUploadRateDelegate(m_office365Engine_GetUploadRateEvent);
            m_office365Engine.IsBlockedAttachmentEvent += new Office365Writer.Office365Engine.IsBlockedAttachment(m_office365Engine_IsBlockedAttachmentEvent);
            m_office365Engine.IsLargeAttachmentEvent += new Office365Writer.Office365Engine.IsLargeAttachment(m_office365Engine_IsLargeAttachmentEvent);
            m_office365Engine.UnableToSaveItemEvent += new Office365Writer.Office365Engine.UnableToSaveItem(m_office365Engine_UnableToSaveItemEvent);
            // Any failure while reading the version or the setting is swallowed, and
            // m_targetFolder keeps whatever value it had reached.
            try
            {
				if (!PrinoVex.Gadgets.Util.IsFullVersion())
				{
					m_isDemoVersion = true;
				}

                // With no ArchiveTargetRootFolder setting, the default archive message root is
                // used.
                if (System.Configuration.ConfigurationManager.AppSettings["ArchiveTargetRootFolder"] != null)
                {
                    // Upper-casing makes the match case-insensitive, so "archiveRoot" becomes
                    // "ARCHIVEROOT" and selects ArchiveRoot. Any other text falls to the default
                    // case.
                    switch (System.Configuration.ConfigurationManager.AppSettings["ArchiveTargetRootFolder"].ToString().ToUpper())
                    {
                        case "MSGFOLDERROOT":
                            m_targetFolder = WellKnownFolderName.MsgFolderRoot;
                            break;
                        case "ARCHIVEROOT":
                            m_targetFolder = WellKnownFolderName.ArchiveRoot;
                            break;
                        case "ARCHIVEDELETEDITEMS":
                            m_targetFolder = WellKnownFolderName.ArchiveDeletedItems;
                            break;
                        default:
                            m_targetFolder = WellKnownFolderName.ArchiveMsgFolderRoot;
                            break;
                    }
                }
                else
                {
                    m_targetFolder = WellKnownFolderName.ArchiveMsgFolderRoot;
                }

            }
            catch
            { }
        }

        ///<summary>
        /// Function Sets the following values
        /// m_lotesNotesSession           --> session
        /// m_strNSFName             --> nsfName
        /// m_officeUserID              --> userID
        /// </summary>
        internal void passObjectValues(NotesSession session, ExchangeService service, string nsfName, string userId, string attachment)
        {
            // Must run before the get*Table methods, which use the service for folder lookups and
            // saves and put the NSF name into logs and status updates.
            try
            {

                this.m_lotesNotesSession = session;
                this.m_strNSFName = nsfName;
                this.m_officeUserID = userId;
                this.m_exchangeService = service;
                this.m_strAttachmentPath = attachment;
            }
            catch
            {

            }
        }

        
        public void convertNsfToPst(NotesSession _lotesNotesSession,
            string p_strSourceNsfPath, string p_strPathToSave,
            StatusReport p_objStatusReport, bool p_bIsUnicode, bool inlineImages)
        {
        }

        /*
         * Used to extract the other folders in the database other than Inbox, Drafts, SentItems etc.
         */
        private void executeOtherFolders(object obj)
        {
            // Timing is logged for the other-folders step only; the watch is reset after logging.
            Stopwatch otherFoldersWatch = new Stopwatch();
            try
            {
                otherFoldersWatch.Start();
                // With mail not selected, nothing is copied, but the finally block still counts
                // this worker down.
                if (m_ExportFilter.MailSelected)
                {
                    m_arrExcludedFolders = new ArrayList();
                    if (m_ExportFilter.ExcludeFoldersSelected)
                    {
                        m_arrExcludedFolders = this.getExcludedFolders(m_ExportFilter.ExcludeFolders);
                    }
                    else
                    {
                        // The marker keeps the list non-empty when no folders are excluded.
                        m_arrExcludedFolders.Add("arrayempty");
                    }

                    // For Other Folders
                    otherFoldersWatch.Start();
                    // The attachment path and the exclusion list are handed on; the walk over the
                    // remaining folders happens inside getOtherFolderTable.
                    getOtherFolderTable(m_strAttachmentPath, m_arrExcludedFolders);
                    otherFoldersWatch.Stop();
                    // Elapsed time is logged at Error level, the same level as the failures.
                    m_objLogFile.Error("getOtherFolders ::" + otherFoldersWatch.ElapsedMilliseconds.ToString());

                    otherFoldersWatch.Reset();
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToPstConversion class : executeOtherFolders() : " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
            finally
            {
                // This block runs even after an exception, so a failing worker still counts down.
                // Interlocked makes concurrent decrements atomic, so only one worker sees zero;
                // with a count of 3, the third worker to finish sets the event.
                GC.Collect();
                if (Interlocked.Decrement(ref m_siNumBusy) == 0)
                {
                    NsfToPstConversion.doneEvent.Set();
                }

            }
        }

        /// <summary>
        /// Splits on commas, trims and upper-cases each name, keeping duplicates and empty entries.
        /// " Drafts ,archive" gives DRAFTS and ARCHIVE, and "" gives one empty name. A null
        /// argument throws, which is logged, and the method returns an empty list.
        /// </summary>
        private ArrayList getExcludedFolders(string FolderNames)
        {
            // This local list shadows the field; the caller assigns the returned list to the
            // field.
            ArrayList m_arrExcludedFolders = new ArrayList();
            string[] aFolders = null;
            string Folder = null;
            try
            {
                foreach (string oneFolder in FolderNames.Split(','))
                {
                    Folder = oneFolder.Trim().ToString().ToUpper();
                    m_arrExcludedFolders.Add(Folder);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToPstConversion class : getExcludedFolders() : " + ex.Message);
                m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
            }
            return m_arrExcludedFolders;
        }

        /// <summary>
        /// Only drops references to the tables and the exclusion list. The CSV writers and Notes
        /// objects are left as they are.
        /// </summary>
        private void ReleaseAllResources()
        {           
            MailTable = null;
            ToDoTable = null;
            CalendarTable = null;
            ContactTable = null;
            GroupTable = null;
            m_arrExcludedFolders = null;
        }

        /// <summary>
        /// Builds the group table, resolves the contacts folder and then walks the "Groups" view,
        /// passing each document to addContactGroupTableData. If the view is missing, nothing is
        /// walked.
        /// </summary>
        internal void getGroupTable(NotesDatabase _Database)
        {
            try
            {
                CreateGroupTable();
                // The groups go to the contacts folder (setting "Contact") under the target root; without
                // that folder nothing is saved.
                string contactFolderName = System.Configuration.ConfigurationManager.AppSettings["Contact"];
                // The folder name comes from the "Contact" setting, or "Contacts" when that
                // setting is missing or empty, with folder class IPF.Contact under m_targetFolder.
                Folder contacts = m_office365Engine.getFolder(m_exchangeService, string.IsNullOrEmpty(contactFolderName) ? "Contacts" : contactFolderName, "IPF.Contact", m_targetFolder);
                m_saveMailInFolder = contacts == null ? null : contacts.Id;
                _GroupView = _Database.GetView("Groups");

                if (_GroupView != null)
                {
                    _GroupDoc = _GroupView.GetFirstDocument();

                    if (_GroupDoc != null)
						{
							// Counts documents handed over, whether or not they were saved, so a
							// limited version processes at most 15: the loop stops before the
							// sixteenth.
							int iCount = 0;

							while (_GroupDoc != null)
							{
								try
								{
									//to restrict groups
									if (!PrinoVex.Gadgets.Util.IsFullVersion() && iCount >= 15){
										break;
									}

									addContactGroupTableData(_GroupDoc);
									// The next document is fetched only after the current one is
									// processed. addContactGroupTableData catches its own errors,
									// so the catch below mostly sees failures from this call or
									// from the version check.
									_GroupDoc = _GroupView.GetNextDocument(_GroupDoc);
									iCount++;
								}
								catch (Exception ex)
								{
									m_objLogFile.Error("-------------" + m_strNSFName + "---------------");
									m_objLogFile.Error("NsfToPstConversion class -> getGroupTable() :Inside While Loop " + ex.Message);
									m_objLogFile.Error(" Stack Strace :: " + ex.StackTrace);
									// The walk cannot go on without the next document.
									break;
								}
							}
						}
                }
                // The cursor fields are cleared even when the view was missing or the walk stopped
                // early.
                _GroupDoc = null;
                _GroupView = null;
            }
            catch (Exception ex)
            {
				m_objLogFile.Error("-------------" + m_strNSFName + "---------------");
				
				m_objLogFile.Error("NsfToPstConversion class -> getGroupTable() : " + ex.Message);
                m_objLogFile.Error(" Stack Strace :: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Reads the group's items, flattens the list-valued ones, loads them as the only row of
        /// GroupTable, then converts that row and saves it to m_saveMailInFolder. Every
        /// single-valued item is read as element 0 without a length check, so an empty value array
        /// throws; that is logged and the group is skipped.
        /// </summary>
        private void addContactGroupTableData(NotesDocument p_groupDoc)
        {
            try
            {
				int iDocSize = 0;
				string listName = null;

                // "as string" yields null for any non-string value instead of throwing, so such
                // fields reach the row as null.
                string AvailableForDirSync = ((object[])p_groupDoc.GetItemValue("AvailableForDirSync"))[0] as string;

                string Categories=null;
                string Categories1 = null;
                string Categories2 = null;

				// Non-empty string categories are joined with commas, so "Sales", "" and "HR"
				// become "Sales,HR". All-empty gives "", and an empty item gives "".
				if (((object[])p_groupDoc.GetItemValue("Categories")).Length > 0)
				{
					Categories = ((object[])p_groupDoc.GetItemValue("Categories"))[0] as string;
					if (Categories != null)
					{//Categories is an array
						for (int i = 0; i < ((object[])p_groupDoc.GetItemValue("Categories")).Length; i++)
						{
							Categories1=((object[])p_groupDoc.GetItemValue("Categories"))[i] as string;
							if (Categories1 != null && Categories1 != "")
							{
								Categories2 = Categories2 + Categories1 + ",";
							}
						}
						if (Categories2 != null && Categories2 != "")
						{
							// This removes the trailing comma left by the join.
							Categories2 = Categories2.Remove(Categories2.Length - 1);
						}
						else
						{
							Categories2 = "";
						}
					}
					else
					{
						// The first value was not a string, so this cast gives null as well.
						Categories2 = ((object[])p_groupDoc.GetItemValue("Categories"))[0] as string;
					}
				}
				else
				{
					Categories2 = "";
				}

                string Comment = ((object[])p_groupDoc.GetItemValue("Comment"))[0] as string;
                string DisplayName = ((object[])p_groupDoc.GetItemValue("DisplayName"))[0] as string;
                string DocumentAccess = ((object[])p_groupDoc.GetItemValue("DocumentAccess"))[0] as string;
                string dspAdmin = ((object[])p_groupDoc.GetItemValue("dspAdmin"))[0] as string;
                string dspCategory = ((object[])p_groupDoc.GetItemValue("dspCategory"))[0] as string;
                string dspDesc = ((object[])p_groupDoc.GetItemValue("dspDesc"))[0] as string;
                string dspMembers = ((object[])p_groupDoc.GetItemValue("dspMembers"))[0] as string;
                string dspOwners = ((object[])p_groupDoc.GetItemValue("dspOwners"))[0] as string;
                string dspSync = ((object[])p_groupDoc.GetItemValue("dspSync"))[0] as string;
                string Form = ((object[])p_groupDoc.GetItemValue("Form"))[0] as string;
                string GroupTitle = ((object[])p_groupDoc.GetItemValue("GroupTitle"))[0] as string;
                string GroupType = ((object[])p_groupDoc.GetItemValue("GroupType"))[0] as string;
                string ISNEWDOC = ((object[])p_groupDoc.GetItemValue("ISNEWDOC"))[0] as string;
                string ListDescription = ((object[])p_groupDoc.GetItemValue("ListDescription"))[0] as string;
                listName = ((object[])p_groupDoc.GetItemValue("ListName"))[0] as string;
                // Strips "CN=" and "O=" wherever they occur, so "CN=Sales/O=Org" becomes
                // "Sales/Org". A null ListName throws here and the group is skipped.
                listName = listName.Replace("CN=", "");
                listName = listName.Replace("O=", "");
                string ListAdmin = ((object[])p_groupDoc.GetItemValue("ListAdmin"))[0] as string;
                string Members = null;
                string Members1 = null;
                string Members2 = null;
                // Each non-empty string member is cut at its first '/' with "CN=" removed, and the
                // results are joined with semicolons. "CN=User One/O=Org" and "Team" give "User
                // One;Team".
                if (((object[])p_groupDoc.GetItemValue("Members")).Length > 0)
                {
					Members1 = ((object[])p_groupDoc.GetItemValue("Members"))[0] as string;
                    if (Members1 != null)
                    {//Members is an array
                        for (int i = 0; i < ((object[])p_groupDoc.GetItemValue("Members")).Length; i++)
                        {
                            Members2 = ((object[])p_groupDoc.GetItemValue("Members"))[i] as string;
                            if (Members2 != null && Members2 != "")
                            {
                                char[] sep = { '/' };
                                string[] wordArray = Members2.Split(sep);
                                string str_was = wordArray[0];
                                str_was = str_was.Replace("CN=", "");
                                Members = Members + str_was + ";";
                            }
                        }
                        if (Members != null && Members != "")
                        {
                            // This removes the trailing semicolon.
                            Members = Members.Remove(Members.Length - 1);
                        }
                        else
                        {
                            Members = "";
                        }
                    }
                    else
                    {
                        Members = ((object[])p_groupDoc.GetItemValue("Members"))[0] as string;
                    }
                }
                else
                {
                    Members = "";
                }
                string mnote = ((object[])p_groupDoc.GetItemValue("MNOTE"))[0] as string;
                string SavedUpdate = ((object[])p_groupDoc.GetItemValue("SavedUpdate"))[0] as string;
                string Type = ((object[])p_groupDoc.GetItemValue("Type"))[0] as string;

                try
                {
                    // If reading the size fails, it stays 0 and conversion goes on.
                    iDocSize = p_groupDoc.Size;
                }
                catch (Exception)
                { }

                System.Data.DataRowCollection dataRowCollection = GroupTable.Rows;
                // A row left by a call that failed before its removal below is dropped first.
                dataRowCollection.Clear();

                //Fill dataTable with LotusData
                dataRowCollection.Add(0, "Contacts", "Contacts", AvailableForDirSync, Categories2, Comment, DisplayName, DocumentAccess, dspAdmin, dspCategory, dspDesc, dspMembers, dspOwners, dspSync, Form, GroupTitle, GroupType, ISNEWDOC, ListDescription, listName, ListAdmin, Members, mnote, SavedUpdate, Type, "False");

                // Each row is removed at the end of this method, or before the next row is added
                // when a failure skipped that, so the table holds at most this one row and index
                // 0 is always the row just added.
                DataRow dataRow = GroupTable.Rows[0];

                if (dataRow != null)
                {
                    // The row and document size are mapped to the property object the engine
                    // saves.
                    m_contactGroupProperties = new ConvertToOffice365WriterObject().convertContactGroupProperties(dataRow, iDocSize);

                    //add contact group to Office 365
                    if (m_saveMailInFolder != null && m_contactGroupProperties != null && m_office365Engine.saveContactGroup(m_exchangeService, m_saveMailInFolder, m_contactGroupProperties))
                    {
                        m_iContactCnt++;
                        // The new count and the NSF name go to updateContactsStatus through
                        // m_statusReport.Invoke.
                        m_statusReport.Invoke(new UpdateContactDelegate(updateContactsStatus), m_iContactCnt.ToString(), m_strNSFName);
                    }
                    // The row is removed whether or not the save succeeded. It stays only when
                    // conversion or saving throws.
                    GroupTable.Rows.Remove(dataRow);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToPstConversion class -> addContactGruopTableData() : " + ex.Message);
                m_objLogFile.Error(" Stack Strace :: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Parent_Id is typed int and every other column string, and addContactGroupTableData's
        /// values must match this order and these types.
        /// </summary>
        private void CreateGroupTable()
        {
            try
            {
                GroupTable = new DataTable();

                //Create DataTable Columns
                GroupTable.Columns.Add("Parent_Id", typeof(int));       				/// Column to identify folders
                GroupTable.Columns.Add("Folder_Name", typeof(string));                      /// Column to get folder name
                GroupTable.Columns.Add("Folder_Path", typeof(string));                      /// Column to get absoulute path of folder contents

                GroupTable.Columns.Add("AvailableForDirSync", typeof(string));
                GroupTable.Columns.Add("Categories", typeof(string));
                GroupTable.Columns.Add("Comment", typeof(string));
                GroupTable.Columns.Add("DisplayName", typeof(string));
                GroupTable.Columns.Add("DocumentAccess", typeof(string));
                GroupTable.Columns.Add("dspAdmin", typeof(string));
                GroupTable.Columns.Add("dspCategory", typeof(string));
                GroupTable.Columns.Add("dspDesc", typeof(string));
                GroupTable.Columns.Add("dspMembers", typeof(string));
                GroupTable.Columns.Add("dspOwners", typeof(string));
                GroupTable.Columns.Add("dspSync", typeof(string));
                GroupTable.Columns.Add("Form", typeof(string));
                GroupTable.Columns.Add("GroupTitle", typeof(string));
                GroupTable.Columns.Add("GroupType", typeof(string));
                GroupTable.Columns.Add("ISNEWDOC", typeof(string));
                GroupTable.Columns.Add("ListDescription", typeof(string));
                GroupTable.Columns.Add("ListName", typeof(string));
                GroupTable.Columns.Add("ListAdmin", typeof(string));
                GroupTable.Columns.Add("Members", typeof(string));
                GroupTable.Columns.Add("MNOTE", typeof(string));
                GroupTable.Columns.Add("SavedUpdate", typeof(string));
                GroupTable.Columns.Add("Type", typeof(string));
                GroupTable.Columns.Add("Empty", typeof(string));
            }
            catch (Exception ex)
            {
                // On failure a message box is shown and must be dismissed before the error is
                // logged; GroupTable may then have only some of its columns.
                MessageBox.Show(" NsfToPstConversion    -> createGroupTable()  On " + ex.StackTrace + ex.Message);
                m_objLogFile.Error("NsfToPstConversion  -> createGroupTable() :  On " + ex.StackTrace + ex.Message);
            }
        }

        private void insertCalendarData(NotesView calendarView, NotesDocument docCalendarDoc, string attachmentPath)
        {
            int cnt = 0;

            try
            {
                // Walks the calendar documents starting from the one passed in and hands each to
                // addCalendarTableData, which releases it; so the next one is fetched first.
                while (docCalendarDoc != null)
                {
                    cnt++;
                    NotesDocument nextCalendarDoc = calendarView.GetNextDocument(docCalendarDoc);
                    addCalendarTableData(docCalendarDoc, attachmentPath);
                    docCalendarDoc = nextCalendarDoc;
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the whole walk, so the remaining calendar documents are not
                // processed.
                m_objLogFile.Error("NsfToPstConversion class -> insertCalendarData() :  On " + ex.StackTrace + ex.Message);
            }
        }

        /// <summary>
        /// Copies the calendar view into the "Calendar" folder under the target root: one appointment
        /// per entry (a repeating one once, by its ApptUNID).
        /// </summary>
        internal void getCalendarTable(string attachmentPath)
        {
            try
            {
                CreateCalendarTable();
                m_objListOfAppt = new ArrayList();
                // The folder name "Calendar" is fixed, unlike the configurable contacts name, and
                // the class is IPF.Appointment under m_targetFolder.
                Folder calendar = m_office365Engine.getFolder(m_exchangeService, "Calendar", "IPF.Appointment", m_targetFolder);
                m_saveMailInFolder = calendar == null ? null : calendar.Id;
                // The walk runs only when both the view and the target folder exist. Otherwise
                // only the cursor fields are cleared.
                _CalendarView = m_serverDatabase.GetView("($Calendar)");
                if (_CalendarView != null && m_saveMailInFolder != null)
                {
                    _DocCalendar = _CalendarView.GetFirstDocument();
                    insertCalendarData(_CalendarView, _DocCalendar, attachmentPath);
                }
                _DocCalendar = null;
                _CalendarView = null;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NsfToPstConversion class -> getCalendarTable() : " + ex.Message);
                m_objLogFile.Error(" Stack Strace :: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// The calendar table: one column per value addCalendarTableData adds, in its order. The
        /// columns take any type, so the dates and numbers keep theirs.
        /// </summary>
        private void CreateCalendarTable()
        {
            CalendarTable = new DataTable();
            foreach (string column in new string[] { "Parent_Id", "Folder_Name", "Folder_Path", "AppointmentType", "ApptUNID", "Body",
                "bodyFormat", "AltChair", "Categories", "Chair", "PublicAccess", "BusyPriority", "Subject", "ConferenceCallInfo",
                "dispAlarms", "dispAlarmsRd", "dispAppointmentType", "DispDuration", "dispDuration_1", "dispRepeatAdjust",
                "dispRepeatDateList", "dispRepeateDates", "dispRepeateText", "dispRestrictAttendence", "Encrypt", "EndDate",
                "EndDateTime", "EndTimeZone", "EnterBlindCopyTo", "EnterCopyTo", "EnterSendTo", "Form", "From", "Location", "Notes",
                "OnlineLocation", "OnlineMeeting", "OnlinePlace", "Resources", "ReturnReceipt", "StartDate", "STARTDATETIME",
                "StartTime", "StartTimeZone", "AltFYINames", "AltOptionalNames", "AltRequiredNames", "UpdateSeq", "BlindCopyTo",
                "CopyTo", "DeliveryReport", "dispRepeateDateList", "dispNum", "EndTime", "INetBlindCopyTo", "INetCopyTo",
                "INetSendTo", "IsExternal", "MeetingPassword", "MeetingType", "OrgRepeat", "Presenters", "RepeatAdjust", "RepeatFor",
                "RepeatForUnit", "RepeatHow", "RepeatInterval", "Repeats", "RepeatStartDate", "RepeatUnit", "RepeatUntil",
                "RepeatWeekends", "SendTo", "Empty", "Attachments", "LastDate", "CalendarDateTime", "CalendarEndDateTime",
                "RepeatInstanceDate", "LastRepeatInstanceDate", "Alarms", "AlarmOffset", "OrgConfidential" })
            {
                // Object-typed columns store each value without conversion, so a DateTime stays a
                // DateTime.
                CalendarTable.Columns.Add(column, typeof(object));
            }
        }

        /// <summary>
        /// The mail table: the columns of addIntoBlankMailTable's rows (the layout BulkNSFClass uses too).
        /// </summary>
        private void CreateMailTable()
        {
            MailTable = new DataTable();
            foreach (string column in new string[] { "Parent_Id", "Folder_Name", "Folder_Path", "Received", "MIME_Version", "In_Reply_To",
                "References", "DeliveredDate", "form", "From", "AltFrom", "Logo", "dLogo", "UseApplet", "DefaultMailSaveOptions",
                "Query_String", "ExpandPersonalGroup", "SendTo", "CopyTo", "BlindCopyTo", "ConfidentialString", "Encrypt", "Sign",
                "EnterSendTo", "EnterCopyTo", "EnterBlindCopyTo", "Subject", "Body", "bodyFormat", "Size", "Empty", "Attachments",
                "Verifier", "UniversalID", "Signer", "NotesURL", "NameOfProfile", "Key", "HttpURL", "Author", "EncryptionKey",
                "IsProfile", "IsNewNote", "IsEncrypted", "IsDeleted", "IsSigned", "IsResponse", "HasEmbedded", "IsUIDocOpen", "IsValid",
                "SentByAgent", "SaveMessageOnSend", "SignOnSend", "FTSearchScore", "DeliveryPriority", "FlagStatus", "ReturnReceiptStatus" })
            {
                // Object-typed, like the calendar columns, so each value keeps its own type.
                MailTable.Columns.Add(column, typeof(object));
            }
        }
        #endregion
    }
}
