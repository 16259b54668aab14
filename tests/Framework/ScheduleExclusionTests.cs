/*
 * Round-trips a schedule form through three adapters. The create-schedule adapter turns the form
 * into timing information, a second adapter turns that into the API schedule, and a third builds
 * an edit form back from the schedule. Day, daily-time and dates exclusions are all set, and the
 * asserts check that each kind survives both directions and shows up in the display HTML.
 */
using System;
using System.Collections.Generic;
using Xunit;
using ZenmeDor.Web;

namespace Security.Tests.Framework
{
    /// <summary>
    /// The exclusions of a schedule form, kept through the API schedule and back into the edit form.
    /// </summary>
    public class ScheduleExclusionTests
    {
        [Fact]
        public void ExclusionsOfAFormSurviveTheApiScheduleAndTheEditForm()
        {
            var form = new CreateScheduleViewInformation { BaseOccurrenceType = BaseOccurrenceOptions.DailyAtTimeFromDate };
            form.DailyAtTimeFromDateViewInformation = new DailyAtTimeFromDateViewInformation { Time = "02:00", NumberOfDays = "1", StartFromDate = "2030-01-01" };
            form.DayExclusionViewInformation = new DayExclusionViewInformation { Selected = true, DaysToExclude = new List<DayOfWeek> { DayOfWeek.Sunday } };
            form.EachDailyExclusionViewInformation.Add(new DailyExclusionViewInformation { StartTime = "01:00", EndTime = "03:00", DaysExclusionApplies = new List<DayOfWeek> { DayOfWeek.Monday } });
            form.EachDailyExclusionViewInformation.Add(new DailyExclusionViewInformation { StartTime = "05:00", EndTime = "06:00" });
            // Marks the second daily exclusion, at index 1, as hidden. Only the first reaches the
            // schedule, which is why the single-element asserts hold.
            form.HiddenDailyTimings = new[] { 1 };
            form.EachDatesExclusionViewInformation.Add(new DatesExclusionViewInformation { StartDate = "2030-12-24", EndDate = "2030-12-26" });

            // The transforms run inner first: form to timing information, then timing information
            // to the API schedule.
            var schedule = new ScheduleTimingInformationTwoWayAdapter().Transform(new CreateScheduleViewTwoWayAdapter<CreateScheduleViewInformation>().Transform(form));
            var edit = new CreateScheduleTimingToViewInformationTwoWayAdapter<CreateScheduleViewInformation>().Transform(schedule);

            Assert.Equal(DayOfWeek.Sunday, Assert.Single(schedule.DayExclusions));
            // Daily exclusion times are stored as ticks, so a start of one o'clock becomes one
            // hour's worth of ticks.
            Assert.Equal(TimeSpan.FromHours(1).Ticks, Assert.Single(schedule.DailyExclusions).StartTimeTicks);
            Assert.Equal("2030-12-24", Assert.Single(schedule.DatesExclusions).StartDate);
            Assert.True(edit.EditMode);
            Assert.True(edit.DayExclusionViewInformation.Selected);
            // Times come back into the edit form with a seconds part, so three o'clock reads as
            // hours, minutes and seconds.
            Assert.Equal("03:00:00", Assert.Single(edit.EachDailyExclusionViewInformation).EndTime);
            Assert.Equal("2030-12-26", Assert.Single(edit.EachDatesExclusionViewInformation).EndDate);
            // The display adapter renders the schedule as HTML that includes a section for the
            // dates exclusions.
            Assert.Contains("Dates Exclusion Periods", new ScheduleTimingInformationToDisplayAdapter().Transform(schedule).ToHtmlString());
        }
    }
}
