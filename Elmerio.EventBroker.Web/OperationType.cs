/*
 * Separates ordinary operations from check operations, with the fixed values zero and one.
 */
namespace Elmerio.EventBroker.Web
{
    public enum OperationType
    {
        Operation = 0,
        CheckOperation = 1,
    }
}
