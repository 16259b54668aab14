/*
 * Holds an operation list's name and comment, plus its startup and missed-run flags.
 */
namespace Elmerio.EventBroker.Web
{
    public interface IOperationListViewInformation
    {
        string Name { get; set; }

        string Comment { get; set; }

        bool RunOnStartup { get; set; }

        bool QueueMissed { get; set; }
    }
}
