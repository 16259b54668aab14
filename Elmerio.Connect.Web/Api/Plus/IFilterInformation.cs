namespace Elmerio.Product.Plus
{
    using System;
    using Elmerio.Product.IdentityBroker;

    /// <summary>
    /// A filter of a link.
    /// </summary>
    public interface IFilterInformation
    {
        /// <summary>
        /// Gets the Key.
        /// </summary>
        Guid Key { get; }

        /// <summary>
        /// Gets the Field.
        /// </summary>
        AdapterEntityValueCollectionKey Field { get; }

        /// <summary>
        /// Gets the FilterOperatorType.
        /// </summary>
        FilterOperatorType FilterOperatorType { get; }

        /// <summary>
        /// Gets the FilterValue.
        /// </summary>
        string FilterValue { get; }
    }
}
