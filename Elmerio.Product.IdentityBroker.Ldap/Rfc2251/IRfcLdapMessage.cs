using ZenmeDor.IO;
using Elmerio.Product.IdentityBroker.Rfc2251;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// A decoded or outgoing LDAPMessage.
    /// </summary>
    public interface IRfcLdapMessage
    {
        /// <summary>The message id.</summary>
        int MessageId { get; }

        /// <summary>The DN the request targets, or null where it has none or it does not parse.</summary>
        DistinguishedName RequestDN { get; }

        /// <summary>The controls sent with the message.</summary>
        RfcControls Controls { get; }

        /// <summary>The decoded request.</summary>
        IRfcRequest GetRequest();

        /// <summary>The BER encoding.</summary>
        sbyte[] GetEncoding(LBEREncoder encoder);
    }
}
