namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The failures reported by an LBURP update response.</summary>
    public interface IRfcBulkUpdateResponseOperationResultList
    {
        /// <summary>The number of results.</summary>
        int Count { get; }
    }
}
