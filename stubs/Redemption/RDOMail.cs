// Stand-in for the Redemption COM classes (Redemption namespace): items, attachments and recurrence, kept in the PST text file (FORMAT.md).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using MimeKit;

namespace Redemption
{
    public enum rdoBusyStatus
    {
        olFree = 0,
        olTentative = 1,
        olBusy = 2,
        olOutOfOffice = 3,
        rdoFree = 0,
        rdoTentative = 1,
        rdoBusy = 2,
        rdoOutOfOffice = 3
    }

    public enum rdoRecurrenceType
    {
        rdoRecursDaily = 0,
        rdoRecursWeekly = 1,
        rdoRecursMonthly = 2,
        rdoRecursMonthNth = 3,
        rdoRecursYearly = 5,
        rdoRecursYearNth = 6
    }

    /// <summary>
    /// A message (the base of every item). Each field is a named property kept as text; RDOItems.Add makes the item,
    /// Save puts it in its folder and writes the PST file.
    /// </summary>
    public class RDOMail
    {
        internal readonly Dictionary<string, string> Properties = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly RDOAttachments m_attachments = new RDOAttachments();

        public string EntryID { get; internal set; }

        public RDOFolder Parent { get; internal set; }

        public RDOAttachments Attachments
        {
            get { return m_attachments; }
        }

        public string MessageClass { get { return text("MessageClass"); } set { set("MessageClass", value); } }
        public string Subject { get { return text("Subject"); } set { set("Subject", value); } }
        public string Body { get { return text("Body"); } set { set("Body", value); } }
        public string HTMLBody { get { return text("HTMLBody"); } set { set("HTMLBody", value); } }
        public string To { get { return text("To"); } set { set("To", value); } }
        public string CC { get { return text("CC"); } set { set("CC", value); } }
        public string BCC { get { return text("BCC"); } set { set("BCC", value); } }
        public string SenderName { get { return text("SenderName"); } set { set("SenderName", value); } }
        public string SenderEmailAddress { get { return text("SenderEmailAddress"); } set { set("SenderEmailAddress", value); } }
        public string Categories { get { return text("Categories"); } set { set("Categories", value); } }
        /// <summary>DateTime.MinValue when not set.</summary>
        public DateTime SentOn { get { return date("SentOn"); } set { set("SentOn", value); } }
        /// <summary>DateTime.MinValue when not set.</summary>
        public DateTime ReceivedTime { get { return date("ReceivedTime"); } set { set("ReceivedTime", value); } }
        public bool UnRead { get { return flag("UnRead"); } set { set("UnRead", value); } }
        /// <summary>0 low, 1 normal (the default), 2 high.</summary>
        public int Importance { get { return number("Importance", 1); } set { set("Importance", value); } }
        /// <summary>0 normal, 1 personal, 2 private, 3 confidential.</summary>
        public int Sensitivity { get { return number("Sensitivity", 0); } set { set("Sensitivity", value); } }
        /// <summary>1 plain, 2 HTML, 3 RTF; when not set, 2 if there is an HTML body, else 1.</summary>
        public int BodyFormat { get { return number("BodyFormat", string.IsNullOrEmpty(HTMLBody) ? 1 : 2); } set { set("BodyFormat", value); } }

        /// <summary>Puts the item in its folder and writes it to the PST file (a new item is added at the end of the file).</summary>
        public void Save()
        {
            if (Parent.Items.contains(this))
            {
                Parent.Store.flush();
            }
            else
            {
                Parent.Items.attach(this);
                Parent.Store.append(this);
            }
        }

        /// <summary>Removes the item from its folder and writes the PST file.</summary>
        public void Delete()
        {
            Parent.Items.Remove(indexInFolder());
        }

        /// <summary>Writes the item to a file; only type 1024 (RFC 822, an .eml file) is supported.</summary>
        public void SaveAs(string path, object type)
        {
            // Any type other than 1024 throws here, unlike Redemption, whose SaveAs also writes
            // other formats such as MSG; for 1024 this stub builds the .eml with MimeKit from the
            // subject, sender, recipients, date, the two bodies and the attachments, and nothing
            // else.
            if (Convert.ToInt32(type) != 1024)
            {
                throw new NotSupportedException("SaveAs supports only type 1024 (RFC 822).");
            }
            MimeMessage message = new MimeMessage();
            message.Subject = Subject;
            if (SenderEmailAddress.Length > 0 || SenderName.Length > 0)
            {
                message.From.Add(mailbox(SenderName, SenderEmailAddress));
            }
            addRecipients(message.To, To);
            addRecipients(message.Cc, CC);
            addRecipients(message.Bcc, BCC);
            DateTime date = ReceivedTime != DateTime.MinValue ? ReceivedTime : SentOn;
            if (date != DateTime.MinValue)
            {
                message.Date = new DateTimeOffset(date);
            }
            BodyBuilder builder = new BodyBuilder();
            builder.TextBody = Body.Length > 0 || HTMLBody.Length == 0 ? Body : null;
            builder.HtmlBody = HTMLBody.Length > 0 ? HTMLBody : null;
            foreach (RDOAttachment attachment in m_attachments)
            {
                builder.Attachments.Add(attachment.FileName, attachment.Data);
            }
            message.Body = builder.ToMessageBody();
            message.WriteTo(path.Replace('\\', Path.DirectorySeparatorChar));
        }

