/*
 * Writes one NSF mailbox, already read into the data tables of a BulkNSFClass, into a new PST file
 * through Redemption, and shows its progress on a StatusReport form. exportToPSTFile resets the
 * per-mailbox state, has createNewPST open a PST store in a new RDOSession, then runs
 * createFolders. createFolders writes mails, contacts, calendar entries and tasks in that order,
 * switching the matching column of the mailbox's grid row from processing to complete around each
 * kind. Mails go into folders rebuilt from their folder paths by getPstFolder; the other kinds go
 * through writeItems into the store's default folder of that kind, with one fill method per kind.
 * The written counts, kept in instance fields, are copied by removeRowStatus to the completed grid
 * and the report table, after which the session is logged off and the extracted attachment folder
 * is deleted.
 */
using Microsoft.Exchange.WebServices.Data;
using Microsoft.Win32;
using Redemption;
using PrinoVex.ExchangeArchive.Properties;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;

namespace PrinoVex.ExchangeArchive
{
    /// <summary>
    /// Bulk export class that reports the per-mailbox progress and item counts (mails, calenders, contacts, tasks) in the status report
    /// </summary>
    class BulkExportToPST {

        /// <summary>
        /// The counts are instance fields, reset at the start of each export, so a table that is null
        /// for a later mailbox counts 0 for it.
        /// </summary>
        int m_iMailCnt;

        /// <summary>
        /// Calendar entries written for the current mailbox: the calendar table's row count minus
        /// m_iEmptyCalenderCnt.
        /// </summary>
        int m_iCalenderCnt;

        /// <summary>
        /// Contacts written for the current mailbox: the contacts table's row count minus
        /// m_iEmptyContactCnt.
        /// </summary>
        int m_iContactCnt;

        /// <summary>
        /// Tasks written for the current mailbox: the to-do table's row count minus
        /// m_iEmptyTaskCnt.
        /// </summary>
        int m_iTasksCnt;

        /// <summary>
        /// Mail rows not written: placeholders, rows over the demo limit and rows that failed.
        /// writeMails resets it to 0 before counting.
        /// </summary>
        int m_iEmptyMailCnt;

        /// <summary>
        /// Contact rows not written, as returned by writeItems for the contacts table.
        /// </summary>
        int m_iEmptyContactCnt;

        /// <summary>
        /// Calendar rows not written, as returned by writeItems for the calendar table.
        /// </summary>
        int m_iEmptyCalenderCnt;

        /// <summary>
        /// Task rows not written, as returned by writeItems for the to-do table.
        /// </summary>
        int m_iEmptyTaskCnt;

        /// <summary>
        /// createFolders sizes this array from CountSelection, one slot per selected mailbox.
        /// </summary>
        private ManualResetEvent[] m_EventsControl;

        /// <summary>
        /// Supplies the source tables, the NSF file name and the attachment folder of the mailbox
        /// being exported; it is set by exportToPSTFile before any writer runs.
        /// </summary>
        private BulkNSFClass m_objNSFClass;

        /// <summary>
        /// The form whose grids and report table are updated. All updates are marshalled to its
        /// thread through Invoke.
        /// </summary>
        StatusReport m_objStatusReport;

        /// <summary>
        /// The session holding the PST of the export, made by createNewPST.
        /// </summary>
        private RDOSession m_objRDOSession;

        /// <summary>
        /// The store every folder and item is written into. createNewPST sets it, so it must run
        /// before getPstFolder or writeItems.
        /// </summary>
        private RDOPstStore m_objPstStore;

        /// <summary>
        /// The demo version writes at most 15 mails per folder.
        /// </summary>
        private bool m_bIsDemoVersion = !PrinoVex.Gadgets.Util.IsFullVersion();


        /// <summary>
        /// Delegate method for update grid status - mails
        /// </summary>
        /// <param name="strStatus"></param>
        /// <param name="strMailboxName"></param>
        public delegate void UpdateMailDelegate(string strStatus, string strMailboxName);

        /// <summary>
        /// Delegate method for update grid status - Contacts
        /// </summary>
        /// <param name="strStatus"></param>
        /// <param name="strMailboxName"></param>
        public delegate void UpdateContactDelegate(string strStatus, string strMailboxName);

        /// <summary>
        /// Delegate method for update grid status - Calenders
        /// </summary>
        /// <param name="strStatus"></param>
        /// <param name="strMailboxName"></param>
        public delegate void UpdateCalenderDelegate(string strStatus, string strMailboxName);

        /// <summary>
        /// Delegate method for update grid status - Tasks
        /// </summary>
        /// <param name="strStatus"></param>
        /// <param name="strMailboxName"></param>
        public delegate void UpdateTasksDelegate(string strStatus, string strMailboxName);

