/*
 * Carries the id of the operation list to copy, its current name and the name for the copy.
 */
namespace Elmerio.EventBroker.Web
{
    public interface ICopyOperationListViewInformation
    {
        string OperationListToCopyId { get; set; }

        string SourceOperationListName { get; set; }

        string NewOperationListName { get; set; }
    }
}