        internal static RDOMail create(string messageClass)
        {
            RDOMail item;
            if (messageClass.StartsWith("IPM.Appointment", StringComparison.OrdinalIgnoreCase))
            {
                item = new RDOAppointmentItem();
            }
            else if (messageClass.StartsWith("IPM.Contact", StringComparison.OrdinalIgnoreCase))
            {
                item = new RDOContactItem();
            }
            else if (messageClass.StartsWith("IPM.Task", StringComparison.OrdinalIgnoreCase))
            {
                item = new RDOTaskItem();
            }
            else
            {
                item = new RDOMail();
            }
            item.MessageClass = messageClass;
            return item;
        }

        internal string text(string name)
        {
            string value;
            return Properties.TryGetValue(name, out value) ? value : "";
        }

        internal DateTime date(string name)
        {
            string value;
            return Properties.TryGetValue(name, out value) ? DateTime.ParseExact(value, PstFile.DateFormat, CultureInfo.InvariantCulture) : DateTime.MinValue;
        }

        internal int number(string name, int unset)
        {
            string value;
            return Properties.TryGetValue(name, out value) ? int.Parse(value, CultureInfo.InvariantCulture) : unset;
        }

        internal bool flag(string name)
        {
            string value;
            return Properties.TryGetValue(name, out value) && value == "1";
        }

        internal void set(string name, string value)
        {
            if (value == null)
            {
                Properties.Remove(name);
            }
            else
            {
                Properties[name] = value;
            }
        }

        internal void set(string name, DateTime value)
        {
            set(name, value == DateTime.MinValue ? null : value.ToString(PstFile.DateFormat, CultureInfo.InvariantCulture));
        }

        internal void set(string name, int value)
        {
            set(name, value.ToString(CultureInfo.InvariantCulture));
        }

        internal void set(string name, bool value)
        {
            set(name, value ? "1" : "0");
        }

        private int indexInFolder()
        {
            int index = 1;
            foreach (RDOMail item in Parent.Items)
            {
                if (item == this)
                {
                    return index;
                }
                index++;
            }
            throw new InvalidOperationException("The item is not saved in its folder.");
        }

        private static void addRecipients(InternetAddressList list, string recipients)
        {
            foreach (string one in recipients.Split(';', ','))
            {
                if (one.Trim().Length > 0)
                {
                    list.Add(mailbox("", one.Trim()));
                }
            }
        }

        private static MailboxAddress mailbox(string name, string address)
        {
            MailboxAddress parsed;
            if (MailboxAddress.TryParse(address, out parsed))
            {
                if (name.Length > 0)
                {
                    parsed.Name = name;
                }
                return parsed;
            }
            return new MailboxAddress(name.Length > 0 ? name : address, "");
        }
    }

    /// <summary>A calendar entry.</summary>
    public class RDOAppointmentItem : RDOMail
    {
        public DateTime Start { get { return date("Start"); } set { set("Start", value); } }
        public DateTime End { get { return date("End"); } set { set("End", value); } }
        public string Location { get { return text("Location"); } set { set("Location", value); } }
        public string Organizer { get { return text("Organizer"); } set { set("Organizer", value); } }
        public string RequiredAttendees { get { return text("RequiredAttendees"); } set { set("RequiredAttendees", value); } }
        public string OptionalAttendees { get { return text("OptionalAttendees"); } set { set("OptionalAttendees", value); } }
        public bool AllDayEvent { get { return flag("AllDayEvent"); } set { set("AllDayEvent", value); } }
        public bool ReminderSet { get { return flag("ReminderSet"); } set { set("ReminderSet", value); } }
        public int ReminderMinutesBeforeStart { get { return number("ReminderMinutesBeforeStart", 15); } set { set("ReminderMinutesBeforeStart", value); } }
        public rdoBusyStatus BusyStatus { get { return (rdoBusyStatus)number("BusyStatus", 2); } set { set("BusyStatus", (int)value); } }

