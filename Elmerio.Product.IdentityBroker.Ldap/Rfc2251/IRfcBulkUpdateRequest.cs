namespace Elmerio.Product.IdentityBroker
{
    /// <summary>LBURP update request.</summary>
    public interface IRfcBulkUpdateRequest : IQueuableBulkRequest
    {
        /// <summary>The decoded request value.</summary>
        new Rfc4373.RfcBulkUpdateRequestContent Content { get; }
    }
}
