using Elmerio.Product.IdentityBroker.Rfc2251;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>Base of the LBURP extended responses.</summary>
    public abstract class RfcBulkResponseBase : RfcExtendedResponse
    {
        /// <summary>Creates the response.</summary>
        protected RfcBulkResponseBase(RfcLdapResult result, string responseName, Asn1Sequence responseValue)
            : base(result, new RfcLdapOID(responseName), responseValue == null ? null : new Asn1OctetString(responseValue.GetEncoding(new LBEREncoder())))
        {
        }
    }
}
