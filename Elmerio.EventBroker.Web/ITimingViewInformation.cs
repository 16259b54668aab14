namespace Elmerio.EventBroker.Web
{
    /// <summary>
    /// Marks the form models of the schedule page that each stand for one timing or timing
    /// decorator.
    /// </summary>
    public interface ITimingViewInformation
    {
    }
}
