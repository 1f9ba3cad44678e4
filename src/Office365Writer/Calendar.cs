/*
 * Copies calendar entries into an Exchange folder through the EWS managed API, starting either
 * from a Redemption appointment item or from a CalendarProperties object that is already filled
 * in. Both entry points build a new Appointment and copy the descriptive fields onto it in
 * saveCalendarProperties. They then pass it to an addRecurrenceAndAttachment overload, which sets
 * times, recurrence and reminder and saves the item in up to three attempts. Recurrences that the
 * chosen EWS pattern classes cannot hold are written instead as separate single appointments by
 * the createCustom… methods, which build fresh items and return straight to the caller. After each
 * successful save, attachments are uploaded through a short-lived Email helper wired to the
 * engine's handlers, and the elapsed time is reported as an upload rate through
 * GetUploadRateEvent. The private helpers at the end turn day masks, day numbers, week indexes and
 * month numbers into EWS and System enum values.
 */
using System;
using System.Security.Cryptography;
using System.Threading;
using System.Diagnostics;
using Microsoft.Exchange.WebServices.Data;
using log4net;
using System.Linq;
using Redemption;

namespace Office365Writer
{
    #region Calendar Class

    /// <summary>
    /// Calendar class - Saves calendar, with single or multi instance recurrence pattern.
    /// </summary>
    internal class Calendar
    {
        /// <summary>
        /// Engine handed to every Email helper this class creates; its objEmail_* methods are
        /// subscribed while attachments upload. Creating those handler delegates needs a non-null
        /// engine, so it must be set before a save that has attachments.
        /// </summary>
        internal Office365Engine m_Office365Engine = null;

        /// <summary>
        /// Signature of the upload-rate notification; the string is whatever
        /// Email.calculateUploadRate returns for the item's original size and the measured
        /// save-and-upload time.
        /// </summary>
        internal delegate void GetUploadRateDelegate(string uploadRate);

        /// <summary>
        /// Raised once for each appointment that saves, including every single copy written by the
        /// createCustom… methods. With no subscriber the null checks skip the call, so no rate is
        /// calculated at all.
        /// </summary>
        internal event GetUploadRateDelegate GetUploadRateEvent;

        /// <summary>     
        /// Calendar Constructor.
        /// </summary>     
        internal Calendar(Office365Engine objOffice365Engine)
        {
            
            // The constructor only stores the engine, with no check; a Calendar can be used as
            // soon as it is constructed.
            m_Office365Engine = objOffice365Engine;
        }
        /// <summary>
        /// SaveCalendar- Saves Appointment with the required recurrence, alarm, and appointment priority settings.
        /// </summary>
        /// <param name="p_exchangeService">Exchange Service object</param>
        /// <param name="p_saveAppointmentInFolder">Folder where you want to save the appointment.</param>
        /// <param name="p_attachmentSavePath">Attachment save path</param>
        /// <param name="p_rdoAppointment">Appointment object</param>
        /// <returns>true if successful, and false if unsuccessful</returns>
        internal bool saveCalendar(ExchangeService p_exchangeService, FolderId p_saveAppointmentInFolder, string p_attachmentSavePath, RDOAppointmentItem p_rdoAppointment)
        {
            // Entry point for Redemption items. The item is first converted into
            // CalendarProperties, whose descriptive fields go onto the new EWS appointment. The
            // second addRecurrenceAndAttachment overload then reads times, recurrence, all-day
            // flag and reminder straight from the Redemption item itself. Any exception that
            // escapes is logged and turned into false, so callers only ever see a success flag.
            Appointment office365Appointment = null;
            try
            {
                office365Appointment = new Appointment(p_exchangeService);
                // p_attachmentSavePath is used only here, passed to the conversion together with
                // the item; the resulting ListOfAttachments is what the save loop later uploads.
                CalendarProperties calendarProperties = new CalendarProperties().convertRDOCalendarToCalendarProperties(p_attachmentSavePath, p_rdoAppointment);
                // A null result skips the descriptive fields, so the appointment carries only what
                // the next step copies from the Redemption item.
                if (calendarProperties != null)
                {
                    saveCalendarProperties(office365Appointment, calendarProperties);
                }
                // This call's result is the method's result. It sets start and end, maps
                // recurrence, and saves with retries, or it writes separate single copies for
                // yearly patterns that need an interval the EWS pattern cannot hold.
                return addRecurrenceAndAttachment(p_exchangeService, p_saveAppointmentInFolder, office365Appointment, p_rdoAppointment, calendarProperties);
            }
            catch (Exception ex)
            {
                // Exceptions from the conversion or from constructing the Appointment end up here;
                // the item is not saved and false is returned.
                ExceptionLogger.logError("Office365Writer Calendar Class saveCalendar() :", ex);
                return false;
            }
        }

        /// <summary>
        /// SaveCalendar
        /// </summary>
        /// <param name="p_exchangeService"></param>
        /// <param name="p_saveAppointmentInFolder"></param>
        /// <param name="p_calendarProperties"></param>
        /// <returns></returns>
        internal bool saveCalendar(ExchangeService p_exchangeService, FolderId p_saveAppointmentInFolder, CalendarProperties p_calendarProperties)
        {
            // Entry point for callers that already hold CalendarProperties. Unlike the Redemption
            // overload, times and recurrence come from the property strings (Repeats, RepeatUnit,
            // RepeatAdjust, RepeatInterval and the date list), handled by the four-argument
            // addRecurrenceAndAttachment.
            Appointment office365Appointment = null;
            try
            {
                office365Appointment = new Appointment(p_exchangeService);
                // Descriptive fields must be set before the next call, because that call performs
                // the save. On the custom-copy paths the appointment prepared here is set aside
                // and new items are built from the properties instead.
                saveCalendarProperties(office365Appointment, p_calendarProperties);
                return addRecurrenceAndAttachment(p_exchangeService, p_saveAppointmentInFolder, office365Appointment, p_calendarProperties);
            }
            catch (Exception ex)
            {
                // Only exceptions thrown outside the two helper calls arrive here, since both
                // helpers catch their own errors and report through their return value or the log.
                ExceptionLogger.logError("Office365Writer Calendar Class saveCalendar() :", ex);
                return false;
            }
        }

