namespace Elmerio.Product.Plus
{
    using System;
    using Elmerio.Product.IdentityBroker;

    /// <summary>
    /// A mapping of a link.
    /// </summary>
    public interface IMappingInformation
    {
        /// <summary>
        /// Gets the Key.
        /// </summary>
        Guid Key { get; }

        /// <summary>
        /// Gets the AdapterField.
        /// </summary>
        AdapterEntityValueCollectionKey AdapterField { get; }

        /// <summary>
        /// Gets the LockerField.
        /// </summary>
        AdapterEntityValueCollectionKey LockerField { get; }

        /// <summary>
        /// Gets the MappingOperatorType.
        /// </summary>
        MappingOperatorType MappingOperatorType { get; }
    }
}
