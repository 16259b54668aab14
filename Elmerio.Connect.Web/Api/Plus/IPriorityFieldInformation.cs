namespace Elmerio.Product.Plus
{
    using System;
    using System.Collections.Generic;
    using Elmerio.Product.IdentityBroker;

    /// <summary>
    /// The priorities of one field of a partition.
    /// </summary>
    public interface IPriorityFieldInformation
    {
        /// <summary>
        /// Gets the Field.
        /// </summary>
        AdapterEntityValueCollectionKey Field { get; }

        /// <summary>
        /// Gets the Priorities.
        /// </summary>
        List<Guid> Priorities { get; }

        /// <summary>
        /// Gets the UnsetPriorities.
        /// </summary>
        List<Guid> UnsetPriorities { get; }
    }
}
