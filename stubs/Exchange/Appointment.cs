// Stand-in for the Exchange Web Services Managed API (appointments and their recurrence): a plain working replacement, see README.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Exchange.WebServices.Data
{
    public enum LegacyFreeBusyStatus { Free, Tentative, Busy, OOF }

    public enum DayOfTheWeek { Sunday, Monday, Tuesday, Wednesday, Thursday, Friday, Saturday }

    public enum DayOfTheWeekIndex { First, Second, Third, Fourth, Last }

    public enum Month { January = 1, February, March, April, May, June, July, August, September, October, November, December }

    /// <summary>An appointment, kept as n.appointment (its recurrence as Recurrence.* lines).</summary>
    public class Appointment : Item
    {
        public Appointment(ExchangeService service) : base(service)
        {
            LegacyFreeBusyStatus = LegacyFreeBusyStatus.Busy;
        }

        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public string Location { get; set; }
        public LegacyFreeBusyStatus LegacyFreeBusyStatus { get; set; }
        public bool IsAllDayEvent { get; set; }
        public Recurrence Recurrence { get; set; }

        internal override string Extension
        {
            get { return ".appointment"; }
        }

        internal override WellKnownFolderName DefaultFolder
        {
            get { return WellKnownFolderName.Calendar; }
        }

        internal override void Validate()
        {
            if (End < Start)
            {
                throw new InvalidOperationException("EndDate is earlier than StartDate.");
            }
            if (Recurrence != null)
            {
                Recurrence.Validate();
            }
        }

        internal override List<KeyValuePair<string, string>> GetFields()
        {
            List<KeyValuePair<string, string>> fields = base.GetFields();
            if (Recurrence != null)
            {
                Recurrence.AddFields(fields);
            }
            return fields;
        }

        internal override void SetFields(List<KeyValuePair<string, string>> fields)
        {
            base.SetFields(fields);
            Recurrence = Recurrence.FromFields(fields);
        }
    }

    /// <summary>A recurrence pattern; it ends on EndDate, after NumberOfOccurrences, or never (the last one set wins).</summary>
    public abstract class Recurrence
    {
        private readonly string m_kind;
        private readonly DateTime m_start;
        private int m_interval = 1;
        private DayOfTheWeek[] m_days = new DayOfTheWeek[0];
        private int m_dayOfMonth;
        private DayOfTheWeek m_dayOfTheWeek;
        private DayOfTheWeekIndex m_index;
        private Month m_month;
        private DateTime? m_endDate;
        private int? m_occurrences;

        private Recurrence(string kind, DateTime startDate)
        {
            m_kind = kind;
            m_start = startDate;
        }

        public DateTime? EndDate
        {
            get { return m_endDate; }
            set { m_endDate = value; m_occurrences = null; }
        }

        public int? NumberOfOccurrences
        {
            get { return m_occurrences; }
            set { m_occurrences = value; m_endDate = null; }
        }

        public void NeverEnds()
        {
            m_endDate = null;
            m_occurrences = null;
        }

        private bool Yearly
        {
            get { return m_kind.EndsWith("Yearly", StringComparison.Ordinal); }
        }

        private bool Relative
        {
            get { return m_kind.StartsWith("Relative", StringComparison.Ordinal); }
        }

        internal void Validate()
        {
            // The pattern constructors take any interval, and a value below 1 is refused only
            // here, when the appointment is saved or updated. In EWS the pattern's Interval setter
            // throws as soon as such a value is set.
            if (m_interval < 1)
            {
                throw new InvalidOperationException("The recurrence interval must be 1 or more.");
            }
            if (m_kind == "Weekly" && m_days.Length == 0)
            {
                throw new InvalidOperationException("The recurrence pattern's DaysOfTheWeek property must contain at least one day of the week.");
            }
            if ((m_kind == "Monthly" || m_kind == "Yearly") && (m_dayOfMonth < 1 || m_dayOfMonth > 31))
            {
                throw new InvalidOperationException("The recurrence pattern's DayOfMonth must be between 1 and 31.");
            }
            // A count below 1 is stored by NumberOfOccurrences without complaint and refused only
            // here, at save or update. In EWS that setter throws at once.
            if (m_occurrences.HasValue && m_occurrences.Value < 1)
            {
                throw new InvalidOperationException("NumberOfOccurrences must be 1 or more.");
            }
        }

        internal void AddFields(List<KeyValuePair<string, string>> fields)
        {
            Fields.Add(fields, "Recurrence", m_kind);
            Fields.Add(fields, "Recurrence.StartDate", Fields.ToText(m_start));
            if (!Yearly)
            {
                Fields.Add(fields, "Recurrence.Interval", Fields.ToText(m_interval));
            }
            if (m_kind == "Weekly")
            {
                Fields.Add(fields, "Recurrence.DaysOfTheWeek", string.Join(",", m_days));
            }
            if (m_kind == "Monthly" || m_kind == "Yearly")
            {
                Fields.Add(fields, "Recurrence.DayOfMonth", Fields.ToText(m_dayOfMonth));
            }
            if (Relative)
            {
                Fields.Add(fields, "Recurrence.DayOfTheWeek", m_dayOfTheWeek.ToString());
                Fields.Add(fields, "Recurrence.DayOfTheWeekIndex", m_index.ToString());
            }
            if (Yearly)
            {
                Fields.Add(fields, "Recurrence.Month", m_month.ToString());
            }
            if (m_endDate.HasValue)
            {
                Fields.Add(fields, "Recurrence.EndDate", Fields.ToText(m_endDate.Value));
            }
            else if (m_occurrences.HasValue)
            {
                Fields.Add(fields, "Recurrence.NumberOfOccurrences", Fields.ToText(m_occurrences.Value));
            }
            else
            {
                Fields.Add(fields, "Recurrence.End", "Never");
            }
        }

        internal static Recurrence FromFields(List<KeyValuePair<string, string>> fields)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> field in fields)
            {
                values[field.Key] = field.Value;
            }
            string kind;
            if (!values.TryGetValue("Recurrence", out kind))
            {
                return null;
            }
            Func<string, string> get = key => values.ContainsKey("Recurrence." + key) ? values["Recurrence." + key] : null;
            DateTime start = (DateTime)Fields.FromText(typeof(DateTime), get("StartDate"));
            int interval = get("Interval") != null ? int.Parse(get("Interval")) : 1;
            int dayOfMonth = get("DayOfMonth") != null ? int.Parse(get("DayOfMonth")) : 0;
            DayOfTheWeek day = get("DayOfTheWeek") != null ? (DayOfTheWeek)Enum.Parse(typeof(DayOfTheWeek), get("DayOfTheWeek")) : DayOfTheWeek.Sunday;
            DayOfTheWeekIndex index = get("DayOfTheWeekIndex") != null ? (DayOfTheWeekIndex)Enum.Parse(typeof(DayOfTheWeekIndex), get("DayOfTheWeekIndex")) : DayOfTheWeekIndex.First;
            Month month = get("Month") != null ? (Month)Enum.Parse(typeof(Month), get("Month")) : Month.January;
            Recurrence recurrence;
            switch (kind)
            {
                case "Daily": recurrence = new DailyPattern(start, interval); break;
                case "Weekly":
                    string days = get("DaysOfTheWeek") ?? "";
                    recurrence = new WeeklyPattern(start, interval, days.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                        .Select(d => (DayOfTheWeek)Enum.Parse(typeof(DayOfTheWeek), d)).ToArray());
                    break;
                case "Monthly": recurrence = new MonthlyPattern(start, interval, dayOfMonth); break;
                case "RelativeMonthly": recurrence = new RelativeMonthlyPattern(start, interval, day, index); break;
                case "Yearly": recurrence = new YearlyPattern(start, month, dayOfMonth); break;
                case "RelativeYearly": recurrence = new RelativeYearlyPattern(start, month, day, index); break;
                default: return null;
            }
            if (get("EndDate") != null)
            {
                recurrence.EndDate = (DateTime)Fields.FromText(typeof(DateTime), get("EndDate"));
            }
            else if (get("NumberOfOccurrences") != null)
            {
                recurrence.NumberOfOccurrences = int.Parse(get("NumberOfOccurrences"));
            }
            return recurrence;
        }

        public sealed class DailyPattern : Recurrence
        {
            public DailyPattern(DateTime startDate, int interval) : base("Daily", startDate)
            {
                m_interval = interval;
            }
        }

        public sealed class WeeklyPattern : Recurrence
        {
            public WeeklyPattern(DateTime startDate, int interval, params DayOfTheWeek[] daysOfTheWeek) : base("Weekly", startDate)
            {
                m_interval = interval;
                m_days = daysOfTheWeek ?? new DayOfTheWeek[0];
            }
        }

        public sealed class MonthlyPattern : Recurrence
        {
            public MonthlyPattern(DateTime startDate, int interval, int dayOfMonth) : base("Monthly", startDate)
            {
                m_interval = interval;
                m_dayOfMonth = dayOfMonth;
            }
        }

        public sealed class RelativeMonthlyPattern : Recurrence
        {
            public RelativeMonthlyPattern(DateTime startDate, int interval, DayOfTheWeek dayOfTheWeek, DayOfTheWeekIndex dayOfTheWeekIndex)
                : base("RelativeMonthly", startDate)
            {
                m_interval = interval;
                m_dayOfTheWeek = dayOfTheWeek;
                m_index = dayOfTheWeekIndex;
            }
        }

        public sealed class YearlyPattern : Recurrence
        {
            public YearlyPattern(DateTime startDate, Month month, int dayOfMonth) : base("Yearly", startDate)
            {
                m_month = month;
                m_dayOfMonth = dayOfMonth;
            }
        }

        public sealed class RelativeYearlyPattern : Recurrence
        {
            public RelativeYearlyPattern(DateTime startDate, Month month, DayOfTheWeek dayOfTheWeek, DayOfTheWeekIndex dayOfTheWeekIndex)
                : base("RelativeYearly", startDate)
            {
                m_month = month;
                m_dayOfTheWeek = dayOfTheWeek;
                m_index = dayOfTheWeekIndex;
            }
        }
    }
}
