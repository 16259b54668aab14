/*
 * Holds a modify DN request: the entry goes to the base as the request DN, and the new RDN, delete
 * flag and optional new superior are kept as given.
 */
namespace Elmerio.Product.IdentityBroker.Rfc2251
{
    /// <summary>ModifyDNRequest [APPLICATION 12].</summary>
    public class RfcModifyDNRequest : RfcRequestBase, IRfcModifyDNRequest
    {
        private readonly string _NewSuperior;

        /// <summary>Creates the request.</summary>
        public RfcModifyDNRequest(string entry, string newRelativeDN, bool deleteOldRDN, string newSuperior)
            : base(LogicalRequestType.ModifyDn, entry)
        {
            NewRelativeDN = newRelativeDN;
            DeleteOldRDN = deleteOldRDN;
            _NewSuperior = newSuperior;
        }

        /// <inheritdoc />
        public string NewRelativeDN { get; private set; }

        /// <inheritdoc />
        public bool DeleteOldRDN { get; private set; }

        /// <inheritdoc />
        public bool TryGetNewSuperior(out string newSuperior)
        {
            newSuperior = _NewSuperior;
            // Null and empty both report no new superior, though the out value is still set to
            // whatever was stored.
            return !string.IsNullOrEmpty(_NewSuperior);
        }
    }
}
