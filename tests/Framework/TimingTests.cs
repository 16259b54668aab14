/*
 * Builds each timing kind from XML through the timing generator, plus some kinds through their
 * constructors, and checks NextRun, CheckDue, TimingExpired and the display text. Because the
 * schedules are anchored in 2020 but evaluated now, the checks test the spacing of runs and their
 * range from the current UTC time rather than exact dates. Decorators wrap an inner timing given
 * either as a child Timing element or as a constructor argument. Invalid configurations surface as
 * ElmerioConfigurationException with the offending values in the message.
 */
using System;
using System.Xml.Linq;
using Elmerio.Product.EventBroker;
using Xunit;
using ZenmeDor.Extension;

namespace Security.Tests.Framework
{
    /// <summary>
    /// Each timing kind read from its XML by the timing generator, checked for its next occurrence.
    /// </summary>
    public class TimingTests
    {
        /// <summary>
        /// The date that the startFrom attributes in the daily test refer to.
        /// </summary>
        private static readonly DateTime Start = new DateTime(2020, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        private static ITiming Create(string xml)
        {
            return new TimingGenerator().CreateComponent(XElement.Parse(xml));
        }

        [Fact]
        public void DailyRunsEveryNthDayFromItsStartAtTheTimeOfDay()
        {
            // This timing runs every third day from 2020-01-01 at 09:30. The next run must fall a
            // multiple of 3 days after that start and at most 3 days from now.
            ITiming timing = Create("<Timing name='Daily' id='" + Guid.NewGuid() + "' timeOfDay='09:30:00' numberOfDays='3' startFrom='2020-01-01T00:00:00'/>");

            Assert.Equal(new TimeSpan(9, 30, 0), timing.NextRun.TimeOfDay);
            Assert.Equal(0, (timing.NextRun.Date - Start.Date).Days % 3);
            Assert.InRange(timing.NextRun - DateTime.UtcNow, TimeSpan.Zero, TimeSpan.FromDays(3));
            // A timing created just now whose next run lies ahead is not yet due.
            Assert.False(timing.CheckDue());
        }

        [Fact]
        public void DailyAtMidnightRunsAtTheStartOfADay()
        {
            ITiming timing = Create("<Timing name='Daily' id='" + Guid.NewGuid() + "' timeOfDay='00:00:00' numberOfDays='1'/>");

            // A midnight time of day stays at zero; with no startFrom, the next run falls within
            // one day.
            Assert.Equal(TimeSpan.Zero, timing.NextRun.TimeOfDay);
            Assert.InRange(timing.NextRun - DateTime.UtcNow, TimeSpan.Zero, TimeSpan.FromDays(1));
        }

        [Fact]
        public void WeeklyRunsOnItsDayEveryNthWeek()
        {
            ITiming timing = Create("<Timing name='Weekly' id='" + Guid.NewGuid() + "' dayOfWeek='Friday' timeOfDay='18:00:00' numberOfWeeks='2' startFrom='2020-01-01T00:00:00'/>");

            Assert.Equal(DayOfWeek.Friday, timing.NextRun.DayOfWeek);
            Assert.Equal(new TimeSpan(18, 0, 0), timing.NextRun.TimeOfDay);
            // 2020-01-03 is the first Friday on or after the start, so two-weekly runs fall a
            // multiple of 14 days after it, for example 2020-01-17 and 2020-01-31.
            Assert.Equal(0, (timing.NextRun.Date - new DateTime(2020, 1, 3)).Days % 14);
            Assert.InRange(timing.NextRun - DateTime.UtcNow, TimeSpan.Zero, TimeSpan.FromDays(14));
        }

        [Fact]
        public void RecurringTimespanKeepsThePhaseOfItsStart()
        {
            // The span is given in ticks of ten minutes. A start at 00:07 puts every run at a
            // minute ending in 7, such as 00:07, 00:17 and 00:27.
            ITiming timing = Create("<Timing name='RecurringTimespan' id='" + Guid.NewGuid() + "' startFromDate='2020-01-01T00:07:00'><Timespan value='" + TimeSpan.FromMinutes(10).Ticks + "'/></Timing>");

            Assert.Equal(7, timing.NextRun.Minute % 10);
            Assert.InRange(timing.NextRun - DateTime.UtcNow, TimeSpan.Zero, TimeSpan.FromMinutes(10));
            // The display text shows the interval in TimeSpan format.
            Assert.Contains("00:10:00", timing.DisplayValue());
        }

        [Fact]
        public void HourlyRunsAtItsOffsetPastTheHour()
        {
            ITiming timing = Create("<Timing name='Hourly' id='" + Guid.NewGuid() + "' offset='00:15:00' startFrom='2020-01-01T00:00:00'/>");

            // The offset of 15 minutes places every run at minute 15 of an hour, at most one hour
            // away.
            Assert.Equal(15, timing.NextRun.Minute);
            Assert.InRange(timing.NextRun - DateTime.UtcNow, TimeSpan.Zero, TimeSpan.FromHours(1));
        }

        [Fact]
        public void OnceOffIsDueOnceAfterItsTimeThenExpires()
        {
            ITiming past = Create("<Timing name='OnceOff' id='" + Guid.NewGuid() + "' startFrom='2020-01-01T00:00:00'/>");
            ITiming future = Create("<Timing name='OnceOff' id='" + Guid.NewGuid() + "' startFrom='2100-01-01T00:00:00'/>");

            // A once-off time that has already passed is due on its first check only; after that,
            // the timing reports itself expired.
            Assert.True(past.CheckDue());
            Assert.False(past.CheckDue());
            Assert.True(past.TimingExpired);
            // A future once-off keeps its exact time as NextRun and is not yet due.
            Assert.Equal(new DateTime(2100, 1, 1), future.NextRun);
            Assert.False(future.CheckDue());
        }

        [Fact]
        public void ImmediateIsDueOnItsFirstCheckOnly()
        {
            // Built directly, because this kind takes only an id.
            ITiming timing = new ImmediateTiming(Guid.NewGuid());

            Assert.True(timing.CheckDue());
            Assert.False(timing.CheckDue());
            // After its single due check, NextRun reads DateTime.MaxValue.
            Assert.Equal(DateTime.MaxValue, timing.NextRun);
        }

        [Fact]
        public void NeverIsNeverDue()
        {
            ITiming timing = Create("<Timing name='Never' id='" + Guid.NewGuid() + "'/>");

            Assert.False(timing.CheckDue());
        }

        [Fact]
        public void DayExclusionMovesTheNextRunPastExcludedDays()
        {
            // The inner daily timing runs at 00:00:01, so its own next run is normally tomorrow;
            // excluding tomorrow's weekday should push the run past that day.
            DayOfWeek tomorrow = DateTime.UtcNow.AddDays(1).DayOfWeek;
            ITiming timing = Create("<Timing name='DayExclusion' id='" + Guid.NewGuid() + "' daysToExclude='" + tomorrow + "'>"
                                    + "<Timing name='Daily' id='" + Guid.NewGuid() + "' timeOfDay='00:00:01' numberOfDays='1'/></Timing>");

            Assert.NotEqual(tomorrow, timing.NextRun.DayOfWeek);
            Assert.True(timing.NextRun > DateTime.UtcNow);
        }

        [Fact]
        public void DailyExclusionLimitedToADayLeavesTheOtherDaysBesideAPeriodOfEveryDay()
        {
            // A timing that runs daily at 10:00 every day.
            var daily = new DailyTiming(Guid.NewGuid(), TimeSpan.FromHours(10), 1, false);
            // The 01:00–02:00 period applies on no days. The 09:00–11:00 period covers 10:00 but
            // only on the weekday after the next run, so neither period should move the next run.
            var periods = new[]
            {
                new DailyExclusionPeriod { StartTime = TimeSpan.FromHours(1), FinishTime = TimeSpan.FromHours(2), DaysExclusionApplies = new DayOfWeek[0] },
                new DailyExclusionPeriod { StartTime = TimeSpan.FromHours(9), FinishTime = TimeSpan.FromHours(11), DaysExclusionApplies = new[] { daily.NextRun.AddDays(1).DayOfWeek } },
            };

            Assert.Equal(daily.NextRun, new DailyExclusionTimingDecorator(Guid.NewGuid(), periods, daily, false).NextRun);
        }

        [Fact]
        public void ExpiredTimingIsNeverDueAgain()
        {
            // This timing expires at a 2020 time that has already passed and wraps a one-second
            // recurring timing. The first check is not due and marks the timing expired.
            ITiming timing = Create("<Timing name='Expiry' id='" + Guid.NewGuid() + "' useLocal='false' expires='2020-01-01T00:00:00'>"
                                    + "<Timing name='RecurringTimespan' id='" + Guid.NewGuid() + "' startFromDate='2020-01-01T00:00:00'><Timespan value='" + TimeSpan.FromSeconds(1).Ticks + "'/></Timing></Timing>");

            Assert.False(timing.CheckDue());
            Assert.True(timing.TimingExpired);
        }
        [Fact]
        public void EachDecoratorDisplaysItselfBelowTheTimingItDecorates()
        {
            // A Never timing is the inner timing for all five decorators, so each decorator's
            // display should contain its text.
            var never = new NeverTiming(Guid.NewGuid());
            var days = new[] { DayOfWeek.Saturday, DayOfWeek.Sunday };
            var decorators = new ITiming[]
            {
                new DayExclusionTimingDecorator(Guid.NewGuid(), days, never, false),
                new DayInclusionTimingDecorator(Guid.NewGuid(), days, never, false),
                new ExpiryTimingDecorator(Guid.NewGuid(), new DateTime(2030, 1, 1), never, false),
                new DatesExclusionTimingDecorator(Guid.NewGuid(), new[] { new ZenmeDor.DatesExclusionPeriod { StartDate = new DateTime(2030, 1, 1), EndDate = new DateTime(2030, 1, 2) } }, never, false),
                new DailyExclusionTimingDecorator(Guid.NewGuid(), new[] { new DailyExclusionPeriod { StartTime = TimeSpan.FromHours(8), FinishTime = TimeSpan.FromHours(17), DaysExclusionApplies = days } }, never, false),
            };

            Assert.All(decorators, decorator => Assert.Contains(never.DisplayValue(), decorator.DisplayValue()));
            // The day exclusion ends its display with the day names joined by commas; the daily
            // exclusion shows its period as start - end.
            Assert.EndsWith("Saturday,Sunday", decorators[0].DisplayValue());
            Assert.Contains("08:00:00 - 17:00:00", decorators[4].DisplayValue());
        }

        [Fact]
        public void OverlappingDailyExclusionPeriodsAreNamedInTheError()
        {
            // The two periods overlap between 10:00 and 12:00, and the error must name both in
            // start - end form.
            var error = Assert.Throws<ElmerioConfigurationException>(() => Create("<Timing name='DailyExclusion' id='" + Guid.NewGuid() + "'><ExclusionPeriods>"
                + "<ExclusionPeriod start='08:00:00' end='12:00:00'/><ExclusionPeriod start='10:00:00' end='14:00:00'/></ExclusionPeriods>"
                + "<Timing name='Never' id='" + Guid.NewGuid() + "'/></Timing>"));

            Assert.Contains("08:00:00 - 12:00:00", error.Message);
            Assert.Contains("10:00:00 - 14:00:00", error.Message);
        }

        [Fact]
        public void DecoratorOfItsOwnKindIsAConfigurationError()
        {
            string inner = "<Timing name='DayExclusion' id='" + Guid.NewGuid() + "' daysToExclude='Monday'><Timing name='Never' id='" + Guid.NewGuid() + "'/></Timing>";

            // A day exclusion whose inner timing is another day exclusion is rejected, and the
            // message names that kind.
            var error = Assert.Throws<ElmerioConfigurationException>(() => Create("<Timing name='DayExclusion' id='" + Guid.NewGuid() + "' daysToExclude='Sunday'>" + inner + "</Timing>"));

            Assert.Contains("DayExclusion", error.Message);
        }
    }
}
