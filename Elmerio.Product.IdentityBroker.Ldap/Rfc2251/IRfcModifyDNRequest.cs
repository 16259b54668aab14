namespace Elmerio.Product.IdentityBroker
{
    /// <summary>Modify DN request.</summary>
    public interface IRfcModifyDNRequest : IRfcRequest
    {
        /// <summary>The new RDN.</summary>
        string NewRelativeDN { get; }

        /// <summary>Whether the old RDN values are deleted.</summary>
        bool DeleteOldRDN { get; }

        /// <summary>The new superior, when one is given.</summary>
        bool TryGetNewSuperior(out string newSuperior);
    }
}
