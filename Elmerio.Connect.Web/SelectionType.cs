/*
 * Two selection modes: First, which is the default, or Priority.
 */
namespace Elmerio.Connect.Web
{
    public enum SelectionType
    {
        First,
        Priority
    }
}
