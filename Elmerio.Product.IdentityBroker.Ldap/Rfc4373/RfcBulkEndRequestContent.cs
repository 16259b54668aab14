namespace Elmerio.Product.IdentityBroker.Rfc4373
{
    /// <summary>EndLBURPRequestValue ::= SEQUENCE { sequenceNumber INTEGER }.</summary>
    public class RfcBulkEndRequestContent : IRfcBulkRequestContent
    {
        /// <summary>Creates the value.</summary>
        public RfcBulkEndRequestContent(int sequenceNumber)
        {
            SequenceNumber = sequenceNumber;
        }

        /// <inheritdoc />
        public int SequenceNumber { get; private set; }
    }
}