        /// <summary>
        /// Delegate method for remove row from - grid status
        /// </summary>
        /// <param name="strMailboxName"></param>
        public delegate void RemoveRowDelegate(string strMailboxName);

        /// <summary>
        /// logFile object object for log file
        /// </summary>
        public static log4net.ILog m_objLogFile = log4net.LogManager.GetLogger("BulkExportToPST class");

        /// <summary>
        /// collection of unique folder names, of all child folders in mailbox
        /// </summary>
        ArrayList m_objFolderList;

        /// <summary>
        /// Constructor
        /// </summary>
        public BulkExportToPST()
        {
            // The list is created once here and cleared by exportToPSTFile, so one instance can
            // export several mailboxes one after another.
            m_objFolderList = new ArrayList();
        }
        /// <summary>
        /// Method to export the mailbox, update its status and delete the temporary attachment folder
        /// </summary>
        /// <param name="strPstPath"></param>
        /// <param name="p_objNSFClass"></param>
        /// <param name="p_objStatusReport"></param>
        public void exportToPSTFile(string strPstPath, BulkNSFClass p_objNSFClass, StatusReport p_objStatusReport)
        {
            Stopwatch objWatch = new Stopwatch();
            try
            {
                m_objStatusReport = p_objStatusReport;

                // The instance can be reused for several mailboxes, so the folder list and the
                // counts are emptied at the start of each export.
                m_objFolderList.Clear();
                m_iMailCnt = m_iContactCnt = m_iCalenderCnt = m_iTasksCnt = 0;

                m_objNSFClass = p_objNSFClass;

                string fName = System.IO.Path.GetFileNameWithoutExtension(strPstPath);

                string strPaths = p_objNSFClass.attachmentPath;
                Object outResult = new Object();

                // The store must exist before createFolders, because every writer reaches it
                // through m_objPstStore.
                createNewPST(strPstPath, p_objNSFClass.strNSFName);

                objWatch.Start();
                createFolders();
                objWatch.Stop();
                // Logging off only after all four kinds are written ends the session that holds
                // the PST open.
                m_objRDOSession.Logoff();

                // The attachment folder is deleted recursively only after the PST is written,
                // because addAttachments reads the extracted files from it while the items are
                // saved.
                if (strPaths != null)
                {
                    System.IO.Directory.Delete(strPaths, true);
                }
            }
            catch (System.Exception exp)
            {
                m_objLogFile.Error("BulkExportToPST class : exportToPSTFile :  On " + exp.StackTrace + exp.Message);

            }

        }

        /// <summary>
        /// To create pst file
        /// </summary>
        /// <param name="p_strDestPstPath"></param>
        /// <param name="p_strNSFName"></param>
        private void createNewPST(string p_strDestPstPath, string p_strNSFName)
        {
            string strPstName = System.IO.Path.GetFileNameWithoutExtension(p_strNSFName);
            // An existing PST is kept: the new one is named "name(1)", "name(2)", ... as
            // NsfToPstConversion.getNewPstName does.
            if (File.Exists(Path.Combine(p_strDestPstPath, strPstName + ".pst")))
            {
                // The copy numbers 1 to 99 are tried in turn, and the first free one is taken. For
                // example, if "box.pst" and "box(1).pst" both exist, the name becomes "box(2)".
                for (int copyNumber = 1; copyNumber < 100; copyNumber++)
                {
                    if (!File.Exists(Path.Combine(p_strDestPstPath, strPstName + "(" + copyNumber + ").pst")))
                    {
                        strPstName = strPstName + "(" + copyNumber + ")";
                        break;
                    }
                }
            }
            m_objRDOSession = new RDOSession();
            // The display name given to the store is the same file name without extension,
            // including any copy suffix.
            m_objPstStore = m_objRDOSession.LogonPstStore(Path.Combine(p_strDestPstPath, strPstName + ".pst"), 1, strPstName);
        }

        /// <summary>
        /// The PST folder of an NSF folder path (the reader names the mail folders with the Folder Mapping names,
        /// e.g. "Inbox", "Sent Items"; a user folder keeps its path, e.g. "Projects\\2010"), made when missing.
        /// </summary>
        private RDOFolder getPstFolder(string p_strFolderPath)
        {
            // The path is resolved from the top of the personal folders, so a name without a
            // backslash becomes a direct child of IPMRootFolder.
            RDOFolder objParent = m_objPstStore.IPMRootFolder;
            string strFolderName = p_strFolderPath;
            if (p_strFolderPath.Contains("\\"))
            {
                // For "Projects\\2010", the recursive call resolves or makes "Projects" under the
                // root first, and then "2010" is looked up under it. Each level is made at most
                // once, because later calls find it by name.
                strFolderName = p_strFolderPath.Substring(p_strFolderPath.LastIndexOf('\\') + 1);
                objParent = getPstFolder(p_strFolderPath.Substring(0, p_strFolderPath.LastIndexOf('\\')));
            }
            RDOFolder objFolder = objParent.Folders.Item(strFolderName);
            if (objFolder == null)
            {
                objFolder = objParent.Folders.Add(strFolderName);
                // The full path, not the leaf name, is recorded, and only for folders made by this
                // call. This keeps the list to unique paths.
                m_objFolderList.Add(p_strFolderPath);
            }
            return objFolder;
        }

