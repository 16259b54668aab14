namespace Elmerio.Product.IdentityBroker.Rfc2251
{
    /// <summary>UnbindRequest [APPLICATION 2].</summary>
    public class RfcUnbindRequest : RfcRequestBase
    {
        /// <summary>Creates the request.</summary>
        public RfcUnbindRequest()
            : base(LogicalRequestType.Unbind, null)
        {
        }
    }
}