        /// <summary>True once a recurrence type has been set on the pattern.</summary>
        public bool IsRecurring
        {
            get { return Properties.ContainsKey(RDORecurrencePattern.Prefix + "RecurrenceType"); }
        }

        /// <summary>The recurrence of this entry; setting its fields makes the entry recurring.</summary>
        public RDORecurrencePattern GetRecurrencePattern()
        {
            return new RDORecurrencePattern(this);
        }

        public void ClearRecurrencePattern()
        {
            List<string> keys = new List<string>(Properties.Keys);
            foreach (string key in keys)
            {
                if (key.StartsWith(RDORecurrencePattern.Prefix, StringComparison.OrdinalIgnoreCase))
                {
                    Properties.Remove(key);
                }
            }
        }
    }

    /// <summary>The recurrence of an appointment, kept as the appointment's "Recurrence.*" properties.</summary>
    public class RDORecurrencePattern
    {
        internal const string Prefix = "Recurrence.";
        private readonly RDOAppointmentItem m_item;

        internal RDORecurrencePattern(RDOAppointmentItem item)
        {
            m_item = item;
        }

        public rdoRecurrenceType RecurrenceType { get { return (rdoRecurrenceType)m_item.number(Prefix + "RecurrenceType", 0); } set { m_item.set(Prefix + "RecurrenceType", (int)value); } }
        /// <summary>DateTime.MinValue when the entry does not recur; the start day of the entry when not set on a recurring one.</summary>
        public DateTime PatternStartDate
        {
            get
            {
                DateTime value = m_item.date(Prefix + "PatternStartDate");
                return value == DateTime.MinValue && m_item.IsRecurring ? m_item.Start.Date : value;
            }
            set { m_item.set(Prefix + "PatternStartDate", value); }
        }
        /// <summary>Year 4501 when the series has no end date.</summary>
        public DateTime PatternEndDate
        {
            get { DateTime value = m_item.date(Prefix + "PatternEndDate"); return value == DateTime.MinValue ? new DateTime(4501, 1, 1) : value; }
            set { m_item.set(Prefix + "PatternEndDate", value); }
        }
        public bool NoEndDate { get { return m_item.flag(Prefix + "NoEndDate"); } set { m_item.set(Prefix + "NoEndDate", value); } }
        /// <summary>Bit 0 Sunday ... bit 6 Saturday.</summary>
        public int DayOfWeekMask { get { return m_item.number(Prefix + "DayOfWeekMask", 0); } set { m_item.set(Prefix + "DayOfWeekMask", value); } }
        public int Interval { get { return m_item.number(Prefix + "Interval", 1); } set { m_item.set(Prefix + "Interval", value); } }
        public int Occurrences { get { return m_item.number(Prefix + "Occurrences", 0); } set { m_item.set(Prefix + "Occurrences", value); } }
        public int DayOfMonth { get { return m_item.number(Prefix + "DayOfMonth", 0); } set { m_item.set(Prefix + "DayOfMonth", value); } }
        /// <summary>1-5, 5 meaning the last.</summary>
        public int Instance { get { return m_item.number(Prefix + "Instance", 0); } set { m_item.set(Prefix + "Instance", value); } }
        public int MonthOfYear { get { return m_item.number(Prefix + "MonthOfYear", 0); } set { m_item.set(Prefix + "MonthOfYear", value); } }
    }

    /// <summary>A contact.</summary>
    public class RDOContactItem : RDOMail
    {
        public string FullName { get { return text("FullName"); } set { set("FullName", value); } }
        public string FirstName { get { return text("FirstName"); } set { set("FirstName", value); } }
        public string MiddleName { get { return text("MiddleName"); } set { set("MiddleName", value); } }
        public string LastName { get { return text("LastName"); } set { set("LastName", value); } }
        public string Title { get { return text("Title"); } set { set("Title", value); } }
        public string NickName { get { return text("NickName"); } set { set("NickName", value); } }
        public string CompanyName { get { return text("CompanyName"); } set { set("CompanyName", value); } }
        public string JobTitle { get { return text("JobTitle"); } set { set("JobTitle", value); } }
        public string Department { get { return text("Department"); } set { set("Department", value); } }
        public string Email1Address { get { return text("Email1Address"); } set { set("Email1Address", value); } }
        public string Email2Address { get { return text("Email2Address"); } set { set("Email2Address", value); } }
        public string Email3Address { get { return text("Email3Address"); } set { set("Email3Address", value); } }
        public string BusinessTelephoneNumber { get { return text("BusinessTelephoneNumber"); } set { set("BusinessTelephoneNumber", value); } }
        public string HomeTelephoneNumber { get { return text("HomeTelephoneNumber"); } set { set("HomeTelephoneNumber", value); } }
        public string MobileTelephoneNumber { get { return text("MobileTelephoneNumber"); } set { set("MobileTelephoneNumber", value); } }
        public string BusinessFaxNumber { get { return text("BusinessFaxNumber"); } set { set("BusinessFaxNumber", value); } }
        public string BusinessAddress { get { return text("BusinessAddress"); } set { set("BusinessAddress", value); } }
        public string HomeAddress { get { return text("HomeAddress"); } set { set("HomeAddress", value); } }
        public string WebPage { get { return text("WebPage"); } set { set("WebPage", value); } }
        /// <summary>DateTime.MinValue when not set.</summary>
        public DateTime Birthday { get { return date("Birthday"); } set { set("Birthday", value); } }
        /// <summary>DateTime.MinValue when not set.</summary>
        public DateTime Anniversary { get { return date("Anniversary"); } set { set("Anniversary", value); } }
    }