        /// <summary>
        /// Writes the mails of objMailTable into their PST folders. A placeholder row (Empty "True") only makes its
        /// folder; rows not written (placeholders, over the demo limit, failed) are counted in m_iEmptyMailCnt.
        /// </summary>
        private void writeMails()
        {
            // Counts the mails already saved into each folder path; the demo limit is checked
            // against it.
            Hashtable objFolderCnt = new Hashtable();
            m_iEmptyMailCnt = 0;
            foreach (DataRow objRow in m_objNSFClass.objMailTable.Rows)
            {
                try
                {
                    string strFolderPath = objRow["Folder_Path"].ToString();
                    // The folder is resolved before the placeholder check, so a placeholder row
                    // still creates its folder even though it adds no item.
                    RDOFolder objFolder = getPstFolder(strFolderPath);
                    // A path not yet in the table has written nothing so far and starts at 0.
                    int iFolderCnt = objFolderCnt.ContainsKey(strFolderPath) ? (int)objFolderCnt[strFolderPath] : 0;
                    // In the demo version, a folder with 20 mail rows gets 15 mails saved; the
                    // other 5 rows add to m_iEmptyMailCnt, so the mail count reported for it is
                    // 15.
                    if (objRow["Empty"].ToString().ToUpper() == "TRUE" || (m_bIsDemoVersion && iFolderCnt >= 15))
                    {
                        m_iEmptyMailCnt++;
                        continue;
                    }
                    RDOMail objMail = objFolder.Items.Add("IPM.Note");
                    objMail.Subject = objRow["Subject"].ToString();
                    objMail.Body = objRow["Body"].ToString();
                    objMail.SenderName = objRow["From"].ToString();
                    objMail.SenderEmailAddress = objRow["From"].ToString();
                    // The reader joins the recipients with commas; Outlook separates them with semicolons.
                    objMail.To = string.Join("; ", getMemberList(objRow["SendTo"].ToString().Replace(',', ';')));
                    objMail.CC = string.Join("; ", getMemberList(objRow["CopyTo"].ToString().Replace(',', ';')));
                    objMail.BCC = string.Join("; ", getMemberList(objRow["BlindCopyTo"].ToString().Replace(',', ';')));
                    // The type test keeps a DBNull value from being cast. A MinValue date leaves
                    // the item's own sent and received times in place.
                    if (objRow["DeliveredDate"] is DateTime && (DateTime)objRow["DeliveredDate"] != DateTime.MinValue)
                    {
                        objMail.SentOn = (DateTime)objRow["DeliveredDate"];
                        objMail.ReceivedTime = (DateTime)objRow["DeliveredDate"];
                    }
                    // DeliveryPriority holds 0 low, 1 normal, 2 high, as Importance does.
                    objMail.Importance = Convert.ToInt32(objRow["DeliveryPriority"] is DBNull ? 1 : objRow["DeliveryPriority"]);
                    objMail.UnRead = false;
                    // The mail table must have an Attachments column. Reading it otherwise throws,
                    // and the row is counted as not written.
                    addAttachments(objMail, objRow["Attachments"]);
                    objMail.Save();
                    // The folder count goes up only after Save succeeds, so rows that failed do
                    // not use up the demo limit of 15.
                    objFolderCnt[strFolderPath] = iFolderCnt + 1;
                }
                catch (System.Exception exp)
                {
                    // A row that throws at any step is counted as not written, and the loop goes
                    // on with the next row.
                    m_iEmptyMailCnt++;
                    m_objLogFile.Error("BulkExportToPST class : writeMails :  On " + exp.StackTrace + exp.Message);
                }
            }
        }

        /// <summary>
        /// Copies the fields of one row onto a new item. writeItems calls it after creating the
        /// item and before adding attachments and saving.
        /// </summary>
        private delegate void FillItemDelegate(RDOMail p_objItem, DataRow p_objRow);