        /// <summary>
        /// SaveCalendarProperties
        /// </summary>
        /// <param name="office365Appointment"></param>
        /// <param name="p_calendarProperties"></param>
        private void saveCalendarProperties(Appointment office365Appointment, CalendarProperties p_calendarProperties)
        {
            // Copies descriptive fields onto the unsaved appointment. Null or empty strings leave
            // the matching property at its default instead of writing blanks, and unknown codes
            // fall through their switch without changing anything. The whole body is wrapped, so a
            // failure is logged and swallowed and the fields set before it are kept.
            string[] arrCategories;
            try
            {

                // The HTML body takes priority when both are present; the plain body is used only
                // when HTMLBody is null or empty.
                if (!string.IsNullOrEmpty(p_calendarProperties.HTMLBody))
                {
                    office365Appointment.Body = p_calendarProperties.HTMLBody;
                }
                else if (!string.IsNullOrEmpty(p_calendarProperties.Body))
                {
                    office365Appointment.Body = p_calendarProperties.Body;
                }
                // Importance arrives as a code string; a null or unlisted value matches no case
                // and keeps the appointment's default importance.
                switch (p_calendarProperties.Importance)
                {
                    case "0"://s_RDO_IMPORTANCE_LOW:
                        office365Appointment.Importance = Importance.Low;
                        break;

                    case "1"://RDO_IMPORTANCE_STANDARD:
                        office365Appointment.Importance = Importance.Normal;
                        break;

                    case "2"://RDO_IMPORTANCE_HIGH:
                        office365Appointment.Importance = Importance.High;
                        break;
                    default:
                        break;
                }
                if (!string.IsNullOrEmpty(p_calendarProperties.Subject))
                {
                    office365Appointment.Subject = p_calendarProperties.Subject;
                }
                if (!string.IsNullOrEmpty(p_calendarProperties.Location))
                {
                    office365Appointment.Location = p_calendarProperties.Location;
                }
                // Only the four codes below change the status; any other non-empty code is
                // ignored. The same table appears again in the property-based
                // createCustomAppointment, so a new code has to be added in both places.
                if (!string.IsNullOrEmpty(p_calendarProperties.BusyPriority))
                {
                    switch (p_calendarProperties.BusyPriority)//RDO_NME_APPT_BUSY_STATUS:
                    {
                        case "1":
                            office365Appointment.LegacyFreeBusyStatus = LegacyFreeBusyStatus.Busy;
                            break;
                        case "2":
                            office365Appointment.LegacyFreeBusyStatus = LegacyFreeBusyStatus.Free;
                            break;
                        case "3":
                            office365Appointment.LegacyFreeBusyStatus = LegacyFreeBusyStatus.OOF;
                            break;
                        case "4":
                            office365Appointment.LegacyFreeBusyStatus = LegacyFreeBusyStatus.Tentative;
                            break;
                        default:
                            break;
                    }
                }
                if (!string.IsNullOrEmpty(p_calendarProperties.Categories))
                {
                    // Categories are split on commas with no trimming, so "Work, Travel" yields
                    // "Work" and " Travel" with its leading space kept.
                    arrCategories = p_calendarProperties.Categories.Split(',');
                    if (arrCategories != null)
                    {
                        if (arrCategories.Length > 0)
                        {

                            for (int count = 0; count < arrCategories.Length; count++)
                            {
                                // Each category is added in its own try block, so one rejected
                                // entry is logged and the loop goes on to add the rest. Empty
                                // pieces, as from "Work,,Travel", are skipped by the test below.
                                try
                                {
                                    if (!string.IsNullOrEmpty(arrCategories[count]))
                                    {
                                        office365Appointment.Categories.Add(arrCategories[count]);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    ExceptionLogger.logError("Office365Writer Calendar Class saveCalendarProperties() :Categories for loop", ex);
                                }
                            }
                        }
                    }
                }
                // A null or empty PublicAccess is not treated as "any other value": this outer
                // test keeps the default sensitivity for it as well.
                if (!string.IsNullOrEmpty(p_calendarProperties.PublicAccess))
                {
                    // "1" (public, as Notes' $PublicAccess and the task writer read it) keeps the
                    // default sensitivity; any other value marks the meeting private.
                    if (p_calendarProperties.PublicAccess != "1")
                    {
                        office365Appointment.Sensitivity = Sensitivity.Private;
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is not rethrown, so saveCalendar still goes on to set times and save
                // the appointment with whatever fields were copied before the failure.
                ExceptionLogger.logError("Office365Writer Calendar Class saveCalendarProperties() :", ex);
            }
        }


        /// <summary>
        /// AddRecurrenceAndAttachment
        /// </summary>
        /// <param name="p_exchangeService"></param>
        /// <param name="p_saveAppointmentInFolder"></param>
        /// <param name="office365Appointment"></param>
        /// <param name="p_calendarProperties"></param>
        /// <returns></returns>
        private bool addRecurrenceAndAttachment(ExchangeService p_exchangeService, FolderId p_saveAppointmentInFolder, Appointment office365Appointment, CalendarProperties p_calendarProperties)
        
        {
            // Property-driven variant. It sets start and end, then reads recurrence from the
            // string fields only when Repeats parses to 1. Depending on RepeatUnit it either
            // attaches an EWS recurrence pattern or hands the whole job to
            // createCustomAppointment, which writes one single appointment per listed date and
            // returns early. Otherwise it adds the reminder, runs the three-attempt save loop and
            // uploads attachments after the save.
            bool recurrencePatternSet = false;
            try
            {
                office365Appointment.Start = p_calendarProperties.STARTDATETIME;
                office365Appointment.End = p_calendarProperties.ENDDATETIME;
                // Repeats must be empty or numeric: a non-numeric string makes Convert.ToInt32
                // throw, which lands in the outer catch and returns false before anything is
                // saved. Any number other than 1 leaves the appointment non-recurring.
                if (!string.IsNullOrEmpty(p_calendarProperties.Repeats))
                {
                    if (Convert.ToInt32(p_calendarProperties.Repeats) == 1)
                    {
                        recurrencePatternSet = true;
                    }
                }
                if (recurrencePatternSet)
                {
                    string repeatAdjust = null;
                    string repeatUnit = null;
                    // The interval defaults to 1 when RepeatInterval is null or empty; a
                    // non-numeric value throws and the method returns false.
                    int repeatInterval = 1;
                    DateTime repeatInstStartDateTime = DateTime.MinValue;
                    DateTime repeatInstEndDateTime = DateTime.MinValue;
                    if (p_calendarProperties.RepeatAdjust != null)
                    {
                        repeatAdjust = p_calendarProperties.RepeatAdjust;
                    }
                    if (p_calendarProperties.RepeatInterval != null)
                    {
                        if (p_calendarProperties.RepeatInterval != "")
                        {
                            repeatInterval = Convert.ToInt32(p_calendarProperties.RepeatInterval);
                        }
                    }
                    if (p_calendarProperties.RepeatUnit != null)
                    {
                        repeatUnit = p_calendarProperties.RepeatUnit;
                    }
                    // A MinValue instance start means no separate series range was supplied, so
                    // the appointment's own start and end are used instead. The chosen end becomes
                    // the pattern's EndDate in the branches below.
                    if (p_calendarProperties.RepeatInstStartDateTime == DateTime.MinValue)
                    {
                        repeatInstStartDateTime = p_calendarProperties.STARTDATETIME;
                        repeatInstEndDateTime = p_calendarProperties.ENDDATETIME;
                    }
                    else
                    {
                        repeatInstStartDateTime = p_calendarProperties.RepeatInstStartDateTime;
                        repeatInstEndDateTime = p_calendarProperties.RepeatInstEndDateTime;
                    }
                    string[] arrNthEveryDay = null;
                    string[] arrNthEveryMonth = null;
                    DayOfTheWeek[] daysOfTheWeek = null;
                    DayOfTheWeekIndex dayOfTheWeekIndexForMPNMonth = DayOfTheWeekIndex.First;
                    DayOfTheWeek dayOfTheWeekForMPMonth = DayOfTheWeek.Sunday;
                    // A null or empty unit leaves the appointment non-recurring even though
                    // Repeats was 1.
                    if (!string.IsNullOrEmpty(repeatUnit))
                    {
                        switch (repeatUnit)
                        {
                            // Daily every repeatInterval days from the instance start until the
                            // instance end date; an interval of 2, for example, gives every second
                            // day.
                            case "D"://Daily
                                office365Appointment.Recurrence = new Recurrence.DailyPattern(repeatInstStartDateTime, repeatInterval);
                                office365Appointment.Recurrence.EndDate = repeatInstEndDateTime;
                                break;
                            // Monthly on a fixed day of the month. A RepeatAdjust containing a
                            // semicolon supplies that day as the text before its first period.
                            // Without a semicolon, or with no RepeatAdjust, the series is written
                            // from the explicit date list when there is one. With neither, the
                            // case ends with no pattern and the item is saved once.
                            case "MD"://Monthly by Day
                                if (!string.IsNullOrEmpty(repeatAdjust))
                                {
                                    if (repeatAdjust.Contains(';'))
                                    {
                                        // Element 0 of a Split result always exists and is never
                                        // null. If that text is not a number, Convert.ToInt32
                                        // throws and the method returns false through the outer
                                        // catch.
                                        arrNthEveryMonth = repeatAdjust.Split('.');
                                        if (arrNthEveryMonth[0] != null)
                                        {
                                            office365Appointment.Recurrence = new Recurrence.MonthlyPattern(repeatInstStartDateTime, repeatInterval, Convert.ToInt32(arrNthEveryMonth[0]));
                                            office365Appointment.Recurrence.EndDate = repeatInstEndDateTime;
                                        }
                                    }
                                    else
                                    {
                                        if (!string.IsNullOrEmpty(p_calendarProperties.dispRepeatDateList))
                                        {
                                            // The copy writer builds independent single
                                            // appointments from the properties, so the appointment
                                            // prepared above is dropped. The list is passed to
                                            // deleteAttachments here because the copy writer
                                            // uploads attachments but does not make that call.
                                            bool isRecurSuccessful = createCustomAppointment(p_exchangeService, p_saveAppointmentInFolder, p_calendarProperties);
                                            new Email(m_Office365Engine).deleteAttachments(p_calendarProperties.ListOfAttachments);
                                            return isRecurSuccessful;
                                        }
                                    }
                                }
                                else
                                {
                                    if (!string.IsNullOrEmpty(p_calendarProperties.dispRepeatDateList))
                                    {
                                        bool isRecurSuccessful = createCustomAppointment(p_exchangeService, p_saveAppointmentInFolder, p_calendarProperties);
                                        new Email(m_Office365Engine).deleteAttachments(p_calendarProperties.ListOfAttachments);
                                        return isRecurSuccessful;
                                    }
                                }
                                break;
                            // Monthly on the nth weekday. With a semicolon present, the text
                            // before the first period is the week index (1 to 4, with 5 meaning
                            // last) and the text after it is the weekday number (0 Sunday through
                            // 6 Saturday). Without a semicolon the explicit date list is used, as
                            // in the "MD" case.
                            case "MP"://Monthly by Week
                                if (!string.IsNullOrEmpty(repeatAdjust))
                                {
                                    if (repeatAdjust.Contains(';'))
                                    {
                                        arrNthEveryDay = repeatAdjust.Split('.');
                                        // The adjust text needs at least one period. With none,
                                        // Split returns a single element, reading element 1 throws
                                        // and the method returns false. A second part that does
                                        // not parse makes getDayOfTheWeek log the error and return
                                        // Sunday.
                                        if (arrNthEveryDay[1] != null)
                                        {
                                            dayOfTheWeekForMPMonth = getDayOfTheWeek(arrNthEveryDay[1]);
                                        }
                                        if (arrNthEveryDay[0] != null)
                                        {
                                            dayOfTheWeekIndexForMPNMonth = getDayOfTheWeekIndex(arrNthEveryDay[0]);
                                        }
                                        office365Appointment.Recurrence = new Recurrence.RelativeMonthlyPattern(repeatInstStartDateTime, repeatInterval, dayOfTheWeekForMPMonth, dayOfTheWeekIndexForMPNMonth);
                                        office365Appointment.Recurrence.EndDate = repeatInstEndDateTime;
                                    }
                                    else
                                    {
                                        if (!string.IsNullOrEmpty(p_calendarProperties.dispRepeatDateList))
                                        {
                                            bool isRecurSuccessful = createCustomAppointment(p_exchangeService, p_saveAppointmentInFolder, p_calendarProperties);
                                            new Email(m_Office365Engine).deleteAttachments(p_calendarProperties.ListOfAttachments);
                                            return isRecurSuccessful;
                                        }
                                    }
                                }
                                else
                                {
                                    if (!string.IsNullOrEmpty(p_calendarProperties.dispRepeatDateList))
                                    {
                                        bool isRecurSuccessful = createCustomAppointment(p_exchangeService, p_saveAppointmentInFolder, p_calendarProperties);
                                        new Email(m_Office365Engine).deleteAttachments(p_calendarProperties.ListOfAttachments);
                                        return isRecurSuccessful;
                                    }
                                }
                                break;
                            // Yearly on a fixed date. Only an interval of 1 becomes an EWS
                            // YearlyPattern; any other interval writes single copies from the date
                            // list when one is present.
                            case "YD"://Yearly days
                                if (repeatInterval != 1)
                                {
                                    if (!string.IsNullOrEmpty(p_calendarProperties.dispRepeatDateList))
                                    {
                                        bool isRecurSuccessful = createCustomAppointment(p_exchangeService, p_saveAppointmentInFolder, p_calendarProperties);
                                        new Email(m_Office365Engine).deleteAttachments(p_calendarProperties.ListOfAttachments);
                                        return isRecurSuccessful;
                                    }
                                }
                                else
                                {
                                    // Month and day come from the first entry of the
                                    // comma-separated date list, parsed with the exact pattern
                                    // "M/d/yyyy h:mm:ss tt" and the current culture. For example
                                    // "3/15/2024 9:00:00 AM" gives March 15. A null or empty list
                                    // leaves the appointment non-recurring, and an entry in
                                    // another format throws and returns false.
                                    DateTime dtTemp = DateTime.MinValue;
                                    string[] tempDispRepeatApptDatesValues = null;
                                    if (p_calendarProperties.dispRepeatDateList != null)
                                    {
                                        if (p_calendarProperties.dispRepeatDateList != "")
                                        {
                                            tempDispRepeatApptDatesValues = p_calendarProperties.dispRepeatDateList.Split(',');
                                        }
                                    }
                                    if (tempDispRepeatApptDatesValues != null)
                                    {
                                        if (tempDispRepeatApptDatesValues.Length > 0)
                                        {
                                            dtTemp = DateTime.ParseExact(tempDispRepeatApptDatesValues[0], "M/d/yyyy h:mm:ss tt", null);
                                            office365Appointment.Recurrence = new Recurrence.YearlyPattern(repeatInstStartDateTime, returnMonth(dtTemp.Month), dtTemp.Day);
                                            office365Appointment.Recurrence.EndDate = repeatInstEndDateTime;
                                        }
                                    }
                                }
                                break;
                            case "W"://Weekly
                                // Weekly on the days listed in RepeatAdjust as semicolon-separated
                                // numbers from 0 Sunday through 6 Saturday. For example "1;3;5"
                                // gives Monday, Wednesday and Friday every repeatInterval weeks.
                                // An empty adjust string leaves the item non-recurring.
                                if (!string.IsNullOrEmpty(repeatAdjust))
                                {
                                    daysOfTheWeek = getDaysOfTheWeek(repeatAdjust);
                                    office365Appointment.Recurrence = new Recurrence.WeeklyPattern(repeatInstStartDateTime, repeatInterval, daysOfTheWeek);
                                    office365Appointment.Recurrence.EndDate = repeatInstEndDateTime;
                                }
                                break;
                            // Any other unit is written as separate single appointments when a
                            // date list is present; otherwise the item is saved once without
                            // recurrence.
                            default:
                                if (!string.IsNullOrEmpty(p_calendarProperties.dispRepeatDateList))
                                {
                                    bool isRecurSuccessful = createCustomAppointment(p_exchangeService, p_saveAppointmentInFolder, p_calendarProperties);
                                    new Email(m_Office365Engine).deleteAttachments(p_calendarProperties.ListOfAttachments);
                                    return isRecurSuccessful;
                                }
                                break;
                        }
                    }
                }
                // A non-empty AlarmSet turns the reminder on. The absolute value of the offset is
                // used, so "-15" and "15" both give 15 minutes before start. A null AlarmOffset
                // converts to 0, while a non-numeric one throws and returns false.
                if (p_calendarProperties.AlarmSet != null)
                {
                    if (p_calendarProperties.AlarmSet != string.Empty)
                    {
                        office365Appointment.IsReminderSet = true;
                        office365Appointment.ReminderMinutesBeforeStart = Math.Abs(Convert.ToInt32(p_calendarProperties.AlarmOffset));
                    }
                }
                // Up to three save attempts. A successful pass sets isSaved and breaks out. Any
                // exception inside the attempt, including one from the attachment upload after the
                // save has succeeded, goes to the catch below. That catch waits for the configured
                // delay before the next try, and on the third failure logs the error and returns
                // false.
                bool isSaved = false;
                for (int iSave = 1; iSave <= 3; iSave++)
                {
                    try
                    {
                        if (!isSaved)
                        {
                            // The stopwatch spans the save and the attachment upload together, so
                            // the reported rate covers both and is measured against the original
                            // document size.
                            Stopwatch stopWatchNow = new Stopwatch();
                            stopWatchNow.Start();
                            // If saving straight into the target folder throws, the item is saved
                            // with no folder argument and then moved. Move returns the moved item,
                            // so the reference is replaced and the attachment calls below act on
                            // the item in its new folder.
                            try
                            {
                                office365Appointment.Save(p_saveAppointmentInFolder);
                            }
                            catch (Exception ex)
                            {
                                office365Appointment.Save();
                                office365Appointment = (Appointment)office365Appointment.Move(p_saveAppointmentInFolder);
                            }
                            // A null or empty attachment list skips the upload and the helper
                            // object entirely.
                            if (p_calendarProperties.ListOfAttachments != null)
                            {
                                if (p_calendarProperties.ListOfAttachments.Count > 0)
                                {
                                    // The engine's handlers are attached only for this upload and
                                    // removed straight after it, so the short-lived Email object
                                    // keeps no subscriptions. Removing through a new delegate
                                    // instance works because C# delegates compare equal when they
                                    // share target and method.
                                    Email objEmail = new Email(m_Office365Engine);
                                    objEmail.GetUploadRateEvent += new Email.GetUploadRateDelegate(m_Office365Engine.objEmail_GetUploadRateEvent);
                                    objEmail.IsLargeAttachmentEvent += new Email.IsLargeAttachment(m_Office365Engine.objEmail_IsLargeAttachmentEvent);
                                    objEmail.IsBlockedAttachmentEvent += new Email.IsBlockedAttachment(m_Office365Engine.objEmail_IsBlockedAttachmentEvent);
                                    objEmail.addAttachments(objEmail.commaSeparatedAttachmentList(p_calendarProperties.ListOfAttachments), office365Appointment, p_calendarProperties.Subject);
                                    // On this path the list goes to deleteAttachments right after
                                    // the upload. The custom-copy branches above make that call
                                    // themselves once every copy has been written.
                                    objEmail.deleteAttachments(p_calendarProperties.ListOfAttachments);
                                    objEmail.GetUploadRateEvent -= new Email.GetUploadRateDelegate(m_Office365Engine.objEmail_GetUploadRateEvent);
                                    objEmail.IsLargeAttachmentEvent -= new Email.IsLargeAttachment(m_Office365Engine.objEmail_IsLargeAttachmentEvent);
                                    objEmail.IsBlockedAttachmentEvent -= new Email.IsBlockedAttachment(m_Office365Engine.objEmail_IsBlockedAttachmentEvent);
                                    objEmail = null;
                                }
                            }
                            stopWatchNow.Stop();
                            // Errors from a subscriber or from the rate calculation are swallowed
                            // here so they cannot count as a failed save and start a second save
                            // of the same item.
                            try
                            {
                                if (GetUploadRateEvent != null)
                                {
                                    GetUploadRateEvent(new Email(m_Office365Engine).calculateUploadRate(p_calendarProperties.OrignalNSFDocumentSize, stopWatchNow));
                                }
                            }
                            catch { }
                            isSaved = true;
                            break;
                        }
                    }
                    catch (Exception ex)
                    {
                        try
                        {
                            // The delay comes from the "RetrySleep" configuration value, or 10000
                            // milliseconds when the key is absent. A non-numeric value makes
                            // Convert.ToInt32 throw; the empty catch then skips the sleep, so the
                            // next attempt follows at once.
                            string returnValue = new Email(m_Office365Engine).getValueFromAppConfig("RetrySleep");
                            if (returnValue == null)
                            {
                                returnValue = "10000";
                            }
                            // There is no sleep after the third attempt, since no further attempt
                            // follows it.
                            if (!isSaved && iSave != 3)
                            {
                                Thread.Sleep(Convert.ToInt32(returnValue));
                            }
                        }
                        catch { }
                        // After the third failure the exception from that last attempt is logged
                        // twice, once with the message and once with the subject, and false is
                        // returned.
                        if (!isSaved && iSave == 3)
                        {
                            ExceptionLogger.logError("Office365Writer Calendar Class addRecurrenceAndAttachment() : Could not save calendar", ex);
                            ExceptionLogger.logError("Subject : " + office365Appointment.Subject, ex);
                            return false;
                        }
                    }
                }
                // Reached only through the break after a successful save, because a third failure
                // returns false inside the loop.
                return true;
            }
            catch (Exception ex)
            {
                ExceptionLogger.logError("Office365Writer Calendar Class addRecurrenceAndAttachment() :", ex);
                return false;
            }
        }

        /// <summary>
        /// AddRecurrenceAndAttachment
        /// </summary>
        /// <param name="p_exchangeService"></param>
        /// <param name="p_saveAppointmentInFolder"></param>
        /// <param name="office365Appointment"></param>
        /// <param name="p_rdoAppointment"></param>
        /// <param name="p_calendarProperties"></param>
        /// <returns></returns>
        private bool addRecurrenceAndAttachment(ExchangeService p_exchangeService, FolderId p_saveAppointmentInFolder, Appointment office365Appointment, RDOAppointmentItem p_rdoAppointment, CalendarProperties p_calendarProperties)
        {
            // Redemption-driven variant. It copies start and end from the Redemption item, maps
            // its recurrence pattern onto the matching EWS pattern class, copies the all-day flag
            // and reminder, then saves with the same three-attempt loop as the other overload.
            // From p_calendarProperties it uses only the attachment list, the subject for the
            // attachment upload and the original document size. Yearly patterns whose interval
            // does not fit the EWS pattern are diverted to the copy writers.
            try
            {
                office365Appointment.Start = p_rdoAppointment.Start;
                office365Appointment.End = p_rdoAppointment.End;
                bool recurrencePatternSet = false;
                // This flag is true for every non-recurring item and for every recurring one. It
                // is false only when reading the pattern throws. The all-day flag below is copied
                // in every case.
                if (!p_rdoAppointment.IsRecurring)
                {
                    recurrencePatternSet = true;
                }
                else
                {
                    try
                    {
                        // Reading RecurrenceType is what can throw here; a failure leaves the flag
                        // false and the item is saved without recurrence.
                        if (p_rdoAppointment.GetRecurrencePattern().RecurrenceType == rdoRecurrenceType.rdoRecursDaily)
                        {
                            recurrencePatternSet = true;
                        }
                        else
                        {
                            recurrencePatternSet = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        recurrencePatternSet = false;
                    }
                }
                if (recurrencePatternSet)
                {
                    // The pattern is read again, even for non-recurring items. Nothing is mapped
                    // unless it is non-null and its PatternStartDate is set.
                    RDORecurrencePattern apptRecurrencePattern = p_rdoAppointment.GetRecurrencePattern();
                    int[] weekDaySet = null;
                    DayOfTheWeek owaDayOfTheWeek = DayOfTheWeek.Sunday;
                    DayOfTheWeek[] daysOfTheWeekSet = null;
                    DayOfTheWeekIndex owaDayOfTheWeekIndex = DayOfTheWeekIndex.First;

                    Month owaMonth = Month.January;
                    if (apptRecurrencePattern != null)
                    {
                        if (apptRecurrencePattern.PatternStartDate != DateTime.MinValue)
                        {
                            // Each case sets NumberOfOccurrences to the Redemption count when it
                            // is positive and to 1 otherwise, so a zero count gives a
                            // one-occurrence series unless the end check below makes it
                            // open-ended. A recurrence type with no case leaves Recurrence unset.
                            switch (apptRecurrencePattern.RecurrenceType)
                            {
                                case rdoRecurrenceType.rdoRecursDaily://Daily recurrence pattern.
                                    // A daily pattern carrying a weekday mask is written as a
                                    // weekly pattern on those days. For example a mask of 0x3E,
                                    // bits 0x02 through 0x20, becomes Monday through Friday at the
                                    // pattern's interval.
                                    if (apptRecurrencePattern.DayOfWeekMask == 0)//Daily pattern when no day of week mask is set
                                    {
                                        // With no mask the interval counts days, so an Interval of
                                        // 3 repeats every third day from PatternStartDate.
                                        office365Appointment.Recurrence = new Recurrence.DailyPattern(apptRecurrencePattern.PatternStartDate, apptRecurrencePattern.Interval);
                                        if (apptRecurrencePattern.Occurrences > 0)
                                        {
                                            office365Appointment.Recurrence.NumberOfOccurrences = apptRecurrencePattern.Occurrences;
                                        }
                                        else
                                        {
                                            office365Appointment.Recurrence.NumberOfOccurrences = 1;
                                        }
                                    }
                                    else
                                    {
                                        // determineRecurrence never returns null, so the day list
                                        // is built from whatever bits the mask holds.
                                        weekDaySet = determineRecurrence(apptRecurrencePattern.DayOfWeekMask);
                                        if (weekDaySet != null)
                                        {
                                            daysOfTheWeekSet = determineRecurrenceOccursOnDayOfTheWeek(weekDaySet);
                                        }

                                        if (daysOfTheWeekSet != null)
                                        {
                                            office365Appointment.Recurrence = new Recurrence.WeeklyPattern(apptRecurrencePattern.PatternStartDate, apptRecurrencePattern.Interval, daysOfTheWeekSet);
                                            if (apptRecurrencePattern.Occurrences > 0)
                                            {
                                                office365Appointment.Recurrence.NumberOfOccurrences = apptRecurrencePattern.Occurrences;
                                            }
                                            else
                                            {
                                                office365Appointment.Recurrence.NumberOfOccurrences = 1;
                                            }
                                        }
                                    }
                                    break;
                                // Monthly on a fixed day: DayOfMonth goes straight into
                                // MonthlyPattern with the interval in months.
                                case rdoRecurrenceType.rdoRecursMonthly://day of month option
                                    office365Appointment.Recurrence = new Recurrence.MonthlyPattern(apptRecurrencePattern.PatternStartDate, apptRecurrencePattern.Interval, apptRecurrencePattern.DayOfMonth);
                                    if (apptRecurrencePattern.Occurrences > 0)
                                    {
                                        office365Appointment.Recurrence.NumberOfOccurrences = apptRecurrencePattern.Occurrences;
                                    }
                                    else
                                    {
                                        office365Appointment.Recurrence.NumberOfOccurrences = 1;
                                    }
                                    break;
                                case rdoRecurrenceType.rdoRecursMonthNth://The appointment occurs on the nth day of a nth week for a month. ex for the day of the appointment is 2nd Monday of every 1 month space from now (1) to the end of the recurrance pattern.
                                                                         //This function gets the day of the week
                                    weekDaySet = determineRecurrence(apptRecurrencePattern.DayOfWeekMask);
                                    // With several days set in the mask, returnDayOfTheWeek keeps
                                    // the last one in Sunday-to-Saturday order, so a mask for
                                    // Monday and Friday gives Friday.
                                    if (weekDaySet != null)
                                    {
                                        owaDayOfTheWeek = returnDayOfTheWeek(weekDaySet);//This function gets the day of the week
                                    }
                                    // Instance 1 to 4 becomes First to Fourth and 5 becomes Last;
                                    // any other value falls back to First.
                                    owaDayOfTheWeekIndex = returnDayOfTheWeekIndex(apptRecurrencePattern.Instance);

                                    office365Appointment.Recurrence = new Recurrence.RelativeMonthlyPattern(apptRecurrencePattern.PatternStartDate, apptRecurrencePattern.Interval, owaDayOfTheWeek, owaDayOfTheWeekIndex);
                                    if (apptRecurrencePattern.Occurrences > 0)
                                    {
                                        office365Appointment.Recurrence.NumberOfOccurrences = apptRecurrencePattern.Occurrences;
                                    }
                                    else
                                    {
                                        office365Appointment.Recurrence.NumberOfOccurrences = 1;
                                    }
                                    break;
                                // Weekly on the days in the mask.
                                // determineRecurrenceOccursOnDayOfTheWeek returns them in reverse
                                // day order, so Monday and Wednesday come out as Wednesday,
                                // Monday. A zero mask yields an empty array, which is still passed
                                // to WeeklyPattern.
                                case rdoRecurrenceType.rdoRecursWeekly://WeeklyPattern
                                    weekDaySet = determineRecurrence(apptRecurrencePattern.DayOfWeekMask);
                                    if (weekDaySet != null)
                                    {
                                        daysOfTheWeekSet = determineRecurrenceOccursOnDayOfTheWeek(weekDaySet);
                                    }
                                    if (daysOfTheWeekSet != null)
                                    {

                                        office365Appointment.Recurrence = new Recurrence.WeeklyPattern(apptRecurrencePattern.PatternStartDate, apptRecurrencePattern.Interval, daysOfTheWeekSet);
                                        if (apptRecurrencePattern.Occurrences > 0)
                                        {
                                            office365Appointment.Recurrence.NumberOfOccurrences = apptRecurrencePattern.Occurrences;
                                        }
                                        else
                                        {
                                            office365Appointment.Recurrence.NumberOfOccurrences = 1;
                                        }
                                    }
                                    break;
                                // Yearly on a fixed month and day. The YearlyPattern built below
                                // takes no interval argument, so an interval above 1 is written as
                                // separate single copies through createCustomAppointment and the
                                // method returns at once.
                                case rdoRecurrenceType.rdoRecursYearly://Yearly on day of month 
                                    if (apptRecurrencePattern.Interval > 1)
                                    {
                                        bool isRecurSuccessful = createCustomAppointment(p_exchangeService, p_rdoAppointment, p_saveAppointmentInFolder, p_calendarProperties);
                                        new Email(m_Office365Engine).deleteAttachments(p_calendarProperties.ListOfAttachments);
                                        return isRecurSuccessful;
                                    }
                                    // MonthOfYear 1 to 12 maps to January through December; any
                                    // other value falls back to January.
                                    owaMonth = returnMonth(apptRecurrencePattern.MonthOfYear);

                                    office365Appointment.Recurrence = new Recurrence.YearlyPattern(apptRecurrencePattern.PatternStartDate, owaMonth, apptRecurrencePattern.DayOfMonth);
                                    if (apptRecurrencePattern.Occurrences > 0)
                                    {
                                        office365Appointment.Recurrence.NumberOfOccurrences = apptRecurrencePattern.Occurrences;
                                    }
                                    else
                                    {
                                        office365Appointment.Recurrence.NumberOfOccurrences = 1;
                                    }
                                    break;
                                case rdoRecurrenceType.rdoRecursYearNth://Yearly based on nth day in a given month.
                                    // Intervals over twelve (counted in months) go to the copy loop,
                                    // because RelativeYearlyPattern has no interval.
                                    if (apptRecurrencePattern.Interval > 12)
                                    {
                                        bool isRecurSuccessful = createcreateCustomYearlyNthAppointment(p_exchangeService, p_rdoAppointment, p_saveAppointmentInFolder, p_calendarProperties);
                                        new Email(m_Office365Engine).deleteAttachments(p_calendarProperties.ListOfAttachments);
                                        return isRecurSuccessful;
                                    }
                                    //This function gets the day of the week
                                    weekDaySet = determineRecurrence(apptRecurrencePattern.DayOfWeekMask);
                                    if (weekDaySet != null)
                                    {
                                        owaDayOfTheWeek = returnDayOfTheWeek(weekDaySet);//This function gets the day of the week
                                    }
                                    owaDayOfTheWeekIndex = returnDayOfTheWeekIndex(apptRecurrencePattern.Instance);
                                    owaMonth = returnMonth(apptRecurrencePattern.MonthOfYear);
                                    // Month, weekday and instance are decoded the same way as in
                                    // the monthly nth case. An interval of twelve or less is
                                    // written without any interval value.
                                    office365Appointment.Recurrence = new Recurrence.RelativeYearlyPattern(apptRecurrencePattern.PatternStartDate, owaMonth, owaDayOfTheWeek, owaDayOfTheWeekIndex);
                                    if (apptRecurrencePattern.Occurrences > 0)
                                    {
                                        office365Appointment.Recurrence.NumberOfOccurrences = apptRecurrencePattern.Occurrences;
                                    }
                                    else
                                    {
                                        office365Appointment.Recurrence.NumberOfOccurrences = 1;
                                    }
                                    break;
                            }

                            // Either condition makes the series open-ended. This check runs after
                            // the occurrence count was set, so it applies to every mapped pattern
                            // type.
                            if (apptRecurrencePattern.NoEndDate || (4501 == apptRecurrencePattern.PatternEndDate.Year)
                            )
                            {
                                office365Appointment.Recurrence.NeverEnds();
                            }
                        }
                    }
                }
                // Both flags are copied only when true, leaving the EWS defaults otherwise; the
                // reminder lead time is taken as-is in minutes.
                if (p_rdoAppointment.AllDayEvent)
                {
                    office365Appointment.IsAllDayEvent = p_rdoAppointment.AllDayEvent;
                }
                if (p_rdoAppointment.ReminderSet)
                {
                    office365Appointment.IsReminderSet = p_rdoAppointment.ReminderSet;
                    office365Appointment.ReminderMinutesBeforeStart = p_rdoAppointment.ReminderMinutesBeforeStart;
                }
                // Same three-attempt loop as the property-driven overload: attachments upload
                // after the save, the RetrySleep delay runs between attempts, and false is
                // returned after the third failure.
                bool isSaved = false;
                for (int iSave = 1; iSave <= 3; iSave++)
                {
                    try
                    {
                        if (!isSaved)
                        {
                            Stopwatch stopWatchNow = new Stopwatch();
                            stopWatchNow.Start();
                            try
                            {
                                office365Appointment.Save(p_saveAppointmentInFolder);

                            }
                            catch (Exception ex)
                            {
                                // Same fallback as the other overload: save without a folder, then
                                // swap the reference for the item that Move returns, so
                                // attachments go to the moved item.
                                office365Appointment.Save();
                                office365Appointment = (Appointment)office365Appointment.Move(p_saveAppointmentInFolder);
                            }
                            if (p_calendarProperties.ListOfAttachments != null)
                            {
                                if (p_calendarProperties.ListOfAttachments.Count > 0)
                                {
                                    Email objEmail = new Email(m_Office365Engine);
                                    objEmail.GetUploadRateEvent += new Email.GetUploadRateDelegate(m_Office365Engine.objEmail_GetUploadRateEvent);
                                    objEmail.IsLargeAttachmentEvent += new Email.IsLargeAttachment(m_Office365Engine.objEmail_IsLargeAttachmentEvent);
                                    objEmail.IsBlockedAttachmentEvent += new Email.IsBlockedAttachment(m_Office365Engine.objEmail_IsBlockedAttachmentEvent);
                                    objEmail.addAttachments(objEmail.commaSeparatedAttachmentList(p_calendarProperties.ListOfAttachments), office365Appointment, p_calendarProperties.Subject);
                                    objEmail.deleteAttachments(p_calendarProperties.ListOfAttachments);
                                    objEmail.GetUploadRateEvent -= new Email.GetUploadRateDelegate(m_Office365Engine.objEmail_GetUploadRateEvent);
                                    objEmail.IsLargeAttachmentEvent -= new Email.IsLargeAttachment(m_Office365Engine.objEmail_IsLargeAttachmentEvent);
                                    objEmail.IsBlockedAttachmentEvent -= new Email.IsBlockedAttachment(m_Office365Engine.objEmail_IsBlockedAttachmentEvent);
                                    objEmail = null;
                                }
                            }
                            stopWatchNow.Stop();
                            try
                            {
                                if (GetUploadRateEvent != null)
                                {
                                    // The rate is computed from the original document size and the
                                    // time spent on this save and upload.
                                    GetUploadRateEvent(new Email(m_Office365Engine).calculateUploadRate(p_calendarProperties.OrignalNSFDocumentSize, stopWatchNow));
                                }
                            }
                            catch { }
                            isSaved = true;
                            break;
                        }
                    }
                    catch (Exception ex)
                    {
                        try
                        {
                            string returnValue = new Email(m_Office365Engine).getValueFromAppConfig("RetrySleep");
                            if (returnValue == null)
                            {
                                returnValue = "10000";
                            }
                            if (!isSaved && iSave != 3)
                            {
                                Thread.Sleep(Convert.ToInt32(returnValue));
                            }
                        }
                        catch { }
                        if (!isSaved && iSave == 3)
                        {
                            ExceptionLogger.logError("Office365Writer Calendar Class addRecurrenceAndAttachment() : Could not save calendar", ex);
                            ExceptionLogger.logError("Subject : " + office365Appointment.Subject, ex);
                            return false;
                        }
                    }
                }
                // Reached only after a successful save, since a third failure returns false inside
                // the loop.
                return true;
            }
            catch (Exception ex)
            {
                ExceptionLogger.logError("Office365Writer Calendar Class addRecurrenceAndAttachment() :", ex);
                return false;
            }
        }
        /// <summary>
        /// createCustomAppointment- This function is used to create a custom appointment e.g. specify a range between two dates for an appointment to occur.
        /// </summary>
        /// <param name="p_exchangeService">ExchangeService Object</param>
        /// <param name="p_saveAppointmentInFolder">Folder id of the folder where you want to save the appointment.</param>
        /// <param name="p_calendarProperties">CalendarProperties object</param>
        /// <returns>true if successful, and false if unsuccessful.</returns>
        private bool createCustomAppointment(ExchangeService p_exchangeService, FolderId p_saveAppointmentInFolder, CalendarProperties p_calendarProperties)
        {
            // Writes one independent appointment per entry in the comma-separated
            // dispRepeatDateList, for property recurrences that cannot be expressed as an EWS
            // pattern. Each copy gets subject, location, plain body, free/busy status and
            // categories, starts at its listed date and time, and ends on the same day at
            // ENDDATETIME's time of day. Each copy has its own three-attempt save loop, and the
            // first copy that fails three times stops the run with false while earlier copies stay
            // saved.
            try
            {

                DateTime dtEndDateTime = DateTime.MinValue;
                string[] tempRepeatDatesValues = null;
                // If ENDDATETIME is unset, dtEndDateTime keeps MinValue, whose time of day is
                // midnight, so each copy ends at 00:00 on its own date.
                if (p_calendarProperties.ENDDATETIME != DateTime.MinValue)
                {
                    dtEndDateTime = p_calendarProperties.ENDDATETIME;
                }
                if (p_calendarProperties.dispRepeatDateList != null)
                {
                    // A trailing or doubled comma yields an empty entry; ParseExact throws on it
                    // and the run ends with false.
                    tempRepeatDatesValues = p_calendarProperties.dispRepeatDateList.Split(',');
                }

                if (tempRepeatDatesValues != null)
                {
                    if (tempRepeatDatesValues.Length > 0)
                    {
                        for (int iDates = 0; iDates < tempRepeatDatesValues.Length; iDates++)
                        {
                            Appointment customAppointment = new Appointment(p_exchangeService);
                            // Only the plain Body is copied here; HTMLBody is not read on this
                            // path.
                            if (!string.IsNullOrEmpty(p_calendarProperties.Body))
                            {
                                customAppointment.Body = p_calendarProperties.Body;
                            }
                            if (!string.IsNullOrEmpty(p_calendarProperties.Subject))
                            {
                                customAppointment.Subject = p_calendarProperties.Subject;
                            }
                            if (!string.IsNullOrEmpty(p_calendarProperties.Location))
                            {
                                customAppointment.Location = p_calendarProperties.Location;
                            }
                            // Example: "3/15/2024 9:00:00 AM" with ENDDATETIME at 10:30:00 gives a
                            // copy from 9:00 to 10:30 on March 15, 2024. The end takes its date
                            // from the start just set, so the listed dates alone decide the day of
                            // each copy.
                            customAppointment.Start = DateTime.ParseExact(tempRepeatDatesValues[iDates], "M/d/yyyy h:mm:ss tt", null);
                            customAppointment.End = new DateTime(customAppointment.Start.Year, customAppointment.Start.Month, customAppointment.Start.Day, dtEndDateTime.Hour, dtEndDateTime.Minute, dtEndDateTime.Second);
                            // Same free/busy code table as saveCalendarProperties; a null
                            // BusyPriority matches no case and keeps the default.
                            switch (p_calendarProperties.BusyPriority)//RDO_NME_APPT_BUSY_STATUS:
                            {
                                case "1":
                                    customAppointment.LegacyFreeBusyStatus = LegacyFreeBusyStatus.Busy;
                                    break;
                                case "2":
                                    customAppointment.LegacyFreeBusyStatus = LegacyFreeBusyStatus.Free;
                                    break;
                                case "3":
                                    customAppointment.LegacyFreeBusyStatus = LegacyFreeBusyStatus.OOF;
                                    break;
                                case "4":
                                    customAppointment.LegacyFreeBusyStatus = LegacyFreeBusyStatus.Tentative;
                                    break;
                                default:
                                    break;
                            }
                            // A null Categories makes Split throw, which the empty catch absorbs,
                            // so the copy is still saved without categories. Unlike
                            // saveCalendarProperties, pieces are added without an emptiness test,
                            // and an exception stops the remaining categories for this copy but
                            // not its save.
                            try
                            {
                                string[] arrCategories = p_calendarProperties.Categories.Split(',');
                                for (int counter = 0; counter < arrCategories.Length; counter++)
                                {
                                    customAppointment.Categories.Add(arrCategories[counter]);
                                }
                            }
                            catch
                            {
                            }
                            bool isSaved = false;
                            for (int iSave = 1; iSave <= 3; iSave++)
                            {
                                try
                                {
                                    if (!isSaved)
                                    {
                                        Stopwatch stopWatchNow = new Stopwatch();
                                        stopWatchNow.Start();
                                        try
                                        {
                                            customAppointment.Save(p_saveAppointmentInFolder);

                                        }
                                        catch (Exception ex1)
                                        {
                                            customAppointment.Save();
                                            customAppointment = (Appointment)customAppointment.Move(p_saveAppointmentInFolder);
                                        }
                                        // Each copy uploads the full attachment list on its own;
                                        // deleteAttachments is left to the caller, which makes
                                        // that call once after all copies.
                                        if (p_calendarProperties.ListOfAttachments != null)
                                        {
                                            if (p_calendarProperties.ListOfAttachments.Count > 0)
                                            {
                                                Email objEmail = new Email(m_Office365Engine);
                                                objEmail.GetUploadRateEvent += new Email.GetUploadRateDelegate(m_Office365Engine.objEmail_GetUploadRateEvent);
                                                objEmail.IsLargeAttachmentEvent += new Email.IsLargeAttachment(m_Office365Engine.objEmail_IsLargeAttachmentEvent);
                                                objEmail.IsBlockedAttachmentEvent += new Email.IsBlockedAttachment(m_Office365Engine.objEmail_IsBlockedAttachmentEvent);
                                                objEmail.addAttachments(objEmail.commaSeparatedAttachmentList(p_calendarProperties.ListOfAttachments), customAppointment, p_calendarProperties.Subject);
                                                objEmail.GetUploadRateEvent -= new Email.GetUploadRateDelegate(m_Office365Engine.objEmail_GetUploadRateEvent);
                                                objEmail.IsLargeAttachmentEvent -= new Email.IsLargeAttachment(m_Office365Engine.objEmail_IsLargeAttachmentEvent);
                                                objEmail.IsBlockedAttachmentEvent -= new Email.IsBlockedAttachment(m_Office365Engine.objEmail_IsBlockedAttachmentEvent);
                                                objEmail = null;
                                            }
                                        }
                                        stopWatchNow.Stop();
                                        try
                                        {
                                            if (GetUploadRateEvent != null)
                                            {
                                                // The rate for each copy pairs the whole original
                                                // document size with that copy's own elapsed time.
                                                GetUploadRateEvent(new Email(m_Office365Engine).calculateUploadRate(p_calendarProperties.OrignalNSFDocumentSize, stopWatchNow));
                                            }
                                        }
                                        catch { }
                                        isSaved = true;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    try
                                    {
                                        string returnValue = new Email(m_Office365Engine).getValueFromAppConfig("RetrySleep");
                                        if (returnValue == null)
                                        {
                                            returnValue = "10000";
                                        }
                                        if (!isSaved && iSave != 3)
                                        {
                                            Thread.Sleep(Convert.ToInt32(returnValue));
                                        }
                                    }
                                    catch { }
                                    // A copy that fails three times returns false at once; earlier
                                    // copies are already saved in the folder and later dates are
                                    // not written.
                                    if (!isSaved && iSave == 3)
                                    {
                                        ExceptionLogger.logError("Office365Writer Calendar Class createCustomAppointment() : Could not save calendar", ex);
                                        ExceptionLogger.logError("Subject : " + customAppointment.Subject, ex);
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                }
                // Also returned when the date list is null, since no copies are attempted then.
                return true;
            }
            catch (Exception ex)
            {
                ExceptionLogger.logError("Office365Writer Calendar Class createCustomAppointment() :", ex);
                return false;
            }
        }
        /// <summary>
        /// createCustomAppointment- This function is used to create a custom appointment e.g. specify a range between two dates for an appointment to occur.
        /// </summary>
        /// <param name="p_exchangeService">ExchangeService Object</param>
        /// <param name="p_appointment">RDOAppointmentItem Object</param>
        /// <param name="p_saveAppointmentInFolder">Folder id of the folder where you want to save the appointment.</param>
        /// <param name="p_calendarProperties">calendarProperties Object</param>
        /// <returns>true if successful, and false if unsuccessful.</returns>
        private bool createCustomAppointment(ExchangeService p_exchangeService, RDOAppointmentItem p_appointment, FolderId p_saveAppoinmentInFolder, CalendarProperties p_calendarProperties)
        {
            // Rewrites a yearly-by-date Redemption series with an interval above 1 as separate
            // single appointments, because the YearlyPattern built in the caller takes no interval
            // argument. Copies take subject, location, times, free/busy status, reminder, body and
            // importance from the Redemption item, and attachments and the original size from the
            // properties. Each copy is saved with the usual three attempts, and a copy that fails
            // three times ends the run with false.
            try
            {
                RDORecurrencePattern apptRecurrencePattern = p_appointment.GetRecurrencePattern();
                if (apptRecurrencePattern != null)
                {
                    // The loop runs once per Interval step, one single meeting every Interval
                    // years from the start year. For example, an interval of 2 gives the start
                    // year and two years later. Each copy keeps the original month, day and times.
                    for (int iMultiDayIncrement = 0; iMultiDayIncrement < apptRecurrencePattern.Interval; iMultiDayIncrement++)
                    {
                        Appointment customAppointment = new Appointment(p_exchangeService);
                        if (!string.IsNullOrEmpty(p_appointment.Subject))
                        {
                            customAppointment.Subject = p_appointment.Subject;
                        }
                        if (!string.IsNullOrEmpty(p_appointment.Location))
                        {
                            customAppointment.Location = p_appointment.Location;
                        }
                        // Only the year changes between copies; month, day and time of day stay as
                        // in the original. For example an Interval of 3 starting in 2024 gives
                        // copies in 2024, 2027 and 2030. A February 29 start shifted to a non-leap
                        // year makes the DateTime constructor throw, which ends the method with
                        // false.
                        customAppointment.Start = new DateTime(p_appointment.Start.Year + iMultiDayIncrement * apptRecurrencePattern.Interval, p_appointment.Start.Month, p_appointment.Start.Day, p_appointment.Start.Hour, p_appointment.Start.Minute, p_appointment.Start.Second, p_appointment.Start.Millisecond);
                        customAppointment.End = new DateTime(p_appointment.End.Year + iMultiDayIncrement * apptRecurrencePattern.Interval, p_appointment.End.Month, p_appointment.End.Day, p_appointment.End.Hour, p_appointment.End.Minute, p_appointment.End.Second, p_appointment.End.Millisecond);
                        // The busy status is read from the Redemption enum directly; a value with
                        // no case leaves the EWS default.
                        switch (p_appointment.BusyStatus)
                        {
                            case rdoBusyStatus.rdoBusy:
                                customAppointment.LegacyFreeBusyStatus = LegacyFreeBusyStatus.Busy;
                                break;
                            case rdoBusyStatus.rdoFree:
                                customAppointment.LegacyFreeBusyStatus = LegacyFreeBusyStatus.Free;
                                break;
                            case rdoBusyStatus.rdoOutOfOffice:
                                customAppointment.LegacyFreeBusyStatus = LegacyFreeBusyStatus.OOF;
                                break;
                            case rdoBusyStatus.rdoTentative:
                                customAppointment.LegacyFreeBusyStatus = LegacyFreeBusyStatus.Tentative;
                                break;
                        }
                        if (p_appointment.ReminderSet)
                        {
                            customAppointment.IsReminderSet = p_appointment.ReminderSet;
                            customAppointment.ReminderMinutesBeforeStart = p_appointment.ReminderMinutesBeforeStart;
                        }
                        // A BodyFormat of 2 reads HTMLBody and any other value reads Body; an
                        // empty text in the selected field leaves the body unset.
                        if (p_appointment.BodyFormat == 2)
                        {
                            if (!string.IsNullOrEmpty(p_appointment.HTMLBody))
                            {
                                customAppointment.Body = p_appointment.HTMLBody;
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(p_appointment.Body))
                            {
                                customAppointment.Body = p_appointment.Body;
                            }
                        }
                        // Outlook importance uses the same codes as the property path: 0 low, 1
                        // normal, 2 high. Normal and any other value keep the default.
                        switch (p_appointment.Importance)
                        {
                            case 2:
                                customAppointment.Importance = Importance.High;
                                break;
                            case 0:
                                customAppointment.Importance = Importance.Low;
                                break;
                        }
                        bool isSaved = false;
                        for (int iSave = 1; iSave <= 3; iSave++)
                        {
                            try
                            {
                                if (!isSaved)
                                {
                                    Stopwatch stopWatchNow = new Stopwatch();
                                    stopWatchNow.Start();
                                    try
                                    {
                                        // Same save-then-move fallback as the other paths,
                                        // swapping in the moved item so attachments reach it.
                                        customAppointment.Save(p_saveAppoinmentInFolder);
                                    }
                                    catch (Exception ex1)
                                    {
                                        customAppointment.Save();
                                        customAppointment = (Appointment)customAppointment.Move(p_saveAppoinmentInFolder);
                                    }
                                    if (p_calendarProperties.ListOfAttachments != null)
                                    {
                                        if (p_calendarProperties.ListOfAttachments.Count > 0)
                                        {
                                            Email objEmail = new Email(m_Office365Engine);
                                            objEmail.GetUploadRateEvent += new Email.GetUploadRateDelegate(m_Office365Engine.objEmail_GetUploadRateEvent);
                                            objEmail.IsLargeAttachmentEvent += new Email.IsLargeAttachment(m_Office365Engine.objEmail_IsLargeAttachmentEvent);
                                            objEmail.IsBlockedAttachmentEvent += new Email.IsBlockedAttachment(m_Office365Engine.objEmail_IsBlockedAttachmentEvent);
                                            // Each copy uploads the whole attachment list again;
                                            // the caller hands the list to deleteAttachments after
                                            // the last copy.
                                            objEmail.addAttachments(objEmail.commaSeparatedAttachmentList(p_calendarProperties.ListOfAttachments), customAppointment, p_calendarProperties.Subject);
                                            objEmail.GetUploadRateEvent -= new Email.GetUploadRateDelegate(m_Office365Engine.objEmail_GetUploadRateEvent);
                                            objEmail.IsLargeAttachmentEvent -= new Email.IsLargeAttachment(m_Office365Engine.objEmail_IsLargeAttachmentEvent);
                                            objEmail.IsBlockedAttachmentEvent -= new Email.IsBlockedAttachment(m_Office365Engine.objEmail_IsBlockedAttachmentEvent);
                                            objEmail = null;
                                        }
                                    }
                                    stopWatchNow.Stop();
                                    try
                                    {
                                        if (GetUploadRateEvent != null)
                                        {
                                            GetUploadRateEvent(new Email(m_Office365Engine).calculateUploadRate(p_calendarProperties.OrignalNSFDocumentSize, stopWatchNow));
                                        }
                                    }
                                    catch { }
                                    isSaved = true;
                                    break;
                                }
                            }
                            catch (Exception ex)
                            {
                                try
                                {
                                    string returnValue = new Email(m_Office365Engine).getValueFromAppConfig("RetrySleep");
                                    if (returnValue == null)
                                    {
                                        returnValue = "10000";
                                    }
                                    if (!isSaved && iSave != 3)
                                    {
                                        Thread.Sleep(Convert.ToInt32(returnValue));
                                    }
                                }
                                catch { }
                                // The first copy that fails three times ends the run; copies from
                                // earlier years remain saved.
                                if (!isSaved && iSave == 3)
                                {
                                    ExceptionLogger.logError("Office365Writer Calendar Class createCustomAppointment() : Could not save calendar", ex);
                                    ExceptionLogger.logError("Subject : " + customAppointment.Subject, ex);
                                    return false;
                                }
                            }
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                ExceptionLogger.logError("Office365Writer Calendar Class createCustomAppointment() :", ex);
                return false;
            }
        }
        /// <summary>
        /// createcreateCustomYearlyNthAppointment- This function creates an Yearly-Nth-Appointment.
        /// </summary>
        /// <param name="p_exchangeService">ExchangeService Object</param>
        /// <param name="p_appointment">RDOAppointmentItem Object</param>
        /// <param name="p_saveAppoinmentInFolder">Folder id of the folder where you want to save the appointment.</param>
        /// <param name="p_calendarProperties">calendarProperties Object</param>
        /// <returns>true if successful and false if unsuccessful</returns>
        private bool createcreateCustomYearlyNthAppointment(ExchangeService p_exchangeService, RDOAppointmentItem p_appointment, FolderId p_saveAppoinmentInFolder, CalendarProperties p_calendarProperties)
        {
            // Writes a yearly "nth weekday of a month" Redemption series whose interval exceeds
            // twelve months as separate single appointments. For each copy it decodes weekday,
            // instance and month from the pattern, and GetDateForWeekDay finds the matching day
            // number. That day, with the original start and end times, forms the copy's start and
            // end. Copies are saved one by one like those of the other copy writers, stopping with
            // false at the first copy that fails three times.
            try
            {
                int[] weekDaySet = null;
                int instance = 0;
                DayOfTheWeek owaDayOfTheWeek = DayOfTheWeek.Sunday;
                DayOfWeek systemDayOfWeek = DayOfWeek.Sunday;
                DayOfTheWeekIndex owaDayOfTheWeekIndex = DayOfTheWeekIndex.First;
                Month owaMonth = Month.January;
                RDORecurrencePattern apptRecurrencePattern = p_appointment.GetRecurrencePattern();
                if (apptRecurrencePattern != null)
                {
                    // Integer division sets the copy count: an Interval of 24 gives 2 and 30 also
                    // gives 2. The year offset for copy i is i times that count, so 24 yields the
                    // start year and two years later, while 36 yields offsets of 0, 3 and 6 years.
                    int iAppointmentsToCreate = apptRecurrencePattern.Interval / 12;
                    for (int iMultiYearIncrement = 0; iMultiYearIncrement < iAppointmentsToCreate; iMultiYearIncrement++)
                    {
                        Appointment customAppointment = new Appointment(p_exchangeService);
                        if (!string.IsNullOrEmpty(p_appointment.Subject))
                        {
                            customAppointment.Subject = p_appointment.Subject;
                        }
                        if (!string.IsNullOrEmpty(p_appointment.Location))
                        {
                            customAppointment.Location = p_appointment.Location;
                        }
                        switch (p_appointment.BusyStatus)
                        {
                            case rdoBusyStatus.rdoBusy:
                                customAppointment.LegacyFreeBusyStatus = LegacyFreeBusyStatus.Busy;
                                break;
                            case rdoBusyStatus.rdoFree:
                                customAppointment.LegacyFreeBusyStatus = LegacyFreeBusyStatus.Free;
                                break;
                            case rdoBusyStatus.rdoOutOfOffice:
                                customAppointment.LegacyFreeBusyStatus = LegacyFreeBusyStatus.OOF;
                                break;
                            case rdoBusyStatus.rdoTentative:
                                customAppointment.LegacyFreeBusyStatus = LegacyFreeBusyStatus.Tentative;
                                break;
                        }
                        if (p_appointment.ReminderSet)
                        {
                            customAppointment.IsReminderSet = p_appointment.ReminderSet;
                            customAppointment.ReminderMinutesBeforeStart = p_appointment.ReminderMinutesBeforeStart;
                        }

                        // A BodyFormat of 2 reads HTMLBody and any other value reads Body, as in
                        // the yearly copy writer above.
                        if (p_appointment.BodyFormat == 2)
                        {
                            if (!string.IsNullOrEmpty(p_appointment.HTMLBody))
                            {
                                customAppointment.Body = p_appointment.HTMLBody;
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(p_appointment.Body))
                            {
                                customAppointment.Body = p_appointment.Body;
                            }
                        }

                        switch (p_appointment.Importance)
                        {
                            case 2:
                                customAppointment.Importance = Importance.High;
                                break;
                            case 0:
                                customAppointment.Importance = Importance.Low;
                                break;
                        }

                        //This function gets the day of the week
                        weekDaySet = determineRecurrence(apptRecurrencePattern.DayOfWeekMask);
                        // With several bits set, returnDayOfTheWeek and returnDayOfWeek both keep
                        // the highest flagged day, so the EWS and System values name the same
                        // weekday.
                        if (weekDaySet != null)
                        {
                            owaDayOfTheWeek = returnDayOfTheWeek(weekDaySet);//This function gets the day of the week
                        }
                        if (weekDaySet != null)
                        {
                            systemDayOfWeek = returnDayOfWeek(weekDaySet);//This function gets the day of the week
                        }
                        owaDayOfTheWeekIndex = returnDayOfTheWeekIndex(apptRecurrencePattern.Instance);
                        instance = apptRecurrencePattern.Instance;
                        owaMonth = returnMonth(apptRecurrencePattern.MonthOfYear);

                        // GetDateForWeekDay receives the System weekday, the raw Instance and the
                        // month converted from the Month enum. For example Monday, instance 2,
                        // March 2024 gives 11, and instance 5 gives 25, the last Monday. The day
                        // number is then combined with the original start's month and time of day.
                        int appointmentDay = GetDateForWeekDay(systemDayOfWeek, instance, Convert.ToInt32(owaMonth), p_appointment.Start.Year + iMultiYearIncrement * iAppointmentsToCreate);
                        DateTime dtTempStart = new DateTime(p_appointment.Start.Year + iMultiYearIncrement * iAppointmentsToCreate, p_appointment.Start.Month, appointmentDay, p_appointment.Start.Hour, p_appointment.Start.Minute, p_appointment.Start.Second);
                        customAppointment.Start = dtTempStart;
                        // The end reuses the start copy's date and day with the original end time,
                        // so each copy starts and ends on the same date.
                        DateTime dtTempEnd = new DateTime(dtTempStart.Year, dtTempStart.Month, appointmentDay, p_appointment.End.Hour, p_appointment.End.Minute, p_appointment.End.Second);
                        customAppointment.End = dtTempEnd;

                        bool isSaved = false;
                        for (int iSave = 1; iSave <= 3; iSave++)
                        {
                            try
                            {
                                if (!isSaved)
                                {
                                    Stopwatch stopWatchNow = new Stopwatch();
                                    stopWatchNow.Start();
                                    try
                                    {
                                        customAppointment.Save(p_saveAppoinmentInFolder);
                                    }
                                    catch (Exception ex1)
                                    {
                                        customAppointment.Save();
                                        customAppointment = (Appointment)customAppointment.Move(p_saveAppoinmentInFolder);
                                    }
                                    if (p_calendarProperties.ListOfAttachments != null)
                                    {
                                        if (p_calendarProperties.ListOfAttachments.Count > 0)
                                        {
                                            Email objEmail = new Email(m_Office365Engine);
                                            objEmail.GetUploadRateEvent += new Email.GetUploadRateDelegate(m_Office365Engine.objEmail_GetUploadRateEvent);
                                            objEmail.IsLargeAttachmentEvent += new Email.IsLargeAttachment(m_Office365Engine.objEmail_IsLargeAttachmentEvent);
                                            objEmail.IsBlockedAttachmentEvent += new Email.IsBlockedAttachment(m_Office365Engine.objEmail_IsBlockedAttachmentEvent);
                                            objEmail.addAttachments(objEmail.commaSeparatedAttachmentList(p_calendarProperties.ListOfAttachments), customAppointment, p_calendarProperties.Subject);
                                            objEmail.GetUploadRateEvent -= new Email.GetUploadRateDelegate(m_Office365Engine.objEmail_GetUploadRateEvent);
                                            objEmail.IsLargeAttachmentEvent -= new Email.IsLargeAttachment(m_Office365Engine.objEmail_IsLargeAttachmentEvent);
                                            objEmail.IsBlockedAttachmentEvent -= new Email.IsBlockedAttachment(m_Office365Engine.objEmail_IsBlockedAttachmentEvent);
                                            objEmail = null;
                                        }
                                    }
                                    stopWatchNow.Stop();
                                    try
                                    {
                                        if (GetUploadRateEvent != null)
                                        {
                                            // The rate pairs the whole original document size with
                                            // this copy's elapsed time.
                                            GetUploadRateEvent(new Email(m_Office365Engine).calculateUploadRate(p_calendarProperties.OrignalNSFDocumentSize, stopWatchNow));
                                        }
                                    }
                                    catch { }
                                    isSaved = true;
                                    break;
                                }
                            }
                            catch (Exception ex)
                            {
                                try
                                {
                                    string returnValue = new Email(m_Office365Engine).getValueFromAppConfig("RetrySleep");
                                    if (returnValue == null)
                                    {
                                        returnValue = "10000";
                                    }
                                    if (!isSaved && iSave != 3)
                                    {
                                        Thread.Sleep(Convert.ToInt32(returnValue));
                                    }
                                }
                                catch { }
                                if (!isSaved && iSave == 3)
                                {
                                    ExceptionLogger.logError("Office365Writer Calendar Class createcreateCustomYearlyNthAppointment() : Could not save calendar", ex);
                                    ExceptionLogger.logError("Subject : " + customAppointment.Subject, ex);
                                    return false;
                                }
                            }
                        }
                    }
                }
                // Also returned when GetRecurrencePattern gives null, or when Interval / 12 is
                // zero, since no copies are attempted then.
                return true;
            }
            catch (Exception ex)
            {
                ExceptionLogger.logError("Office365Writer Calendar Class createcreateCustomYearlyNthAppointment() :", ex);
                return false;
            }
        }
        #region recurrence helper functions
        /// <summary>
        /// getDaysOfTheWeek- Passing the number day associcated with day of the week.
        /// </summary>
        /// <param name="RepeatAdjust"></param>
        /// <returns></returns>
        private DayOfTheWeek[] getDaysOfTheWeek(string RepeatAdjust)
        {
            // Parses a semicolon-separated list of day numbers, 0 Sunday through 6 Saturday, into
            // an array of the same length in input order: "1;3;5" gives Monday, Wednesday, Friday.
            // A number outside 0 to 6 leaves its slot at the enum's default value. A non-numeric
            // entry throws, the error is logged and the partly filled array is returned, while a
            // null argument returns null.
            string[] adjustValues = null;
            DayOfTheWeek[] _aDayOfTheWeek = null;
            try
            {
                adjustValues = (RepeatAdjust).Split(';');
                _aDayOfTheWeek = new DayOfTheWeek[adjustValues.Length];
                for (int i = 0; i < adjustValues.Length; i++)
                {
                    int iDay = Convert.ToInt32(adjustValues[i]);
                    switch (iDay)
                    {
                        case 1:
                            _aDayOfTheWeek[i] = DayOfTheWeek.Monday;
                            break;
                        case 2:
                            _aDayOfTheWeek[i] = DayOfTheWeek.Tuesday;
                            break;
                        case 3:
                            _aDayOfTheWeek[i] = DayOfTheWeek.Wednesday;
                            break;
                        case 4:
                            _aDayOfTheWeek[i] = DayOfTheWeek.Thursday;
                            break;
                        case 5:
                            _aDayOfTheWeek[i] = DayOfTheWeek.Friday;
                            break;
                        case 6:
                            _aDayOfTheWeek[i] = DayOfTheWeek.Saturday;
                            break;
                        case 0:
                            _aDayOfTheWeek[i] = DayOfTheWeek.Sunday;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionLogger.logError("Office365Writer Calendar Class getDaysOfTheWeek() :", ex);
            }
            return _aDayOfTheWeek;
        }

        /// <summary>
        /// getDayOfTheWeekIndex- Passing the number for day of the week inded=x associcated with day of week.
        /// </summary>
        /// <param name="week"></param>
        /// <returns></returns>
        private DayOfTheWeekIndex getDayOfTheWeekIndex(string week)
        {
            // Maps a week number string to a DayOfTheWeekIndex: "1" to "4" give First to Fourth
            // and "5" gives Last. Other numbers return First, as does unparsable text after the
            // error is logged. A null string converts to 0 and also yields First.
            DayOfTheWeekIndex result = DayOfTheWeekIndex.First;
            try
            {
                int iWeek = Convert.ToInt32(week);
                switch (iWeek)
                {
                    case 1:
                        result = DayOfTheWeekIndex.First;
                        break;
                    case 2:
                        result = DayOfTheWeekIndex.Second;
                        break;
                    case 3:
                        result = DayOfTheWeekIndex.Third;
                        break;
                    case 4:
                        result = DayOfTheWeekIndex.Fourth;
                        break;
                    case 5:
                        result = DayOfTheWeekIndex.Last;
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionLogger.logError("Office365Writer Calendar Class getDayOfTheWeekIndex() :", ex);
            }
            return result;
        }

        /// <summary>
        /// getDayOfTheWeek- Passing the number for day of the week associcated with day of week.
        /// </summary>
        /// <param name="day"></param>
        /// <returns></returns>
        private DayOfTheWeek getDayOfTheWeek(string day)
        {
            // Single-value counterpart of getDaysOfTheWeek with the same 0 Sunday through 6
            // Saturday numbering. Unknown numbers, a null string (which converts to 0) and
            // unparsable text all give Sunday, the last after logging.
            DayOfTheWeek result = DayOfTheWeek.Sunday;
            try
            {
                int iDay = Convert.ToInt32(day);
                switch (iDay)
                {
                    case 1:
                        result = DayOfTheWeek.Monday;
                        break;
                    case 2:
                        result = DayOfTheWeek.Tuesday;
                        break;
                    case 3:
                        result = DayOfTheWeek.Wednesday;
                        break;
                    case 4:
                        result = DayOfTheWeek.Thursday;
                        break;
                    case 5:
                        result = DayOfTheWeek.Friday;
                        break;
                    case 6:
                        result = DayOfTheWeek.Saturday;
                        break;
                    case 0:
                        result = DayOfTheWeek.Sunday;
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionLogger.logError("Office365Writer Calendar Class getDayOfTheWeek() :", ex);
            }
            return result;
        }

        /// <summary>
        /// returnMonth- Supply the month number associated with month enum.
        /// </summary>
        /// <param name="monthNumber"></param>
        /// <returns></returns>
        private Month returnMonth(int monthNumber)
        {
            // Maps 1 through 12 to January through December and anything else to January. It is
            // used for both Redemption MonthOfYear values and DateTime.Month values.
            Month result = Month.January;
            try
            {
                switch (monthNumber)
                {
                    case 1:
                        result = Month.January;
                        break;
                    case 2:
                        result = Month.February;
                        break;
                    case 3:
                        result = Month.March;
                        break;
                    case 4:
                        result = Month.April;
                        break;
                    case 5:
                        result = Month.May;
                        break;
                    case 6:
                        result = Month.June;
                        break;
                    case 7:
                        result = Month.July;
                        break;
                    case 8:
                        result = Month.August;
                        break;
                    case 9:
                        result = Month.September;
                        break;
                    case 10:
                        result = Month.October;
                        break;
                    case 11:
                        result = Month.November;
                        break;
                    case 12:
                        result = Month.December;
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionLogger.logError("Office365Writer Calendar Class returnMonth() :", ex);
            }
            return result;
        }

        /// <summary>
        /// returnDayOfTheWeekIndex- Supply the day-of-the-week index number associated with day-of-the-week index enum.
        /// </summary>
        /// <param name="indexNumber"></param>
        /// <returns></returns>
        private DayOfTheWeekIndex returnDayOfTheWeekIndex(int indexNumber)
        {
            // Integer counterpart of getDayOfTheWeekIndex, used with the Redemption pattern's
            // Instance: 1 to 4 give First to Fourth, 5 gives Last and anything else First.
            DayOfTheWeekIndex result = DayOfTheWeekIndex.First;
            try
            {
                int iIndex = indexNumber;
                switch (iIndex)
                {
                    case 1:
                        result = DayOfTheWeekIndex.First;
                        break;
                    case 2:
                        result = DayOfTheWeekIndex.Second;
                        break;
                    case 3:
                        result = DayOfTheWeekIndex.Third;
                        break;
                    case 4:
                        result = DayOfTheWeekIndex.Fourth;
                        break;
                    case 5:
                        result = DayOfTheWeekIndex.Last;
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionLogger.logError("Office365Writer Calendar Class returnDayOfTheWeekIndex() :", ex);
            }
            return result;
        }

        /// <summary>
        /// returnDayOfTheWeek- pass in day value to return DayOfTheWeek enum class.
        /// </summary>
        /// <param name="weekDaySet"></param>
        /// <returns></returns>
        private DayOfTheWeek returnDayOfTheWeek(int[] weekDaySet)
        {
            // Scans the seven-slot flag array from determineRecurrence, where slot 0 is Sunday and
            // slot 6 Saturday, and returns the last flagged day, so [0,1,0,0,0,1,0] gives Friday.
            // An array with no flags returns Sunday, and so does a null array after the exception
            // is logged.
            DayOfTheWeek result = DayOfTheWeek.Sunday;
            try
            {
                for (int i = 0; i < weekDaySet.Length; i++)
                {
                    if (weekDaySet[i] == 1)
                    {
                        int iDayCounter = i;
                        switch (iDayCounter)
                        {
                            case 1:
                                result = DayOfTheWeek.Monday;
                                break;
                            case 2:
                                result = DayOfTheWeek.Tuesday;
                                break;
                            case 3:
                                result = DayOfTheWeek.Wednesday;
                                break;
                            case 4:
                                result = DayOfTheWeek.Thursday;
                                break;
                            case 5:
                                result = DayOfTheWeek.Friday;
                                break;
                            case 6:
                                result = DayOfTheWeek.Saturday;
                                break;
                            case 0:
                                result = DayOfTheWeek.Sunday;
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionLogger.logError("Office365Writer Calendar Class returnDayOfTheWeek() :", ex);
            }
            return result;
        }


        /// <summary>
        /// determineRecurrenceOccursOnDayOfTheWeek- pass in day value to return DayOfTheWeek enum class.
        /// </summary>
        /// <param name="weekDaySet"></param>
        /// <returns></returns>
        private DayOfTheWeek[] determineRecurrenceOccursOnDayOfTheWeek(int[] weekDaySet)
        {
            // Builds an array sized to the number of flagged days, then fills it from the end
            // while scanning forward, so the result is in reverse day order: [0,1,0,1,0,1,0] gives
            // Friday, Wednesday, Monday. No flags give an empty array rather than null. A null
            // input throws in the first loop before allocation, so it is logged and null is
            // returned.
            DayOfTheWeek[] _aDayOfTheWeek = null;
            int iCount = 0;
            try
            {
                foreach (int weekDay in weekDaySet)
                {
                    if (weekDay == 1)
                    {
                        iCount = iCount + 1;
                    }
                }
                _aDayOfTheWeek = new DayOfTheWeek[iCount];
                for (int i = 0; i < weekDaySet.Length; i++)
                {
                    if (weekDaySet[i] == 1)
                    {
                        // iCount counts down from the total, so the first flagged day lands in the
                        // last slot, and the >= 0 test keeps each write inside the array.
                        iCount = iCount - 1;
                        if (iCount >= 0)
                        {
                            int iDayCounter = i;
                            switch (iDayCounter)
                            {
                                case 1:
                                    _aDayOfTheWeek[iCount] = DayOfTheWeek.Monday;
                                    break;
                                case 2:
                                    _aDayOfTheWeek[iCount] = DayOfTheWeek.Tuesday;
                                    break;
                                case 3:
                                    _aDayOfTheWeek[iCount] = DayOfTheWeek.Wednesday;
                                    break;
                                case 4:
                                    _aDayOfTheWeek[iCount] = DayOfTheWeek.Thursday;
                                    break;
                                case 5:
                                    _aDayOfTheWeek[iCount] = DayOfTheWeek.Friday;
                                    break;
                                case 6:
                                    _aDayOfTheWeek[iCount] = DayOfTheWeek.Saturday;
                                    break;
                                case 0:
                                    _aDayOfTheWeek[iCount] = DayOfTheWeek.Sunday;
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionLogger.logError("Office365Writer Calendar Class determineRecurrenceOccursOnDayOfTheWeek() :", ex);
            }
            return _aDayOfTheWeek;
        }

        /// <summary>
        /// returnDayOfWeek- pass in day value to return DayOfWeek enum class.
        /// </summary>
        /// <param name="weekDaySet"></param>
        /// <returns></returns>
        private DayOfWeek returnDayOfWeek(int[] weekDaySet)
        {
            // Same scan as returnDayOfTheWeek but yielding System.DayOfWeek, which
            // GetDateForWeekDay compares with DateTime.DayOfWeek. The last flagged day wins, and
            // no flags give Sunday.
            DayOfWeek result = DayOfWeek.Sunday;
            try
            {
                for (int i = 0; i < weekDaySet.Length; i++)
                {
                    if (weekDaySet[i] == 1)
                    {
                        int iWeekDaySetIndex = i;
                        switch (iWeekDaySetIndex)//the week days on which to recur
                        {
                            case 1:
                                result = DayOfWeek.Monday;
                                break;
                            case 2:
                                result = DayOfWeek.Tuesday;
                                break;
                            case 3:
                                result = DayOfWeek.Wednesday;
                                break;
                            case 4:
                                result = DayOfWeek.Thursday;
                                break;
                            case 5:
                                result = DayOfWeek.Friday;
                                break;
                            case 6:
                                result = DayOfWeek.Saturday;
                                break;
                            case 0:
                                result = DayOfWeek.Sunday;
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionLogger.logError("Office365Writer Calendar Class returnDayOfWeek() :", ex);
            }
            return result;
        }

        /// <summary>
        /// GetDateForWeekDay- Operation provides a way to specify a date by specifying the week day, week day occurance and the month.
        /// </summary>
        /// <param name="DesiredDay"></param>
        /// <param name="Occurrence"></param>
        /// <param name="Month"></param>
        /// <param name="Year"></param>
        /// <returns></returns>
        private int GetDateForWeekDay(System.DayOfWeek DesiredDay, int Occurrence, int Month, int Year)
        {
            // Returns the day number of the nth given weekday in a month. It finds the first such
            // weekday from the weekday of the 1st, then adds seven days for each further
            // occurrence. When that passes the end of the month, as a fifth occurrence does in a
            // month that has four, it steps back one week, which gives the last occurrence.
            // Occurrence must be 1 to 5 for the result to land inside the month, and the month
            // number must be 1 to 12 or the DateTime constructor throws.
            DateTime d1 = new DateTime(Year, Month, 1);
            int startOfMonth = 0;
            // Worked example: March 1, 2024 is a Friday (5). For Friday the difference is 0, so
            // the first Friday is the 1st. For Monday (1) the difference is negative, so the first
            // Monday is 7 − 5 + 2 = 4, the 4th.
            if ((Convert.ToInt32(DesiredDay) - Convert.ToInt32(d1.DayOfWeek)) >= 0)
            {
                startOfMonth = Convert.ToInt32(DesiredDay) - Convert.ToInt32(d1.DayOfWeek) + 1;
            }
            else
            {
                startOfMonth = 7 - Convert.ToInt32(d1.DayOfWeek) + (Convert.ToInt32(DesiredDay) + 1);
            }
            // Continuing the example: the second Monday is 4 + 7 = 11, and a fifth Monday would be
            // 4 + 28 = 32. That exceeds March's 31 days, so 25 is returned.
            int dayOfMonth = startOfMonth + ((Occurrence - 1) * 7);
            if (dayOfMonth > DateTime.DaysInMonth(Year, Month))
            {
                dayOfMonth = dayOfMonth - 7;
            }
            return dayOfMonth;
        }

        /// <summary>
        /// determineRecurrence- Determinds the day of the week set which appointment is to occur.
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        private int[] determineRecurrence(int num)
        {
            // Splits a day-of-week bit mask into seven 0/1 flags, with bit 0x01 in slot 0 up to
            // bit 0x40 in slot 6; the helpers above read slot 0 as Sunday and slot 6 as Saturday.
            // For example 0x2A (0x02 + 0x08 + 0x20) gives [0,1,0,1,0,1,0], which is Monday,
            // Wednesday and Friday. Bits above 0x40 are ignored, and the result is never null.
            int[] recurrenceProperties = new int[7];
            int[] recurrenceSet = recurrenceProperties;
            try
            {
                if ((0x00000001 & num) == 0x00000001)
                {
                    recurrenceSet[0] = 1;
                }
                if ((0x00000002 & num) == 0x00000002)
                {
                    recurrenceSet[1] = 1;
                }
                if ((0x00000004 & num) == 0x00000004)
                {
                    recurrenceSet[2] = 1;
                }
                if ((0x00000008 & num) == 0x00000008)
                {
                    recurrenceSet[3] = 1;
                }
                if ((0x00000010 & num) == 0x00000010)
                {
                    recurrenceSet[4] = 1;
                }
                if ((0x00000020 & num) == 0x00000020)
                {
                    recurrenceSet[5] = 1;
                }
                if ((0x00000040 & num) == 0x00000040)
                {
                    recurrenceSet[6] = 1;
                }
            }
            catch (Exception ex)
            {
                ExceptionLogger.logError("Office365Writer Calendar Class determineRecurrence() :", ex);
            }
            return recurrenceSet;
        }
        #endregion
    }
    #endregion
}
