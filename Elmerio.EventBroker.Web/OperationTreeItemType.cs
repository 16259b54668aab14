/*
 * Kinds of position an item can take in the operation tree.
 */
namespace Elmerio.EventBroker.Web
{
    public enum OperationTreeItemType
    {
        Child,
        Next,
        Root,
    }
}
