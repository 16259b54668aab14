using Elmerio.Product.IdentityBroker.Rfc2251;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>SearchResultEntry.</summary>
    public interface IRfcSearchResultEntry
    {
        /// <summary>The entry's DN.</summary>
        string ObjectName { get; }

        /// <summary>Wraps the entry in an LDAPMessage.</summary>
        RfcLdapMessage WrapResult(int messageId);
    }
}
