/*
 * Turns one Domino calendar document whose Form is "Appointment" or "Notice" into a calendar item
 * and saves it through the Office 365 engine. addCalendarTableData reads items into locals, mostly
 * through readCalendarAttribute, and joins multi-value lists into delimited strings. Missing or
 * empty dates become DateTime.MinValue. It then writes everything as a single row of the shared
 * CalendarTable and passes that row, the comma-joined repeat dates and the item size to
 * convertCalendarProperties before saving. It shares CalendarTable, the seen-UNID list
 * m_objListOfAppt and the counter m_iCalenderCnt with the rest of the class, and it always
 * releases the COM document before returning.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Domino;

namespace PrinoVex.ExchangeArchive
{
    internal partial class NsfToPstConversion
    {
        /// <summary>
        /// Converts and saves one calendar document, skipping it if an earlier call already handled
        /// its ApptUNID. Any exception from reading, converting or saving is caught and logged, so
        /// nothing reaches the caller. The document is released with Marshal.ReleaseComObject in
        /// the finally block, so the caller must not touch it after this call returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void addCalendarTableData(NotesDocument docCalendarDoc, string attachmentPath)
        {
            // These locals go into the row or the convert call as well; itemSize stays 0 when the
            // document's Size cannot be read.
            DateTime dtStartTime = DateTime.MinValue;
            string from = null;
            string strSubject = null;
            int itemSize = 0;
            #region Local Variables
            string appType = null;
            string apptUNID = null;
            string body = null;
            string bodyType = null;
            string altchair = null;
            string categories = null;
            string firstCategory = null;
            string category = null;
            // One counter is reused by every name-list loop below; each loop resets it to 0, so
            // the loops do not affect each other.
            int cnt;
            string chair = null;
            string publicAccess = null;
            string confidential = null;
            string busyPriority = null;
            string conferenceCallInfo = null;
            string dispAlarms = null;
            string dispAlarmsRd = null;
            string dispAppointmentType = null;
            string dispDuration = null;
            string dispDuration_1 = null;
            string dispRepeatAdjust = null;
            string dispRepeatDateList = null;
            string dispRepeateDates = null;
            string dispRepeateText = null;
            string dispRestrictAttendence = null;
            string encrypt = null;
            string endTimeZone = null;
            string blindCopyTo = null;
            string copyTo = null;
            string sentTo = null;
            string form = null;
            string notes = null;
            string onlineLocation = null;
            string onlineMeeting = null;
            string onlinePlace = null;
            string resources = null;
            string returnReceipt = null;
            string startTimeZone = null;
            string strAltFYINames = null;
            string firstAltFYI = null;
            string altfyi = null;
            string strAltOptionalNames = null;
            string firstAltOptional = null;
            string altOptional = null;
            string strAltRequiredNames = null;
            string firstAltRequired = null;
            string altRequired = null;
            string BlindCopyTo = null;
            string copyto = null;
            string deliveryReport = null;
            string dispRepeateDateList = null;
            string dispnum = null;
            string INetBlindCopyTo = null;
            string INetCopyTo = null;
            string INetSendTo = null;
            string isExternal = null;
            string meetingPassword = null;
            string meetingType = null;
            string orgRepeat = null;
            string presenters = null;
            // Both start as "" rather than null, so the RepeatAdjust loop can append to adjust and
            // the later empty checks work even when the item has no values.
            string repeatAdjust = "";
            string adjust = "";
            string repeatForUnit = null;
            string repeatHow = null;
            string repeatInterval = null;
            string repeats = null;
            string repeatUnit = null;
            string repeatWeekends = null;
            string sendTo = null;
            string location = null;
            string updateSeq = null;
            // Convert.ToDateTime(null) yields DateTime.MinValue, so any date whose item is DBNull
            // or skipped keeps MinValue, which the row treats as "no date".
            DateTime endDate = Convert.ToDateTime(null);
            DateTime endDateTime = Convert.ToDateTime(null);
            DateTime startDate = Convert.ToDateTime(null);
            DateTime startTime = Convert.ToDateTime(null);
            DateTime endTime = Convert.ToDateTime(null);
            DateTime lastDate = Convert.ToDateTime(null);
            DateTime instanceDate = Convert.ToDateTime(null);
            DateTime lastInstanceDate = Convert.ToDateTime(null);
            DateTime repeatStartDate = Convert.ToDateTime(null);
            DateTime repeatuntil = Convert.ToDateTime(null);
            DateTime calDatetime = Convert.ToDateTime(null);
            DateTime calEndDatetime = Convert.ToDateTime(null);
            int len = 0;
            int instancelen = 0;
            // Assigned on every path in the repeatfor region before it goes into the row, so it
            // needs no initial value here.
            int repeatfor;
            string repeatDateString = "";
            DateTime repeatdate = Convert.ToDateTime(null);
            DateTime nextdate = Convert.ToDateTime(null);

            string alarms = null;
            string strOffset = null;
            string attpath = null;
            // Both are assigned unconditionally further down, before either is read.
            string calendarFolder;
            int reminderMinutesBeforeStart;
            #endregion
            // Everything up to the row save runs inside this try. A throw at any step, such as an
            // invalid cast or a bad number, skips the rest of this entry, logs it, and still
            // releases the document in finally.
            try
            {

                // The check compares the first Form value exactly and case-sensitively. Any other
                // form is ignored without logging, but the document is still released in finally.
                if (((Array)docCalendarDoc.GetItemValue("Form")).GetValue(0).ToString() == "Appointment" || ((Array)docCalendarDoc.GetItemValue("Form")).GetValue(0).ToString() == "Notice")
                {


                    // Only the first Body value is taken, and only if it is a string. Otherwise
                    // readCalendarAttribute returns "", and the row always labels the body as
                    // plain text.
                    body = readCalendarAttribute(docCalendarDoc,"Body");
                    bodyType = "Plain Text";


                    #region Get THE VARIOUS PROPERTIES
                    // Single-value items are read through readCalendarAttribute, which never
                    // returns null: a missing, non-string or unreadable first value becomes "".
                    appType = readCalendarAttribute(docCalendarDoc,"AppointmentType");
                    apptUNID = readCalendarAttribute(docCalendarDoc,"ApptUNID");
                    altchair = readCalendarAttribute(docCalendarDoc, "AltChair");

                    #region CATEGORIES
                    // Joins the string values of Categories with commas and drops empty entries.
                    // For example, values "Work", "" and "Home" give "Work,Home". An item with no
                    // values gives "".
                    if (((Array)docCalendarDoc.GetItemValue("Categories")).Length > 0)
                    {
                        firstCategory = ((Array)docCalendarDoc.GetItemValue("Categories")).GetValue(0) as string;
                        // The join only runs when the first value is a string. A non-string first
                        // value goes to the else branch instead.
                        if (firstCategory != null)
                        {
                            for (cnt = 0; cnt < ((Array)docCalendarDoc.GetItemValue("Categories")).Length; cnt++)
                            {
                                category = ((Array)docCalendarDoc.GetItemValue("Categories")).GetValue(cnt) as string;
                                if (category != null && category != "")
                                {
                                    categories = categories + category + ",";
                                }
                            }
                            if (categories != null && categories != "")
                            {
                                // Strips the single trailing comma left by the loop; if every
                                // value was empty, the result is "".
                                categories = categories.Remove(categories.Length - 1);
                            }
                            else
                            {
                                categories = "";
                            }
                        }
                        else
                        {
                            // The first value is not a string here, so "as string" gives null and
                            // categories ends up null, not "".
                            categories = ((Array)docCalendarDoc.GetItemValue("Categories")).GetValue(0) as string;
                        }
                    }
                    else
                    {
                        categories = "";
                    }
                    #endregion

                    chair = readCalendarAttribute(docCalendarDoc,"Chair");
                    publicAccess = readCalendarAttribute(docCalendarDoc,"$PublicAccess");
                    // OrgConfidential is read like the other single values but is placed last in
                    // the row.
                    confidential = readCalendarAttribute(docCalendarDoc, "OrgConfidential");
                    busyPriority = readCalendarAttribute(docCalendarDoc,"$BusyPriority");
                    strSubject = readCalendarAttribute(docCalendarDoc, "Subject");

                    conferenceCallInfo = readCalendarAttribute(docCalendarDoc, "ConferenceCallInfo");
                    dispAlarms = readCalendarAttribute(docCalendarDoc, "dispAlarms");
                    dispAlarmsRd = readCalendarAttribute(docCalendarDoc,"dispAlarmsRd");
                    dispAppointmentType = readCalendarAttribute(docCalendarDoc,"dispAppointmentType");
                    dispDuration = readCalendarAttribute(docCalendarDoc,"DispDuration");
                    dispDuration_1 = readCalendarAttribute(docCalendarDoc,"dispDuration_1");
                    dispRepeatAdjust = readCalendarAttribute(docCalendarDoc,"dispRepeatAdjust");
                    dispRepeatDateList = readCalendarAttribute(docCalendarDoc,"dispRepeatDateList");
                    dispRepeateDates = readCalendarAttribute(docCalendarDoc,"dispRepeateDates");

                    dispRepeateText = readCalendarAttribute(docCalendarDoc,"dispRepeateText");

                    dispRestrictAttendence = readCalendarAttribute(docCalendarDoc,"dispRestrictAttendence");
                    encrypt = readCalendarAttribute(docCalendarDoc,"Encrypt");
                    endTimeZone = readCalendarAttribute(docCalendarDoc, "EndTimeZone");
                    blindCopyTo = readCalendarAttribute(docCalendarDoc,"EnterBlindCopyTo");
                    copyTo = readCalendarAttribute(docCalendarDoc,"EnterCopyTo");
                    sentTo = readCalendarAttribute(docCalendarDoc,"EnterSendTo");
                    // Form is read a second time, now as text for the row; it is always
                    // "Appointment" or "Notice" here because of the check above.
                    form = readCalendarAttribute(docCalendarDoc,"Form");
                    from = readCalendarAttribute(docCalendarDoc, "From");
                    notes = readCalendarAttribute(docCalendarDoc,"Notes");
                    onlineLocation = readCalendarAttribute(docCalendarDoc,"OnlineLocation");
                    onlineMeeting = readCalendarAttribute(docCalendarDoc,"OnlineMeeting");
                    onlinePlace = readCalendarAttribute(docCalendarDoc,"OnlinePlace");
                    resources = readCalendarAttribute(docCalendarDoc,"Resources");
                    returnReceipt = readCalendarAttribute(docCalendarDoc,"ReturnReceipt");
                    startTimeZone = readCalendarAttribute(docCalendarDoc, "StartTimeZone");

                    // AltFYINames, AltOptionalNames and AltRequiredNames are joined the same way
                    // as Categories, but with ";" as the separator. For example, "A", "B" gives
                    // "A;B".
                    if (((Array)docCalendarDoc.GetItemValue("AltFYINames")).Length > 0)
                    {
                        firstAltFYI = ((Array)docCalendarDoc.GetItemValue("AltFYINames")).GetValue(0) as string;
                        if (firstAltFYI != null)
                        {
                            for (cnt = 0; cnt < ((Array)docCalendarDoc.GetItemValue("AltFYINames")).Length; cnt++)
                            {
                                altfyi = ((Array)docCalendarDoc.GetItemValue("AltFYINames")).GetValue(cnt) as string;
                                if (altfyi != null && altfyi != "")
                                {
                                    strAltFYINames = strAltFYINames + altfyi + ";";
                                }
                            }
                            if (strAltFYINames != null && strAltFYINames != "")
                            {
                                strAltFYINames = strAltFYINames.Remove(strAltFYINames.Length - 1);
                            }
                            else
                            {
                                strAltFYINames = "";
                            }
                        }
                        else
                        {
                            // As with categories, a non-string first value leaves this name list
                            // null.
                            strAltFYINames = ((Array)docCalendarDoc.GetItemValue("AltFYINames")).GetValue(0) as string;
                        }
                    }
                    else
                    {
                        strAltFYINames = "";
                    }

                    if (((Array)docCalendarDoc.GetItemValue("AltOptionalNames")).Length > 0)
                    {
                        firstAltOptional = ((Array)docCalendarDoc.GetItemValue("AltOptionalNames")).GetValue(0) as string;
                        if (firstAltOptional != null)
                        {
                            for (cnt = 0; cnt < ((Array)docCalendarDoc.GetItemValue("AltOptionalNames")).Length; cnt++)
                            {
                                altOptional = ((Array)docCalendarDoc.GetItemValue("AltOptionalNames")).GetValue(cnt) as string;
                                if (altOptional != null && altOptional != "")
                                {
                                    strAltOptionalNames = strAltOptionalNames + altOptional + ";";
                                }
                            }
                            if (strAltOptionalNames != null && strAltOptionalNames != "")
                            {
                                strAltOptionalNames = strAltOptionalNames.Remove(strAltOptionalNames.Length - 1);
                            }
                            else
                            {
                                strAltOptionalNames = "";
                            }
                        }
                        else
                        {
                            // A non-string first value leaves the optional-names string null.
                            strAltOptionalNames = ((Array)docCalendarDoc.GetItemValue("AltOptionalNames")).GetValue(0) as string;
                        }
                    }
                    else
                    {
                        strAltOptionalNames = "";
                    }

                    // The required-names join may be replaced by the RequiredAttendees fallback
                    // just below.
                    if (((Array)docCalendarDoc.GetItemValue("AltRequiredNames")).Length > 0)
                    {
                        firstAltRequired = ((Array)docCalendarDoc.GetItemValue("AltRequiredNames")).GetValue(0) as string;
                        if (firstAltRequired != null)
                        {
                            for (cnt = 0; cnt < ((Array)docCalendarDoc.GetItemValue("AltRequiredNames")).Length; cnt++)
                            {
                                altRequired = ((Array)docCalendarDoc.GetItemValue("AltRequiredNames")).GetValue(cnt) as string;
                                if (altRequired != null && altRequired != "")
                                {
                                    strAltRequiredNames = strAltRequiredNames + altRequired + ";";
                                }
                            }
                            if (strAltRequiredNames != null && strAltRequiredNames != "")
                            {
                                strAltRequiredNames = strAltRequiredNames.Remove(strAltRequiredNames.Length - 1);
                            }
                            else
                            {
                                strAltRequiredNames = "";
                            }
                        }
                        else
                        {
                            // A non-string first value leaves strAltRequiredNames null, which the
                            // next check treats the same as empty.
                            strAltRequiredNames = ((Array)docCalendarDoc.GetItemValue("AltRequiredNames")).GetValue(0) as string;
                        }
                    }
                    else
                    {
                        strAltRequiredNames = "";
                    }

                    // When AltRequiredNames gives nothing, the same join runs over
                    // RequiredAttendees. Appending to a null string in C# starts from empty, so
                    // null + "X;" is "X;". If RequiredAttendees has no values, the string stays ""
                    // or null.
                    if (strAltRequiredNames == "" || strAltRequiredNames == null)
                    {

                        if (((Array)docCalendarDoc.GetItemValue("RequiredAttendees")).Length > 0)
                        {
                            firstAltRequired = ((Array)docCalendarDoc.GetItemValue("RequiredAttendees")).GetValue(0) as string;
                            if (firstAltRequired != null)
                            {
                                for (cnt = 0; cnt < ((Array)docCalendarDoc.GetItemValue("RequiredAttendees")).Length; cnt++)
                                {
                                    altRequired = ((Array)docCalendarDoc.GetItemValue("RequiredAttendees")).GetValue(cnt) as string;
                                    if (altRequired != null && altRequired != "")
                                    {
                                        strAltRequiredNames = strAltRequiredNames + altRequired + ";";
                                    }
                                }
                                if (strAltRequiredNames != null && strAltRequiredNames != "")
                                {
                                    strAltRequiredNames = strAltRequiredNames.Remove(strAltRequiredNames.Length - 1);
                                }
                                else
                                {
                                    strAltRequiredNames = "";
                                }
                            }
                            else
                            {
                                strAltRequiredNames = ((Array)docCalendarDoc.GetItemValue("RequiredAttendees")).GetValue(0) as string;
                            }
                        }
                    }
                    // BlindCopyTo and copyto come from the BlindCopyTo and CopyTo items and are
                    // kept apart from blindCopyTo and copyTo, which come from EnterBlindCopyTo and
                    // EnterCopyTo. The row holds all four.
                    BlindCopyTo = readCalendarAttribute(docCalendarDoc,"BlindCopyTo");
                    // readCalendarAttribute skips logging for a failed CopyTo read, so a document
                    // without this item produces no log lines for it.
                    copyto = readCalendarAttribute(docCalendarDoc, "CopyTo");

                    deliveryReport = readCalendarAttribute(docCalendarDoc,"DeliveryReport");
                    dispRepeateDateList = readCalendarAttribute(docCalendarDoc,"dispRepeateDateList");
                    dispnum = readCalendarAttribute(docCalendarDoc,"dispNum");
                    INetBlindCopyTo = readCalendarAttribute(docCalendarDoc,"INetBlindCopyTo");
                    INetCopyTo = readCalendarAttribute(docCalendarDoc,"INetCopyTo");
                    INetSendTo = readCalendarAttribute(docCalendarDoc,"INetSendTo");
                    isExternal = readCalendarAttribute(docCalendarDoc,"IsExternal");
                    meetingPassword = readCalendarAttribute(docCalendarDoc,"MeetingPassword");
                    meetingType = readCalendarAttribute(docCalendarDoc,"MeetingType");
                    orgRepeat = readCalendarAttribute(docCalendarDoc,"OrgRepeat");
                    presenters = readCalendarAttribute(docCalendarDoc,"Presenters");

                    // Joins the non-empty string values of RepeatAdjust with ";". For example, "x"
                    // and "y" build "x;y;", and the TrimEnd below turns that into "x;y". No values
                    // leaves adjust as "".
                    if (((Array)docCalendarDoc.GetItemValue("RepeatAdjust")).Length > 0)
                    {
                        for (int i = 0; i < ((Array)docCalendarDoc.GetItemValue("RepeatAdjust")).Length; i++)
                        {
                            repeatAdjust = ((Array)docCalendarDoc.GetItemValue("RepeatAdjust")).GetValue(i) as string;
                            if (repeatAdjust != null && repeatAdjust != "")
                            {
                                adjust = adjust + repeatAdjust + ";";
                            }
                        }
                    }
                    if (adjust != null && adjust != "")
                    {
                        // TrimEnd removes every trailing ';'. The loop only ever adds one at the
                        // end, so the effect matches the single-character Remove used elsewhere.
                        adjust = adjust.TrimEnd(';');
                    }

                    repeatForUnit = readCalendarAttribute(docCalendarDoc,"RepeatForUnit");
                    repeatHow = readCalendarAttribute(docCalendarDoc,"RepeatHow");
                    repeatInterval = readCalendarAttribute(docCalendarDoc,"RepeatInterval");
                    repeats = readCalendarAttribute(docCalendarDoc,"Repeats");
                    repeatUnit = readCalendarAttribute(docCalendarDoc,"RepeatUnit");
                    repeatWeekends = readCalendarAttribute(docCalendarDoc,"RepeatWeekends");
                    sendTo = readCalendarAttribute(docCalendarDoc,"SendTo");
                    location = readCalendarAttribute(docCalendarDoc,"Location");
                    updateSeq = readCalendarAttribute(docCalendarDoc,"UpdateSeq");

                    #endregion

                    #region Populate the Calendar attributes

                    #region Get date attribues
                    // The date blocks below share one pattern. A DBNull first value keeps
                    // MinValue. A value whose text is empty becomes MinValue. Anything else is
                    // cast to DateTime, and a non-date value throws to the outer catch.
                    len = 0;

                    // calDatetime takes the first CalendarDateTime value and calEndDatetime takes
                    // the last. With one value, both are the same.
                    if (!((Array)docCalendarDoc.GetItemValue("CalendarDateTime")).GetValue(0).Equals(System.DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((Array)docCalendarDoc.GetItemValue("CalendarDateTime")).GetValue(0).ToString()))
                        {
                            calDatetime = (DateTime)((Array)docCalendarDoc.GetItemValue("CalendarDateTime")).GetValue(0);
                        }
                        else
                        {
                            // Both branches here give MinValue, so an empty value always ends as
                            // MinValue.
                            if (((Array)docCalendarDoc.GetItemValue("CalendarDateTime")).GetValue(0).ToString() == null)
                            {
                                calDatetime = System.DateTime.MinValue;
                            }
                            else
                            {
                                calDatetime = System.DateTime.MinValue;
                            }
                        }
                    }

                    // Length minus one is the last index. For example, three values give len 3,
                    // then 2. An item with no values gives -1, and GetValue(-1) throws to the
                    // outer catch.
                    len = ((Array)docCalendarDoc.GetItemValue("CalendarDateTime")).Length;
                    
                    len--;
                    if (!((Array)docCalendarDoc.GetItemValue("CalendarDateTime")).GetValue(len).Equals(System.DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((Array)docCalendarDoc.GetItemValue("CalendarDateTime")).GetValue(len).ToString()))
                        {
                            calEndDatetime = (DateTime)((Array)docCalendarDoc.GetItemValue("CalendarDateTime")).GetValue(len);
                        }
                        else
                        {
                            if (((Array)docCalendarDoc.GetItemValue("CalendarDateTime")).GetValue(len).ToString() == null)
                            {
                                calEndDatetime = System.DateTime.MinValue;
                            }
                            else
                            {
                                calEndDatetime = System.DateTime.MinValue;
                            }
                        }
                    }
                    // RepeatInstanceDates gets the same first/last treatment: instanceDate is the
                    // first value and lastInstanceDate is the last.
                    instancelen = 0;

                    if (!((Array)docCalendarDoc.GetItemValue("RepeatInstanceDates")).GetValue(0).Equals(System.DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((Array)docCalendarDoc.GetItemValue("RepeatInstanceDates")).GetValue(0).ToString()))
                        {
                            instanceDate = (DateTime)((Array)docCalendarDoc.GetItemValue("RepeatInstanceDates")).GetValue(0);
                        }
                        else
                        {
                            if (((Array)docCalendarDoc.GetItemValue("RepeatInstanceDates")).GetValue(0).ToString() == null)
                            {
                                instanceDate = System.DateTime.MinValue;
                            }
                            else
                            {
                                instanceDate = System.DateTime.MinValue;
                            }
                        }
                    }

                    // The last index is found as for CalendarDateTime above, so an empty item
                    // again ends in the outer catch.
                    instancelen = ((Array)docCalendarDoc.GetItemValue("RepeatInstanceDates")).Length;
                    instancelen--;
                    if (!((Array)docCalendarDoc.GetItemValue("RepeatInstanceDates")).GetValue(instancelen).Equals(System.DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((Array)docCalendarDoc.GetItemValue("RepeatInstanceDates")).GetValue(instancelen).ToString()))
                        {
                            lastInstanceDate = (DateTime)((Array)docCalendarDoc.GetItemValue("RepeatInstanceDates")).GetValue(instancelen);
                        }
                        else
                        {
                            if (((Array)docCalendarDoc.GetItemValue("RepeatInstanceDates")).GetValue(instancelen).ToString() == null)
                            {
                                lastInstanceDate = System.DateTime.MinValue;
                            }
                            else
                            {
                                lastInstanceDate = System.DateTime.MinValue;
                            }
                        }
                    }

                    #region LASTDATE
                    // lastDate, repeatuntil and repeatStartDate each take only the first value of
                    // their item, following the same DBNull and empty-text rules.
                    if (!((Array)docCalendarDoc.GetItemValue("lastDate")).GetValue(0).Equals(System.DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((Array)docCalendarDoc.GetItemValue("lastDate")).GetValue(0).ToString()))
                        {
                            lastDate = (DateTime)((Array)docCalendarDoc.GetItemValue("lastDate")).GetValue(0);
                        }
                        else
                        {
                            if (((Array)docCalendarDoc.GetItemValue("lastDate")).GetValue(0).ToString() == null)
                            {
                                lastDate = System.DateTime.MinValue;
                            }
                            else
                            {
                                lastDate = System.DateTime.MinValue;
                            }
                        }
                    }
                    #endregion

                    if (!((Array)docCalendarDoc.GetItemValue("RepeatUntil")).GetValue(0).Equals(System.DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((Array)docCalendarDoc.GetItemValue("RepeatUntil")).GetValue(0).ToString()))
                        {
                            repeatuntil = (DateTime)((Array)docCalendarDoc.GetItemValue("RepeatUntil")).GetValue(0);
                        }
                        else
                        {
                            if (((Array)docCalendarDoc.GetItemValue("RepeatUntil")).GetValue(0).ToString() == null)
                            {
                                repeatuntil = System.DateTime.MinValue;
                            }
                            else
                            {
                                repeatuntil = System.DateTime.MinValue;
                            }
                        }
                    }

                    if (!((Array)docCalendarDoc.GetItemValue("RepeatStartDate")).GetValue(0).Equals(System.DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((Array)docCalendarDoc.GetItemValue("RepeatStartDate")).GetValue(0).ToString()))
                        {
                            repeatStartDate = (DateTime)((Array)docCalendarDoc.GetItemValue("RepeatStartDate")).GetValue(0);
                        }
                        else
                        {
                            if (((Array)docCalendarDoc.GetItemValue("RepeatStartDate")).GetValue(0).ToString() == null)
                            {
                                repeatStartDate = System.DateTime.MinValue;
                            }
                            else
                            {
                                repeatStartDate = System.DateTime.MinValue;
                            }
                        }
                    }

                    #region ENDDATE
                    // For EndDate, a failed cast does not give up at once. The catch below tries
                    // to build the date from the value's text instead.
                    if (!((Array)docCalendarDoc.GetItemValue("EndDate")).GetValue(0).Equals(System.DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((Array)docCalendarDoc.GetItemValue("EndDate")).GetValue(0).ToString()))
                        {
                            try
                            {
                                endDate = (DateTime)((Array)docCalendarDoc.GetItemValue("EndDate")).GetValue(0);
                            }
                            catch (Exception)
                            {
                                // This fallback takes the text of the first EndDate value from
                                // _DocCalendar and splits it on '-', reading the parts as year,
                                // month and day. Fewer than three parts, non-numeric parts, or an
                                // invalid day throw to the outer catch.
                                string EDATE = ((Array)_DocCalendar.GetItemValue("EndDate")).GetValue(0).ToString();
                                string[] ENdate = EDATE.Split('-');
                                endDate = new DateTime(Convert.ToInt32(ENdate[0]), Convert.ToInt32(ENdate[1]), Convert.ToInt32(ENdate[2]));
                            }
                        }
                        else
                        {
                            endDate = System.DateTime.MinValue;
                        }
                    }
                    #endregion

                    #region EndDateTime
                    // EndDateTime has no cast fallback: an empty text gives MinValue, and a value
                    // that is not a date throws to the outer catch.
                    if (!((Array)docCalendarDoc.GetItemValue("EndDateTime")).GetValue(0).Equals(System.DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((Array)docCalendarDoc.GetItemValue("EndDateTime")).GetValue(0).ToString()))
                        {
                            endDateTime = (DateTime)((Array)docCalendarDoc.GetItemValue("EndDateTime")).GetValue(0);
                        }
                        else
                        {
                            endDateTime = System.DateTime.MinValue;
                        }
                    }
                    #endregion

                    #region ASTARTDATE
                    // StartDate uses the same cast-then-split approach as EndDate, with its
                    // fallback also reading from _DocCalendar.
                    if (!((Array)docCalendarDoc.GetItemValue("StartDate")).GetValue(0).Equals(System.DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((Array)docCalendarDoc.GetItemValue("StartDate")).GetValue(0).ToString()))
                        {
                            try
                            {
                                startDate = (DateTime)((Array)docCalendarDoc.GetItemValue("StartDate")).GetValue(0);
                            }
                            catch (Exception)
                            {
                                string SDATE = ((Array)_DocCalendar.GetItemValue("StartDate")).GetValue(0).ToString();
                                string[] STdate = SDATE.Split('-');
                                startDate = new DateTime(Convert.ToInt32(STdate[0]), Convert.ToInt32(STdate[1]), Convert.ToInt32(STdate[2]));
                            }
                        }
                        else
                        {
                            startDate = System.DateTime.MinValue;
                        }
                    }
                    #endregion

                    #region Start Date
                    // The first STARTDATETIME value goes into dtStartTime, which is a separate row
                    // column from startDate and startTime.
                    if (!((Array)docCalendarDoc.GetItemValue("STARTDATETIME")).GetValue(0).Equals(System.DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((Array)docCalendarDoc.GetItemValue("STARTDATETIME")).GetValue(0).ToString()))
                        {
                            dtStartTime = (DateTime)((Array)docCalendarDoc.GetItemValue("STARTDATETIME")).GetValue(0);
                        }
                        else
                        {
                            dtStartTime = System.DateTime.MinValue;
                        }
                    }
                    #endregion

                    #region STARTTIME
                    // StartTime also checks the runtime type, so a non-date first value gives
                    // MinValue instead of the invalid cast that EndTime would throw.
                    if (!((Array)docCalendarDoc.GetItemValue("StartTime")).GetValue(0).Equals(System.DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((Array)docCalendarDoc.GetItemValue("StartTime")).GetValue(0).ToString()) && ((Array)docCalendarDoc.GetItemValue("StartTime")).GetValue(0).GetType().ToString().Equals("System.DateTime"))
                        {
                            startTime = (DateTime)((Array)docCalendarDoc.GetItemValue("StartTime")).GetValue(0);
                        }
                        else
                        {
                            startTime = System.DateTime.MinValue;
                        }
                    }

                    // EndTime has no type check: a non-empty value that is not a DateTime throws
                    // to the outer catch.
                    if (!((Array)docCalendarDoc.GetItemValue("EndTime")).GetValue(0).Equals(System.DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(((Array)docCalendarDoc.GetItemValue("EndTime")).GetValue(0).ToString()))
                        {
                            endTime = (DateTime)((Array)docCalendarDoc.GetItemValue("EndTime")).GetValue(0);
                        }
                        else
                        {
                            endTime = System.DateTime.MinValue;
                        }
                    }

                    #endregion
                    #endregion

                    #region repeatfor
                    repeatfor = 0;
                    // An empty first value means 0. Anything else goes through
                    // Convert.ToInt32(object), so a numeric 3 gives 3, and a double is rounded to
                    // the nearest integer with halves going to even. Text that is not a number
                    // throws.
                    if (((Array)docCalendarDoc.GetItemValue("RepeatFor")).GetValue(0).ToString() == "")
                    {
                        repeatfor = 0;
                    }
                    else
                    {
                        repeatfor = Convert.ToInt32(((Array)docCalendarDoc.GetItemValue("RepeatFor")).GetValue(0));
                    }
                    #endregion

                    //Code to handle RepeatDates.
                    #region REPEATDATES
                    repeatDateString = "";
                    // Both start at MinValue so each document is built from scratch.
                    // repeatDateString is not part of the row; it goes to
                    // convertCalendarProperties as its own argument.
                    nextdate = System.DateTime.MinValue;
                    repeatdate = System.DateTime.MinValue;

                    // RepeatInstanceDates is the preferred source: every value that is not
                    // MinValue is turned to text and the results are joined with commas.
                    if (((Array)docCalendarDoc.GetItemValue("RepeatInstanceDates")).Length > 0)
                    {
                        if (!((Array)docCalendarDoc.GetItemValue("RepeatInstanceDates")).GetValue(0).Equals(System.DBNull.Value))
                        {
                            if (!string.IsNullOrEmpty(((Array)docCalendarDoc.GetItemValue("RepeatInstanceDates")).GetValue(0).ToString()))
                            {
                                nextdate = (DateTime)((Array)docCalendarDoc.GetItemValue("RepeatInstanceDates")).GetValue(0);
                                for (int s = 0; s < ((Array)docCalendarDoc.GetItemValue("RepeatInstanceDates")).Length; s++)
                                {
                                    // Every value is cast to DateTime; a non-date value past the
                                    // first throws to the outer catch.
                                    repeatdate = (DateTime)((Array)docCalendarDoc.GetItemValue("RepeatInstanceDates")).GetValue(s);
                                    if (repeatdate != System.DateTime.MinValue)
                                    {
                                        // DateTime.ToString() uses the current culture, so the
                                        // format of this list depends on the machine's regional
                                        // settings.
                                        repeatDateString = repeatDateString + repeatdate.ToString() + ",";
                                    }
                                }
                                if (repeatDateString != null && repeatDateString != "")
                                {
                                    repeatDateString = repeatDateString.Remove(repeatDateString.Length - 1);
                                }
                                else
                                {
                                    repeatDateString = "";
                                }
                            }
                        }
                        else
                        {
                            repeatDateString = "";
                        }
                    }
                    else
                    {
                        repeatDateString = "";
                    }
                    // When RepeatInstanceDates gives nothing, RepeatDates is joined the same way.
                    // If both are empty, the list stays "".
                    if (repeatDateString == "" || repeatDateString == null)
                    {
                        if (((Array)docCalendarDoc.GetItemValue("RepeatDates")).Length > 0)
                        {
                            if (!((Array)docCalendarDoc.GetItemValue("RepeatDates")).GetValue(0).Equals(System.DBNull.Value))
                            {
                                if (!string.IsNullOrEmpty(((Array)docCalendarDoc.GetItemValue("RepeatDates")).GetValue(0).ToString()))
                                {
                                    nextdate = (DateTime)((Array)docCalendarDoc.GetItemValue("RepeatDates")).GetValue(0);
                                    for (int s = 0; s < ((Array)docCalendarDoc.GetItemValue("RepeatDates")).Length; s++)
                                    {
                                        repeatdate = (DateTime)((Array)docCalendarDoc.GetItemValue("RepeatDates")).GetValue(s);
                                        if (repeatdate != System.DateTime.MinValue)
                                        {
                                            repeatDateString = repeatDateString + repeatdate.ToString() + ",";
                                        }
                                    }
                                    if (repeatDateString != null && repeatDateString != "")
                                    {
                                        repeatDateString = repeatDateString.Remove(repeatDateString.Length - 1);
                                    }
                                    else
                                    {
                                        repeatDateString = "";
                                    }
                                }
                            }
                            else
                            {
                                repeatDateString = "";
                            }
                        }
                        else
                        {
                            repeatDateString = "";
                        }
                    }

                    #endregion

                    #region ALARM
                    // alarms comes from the first Alarms value, or from $Alarm when that is empty.
                    // It ends as "", the text of a value, or null.
                    alarms = "";

                    if (((Array)docCalendarDoc.GetItemValue("Alarms")).GetValue(0) != null && ((Array)docCalendarDoc.GetItemValue("Alarms")).GetValue(0).ToString() != string.Empty)
                    {
                        // "as string" gives null for a non-string value, such as a number whose
                        // text is "1". The $Alarm fallback below then applies.
                        alarms = ((Array)docCalendarDoc.GetItemValue("Alarms")).GetValue(0) as string;
                    }

                    if (alarms == null || alarms == "")
                    {
                        if (((Array)docCalendarDoc.GetItemValue("$Alarm")).GetValue(0) != null && ((Array)docCalendarDoc.GetItemValue("$Alarm")).GetValue(0).ToString() != string.Empty)
                        {
                            // The $Alarm value is taken through ToString, so a numeric $Alarm
                            // becomes its text, for example "1".
                            alarms = ((Array)docCalendarDoc.GetItemValue("$Alarm")).GetValue(0).ToString();
                        }
                    }

                    strOffset = "";
                    reminderMinutesBeforeStart = 0;
                    // The offset is the first $AlarmOffset value's text, trimmed. For example, "
                    // -15 " gives -15. An empty value leaves 0, and text that is not a whole
                    // number, such as "15.5", makes Convert.ToInt32 throw to the outer catch.
                    if (!((Array)docCalendarDoc.GetItemValue("$AlarmOffset")).GetValue(0).Equals(System.DBNull.Value))
                    {
                        strOffset = ((Array)docCalendarDoc.GetItemValue("$AlarmOffset")).GetValue(0).ToString(); // in Minutes

                        if (strOffset != null && strOffset != "")
                        {
                            strOffset = strOffset.Trim();
                            reminderMinutesBeforeStart = Convert.ToInt32(strOffset);
                        }
                    }
                    #endregion

                    // The same "Calendar" value fills the first two text columns of the row and is
                    // passed as the folder name to getAttachment.
                    calendarFolder = "Calendar";


                    #region ATTACHMENTS
                    attpath = null;
                    // getAttachment is only called when the document has a $File item. Otherwise
                    // attpath stays null in the row.
                    if (docCalendarDoc.HasItem("$File"))
                    {
                        attpath = getAttachment(docCalendarDoc, calendarFolder, attachmentPath);
                    }
                    #endregion

                    try
                    {
                        // A failed Size read is ignored, and the convert call then gets 0 as the
                        // size.
                        itemSize = docCalendarDoc.Size;
                    }
                    catch (Exception)
                    { 
                    }
                    
                    // TabRow is the live row collection of the shared CalendarTable, not a copy,
                    // so the Clear and Add below change the table itself.
                    DataRowCollection TabRow = CalendarTable.Rows;
                    // A row left by a call that failed before its removal below is dropped first.
                    TabRow.Clear();
                    // DataRowCollection.Add(object[]) fills columns by position, so each value
                    // lands in the column with the same index. Inserting or moving a value shifts
                    // every later column. The lookup of "ApptUNID" by name further down depends on
                    // apptUNID being at that column's index.
                    TabRow.Add(new object[]
                    {
                        0,
                        calendarFolder,
                        calendarFolder,
                        appType,
                        apptUNID,
                        body,
                        bodyType,
                        altchair,
                        categories,
                        chair,
                        publicAccess,
                        busyPriority,
                        strSubject,
                        conferenceCallInfo,
                        dispAlarms,
                        dispAlarmsRd,
                        dispAppointmentType,
                        dispDuration,
                        dispDuration_1,
                        dispRepeatAdjust,
                        dispRepeatDateList,
                        dispRepeateDates,
                        dispRepeateText,
                        dispRestrictAttendence,
                        encrypt,
                        endDate,
                        endDateTime,
                        endTimeZone,
                        blindCopyTo,
                        copyTo,
                        sentTo,
                        form,
                        from,
                        location,
                        notes,
                        onlineLocation,
                        onlineMeeting,
                        onlinePlace,
                        resources,
                        returnReceipt,
                        startDate,
                        dtStartTime,
                        startTime,
                        startTimeZone,
                        strAltFYINames,
                        strAltOptionalNames,
                        strAltRequiredNames,
                        updateSeq,
                        BlindCopyTo,
                        copyto,
                        deliveryReport,
                        dispRepeateDateList,
                        dispnum,
                        endTime,
                        INetBlindCopyTo,
                        INetCopyTo,
                        INetSendTo,
                        isExternal,
                        meetingPassword,
                        meetingType,
                        orgRepeat,
                        presenters,
                        adjust,
                        repeatfor,
                        repeatForUnit,
                        repeatHow,
                        repeatInterval,
                        repeats,
                        repeatStartDate,
                        repeatUnit,
                        repeatuntil,
                        repeatWeekends,
                        sendTo,
                        "False",
                        attpath,
                        lastDate,
                        calDatetime,
                        calEndDatetime,
                        instanceDate,
                        lastInstanceDate,
                        alarms,
                        reminderMinutesBeforeStart,
                        confidential
                    });

                    // Row 0 is the row just added, as the table is emptied before the Add. The
                    // Remove below also empties it after every handled entry, so the table holds at
                    // most one row between calls.
                    DataRow drRow = CalendarTable.Rows[0];
                    if (drRow != null)
                    {
                        // m_objListOfAppt holds the ApptUNIDs handled so far. A document whose
                        // UNID is already there is skipped without saving, but its row is still
                        // removed.
                        if (!m_objListOfAppt.Contains(drRow["ApptUNID"].ToString()))
                        {
                            // The conversion gets the row, the comma-joined repeat dates and the
                            // size. Its result is kept in the field m_calendarProperties, which
                            // the next call overwrites.
                            m_calendarProperties = new ConvertToOffice365WriterObject().convertCalendarProperties(drRow, repeatDateString, itemSize);
                            // The count only goes up when a target folder exists, the conversion
                            // returned something, and saveCalendar reports success. The
                            // short-circuit means saveCalendar is not called at all if either of
                            // the first two is missing.
                            if (m_saveMailInFolder != null && m_calendarProperties != null && m_office365Engine.saveCalendar(m_exchangeService, m_saveMailInFolder, m_calendarProperties))
                            {                                
                                m_iCalenderCnt++;
                                // Passes the new count as text, together with the NSF name, to
                                // updateCalenderStatus through m_statusReport.Invoke.
                                m_statusReport.Invoke(new UpdateCalenderDelegate(updateCalenderStatus), new object[] { m_iCalenderCnt.ToString(), m_strNSFName }); 
                            }
                            // The UNID is recorded whether or not the save succeeded, so a later
                            // document with the same UNID is skipped either way. An empty UNID is
                            // never recorded, so such documents are always processed.
                            if (apptUNID != "")
                            {
                                m_objListOfAppt.Add(apptUNID);
                            }
                        }
                        // Removing the row leaves CalendarTable empty for the next call, as the
                        // existing note above explains.
                        CalendarTable.Rows.Remove(drRow);
                    }
                    #endregion
                }

            }
            catch (Exception e)
            {
                // The three log lines name the NSF file, the message and the stack trace. The
                // entry is not retried, and the caller gets no signal that it failed.
                m_objLogFile.Error("-------------" + m_strNSFName + "---------------");
                m_objLogFile.Error("NsfToPstConversion class -> addCalendarTableData() : " + e.Message);
                m_objLogFile.Error("Stack Strace :: " + e.StackTrace);
            }
            finally
            {
                if(docCalendarDoc != null)
                { 
                    // Releasing the runtime-callable wrapper here ends this code's use of the COM
                    // object, so any other reference to the same document becomes unusable.
                    if (Marshal.IsComObject(docCalendarDoc)) Marshal.ReleaseComObject(docCalendarDoc);
                }
                // Setting the parameter to null only clears this method's local copy; the caller's
                // variable keeps its old reference.
                docCalendarDoc = null;
            }
        }

        #region SUBROUTINES
        /// <summary>
        /// Returns the first value of the named item when it is a string, and "" in every other
        /// case: a non-string value, no values, or any exception from the read. It never returns
        /// null, so callers can compare to "" directly. Failures are logged with the item name,
        /// except for CopyTo.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string readCalendarAttribute(NotesDocument docCalendarDoc, string key)
        {
            string strResult = null;
            try
            {
                // A number or date value is not a string, so "as string" gives null here, and that
                // null becomes "" on the next line.
                strResult = ((Array)docCalendarDoc.GetItemValue(key)).GetValue(0) as string;
                if (strResult == null)
                {
                    strResult = "";
                }
            }
            catch (Exception e)
            {
                strResult = "";
                // CopyTo failures are deliberately left out of the log; every other key logs the
                // exception message and then the key.
                if (key != "CopyTo")
                {
                    m_objLogFile.Error("NsfToPstConversion class -> readCalendarAttribute() :: " + e.Message);
                    m_objLogFile.Error("Property Name :: " + key);
                }
            }
            return strResult;
        }


        #endregion
    }
}
