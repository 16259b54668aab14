/*
 * Window modes: NoFilter, which is the default, or a sliding date window.
 */
namespace Elmerio.Connect.Web
{
    public enum WindowType
    {
        NoFilter,
        SlidingDateWindow
    }
}
