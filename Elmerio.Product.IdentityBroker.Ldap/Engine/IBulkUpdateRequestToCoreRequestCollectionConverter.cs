using System.Collections.Generic;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>Turns a bulk update into its operations.</summary>
    public interface IBulkUpdateRequestToCoreRequestCollectionConverter : IValueAdapter<IEnumerable<RequestHandlers.IHandleRequestCoreRequest>, IRfcBulkUpdateRequest>
    {
    }
}
