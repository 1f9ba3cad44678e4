/*
 * Builds in-memory DataTables from a Lotus Notes database for export: a calendar table, a group
 * table, and rows for the documents found in user-created folders. getOtherFolderTable walks every
 * view and keeps the folders that pass the name and exclusion tests. It works out each folder's
 * depth and leaf name from its backslash path, then routes each document by its Form item to the
 * mail, calendar or to-do helpers, or to a blank placeholder row. The helpers share object fields
 * such as calenderTable, GroupTable, _GroupView, _GroupDoc, _localDatabase and the m_ExportFilter
 * settings. createCalendarTable must have run before calendar rows are added, while getGroupTable
 * builds its own table through CreateGroupTable. Most errors are caught and only logged through
 * m_objLogFile; getGroupTable has no catch, so its failures reach the caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using Domino;
using log4net;
using PrinoVex;
using System.Data;
using System.Collections;
using Microsoft.Exchange.WebServices.Data;

namespace PrinoVex.ExchangeArchive
{
    /// <summary>
    /// Carries an NSF path, a user ID string, and a Notes session and database together as one
    /// object; nothing else is done with them in this class.
    /// </summary>
    class ThreadDataOffice365
    {
        /// <summary>
        /// The four fields are internal and writable, so any code in the assembly can read or
        /// replace them after construction.
        /// </summary>
        internal string nsfPath;
        internal string office365UserID;
        internal NotesSession notesSession;
        internal NotesDatabase notesDatabase;

        /// <summary>
        /// Stores each argument in the matching field with no checks, so a null argument is kept as
        /// null.
        /// </summary>
        internal ThreadDataOffice365(string nsfPath, string office365UserID, NotesSession notesSession, NotesDatabase notesDatabase)
        {
            this.nsfPath = nsfPath;
            this.office365UserID = office365UserID;
            this.notesSession = notesSession;
            this.notesDatabase = notesDatabase;
        }
    }

    partial class NSFClass : MigrationType
    {
        #region OtherFolderExport

        // Helper function to create the table to store calendar entry's details

        [MethodImpl(MethodImplOptions.NoInlining)]
        void createCalendarTable()
        {
            // A failure while adding columns is caught below and only logged; objCalenderTable and
            // calenderTable then hold a table with only the columns added before the failure, and
            // later row adds see that shorter schema.
            try
            {
                // Create the object of data table
                objCalenderTable = new DataTable();

                // Create the columns of table
                calenderTable = objCalenderTable;
                // Both fields refer to the same new DataTable, replacing any table from an earlier
                // call. DataTable compares column names without regard to case, so a new name that
                // differs only in case from one already here would throw DuplicateNameException.
                calenderTable.Columns.Add("Parent_Id", typeof(int));
                calenderTable.Columns.Add("Folder_Name", typeof(string));
                calenderTable.Columns.Add("Folder_Path", typeof(string));
                calenderTable.Columns.Add("AltChair", typeof(string));
                calenderTable.Columns.Add("AppointmentType", typeof(string));
                calenderTable.Columns.Add("ApptUNID", typeof(string));
                calenderTable.Columns.Add("Body", typeof(string));
                calenderTable.Columns.Add("bodyFormat", typeof(string));
                calenderTable.Columns.Add("BookFreeTime", typeof(string));
                calenderTable.Columns.Add("Broadcast", typeof(string));
                calenderTable.Columns.Add("CalenderDateTime", typeof(string));
                calenderTable.Columns.Add("Categories", typeof(string));
                calenderTable.Columns.Add("Chair", typeof(string));
                calenderTable.Columns.Add("Subject", typeof(string));
                calenderTable.Columns.Add("ConferenceCallInfo", typeof(string));
                calenderTable.Columns.Add("dispAlarms", typeof(string));
                calenderTable.Columns.Add("dispAlarmsRd", typeof(string));
                calenderTable.Columns.Add("dispAppointmentType", typeof(string));
                calenderTable.Columns.Add("dispBodyDocLink", typeof(string));
                calenderTable.Columns.Add("dispDuplicateEntry", typeof(string));
                calenderTable.Columns.Add("DispDuration", typeof(string));
                calenderTable.Columns.Add("dispDuration_1", typeof(string));
                calenderTable.Columns.Add("dispMeetingPassword", typeof(string));
                calenderTable.Columns.Add("dispMeetingPassword_1", typeof(string));
                calenderTable.Columns.Add("dispReadRepeatDateList", typeof(string));
                calenderTable.Columns.Add("dispRepeatAdjust", typeof(string));
                calenderTable.Columns.Add("dispRepeatDateList", typeof(string));
                calenderTable.Columns.Add("dispRepeateDates", typeof(string));
                calenderTable.Columns.Add("dispRepeateText", typeof(string));
                calenderTable.Columns.Add("dispRestrictAttendence", typeof(string));
                calenderTable.Columns.Add("Encrypt", typeof(string));
                // Columns typed DateTime or int accept only values that convert to that type; a
                // value that cannot be converted makes the row add throw.
                calenderTable.Columns.Add("EndDate", typeof(DateTime));
                calenderTable.Columns.Add("EndDateTime", typeof(DateTime));
                calenderTable.Columns.Add("EndTimeZone", typeof(string));
                calenderTable.Columns.Add("EnterBlindCopyTo", typeof(string));
                calenderTable.Columns.Add("EnterCopyTo", typeof(string));
                calenderTable.Columns.Add("EnterSendTo", typeof(string));
                calenderTable.Columns.Add("ExcludeFromView", typeof(string));
                calenderTable.Columns.Add("Form", typeof(string));
                calenderTable.Columns.Add("From", typeof(string));
                calenderTable.Columns.Add("ISBroadcast", typeof(string));
                calenderTable.Columns.Add("LanguagePreference", typeof(string));
                calenderTable.Columns.Add("LocalTimeZone", typeof(string));
                calenderTable.Columns.Add("Location", typeof(string));
                calenderTable.Columns.Add("Logo", typeof(string));
                calenderTable.Columns.Add("MailOptions", typeof(string));
                calenderTable.Columns.Add("NamePreference", typeof(string));
                calenderTable.Columns.Add("Notes", typeof(string));
                calenderTable.Columns.Add("OnlineLocation", typeof(string));
                calenderTable.Columns.Add("OnlineMeeting", typeof(string));
                calenderTable.Columns.Add("OnlinePlace", typeof(string));
                calenderTable.Columns.Add("OrgConfidential", typeof(string));
                calenderTable.Columns.Add("OrgTable", typeof(string));
                calenderTable.Columns.Add("PreventCounter", typeof(string));
                calenderTable.Columns.Add("PreventDelegate", typeof(string));
                calenderTable.Columns.Add("Principal", typeof(string));
                calenderTable.Columns.Add("R5track", typeof(string));
                calenderTable.Columns.Add("ReadOnlineLocation", typeof(string));
                calenderTable.Columns.Add("Resources", typeof(string));
                calenderTable.Columns.Add("ReturnReceipt", typeof(string));
                calenderTable.Columns.Add("RoomToReserve", typeof(string));
                calenderTable.Columns.Add("SaveOptions", typeof(string));
                calenderTable.Columns.Add("SchedulerSwitcher", typeof(string));
                calenderTable.Columns.Add("Sign", typeof(string));
                calenderTable.Columns.Add("StartDate", typeof(DateTime));
                calenderTable.Columns.Add("STARTDATETIME", typeof(DateTime));
                calenderTable.Columns.Add("StartTime", typeof(DateTime));
                calenderTable.Columns.Add("StartTimeZone", typeof(string));
                calenderTable.Columns.Add("ClientSupportsAltName", typeof(string));
                calenderTable.Columns.Add("tmpAdditionalInviteeButton", typeof(string));
                calenderTable.Columns.Add("tmpAdditionalRoomsButton", typeof(string));
                calenderTable.Columns.Add("tmpAppointmentType", typeof(string));
                calenderTable.Columns.Add("tmpBroadcast", typeof(string));
                calenderTable.Columns.Add("tmpChair", typeof(string));
                calenderTable.Columns.Add("tmpConfCallInfo", typeof(string));
                calenderTable.Columns.Add("tmpDefDuration", typeof(string));
                calenderTable.Columns.Add("tmpDelegee", typeof(string));
                calenderTable.Columns.Add("tmpDuration", typeof(string));
                calenderTable.Columns.Add("tmpEndDate1", typeof(string));
                calenderTable.Columns.Add("tmpEndDateTZText", typeof(string));
                calenderTable.Columns.Add("tmpEndTime1", typeof(string));
                calenderTable.Columns.Add("tmpEndTimeTZTText", typeof(string));
                calenderTable.Columns.Add("tmpEndTime_Local", typeof(string));
                calenderTable.Columns.Add("tmpEventLabel", typeof(string));
                calenderTable.Columns.Add("tmpFYIAttendees", typeof(string));
                calenderTable.Columns.Add("tmpHideTimeZone", typeof(string));
                calenderTable.Columns.Add("tmpICALCompatibilityMode", typeof(string));
                calenderTable.Columns.Add("tmpInviteeName", typeof(string));
                calenderTable.Columns.Add("tmpLocation", typeof(string));
                calenderTable.Columns.Add("tmpLocationOnly", typeof(string));
                calenderTable.Columns.Add("tmpLongDayNames", typeof(string));
                calenderTable.Columns.Add("tmpMonthsNames", typeof(string));
                calenderTable.Columns.Add("tmpNoActionBar", typeof(string));
                calenderTable.Columns.Add("tmpOEMClient", typeof(string));
                calenderTable.Columns.Add("tmpOptionalAttendees", typeof(string));
                calenderTable.Columns.Add("tmpOwner", typeof(string));
                calenderTable.Columns.Add("tmpOwnerHW", typeof(string));
                calenderTable.Columns.Add("tmpParticipantHW", typeof(string));
                calenderTable.Columns.Add("tmpReadCategories", typeof(string));
                calenderTable.Columns.Add("tmpReadFYIAttendees", typeof(string));
                calenderTable.Columns.Add("tmpReadOptionalAttendees", typeof(string));
                calenderTable.Columns.Add("tmpReadRequiredAttendees", typeof(string));
                calenderTable.Columns.Add("tmpReadResources", typeof(string));
                calenderTable.Columns.Add("tmpRepeatConflictDates", typeof(string));
                calenderTable.Columns.Add("tmpRepeatsText", typeof(string));
                calenderTable.Columns.Add("tmpRequiredAttendees", typeof(string));
                calenderTable.Columns.Add("tmpResources", typeof(string));
                calenderTable.Columns.Add("tmpRID", typeof(string));
                calenderTable.Columns.Add("tmpRIMDMP", typeof(string));
                calenderTable.Columns.Add("tmpRIW", typeof(string));
                calenderTable.Columns.Add("tmpRIY", typeof(string));
                calenderTable.Columns.Add("tmpRoom", typeof(string));
                calenderTable.Columns.Add("tmpRoom1", typeof(string));
                calenderTable.Columns.Add("tmpRooms", typeof(string));
                calenderTable.Columns.Add("tmpRW", typeof(string));
                calenderTable.Columns.Add("tmpScheduleSwitch", typeof(string));
                calenderTable.Columns.Add("tmpSentBy", typeof(string));
                calenderTable.Columns.Add("tmpSeperator", typeof(string));
                calenderTable.Columns.Add("tmpShortDayNames", typeof(string));
                calenderTable.Columns.Add("tmpStartDate1", typeof(string));
                calenderTable.Columns.Add("tmpStartDateTZTText", typeof(string));
                calenderTable.Columns.Add("tmpStartTime1", typeof(string));
                calenderTable.Columns.Add("tmpStartTimeTZTText", typeof(string));
                calenderTable.Columns.Add("tmpStartTime_Local", typeof(string));
                calenderTable.Columns.Add("tmpSubEncrypt", typeof(string));
                calenderTable.Columns.Add("tmpSubSign", typeof(string));
                calenderTable.Columns.Add("tmpTopicEdit", typeof(string));
                calenderTable.Columns.Add("tmpTopicRead", typeof(string));
                calenderTable.Columns.Add("tmpTZText", typeof(string));
                calenderTable.Columns.Add("UpdateSeq", typeof(string));
                calenderTable.Columns.Add("WebDateTimeInit", typeof(string));
                calenderTable.Columns.Add("WhiteBoardContent", typeof(string));
                calenderTable.Columns.Add("AudioVideoFlags", typeof(string));
                calenderTable.Columns.Add("BlindCopyTo", typeof(string));
                calenderTable.Columns.Add("CopyTo", typeof(string));
                calenderTable.Columns.Add("DeliveryReport", typeof(string));
                calenderTable.Columns.Add("dispRepeateDateList", typeof(string));
                calenderTable.Columns.Add("dispNum", typeof(string));
                calenderTable.Columns.Add("EndTime", typeof(DateTime));
                calenderTable.Columns.Add("INetBlindCopyTo", typeof(string));
                calenderTable.Columns.Add("INetCopyTo", typeof(string));
                calenderTable.Columns.Add("INetSendTo ", typeof(string));
                calenderTable.Columns.Add("IsExternal", typeof(string));
                calenderTable.Columns.Add("MeetingPassword", typeof(string));
                calenderTable.Columns.Add("MeetingType", typeof(string));
                calenderTable.Columns.Add("Moderator", typeof(string));
                calenderTable.Columns.Add("OnlinePlaceToReserve", typeof(string));
                calenderTable.Columns.Add("OrgRepeat", typeof(string));
                calenderTable.Columns.Add("Presenters", typeof(string));
                calenderTable.Columns.Add("RepeatFor", typeof(int));
                calenderTable.Columns.Add("RepeatForUnit", typeof(string));
                calenderTable.Columns.Add("RepeatHow", typeof(string));
                calenderTable.Columns.Add("RepeatInterval", typeof(string));
                calenderTable.Columns.Add("Repeats", typeof(string));
                calenderTable.Columns.Add("RepeatStartDate", typeof(DateTime));
                calenderTable.Columns.Add("RepeatUnit", typeof(string));
                calenderTable.Columns.Add("RepeatUntil", typeof(DateTime));
                calenderTable.Columns.Add("RepeatWeekends", typeof(string));
                calenderTable.Columns.Add("RestrictAttendence ", typeof(string));
                calenderTable.Columns.Add("RR2", typeof(string));
                calenderTable.Columns.Add("SametimeType", typeof(string));
                calenderTable.Columns.Add("SendTo", typeof(string));
                calenderTable.Columns.Add("STPermissions", typeof(string));
                calenderTable.Columns.Add("STPermPresent ", typeof(string));
                calenderTable.Columns.Add("STRecordMeeting", typeof(string));
                calenderTable.Columns.Add("tmpappttype", typeof(string));
                calenderTable.Columns.Add("tmpWhichList", typeof(string));
                calenderTable.Columns.Add("txtNum", typeof(string));
                calenderTable.Columns.Add("xMtg ", typeof(string));
                calenderTable.Columns.Add("xToDo", typeof(string));
                calenderTable.Columns.Add("Empty", typeof(string));
                calenderTable.Columns.Add("Attachments", typeof(string));
            }
            catch (Exception ex)
            {
                // The method still returns normally, so callers cannot tell a complete schema from
                // a partial one.
                m_objLogFile.Error("NSFClass class : createCalendarTable() : " + ex.Message);
            }
        }

        // Adds one calendar entry found in a folder; as for to-dos, an entry outside the date range leaves a blank
        // row in its place.

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void addCalendarTableData(NotesView calendarView, ref NotesDocument docCalendar, string attachmentPath)
        {
            try
            {
                // The same "Calendar" label goes to getAttachment, to addTableRow and, for
                // filtered-out entries, to the blank row.
                string entryId = "Calendar";
                string attachment = null;
                // Attachments are fetched only when m_bViewNsf is false; otherwise attachment
                // stays null and is passed on as null.
                if (!m_bViewNsf)
                {
                    attachment = getAttachment(docCalendar, entryId, attachmentPath);
                }
                // Only the first element of the array from GetItemValue is used. If that array is
                // empty, the index throws, the catch logs it, and no row of either kind is added
                // for this document.
                object startDateValue = ((object[])docCalendar.GetItemValue("StartDate"))[0];
                // A start date that is not a DateTime becomes DateTime.MinValue. With the date
                // filter on, that value lies before any From date later than DateTime.MinValue, so
                // such entries get a blank row.
                DateTime startDate = startDateValue is DateTime ? (DateTime)startDateValue : DateTime.MinValue;
                // Both bounds compare date parts only and are inclusive: a start at 23:00 on the
                // To day keeps its row, while one at 00:00 on the following day gets a blank row.
                // With CalendarDateFilter off, every entry that reaches here is added.
                if (m_ExportFilter.CalendarDateFilter && (startDate.Date < m_ExportFilter.Calendar_CreatedOn_From.Date || startDate.Date > m_ExportFilter.Calendar_CreatedOn_To.Date))
                {
                    AddBlankCalendarTable(entryId);
                }
                else
                {
                    // addTableRow receives the shared table, the document, the label and the
                    // attachment value, which is null when attachments were not fetched.
                    BulkNSFClass.addTableRow(calenderTable, docCalendar, entryId, attachment);
                }
            }
            catch (Exception ex)
            {
                // The error stays inside this method, so the caller's document loop goes on to the
                // next document.
                m_objLogFile.Error("NSFClass class : addCalendarTableData() : " + ex.Message);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddBlankCalendarTable(string folderName)
        {
            // Delegates to BulkNSFClass.addBlankRow with the shared calendar table. Both callers
            // in this file pass "Calendar", and calenderTable must already have been built by
            // createCalendarTable.
            BulkNSFClass.addBlankRow(calenderTable, folderName);
        }

        // Parse database to filter out user made folders and their content

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void getOtherFolderTable(NotesDatabase _serverDatabase, string attachmentPath, ArrayList p_arrExcludedFolders)
        {
            try
            {
                // _localDatabase is replaced by the given database and stays set after this method
                // returns; folder views are looked up on it below.
                this._localDatabase = _serverDatabase;
                // The Views array is read once, and every view in it is checked; only folders that
                // pass the test below are processed.
                object[] ProductViews = (object[])_localDatabase.Views;

                foreach (object Pview in ProductViews)
                {
                    NotesView view = (NotesView)Pview;
                    string test = view.Name;
                    string folder = null;
                    int parentID = 0;
                    string[] arrSplitFolderName = null;
                    string folderName = null;

                    // A view counts here when IsFolder is true, its name has no "$" anywhere, and
                    // it does not begin with "(".
                    if (view.IsFolder && !view.Name.Contains("$") && !view.Name.StartsWith("("))
                    {
                        folder = view.Name;
                        string findString = "\\";
                        if (folder.Contains("\\"))
                        {
                            // Each backslash adds one level, so the count is the folder's depth:
                            // "Projects\Reports\Q1" has two backslashes, giving parentID 2 and,
                            // from the split, folderName "Q1".
                            int countFindString = 0;
                            for (int x = 0; x < folder.Length; x++)
                            {
                                if (findString.Equals(folder[x].ToString()))
                                {
                                    countFindString += 1;
                                }
                            }
                            parentID = countFindString;
                            arrSplitFolderName = folder.Split('\\');
                            folderName = arrSplitFolderName[arrSplitFolderName.Length - 1];
                        }
                        else
                        {
                            // A top-level folder has depth 0, and its whole name is its leaf name.
                            parentID = 0;
                            folderName = folder;
                        }

                        // Filteration of Other user made folder excluding some specified folders

                        if (!p_arrExcludedFolders.Contains(folderName.ToUpper()))
                        {
                            // The leaf test above rejects a folder whose own upper-cased name is
                            // listed; this call also rejects a folder with a listed name anywhere
                            // in its path, such as any folder under an excluded parent.
                            bool isChildOfExcludedFolder = checkChildOfExcludeFolder(folder, p_arrExcludedFolders);

                            if (!isChildOfExcludedFolder)
                            {
                                // The view is fetched again by its full path. If that returns
                                // null, or the folder holds no documents, one blank mail row keeps
                                // the folder's place with its depth, leaf name and path.
                                NotesView ourView = _localDatabase.GetView(folder);

                                if (ourView == null)
                                {
                                    addIntoBlankMailTable(parentID, folderName, folder);
                                }
                                else
                                {
                                    NotesDocument doc = ourView.GetFirstDocument();

                                    if (doc == null)
                                    {
                                        addIntoBlankMailTable(parentID, folderName, folder);
                                    }
                                    else
                                    {
                                        // Documents are walked in view order with GetFirstDocument
                                        // and GetNextDocument, and each one is routed by its Form
                                        // item.
                                        while (doc != null)
                                        {
                                            var docItems = doc.ColumnValues;
                                            // The first Form value is cast to string. A non-string
                                            // value throws, and because the single try wraps the
                                            // loop over all views, that ends processing of every
                                            // remaining document and folder, not just this one.
                                            string Document_Form = (string)((object[])doc.GetItemValue("Form"))[0];

                                            // An empty Form is handled the same as "Memo". Form
                                            // names are compared with ==, so case must match
                                            // exactly; a document with any other form adds no row
                                            // at all.
                                            if (Document_Form == "" || Document_Form == "Memo")
                                            {
                                                // With mail selected, the document becomes a mail
                                                // row. Otherwise, one blank row goes to the first
                                                // selected table in the order calendar, then to-do;
                                                // the contact table is used when neither is
                                                // selected.
                                                if (m_ExportFilter.MailSelected)
                                                {
                                                    addMailTableData(attachmentPath, ourView, ref doc, parentID, folderName, folder);
                                                }
                                                else
                                                {
                                                    if (m_ExportFilter.CalendarSelected)
                                                    {
                                                        folderName = "Calendar";
                                                        AddBlankCalendarTable(folderName);
                                                    }
                                                    else if (m_ExportFilter.ToDoSelected)
                                                    {
                                                        folderName = "ToDo";
                                                        AddBlankToDoTable(folderName);
                                                    }
                                                    else
                                                    {
                                                        AddBlankContactTable();
                                                    }
                                                }
                                            }

                                            // create calendar table
                                            if (Document_Form == "Appointment")
                                            {
                                                // Appointments become calendar rows, still subject
                                                // to the date filter in addCalendarTableData, when
                                                // calendar is selected; otherwise this document adds
                                                // a blank mail row for the folder.
                                                if (m_ExportFilter.CalendarSelected)
                                                {
                                                    addCalendarTableData(ourView, ref doc, attachmentPath);
                                                }
                                                else
                                                {
                                                    addIntoBlankMailTable(parentID, folderName, folder);
                                                }
                                            }

                                            // create todo tab
                                            if (Document_Form == "Task")
                                            {
                                                // Tasks follow the same pattern as appointments,
                                                // using the to-do table.
                                                if (m_ExportFilter.ToDoSelected)
                                                {
                                                    addToDoTableData(ourView, doc, attachmentPath);
                                                }
                                                else
                                                {
                                                    addIntoBlankMailTable(parentID, folderName, folder);
                                                }
                                            }

                                            // The cursor advances after all three form checks, so
                                            // each document is visited once. addCalendarTableData
                                            // catches its own errors, so a failing appointment
                                            // does not stop this walk.
                                            doc = ourView.GetNextDocument(doc);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any error not caught by a helper ends the whole scan; the stack trace and
                // message are logged, and the rows already added stay in their tables.
                m_objLogFile.Error("NSf Class  : UserMade Folder :  On " + @ex.StackTrace + @ex.Message);
            }
        }

        // helper method to check child of excluded folder

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool checkChildOfExcludeFolder(string p_strFolderPath, ArrayList p_arrExcludedFolders)
        {
            // res starts false, so an empty exclusion list reports the folder as not excluded.
            bool res = false;
            try
            {
                // Entries are cast to string as the loop reads them. A non-string entry throws, is
                // logged below, and the method returns false, since a match would already have
                // ended the loop.
                foreach (string item in p_arrExcludedFolders)
                {
                    // Each folder of the upper-cased full path is compared with the entry, so
                    // "ARCHIVE" matches "ARCHIVE\X" but not "OLDARCHIVE\X". Entries must be upper
                    // case to match at all.
                    if (Array.IndexOf(p_strFolderPath.ToUpper().Split('\\'), item) >= 0)
                    {
                        res = true;     // Folder is a child of folder which is the part of excluded folder
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("BulkNSFClass class -> checkChildOfExcludeFolder() : " + ex.Message + "Stack Strace : " + ex.StackTrace);
            }
            return res;
        }

        #endregion

        #region group

        /// <summary>
        /// Create the group data table
        /// </summary>

        [MethodImpl(MethodImplOptions.NoInlining)]
        private DataTable getGroupTable(NotesSession _NotesSession, NotesDatabase _Database, string File)
        {
            // Create the object of data table

            CreateGroupTable();

            // Create the new view

            _GroupView = _Database.GetView("Groups");

            // get the first record from data base

            if (_GroupView == null)
            {
                // getGroupTable first rebuilds GroupTable through CreateGroupTable, then opens the
                // "Groups" view. With no such view, one placeholder row is added: depth 0,
                // "Contacts" as both name and path, all group fields null, and "True" in Empty.
                // The values are positional and must stay in step with the 26 columns created in
                // CreateGroupTable.
                GroupTable.Rows.Add(0, "Contacts", "Contacts", null, null, null, null, null, null, null, null,
                    null, null, null, null, null, null, null, null, null, null, null, null, null, null, "True");
            }
            else
            {
                // _GroupView and _GroupDoc are object fields, so the walk's current position is
                // held on the object rather than in locals.
                _GroupDoc = _GroupView.GetFirstDocument();

                // A view that exists but holds no documents gets the same placeholder row as a
                // missing view.
                if (_GroupDoc == null)
                {
                    GroupTable.Rows.Add(0,"Contacts","Contacts",null,null,null,null,null,null,null,null,null,null,null,null,null,null,
                        null,null,null,null,null,null,null,null,"True");
                }
                else
                {
                    while (_GroupDoc != null)
                    {
                        // as string yields null when the first value is not a string, so that
                        // column is left empty instead of throwing.
                        var AvailableForDirSync = ((object[])_GroupDoc.GetItemValue("AvailableForDirSync"))[0] as string;
                        string Categories = null;

                        // Only the first value decides the branch. When it is non-empty, all
                        // values are joined with commas: "Sales" and "EU" give "Sales,EU,", and
                        // the final comma is then cut to leave "Sales,EU".
                        if ((((object[])_GroupDoc.GetItemValue("Categories"))[0].ToString()) != "")
                        {
                            for (int i = 0; i < ((object[])_GroupDoc.GetItemValue("Categories")).Length; i++)
                            {
                                Categories = Categories + ((object[])_GroupDoc.GetItemValue("Categories"))[i].ToString() + ",";
                            }
                            Categories = Categories.Remove(Categories.Length - 1, 1);
                        }
                        else
                        {
                            // When the first value is empty, any later values are ignored and the
                            // first value alone is stored.
                            Categories = ((object[])_GroupDoc.GetItemValue("Categories"))[0] as string;
                        }

                        var Comment = ((object[])_GroupDoc.GetItemValue("Comment"))[0] as string;
                        var DisplayName = ((object[])_GroupDoc.GetItemValue("DisplayName"))[0] as string;
                        var DocumentAccess = ((object[])_GroupDoc.GetItemValue("DocumentAccess"))[0] as string;
                        var dspAdmin = ((object[])_GroupDoc.GetItemValue("dspAdmin"))[0] as string;
                        var dspCategory = ((object[])_GroupDoc.GetItemValue("dspCategory"))[0] as string;
                        var dspDesc = ((object[])_GroupDoc.GetItemValue("dspDesc"))[0] as string;
                        var dspMembers = ((object[])_GroupDoc.GetItemValue("dspMembers"))[0] as string;
                        var dspOwners = ((object[])_GroupDoc.GetItemValue("dspOwners"))[0] as string;
                        var dspSync = ((object[])_GroupDoc.GetItemValue("dspSync"))[0] as string;
                        var Form = ((object[])_GroupDoc.GetItemValue("Form"))[0] as string;
                        var GroupTitle = ((object[])_GroupDoc.GetItemValue("GroupTitle"))[0] as string;
                        var GroupType = ((object[])_GroupDoc.GetItemValue("GroupType"))[0] as string;
                        var ISNEWDOC = ((object[])_GroupDoc.GetItemValue("ISNEWDOC"))[0] as string;
                        var ListDescription = ((object[])_GroupDoc.GetItemValue("ListDescription"))[0] as string;
                        var ListName = ((object[])_GroupDoc.GetItemValue("ListName"))[0] as string;
                        var ListAdmin = ((object[])_GroupDoc.GetItemValue("ListAdmin"))[0] as string;
                        string Members = null;

                        // Members are joined the same way but with semicolons: "A", "B" and "C"
                        // give "A;B;C;", trimmed to "A;B;C".
                        if ((((object[])_GroupDoc.GetItemValue("Members"))[0].ToString()) != "")
                        {
                            for (int i = 0; i < ((object[])_GroupDoc.GetItemValue("Members")).Length; i++)
                            {
                                Members = Members + ((object[])_GroupDoc.GetItemValue("Members"))[i].ToString() + ";";
                            }
                            Members = Members.Remove(Members.Length - 1, 1);
                        }
                        else
                        {
                            Members = ((object[])_GroupDoc.GetItemValue("Members"))[0] as string;
                        }

                        var MNOTE = ((object[])_GroupDoc.GetItemValue("MNOTE"))[0] as string;
                        var SavedUpdate = ((object[])_GroupDoc.GetItemValue("SavedUpdate"))[0] as string;
                        // Type is the only field read without the as string step, so whatever
                        // object the item holds is passed to Rows.Add.
                        var Type = ((object[])_GroupDoc.GetItemValue("Type"))[0];
                        // Real group rows use the same depth 0 and the same "Contacts" name and
                        // path as the placeholder row, with "False" in Empty. The argument order
                        // matches the column order in CreateGroupTable one to one.
                        GroupTable.Rows.Add(0,"Contacts","Contacts",AvailableForDirSync,Categories,Comment,DisplayName,DocumentAccess,dspAdmin,dspCategory,dspDesc,dspMembers,
                            dspOwners,dspSync,Form,GroupTitle,GroupType,ISNEWDOC,ListDescription,ListName,ListAdmin,Members,
                            MNOTE,SavedUpdate,Type,"False");
                        // The loop ends when GetNextDocument returns null, leaving _GroupDoc null
                        // after the method returns.
                        _GroupDoc = _GroupView.GetNextDocument(_GroupDoc);
                    }
                }
            }
            // The returned object is the same instance held in GroupTable and objGroupTable. A
            // later CreateGroupTable call points those fields at a new table, while this one stays
            // with the caller.
            return GroupTable;
        }

        // Create group data table for group details

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateGroupTable()
        {
            // An error here is only logged; getGroupTable then goes on to add rows to whatever
            // GroupTable holds, which may lack some columns.
            try
            {
                // Clearing and then replacing the field gives each call a fresh, empty table, so
                // rows from an earlier getGroupTable call are not carried over.
                GroupTable = null;
                objGroupTable = new DataTable();

                //  Create the columns of table

                GroupTable = objGroupTable;
                // Column order matters: getGroupTable adds rows by position, 26 values per row,
                // beginning with depth, folder name and folder path.
                GroupTable.Columns.Add("Parent_Id", typeof(int));
                GroupTable.Columns.Add("Folder_Name", typeof(string));
                GroupTable.Columns.Add("Folder_Path", typeof(string));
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
                // getGroupTable stores "True" here for the placeholder row written when there are
                // no groups, and "False" for each real group.
                GroupTable.Columns.Add("Empty", typeof(string));

            }
            catch (Exception ex)
            {
                m_objLogFile.Error("NSFClass  : createGroupTable :  On " + ex.StackTrace + ex.Message);
            }
        }

        #endregion
    }
}
