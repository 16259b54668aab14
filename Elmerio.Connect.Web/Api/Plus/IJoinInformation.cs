namespace Elmerio.Product.Plus
{
    using System;
    using Elmerio.Product.IdentityBroker;

    /// <summary>
    /// A join rule of a link.
    /// </summary>
    public interface IJoinInformation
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
    }
}
