/*
 * Checks how typed calendar commands are parsed and answered. Some tests call ParseString directly
 * and compare the resulting action's type, text fields and times. Others write ics files and run
 * queries through Type, then check the returned entries, captions or the rewritten file.
 */
using System;
using System.IO;
using System.Linq;
using Calendar.Actions;
using Calendar.Lists;
using Xunit;

namespace Calendar.Tests
{
    public class RuleTests : CalendarTestBase
    {
        [Fact]
        public void ParseStringReadsTheFieldsOfEachKeyword()
        {
            CalendarList list = new CalendarList(plugin);
            DateTime march1 = new DateTime(year, 3, 1), march5 = new DateTime(year, 3, 5), march10 = new DateTime(year, 3, 10);

            // "5.3." is read as day then month, so March 5. A start time with no end gives a
            // one-hour event (14:00 to 15:00). Both +work and +home are joined as "work, home",
            // and the text after | becomes the description.
            CalendarAction talk = list.ParseString(" talk 5.3. 14:00 @hall !home +work +home |slides, notes");
            Assert.Equal(new object[] { EventType.Event, "talk", "hall", "home", "work, home", "slides, notes", march5.AddHours(14), march5.AddHours(15) },
                new object[] { talk.type, talk.summary, talk.location, talk.calendar, talk.categories, talk.description, talk.start, talk.end });

            CalendarAction party = list.ParseString(" party 5.3.");
            // A date with no time gives an all-day span, from March 5 to March 6.
            Assert.Equal(new[] { march5, march5.AddDays(1) }, new[] { party.start, party.end });

            CalendarAction task = list.ParseString(" todo buy milk 5.3. 18:00");
            Assert.Equal(new object[] { EventType.Task, "buy milk", false, march5.AddHours(18) }, new object[] { task.type, task.summary, task.startIsSet, task.end });

            CalendarAction sum = list.ParseString(" sum 1.3. 10.3.");
            Assert.Equal(new object[] { EventType.Sum, march1, march10 }, new object[] { sum.type, sum.start, sum.end });

            CalendarAction events = list.ParseString(" events 1.3. 10.3.");
            Assert.Equal(new object[] { EventType.EventList, march1, march10 }, new object[] { events.type, events.start, events.end });

            CalendarAction tasks = list.ParseString(" todos");
            // A list command with no dates leaves both start and end unset.
            Assert.Equal(new object[] { EventType.TaskList, false, false }, new object[] { tasks.type, tasks.startIsSet, tasks.endIsSet });

            Assert.Null(list.ParseString("   "));
        }

        [Fact]
        public void CalendarWhoseFirstComponentComesFirstIsRepairedAndRead()
        {
            // The VEVENT follows BEGIN:VCALENDAR directly, with no X-WR-CALNAME or METHOD line
            // before it.
            File.WriteAllText(Ics("work"), "BEGIN:VCALENDAR\r\n" + Event("lunch", "0305T1200", "0305T1300", "work") + "END:VCALENDAR\r\n");

            Assert.Equal("lunch", Type("cal events").Cast<CalendarAction>().Single().summary);
            // Carriage returns are stripped so the comparison ignores line endings.
            Assert.StartsWith("BEGIN:VCALENDAR\nX-WR-CALNAME:work\nMETHOD:PUBLISH\nBEGIN:VEVENT\n", File.ReadAllText(Ics("work")).Replace("\r", ""));
        }

        [Fact]
        public void OnlyCalTypedGivesNoResult()
        {
            Assert.Empty(Type("cal"));
            // Trailing spaces after cal still give an empty result.
            Assert.Empty(Type("cal   "));
        }

        [Fact]
        public void SecondCategoryOfAnEntryIsMatched()
        {
            Enter(Type("cal review 5.3. 10:00 +work +home").Single());

            // The filter +home must match even though home was the entry's second category.
            Assert.Equal("review", Type("cal events +home 1.3. 10.3.").Cast<CalendarAction>().Single().summary);
        }

        [Fact]
        public void SumShowsMinutesWithTwoDigits()
        {
            Write("work", Event("a", "0302T0900", "0302T1000", "work"), Event("b", "0303T0900", "0303T1005", "work"));

            // The two events last 60 and 65 minutes, so the sum is 125 minutes, shown as 2:05.
            Assert.Contains("Sum:<b> 2:05 ", Type("cal sum 1.3. 10.3.").Single().CaptionRaw);
        }
    }
}
