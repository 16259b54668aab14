using System;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The configuration of an adapter.</summary>
    public interface IAdapterConfiguration
    {
        /// <summary>The adapter id.</summary>
        Guid Id { get; }

        /// <summary>The name of its container under DC=IdentityBroker.</summary>
        string ContainerName { get; }

        /// <summary>Whether the adapter serves requests.</summary>
        bool Enabled { get; }

        /// <summary>The object class of its entities.</summary>
        string ObjectClass { get; }
    }
}
