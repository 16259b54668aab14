using System;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The version of a plug-in.</summary>
    public interface IPlugInVersion
    {
        /// <summary>The version.</summary>
        Version Version { get; }
    }
}
