/*
 * Explicit values make None zero, so it is the default for any unset field.
 */
namespace Elmerio.EventBroker.Web
{
    public enum OperationListGroupInclusionType
    {
        None = 0,
        Normal = 1,
        Trigger = 2
    }
}
