namespace Elmerio.Product.IdentityBroker.Rfc2251
{
    /// <summary>DelRequest [APPLICATION 10].</summary>
    public class RfcDelRequest : RfcRequestBase, IRfcDelRequest
    {
        /// <summary>Creates the request.</summary>
        public RfcDelRequest(string dn)
            : base(LogicalRequestType.Delete, dn)
        {
        }
    }
}