    /// <summary>A task (to-do).</summary>
    public class RDOTaskItem : RDOMail
    {
        /// <summary>DateTime.MinValue when not set.</summary>
        public DateTime StartDate { get { return date("StartDate"); } set { set("StartDate", value); } }
        /// <summary>DateTime.MinValue when not set.</summary>
        public DateTime DueDate { get { return date("DueDate"); } set { set("DueDate", value); } }
        /// <summary>DateTime.MinValue when not set.</summary>
        public DateTime DateCompleted { get { return date("DateCompleted"); } set { set("DateCompleted", value); } }
        public bool Complete { get { return flag("Complete"); } set { set("Complete", value); } }
        /// <summary>0 not started, 1 in progress, 2 complete, 3 waiting, 4 deferred.</summary>
        public int Status { get { return number("Status", 0); } set { set("Status", value); } }
        public int PercentComplete { get { return number("PercentComplete", 0); } set { set("PercentComplete", value); } }
        public string Owner { get { return text("Owner"); } set { set("Owner", value); } }
        public bool ReminderSet { get { return flag("ReminderSet"); } set { set("ReminderSet", value); } }
        /// <summary>DateTime.MinValue when not set.</summary>
        public DateTime ReminderTime { get { return date("ReminderTime"); } set { set("ReminderTime", value); } }
    }

    /// <summary>The attachments of an item.</summary>
    public class RDOAttachments : IEnumerable<RDOAttachment>
    {
        private readonly List<RDOAttachment> m_list = new List<RDOAttachment>();

        public int Count
        {
            get { return m_list.Count; }
        }

        /// <summary>The attachment at a 1-based position; null when there is none.</summary>
        public RDOAttachment Item(int index)
        {
            return index >= 1 && index <= m_list.Count ? m_list[index - 1] : null;
        }

        /// <summary>
        /// Attaches a file: <paramref name="source"/> is its path (its content is copied now) or its bytes (then
        /// <paramref name="displayName"/> names it). Kept in the PST when the item is saved.
        /// </summary>
        public RDOAttachment Add(object source, object type = null, object position = null, object displayName = null)
        {
            RDOAttachment attachment = new RDOAttachment();
            string path = source as string;
            if (path != null)
            {
                path = path.Replace('\\', Path.DirectorySeparatorChar);
                attachment.Data = File.ReadAllBytes(path);
                attachment.FileName = Path.GetFileName(path);
            }
            else
            {
                attachment.Data = (byte[])source;
                attachment.FileName = "attachment" + (m_list.Count + 1);
            }
            if (displayName is string && ((string)displayName).Length > 0)
            {
                attachment.FileName = (string)displayName;
            }
            m_list.Add(attachment);
            return attachment;
        }

        /// <summary>Removes the attachment at a 1-based position.</summary>
        public void Remove(int index)
        {
            m_list.RemoveAt(index - 1);
        }

        public IEnumerator<RDOAttachment> GetEnumerator()
        {
            return m_list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        internal void attach(RDOAttachment attachment)
        {
            m_list.Add(attachment);
        }
    }

    /// <summary>An attached file, its content kept in the PST.</summary>
    public class RDOAttachment
    {
        internal byte[] Data = new byte[0];

        public string FileName { get; set; }

        /// <summary>
        /// DisplayName and FileName are the same value in this stub, so setting one changes the
        /// other, unlike Redemption, where they are separate attachment properties.
        /// </summary>
        public string DisplayName
        {
            get { return FileName; }
            set { FileName = value; }
        }

        public int Size
        {
            get { return Data.Length; }
        }

        /// <summary>Writes the content to exactly <paramref name="path"/>.</summary>
        public void SaveAsFile(string path)
        {
            File.WriteAllBytes(path.Replace('\\', Path.DirectorySeparatorChar), Data);
        }
    }
}
