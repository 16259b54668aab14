using Elmerio.Product.IdentityBroker.Rfc2251;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>EndLBURPResponse (1.3.6.1.1.17.4).</summary>
    public class RfcBulkEndResponse : RfcBulkResponseBase
    {
        /// <summary>Creates the response.</summary>
        public RfcBulkEndResponse(RfcLdapResult result)
            : base(result, "1.3.6.1.1.17.4", null)
        {
        }
    }
}