        /// <summary>
        /// Writes the rows of the contacts, calendar or to-do table into the PST folder of that kind; returns the
        /// number of rows not written (placeholders with Empty "True", failures).
        /// </summary>
        private int writeItems(DataTable p_objTable, rdoDefaultFolders p_folderType, FillItemDelegate p_fillItem)
        {
            int iNotWritten = 0;
            // Every row of the table goes into this one default folder, whatever folder path the
            // row may hold.
            RDOFolder objFolder = m_objPstStore.GetDefaultFolder(p_folderType);
            foreach (DataRow objRow in p_objTable.Rows)
            {
                try
                {
                    if (objRow["Empty"].ToString().ToUpper() == "TRUE")
                    {
                        iNotWritten++;
                        continue;
                    }
                    // The item is created without a message class. The fill method casts it to the
                    // item type of that folder, so a cast that does not hold throws and the row
                    // counts as not written.
                    RDOMail objItem = objFolder.Items.Add();
                    p_fillItem(objItem, objRow);
                    // Attachments are read only when the table has that column, so a table without
                    // it still gets its items saved.
                    if (p_objTable.Columns.Contains("Attachments"))
                    {
                        addAttachments(objItem, objRow["Attachments"]);
                    }
                    objItem.Save();
                }
                catch (System.Exception exp)
                {
                    iNotWritten++;
                    m_objLogFile.Error("BulkExportToPST class : writeItems :  On " + exp.StackTrace + exp.Message);
                }
            }
            return iNotWritten;
        }

        /// <summary>
        /// Fills a contact from the row. A Birthday value that is not a DateTime makes the cast
        /// throw, and writeItems counts that row as not written.
        /// </summary>
        private void fillContact(RDOMail p_objItem, DataRow p_objRow)
        {
            RDOContactItem objContact = (RDOContactItem)p_objItem;
            // FullName holds the hierarchical name first and the common name last.
            string[] arrNames = getMemberList(p_objRow["FullName"].ToString());
            // The last entry of the ';'-separated list is used. For example, "a;b" gives "b", and
            // a value with no ';' is used whole.
            objContact.FullName = arrNames[arrNames.Length - 1];
            objContact.Subject = objContact.FullName;
            objContact.FirstName = p_objRow["FirstName"].ToString();
            objContact.MiddleName = p_objRow["MiddleInitial"].ToString();
            objContact.LastName = p_objRow["LastName"].ToString();
            objContact.CompanyName = p_objRow["CompanyName"].ToString();
            objContact.JobTitle = p_objRow["JobTitle"].ToString();
            objContact.Department = p_objRow["Department"].ToString();
            // The internet address is preferred; MailAddress is used only when the internet
            // address is empty.
            objContact.Email1Address = p_objRow["InternetAddress"].ToString() != "" ? p_objRow["InternetAddress"].ToString() : p_objRow["MailAddress"].ToString();
            objContact.BusinessTelephoneNumber = p_objRow["OfficePhoneNumber"].ToString();
            objContact.HomeTelephoneNumber = p_objRow["PhoneNumber"].ToString();
            objContact.MobileTelephoneNumber = p_objRow["CellPhoneNumber"].ToString();
            objContact.BusinessFaxNumber = p_objRow["OfficeFAXPhoneNumber"].ToString();
            // Empty parts are dropped before joining. For example, street "Main St", an empty
            // city, state "CA", zip "123" and an empty country give "Main St, CA, 123".
            objContact.BusinessAddress = string.Join(", ", new string[] { p_objRow["OfficeStreetAddress"].ToString(), p_objRow["OfficeCity"].ToString(), p_objRow["OfficeState"].ToString(), p_objRow["OfficeZip"].ToString(), p_objRow["OfficeCountry"].ToString() }.Where(a => a != "").ToArray());
            objContact.HomeAddress = string.Join(", ", new string[] { p_objRow["StreetAddress"].ToString(), p_objRow["City"].ToString(), p_objRow["State"].ToString(), p_objRow["Zip"].ToString(), p_objRow["Country"].ToString() }.Where(a => a != "").ToArray());
            objContact.WebPage = p_objRow["WebSite"].ToString();
            objContact.Categories = p_objRow["Categories"].ToString();
            objContact.Body = p_objRow["Comment"].ToString();
            if ((DateTime)p_objRow["Birthday"] != DateTime.MinValue)
            {
                objContact.Birthday = (DateTime)p_objRow["Birthday"];
            }
        }

