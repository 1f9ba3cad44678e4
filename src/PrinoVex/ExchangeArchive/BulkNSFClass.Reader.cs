/*
 * Builds the DataTables of one NSF preview from an opened Notes database. The column lists drive
 * createTable, and addTableRow fills a row by reading the item of each column's name, so adding a
 * name to a list is enough to read one more item. readNsf is the entry point: for each selected
 * category it fills the mail table through getMailTable and getOtherFolderTable, which both go
 * through readMailFolder, or it builds a calendar or to-do table with getViewTable. The methods
 * share _serverDatabase, m_ExportFilter and the attachmentPath field. Their error handlers log and
 * carry on instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using Domino;

namespace PrinoVex.ExchangeArchive
{
    partial class BulkNSFClass
    {
        #region Table layouts

        // Column lists of the contact, calendar and to-do tables: a column holds the Notes item of its name
        // (":I" int, ":D" DateTime, ":N" double, else text). The calendar list is the one of
        // NSFClass.createCalendarTable plus RepeatAdjust (the days a weekly entry repeats on), the
        // to-do list follows the row of NSFClass.addToDoTableData, and the contact list has the 167
        // columns of AddBlankContactTable.
        internal const string ContactColumns =
            "Parent_Id:I,Folder_Name,Folder_Path,AltFullName,AltFullNameLanguage,AltFullNameSort,AltOrgUnit,Anniversary:D," +
            "Assistant,AvailableForDirSync,Birthday:D,BusinessCategory,CalendarDomain,Categories,CellPhoneNumber," +
            "Certificate,CheckPassword,Children,City,ClientType,Comment,CompanyName,ContactType,Country,CountryCode," +
            "Department,DocumentAccess,dspAddress,dspAnniversary,dspBirthday,dspBusinessAddress,dspCategories,dspCompany," +
            "dspEmail,dspFullName,dspHomeAddress,dspIMAddress,dspJobTitle,dspLocation,dspManager,dspNickName," +
            "dspOfficeAddress,dspOfficePhone,dspOtherAddress,dspPhone,dspPhoto,dspProfession,dspShortName,dspSpouse," +
            "dspWebSite,EmailAddress_1,EmailAddress_2,EmailAddress_3,EmailLabel_1,EmailLabel_2,EmailLabel_3,EmployeeID," +
            "EncryptIncomingMail,FirstName,Form,FullName,GroupList,HomeAddress,HomeFAXPhoneNumber,HomePhoneNumber_1," +
            "HomeWebSite,IMAddress,ImageName,InternetAddress,JobTitle,LastName,LastNameSort,LocalAdmin,Location," +
            "MailAddress,MailDomain,MailFile,MailServer,MailSystem,Manager,MessageStorage,MiddleInitial,MNOTE,NetUserName," +
            "NickName,OfficeCity,OfficeCountry,OfficeFAXPhoneNumber,OfficeLocation,OfficeNumber,OfficePhoneNumber," +
            "OfficeState,OfficeStreetAddress,OfficeZip,OtherCity,OtherCountry,OtherState,OtherStreetAddress,OtherZip,Owner," +
            "PagerNumber,PersonalID,PhoneLabel_1,PhoneLabel_2,PhoneLabel_3,PhoneLabel_4,PhoneLabel_5,PhoneLabel_6," +
            "PhoneNumber,PhoneNumber_1,PhoneNumber_2,PhoneNumber_3,PhoneNumber_4,PhoneNumber_5,PhoneNumber_6,PhotoURL," +
            "Policy,PreferredLanguage,Profession,Profiles,SametimeServer,SavedUpdate,ShortName,Spouse,State,StreetAddress," +
            "Suffix,TimeZone,Title,tmpAddress,tmpAltName,tmpBusinessAddress,tmpCategories,tmpCity,tmpCompany,tmpCountry," +
            "tmpDisplayName,tmpEmail,tmpFirstName,tmpFullName,tmpHomeAddress,tmpJobTitle,tmpLastName,tmpMailAddress," +
            "tmpManager,tmpMiddleInitial,tmpNickName,tmpOfficeAddress,tmpOfficePhone,tmpOtherAddress,tmpPhone," +
            "tmpPhoneLabels,tmpPhoto,tmpSpouse,tmpState,tmpStreetAddress,tmpSuffix,tmpTitle,tmpWebSite,tmpZip,Type," +
            "UpdateSeq,UserCertificate,WebSite,x400Address,Zip,Empty";

        /// <summary>
        /// addTableRow trims each name and swaps Calender for Calendar before reading the item, so
        /// "INetSendTo " and CalenderDateTime still reach the items INetSendTo and
        /// CalendarDateTime; the DataTable column keeps the untrimmed name.
        /// </summary>
        internal const string CalendarColumns =
            "Parent_Id:I,Folder_Name,Folder_Path,AltChair,AppointmentType,ApptUNID,Body,bodyFormat,BookFreeTime," +
            "Broadcast,CalenderDateTime,Categories,Chair,Subject,ConferenceCallInfo,dispAlarms,dispAlarmsRd," +
            "dispAppointmentType,dispBodyDocLink,dispDuplicateEntry,DispDuration,dispDuration_1,dispMeetingPassword," +
            "dispMeetingPassword_1,dispReadRepeatDateList,dispRepeatAdjust,dispRepeatDateList,dispRepeateDates," +
            "dispRepeateText,dispRestrictAttendence,Encrypt,EndDate:D,EndDateTime:D,EndTimeZone,EnterBlindCopyTo," +
            "EnterCopyTo,EnterSendTo,ExcludeFromView,Form,From,ISBroadcast,LanguagePreference,LocalTimeZone,Location," +
            "Logo,MailOptions,NamePreference,Notes,OnlineLocation,OnlineMeeting,OnlinePlace,OrgConfidential,OrgTable," +
            "PreventCounter,PreventDelegate,Principal,R5track,ReadOnlineLocation,Resources,ReturnReceipt,RoomToReserve," +
            "SaveOptions,SchedulerSwitcher,Sign,StartDate:D,STARTDATETIME:D,StartTime:D,StartTimeZone," +
            "ClientSupportsAltName,tmpAdditionalInviteeButton,tmpAdditionalRoomsButton,tmpAppointmentType,tmpBroadcast," +
            "tmpChair,tmpConfCallInfo,tmpDefDuration,tmpDelegee,tmpDuration,tmpEndDate1,tmpEndDateTZText,tmpEndTime1," +
            "tmpEndTimeTZTText,tmpEndTime_Local,tmpEventLabel,tmpFYIAttendees,tmpHideTimeZone,tmpICALCompatibilityMode," +
            "tmpInviteeName,tmpLocation,tmpLocationOnly,tmpLongDayNames,tmpMonthsNames,tmpNoActionBar,tmpOEMClient," +
            "tmpOptionalAttendees,tmpOwner,tmpOwnerHW,tmpParticipantHW,tmpReadCategories,tmpReadFYIAttendees," +
            "tmpReadOptionalAttendees,tmpReadRequiredAttendees,tmpReadResources,tmpRepeatConflictDates,tmpRepeatsText," +
            "tmpRequiredAttendees,tmpResources,tmpRID,tmpRIMDMP,tmpRIW,tmpRIY,tmpRoom,tmpRoom1,tmpRooms,tmpRW," +
            "tmpScheduleSwitch,tmpSentBy,tmpSeperator,tmpShortDayNames,tmpStartDate1,tmpStartDateTZTText,tmpStartTime1," +
            "tmpStartTimeTZTText,tmpStartTime_Local,tmpSubEncrypt,tmpSubSign,tmpTopicEdit,tmpTopicRead,tmpTZText," +
            "UpdateSeq,WebDateTimeInit,WhiteBoardContent,AudioVideoFlags,BlindCopyTo,CopyTo,DeliveryReport," +
            "dispRepeateDateList,dispNum,EndTime:D,INetBlindCopyTo,INetCopyTo,INetSendTo ,IsExternal,MeetingPassword," +
            "MeetingType,Moderator,OnlinePlaceToReserve,OrgRepeat,Presenters,RepeatAdjust,RepeatFor:I,RepeatForUnit,RepeatHow," +
            "RepeatInterval,Repeats,RepeatStartDate:D,RepeatUnit,RepeatUntil:D,RepeatWeekends,RestrictAttendence ,RR2," +
            "SametimeType,SendTo,STPermissions,STPermPresent ,STRecordMeeting,tmpappttype,tmpWhichList,txtNum,xMtg ," +
            "xToDo,Empty,Attachments";

        /// <summary>
        /// SequenceNum and _ViewIcon carry :N, which createTable maps to double, as it does any
        /// suffix other than D and I.
        /// </summary>
        internal const string ToDoColumns =
            "Parent_Id:I,Folder_Name,Folder_Path,Alarms,AltChair,AppendEndTime:D,AppendStartTime:D,ApptUNID,BlindCopyTo," +
            "Body,bodyFormat,Categories,Chair,ClientSupportsAltName,CopyTo,DefaultMailSaveOptions,dispDuplicateEntry," +
            "dispReadRepeatDateList,dispRepeatAdjust,dispRepeatDateList,dispRepeatText,dspAlarmDays,dspGroupOwnership," +
            "dspGroupOwnership_1,DspHistory,dspOptions,DueDate:D,DueDate1,DueDateTime:D,Encrypt,EndDate:D," +
            "EnterBlindCopyTo,EnterCopyTo,EnterSendTo,ExcludeFromView,Form,From,Importance,Importance_1,InetBlindCopyTo," +
            "InetCopyTo,InetSendTo,LanguagePreference,MailOptions,NamePreference,SendTo,SequenceNum:N,Sign," +
            "SMTPKeepNotesItems,StartDate:D,StartDate1,STARTDATETIME:D,Subject,TaskType,tmpActors,tmpAppliesTo," +
            "tmpAppliesTo_1,tmpDelegee,tmpDelegee_1,tmpDspState,tmpFYI,tmpInviteeName,tmpMoreText,tmpNoActionBar," +
            "tmpOEMClient,tmpOptional,tmpOwner,tmpOwnerHW,tmpReadCategories,tmpReadFYIAttendees,tmpReadOptionalAttendees," +
            "tmpReadRequiredAttendees,tmpRepeatAdjust,tmpRepeatDates,tmpRepeatExceptions,tmpRepeatHow,tmpRepeatInterval," +
            "tmpRepeatStart,tmpRepeatsText,tmpRepeatsText_1,tmpRepeatUnit,tmpRepeatUntil,tmpRepeatWeekends," +
            "tmpRepeatRequired,tmpRequired,tmpReschedRepeatDatesList,tmpRescheduleWhich_Items,tmpRID,tmpRIMDMP,tmpRIW," +
            "tmpRIY,tmpRW,tmpSubEncrypt,tmpSubSign,tmpTopicRead,tmpTopicRead_1,tmpRWCopy,UpdateSeq,WebDateTimeInit," +
            "_ViewIcon:N,Empty,Attachments";

        /// <summary>
        /// A table with the columns of one of the lists above.
        /// </summary>
        internal static DataTable createTable(string p_strColumns)
        {
            DataTable objTable = new DataTable();
            // Each comma-separated entry becomes one column, in list order; a name repeated in a
            // list would make Columns.Add throw.
            foreach (string strColumn in p_strColumns.Split(','))
            {
                string[] arrColumn = strColumn.Split(':');
                Type objType = arrColumn.Length == 1 ? typeof(string) : arrColumn[1] == "D" ? typeof(DateTime) : arrColumn[1] == "I" ? typeof(int) : typeof(double);
                objTable.Columns.Add(arrColumn[0], objType);
            }
            return objTable;
        }

        /// <summary>
        /// Adds the row of one document: each column gets the item of its name (the values of a multi-value item
        /// joined with ";", DateTime.MinValue and 0 for a missing date or number), Body its plain text and
        /// bodyFormat its item type.
        /// </summary>
        internal static void addTableRow(DataTable p_objTable, NotesDocument p_objDocument, string p_strFolderName, string p_strAttachments)
        {
            DataRow objRow = p_objTable.NewRow();
            foreach (DataColumn objColumn in p_objTable.Columns)
            {
                // The item value is read as an array; the date and number branches use only its
                // first element, while the text branch keeps all of them.
                object[] arrValues = p_objDocument.GetItemValue(objColumn.ColumnName.Trim().Replace("Calender", "Calendar")) as object[];
                double dValue;
                if (objColumn.DataType == typeof(DateTime))
                {
                    // Only a real DateTime first value is kept; text, a number or an empty value
                    // gives DateTime.MinValue.
                    objRow[objColumn] = arrValues[0] is DateTime ? arrValues[0] : DateTime.MinValue;
                }
                else if (objColumn.DataType != typeof(string))
                {
                    // The first value goes through invariant text, so a Notes number such as 3.5
                    // comes back as 3.5 whatever the machine culture. Text that is not a plain
                    // float, such as "1,200" or "", fails TryParse and leaves dValue at 0.
                    double.TryParse(Convert.ToString(arrValues[0], CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out dValue);
                    // ChangeType to int rounds half to even, so 2.5 becomes 2 and 3.7 becomes 4; a
                    // value outside the int range throws OverflowException out of addTableRow.
                    objRow[objColumn] = Convert.ChangeType(dValue, objColumn.DataType);
                }
                else
                {
                    // A multi-value item such as SendTo with two names becomes "name1;name2", and
                    // a single value stays as it is; numbers and dates in text columns use
                    // invariant formatting.
                    objRow[objColumn] = string.Join(";", arrValues.Select(v => Convert.ToString(v, CultureInfo.InvariantCulture)));
                }
            }
            // These assignments overwrite what the item loop wrote. Every column list holds
            // Parent_Id, Folder_Name, Folder_Path and Empty, so they exist in all three tables.
            // Parent_Id is always 0 here, unlike the folder depth that readMailFolder passes for
            // mail.
            objRow["Parent_Id"] = 0;
            objRow["Folder_Name"] = objRow["Folder_Path"] = p_strFolderName;
            objRow["Empty"] = "False";
            if (p_objTable.Columns.Contains("bodyFormat"))
            {
                NotesItem objBody = p_objDocument.GetFirstItem("Body");
                // bodyFormat is replaced by the ToString text of the Body item's type, or by an
                // empty string when the document has no Body item; the contact list has no such
                // column.
                objRow["bodyFormat"] = objBody == null ? "" : objBody.type.ToString();
            }
            // Only the calendar and to-do lists hold Attachments, so for a contact table the paths
            // passed in are dropped.
            if (p_objTable.Columns.Contains("Attachments"))
            {
                objRow["Attachments"] = p_strAttachments;
            }
            p_objTable.Rows.Add(objRow);
        }

        /// <summary>
        /// Adds a placeholder row ("True" in Empty) for a folder whose entries are all left out.
        /// </summary>
        internal static void addBlankRow(DataTable p_objTable, string p_strFolderName)
        {
            // Every column other than the four set here stays DBNull in a blank row.
            DataRow objRow = p_objTable.NewRow();
            objRow["Parent_Id"] = 0;
            objRow["Folder_Name"] = objRow["Folder_Path"] = p_strFolderName;
            objRow["Empty"] = "True";
            p_objTable.Rows.Add(objRow);
        }

        #endregion

        #region Reader

        /// <summary>
        /// The reader of one opened NSF database with the export filter to apply.
        /// </summary>
        internal BulkNSFClass(NotesDatabase p_objDatabase, ExportFilterOptions p_objExportFilter)
        {
            // BulkNSFManager passes a null database when the file could not be opened, and then
            // skips readNsf, so the readers below assume it is set.
            _serverDatabase = p_objDatabase;
            m_ExportFilter = p_objExportFilter;
        }

        /// <summary>
        /// Reads the selected categories into objMailTable (the mail folders, then the user's folders),
        /// objContactsTable, objCalenderTable and objToDoTable; a category not selected leaves its table null.
        /// CountSelection is the number of categories read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void readNsf()
        {
            CountSelection = 0;
            if (m_ExportFilter.MailSelected)
            {
                // Runs before both folder readers, which append through readMailFolder. The system
                // folders are read first, so their rows come before the user's folders.
                createMailTable();
                getMailTable(attachmentPath);
                getOtherFolderTable(attachmentPath);
                CountSelection++;
            }
            if (m_ExportFilter.ContactSelected)
            {
                // The database's Parent is the Notes session that opened it.
                objContactsTable = getContactTable(_serverDatabase.Parent);
                CountSelection++;
            }
            if (m_ExportFilter.CalendarSelected)
            {
                objCalenderTable = getViewTable("($Calendar)", CalendarColumns, "Calendar", m_ExportFilter.CalendarDateFilter, m_ExportFilter.Calendar_CreatedOn_From, m_ExportFilter.Calendar_CreatedOn_To);
                CountSelection++;
            }
            if (m_ExportFilter.ToDoSelected)
            {
                objToDoTable = getViewTable("($ToDo)", ToDoColumns, "ToDo", m_ExportFilter.ToDoDateFilter, m_ExportFilter.ToDo_CreatedOn_From, m_ExportFilter.ToDo_CreatedOn_To);
                CountSelection++;
            }
        }

        /// <summary>
        /// Reads Inbox, Sent, Drafts, Trash and JunkMail as the filter selects them, under the folder names of
        /// the Folder Mapping settings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void getMailTable(string attachmentPath)
        {
            // Each pair holds the Notes view and the default folder name, which is also the
            // appSettings key of the mapped name. arrSelected is indexed the same way, so both
            // arrays must keep the same order.
            string[,] arrFolders = { { "($Inbox)", "Inbox" }, { "($Sent)", "Sent Items" }, { "($Drafts)", "Drafts" }, { "($Trash)", "Deleted Items" }, { "($JunkMail)", "Junk E-mail" } };
            // AllFolders turns on all five, but Email_SentItems and Email_DeletedItems switch Sent
            // and Trash off even then.
            bool[] arrSelected = { m_ExportFilter.AllFolders || m_ExportFilter.Inbox,
                !m_ExportFilter.Email_SentItems && (m_ExportFilter.AllFolders || m_ExportFilter.SentItems),
                m_ExportFilter.AllFolders || m_ExportFilter.Drafts,
                !m_ExportFilter.Email_DeletedItems && (m_ExportFilter.AllFolders || m_ExportFilter.Trash),
                m_ExportFilter.AllFolders || m_ExportFilter.JunkMail };
            for (int i = 0; i < arrSelected.Length; i++)
            {
                // The try sits inside the loop, so a failing view is logged and the remaining
                // folders are still read.
                try
                {
                    if (arrSelected[i])
                    {
                        // For example, an appSettings entry "Sent Items" with the value "Sent"
                        // files sent mail under Sent, while a missing or empty entry keeps "Sent
                        // Items".
                        string strFolderName = ConfigurationManager.AppSettings[arrFolders[i, 1]];
                        if (string.IsNullOrEmpty(strFolderName))
                        {
                            strFolderName = arrFolders[i, 1];
                        }
                        // System folders are top level: depth 0, and the folder name doubles as
                        // the path. A null view yields a blank row in readMailFolder.
                        readMailFolder(_serverDatabase.GetView(arrFolders[i, 0]), 0, strFolderName, strFolderName, attachmentPath);
                    }
                }
                catch (Exception ex)
                {
                    m_objLogFile.Error("BulkNSFClass class : getMailTable : " + arrFolders[i, 0] + " : " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Reads the folders the user made (nested ones keep their path, Parent_Id is the depth), leaving out the
        /// excluded folders with their children and, when the filter names folders, every other top folder.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void getOtherFolderTable(string attachmentPath)
        {
            try
            {
                List<string> arrExcludedFolders = new List<string>();
                if (m_ExportFilter.ExcludeFoldersSelected && m_ExportFilter.ExcludeFolders != null)
                {
                    // Names are trimmed and upper-cased, and empty entries are dropped, so "Old,
                    // ,Temp" gives OLD and TEMP.
                    arrExcludedFolders = m_ExportFilter.ExcludeFolders.Split(',').Select(f => f.Trim().ToUpper()).Where(f => f != "").ToList();
                }
                // The whole loop shares one try, so an exception on one folder ends the reading of
                // every folder after it.
                foreach (NotesView objView in (object[])_serverDatabase.Views)
                {
                    // The $ and leading-parenthesis tests skip hidden and system views, including
                    // the ($Inbox)-style views that getMailTable reads.
                    if (!objView.IsFolder || objView.Name.Contains("$") || objView.Name.StartsWith("("))
                    {
                        continue;
                    }
                    string[] arrFolderPath = objView.Name.Split('\\');
                    // A backslash separates nesting levels, and any excluded segment drops the
                    // folder. Excluding Alpha therefore removes Projects\Alpha,
                    // Projects\Alpha\Notes and any folder named Alpha at another level.
                    if (arrFolderPath.Any(f => arrExcludedFolders.Contains(f.ToUpper())))
                    {
                        continue;
                    }
                    // The folder-name filter matches only the top segment, ignoring case, so
                    // naming Projects keeps every folder below it; a null or empty list keeps them
                    // all.
                    if (m_ExportFilter.folderNames != null && m_ExportFilter.folderNames.Count > 0
                        && !m_ExportFilter.folderNames.Cast<object>().Any(f => string.Equals(Convert.ToString(f), arrFolderPath[0], StringComparison.OrdinalIgnoreCase)))
                    {
                        continue;
                    }
                    // For Projects\Alpha\Notes this passes depth 2, the name Notes and the full
                    // view name as path.
                    readMailFolder(objView, arrFolderPath.Length - 1, arrFolderPath[arrFolderPath.Length - 1], objView.Name, attachmentPath);
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("BulkNSFClass class : getOtherFolderTable : " + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Adds the mail of one folder (calendar entries and to-dos filed there are read with their own views); a
        /// folder left without a row gets a blank entry, so it is still created.
        /// </summary>
        private void readMailFolder(NotesView p_objView, int p_iParentId, string p_strFolderName, string p_strFolderPath, string attachmentPath)
        {
            // The count before reading tells whether this folder added any row.
            int iRowCount = MailTable.Rows.Count;
            NotesDocument objDocument = p_objView == null ? null : p_objView.GetFirstDocument();
            for (; objDocument != null; objDocument = p_objView.GetNextDocument(objDocument))
            {
                // Appointment and Task documents filed in a mail folder are left to getViewTable.
                // A Form that is missing or not text compares unequal, so that document is read as
                // mail.
                string strForm = objDocument.GetItemValue("Form")[0] as string;
                if (strForm != "Appointment" && strForm != "Task")
                {
                    addMailTableData(attachmentPath, p_objView, objDocument, p_iParentId, p_strFolderName, p_strFolderPath);
                }
            }
            // No row added covers a null view, an empty folder and a folder holding only
            // appointments or tasks. The blank entry keeps the folder in the output with the same
            // depth and path.
            if (MailTable.Rows.Count == iRowCount)
            {
                addIntoBlankMailTable(p_iParentId, p_strFolderName, p_strFolderPath);
            }
        }

        /// <summary>
        /// The calendar or to-do table from its view; with the date filter on, only entries whose StartDate lies
        /// in the range (both days included).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DataTable getViewTable(string p_strViewName, string p_strColumns, string p_strFolderName, bool p_bDateFilter, DateTime p_dtFrom, DateTime p_dtTo)
        {
            // Created before the try, so the caller always gets a table: possibly empty, or
            // holding the rows read before an error.
            DataTable objTable = createTable(p_strColumns);
            try
            {
                NotesView objView = _serverDatabase.GetView(p_strViewName);
                NotesDocument objDocument = objView == null ? null : objView.GetFirstDocument();
                for (; objDocument != null; objDocument = objView.GetNextDocument(objDocument))
                {
                    // A missing or non-date StartDate becomes DateTime.MinValue, which the filter
                    // drops unless the range starts on that first day.
                    object objStartDate = objDocument.GetItemValue("StartDate")[0];
                    DateTime dtStartDate = objStartDate is DateTime ? (DateTime)objStartDate : DateTime.MinValue;
                    // Only dates are compared, so both ends count whole days. With From at 18:00
                    // on one day and To at 09:00 on a later day, entries at 08:00 on the From day
                    // and at 23:00 on the To day are both kept. With the filter off, every entry
                    // is kept.
                    if (!p_bDateFilter || (dtStartDate.Date >= p_dtFrom.Date && dtStartDate.Date <= p_dtTo.Date))
                    {
                        addTableRow(objTable, objDocument, p_strFolderName, getAttachment(objDocument, p_strFolderName, attachmentPath));
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("BulkNSFClass class : getViewTable : " + p_strViewName + " : " + ex.Message);
            }
            return objTable;
        }

        #endregion
    }
}
