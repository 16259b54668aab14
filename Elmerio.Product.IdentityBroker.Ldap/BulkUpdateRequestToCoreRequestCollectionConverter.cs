/*
 * Turns a bulk update request into numbered core requests. It wraps at most the configured count
 * of operations, in order, and gives each the next position from a running counter.
 */
using System.Collections.Generic;
using System.Linq;
using ZenmeDor;
using Elmerio.Product.IdentityBroker.RequestHandlers;

namespace Elmerio.Product.IdentityBroker
{
    public class BulkUpdateRequestToCoreRequestCollectionConverter : IBulkUpdateRequestToCoreRequestCollectionConverter
    {
        private int _Position;
        private readonly int _ToCovert;

        public BulkUpdateRequestToCoreRequestCollectionConverter(int startPos, int toCovert)
        {
            _Position = startPos;
            _ToCovert = toCovert;
        }

        public IEnumerable<IHandleRequestCoreRequest> Transform(IRfcBulkUpdateRequest bulkRequest)
        {
            return bulkRequest.Content.OperationList.GetOperations()
                .Take(_ToCovert)
                .Select(innerRequest =>
                {
                    // The counter advances as the lazy sequence is enumerated and stays on the
                    // instance. With startPos 5 and toCovert 3 the positions are 5, 6 and 7, and a
                    // second enumeration continues from 8.
                    return new HandleRequestCoreRequest(_Position++, (innerRequest.GetOperationRequest()));
                });
        }
    }
}
