using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Threading;
using Calendar.Properties;
using FARRPlugin;
using Xunit;

// The plug-in's settings are one shared instance.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Calendar.Tests
{
    /// <summary>
    /// The plug-in as the launcher loads it, with the calendars "work" and "home" in a temporary
    /// folder, and dates read as in Germany (5.3. is 5 March).
    /// </summary>
    public abstract class CalendarTestBase : IDisposable
    {
        protected readonly global::Calendar.Calendar plugin = new global::Calendar.Calendar();
        protected readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        protected readonly int year = DateTime.Today.Year;

        protected CalendarTestBase()
        {
            Thread.CurrentThread.CurrentCulture = CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("de-DE");
            Directory.CreateDirectory(folder);
            Settings.Default.Calendars = new StringCollection { "work;" + Ics("work"), "home;" + Ics("home") };
            Write("work");
            Write("home");
        }

        protected string Ics(string calendar)
        {
            return Path.Combine(folder, calendar + ".ics");
        }

        /// <summary>
        /// Writes a calendar file holding the components and returns its text.
        /// </summary>
        protected string Write(string calendar, params string[] components)
        {
            string text = "BEGIN:VCALENDAR\r\nVERSION:2.0\r\nPRODID:-//tests//EN\r\n" + string.Concat(components) + "END:VCALENDAR\r\n";
            File.WriteAllText(Ics(calendar), text);
            return text;
        }

        /// <summary>
        /// An event of this year; start and end are given as MMddTHHmm.
        /// </summary>
        protected string Event(string summary, string start, string end, string category)
        {
            return "BEGIN:VEVENT\r\nUID:" + summary + "\r\nSUMMARY:" + summary + "\r\nDTSTART:" + year + start + "00\r\nDTEND:"
                + year + end + "00\r\nCATEGORIES:" + category + "\r\nEND:VEVENT\r\n";
        }

        protected List<ActionItem> Type(string text)
        {
            return plugin.Search(text);
        }

        protected static void Enter(ActionItem result)
        {
            bool hide = false;
            result.Execute(ref hide);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }
    }
}
