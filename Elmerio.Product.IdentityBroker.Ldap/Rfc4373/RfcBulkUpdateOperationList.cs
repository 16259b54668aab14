/*
 * Holds the decoded operations of one bulk update request in the order they were read, and hands
 * the same list back as an enumerable.
 */
using System.Collections.Generic;

namespace Elmerio.Product.IdentityBroker.Rfc4373
{
    /// <summary>UpdateOperationList ::= SEQUENCE OF operation.</summary>
    public class RfcBulkUpdateOperationList
    {
        private readonly IList<RfcBulkUpdateOperation> _Operations;

        /// <summary>Creates the list.</summary>
        public RfcBulkUpdateOperationList(IList<RfcBulkUpdateOperation> operations)
        {
            // The list passed in is kept as is, so GetOperations returns that same list object.
            _Operations = operations;
        }

        /// <summary>The operations in order.</summary>
        public IEnumerable<RfcBulkUpdateOperation> GetOperations()
        {
            return _Operations;
        }
    }
}
