using System;
using System.Collections.Generic;
using System.Drawing;

using Elmerio.Product.IdentityBroker;

namespace ZenmeDor
{
    /// <summary>
    ///     Structure for serializing and deserializing adapter configuration using remoting.
    /// </summary>
    public interface IAdapterRemotingConfiguration
    {
        /// <summary>
        ///     Gets the adapter id.
        /// </summary>
        /// <value>The adapter id.</value>
        Guid AdapterId { get; }

        /// <summary>
        ///     Gets the name of the adapter.
        /// </summary>
        /// <value>The name of the adapter.</value>
        string AdapterName { get; }

        /// <summary>
        ///     Gets the adapter schema.
        /// </summary>
        /// <value>The adapter schema.</value>
        IEnumerable<IEntitySchema> AdapterSchema { get; }

        /// <summary>
        ///     Gets the adapter image.
        /// </summary>
        /// <value>The adapter image.</value>
        Image AdapterImage { get; }

        /// <summary>
        ///     Gets the object class.
        /// </summary>
        /// <value>The object class.</value>
        IEnumerable<string> ObjectClass { get; }
    }
}