        /// <summary>
        /// Fills an appointment from a calendar row. Each date column read here must hold a
        /// DateTime, because the casts throw on DBNull.
        /// </summary>
        private void fillAppointment(RDOMail p_objItem, DataRow p_objRow)
        {
            RDOAppointmentItem objAppointment = (RDOAppointmentItem)p_objItem;
            objAppointment.Subject = p_objRow["Subject"].ToString();
            objAppointment.Body = p_objRow["Body"].ToString();
            objAppointment.Location = p_objRow["Location"].ToString();
            objAppointment.Categories = p_objRow["Categories"].ToString();
            objAppointment.Organizer = p_objRow["Chair"].ToString();
            objAppointment.RequiredAttendees = string.Join("; ", getMemberList(p_objRow["SendTo"].ToString()));
            // STARTDATETIME and EndDateTime are used when set; otherwise the date-only StartDate
            // and EndDate stand in. MinValue counts as not set.
            objAppointment.Start = (DateTime)p_objRow["STARTDATETIME"] != DateTime.MinValue ? (DateTime)p_objRow["STARTDATETIME"] : (DateTime)p_objRow["StartDate"];
            objAppointment.End = (DateTime)p_objRow["EndDateTime"] != DateTime.MinValue ? (DateTime)p_objRow["EndDateTime"] : (DateTime)p_objRow["EndDate"];
            // AppointmentType 1 (anniversary) and 2 (all day event) take whole days.
            objAppointment.AllDayEvent = p_objRow["AppointmentType"].ToString() == "1" || p_objRow["AppointmentType"].ToString() == "2";
            if (p_objRow["Repeats"].ToString() == "1")
            {
                // The pattern is taken after Start is assigned, because the weekly, monthly and
                // yearly cases read the day from Start.
                RDORecurrencePattern objPattern = objAppointment.GetRecurrencePattern();
                switch (p_objRow["RepeatUnit"].ToString().ToUpper())
                {
                    case "D":
                        objPattern.RecurrenceType = rdoRecurrenceType.rdoRecursDaily;
                        break;
                    case "W":
                        objPattern.RecurrenceType = rdoRecurrenceType.rdoRecursWeekly;
                        // The bit index is the DayOfWeek value, with Sunday as 0. An appointment
                        // starting on a Wednesday (3) gives a mask of 1 << 3 = 8.
                        objPattern.DayOfWeekMask = 1 << (int)objAppointment.Start.DayOfWeek;
                        break;
                    case "Y":
                        objPattern.RecurrenceType = rdoRecurrenceType.rdoRecursYearly;
                        objPattern.MonthOfYear = objAppointment.Start.Month;
                        objPattern.DayOfMonth = objAppointment.Start.Day;
                        break;
                    // Any unit other than D, W or Y, including an empty one, is treated as monthly
                    // on the start day.
                    default:
                        objPattern.RecurrenceType = rdoRecurrenceType.rdoRecursMonthly;
                        objPattern.DayOfMonth = objAppointment.Start.Day;
                        break;
                }
                int iInterval;
                // A RepeatInterval of "3" gives 3, while an empty value, text that is not a
                // number, 0 or a negative number gives 1.
                objPattern.Interval = int.TryParse(p_objRow["RepeatInterval"].ToString(), out iInterval) && iInterval > 0 ? iInterval : 1;
                // The time part is dropped from the date. Without a RepeatStartDate, the series
                // starts on the appointment's own start date.
                objPattern.PatternStartDate = ((DateTime)p_objRow["RepeatStartDate"] != DateTime.MinValue ? (DateTime)p_objRow["RepeatStartDate"] : objAppointment.Start).Date;
                // Without a RepeatUntil date, no end date is set on the pattern.
                if ((DateTime)p_objRow["RepeatUntil"] != DateTime.MinValue)
                {
                    objPattern.PatternEndDate = ((DateTime)p_objRow["RepeatUntil"]).Date;
                }
            }
        }

        /// <summary>
        /// Fills a task from a to-do row. The start and due dates are set only when they are not
        /// MinValue, so an empty date keeps the task's own default.
        /// </summary>
        private void fillTask(RDOMail p_objItem, DataRow p_objRow)
        {
            RDOTaskItem objTask = (RDOTaskItem)p_objItem;
            objTask.Subject = p_objRow["Subject"].ToString();
            objTask.Body = p_objRow["Body"].ToString();
            objTask.Categories = p_objRow["Categories"].ToString();
            objTask.Owner = p_objRow["Chair"].ToString();
            if ((DateTime)p_objRow["StartDate"] != DateTime.MinValue)
            {
                objTask.StartDate = (DateTime)p_objRow["StartDate"];
            }
            if ((DateTime)p_objRow["DueDate"] != DateTime.MinValue)
            {
                objTask.DueDate = (DateTime)p_objRow["DueDate"];
            }
            // Notes importance 1 high, 2 normal, 3 low; Outlook 2 high, 1 normal, 0 low.
            objTask.Importance = p_objRow["Importance"].ToString() == "1" ? 2 : p_objRow["Importance"].ToString() == "3" ? 0 : 1;
        }

