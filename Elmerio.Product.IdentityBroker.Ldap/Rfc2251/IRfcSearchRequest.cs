using Elmerio.Product.IdentityBroker.Rfc2251;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>Search request.</summary>
    public interface IRfcSearchRequest : IRfcRequest
    {
        /// <summary>The base object.</summary>
        string BaseObject { get; }

        /// <summary>The scope.</summary>
        RfcSearchScope Scope { get; }
    }
}
