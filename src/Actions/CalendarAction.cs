/*
 * Represents one calendar entry as a launcher result and carries out its action. Items of type
 * Event or Task are written as new VEVENT or VTODO components into iCalendar files. EventList and
 * TaskList items are built from components already read from those files, and are deleted from
 * them after a confirmation dialog. The keywords in the calendar field are resolved to file paths
 * through the Calendars setting; each file is loaded, repaired once if parsing fails, changed and
 * serialized back. The Filter overloads and FindIn match an entry against a query entry by date
 * range, category and summary words, and CompareTo orders entries by latest start first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using DDay.iCal.DataTypes;
using FARRPlugin;
using DDay.iCal.Components;
using DDay.iCal.Serialization;
using DDay.iCal;

namespace Calendar.Actions
{
    public class CalendarAction : ActionItem, IComparable<CalendarAction>
    {
        /// <summary>
        /// Kept only so that RemoveEvent can pass it on to the temporary instances it builds for
        /// comparison.
        /// </summary>
        private readonly FARRPluginBase pluginBase;
        public string summary;
        public string location;
        public string description;
        /// <summary>
        /// Comma-separated list; Filter splits it on ',' and trims each part before comparing.
        /// </summary>
        public string categories;
        /// <summary>
        /// Comma-separated calendar keywords, each looked up case-insensitively in the Calendars
        /// setting; an empty value means the first configured calendar.
        /// </summary>
        public string calendar;
        public DateTime start;
        public DateTime end;
        public EventType type;

        /// <summary>
        /// False when the matching date equals default(DateTime), tick 0, which FillOutVariables
        /// treats as "no date given".
        /// </summary>
        public bool startIsSet;
        public bool endIsSet;

        public CalendarAction(FARRPluginBase pluginBase, EventType type, string summary, string location, string description, string categories, string calendar, DateTime start, DateTime end)
        {
            this.pluginBase = pluginBase;
            FillOutVariables(type, summary, location, description, categories, calendar, start, end);
        }//end constructor

        public CalendarAction(FARRPluginBase pluginBase, Event e, string calendar)
        {
            this.pluginBase = pluginBase;

            // With a null component the fields keep their defaults: null strings, false flags, and
            // type EventType.Task because Task is the enum's first member.
            if (e == null) return;

            // Missing iCalendar dates stay at default(DateTime), so FillOutVariables marks them as
            // unset.
            DateTime start = new DateTime();
            DateTime end = new DateTime();

            if (e.DTStart != null)
            {
                start = e.DTStart.Value;
            }
            if (e.DTEnd != null)
            {
                end = e.DTEnd.Value;
            }

            string summary = "", location = "", description = "", categories = "";

            if (e.Summary != null)
                summary = e.Summary;
            if (e.Location != null)
                location = e.Location;
            if (e.Description != null)
                description = e.Description;
            if (e.Category != null)
                categories = e.Category;

            FillOutVariables(EventType.EventList, summary, location, description, categories, calendar, start, end);
        }//end constructor

        public CalendarAction(FARRPluginBase pluginBase, Todo e, string calendar)
        {
            this.pluginBase = pluginBase;

            if (e == null) return;

            DateTime start = new DateTime();
            DateTime end = new DateTime();

            if (e.DTStart != null)
            {
                start = e.DTStart.Value;
            }
            if (e.Due != null)
            {
                end = e.Due.Value;
            }

            string summary = "", location = "", description = "", categories = "";

            if (e.Summary != null)
                summary = e.Summary;
            if (e.Location != null)
                location = e.Location;
            if (e.Description != null)
                description = e.Description;
            if (e.Category != null)
                categories = e.Category;

            FillOutVariables(EventType.TaskList, summary, location, description, categories, calendar, start, end);
        }//end constructor

        /// <summary>
        /// Builds the result's secondary text with inline &lt;b&gt; markup and the current
        /// culture's short date and time formats, leaving out any date that is unset and the
        /// location when it is empty.
        /// </summary>
        protected override void GetDataRaw(ref string Group, ref string PathItem)
        {
            PathItem = summary + " " ;
            Group = "";
            if (startIsSet)
                Group += "From<b> " + start.ToShortDateString() + " " + start.ToShortTimeString() + "</b> ";
            if (endIsSet)
                Group += "To<b> " + end.ToShortDateString() + " " + end.ToShortTimeString() + "</b> ";
            if (location != "")
            {
                Group += "Location:<b> " + location + "</b> ";
            }
        }//end override

        public override string CaptionRaw
        {
            get
            {
                // Each label is preceded by "</b>" and followed by "<b>", so the label shows plain
                // and the value bold inside markup the host supplies.
                string caption = "";
                if (type == EventType.Event || type == EventType.EventList)
                {
                    caption = "</b>Summary:<b> " + summary + " ";
                }
                else if (type == EventType.Task || type == EventType.TaskList)
                {
                    caption = "</b>Task:<b> " + summary + " ";
                }
                else if (type == EventType.Sum)
                {
                    caption = "</b>Sum:<b> " + summary + " ";
                }
                if (description != "")
                {
                    caption += "</b>Description:<b> " + description + " ";
                }
                if (calendar != "")
                {
                    caption += "<br></b>Calendar:<b> " + calendar + " ";
                }
                // The category goes on the second line: it joins the calendar line if that exists;
                // otherwise it adds the line break itself.
                if (categories != "")
                {
                    if (!caption.Contains("<br>"))
                    {
                        caption += "<br>";
                    }
                    caption += "</b>Category:<b> " + categories + " ";
                }
                return caption;
            }
        }//end override

        public override void Execute(ref bool HideOnExecute)
        {
            // Sum items fall through both branches, so executing them only hides the window.
            HideOnExecute = true;
            if (type == EventType.Event || type == EventType.Task)
            {
                try
                {
                    AddEvent();
                }
                catch (Exception e)
                {
                    // Before rethrowing, any failure is appended to a log file at the root of
                    // drive C, with message, source, stack trace and data separated by blank
                    // lines.
                    string file = @"c:/FARRCalendar.txt";
                    File.AppendAllText(file, e.Message + "\n" + e.Source + "\n" + e.StackTrace + "\n" + e.Data + "\n\n");
                    throw e;
                }
            }
            else if (type == EventType.EventList || type == EventType.TaskList)
            {
                // Deletion asks first because RemoveEvent rewrites the calendar file immediately.
                if (MessageBox.Show("This will delete the event. Proceed?", "Delete", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    try
                    {
                        RemoveEvent();
                    }
                    catch (Exception e)
                    {
                        string file = @"c:/FARRCalendar.txt";
                        File.AppendAllText(file, e.Message + "\n" + e.Source + "\n" + e.StackTrace + "\n" + e.Data + "\n\n");
                        throw e;
                    }
                }
            }
        }//end override

        #region Editing & Adding events
        /// <summary>
        /// Adds this entry to every calendar named in the calendar field. Each file is loaded, gets
        /// a new component, and is serialized back before the next keyword is resolved. If a later
        /// keyword is unknown, the files written earlier keep their new entry.
        /// </summary>
        public void AddEvent()
        {
            List<string> cals = new List<string>(calendar.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
            if (cals.Count.Equals(0))
            {//we just take the first calendar as the default one if there are no calendars defined

                try
                {//throws exception if there are no calendars defined
                    // Settings entries have the form keyword;path, so the part before ';' of the
                    // first entry is its keyword. An empty or missing collection throws here and
                    // is reported as a RainlendarException.
                    cals.Add(global::Calendar.Properties.Settings.Default.Calendars[0].Split(';')[0]);
                }
                catch
                {
                    throw new RainlendarException("There are no calendars defined");
                }
            }

            foreach (string calName in cals)
            {
                string cal = "";
                // Case-insensitive lookup, for example "Home" matches the entry
                // "home;C:\cal\home.ics" and yields that path. Each entry must contain a ';', or
                // Split(';')[1] throws.
                foreach (string key in global::Calendar.Properties.Settings.Default.Calendars)
                {
                    if (calName.ToLower().Equals(key.Split(';')[0].ToLower()))
                    {
                        cal = key.Split(';')[1];
                        break;
                    }
                }

                if (cal == "")
                {
                    throw new RainlendarException("Calendar with the keyword '" + calName + "' is not defined");
                }


                iCalendar iCal = GetICal(cal);

                if (type == EventType.Task)
                {
                    // The component is created through the calendar itself, so it is included when
                    // the calendar is serialized below. Start and due dates are written only when
                    // they are set.
                    Todo td = iCal.Create<Todo>();

                    td.Status = TodoStatus.NeedsAction;
                    td.Summary = summary;
                    td.Description = description;
                    td.Priority = 0;
                    td.DTStamp = new iCalDateTime(DateTime.Now);
                    td.Last_Modified = new iCalDateTime(DateTime.Now);
                    td.Location = location;

                    if (startIsSet)
                    {
                        td.DTStart = new iCalDateTime(start);
                    }
                    if (endIsSet)
                    {
                        td.Due = new iCalDateTime(end);
                    }
                    td.Category = categories;
                }
                else if (type == EventType.Event)
                {
                    DDay.iCal.Components.Event evt = iCal.Create<DDay.iCal.Components.Event>();

                    evt.Summary = summary;
                    evt.Description = description;
                    evt.Priority = 0;
                    evt.DTStamp = new iCalDateTime(DateTime.Now);
                    evt.Last_Modified = new iCalDateTime(DateTime.Now);
                    evt.Location = location;

                    if (startIsSet)
                    {
                        evt.DTStart = new iCalDateTime(start);
                    }
                    if (endIsSet)
                    {
                        evt.DTEnd = new iCalDateTime(end);
                    }
                    evt.Category = categories;
                }


                // The whole calendar is written back over the same path it was loaded from, then
                // disposed before the next file.
                iCalendarSerializer serializer = new iCalendarSerializer(iCal);
                serializer.Serialize(cal);
                iCal.Dispose();
            }
        }

        /// <summary>
        /// Loads an iCalendar file. If the first load throws, the file is repaired on disk and
        /// loaded again; an exception from the second load propagates to the caller.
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
                    StreamReader readerEvents = new StreamReader(iCalPath);
                    List<string> icsEvents = new List<string>();

                    while (!readerEvents.EndOfStream)
                    {
                        icsEvents.Add(readerEvents.ReadLine());
                    }
                    readerEvents.Close();
                    readerEvents.Dispose();

                    // Both lines are inserted at the same index before the first line that is
                    // exactly BEGIN:VEVENT or BEGIN:VTODO, ignoring case. As a result X-WR-CALNAME
                    // ends up first, then METHOD:PUBLISH, then the BEGIN line. If no such line
                    // exists, the file is rewritten unchanged.
                    for (int i = 0; i < icsEvents.Count; i++)
                    {
                        if (icsEvents[i].ToUpper() == "BEGIN:VEVENT" || icsEvents[i].ToUpper() == "BEGIN:VTODO")
                        {
                            icsEvents.Insert(i, "METHOD:PUBLISH");
                            icsEvents.Insert(i, "X-WR-CALNAME:" + GetCalendarName(iCalPath));
                            break;
                        }
                    }

                    using (StreamWriter writerEvents = new StreamWriter(iCalPath))
                    {
                        foreach (string ics in icsEvents)
                            writerEvents.WriteLine(ics);
                    }

                    iCal = iCalendar.LoadFromFile(iCalPath);
            }
            return iCal;
        }

        private string GetCalendarName(string iCalPath)
        {
            // Takes the text after the last '/' or '\' (the whole path when there is none, since
            // pos is then -1) and drops the extension, so "C:\cal\work.ics" gives "work".
            int pos = iCalPath.LastIndexOfAny(new char[] { '/', '\\' });
            string calName = iCalPath.Substring(pos + 1);
            calName = Path.GetFileNameWithoutExtension(calName);

            return calName;
        }

        /// <summary>
        /// Resolves calendars exactly like AddEvent, then deletes the first component whose rebuilt
        /// CalendarAction equals this one. Each file is serialized back even when nothing matched.
        /// </summary>
        public void RemoveEvent()
        {
            List<string> cals = new List<string>(calendar.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
            if (cals.Count.Equals(0))
            {//we just take the first calendar as the default one if there are no calendars defined

                try
                {//throws exception if there are no calendars defined
                    cals.Add(global::Calendar.Properties.Settings.Default.Calendars[0].Split(';')[0]);
                }
                catch
                {
                    throw new RainlendarException("There are no calendars defined");
                }
            }

            foreach (string calName in cals)
            {
                string cal = "";
                foreach (string key in global::Calendar.Properties.Settings.Default.Calendars)
                {
                    if (calName.ToLower().Equals(key.Split(';')[0].ToLower()))
                    {
                        cal = key.Split(';')[1];
                        break;
                    }
                }

                if (cal == "")
                {
                    throw new RainlendarException("Calendar with the keyword '" + calName + "' is not defined");
                }



                iCalendar iCal = GetICal(cal);

                if (type == EventType.TaskList)
                {
                    foreach (Todo t in iCal.Todos)
                    {
                        // The temporary instance gets type TaskList, like this one, and Equals
                        // ignores the calendar name. So summary, description, location, categories
                        // and both dates decide the match.
                        if (Equals(new CalendarAction(pluginBase, t, calName)))
                        {
                            iCal.RemoveChild(t);
                            // Only the first match is removed, and the loop stops right after the
                            // collection has been changed.
                            break;
                        }
                    }
                }
                else if (type == EventType.EventList)
                {
                    foreach (Event e in iCal.Events)
                    {
                        if (Equals(new CalendarAction(pluginBase, e, calName)))
                        {
                            iCal.RemoveChild(e);
                            break;
                        }
                    }
                }

                iCalendarSerializer serializer = new iCalendarSerializer(iCal);
                serializer.Serialize(cal);
                iCal.Dispose();
            }
        }
        #endregion

        private void FillOutVariables(EventType type, string summary, string location, string description, string categories, string calendar, DateTime start, DateTime end)
        {
            this.type = type;

            this.summary = summary;
            this.location = location;
            this.description = description;
            this.categories = categories;
            this.calendar = calendar;
            // Rebuilding from ticks keeps the instant but makes DateTime.Kind Unspecified.
            this.start = new DateTime(start.Ticks);
            this.end = new DateTime(end.Ticks);
            // A date of exactly tick 0 counts as absent, so an item genuinely dated 0001-01-01
            // 00:00 is treated as having no date.
            if (!start.Equals(new DateTime()))
            {
                startIsSet = true;
            }
            else
            {
                startIsSet = false;
            }
            if (!end.Equals(new DateTime()))
            {
                endIsSet = true;
            }
            else
            {
                endIsSet = false;
            }
        }

        /// <summary>
        /// One labelled line per field, with the labels as written. Unset dates still print,
        /// showing default(DateTime) in short format.
        /// </summary>
        public override string ToString()
        {
            string str = "";

            str = "Tip: " + type + "\n";
            str += "Kalendar: " + calendar + "\n";
            str += "Summary: " + summary + "\n";
            str += "Location: " + location + "\n";
            str += "Description: " + description + "\n";
            str += "Categories: " + categories + "\n";
            str += "Start: " + start.ToShortDateString() + " " + start.ToShortTimeString() + "\n";
            str += "End: " + end.ToShortDateString() + " " + end.ToShortTimeString() + "\n";

            return str;
        }

        /// <summary>
        /// True when every space-separated word of this summary occurs, case-insensitively, as a
        /// substring of the sentence. For example, summary "Team Lunch" matches "lunch with the
        /// team" since "team" and "lunch" are both found. A null or empty sentence, or a summary
        /// without words, always matches.
        /// </summary>
        internal bool FindIn(string sentence)
        {
            if (sentence == null || sentence == string.Empty)
            {
                return true;
            }

            char[] separater = new char[] { ' ' };
            List<string> stringsToFind = new List<string>(summary.ToLower().Split(separater, StringSplitOptions.RemoveEmptyEntries));
            int matches = 0;

            sentence = sentence.ToLower().Trim();

            foreach (string stf in stringsToFind)
            {
                if (sentence.Contains(stf))
                {
                    matches++;
                }
            }

            return (matches == stringsToFind.Count);
        }

        /// <summary>
        /// Calendar and the set flags are not compared, so the same component read through a
        /// different keyword still counts as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is CalendarAction))
                return false;

            CalendarAction evnt = obj as CalendarAction;
            if (evnt.summary != summary)
                return false;
            if (evnt.description != description)
                return false;
            if (evnt.location != location)
                return false;
            if (evnt.categories != categories)
                return false;
            if (evnt.type != type)
                return false;
            if (!evnt.start.Equals(start))
                return false;
            if (!evnt.end.Equals(end))
                return false;

            return true;
        }

        #region IComparable<CalendarAction> Members

        /// <summary>
        /// Arguments are reversed so that sorting puts the latest start first. For example, a start
        /// on 5 March sorts before one on 1 March.
        /// </summary>
        public int CompareTo(CalendarAction other)
        {
            return other.start.CompareTo(start);
        }

        #endregion

        /// <summary>
        /// Here this is the candidate and evt is the filter. Its dates are checked against the
        /// filter's start and end dates, then its categories and summary against the filter's text.
        /// </summary>
        public bool Filter(CalendarAction evt)
        {
            // This puts the filter's own dates latest first, as the checks below expect.
            if (evt.start.CompareTo(evt.end) == -1)
            {
                // The swap changes the filter object itself, so its dates stay in this order after
                // the call.
                DateTime p = evt.start;
                evt.start = evt.end;
                evt.end = p;
            }
            bool dateOk = true;

            if (evt.startIsSet)
            {

                // The candidate's dates are cut to midnight, but the filter's dates keep their
                // time of day.
                int s2s = this.start.Date.CompareTo(evt.start);
                int e2s = this.end.Date.CompareTo(evt.start);


                // With only a filter start, the candidate is rejected when its start and end dates
                // both lie strictly on the same side of it. For example, a filter of 5 March
                // rejects 1–3 March (both -1) and keeps 1–10 March.
                if (!evt.endIsSet)
                {
                    if (s2s != 0 && e2s != 0)
                        if (s2s == e2s)
                            dateOk = false;
                }
                else if (evt.endIsSet)
                {
                    int s2e = this.start.Date.CompareTo(evt.end);
                    int e2e = this.end.Date.CompareTo(evt.end);


                    // After the swap, evt.start is the upper bound and evt.end is the lower bound.
                    // The candidate is rejected if both its dates are after the upper bound, or
                    // both before the lower bound. For example, with bounds 1 and 10 March, 12–14
                    // March fails, 5–6 March passes, and an overlap such as 9–12 March passes.
                    if (s2s != 0 && e2s != 0)
                        if (s2s == e2s)
                            if (e2s == 1)
                                dateOk = false;

                    if (s2e != 0 && e2e != 0)
                        if (s2e == e2e)
                            if (s2e == -1)
                                dateOk = false;



                 }
            }

            // The filter checks the candidate: the filter's categories are matched against the
            // candidate's, and the filter's summary must appear in the candidate's summary.
            if (dateOk && evt.Filter(categories, summary))
                return true;
            return false;

        }

        /// <summary>
        /// Checks only categories: the empty summary makes FindIn succeed, so the result is whether
        /// evt has no categories or shares one with eventCategory.
        /// </summary>
        public bool Filter(CalendarAction evt, string eventCategory)
        {
            string eventSummary = string.Empty;
            return evt.Filter(eventCategory, eventSummary);
        }

        /// <summary>
        /// Here this is the filter, and the arguments are the candidate's categories and summary. A
        /// filter without categories only checks summary words. A null candidate category list
        /// never matches. The first category pair that is equal after trimming and lowercasing
        /// hands the decision to FindIn.
        /// </summary>
        public bool Filter(string eventCategory, string eventSummary)
        {
            if (this.categories == null || this.categories == "")
                return this.FindIn(eventSummary);

            if (eventCategory != null)
            {

                string[] categoryList = eventCategory.Split(',');
                string[] evtCategoryList;
                string evtCategory;
                string category;

                

                for (int i = 0; i < categoryList.Length; i++)
                {
                    category = categoryList[i];

                    evtCategoryList = this.categories.Split(',');
                    for (int j = 0; j < evtCategoryList.Length; j++)
                    {
                        evtCategory = evtCategoryList[j];
                        // Spaces around the commas are ignored, so "a, b" matches "b".
                        if (category.Trim().ToLower() == evtCategory.Trim().ToLower())
                        {
                            return this.FindIn(eventSummary);
                        }
                    }

                }
            }
            return false;

        }

    }

    /// <summary>
    /// Task and Event mark new items that Execute adds. TaskList and EventList mark items read from
    /// files that Execute deletes. Sum only changes the caption label.
    /// </summary>
    public enum EventType
    {
        Task,
        Event,
        Sum,
        TaskList,
        EventList,
    }
}
