/*
 * Names the four kinds of schedule occurrence, numbered from zero in declaration order.
 */
namespace Elmerio.EventBroker.Web
{
    public enum BaseOccurenceOptions
    {
        RecurringTimeSpan,
        OnceOff,
        DailyAtTimeFromDate,
        WeeklyOnDayAtTimeFromDate,
    }
}
