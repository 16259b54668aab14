namespace Elmerio.Product.Plus
{
    using System;
    using System.Collections.Generic;
    using Elmerio.Product.IdentityBroker;

    /// <summary>
    /// A join rule of a link (API data contract).
    /// </summary>
    public class JoinRemotingInformation : IJoinInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="JoinRemotingInformation"/> class.
        /// </summary>
        public JoinRemotingInformation()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="JoinRemotingInformation"/> class.
        /// </summary>
        public JoinRemotingInformation(Guid key, AdapterEntityValueCollectionKey adapterField, AdapterEntityValueCollectionKey lockerField)
        {
            Key = key;
            AdapterField = adapterField;
            LockerField = lockerField;
        }

        /// <summary>
        /// Gets or sets the join identifier.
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
    }
}
