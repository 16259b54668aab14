/*
 * Converts a schedule form's string fields into a timing object graph, and converts such a graph
 * back into form data. Going forward, the chosen base occurrence type selects one base timing
 * whose fields are parsed with DateTime, TimeSpan and Int32.Parse. Each selected exclusion or
 * expiry section then wraps it in a decorator, and expiry is always the outermost. Going back, the
 * decorator chain is unwrapped, each link is indexed by its exact runtime type, and per-type
 * adapters from ViewInformationAdapterDictionary rebuild the matching form section. Any unparsable
 * field throws from the parse call, and nothing catches it here.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ZenmeDor;
using ZenmeDor.Extension;

namespace Elmerio.EventBroker.Web
{
    public class CreateScheduleViewTwoWayAdapter : IValueAdapter<ITiming, CreateScheduleViewInformation>,
                                                   IValueAdapter<CreateScheduleViewInformation, ITiming>
    {
        /// <summary>
        /// Every timing and decorator built here gets a fresh Guid. The key is replaced only at the
        /// end, and only when the form carries a non-empty TimingId.
        /// </summary>
        public ITiming Transform(CreateScheduleViewInformation sourceValue)
        {
            ITiming transformedTiming;
            switch (sourceValue.BaseOccurenceType)
            {
                case BaseOccurenceOptions.RecurringTimeSpan:
                    var recurringTimeSpanViewInformation = sourceValue.RecurringTimeSpanViewInformation;
                    // The start instant is the parsed date at midnight plus the parsed time of
                    // day. For example, StartFromTime "08:30" adds 8 hours 30 minutes to that
                    // date.
                    transformedTiming = new RecurringTimespanTiming(Guid.NewGuid(),
                                                                    TimeSpan.Parse(recurringTimeSpanViewInformation.RecurringTimeSpan),
                                                                    DateTime.Parse(recurringTimeSpanViewInformation.StartFromDate)
                                                                            .Add(TimeSpan.Parse(recurringTimeSpanViewInformation.StartFromTime)),
                                                                    true,
                                                                    true);
                    break;
                case BaseOccurenceOptions.OnceOff:
                    var onceOffViewInformation = sourceValue.OnceOffViewInformation;
                    transformedTiming = new OnceOffTiming(Guid.NewGuid(), DateTime.Parse(onceOffViewInformation.Date).Add(TimeSpan.Parse(onceOffViewInformation.Time)));
                    break;
                case BaseOccurenceOptions.DailyAtTimeFromDate:
                    var dailyAtTimeFromDateViewInformation = sourceValue.DailyAtTimeFromDateViewInformation;
                    transformedTiming = new DailyTiming(Guid.NewGuid(),
                                                        TimeSpan.Parse(dailyAtTimeFromDateViewInformation.Time),
                                                        Int32.Parse(dailyAtTimeFromDateViewInformation.NumberOfDays),
                                                        true,
                                                        DateTime.Parse(dailyAtTimeFromDateViewInformation.StartFromDate));
                    break;
                case BaseOccurenceOptions.WeeklyOnDayAtTimeFromDate:
                    var weeklyOnDayAtTimeFromDateViewInformation = sourceValue.WeeklyOnDayAtTimeFromDateViewInformation;
                    transformedTiming = new WeeklyTiming(Guid.NewGuid(),
                                                         weeklyOnDayAtTimeFromDateViewInformation.DayOfWeek,
                                                         TimeSpan.Parse(weeklyOnDayAtTimeFromDateViewInformation.Time),
                                                         Int32.Parse(weeklyOnDayAtTimeFromDateViewInformation.NumberOfWeeks),
                                                         true,
                                                         DateTime.Parse(weeklyOnDayAtTimeFromDateViewInformation.StartFromDate));
                    break;
                default:
                    // Only the four base occurrence values are handled. Any other value, including
                    // an unset one, throws a plain Exception before any decorator is applied.
                    throw new Exception(OperationControllerResources.NoScheduleTransformationAvailableMessage);
            }

            // Each Add method wraps the current result, so the order of these checks fixes the
            // nesting: dates exclusion is innermost and expiry is outermost. Each section object
            // must be non-null, because its Selected flag is read even when the section is unused.
            if (sourceValue.DatesExclusionViewInformation.Selected)
                transformedTiming = AddDatesExclusionDecoration(sourceValue.DatesExclusionViewInformation, transformedTiming);
            if (sourceValue.DayExclusionViewInformation.Selected)
                transformedTiming = AddDayExclusionDecoration(sourceValue.DayExclusionViewInformation, transformedTiming);
            if(sourceValue.DailyExclusionViewInformation.Selected)
                transformedTiming = AddDailyExclusionDecoration(sourceValue.DailyExclusionViewInformation, transformedTiming);
            if (sourceValue.ExpiryTimingViewInformation.Selected)
                transformedTiming = AddExpiryDecoration(sourceValue.ExpiryTimingViewInformation, transformedTiming);

            // SetKey is called on the returned object, so with decorators present the form's id
            // lands on the outermost decorator, not on the base timing.
            if(sourceValue.TimingId != Guid.Empty)
                transformedTiming.SetKey(sourceValue.TimingId);

            return transformedTiming;
        }

        /// <summary>
        /// Rebuilds form data from a timing that may be wrapped in any number of decorators.
        /// </summary>
        public CreateScheduleViewInformation Transform(ITiming sourceValue)
        {
            var timings = new List<ITiming>();
            var timingViewInformation = new CreateScheduleViewInformation();

            timings.Add(sourceValue);
            // The chain is followed through each decorator's Timing until a non-decorator base
            // timing is reached, and every link goes into the list. For example, expiry over day
            // exclusion over weekly yields [expiry, day exclusion, weekly].
            while (sourceValue is TimingDecoratorBase)
            {
                var decorator = sourceValue as TimingDecoratorBase;
                sourceValue = decorator.Timing;
                timings.Add(sourceValue);
            }

            // Keys are exact runtime types. ToDictionary throws ArgumentException if the chain
            // holds two links of the same type, such as two expiry decorators.
            var timingsDictionary = timings.ToDictionary(timing => timing.GetType());
            ViewInformationAdapterDictionary viewAdapterDictionary = new ViewInformationAdapterDictionary();

            OnceOffViewInformation onceOff;
            // The chain holds a single base timing, so at most one of the four base checks
            // matches. If none does, BaseOccurenceType is left as the new object set it. On a
            // miss, the default instance returned through the out parameter is not assigned.
            if (TryGetTimingViewInformation(typeof(OnceOffTiming), timingsDictionary, viewAdapterDictionary, out onceOff))
            {
                timingViewInformation.OnceOffViewInformation = onceOff;
                timingViewInformation.BaseOccurenceType = BaseOccurenceOptions.OnceOff;
            }

            WeeklyOnDayAtTimeFromDateViewInformation weeklyAtDayAndTime;
            if (TryGetTimingViewInformation(typeof(WeeklyTiming), timingsDictionary, viewAdapterDictionary, out weeklyAtDayAndTime))
            {
                timingViewInformation.WeeklyOnDayAtTimeFromDateViewInformation = weeklyAtDayAndTime;
                timingViewInformation.BaseOccurenceType = BaseOccurenceOptions.WeeklyOnDayAtTimeFromDate;
            }

            RecurringTimeSpanViewInformation recurringTimeSpan;
            if (TryGetTimingViewInformation(typeof(RecurringTimespanTiming), timingsDictionary, viewAdapterDictionary, out recurringTimeSpan))
            {
                timingViewInformation.RecurringTimeSpanViewInformation = recurringTimeSpan;
                timingViewInformation.BaseOccurenceType = BaseOccurenceOptions.RecurringTimeSpan;
            }

            DailyAtTimeFromDateViewInformation dailyAtTimeFromDate;
            if (TryGetTimingViewInformation(typeof(DailyTiming), timingsDictionary, viewAdapterDictionary, out dailyAtTimeFromDate))
            {
                timingViewInformation.DailyAtTimeFromDateViewInformation = dailyAtTimeFromDate;
                timingViewInformation.BaseOccurenceType = BaseOccurenceOptions.DailyAtTimeFromDate;
            }

            ExpiryTimingViewInformation expiryTiming;
            if(TryGetTimingViewInformation(typeof(ExpiryTimingDecorator), timingsDictionary, viewAdapterDictionary, out expiryTiming))
            {
                timingViewInformation.ExpiryTimingViewInformation = expiryTiming;
                // Selected is set so that passing this result back through the forward Transform
                // adds the expiry decorator again. The three exclusion sections below follow the
                // same rule.
                timingViewInformation.ExpiryTimingViewInformation.Selected = true;
            }

            DailyExclusionViewInformation dailyExclusionViewInformation;
            if (TryGetTimingViewInformation(typeof(DailyExclusionTimingDecorator), timingsDictionary, viewAdapterDictionary, out dailyExclusionViewInformation))
            {
                timingViewInformation.DailyExclusionViewInformation = dailyExclusionViewInformation;
                timingViewInformation.DailyExclusionViewInformation.Selected = true;
            }

            DatesExclusionViewInformation datesExclusionViewInformation;
            if (TryGetTimingViewInformation(typeof (DatesExclusionTimingDecorator), timingsDictionary, viewAdapterDictionary, out datesExclusionViewInformation))
            {
                timingViewInformation.DatesExclusionViewInformation = datesExclusionViewInformation;
                timingViewInformation.DatesExclusionViewInformation.Selected = true;
            }

            DayExclusionViewInformation dayExclusionViewInformation;
            if (TryGetTimingViewInformation(typeof(DayExclusionTimingDecorator), timingsDictionary, viewAdapterDictionary, out dayExclusionViewInformation))
            {
                timingViewInformation.DayExclusionViewInformation = dayExclusionViewInformation;
                timingViewInformation.DayExclusionViewInformation.Selected = true;
            }

            return timingViewInformation;
        }

        /// <summary>
        /// Returns true only when the chain contains that exact type and the adapter dictionary has
        /// an adapter registered for it. The found link is then converted by that adapter and cast
        /// to TView.
        /// </summary>
        static bool TryGetTimingViewInformation<TView>(Type timingType, Dictionary<Type, ITiming> timingsDictionary, ViewInformationAdapterDictionary viewInformationAdapterDictionary, out TView viewToSet) where TView : class, ITimingViewInformation
        {
            ITiming timing;
            IValueAdapter<ITimingViewInformation, ITiming> valueAdapter;
            if (timingsDictionary.TryGetValue(timingType, out timing)
                && viewInformationAdapterDictionary.TryGetValue(timingType, out valueAdapter))
            {
                viewToSet = valueAdapter.Transform(timing) as TView;
                return true;
            }

            // On a miss, viewToSet is a new empty TView built through its parameterless
            // constructor, so it is never null on the false path.
            viewToSet = (TView)Activator.CreateInstance(typeof(TView));
            return false;
        }

        /// <summary>
        /// Expiry date and time are combined into one instant, in the same way as the base timings'
        /// start.
        /// </summary>
        static ITiming AddExpiryDecoration(ExpiryTimingViewInformation sourceValue, ITiming transformedTiming)
        {
            transformedTiming = new ExpiryTimingDecorator(Guid.NewGuid(),
                                                          DateTime.Parse(sourceValue.ExpiryDate).Add(TimeSpan.Parse(sourceValue.ExpiryTime)),
                                                          transformedTiming,
                                                          true);
            return transformedTiming;
        }

        static ITiming AddDailyExclusionDecoration(DailyExclusionViewInformation sourceValue, ITiming transformedTiming)
        {
            // The form describes a single period, so the decorator always receives a one-element
            // array. DaysExclusionApplies is passed through unchanged.
            transformedTiming = new DailyExclusionTimingDecorator(Guid.NewGuid(),
                                                                  new[]
                                                                      {
                                                                          new DailyExclusionPeriod()
                                                                              {
                                                                                  StartTime = TimeSpan.Parse(sourceValue.StartTime),
                                                                                  FinishTime = TimeSpan.Parse(sourceValue.EndTime),
                                                                                  DaysExclusionApplies = sourceValue.DaysExclusionApplies
                                                                              }
                                                                      },
                                                                  transformedTiming,
                                                                  true);

            return transformedTiming;
        }

        static ITiming AddDayExclusionDecoration(DayExclusionViewInformation sourceValue, ITiming transformedTiming)
        {
            // The form's DaysToExclude value is handed to the decorator as is.
            transformedTiming = new DayExclusionTimingDecorator(Guid.NewGuid(), sourceValue.DaysToExclude, transformedTiming, true);

            return transformedTiming;
        }

        static ITiming AddDatesExclusionDecoration(DatesExclusionViewInformation sourceValue, ITiming transformedTiming)
        {
            // Also a single period. Start and end are parsed as dates with no time added.
            transformedTiming = new DatesExclusionTimingDecorator(Guid.NewGuid(),
                                                                  new[]
                                                                      {
                                                                          new DatesExclusionPeriod
                                                                              {
                                                                                  StartDate = DateTime.Parse(sourceValue.StartDate),
                                                                                  EndDate = DateTime.Parse(sourceValue.EndDate)
                                                                              }
                                                                      },
                                                                  transformedTiming,
                                                                  true);

            return transformedTiming;
        }
    }
}
