/*
 * Pairs the sequence number of an LBURP update request with its operation list; both are set once
 * in the constructor and are read-only afterwards because their setters are private.
 */
namespace Elmerio.Product.IdentityBroker.Rfc4373
{
    /// <summary>LBURPUpdateRequestValue ::= SEQUENCE { sequenceNumber INTEGER, updateOperationList }.</summary>
    public class RfcBulkUpdateRequestContent : IRfcBulkRequestContent
    {
        /// <summary>Creates the value.</summary>
        public RfcBulkUpdateRequestContent(int sequenceNumber, RfcBulkUpdateOperationList operationList)
        {
            // There is no range check, so a zero or negative sequence number is stored as given.
            SequenceNumber = sequenceNumber;
            OperationList = operationList;
        }

        /// <inheritdoc />
        public int SequenceNumber { get; private set; }

        /// <summary>The operations.</summary>
        public RfcBulkUpdateOperationList OperationList { get; private set; }
    }
}