        /// <summary>
        /// Attaches the files the reader extracted (their paths joined with ";").
        /// </summary>
        private void addAttachments(RDOMail p_objItem, object p_objAttachPaths)
        {
            // The three checks cover a missing column value, a null value and an empty list. Each
            // of them leaves the item without attachments.
            if (p_objAttachPaths is DBNull || p_objAttachPaths == null || p_objAttachPaths.ToString() == "")
            {
                return;
            }
            foreach (string strAttachPath in getAttachmentPaths(p_objAttachPaths.ToString()))
            {
                // A path that does not exist on disk is skipped without any log entry, and the
                // remaining paths are still attached.
                if (File.Exists(strAttachPath))
                {
                    p_objItem.Attachments.Add(strAttachPath);
                }
            }
        }

        /// <summary>
        /// To seprate attachment paths
        /// </summary>
        /// <param name="p_strAttachPaths"></param>
        /// <returns></returns>
        private string[] getAttachmentPaths(string p_strAttachPaths)
        {
            // The result is null only if splitting throws; a non-empty list gives one entry per
            // ';'-separated part.
            string[] arrAttachPaths = null;
            try
            {

                arrAttachPaths = p_strAttachPaths.Split(';');
            }
            catch (System.Exception exp)
            {
                m_objLogFile.Error("BulkExportToPST class : getAttachmentPaths :  On " + exp.StackTrace + exp.Message);

            }
            return arrAttachPaths;

        }
        /// <summary>
        /// To update the status grid for mails, contacts, calenders and tasks and record their counts
        /// </summary>
        private void createFolders()
        {
            Stopwatch objWatch = new Stopwatch();
            objWatch.Start();
            try
            {
                string[] strFileExt = null;

                strFileExt = m_objNSFClass.strNSFName.Split('\\');
                string strLastPart = strFileExt[strFileExt.Length - 1];

                string strNSFName = System.IO.Path.GetFileNameWithoutExtension(m_objNSFClass.strNSFName);
                // The array gets one slot per selected mailbox, as given by CountSelection.
                m_EventsControl = new ManualResetEvent[m_objNSFClass.CountSelection];
                #region Mails

                // DoEvents before and after each Invoke pumps pending window messages so the grid
                // can repaint while the export runs.
                Application.DoEvents();
                // Control.Invoke runs updateMailsStatus on the form's thread and waits for it to
                // finish. The status text must be exactly "Processing" or "Completed"; any other
                // text changes nothing.
                m_objStatusReport.Invoke(new UpdateMailDelegate(updateMailsStatus), new object[] { "Processing", (strNSFName) });
                Application.DoEvents();

                // A null table skips writing, and the count for that kind keeps the 0 set in
                // exportToPSTFile. The grid still moves through processing to complete.
                if (m_objNSFClass.objMailTable != null)
                {
                    writeMails();
                    m_objNSFClass.objMailTable.DefaultView.Sort = "Parent_Id ASC";

                    // Only the rows that were saved are counted. For example, 40 rows with 3
                    // placeholders and 2 failures give 35.
                    m_iMailCnt = (m_objNSFClass.objMailTable.Rows.Count - m_iEmptyMailCnt);
                }

                Application.DoEvents();
                m_objStatusReport.Invoke(new UpdateMailDelegate(updateMailsStatus), new object[] { "Completed", (strNSFName) });
                Application.DoEvents();
                #endregion

                #region Contacts

                Application.DoEvents();
                m_objStatusReport.Invoke(new UpdateContactDelegate(updateContactsStatus), new object[] { "Processing", (strNSFName) });
                Application.DoEvents();

                if (m_objNSFClass.objContactsTable != null)
                {
                    // writeItems returns the rows not written, so the written count is the table's
                    // rows minus that number.
                    m_iEmptyContactCnt = writeItems(m_objNSFClass.objContactsTable, rdoDefaultFolders.olFolderContacts, fillContact);
                    m_iContactCnt = m_objNSFClass.objContactsTable.Rows.Count - m_iEmptyContactCnt;
                }

                Application.DoEvents();
                m_objStatusReport.Invoke(new UpdateContactDelegate(updateContactsStatus), new object[] { "Completed", (strNSFName) });
                Application.DoEvents();
                #endregion

                #region Calenders

                Application.DoEvents();
                m_objStatusReport.Invoke(new UpdateCalenderDelegate(updateCalenderStatus), new object[] { "Processing", (strNSFName) });
                Application.DoEvents();

                if (m_objNSFClass.objCalenderTable != null)
                {
                    // Calendar rows go into the store's default calendar folder, filled by
                    // fillAppointment.
                    m_iEmptyCalenderCnt = writeItems(m_objNSFClass.objCalenderTable, rdoDefaultFolders.olFolderCalendar, fillAppointment);
                    m_iCalenderCnt = m_objNSFClass.objCalenderTable.Rows.Count - m_iEmptyCalenderCnt;

                }

                Application.DoEvents();
                m_objStatusReport.Invoke(new UpdateCalenderDelegate(updateCalenderStatus), new object[] { "Completed", (strNSFName) });
                Application.DoEvents();
                #endregion

                #region Tasks

                  Application.DoEvents();
                    m_objStatusReport.Invoke(new UpdateTasksDelegate(updateTasksStatus), new object[] { "Processing", (strNSFName) });
                    Application.DoEvents();
                    if (m_objNSFClass.objToDoTable != null)
                    {
                        // To-do rows go into the store's default task folder, filled by fillTask.
                        m_iEmptyTaskCnt = writeItems(m_objNSFClass.objToDoTable, rdoDefaultFolders.olFolderTasks, fillTask);
                        m_iTasksCnt = m_objNSFClass.objToDoTable.Rows.Count - m_iEmptyTaskCnt;
                    }
                    
                    Application.DoEvents();
                    m_objStatusReport.Invoke(new UpdateTasksDelegate(updateTasksStatus), new object[] { "Completed", (strNSFName) });
                    Application.DoEvents();

                #endregion

                Application.DoEvents();
                // This must come last, because removeRowStatus copies the four counts set above.
                // The single string is wrapped into Invoke's params argument array.
                m_objStatusReport.Invoke(new RemoveRowDelegate(removeRowStatus), (strNSFName));
                Application.DoEvents();

                objWatch.Stop();
            }
            catch (System.Exception exp)
            {
                // An exception here ends the remaining kinds and the row move. It is logged, and
                // exportToPSTFile still logs off and deletes the attachment folder.
                m_objLogFile.Error("ExportToPST class : createFolders() :  On " + exp.StackTrace + exp.Message);

            }
        }

