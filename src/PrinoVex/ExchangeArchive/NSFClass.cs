/*
 * Reads a Lotus Notes database into ADO.NET DataTables for migration. This part covers to-do
 * documents and the system mail folders. The constructor keeps the database and export filter and
 * creates the tables. insertTodoData walks a to-do view and hands each document to
 * addToDoTableData, which reads the items, normalises the dates and categories, applies the date
 * filter, and then adds either a full row or a placeholder. getMailTable walks the Inbox, Sent,
 * Drafts, Trash and JunkMail views, sending each document to addMailTableData and adding a blank
 * folder row when a view is missing or empty. Every reader shares the tables, the preview flag
 * m_bViewNsf and the filter. Each one logs its errors through log4net instead of throwing them.
 */
namespace PrinoVex.ExchangeArchive
{
    using Domino;
    using Microsoft.Win32;
    using System;
    using System.Data;
    using System.Runtime.CompilerServices;

    internal partial class NSFClass : MigrationType
    {
        /// <summary>
        /// Tables the readers fill and hand back to callers. Rows are added as positional object
        /// arrays, so every values array built below must keep the exact column order of its table.
        /// </summary>
        private DataTable mailTable, objMailTable, contactTable, toDoTable, calenderTable, objCalenderTable, GroupTable, objGroupTable;
        /// <summary>
        /// Database the readers use. The constructor sets it, and getMailTable overwrites it with
        /// the database it is passed, so later reads use that one.
        /// </summary>
        private NotesDatabase _localDatabase;
        private NotesView _GroupView;
        private NotesDocument _GroupDoc;
        /// <summary>
        /// Preview switch. When it is true, the to-do and Inbox loops stop after 20 documents,
        /// getMailTable reads only the Inbox, and to-do attachments are not extracted.
        /// </summary>
        private bool m_bViewNsf;
        private ExportFilterOptions m_ExportFilter;
        /// <summary>
        /// One static logger shared by every instance. Each message starts with the class and
        /// method name, because the readers swallow their exceptions after logging them.
        /// </summary>
        private static log4net.ILog m_objLogFile = log4net.LogManager.GetLogger("NSFClass");
        private static int attachCnt;

        /// <summary>
        /// The reader of one opened Notes database for the mediator, with the export filter to apply. The tables
        /// the readers fill without creating them (calendar and to-do; mail and contacts for the blank rows of
        /// getOtherFolderTable) are made here.
        /// </summary>
        public NSFClass(DominoExchangeMediator p_objMediator, NotesDatabase p_objDatabase, ExportFilterOptions p_objExportFilter)
            : base(p_objMediator)
        {
            _localDatabase = p_objDatabase;
            m_ExportFilter = p_objExportFilter;
            // The tables must exist before any reader runs, because the add methods write to these
            // fields without checking them for null.
            createMailTable();
            createContactTable();
            createCalendarTable();
            createToDoTable();
        }

        /// <summary>
        /// Creates the to-do table: the 102 columns in the order of the rows of addToDoTableData.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void createToDoTable()
        {
            toDoTable = BulkNSFClass.createTable(BulkNSFClass.ToDoColumns);
        }

        /// <summary>
        /// A placeholder to-do row for an entry outside the date range.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddBlankToDoTable(string entryId)
        {
            BulkNSFClass.addBlankRow(toDoTable, entryId);
        }

