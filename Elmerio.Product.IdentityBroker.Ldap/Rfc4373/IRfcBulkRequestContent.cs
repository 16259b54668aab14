namespace Elmerio.Product.IdentityBroker.Rfc4373
{
    /// <summary>The decoded value of a queued LBURP request.</summary>
    public interface IRfcBulkRequestContent
    {
        /// <summary>The sequence number within the transaction.</summary>
        int SequenceNumber { get; }
    }
}
