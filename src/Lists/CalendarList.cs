using System;
using System.Collections.Generic;
using System.Linq;
using FARRPlugin;
using Calendar.Properties;
using System.Text.RegularExpressions;
using Calendar.Actions;
using DDay.iCal;
using System.IO;
using DDay.iCal.Components;
using DDay.iCal.DataTypes;

namespace Calendar.Lists
{
    class CalendarList : ActionsList
    {
        #region Variables

        /// <summary>
        /// Results of the latest list query, filled by GetActionsCount from GetEventList.
        /// </summary>
        private List<CalendarAction> lista;

        #endregion

        #region Constructors
        public CalendarList(FARRCSharpSDK.FARRCSharpPluginBase pluginBase)
            : base(pluginBase, "^cal")
        {

        }

        #endregion

        #region Methods
        /// <summary>
        /// Parses the query, adds its results and returns how many were added: the matching entries
        /// for a list query, or exactly 1 for an event, task or sum.
        /// </summary>
        public override int GetActionsCount(string KeyKeywords)
        {
            // Substring(3) drops the three letters "cal" matched by the pattern given to the base
            // constructor, so the text must be at least three characters long.
            CalendarAction parsed = ParseString(KeyKeywords.Substring(3));
            Clear();
            // Nothing typed after "cal" gives no result.
            if (parsed == null)
                return 0;
            if (parsed.type == EventType.TaskList || parsed.type == EventType.EventList)
            {
                #region ICAl List

                    try
                    {
                        lista = GetEventList(parsed);
                    }
                    catch (RainlendarException)
                    {
                        // A RainlendarException is raised when no calendar is configured or a
                        // keyword names no calendar, and here it gives an empty result instead of
                        // an error.
                        lista = new List<CalendarAction>();
                    }
                    catch (Exception ex)
                    {
                        string file = "c:/FARRCalendar.txt";
                        // Any other failure is appended to a text file with its message, source,
                        // stack trace and data, then thrown again to the caller.
                        File.AppendAllText(file, ex.Message + "\n" + ex.Source + "\n" + ex.StackTrace + "\n" + ex.Data + "\n\n");
                        throw ex;

                    }

                    foreach (CalendarAction evt in lista)
                        Add(evt);

                    return Count;

                #endregion
            }
            else
            {
                #region SUM

                    if (parsed.type == EventType.Sum)
                    {
                        TimeSpan ts = CalculateSum(parsed);

                        double minutes = ts.TotalMinutes;
                        // Formats the total as hours:minutes. For example, 135 minutes gives
                        // "2:15 " and 125 minutes gives "2:05 ".
                        parsed.summary = Math.Floor(minutes / 60) + ":" + (minutes % 60).ToString("00") + " ";

                    }

                    // Events, tasks and sums yield exactly one action: the parsed query itself,
                    // which for a sum now carries the total in its summary.
                    Add(parsed);
                    return 1;

                #endregion
            }
        }

