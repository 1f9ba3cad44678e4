/*
 * Maps one DataRow at a time onto an Office365Writer item. Text columns are read with as string,
 * so DBNull or a non-text value becomes null, while dates are unboxed with a cast and numbers go
 * through Convert.ToInt32. A missing column, a DBNull date or number, or non-numeric text throws
 * inside the method's try, which logs the message to NsfToPstConversion's log and returns null, so
 * a caller gets either a complete object or none. The size argument is copied as given, and
 * attachment and member lists are split on semicolons.
 */
using System;
using System.Collections;
using System.Data;

namespace PrinoVex.ExchangeArchive
{
    /// <summary>
    /// Turns the rows read from an NSF (NsfToPstConversion's MailTable, CalendarTable and GroupTable) into
    /// the Office 365 writer's item objects. Each returns null when the row cannot be converted.
    /// </summary>
    internal class ConvertToOffice365WriterObject
    {
        public Office365Writer.EmailProperties convertEmailProperties(DataRow drRow, int docSize)
        {
            try
            {
                Office365Writer.EmailProperties emailProperties = new Office365Writer.EmailProperties();
                emailProperties.From = drRow["From"] as string;
                emailProperties.SendTo = drRow["SendTo"] as string;
                emailProperties.CopyTo = drRow["CopyTo"] as string;
                emailProperties.BlindCopyTo = drRow["BlindCopyTo"] as string;
                emailProperties.Subject = drRow["Subject"] as string;
                emailProperties.Body = drRow["Body"] as string;
                emailProperties.bodyFormat = drRow["bodyFormat"] as string;
                // The cast needs a boxed DateTime; a DBNull value, as in a placeholder row,
                // throws, and the row yields null.
                emailProperties.DeliveredDate = (DateTime)drRow["DeliveredDate"];
                // Convert.ToInt32 accepts a number or numeric text, rounding 2.5 to 2; DBNull
                // throws.
                emailProperties.DeliveryPriority = Convert.ToInt32(drRow["DeliveryPriority"]);
                emailProperties.OrignalNSFDocumentSize = docSize;
                // Null or empty Attachments give a null list; otherwise there is one entry per
                // semicolon-separated path.
                emailProperties.ListOfAttachments = getAttachmentList(drRow["Attachments"] as string);
                return emailProperties;
            }
            catch (Exception ex)
            {
                NsfToPstConversion.m_objLogFile.Error("ConvertToOffice365WriterObject -> convertEmailProperties() : " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// repeatDateString is the list of the repeating entry's dates; the first and last repeat
        /// instance bound the series.
        /// </summary>
        public Office365Writer.CalendarProperties convertCalendarProperties(DataRow drRow, string repeatDateString, int itemSize)
        {
            try
            {
                Office365Writer.CalendarProperties calendarProperties = new Office365Writer.CalendarProperties();
                calendarProperties.Body = drRow["Body"] as string;
                calendarProperties.bodyFormat = drRow["bodyFormat"] as string;
                calendarProperties.Categories = drRow["Categories"] as string;
                calendarProperties.PublicAccess = drRow["PublicAccess"] as string;
                calendarProperties.BusyPriority = drRow["BusyPriority"] as string;
                calendarProperties.Subject = drRow["Subject"] as string;
                calendarProperties.Location = drRow["Location"] as string;
                calendarProperties.From = drRow["From"] as string;
                calendarProperties.SendTo = drRow["SendTo"] as string;
                calendarProperties.CopyTo = drRow["CopyTo"] as string;
                calendarProperties.BlindCopyTo = drRow["BlindCopyTo"] as string;
                calendarProperties.INetSendTo = drRow["INetSendTo"] as string;
                calendarProperties.INetCopyTo = drRow["INetCopyTo"] as string;
                calendarProperties.INetBlindCopyTo = drRow["INetBlindCopyTo"] as string;
                calendarProperties.AlarmSet = drRow["Alarms"] as string;
                // AlarmOffset and RepeatFor must hold a number or numeric text; an empty string or
                // DBNull makes the whole calendar item null.
                calendarProperties.AlarmOffset = Convert.ToInt32(drRow["AlarmOffset"]);
                calendarProperties.RepeatAdjust = drRow["RepeatAdjust"] as string;
                calendarProperties.RepeatFor = Convert.ToInt32(drRow["RepeatFor"]);
                calendarProperties.RepeatForUnit = drRow["RepeatForUnit"] as string;
                calendarProperties.RepeatHow = drRow["RepeatHow"] as string;
                calendarProperties.RepeatInterval = drRow["RepeatInterval"] as string;
                calendarProperties.Repeats = drRow["Repeats"] as string;
                calendarProperties.RepeatUnit = drRow["RepeatUnit"] as string;
                // The five dates read here are all unboxed by cast, so each must hold a DateTime
                // in every calendar row converted.
                calendarProperties.RepeatUntil = (DateTime)drRow["RepeatUntil"];
                calendarProperties.RepeatStartDate = (DateTime)drRow["RepeatStartDate"];
                calendarProperties.RepeatWeekends = drRow["RepeatWeekends"] as string;
                // The instance bounds come from RepeatInstanceDate and LastRepeatInstanceDate,
                // while repeatDateString is passed through untouched as dispRepeatDateList.
                calendarProperties.RepeatInstStartDateTime = (DateTime)drRow["RepeatInstanceDate"];
                calendarProperties.RepeatInstEndDateTime = (DateTime)drRow["LastRepeatInstanceDate"];
                calendarProperties.dispRepeatDateList = repeatDateString;
                calendarProperties.OrignalNSFDocumentSize = itemSize;
                calendarProperties.STARTDATETIME = (DateTime)drRow["STARTDATETIME"];
                calendarProperties.ENDDATETIME = (DateTime)drRow["EndDateTime"];
                calendarProperties.ListOfAttachments = getAttachmentList(drRow["Attachments"] as string);
                return calendarProperties;
            }
            catch (Exception ex)
            {
                NsfToPstConversion.m_objLogFile.Error("ConvertToOffice365WriterObject -> convertCalendarProperties() : " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// The members are the ";"-separated names of the Members column.
        /// </summary>
        public Office365Writer.ContactGroupProperties convertContactGroupProperties(DataRow dataRow, int docSize)
        {
            try
            {
                Office365Writer.ContactGroupProperties contactGroupProperties = new Office365Writer.ContactGroupProperties();
                // The list description goes to Body, and ListName becomes the display name.
                contactGroupProperties.Body = dataRow["ListDescription"] as string;
                contactGroupProperties.Categories = dataRow["Categories"] as string;
                contactGroupProperties.DisplayName = dataRow["ListName"] as string;
                contactGroupProperties.OrignalNSFDocumentSize = docSize;
                string members = dataRow["Members"] as string;
                // Null or empty Members leave membersList unassigned. Otherwise the text is split
                // without trimming, so "a;b;;c" gives four entries, one of them empty.
                if (!string.IsNullOrEmpty(members))
                {
                    contactGroupProperties.membersList = members.Split(';');
                }
                return contactGroupProperties;
            }
            catch (Exception ex)
            {
                NsfToPstConversion.m_objLogFile.Error("ConvertToOffice365WriterObject -> convertContactGroupProperties() : " + ex.Message);
                return null;
            }
        }

        private ArrayList getAttachmentList(string attachmentPaths)
        {
            // For example, "a.pdf;b.doc" gives a two-entry ArrayList of strings; a trailing
            // semicolon would add an empty entry.
            return string.IsNullOrEmpty(attachmentPaths) ? null : new ArrayList(attachmentPaths.Split(';'));
        }
    }
}
