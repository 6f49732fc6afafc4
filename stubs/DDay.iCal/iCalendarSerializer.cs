// Stand-in for the DDay.iCal library's serializer: writes a calendar as RFC 5545 text, lines
// folded at 75 octets and ended by CRLF.
using System.IO;
using System.Text;
using DDay.iCal.Components;

namespace DDay.iCal.Serialization
{
    public class iCalendarSerializer
    {
        private iCalendar iCal;

        public iCalendarSerializer(iCalendar iCal)
        {
            this.iCal = iCal;
        }//end constructor

        /// <summary>
        /// Writes the calendar to the file, adding VERSION:2.0 and a PRODID where it lacks them.
        /// </summary>
        public void Serialize(string path)
        {
            if (iCal.Find("PRODID") == null)
                iCal.Children.Insert(0, new ContentLine("PRODID", "", "-//Calendar plug-in//DDay.iCal stand-in//EN"));
            if (iCal.Find("VERSION") == null)
                iCal.Children.Insert(0, new ContentLine("VERSION", "", "2.0"));

            StringBuilder text = new StringBuilder();
            Write(text, iCal);
            File.WriteAllText(path, text.ToString(), new UTF8Encoding(false));
        }

        private void Write(StringBuilder text, CalendarComponent component)
        {
            Fold(text, "BEGIN:" + component.Name);
            foreach (object child in component.Children)
            {
                ContentLine line = child as ContentLine;
                if (line != null)
                    Fold(text, line.Name + line.Parameters + ":" + line.Value);
                else
                    Write(text, (CalendarComponent)child);
            }
            Fold(text, "END:" + component.Name);
        }

        /// <summary>
        /// Breaks the line before any character that would take it past 75 octets; each
        /// continuation starts with a space.
        /// </summary>
        private void Fold(StringBuilder text, string line)
        {
            int octets = 0;
            for (int i = 0; i < line.Length; i++)
            {
                string character = (char.IsHighSurrogate(line[i]) && i + 1 < line.Length) ? line.Substring(i++, 2) : line[i].ToString();
                int length = Encoding.UTF8.GetByteCount(character);
                if (octets + length > 75)
                {
                    text.Append("\r\n ");
                    octets = 1;
                }
                text.Append(character);
                octets += length;
            }
            text.Append("\r\n");
        }
    }
}