        /// <summary>
        /// To seprate To/From/cc email Ids
        /// </summary>
        /// <param name="p_strMembers"></param>
        /// <returns></returns>
        private string[] getMemberList(string p_strMembers)
        {
            string[] arrEmailIds = null;

            try
            {

                // For example, "a;b" gives ["a","b"], and an empty string gives one empty entry,
                // which string.Join turns back into "".
                arrEmailIds = p_strMembers.Split(';');
            }
            catch (System.Exception exp)
            {
                // Null input lands here: the error is logged and null is returned.
                m_objLogFile.Error("BulkExportToPST class : getMemberList :  On " + exp.StackTrace + exp.Message);

            }

            return arrEmailIds;
        }


        /// <summary>
        /// To get parent folder name
        /// </summary>
        /// <param name="p_strFolderPath"></param>
        /// <returns></returns>
        private string getParentFolderName(string p_strFolderPath)
        {
            string strParentFolder = null;
            string[] arrPaths = null;
            try
            {
                arrPaths = p_strFolderPath.Split('\\');
                arrPaths = p_strFolderPath.Split('\\');
                // The second-to-last segment is the parent. "A\\B\\C" gives "B", while a path with
                // no backslash has no such segment; the index error is logged and null is
                // returned.
                strParentFolder = arrPaths[arrPaths.Length - 2];
            }
            catch (System.Exception exp) { m_objLogFile.Error("BulkExportToPST class : getParentFolderName :  On " + exp.StackTrace + exp.Message); }
            return strParentFolder;
        }

        /// <summary>
        /// To update mails status
        /// </summary>
        /// <param name="p_strStatus"></param>
        /// <param name="p_strMailboxName"></param>
        private void updateMailsStatus(string p_strStatus, string p_strMailboxName)
        {
            try
            {
                Application.DoEvents();
                // Every row whose first cell equals the mailbox name is updated. Column 1 is the
                // mail column, and the contact, calendar and task methods use columns 2, 3 and 4.
                foreach (DataGridViewRow row in m_objStatusReport.grdvwCurrent.Rows)
                {
                    // A row whose first cell has no value throws here. The exception is logged,
                    // and the rows after it are not updated.
                    if (row.Cells[0].Value.ToString() == p_strMailboxName)
                    {
                        switch (p_strStatus)
                        {
                            case "Processing":
                                row.Cells[1].Value = Resources.Processing_bar;
                                break;
                            case "Completed":
                                row.Cells[1].Value = Resources.Complete;
                                break;
                        }
                    }

                }
                Application.DoEvents();
            }
            catch (System.Exception exp)
            {
                m_objLogFile.Error("BulkExportToPST class -> updateMailsStatus() :  On " + exp.StackTrace + exp.Message);

            }
        }


