/*
 * Copies one Redemption appointment into a new CalendarProperties object and writes its
 * attachments to disk. convertRDOCalendarToCalendarProperties reads the body, subject, location,
 * busy status, importance, categories and sensitivity into string fields. It saves each attachment
 * under the given folder with a name that does not clash with an existing file, and records the
 * written paths in ListOfAttachments. The dates, recipients, alarm and repeat fields are not
 * touched by this conversion and keep their default values. The instance the method is called on
 * is not changed, because the result is always a new object.
 */
using System;
using System.Collections;
using System.IO;
using System.Security.Principal;
using System.Runtime.InteropServices;


namespace Office365Writer
{
    /// <summary>
    /// Holds one calendar entry in public fields. Most of the fields are strings, and several of
    /// them carry numeric codes written as text instead of typed values.
    /// </summary>
    public class CalendarProperties
    {
        #region Member Variables
        /// <summary>
        /// Public member variables.
        /// </summary>
        public string Body;
        public string HTMLBody;
        /// <summary>
        /// Set to "HTMLTEXT" or "PLAINTEXT" by the conversion to show whether HTMLBody or Body
        /// holds the text. It stays null when the body chosen for the item's format is empty.
        /// </summary>
        public string bodyFormat;
        public string Categories;
        /// <summary>
        /// Set to "0" when the source sensitivity reads as "2" or "3", and to "1" for any other
        /// value.
        /// </summary>
        public string PublicAccess;
        public string Importance;
        /// <summary>
        /// Busy is "1", free is "2", out of office is "3" and tentative is "4". Any other busy
        /// status leaves it null.
        /// </summary>
        public string BusyPriority;
        public string Subject;
        public string Location;
        public string From;
        public string BlindCopyTo;
        public string CopyTo;
        public string SendTo;
        public string INetBlindCopyTo;
        public string INetCopyTo;
        public string INetSendTo;
        public int AlarmOffset;
        public string RepeatAdjust;
        public int RepeatFor;
        public string RepeatForUnit;
        public string RepeatHow;
        public string RepeatInterval;
        public string Repeats;
        public string RepeatUnit;
        public DateTime RepeatUntil;
        public DateTime RepeatStartDate;
        public string RepeatWeekends;
        public DateTime RepeatInstStartDateTime;
        public DateTime RepeatInstEndDateTime;
        public string AlarmSet;
        public string dispRepeatDateList;
        
        public int OrignalNSFDocumentSize;
        public DateTime ENDDATETIME;
        public DateTime STARTDATETIME;
        /// <summary>
        /// Stays null when the appointment has no attachments. Otherwise it holds the full path of
        /// each file that was written, so it can list fewer entries than the appointment has
        /// attachments when a save fails.
        /// </summary>
        public ArrayList ListOfAttachments = null;
        #endregion

        #region Constructor

        /// <summary>
        /// This is the constructor
        /// </summary>

