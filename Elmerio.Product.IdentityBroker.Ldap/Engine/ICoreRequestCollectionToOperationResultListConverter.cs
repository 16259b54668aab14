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
    /// <summary>Turns handled operations into the failures of an update response.</summary>
    public interface ICoreRequestCollectionToOperationResultListConverter : IValueAdapter<IRfcBulkUpdateResponseOperationResultList, IEnumerable<RequestHandlers.IHandleRequestCoreRequest>>
    {
    }
}