        /// <summary>
        /// To update Contacts status
        /// </summary>
        /// <param name="p_strStatus"></param>
        /// <param name="p_strMailboxName"></param>
        private void updateContactsStatus(string p_strStatus, string p_strMailboxName)
        {
            try
            {
                Application.DoEvents();
                // Same row match as updateMailsStatus, acting on column 2, the contacts column.
                foreach (DataGridViewRow row in m_objStatusReport.grdvwCurrent.Rows)
                {
                    if (row.Cells[0].Value.ToString() == p_strMailboxName)
                    {
                        switch (p_strStatus)
                        {
                            case "Processing":
                                row.Cells[2].Value = Resources.Processing_bar;
                                break;
                            case "Completed":
                                row.Cells[2].Value = Resources.Complete;
                                break;
                        }
                    }

                }
                Application.DoEvents();
            }
            catch (System.Exception exp)
            {
                m_objLogFile.Error("BulkExportToPST class -> updateContactsStatus() :  On " + exp.StackTrace + exp.Message);

            }
        }


        /// <summary>
        /// To update Calender status
        /// </summary>
        /// <param name="p_strStatus"></param>
        /// <param name="p_strMailboxName"></param>
        private void updateCalenderStatus(string p_strStatus, string p_strMailboxName)
        {
            try
            {
                Application.DoEvents();
                // Same row match as updateMailsStatus, acting on column 3, the calendar column.
                foreach (DataGridViewRow row in m_objStatusReport.grdvwCurrent.Rows)
                {
                    if (row.Cells[0].Value.ToString() == p_strMailboxName)
                    {
                        switch (p_strStatus)
                        {
                            case "Processing":
                                row.Cells[3].Value = Resources.Processing_bar;
                                break;
                            case "Completed":
                                row.Cells[3].Value = Resources.Complete;
                                break;
                        }
                    }

                }
                Application.DoEvents();
            }
            catch (System.Exception exp)
            {
                m_objLogFile.Error("BulkExportToPST class -> updateCalenderStatus() :  On " + exp.StackTrace + exp.Message);

            }
        }


        /// <summary>
        /// To update Tasks status
        /// </summary>
        /// <param name="p_strStatus"></param>
        /// <param name="p_strMailboxName"></param>
        private void updateTasksStatus(string p_strStatus, string p_strMailboxName)
        {
            try
            {
                Application.DoEvents();
                // Same row match as updateMailsStatus, acting on column 4, the tasks column.
                foreach (DataGridViewRow row in m_objStatusReport.grdvwCurrent.Rows)
                {
                    if (row.Cells[0].Value.ToString() == p_strMailboxName)
                    {
                        switch (p_strStatus)
                        {
                            case "Processing":
                                row.Cells[4].Value = Resources.Processing_bar;
                                break;
                            case "Completed":
                                row.Cells[4].Value = Resources.Complete;
                                break;
                        }
                    }

                }
                Application.DoEvents();
            }
            catch (System.Exception exp)
            {
                m_objLogFile.Error("BulkExportToPST class -> updateTasksStatus() :  On " + exp.StackTrace + exp.Message);

            }
        }
        /// <summary>
        /// To move the mailbox row with its item counts from the current grid to the completed grid
        /// </summary>
        /// <param name="p_strMailboxName"></param>
        private void removeRowStatus(string p_strMailboxName)
        {
            try
            {
                Application.DoEvents();
                foreach (DataGridViewRow row in m_objStatusReport.grdvwCurrent.Rows)
                {
                    if (row.Cells[0].Value.ToString() == p_strMailboxName)
                    {
                        // The completed grid takes the name and the four counts in the order
                        // mails, contacts, calendars, tasks.
                        m_objStatusReport.grdvwComplete.Rows.Add(p_strMailboxName, m_iMailCnt.ToString(), m_iContactCnt.ToString(), m_iCalenderCnt.ToString(), m_iTasksCnt.ToString());
                        // The report row repeats the name and counts, then "0", two empty strings
                        // and "Done" for the table's remaining columns.
                        m_objStatusReport.m_objReportDataTable.Rows.Add(p_strMailboxName, m_iMailCnt.ToString(), m_iContactCnt.ToString(), m_iCalenderCnt.ToString(), m_iTasksCnt.ToString(), "0", "", "", "Done");
                        m_objStatusReport.grdvwCurrent.Rows.Remove(row);
                        // The loop must end right after the row is removed, because changing the
                        // grid's row collection invalidates the enumerator of the foreach.
                        break;
                    }

                }
                Application.DoEvents();
            }
            catch (System.Exception exp)
            {
                m_objLogFile.Error("BulkExportToPST class -> removeRowStatus() :  On " + exp.StackTrace + exp.Message);

            }
        }

    }
}
