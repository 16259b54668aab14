using ZenmeDor.IO;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>A container.</summary>
    public interface IContainerMetadata
    {
        /// <summary>The container id as text.</summary>
        string ContainerId { get; }

        /// <summary>Its DN.</summary>
        DistinguishedName DN { get; }
    }
}
