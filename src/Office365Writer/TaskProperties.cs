/*
 * Holds one task's data as public fields: subject and bodies, dates, numeric importance, status
 * and percent complete, address and category strings, recurrence and alarm settings, the original
 * document size and a list of attachments. Most recurrence settings are kept as plain strings,
 * with the until, start and instance bounds as dates. The constructor resets every field, so an
 * unset date reads as DateTime.MinValue, numbers read as zero and strings and the attachment list
 * read as null.
 */
using System;

namespace Office365Writer
{
    public class TaskProperties
    {
        public string Subject;
        public string Body;
        public string HTMLBody;
        /// <summary>
        /// StartDate, DueDate and DueDateTime are set and stored separately; nothing here derives
        /// one from another.
        /// </summary>
        public DateTime StartDate;
        public DateTime DueDate;
        public DateTime DueDateTime;
        public DateTime AlarmDueBy;
        public int Importance;
        public int TaskStatus;
        public Double PercentComplete;
        public string From;
        public string BlindCopyTo;
        public string CopyTo;
        public string SendTo;
        public string INetBlindCopyTo;
        public string INetCopyTo;
        public string INetSendTo;
        public string Categories;
        public string PublicAccess;
        public string RepeatAdjust;
        public string RepeatForUnit;
        public string RepeatHow;
        public string RepeatInterval;
        public string Repeats;
        public string RepeatUnit;
        public string RepeatWeekends;
        public string AlarmSet;
        public string dispRepeatDateList;
        public DateTime RepeatUntil;
        public DateTime RepeatStartDate;
        public DateTime RepeatInstStartDateTime;
        public DateTime RepeatInstEndDateTime;
        public DateTime ENDDATETIME;
        public DateTime STARTDATETIME;
        public int AlarmOffset;
        public int RepeatFor;
        public int OrignalNSFDocumentSize;
        /// <summary>
        /// The list is untyped and starts as null, so a caller must create it before adding
        /// attachments.
        /// </summary>
        public System.Collections.ArrayList ListOfAttachments;

        /*******************************************************************/
        /* NAME:           TaskProperties                                  */
        /* PARAMETERS:                                                     */
        /* RETURN:         void	                                           */
        /* DESCRIPTION:    Constructor to Initialize the class variables   */
        /******************************************************************/
        public TaskProperties()
        {
            #region CONSTRUCTOR

            // Each assignment matches the value the runtime already gives the field, with
            // DateTime's default being MinValue. A field added without an entry here still starts
            // with that same value.
            Subject = null;
            Body = null;
            HTMLBody = null;
            StartDate = DateTime.MinValue;
            DueDate = DateTime.MinValue;
            DueDateTime = DateTime.MinValue;
            AlarmDueBy = DateTime.MinValue;
            Importance = 0;
            TaskStatus = 0;
            PercentComplete = 0;
            From = null;
            BlindCopyTo = null;
            CopyTo = null;
            SendTo = null;
            INetBlindCopyTo = null;
            INetCopyTo = null;
            INetSendTo = null;
            Categories = null;
            PublicAccess = null;
            RepeatAdjust = null;
            RepeatForUnit = null;
            RepeatHow = null;
            RepeatInterval = null;
            Repeats = null;
            RepeatUnit = null;
            RepeatWeekends=null;
            AlarmSet=null;
            dispRepeatDateList = null;
            RepeatUntil = DateTime.MinValue;
            RepeatStartDate = DateTime.MinValue;
            RepeatInstStartDateTime = DateTime.MinValue;
            RepeatInstEndDateTime = DateTime.MinValue;
            ENDDATETIME = DateTime.MinValue;
            STARTDATETIME = DateTime.MinValue;
            AlarmOffset = 0;
            RepeatFor = 0;
            OrignalNSFDocumentSize = 0;
            ListOfAttachments = null;
            
            #endregion
        }

    }
}