        public CalendarProperties()
        {
        }
        #endregion
        /// <summary>
        /// Function to convert Redemption Calendar object to CalendarProperties
        /// </summary>
        /// <param name="p_attachmentSavePath"></param>
        /// <param name="p_rdoAppointment"></param>
        /// <returns>CalendarProperties</returns>
        internal CalendarProperties convertRDOCalendarToCalendarProperties(
            string p_attachmentSavePath,
            Redemption.RDOAppointmentItem p_rdoAppointment)
        {
            // The result is built in a separate object. An exception outside the attachment loop
            // makes the method return null instead of a half-filled result.
            CalendarProperties CalendarProps = null;
            int attachmentCounter = 0;
            Redemption.RDOAttachment p_rdoAppointmentAttachment = null;

            try
            {

                CalendarProps = new CalendarProperties();

                #region Save_As_HTML

                // The HTML format (2) takes only HTMLBody. RTF (3) takes HTMLBody if it has text
                // and otherwise falls back to Body. Any other value takes Body. When the selected
                // text is empty, bodyFormat and both body fields stay null.
                switch (p_rdoAppointment.BodyFormat)
                {
                    case 2: // HTML
                        if (!string.IsNullOrEmpty(p_rdoAppointment.HTMLBody))
                        {
                            CalendarProps.bodyFormat = "HTMLTEXT";
                            CalendarProps.HTMLBody = p_rdoAppointment.HTMLBody;
                        }
                        break;
                    case 3: // RTF
                       
                        if (!string.IsNullOrEmpty(p_rdoAppointment.HTMLBody))
                        {
                            CalendarProps.bodyFormat = "HTMLTEXT";
                            CalendarProps.HTMLBody = p_rdoAppointment.HTMLBody;
                        }
                        else if (!string.IsNullOrEmpty(p_rdoAppointment.Body))
                        {
                            CalendarProps.bodyFormat = "PLAINTEXT";
                            CalendarProps.Body = p_rdoAppointment.Body;
                        }
                        break;
                    default: // Plain text
                        if (!string.IsNullOrEmpty(p_rdoAppointment.Body))
                        {
                            CalendarProps.bodyFormat = "PLAINTEXT";
                            CalendarProps.Body = p_rdoAppointment.Body;
                        }
                        break;
                }
                #endregion

                #region Subject
                if (!string.IsNullOrEmpty(p_rdoAppointment.Subject))
                {
                    CalendarProps.Subject = p_rdoAppointment.Subject;
                }
                #endregion

                #region Location
                if (!string.IsNullOrEmpty(p_rdoAppointment.Location))
                {
                    CalendarProps.Location = p_rdoAppointment.Location;
                }
                #endregion

                #region BusyStatus
                // A status outside these four cases leaves BusyPriority null.
                switch (p_rdoAppointment.BusyStatus)
                {
                    case Redemption.rdoBusyStatus.olBusy:
                        CalendarProps.BusyPriority = "1";
                        break;
                    case Redemption.rdoBusyStatus.olFree:
                        CalendarProps.BusyPriority = "2";
                        break;
                    case Redemption.rdoBusyStatus.olOutOfOffice:
                        CalendarProps.BusyPriority = "3";
                        break;
                    case Redemption.rdoBusyStatus.olTentative:
                        CalendarProps.BusyPriority = "4";
                        break;
                }
                #endregion

                #region Importance
                // If reading or converting the importance throws, the field stays null and the
                // conversion carries on.
                try
                {
                    CalendarProps.Importance = p_rdoAppointment.Importance.ToString();
                }
                catch
                {

                }
                #endregion

                #region Categories
                if (!string.IsNullOrEmpty(p_rdoAppointment.Categories))
                {
                    CalendarProps.Categories = p_rdoAppointment.Categories;
                }
                #endregion

                #region Sensitivity
                try
                {
                    if (!string.IsNullOrEmpty(p_rdoAppointment.Sensitivity.ToString()))
                    {
                        // The check compares the text form of the sensitivity, so it depends on
                        // what ToString returns for that property.
                        if (p_rdoAppointment.Sensitivity.ToString() == "2" || p_rdoAppointment.Sensitivity.ToString() == "3")
                        {
                            CalendarProps.PublicAccess = "0";
                        }
                        else
                        {
                            CalendarProps.PublicAccess = "1";
                        }
                    }
                }
                catch
                {

                }
                #endregion

                #region Attachments
                // The list is created only when there is at least one attachment, which is why
                // callers see null rather than an empty list.
                if (p_rdoAppointment.Attachments.Count > 0)
                {
                    CalendarProps.ListOfAttachments = new ArrayList();

                    foreach (Redemption.RDOAttachment p_rdoAppointmentAttachment_lcl in p_rdoAppointment.Attachments)
                    {
                        p_rdoAppointmentAttachment = p_rdoAppointmentAttachment_lcl;
                        try
                        {
                            //Need to chek if file already exist in the last then change the name of File in loop
                            string tempFileName = p_rdoAppointmentAttachment.FileName;
                            string attachmentType = null;
                            try
                            {
                                // A dot at position 0, as in ".profile", does not count as a
                                // separator, so the whole name is kept. For "plan.v2.docx" the
                                // base becomes "plan.v2" and the extension becomes "docx". With no
                                // dot, the extension stays null.
                                if (tempFileName.LastIndexOf('.') > 0)
                                {
                                    tempFileName = tempFileName.Substring(0, tempFileName.LastIndexOf('.'));
                                    attachmentType = p_rdoAppointmentAttachment.FileName.Substring(p_rdoAppointmentAttachment.FileName.LastIndexOf('.') + 1);
                                }
                            }
                            catch
                            {
                            }

                            // Only the base name is cleaned of characters that are invalid in file
                            // names. The extension is used as it is.
                            foreach (char Character in System.IO.Path.GetInvalidFileNameChars())
                            {
                                tempFileName = tempFileName.Replace(Character, '_');
                            }

                            // The pieces are joined with a backslash. For example, folder C:\out
                            // and "plan.v2.docx" give C:\out\plan.v2.docx.
                            string strAttachment = p_attachmentSavePath + @"\" + tempFileName + "." + attachmentType;

                            attachmentCounter = 1;
                            // On a clash, a counter starting at 1 is added to the base name. If
                            // C:\out\plan.v2.docx exists, the next try is plan.v21.docx, then
                            // plan.v22.docx. The counter resets to 1 for each attachment.
                            while (File.Exists(strAttachment))
                            {
                                strAttachment = p_attachmentSavePath + @"\" + tempFileName + attachmentCounter++ + "." + attachmentType;
                            }
                            p_rdoAppointmentAttachment.SaveAsFile(strAttachment);
                            CalendarProps.ListOfAttachments.Add(strAttachment);
                        }
                        catch (Exception attachmentsException)
                        {
                            // A failed attachment is logged and skipped. Its path is not added,
                            // and the remaining attachments are still processed.
                            ExceptionLogger.logError("Office365Writer CalendarProperties Class convertRDOCalendarToCalendarProperties() :Attachment For loop", attachmentsException);
                        }
                    }
                }

                #endregion

       
            }
            catch (Exception convertRDOCalendarToCalendarPropertiesException)
            {
                // Every exception outside the per-attachment catch ends up here and turns the
                // whole result into null.
                ExceptionLogger.logError("Office365Writer CalendarProperties Class convertRDOCalendarToCalendarProperties() :", convertRDOCalendarToCalendarPropertiesException);
                return null;
            }

            return CalendarProps;
        }


    }
}
