namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Xml.Linq;

    /// <summary>
    /// The configuration of an adapter's transformation as the service stores it: its type and extended configuration.
    /// </summary>
    public interface IAdapterEntityTransformationConfiguration
    {
        /// <summary>Gets the transformation id.</summary>
        Guid Key { get; }

        /// <summary>Gets the transformation type (its factory name).</summary>
        string TransformationType { get; }

        /// <summary>Gets the type's part of the configuration.</summary>
        XElement ExtendedConfiguration { get; }
    }
}
