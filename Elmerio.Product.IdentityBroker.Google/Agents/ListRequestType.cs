namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Whether a list request reads the whole customer account or one domain.
    /// </summary>
    public enum ListRequestType
    {
        /// <summary>Everything of the customer account.</summary>
        Customer = 0,

        /// <summary>Everything of the agent's domain.</summary>
        Domain,
    }
}
