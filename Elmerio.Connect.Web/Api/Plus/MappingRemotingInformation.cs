namespace Elmerio.Product.Plus
{
    using System;
    using System.Collections.Generic;
    using Elmerio.Product.IdentityBroker;

    /// <summary>
    /// A mapping of a link (API data contract).
    /// </summary>
    public class MappingRemotingInformation : IMappingInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MappingRemotingInformation"/> class.
        /// </summary>
        public MappingRemotingInformation()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MappingRemotingInformation"/> class.
        /// </summary>
        public MappingRemotingInformation(Guid key, AdapterEntityValueCollectionKey adapterField, AdapterEntityValueCollectionKey lockerField, MappingOperatorType mappingOperatorType)
        {
            Key = key;
            AdapterField = adapterField;
            LockerField = lockerField;
            MappingOperatorType = mappingOperatorType;
        }

        /// <summary>
        /// Gets or sets the mapping identifier.
        /// </summary>
        public Guid Key { get; set; }

        /// <summary>
        /// Gets or sets the adapter field.
        /// </summary>
        public AdapterEntityValueCollectionKey AdapterField { get; set; }

        /// <summary>
        /// Gets or sets the locker field.
        /// </summary>
        public AdapterEntityValueCollectionKey LockerField { get; set; }

        /// <summary>
        /// Gets or sets the operator.
        /// </summary>
        public MappingOperatorType MappingOperatorType { get; set; }
    }
}
