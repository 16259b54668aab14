namespace Elmerio.Product.IdentityBroker
{
    /// <summary>One result of a search.</summary>
    public interface ISearchRequestItem
    {
        /// <summary>The entry to send.</summary>
        IRfcSearchResultEntry GetLDAPMessageFromItem();
    }
}
