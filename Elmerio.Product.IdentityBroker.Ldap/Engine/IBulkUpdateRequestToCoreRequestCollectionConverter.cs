using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using ZenmeDor;
using ZenmeDor.IO;
using Elmerio.Product.IdentityBroker.Rfc2251;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>Turns a bulk update into its operations.</summary>
    public interface IBulkUpdateRequestToCoreRequestCollectionConverter : IValueAdapter<IEnumerable<RequestHandlers.IHandleRequestCoreRequest>, IRfcBulkUpdateRequest>
    {
    }
}
