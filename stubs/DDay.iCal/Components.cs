// Stand-in for the DDay.iCal library's components: an event and a task read from and written to
// their content lines, so that every line they do not model stays as it was.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using DDay.iCal.DataTypes;

namespace DDay.iCal.Components
{
    /// <summary>
    /// One NAME;PARAMS:VALUE line, its value still escaped as in the file.
    /// </summary>
    public class ContentLine
    {
        public string Name;
        public string Parameters;
        public string Value;

        public ContentLine(string name, string parameters, string value)
        {
            Name = name;
            Parameters = parameters;
            Value = value;
        }//end constructor
    }

    /// <summary>
    /// A BEGIN/END block: its content lines and sub-components in file order.
    /// </summary>
    public class CalendarComponent
    {
        public string Name;
        public List<object> Children = new List<object>();

        public CalendarComponent(string name)
        {
            Name = name;
        }//end constructor

        #region Helpers

        internal IEnumerable<ContentLine> Lines(string name)
        {
            return Children.OfType<ContentLine>().Where(l => l.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
        }

        internal ContentLine Find(string name)
        {
            return Lines(name).FirstOrDefault();
        }

        /// <summary>
        /// Replaces the lines of that name with one holding the value, in the place of the first,
        /// else before the sub-components. A null value only removes them.
        /// </summary>
        internal void Set(string name, string value)
        {
            Predicate<object> named = c => c is ContentLine && ((ContentLine)c).Name.Equals(name, StringComparison.OrdinalIgnoreCase);
            int index = Children.FindIndex(named);
            Children.RemoveAll(named);
            if (value == null)
                return;
            if (index < 0)
                index = Children.FindIndex(c => c is CalendarComponent);
            Children.Insert(index < 0 ? Children.Count : index, new ContentLine(name, "", value));
        }

        protected string GetText(string name)
        {
            ContentLine line = Find(name);
            return line == null ? null : Unescape(line.Value);
        }

        protected void SetText(string name, string value)
        {
            Set(name, value == null ? null : Escape(value));
        }

        protected iCalDateTime GetDate(string name)
        {
            ContentLine line = Find(name);
            return line == null ? null : iCalDateTime.Parse(line.Value);
        }

        protected void SetDate(string name, iCalDateTime value)
        {
            Set(name, value == null ? null : value.ToString());
        }

        protected static string Escape(string text)
        {
            return text.Replace("\\", "\\\\").Replace(";", "\\;").Replace(",", "\\,").Replace("\r\n", "\\n").Replace("\n", "\\n");
        }

        protected static string Unescape(string text)
        {
            return Regex.Replace(text, @"\\([\\;,nN])", m => m.Groups[1].Value.ToLowerInvariant() == "n" ? "\n" : m.Groups[1].Value);
        }

        #endregion
    }

    /// <summary>
    /// What an event and a task share.
    /// </summary>
    public abstract class ScheduledComponent : CalendarComponent
    {
        protected ScheduledComponent(string name) : base(name)
        {
        }//end constructor

        public iCalDateTime DTStart
        {
            get { return GetDate("DTSTART"); }
            set { SetDate("DTSTART", value); }
        }

        public string Summary
        {
            get { return GetText("SUMMARY"); }
            set { SetText("SUMMARY", value); }
        }

        public string Location
        {
            get { return GetText("LOCATION"); }
            set { SetText("LOCATION", value); }
        }

        public string Description
        {
            get { return GetText("DESCRIPTION"); }
            set { SetText("DESCRIPTION", value); }
        }

        /// <summary>
        /// The values of every CATEGORIES line, joined by commas; set, the text is split at its
        /// commas into the values of one line.
        /// </summary>
        public string Category
        {
            get
            {
                List<string> values = new List<string>();
                foreach (ContentLine line in Lines("CATEGORIES"))
                    foreach (Match m in Regex.Matches(line.Value + ",", @"((?:\\.|[^\\,])*),"))
                        values.Add(Unescape(m.Groups[1].Value));
                return values.Count == 0 ? null : string.Join(",", values);
            }
            set { Set("CATEGORIES", value == null ? null : string.Join(",", value.Split(',').Select(Escape))); }
        }

        public int Priority
        {
            set { Set("PRIORITY", value.ToString()); }
        }

        public iCalDateTime DTStamp
        {
            set { SetDate("DTSTAMP", value); }
        }

        public iCalDateTime Last_Modified
        {
            set { SetDate("LAST-MODIFIED", value); }
        }
    }

    public class Event : ScheduledComponent
    {
        private static readonly Regex duration = new Regex(@"^([+-]?)P(?:(\d+)W)?(?:(\d+)D)?(?:T(?:(\d+)H)?(?:(\d+)M)?(?:(\d+)S)?)?$");

        public Event() : base("VEVENT")
        {
        }//end constructor

        public iCalDateTime DTEnd
        {
            get { return GetDate("DTEND"); }
            set { SetDate("DTEND", value); }
        }

        /// <summary>
        /// The DURATION, else DTEND - DTSTART; null when neither can be had.
        /// </summary>
        public TimeSpan? Duration
        {
            get
            {
                ContentLine line = Find("DURATION");
                if (line == null)
                    return (DTStart == null || DTEnd == null) ? (TimeSpan?)null : DTEnd.Value - DTStart.Value;

                Match m = duration.Match(line.Value.Trim());
                if (!m.Success)
                    throw new FormatException("Not a DURATION value: " + line.Value);
                Func<int, int> part = i => m.Groups[i].Success ? int.Parse(m.Groups[i].Value) : 0;
                TimeSpan length = new TimeSpan(part(2) * 7 + part(3), part(4), part(5), part(6));
                return m.Groups[1].Value == "-" ? length.Negate() : length;
            }
        }
    }

    public class Todo : ScheduledComponent
    {
        public Todo() : base("VTODO")
        {
        }//end constructor

        public iCalDateTime Due
        {
            get { return GetDate("DUE"); }
            set { SetDate("DUE", value); }
        }

        public iCalDateTime Completed
        {
            get { return GetDate("COMPLETED"); }
        }

        /// <summary>
        /// STATUS:COMPLETED reads as Completed, any other or none as NeedsAction.
        /// </summary>
        public TodoStatus Status
        {
            get
            {
                ContentLine line = Find("STATUS");
                return (line != null && line.Value.Trim().ToUpperInvariant() == "COMPLETED") ? TodoStatus.Completed : TodoStatus.NeedsAction;
            }
            set { Set("STATUS", value == TodoStatus.Completed ? "COMPLETED" : "NEEDS-ACTION"); }
        }
    }

    public enum TodoStatus
    {
        NeedsAction,
        Completed,
    }
}