        /// <summary>
        /// Adds the durations of all events that lie wholly inside evt's range in each named
        /// calendar. For example, events of 9:00 to 10:30 and 14:00 to 14:45 give 2 hours 15
        /// minutes.
        /// </summary>
        public TimeSpan CalculateSum(CalendarAction evt)
        {
            string calendars = evt.calendar;
            // Each comma-separated entry is compared whole, ignoring case, with the keyword before
            // ';' in each configured entry.
            List<string> calendarsS = new List<string>(calendars.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
            if (calendarsS.Count == 0)
            {
                try
                {
                    // With no calendar named, the first configured entry is used; an empty or
                    // missing list makes the index or split fail, which is reported as a
                    // RainlendarException.
                    calendarsS.Add(Settings.Default.Calendars[0].Split(';')[0]);
                }
                catch
                {
                    throw new RainlendarException("There are no calendars defined");
                }
            }
            // An open-ended sum runs up to the current moment, and evt itself is changed to record
            // that end.
            if (evt.endIsSet == false)
            {
                evt.end = DateTime.Now;
                evt.endIsSet = true;
            }
            TimeSpan sum = new TimeSpan();

            foreach (string calendar in calendarsS)
            {
                string iCalPath = "";

                // The first configured entry whose keyword matches wins, and the text after its
                // ';' is taken as the file path.
                foreach (string c in Settings.Default.Calendars)
                    if (calendar.ToLower().Equals(c.Split(';')[0].ToLower()))
                    {
                        iCalPath = c.Split(';')[1];
                        break;
                    }

                if (iCalPath == "")
                {
                    throw new RainlendarException("Calendar with the keyword '" + calendar + "' is not defined");
                }

                iCalendar iCal = GetICal(iCalPath);
                foreach (Event ical_event in iCal.Events)
                {
                    // An event is skipped if it lacks either bound, starts before evt.start or
                    // ends after evt.end. So with a range of 08:00 to 18:00, an event from 17:00
                    // to 19:00 adds nothing.
                    if ((ical_event.DTStart == null) || (ical_event.DTEnd == null) || (ical_event.DTStart < new iCalDateTime(evt.start)) || (ical_event.DTEnd > new iCalDateTime(evt.end)))
                        continue;

                    // Unlike the task list, which also passes the summary, the sum gives Filter
                    // only the event's category.
                    if (evt.Filter(ical_event.Category, null))
                    {
                        sum = sum.Add(ical_event.Duration.Value);
                    }
                }

                // Each calendar is disposed once its events are summed, before the next file is
                // opened.
                iCal.Dispose();
            }
            return sum;
        }

        /// <summary>
        /// Returns null for blank input. Otherwise it returns a CalendarAction whose type, fields
        /// and range come from the text, with each recognised token removed so that what remains
        /// becomes the summary.
        /// </summary>
        public CalendarAction ParseString(string argsString)
        {
            string description = "";
            string location = "";
            string summary = "";
            string category = "";
            string calendarExport = "";
            List<DateTime> dates = new List<DateTime>();
            List<DateTime> times = new List<DateTime>();
            DateTime start = new DateTime();
            DateTime end = new DateTime();
            EventType type = EventType.Event;

            argsString = argsString.TrimStart(' ');
            if (argsString.Length == 0)
                return null;

            // The first word picks the type by exact, case-sensitive comparison with the
            // configured keywords. Any other word leaves a plain event and stays in the text, so
            // it becomes part of the summary.
            string keyword = argsString.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[0];
            if (keyword == Settings.Default.KeywordSum)
            {
                type = EventType.Sum;
            }
            if (keyword == Settings.Default.KeywordTask)
            {
                type = EventType.Task;
            }
            if (keyword == Settings.Default.KeywordTaskList)
            {
                type = EventType.TaskList;
            }
            if (keyword == Settings.Default.KeywordEventList)
            {
                type = EventType.EventList;
            }
            //remove keyword
            if (type != EventType.Event)
                argsString = argsString.Remove(0, keyword.Length);

            // Each pattern is matched, its matches are cut from the text, and group 1 is
            // collected, in a fixed order. With the default pattern, "Lunch @cafe @park" gives the
            // location "cafe, park" and leaves "Lunch".
            Regex locReg = new Regex(Settings.Default.RegexLocation);
            MatchCollection locations = locReg.Matches(argsString);
            argsString = locReg.Replace(argsString, "");
            foreach (Match locMatch in locations)
            {
                location += locMatch.Groups[1].Value + ", ";
            }
            location = location.TrimEnd(' ', ',');

            // Calendar keywords are joined with ", ", the same way as locations, and later split
            // on commas by CalculateSum and GetEventList.
            Regex calReg = new Regex(Settings.Default.RegexCalendar);
            MatchCollection calendars = calReg.Matches(argsString);
            argsString = calReg.Replace(argsString, "");
            foreach (Match calMatch in calendars)
            {
                calendarExport = calendarExport + calMatch.Groups[1].Value + ", ";
            }
            calendarExport = calendarExport.TrimEnd(' ', ',');

            Regex catReg = new Regex(Settings.Default.RegexCategory);
            MatchCollection categories = catReg.Matches(argsString);
            argsString = catReg.Replace(argsString, "");
            foreach (Match catMatch in categories)
            {
                category = category + catMatch.Groups[1].Value + ", ";
            }
            category = category.TrimEnd(' ', ',');

            // A match that DateTime.TryParse rejects under the current culture is still cut from
            // the text but gives no date.
            Regex dateReg = new Regex(Settings.Default.RegexDate);
            MatchCollection datesM = dateReg.Matches(argsString);
            argsString = dateReg.Replace(argsString, "");
            DateTime date;
            foreach (Match dateMatch in datesM)
            {
                if (DateTime.TryParse(dateMatch.Groups[1].Value, out date))
                    dates.Add(date);
            }

            Regex timeReg = new Regex(Settings.Default.RegexTime);
            MatchCollection timesM = timeReg.Matches(argsString);
            argsString = timeReg.Replace(argsString, "");
            foreach (Match timeMatch in timesM)
            {
                if (DateTime.TryParse(timeMatch.Groups[1].Value, out date))
                    times.Add(date);
            }

            // Only the first match counts; by default everything after the first '|' is the
            // description. Because this runs last, markers after '|' have already been taken out
            // as location, calendar, category, date or time.
            Regex descReg = new Regex(Settings.Default.RegexDescription);
            Match descMatch = descReg.Match(argsString);
            argsString = descReg.Replace(argsString, "");
            description = descMatch.Groups[1].Value;

            // The leftover text, trimmed, is the summary; if nothing is left, the summary stays
            // empty.
            if (argsString.Trim() != string.Empty)
            {
                summary = argsString.Trim();
            }

            // Dates set the range by type. Task and list types with no date, and any side that a
            // single date leaves open, keep DateTime's default value of 1 January of year 1.
            if (dates.Count == 0)
            {
                if (type == EventType.Event)
                {
                    start = DateTime.Today;
                    end = DateTime.Today;
                }
                else if (type == EventType.Sum)
                {
                    start = DateTime.Today;
                    end = DateTime.Now;
                }
            }
            else if (dates.Count == 1)
            {
                if (type == EventType.Event)
                {
                    start = dates[0];
                    end = dates[0];
                }
                else if (type == EventType.Task)
                {
                    // A task's single date is its due end; its start stays at the default.
                    end = dates[0];
                }
                else if (type == EventType.Sum)
                {
                    start = dates[0];
                    // A sum from a single date runs from that date's midnight up to now.
                    end = DateTime.Now;
                }
                else if (type == EventType.TaskList || type == EventType.EventList)
                {
                    start = dates[0];
                }

            }
            else if (dates.Count >= 2)
            {
                // Dates beyond the second are ignored.
                if (type == EventType.Event || type == EventType.Task || type == EventType.Sum)
                {
                    start = dates[0];
                    end = dates[1];
                }
                else if (type == EventType.TaskList || type == EventType.EventList)
                {
                    start = dates[0];
                    end = dates[1];
                }
            }

            // With no time and at most one date, an event becomes a whole day, for example from
            // 0:00 today to 0:00 tomorrow. With two dates and no time, no branch below applies, so
            // both bounds stay at midnight.
            if (times.Count == 0 && dates.Count <= 1)
            {
                if (type == EventType.Event)
                {
                    end = end.AddDays(1);
                }
            }
            else if (times.Count == 1)
            {
                if (type == EventType.Event)
                {
                    start = start.Add(times[0].TimeOfDay);
                    // One time makes an event last an hour, so "Meeting 14:30" with no date runs
                    // today from 14:30 to 15:30; a second date, if given, is overwritten.
                    end = start.AddHours(1);
                }
                else if (type == EventType.Task)
                {
                    // A single time is the task's due time on its end date.
                    end = end.Add(times[0].TimeOfDay);
                }
                else if (type == EventType.Sum)
                {
                    start = start.Add(times[0].TimeOfDay);
                }
                else if (type == EventType.TaskList || type == EventType.EventList)
                {
                    start = start.Add(times[0].TimeOfDay);
                }

            }
            else if (times.Count >= 2)
            {
                if (type == EventType.Event || type == EventType.Task || type == EventType.Sum)
                {
                    start = start.Add(times[0].TimeOfDay);
                    // A sum's end may be the current moment, so only its date takes the time.
                    end = end.Date.Add(times[1].TimeOfDay);
                }
                else if (type == EventType.TaskList || type == EventType.EventList)
                {
                    start = start.Add(times[0].TimeOfDay);
                    // For list types the end is used as it stands, so without a second date the
                    // time is added to the default value.
                    end = end.Add(times[1].TimeOfDay);
                }
            }

            return new CalendarAction(PluginBase, type, summary, location, description, category.TrimEnd(','), calendarExport.TrimEnd(','), start, end);
        }

        public List<CalendarAction> GetEventList(CalendarAction evt)
        {
            string calendars = evt.calendar;
            List<string> calendarsS = new List<string>(calendars.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
            List<CalendarAction> lista = new List<CalendarAction>();
            if (calendarsS.Count == 0)
            {
                try
                {
                    calendarsS.Add(Settings.Default.Calendars[0].Split(';')[0]);
                }
                catch
                {
                    throw new RainlendarException("There are no calendars defined");
                }
            }

            bool cmp = false;
            if (evt.start == evt.end)
            {
                //filtering all tasks
                cmp = true;
            }

            foreach (string calendar in calendarsS)
            {
                string iCalPath = "";

                foreach (string c in Settings.Default.Calendars)
                    if (calendar.ToLower().Equals(c.Split(';')[0].ToLower()))
                    {
                        iCalPath = c.Split(';')[1];
                        break;
                    }

                if (iCalPath == "")
                {
                    throw new RainlendarException("Calendar with the keyword '" + calendar + "' is not defined");
                }

                iCalendar iCal = GetICal(iCalPath);

                if (evt.type == EventType.EventList)
                {
                    foreach (Event ical_event in iCal.Events)
                    {
                        // Each result is built with the keyword of the calendar it came from.
                        CalendarAction a = new CalendarAction(PluginBase, ical_event, calendar);

                        if(a.Filter(evt))
                        {
                            lista.Add(a);
                        }
                    }
                }

                else if (evt.type == EventType.TaskList)
                {
                    foreach (Todo ical_event in iCal.Todos)
                    {
                        if (!cmp && (ical_event.Completed != null))
                            continue;

                        if (ical_event.Status == TodoStatus.Completed)
                            continue;

                        if (evt.Filter(ical_event.Category, ical_event.Summary))
                        {
                            lista.Add(new CalendarAction(PluginBase, ical_event, calendar));
                        }
                    }
                }

                iCal.Dispose();
                iCal = null;
            }

            // Results from all calendars are merged before sorting by CalendarAction's own
            // ordering.
            lista.Sort();

            return lista;
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Loads the file, and if loading throws, edits the file on disk and loads it once more.
        /// </summary>
        private iCalendar GetICal(string iCalPath)
        {
            iCalendar iCal = null;
            try
            {
                iCal = iCalendar.LoadFromFile(iCalPath);
            }
            catch (Exception)
            {
                // After a failed load the whole file is read into memory as lines.
                StreamReader sr = new StreamReader(iCalPath);
                List<string> lines = new List<string>();
                while (!sr.EndOfStream)
                {
                    lines.Add(sr.ReadLine());
                }
                sr.Close();
                sr.Dispose();



                for (int i = 0; i < lines.Count; i++)
                {
                    if (lines[i].ToUpper() == "BEGIN:VEVENT" || lines[i].ToUpper() == "BEGIN:VTODO")
                    {
                        lines.Insert(i, "METHOD:PUBLISH");
                        lines.Insert(i, "X-WR-CALNAME:" + GetCalendarName(iCalPath));
                        break;
                    }
                }

                // The file is overwritten with the edited lines and loaded again, and a second
                // failure reaches the caller. If no BEGIN line was found, the file is written back
                // unchanged.
                using (StreamWriter sw = new StreamWriter(iCalPath))
                {
                    foreach (string line in lines)
                        sw.WriteLine(line);
                }
                iCal = iCalendar.LoadFromFile(iCalPath);
            }
            return iCal;
        }

        private string GetCalendarName(string iCalPath)
        {
            // The name is the file name without its extension, for example "C:\cals\Work.ics"
            // gives "Work". A file name without an extension is the name as it is.
            int slash = iCalPath.LastIndexOfAny(new char[] { '/', '\\' });
            string calName = iCalPath.Substring(slash + 1);
            calName = Path.GetFileNameWithoutExtension(calName);
            return calName;
        }
        #endregion
    }
}
