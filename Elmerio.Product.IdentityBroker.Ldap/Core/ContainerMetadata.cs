/*
 * A container identified by an id and its DN; its text form is the DN.
 */
using System;
using ZenmeDor.IO;

namespace Elmerio.Product.IdentityBroker.Adapters
{
    /// <summary>A container.</summary>
    public class ContainerMetadata : IContainerMetadata
    {
        /// <summary>Creates the container.</summary>
        public ContainerMetadata(Guid containerId, DistinguishedName dn)
        {
            // The Guid is stored as text in its default hyphenated form, for example 8-4-4-4-12
            // hexadecimal digits.
            ContainerId = containerId.ToString();
            DN = dn;
        }

        /// <inheritdoc />
        public string ContainerId { get; private set; }

        /// <inheritdoc />
        public DistinguishedName DN { get; private set; }

        /// <inheritdoc />
        public override string ToString()
        {
            return DN.ToString();
        }
    }
}