        /// <summary>
        /// Adds one to-do row for each document, starting at docTodoDoc and following the view's
        /// order. Each document's failures are caught inside addToDoTableData, so one bad document
        /// does not stop the walk.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void insertTodoData(NotesView toDoView, NotesDocument docTodoDoc, string attachmentPath)
        {
            try
            {
                // i counts only the documents processed so far. The loop ends when the view has no
                // next document and returns null.
                for (int i = 0; docTodoDoc != null; i++)
                {
                    // In preview mode the check runs before processing, so documents 0 to 19 are
                    // added and the 21st returns at once. Exactly 20 rows come from a longer view.
                    if (m_bViewNsf && (i == 20))
                    {
                        return;
                    }
                    addToDoTableData(toDoView, docTodoDoc, attachmentPath);
                    // With a view, the walk continues to the next document. Without one, only the
                    // document passed in is processed and the loop ends.
                    if (toDoView != null)
                    {
                        docTodoDoc = toDoView.GetNextDocument(docTodoDoc);
                        continue;
                    }
                    docTodoDoc = null;
                }
            }
            catch (Exception exception)
            {
                // Only errors from the walk itself reach this catch, for example from
                // GetNextDocument. Rows added before the failure stay in the table.
                m_objLogFile.Error("NSFClass class : insertTodoData : " + exception.Message);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void addIntoBlankMailTable(int ParentId, string FolderName, string FolderPath)
        {
            DataRowCollection rows = this.mailTable.Rows;
            // The 58 values map to columns by position. Slot 7 gets DateTime.MinValue instead of
            // null, slot 30 the string "True", and the later flags false and three counters 0. Any
            // change to the mail table's columns must be mirrored here.
            object[] values = new object[] { 
            ParentId, FolderName, FolderPath, null, null, null, null, DateTime.MinValue, null, null, null, null, null, null, null, 
            null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, 
            "True", null, null, null, null, null, null, null, null, null, null, null, false, false, false, false, 
            false, false, false, false, false, false, false, false, 0, 0, 0, false
         };
            rows.Add(values);
        }

        /// <summary>
        /// Turns one to-do document into a row of the to-do table. It reads every item into a
        /// local, converts the six date items, joins the categories, and extracts attachments
        /// unless in preview mode. The filter then decides between a full row and a placeholder.
        /// Any exception drops just this document after logging it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void addToDoTableData(NotesView toDoView, NotesDocument docTodoDoc, string attachmentPath)
        {
            try
            {
                // Every to-do row uses this constant for both id columns, and getAttachment
                // receives it as well, so the rows carry no per-document id.
                string entryId = "ToDo";
                // If the document has no Body item and firstItem is null, the .type access on the
                // next line throws and the catch below drops the document.
                NotesItem firstItem = docTodoDoc.GetFirstItem("Body");
                string bodyType = firstItem.type.ToString();
                string bodyText = firstItem.Text;
                // Each item is read as an array and indexed at [0], so an empty array throws and
                // the document is skipped. The `as string` casts turn non-string values such as
                // numbers or dates into null rather than failing.
                object subjectValue = ((object[])docTodoDoc.GetItemValue("Subject"))[0];
                string alarms = ((object[])docTodoDoc.GetItemValue("Alarms"))[0] as string;
                string altChair = ((object[])docTodoDoc.GetItemValue("AltChair"))[0] as string;
                string apptUnid = ((object[])docTodoDoc.GetItemValue("ApptUNID"))[0] as string;
                string blindCopyTo = ((object[])docTodoDoc.GetItemValue("BlindCopyTo"))[0] as string;
                string categories = null;
                // Categories is the only multi-value item joined in full. When its first value is
                // a string, the non-empty string values are joined with commas, so "Work", "",
                // "Home" becomes "Work,Home".
                if (((object[])docTodoDoc.GetItemValue("Categories")).Length > 0)
                {
                    string firstCategory = ((object[])docTodoDoc.GetItemValue("Categories"))[0] as string;
                    string category = null;
                    if (firstCategory != null)
                    {
                        for (int i = 0; i < ((object[])docTodoDoc.GetItemValue("Categories")).Length; i++)
                        {
                            category = ((object[])docTodoDoc.GetItemValue("Categories"))[i] as string;
                            if ((category != null) && (category != ""))
                            {
                                categories = categories + category + ",";
                            }
                        }
                        // Removing the last character strips the trailing comma. If every value
                        // was empty, the result is "" rather than null.
                        if ((categories != null) && (categories != ""))
                        {
                            categories = categories.Remove(categories.Length - 1);
                        }
                        else
                        {
                            categories = "";
                        }
                    }
                    else
                    {
                        // The first value is not a string here, so `as string` gives null and the
                        // column holds null.
                        categories = ((object[])docTodoDoc.GetItemValue("Categories"))[0] as string;
                    }
                }
                else
                {
                    // An item with no values yields an empty string rather than null.
                    categories = "";
                }
                string chair = ((object[])docTodoDoc.GetItemValue("Chair"))[0] as string;
                string clientSupportsAltName = ((object[])docTodoDoc.GetItemValue("ClientSupportsAltName"))[0] as string;
                string copyTo = ((object[])docTodoDoc.GetItemValue("CopyTo"))[0] as string;
                string defaultMailSaveOptions = ((object[])docTodoDoc.GetItemValue("DefaultMailSaveOptions"))[0] as string;
                string dispDuplicateEntry = ((object[])docTodoDoc.GetItemValue("dispDuplicateEntry"))[0] as string;
                string dispReadRepeatDateList = ((object[])docTodoDoc.GetItemValue("dispReadRepeatDateList"))[0] as string;
                string dispRepeatAdjust = ((object[])docTodoDoc.GetItemValue("dispRepeatAdjust"))[0] as string;
                string dispRepeatDateList = ((object[])docTodoDoc.GetItemValue("dispRepeatDateList"))[0] as string;
                string dispRepeatText = ((object[])docTodoDoc.GetItemValue("dispRepeatText"))[0] as string;
                string dspAlarmDays = ((object[])docTodoDoc.GetItemValue("dspAlarmDays"))[0] as string;
                string dspGroupOwnership = ((object[])docTodoDoc.GetItemValue("dspGroupOwnership"))[0] as string;
                string dspGroupOwnership1 = ((object[])docTodoDoc.GetItemValue("dspGroupOwnership_1"))[0] as string;
                string dspHistory = ((object[])docTodoDoc.GetItemValue("DspHistory"))[0] as string;
                string dspOptions = ((object[])docTodoDoc.GetItemValue("dspOptions"))[0] as string;
                // The DueDate1 text and the raw DueDate_1 value are separate items. Only the text
                // reaches the row.
                string dueDate1Text = ((object[])docTodoDoc.GetItemValue("DueDate1"))[0] as string;
                object dueDate1Value = ((object[])docTodoDoc.GetItemValue("DueDate_1"))[0];
                string encrypt = ((object[])docTodoDoc.GetItemValue("Encrypt"))[0] as string;
                string enterBlindCopyTo = ((object[])docTodoDoc.GetItemValue("EnterBlindCopyTo"))[0] as string;
                string enterCopyTo = ((object[])docTodoDoc.GetItemValue("EnterCopyTo"))[0] as string;
                string enterSendTo = ((object[])docTodoDoc.GetItemValue("EnterSendTo"))[0] as string;
                string excludeFromView = ((object[])docTodoDoc.GetItemValue("ExcludeFromView"))[0] as string;
                string form = ((object[])docTodoDoc.GetItemValue("Form"))[0] as string;
                string fromValue = ((object[])docTodoDoc.GetItemValue("From"))[0] as string;
                string importance = ((object[])docTodoDoc.GetItemValue("Importance"))[0] as string;
                string importance1 = ((object[])docTodoDoc.GetItemValue("Importance_1"))[0] as string;
                string inetBlindCopyTo = ((object[])docTodoDoc.GetItemValue("InetBlindCopyTo"))[0] as string;
                string inetCopyTo = ((object[])docTodoDoc.GetItemValue("InetCopyTo"))[0] as string;
                string inetSendTo = ((object[])docTodoDoc.GetItemValue("InetSendTo"))[0] as string;
                string languagePreference = ((object[])docTodoDoc.GetItemValue("LanguagePreference"))[0] as string;
                string mailOptions = ((object[])docTodoDoc.GetItemValue("MailOptions"))[0] as string;
                string namePreference = ((object[])docTodoDoc.GetItemValue("NamePreference"))[0] as string;
                string sendTo = ((object[])docTodoDoc.GetItemValue("SendTo"))[0] as string;
                string sign = ((object[])docTodoDoc.GetItemValue("Sign"))[0] as string;
                string smtpKeepNotesItems = ((object[])docTodoDoc.GetItemValue("SMTPKeepNotesItems"))[0] as string;
                string startDate1Text = ((object[])docTodoDoc.GetItemValue("StartDate1"))[0] as string;
                object startDate1Value = ((object[])docTodoDoc.GetItemValue("StartDate_1"))[0];
                string subject = ((object[])docTodoDoc.GetItemValue("Subject"))[0] as string;
                string taskType = ((object[])docTodoDoc.GetItemValue("TaskType"))[0] as string;
                string tmpActors = ((object[])docTodoDoc.GetItemValue("tmpActors"))[0] as string;
                string tmpAppliesTo = ((object[])docTodoDoc.GetItemValue("tmpAppliesTo"))[0] as string;
                string tmpAppliesTo1 = ((object[])docTodoDoc.GetItemValue("tmpAppliesTo_1"))[0] as string;
                string tmpDelegee = ((object[])docTodoDoc.GetItemValue("tmpDelegee"))[0] as string;
                string tmpDelegee1 = ((object[])docTodoDoc.GetItemValue("tmpDelegee_1"))[0] as string;
                string tmpDspState = ((object[])docTodoDoc.GetItemValue("tmpDspState"))[0] as string;
                string tmpFYI = ((object[])docTodoDoc.GetItemValue("tmpFYI"))[0] as string;
                string tmpInviteeName = ((object[])docTodoDoc.GetItemValue("tmpInviteeName"))[0] as string;
                string tmpMoreText = ((object[])docTodoDoc.GetItemValue("tmpMoreText"))[0] as string;
                string tmpNoActionBar = ((object[])docTodoDoc.GetItemValue("tmpNoActionBar"))[0] as string;
                string tmpOEMClient = ((object[])docTodoDoc.GetItemValue("tmpOEMClient"))[0] as string;
                string tmpOptional = ((object[])docTodoDoc.GetItemValue("tmpOptional"))[0] as string;
                string tmpOwner = ((object[])docTodoDoc.GetItemValue("tmpOwner"))[0] as string;
                string tmpOwnerHW = ((object[])docTodoDoc.GetItemValue("tmpOwnerHW"))[0] as string;
                string tmpReadCategories = ((object[])docTodoDoc.GetItemValue("tmpReadCategories"))[0] as string;
                string tmpReadFYIAttendees = ((object[])docTodoDoc.GetItemValue("tmpReadFYIAttendees"))[0] as string;
                string tmpReadOptionalAttendees = ((object[])docTodoDoc.GetItemValue("tmpReadOptionalAttendees"))[0] as string;
                string tmpReadRequiredAttendees = ((object[])docTodoDoc.GetItemValue("tmpReadRequiredAttendees"))[0] as string;
                string tmpRepeatAdjust = ((object[])docTodoDoc.GetItemValue("tmpRepeatAdjust"))[0] as string;
                string tmpRepeatDates = ((object[])docTodoDoc.GetItemValue("tmpRepeatDates"))[0] as string;
                string tmpRepeatExceptions = ((object[])docTodoDoc.GetItemValue("tmpRepeatExceptions"))[0] as string;
                string tmpRepeatHow = ((object[])docTodoDoc.GetItemValue("tmpRepeatHow"))[0] as string;
                string tmpRepeatInterval = ((object[])docTodoDoc.GetItemValue("tmpRepeatInterval"))[0] as string;
                string tmpRepeatStart = ((object[])docTodoDoc.GetItemValue("tmpRepeatStart"))[0] as string;
                string tmpRepeatsText = ((object[])docTodoDoc.GetItemValue("tmpRepeatsText"))[0] as string;
                string tmpRepeatsText1 = ((object[])docTodoDoc.GetItemValue("tmpRepeatsText_1"))[0] as string;
                string tmpRepeatUnit = ((object[])docTodoDoc.GetItemValue("tmpRepeatUnit"))[0] as string;
                string tmpRepeatUntil = ((object[])docTodoDoc.GetItemValue("tmpRepeatUntil"))[0] as string;
                string tmpRepeatWeekends = ((object[])docTodoDoc.GetItemValue("tmpRepeatWeekends"))[0] as string;
                string tmpRepeatRequired = ((object[])docTodoDoc.GetItemValue("tmpRepeatRequired"))[0] as string;
                string tmpRequired = ((object[])docTodoDoc.GetItemValue("tmpRequired"))[0] as string;
                string tmpReschedRepeatDatesList = ((object[])docTodoDoc.GetItemValue("tmpReschedRepeatDatesList"))[0] as string;
                string tmpRescheduleWhichItems = ((object[])docTodoDoc.GetItemValue("tmpRescheduleWhich_Items"))[0] as string;
                string tmpRID = ((object[])docTodoDoc.GetItemValue("tmpRID"))[0] as string;
                string tmpRIMDMP = ((object[])docTodoDoc.GetItemValue("tmpRIMDMP"))[0] as string;
                string tmpRIW = ((object[])docTodoDoc.GetItemValue("tmpRIW"))[0] as string;
                string tmpRIY = ((object[])docTodoDoc.GetItemValue("tmpRIY"))[0] as string;
                string tmpRW = ((object[])docTodoDoc.GetItemValue("tmpRW"))[0] as string;
                string tmpSubEncrypt = ((object[])docTodoDoc.GetItemValue("tmpSubEncrypt"))[0] as string;
                string tmpSubSign = ((object[])docTodoDoc.GetItemValue("tmpSubSign"))[0] as string;
                string tmpTopicRead = ((object[])docTodoDoc.GetItemValue("tmpTopicRead"))[0] as string;
                string tmpTopicRead1 = ((object[])docTodoDoc.GetItemValue("tmpTopicRead_1"))[0] as string;
                // The same tmpRW item is read a second time and fills a later column of its own,
                // next to tmpTopicRead1.
                string tmpRWCopy = ((object[])docTodoDoc.GetItemValue("tmpRW"))[0] as string;
                string webDateTimeInit = ((object[])docTodoDoc.GetItemValue("WebDateTimeInit"))[0] as string;
                string updateSeq = ((object[])docTodoDoc.GetItemValue("UpdateSeq"))[0] as string;
                // Notes numbers are boxed doubles, so these unboxing casts throw if an item holds
                // anything else, and the document is dropped.
                double iIconNumber = (double)((object[])docTodoDoc.GetItemValue("_ViewIcon"))[0];
                double dueState = (double)((object[])docTodoDoc.GetItemValue("DueState"))[0];
                double sequenceNumber = (double)((object[])docTodoDoc.GetItemValue("SequenceNum"))[0];
                // Each of the six date items follows the same pattern. A DBNull value or one whose
                // text is empty leaves DateTime.MinValue, and any other value is cast to DateTime.
                // A non-date value such as a string throws and the document is dropped.
                DateTime dueDateTime = DateTime.MinValue;
                if (!((object[])docTodoDoc.GetItemValue("DueDateTime"))[0].Equals(DBNull.Value))
                {
                    if (!string.IsNullOrEmpty(((object[])docTodoDoc.GetItemValue("DueDateTime"))[0].ToString()))
                    {
                        dueDateTime = (DateTime)((object[])docTodoDoc.GetItemValue("DueDateTime"))[0];
                    }
                    else if (((object[])docTodoDoc.GetItemValue("DueDateTime"))[0].ToString() == null)
                    {
                        dueDateTime = DateTime.MinValue;
                    }
                    else
                    {
                        dueDateTime = DateTime.MinValue;
                    }
                }
                DateTime dueDate = DateTime.MinValue;
                if (!((object[])docTodoDoc.GetItemValue("DueDate"))[0].Equals(DBNull.Value))
                {
                    if (!string.IsNullOrEmpty(((object[])docTodoDoc.GetItemValue("DueDate"))[0].ToString()))
                    {
                        dueDate = (DateTime)((object[])docTodoDoc.GetItemValue("DueDate"))[0];
                    }
                    else if (((object[])docTodoDoc.GetItemValue("DueDate"))[0].ToString() == null)
                    {
                        dueDate = DateTime.MinValue;
                    }
                    else
                    {
                        dueDate = DateTime.MinValue;
                    }
                }
                DateTime appendEndTime = DateTime.MinValue;
                if (!((object[])docTodoDoc.GetItemValue("AppendEndTime"))[0].Equals(DBNull.Value))
                {
                    if (!string.IsNullOrEmpty(((object[])docTodoDoc.GetItemValue("AppendEndTime"))[0].ToString()))
                    {
                        appendEndTime = (DateTime)((object[])docTodoDoc.GetItemValue("AppendEndTime"))[0];
                    }
                    else if (((object[])docTodoDoc.GetItemValue("AppendEndTime"))[0].ToString() == null)
                    {
                        appendEndTime = DateTime.MinValue;
                    }
                    else
                    {
                        appendEndTime = DateTime.MinValue;
                    }
                }
                DateTime endDate = DateTime.MinValue;
                if (!((object[])docTodoDoc.GetItemValue("EndDate"))[0].Equals(DBNull.Value))
                {
                    if (!string.IsNullOrEmpty(((object[])docTodoDoc.GetItemValue("EndDate"))[0].ToString()))
                    {
                        endDate = (DateTime)((object[])docTodoDoc.GetItemValue("EndDate"))[0];
                    }
                    else if (((object[])docTodoDoc.GetItemValue("EndDate"))[0].ToString() == null)
                    {
                        endDate = DateTime.MinValue;
                    }
                    else
                    {
                        endDate = DateTime.MinValue;
                    }
                }
                DateTime appendStartTime = DateTime.MinValue;
                if (!((object[])docTodoDoc.GetItemValue("AppendStartTime"))[0].Equals(DBNull.Value))
                {
                    if (!string.IsNullOrEmpty(((object[])docTodoDoc.GetItemValue("AppendStartTime"))[0].ToString()))
                    {
                        appendStartTime = (DateTime)((object[])docTodoDoc.GetItemValue("AppendStartTime"))[0];
                    }
                    else if (((object[])docTodoDoc.GetItemValue("AppendStartTime"))[0].ToString() == null)
                    {
                        appendStartTime = DateTime.MinValue;
                    }
                    else
                    {
                        appendStartTime = DateTime.MinValue;
                    }
                }
                DateTime startDateTime = DateTime.MinValue;
                if (!((object[])docTodoDoc.GetItemValue("STARTDATETIME"))[0].Equals(DBNull.Value))
                {
                    if (!string.IsNullOrEmpty(((object[])docTodoDoc.GetItemValue("STARTDATETIME"))[0].ToString()))
                    {
                        startDateTime = (DateTime)((object[])docTodoDoc.GetItemValue("STARTDATETIME"))[0];
                    }
                    else if (((object[])docTodoDoc.GetItemValue("STARTDATETIME"))[0].ToString() == null)
                    {
                        startDateTime = DateTime.MinValue;
                    }
                    else
                    {
                        startDateTime = DateTime.MinValue;
                    }
                }
                DateTime startDate = DateTime.MinValue;
                if (!((object[])docTodoDoc.GetItemValue("StartDate"))[0].Equals(DBNull.Value))
                {
                    if (!string.IsNullOrEmpty(((object[])docTodoDoc.GetItemValue("StartDate"))[0].ToString()))
                    {
                        startDate = (DateTime)((object[])docTodoDoc.GetItemValue("StartDate"))[0];
                    }
                    else if (((object[])docTodoDoc.GetItemValue("StartDate"))[0].ToString() == null)
                    {
                        startDate = DateTime.MinValue;
                    }
                    else
                    {
                        startDate = DateTime.MinValue;
                    }
                }
                // In preview mode no files are written and the attachment column stays null.
                string attachment = null;
                if (!this.m_bViewNsf)
                {
                    attachment = getAttachment(docTodoDoc, entryId, attachmentPath);
                }
                // With the filter off, every document gets a full row. With it on, only those
                // whose StartDate lies in the range do, and the rest get a placeholder row.
                if (this.m_ExportFilter.ToDoDateFilter)
                {
                    // Only the .Date parts are compared and both ends are inclusive, so a start at
                    // 18:00 on the To day still passes. A document with no StartDate keeps
                    // DateTime.MinValue and fails any range whose From is later.
                    if ((startDate.Date >= this.m_ExportFilter.ToDo_CreatedOn_From.Date) && (startDate.Date <= this.m_ExportFilter.ToDo_CreatedOn_To.Date))
                    {
                        DataRowCollection rows = this.toDoTable.Rows;
                        object[] values = new object[] { 
                        0, entryId, entryId, alarms, altChair, appendEndTime, appendStartTime, apptUnid, blindCopyTo, bodyText, bodyType, categories, chair, clientSupportsAltName, copyTo, 
                        defaultMailSaveOptions, dispDuplicateEntry, dispReadRepeatDateList, dispRepeatAdjust, dispRepeatDateList, dispRepeatText, dspAlarmDays, dspGroupOwnership, dspGroupOwnership1, dspHistory, dspOptions, dueDate, dueDate1Text, dueDateTime, encrypt, endDate, 
                        enterBlindCopyTo, enterCopyTo, enterSendTo, excludeFromView, form, fromValue, importance, importance1, inetBlindCopyTo, inetCopyTo, inetSendTo, languagePreference, mailOptions, namePreference, sendTo, sequenceNumber, 
                        sign, smtpKeepNotesItems, startDate, startDate1Text, startDateTime, subject, taskType, tmpActors, tmpAppliesTo, tmpAppliesTo1, tmpDelegee, tmpDelegee1, tmpDspState, tmpFYI, tmpInviteeName, tmpMoreText, 
                        tmpNoActionBar, tmpOEMClient, tmpOptional, tmpOwner, tmpOwnerHW, tmpReadCategories, tmpReadFYIAttendees, tmpReadOptionalAttendees, tmpReadRequiredAttendees, tmpRepeatAdjust, tmpRepeatDates, tmpRepeatExceptions, tmpRepeatHow, tmpRepeatInterval, tmpRepeatStart, tmpRepeatsText, 
                        tmpRepeatsText1, tmpRepeatUnit, tmpRepeatUntil, tmpRepeatWeekends, tmpRepeatRequired, tmpRequired, tmpReschedRepeatDatesList, tmpRescheduleWhichItems, tmpRID, tmpRIMDMP, tmpRIW, tmpRIY, tmpRW, tmpSubEncrypt, tmpSubSign, tmpTopicRead, 
                        tmpTopicRead1, tmpRWCopy, updateSeq, webDateTimeInit, iIconNumber, "False", attachment
                     };
                        rows.Add(values);
                    }
                    else
                    {
                        // The placeholder keeps a row for the document in the table without any of
                        // its data.
                        this.AddBlankToDoTable(entryId);
                    }
                }
                else
                {
                    // This row is identical to the filtered branch's row and must change in step
                    // with it.
                    DataRowCollection todoRows = this.toDoTable.Rows;
                    object[] rowValues = new object[] { 
                    0, entryId, entryId, alarms, altChair, appendEndTime, appendStartTime, apptUnid, blindCopyTo, bodyText, bodyType, categories, chair, clientSupportsAltName, copyTo, 
                    defaultMailSaveOptions, dispDuplicateEntry, dispReadRepeatDateList, dispRepeatAdjust, dispRepeatDateList, dispRepeatText, dspAlarmDays, dspGroupOwnership, dspGroupOwnership1, dspHistory, dspOptions, dueDate, dueDate1Text, dueDateTime, encrypt, endDate, 
                    enterBlindCopyTo, enterCopyTo, enterSendTo, excludeFromView, form, fromValue, importance, importance1, inetBlindCopyTo, inetCopyTo, inetSendTo, languagePreference, mailOptions, namePreference, sendTo, sequenceNumber, 
                    sign, smtpKeepNotesItems, startDate, startDate1Text, startDateTime, subject, taskType, tmpActors, tmpAppliesTo, tmpAppliesTo1, tmpDelegee, tmpDelegee1, tmpDspState, tmpFYI, tmpInviteeName, tmpMoreText, 
                    tmpNoActionBar, tmpOEMClient, tmpOptional, tmpOwner, tmpOwnerHW, tmpReadCategories, tmpReadFYIAttendees, tmpReadOptionalAttendees, tmpReadRequiredAttendees, tmpRepeatAdjust, tmpRepeatDates, tmpRepeatExceptions, tmpRepeatHow, tmpRepeatInterval, tmpRepeatStart, tmpRepeatsText, 
                    tmpRepeatsText1, tmpRepeatUnit, tmpRepeatUntil, tmpRepeatWeekends, tmpRepeatRequired, tmpRequired, tmpReschedRepeatDatesList, tmpRescheduleWhichItems, tmpRID, tmpRIMDMP, tmpRIW, tmpRIY, tmpRW, tmpSubEncrypt, tmpSubSign, tmpTopicRead, 
                    tmpTopicRead1, tmpRWCopy, updateSeq, webDateTimeInit, iIconNumber, "False", attachment
                 };
                    todoRows.Add(rowValues);
                }
            }
            catch (Exception exception)
            {
                // The document is skipped and the caller's loop moves on to the next one.
                m_objLogFile.Error("NSFClass class : addTodoTableData() : " + exception.Message);
            }
        }

        /// <summary>
        /// Builds the mail table from the Notes system folder views in a fixed order: Inbox, Sent,
        /// Drafts, Trash, JunkMail. Each document goes to addMailTableData with parent id 0 and a
        /// folder path equal to the folder name. The method returns the table, or null after an
        /// error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DataTable getMailTable(NotesDatabase _serverDatabase, string attachmentPath)
        {
            try
            {
                // From here on the readers use the database passed in, not the one given to the
                // constructor.
                this._localDatabase = _serverDatabase;
                string folderName = null;
                string folderPath = null;
                int parentId = 0;
                // The table is rebuilt before any row is added, so what is returned holds only the
                // folders read by this call.
                this.createMailTable();
                // The bracketed names are the hidden system views of a Notes mail database.
                // GetView gives null when the view does not exist.
                NotesView view = this._localDatabase.GetView("($Inbox)");
                folderName = "Inbox";
                folderPath = folderName;
                int serialNumber = 0;
                if (view == null)
                {
                    // A missing view still yields one blank row, so the Inbox folder exists in the
                    // output.
                    this.addIntoBlankMailTable(parentId, folderName, folderName);
                }
                else
                {
                    NotesDocument doc = view.GetFirstDocument();
                    // An empty view also gets a blank row, and the loop below then runs zero
                    // times.
                    if (doc == null)
                    {
                        this.addIntoBlankMailTable(parentId, folderName, folderName);
                    }
                    // doc is passed by ref, so the next document is fetched from whatever
                    // addMailTableData leaves in it.
                    for (; doc != null; doc = view.GetNextDocument(doc))
                    {
                        // In preview mode the method returns after 20 Inbox documents, skipping
                        // every other folder.
                        if (this.m_bViewNsf && (serialNumber == 20))
                        {
                            return this.mailTable;
                        }
                        this.addMailTableData(attachmentPath, view, ref doc, parentId, folderName, folderPath);
                        serialNumber++;
                    }
                }
                // Outside preview mode the remaining folders are read. serialNumber keeps counting
                // across them, but only the Inbox check above reads it.
                if (!this.m_bViewNsf)
                {
                    // A true Email_SentItems excludes the Sent folder entirely, with not even a
                    // blank row.
                    if (!this.m_ExportFilter.Email_SentItems)
                    {
                        view = this._localDatabase.GetView("($Sent)");
                        folderName = "Sent";
                        folderPath = folderName;
                        if (view == null)
                        {
                            this.addIntoBlankMailTable(parentId, folderName, folderName);
                        }
                        else
                        {
                            NotesDocument sentDoc = view.GetFirstDocument();
                            if (sentDoc == null)
                            {
                                this.addIntoBlankMailTable(parentId, folderName, folderName);
                            }
                            for (; sentDoc != null; sentDoc = view.GetNextDocument(sentDoc))
                            {
                                this.addMailTableData(attachmentPath, view, ref sentDoc, parentId, folderName, folderPath);
                                serialNumber++;
                            }
                        }
                    }
                    // Drafts is always read when not in preview mode, whatever the filter says.
                    view = this._localDatabase.GetView("($Drafts)");
                    folderName = "Drafts";
                    folderPath = folderName;
                    if (view == null)
                    {
                        this.addIntoBlankMailTable(parentId, folderName, folderName);
                    }
                    else
                    {
                        NotesDocument draftDoc = view.GetFirstDocument();
                        if (draftDoc == null)
                        {
                            this.addIntoBlankMailTable(parentId, folderName, folderName);
                        }
                        for (; draftDoc != null; draftDoc = view.GetNextDocument(draftDoc))
                        {
                            this.addMailTableData(attachmentPath, view, ref draftDoc, parentId, folderName, folderPath);
                            serialNumber++;
                        }
                    }
                    // A true Email_DeletedItems excludes Trash in the same way as Sent.
                    if (!this.m_ExportFilter.Email_DeletedItems)
                    {
                        view = this._localDatabase.GetView("($Trash)");
                        folderName = "Trash";
                        folderPath = folderName;
                        if (view == null)
                        {
                            this.addIntoBlankMailTable(parentId, folderName, folderName);
                        }
                        else
                        {
                            NotesDocument trashDoc = view.GetFirstDocument();
                            if (trashDoc == null)
                            {
                                this.addIntoBlankMailTable(parentId, folderName, folderName);
                            }
                            for (; trashDoc != null; trashDoc = view.GetNextDocument(trashDoc))
                            {
                                this.addMailTableData(attachmentPath, view, ref trashDoc, parentId, folderName, folderPath);
                                serialNumber++;
                            }
                        }
                    }
                    // JunkMail, like Drafts, is read whenever preview mode is off.
                    view = this._localDatabase.GetView("($JunkMail)");
                    folderName = "JunkMail";
                    folderPath = folderName;
                    if (view == null)
                    {
                        this.addIntoBlankMailTable(parentId, folderName, folderName);
                    }
                    else
                    {
                        NotesDocument junkDoc = view.GetFirstDocument();
                        if (junkDoc == null)
                        {
                            this.addIntoBlankMailTable(parentId, folderName, folderName);
                        }
                        for (; junkDoc != null; junkDoc = view.GetNextDocument(junkDoc))
                        {
                            this.addMailTableData(attachmentPath, view, ref junkDoc, parentId, folderName, folderPath);
                            serialNumber++;
                        }
                    }
                }
                // Rows from all the folders read sit in one table, told apart only by their folder
                // name and path columns.
                return this.mailTable;
            }
            catch (Exception exception)
            {
                // Callers get null instead of the partly filled table, though the mailTable field
                // still holds the rows added before the failure.
                m_objLogFile.Error("NSFClass class : getMailTable : " + exception.Message);
                return null;
            }
        }
    }
}
