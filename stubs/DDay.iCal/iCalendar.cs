// Stand-in for the DDay.iCal library (iCalendar, RFC 5545), written from the plug-in's calls: it
// reads a VCALENDAR into components and content lines and keeps whatever it does not model.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using DDay.iCal.Components;

namespace DDay.iCal
{
    public class iCalendar : CalendarComponent, IDisposable
    {
        #region Variables

        // NAME, then ;PARAM=value[,value] with quoted values allowed, then :VALUE.
        private static readonly Regex contentLine = new Regex(
            "^([A-Za-z0-9-]+)((?:;[A-Za-z0-9-]+=(?:\"[^\"]*\"|[^\";:,]*)(?:,(?:\"[^\"]*\"|[^\";:,]*))*)*):(.*)$");

        #endregion

        public iCalendar() : base("VCALENDAR")
        {
        }//end constructor

        /// <summary>
        /// Reads one VCALENDAR. Throws on a line that is not a content line, on BEGIN/END that do
        /// not pair, and on a component that comes before any calendar property.
        /// </summary>
        public static iCalendar LoadFromFile(string path)
        {
            string text = Regex.Replace(File.ReadAllText(path), "\r?\n[ \t]", "");
            Stack<CalendarComponent> open = new Stack<CalendarComponent>();
            iCalendar calendar = null;

            foreach (string raw in text.Split('\n'))
            {
                string line = raw.TrimEnd('\r');
                if (line.Length == 0)
                    continue;

                Match m = contentLine.Match(line);
                if (!m.Success || (calendar != null && open.Count == 0))
                    throw new FormatException("Not an iCalendar content line: " + line);

                string name = m.Groups[1].Value.ToUpperInvariant();
                string value = m.Groups[3].Value;
                if (name == "BEGIN")
                {
                    CalendarComponent c = Create(value, open.Count == 0);
                    if (open.Count == 0)
                    {
                        calendar = c as iCalendar;
                        if (calendar == null)
                            throw new FormatException("The file does not begin with a VCALENDAR");
                    }
                    else
                    {
                        if (open.Peek() == calendar && !calendar.Children.OfType<ContentLine>().Any())
                            throw new FormatException("A component comes before any calendar property");
                        open.Peek().Children.Add(c);
                    }
                    open.Push(c);
                }
                else if (open.Count == 0)
                {
                    throw new FormatException("A property stands outside the VCALENDAR: " + line);
                }
                else if (name == "END")
                {
                    if (!open.Pop().Name.Equals(value, StringComparison.OrdinalIgnoreCase))
                        throw new FormatException("END does not match its BEGIN: " + line);
                }
                else
                {
                    open.Peek().Children.Add(new ContentLine(m.Groups[1].Value, m.Groups[2].Value, value));
                }
            }

            if (calendar == null || open.Count > 0)
                throw new FormatException("The file holds no complete VCALENDAR");
            return calendar;
        }

        private static CalendarComponent Create(string name, bool outermost)
        {
            string upper = name.ToUpperInvariant();
            if (outermost)
                return upper == "VCALENDAR" ? new iCalendar() : null;
            if (upper == "VEVENT")
                return new Event();
            if (upper == "VTODO")
                return new Todo();
            return new CalendarComponent(name);
        }

        /// <summary>
        /// Adds a new event or task with a new UID to the calendar.
        /// </summary>
        public T Create<T>() where T : CalendarComponent, new()
        {
            T component = new T();
            component.Set("UID", Guid.NewGuid().ToString());
            Children.Add(component);
            return component;
        }

        public List<Event> Events
        {
            get { return Children.OfType<Event>().ToList(); }
        }

        public List<Todo> Todos
        {
            get { return Children.OfType<Todo>().ToList(); }
        }

        public void RemoveChild(CalendarComponent component)
        {
            Children.Remove(component);
        }

        public void Dispose()
        {
            Children.Clear();
        }
    }
}
