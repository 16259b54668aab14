using ZenmeDor.IO;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>A decoded request.</summary>
    public interface IRfcRequest
    {
        /// <summary>The kind of request.</summary>
        LogicalRequestType RequestType { get; }

        /// <summary>The DN the request targets, or null.</summary>
        DistinguishedName RequestDN { get; }
    }
}
