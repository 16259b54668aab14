namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The members of an ENUMERATED value that callers read.</summary>
    public interface IAsn1Enumerated
    {
        /// <summary>The value as an int.</summary>
        int IntValue();
    }
}
