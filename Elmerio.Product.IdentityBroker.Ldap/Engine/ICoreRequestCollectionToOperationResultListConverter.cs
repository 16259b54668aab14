using System.Collections.Generic;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>Turns handled operations into the failures of an update response.</summary>
    public interface ICoreRequestCollectionToOperationResultListConverter : IValueAdapter<IRfcBulkUpdateResponseOperationResultList, IEnumerable<RequestHandlers.IHandleRequestCoreRequest>>
    {
    }
}
