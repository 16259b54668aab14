namespace Elmerio.Product.IdentityBroker
{
    /// <summary>A request of an LBURP transaction that is queued by sequence number.</summary>
    public interface IQueuableBulkRequest
    {
        /// <summary>The decoded request value.</summary>
        Rfc4373.IRfcBulkRequestContent Content { get; }
    }
}
