/*
 * Drives the calendar plug-in the way the launcher does and checks the calendar files it leaves
 * behind: text goes to Search as if typed, a result is run as Enter runs it, and the .ics file is
 * then read back as text. Each test starts from the base class's "work" and "home" calendars in a
 * fresh temporary folder, rewriting one of them first where it needs content. The settings test
 * changes the shared settings instance and resets it when done.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Calendar.Actions;
using Calendar.Properties;
using Xunit;

namespace Calendar.Tests
{
    public class JobTests : CalendarTestBase
    {
        // What the plug-in does not model, and must keep: a time zone, an alarm, a recurrence, a task.
        private const string Kept =
            "BEGIN:VTIMEZONE\r\nTZID:Europe/Berlin\r\nBEGIN:STANDARD\r\nDTSTART:19701025T030000\r\nTZOFFSETFROM:+0200\r\n"
            + "TZOFFSETTO:+0100\r\nRRULE:FREQ=YEARLY;BYMONTH=10;BYDAY=-1SU\r\nEND:STANDARD\r\nEND:VTIMEZONE\r\n"
            + "BEGIN:VEVENT\r\nUID:alarm\r\nSUMMARY:dentist\\, early\r\nDTSTART;TZID=Europe/Berlin:20260310T080000\r\n"
            + "DTEND;TZID=Europe/Berlin:20260310T090000\r\nBEGIN:VALARM\r\nACTION:DISPLAY\r\nDESCRIPTION:Reminder\r\n"
            + "TRIGGER:-PT15M\r\nEND:VALARM\r\nEND:VEVENT\r\n"
            + "BEGIN:VEVENT\r\nUID:weekly\r\nSUMMARY:standup\r\nDTSTART;VALUE=DATE:20260302\r\nRRULE:FREQ=WEEKLY;BYDAY=MO\r\n"
            + "X-TEAM:core\r\nEND:VEVENT\r\n"
            + "BEGIN:VTODO\r\nUID:taxes\r\nSUMMARY:file taxes\r\nSTATUS:NEEDS-ACTION\r\nEND:VTODO\r\n";

        [Fact]
        public void AddEventWritesItsValuesAndKeepsTheRest()
        {
            // The returned text is the file before the plug-in touches it, so the check below can
            // compare the kept part byte for byte.
            string before = Write("home", Kept);

            // The markers in the expected lines show the split: "!home" picks the calendar, "@"
            // the location, "+" the category and "|" the description. With dates read as in
            // Germany, 5.3. is 5 March.
            Enter(Type("cal meeting 5.3. 14:00 @office !home +project |agenda").Single());

            string text = File.ReadAllText(Ics("home"));
            // Everything up to END:VCALENDAR must come back unchanged, with the escaped comma and
            // TZID parameters included, so the new event can only follow the kept components.
            Assert.StartsWith(before.Replace("END:VCALENDAR\r\n", ""), text);
            // No end was typed, yet DTEND is expected one hour after the 14:00 start.
            foreach (string line in new[] { "BEGIN:VEVENT", "SUMMARY:meeting", "LOCATION:office", "CATEGORIES:project",
                "DESCRIPTION:agenda", "DTSTART:" + year + "0305T140000", "DTEND:" + year + "0305T150000" })
                Assert.Contains(line + "\r\n", text);
        }

        [Fact]
        public void AddTaskWritesAnOpenTaskDueThatDay()
        {
            // No "!" calendar is given, and the task is expected in "work", the first configured
            // calendar.
            Enter(Type("cal todo buy milk 5.3.").Single());

            string text = File.ReadAllText(Ics("work"));
            foreach (string line in new[] { "BEGIN:VTODO", "SUMMARY:buy milk", "STATUS:NEEDS-ACTION", "DUE:" + year + "0305T000000" })
                Assert.Contains(line + "\r\n", text);
        }

        [Fact]
        public void SumTotalsTheTimeOfTheCategoryAskedFor()
        {
            // Category "work" covers a (1 h) and b (2 h), giving 3:00; c is in "home" and must not
            // count.
            Write("work", Event("a", "0302T0900", "0302T1000", "work"), Event("b", "0303T0900", "0303T1100", "work"),
                Event("c", "0304T0900", "0304T1000", "home"));

            Assert.Contains("Sum:<b> 3:00 ", Type("cal sum +work 1.3. 10.3.").Single().CaptionRaw);
            // Two times with no date are expected to end today, here at 8:00.
            Assert.Equal(DateTime.Today.AddHours(8), ((CalendarAction)Type("cal sum 7:00 8:00").Single()).end);
        }

        [Fact]
        public void ListEventsShowsThoseInRangeOfTheCategoryLatestFirst()
        {
            Write("work", Event("early", "0303T0900", "0303T1000", "work"), Event("late", "0305T0900", "0305T1000", "work"),
                Event("private", "0304T0900", "0304T1000", "home"), Event("after", "0320T0900", "0320T1000", "work"),
                Event("crossing", "0228T2200", "0301T0100", "work"));

            // "after" lies past 10.3. and "private" is in another category. "crossing" starts on
            // 28 Feb but ends inside the range, and it still counts. The order is by start: 5.3.,
            // 3.3., then 28.2.
            Assert.Equal(new[] { "late", "early", "crossing" },
                Type("cal events +work 1.3. 10.3.").Cast<CalendarAction>().Select(a => a.summary));
        }

        [Fact]
        public void ListTasksShowsOnlyOpenOnes()
        {
            Write("work", "BEGIN:VTODO\r\nUID:1\r\nSUMMARY:open\r\nSTATUS:NEEDS-ACTION\r\nEND:VTODO\r\n",
                "BEGIN:VTODO\r\nUID:2\r\nSUMMARY:done\r\nSTATUS:COMPLETED\r\nCOMPLETED:20260301T100000Z\r\nEND:VTODO\r\n",
                "BEGIN:VTODO\r\nUID:3\r\nEND:VTODO\r\n");

            // The completed task is left out, and the task with no SUMMARY shows as an empty
            // string. OrderBy makes the check independent of result order.
            Assert.Equal(new[] { "", "open" }, Type("cal todos").Cast<CalendarAction>().Select(a => a.summary).OrderBy(s => s));
        }

        [Fact]
        public void DeleteRemovesTheListedEventAndKeepsTheRest()
        {
            string lunch = Event("lunch", "0305T1200", "0305T1300", "work");
            string before = Write("work", Kept, lunch);

            Type("cal events lunch").Cast<CalendarAction>().Single().RemoveEvent();

            // The whole file must equal the original minus exactly the lunch block.
            Assert.Equal(before.Replace(lunch, ""), File.ReadAllText(Ics("work")));
        }

        [Fact]
        public void SettingsWindowShowsTheSettingsSavesOnOkAndKeepsThemOnCancel()
        {
            // As on a first start: the default calendars in use. Reset first saves every other
            // setting, since Mono's very first save writes values still at their defaults as empty.
            Settings.Default.Reset();
            Settings.Default.Calendars = null;
            Settings.Default.Save();
            Settings.Default.Reload();
            try
            {
                Form window = OpenSettings();
                DataGridView calendars = (DataGridView)window.Controls.Find("dataCalendars", true)[0];
                Assert.Equal("todo", window.Controls.Find("txtTask", true)[0].Text);
                // Row 1 of the default calendars is expected to be named "dallavel".
                Assert.Equal("dallavel", calendars.Rows[1].Cells[0].Value);
                window.Controls.Find("txtTask", true)[0].Text = "task";
                ((Button)window.Controls.Find("btnCancel", true)[0]).PerformClick();
                Assert.Equal("todo", Settings.Default.KeywordTask);

                window = OpenSettings();
                calendars = (DataGridView)window.Controls.Find("dataCalendars", true)[0];
                window.Controls.Find("txtTask", true)[0].Text = "task";
                calendars.Rows[1].Cells[1].Value = Ics("home");
                ((Button)window.Controls.Find("btnOk", true)[0]).PerformClick();
                // Reloading proves that OK saved the values to storage, not just in memory.
                Settings.Default.Reload();
                Assert.Equal("task", Settings.Default.KeywordTask);
                Assert.Equal("dallavel;" + Ics("home"), Settings.Default.Calendars[1]);
                // OK must also close the window.
                Assert.Empty(Application.OpenForms.OfType<CalendarSettings>());
            }
            finally
            {
                // Keeps the changed keyword and calendars from leaking into later tests.
                Settings.Default.Reset();
            }
        }

        private Form OpenSettings()
        {
            Assert.True(plugin.AdvConfig());
            // AdvConfig opens the window without blocking, so it is found among the open forms.
            // Single also checks that only one such window is open.
            return Application.OpenForms.OfType<CalendarSettings>().Single();
        }

        [Fact]
        public void InfoGivesTheNameAndTheVersionOfTheUpdateFile()
        {
            string[] info = plugin.GetGeneralInfo();

            Assert.Equal("Calendar plugin", info[0]);
            // The version comes from the .dcupdate file beside the plug-in's assembly.
            Assert.Equal("01.00.00", info[1]);
        }

        [Fact]
        public void UndefinedCalendarFailsOnAddingAndListsNothing()
        {
            CalendarAction meeting = (CalendarAction)Type("cal meeting !nosuch").Single();

            // Adding to a calendar that has no configured path throws, but listing it just gives
            // no results.
            Assert.Throws<RainlendarException>(() => meeting.AddEvent());
            Assert.Empty(Type("cal events !nosuch"));
        }
    }
}
