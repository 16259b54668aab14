namespace Elmerio.Product.IdentityBroker.Rfc4373
{
    /// <summary>One operation of an LBURP update: SEQUENCE { updateOperation, controls [0] OPTIONAL }.</summary>
    public class RfcBulkUpdateOperation
    {
        private readonly IRfcRequest _Request;

        /// <summary>Creates the operation.</summary>
        public RfcBulkUpdateOperation(IRfcRequest request)
        {
            _Request = request;
        }

        /// <summary>The add, modify, delete or modify DN request.</summary>
        public IRfcRequest GetOperationRequest()
        {
            return _Request;
        }
    }
}
