/*
 * Schedule of an operation list, holding its timings in a dictionary.
 */
using ZenmeDor.Extension;

namespace Elmerio.Product.EventBroker
{
    public interface IOperationListSchedule
    {
        ITimingDictionary Timings { get; }
    }
}
