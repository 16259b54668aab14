namespace Elmerio.Product.IdentityBroker
{
    using System;

    using ZenmeDor;

    /// <summary>
    /// A field of an entity whose value is kept as the information the outside system sent.
    /// </summary>
    public class EntityInformationField
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EntityInformationField"/> class.
        /// </summary>
        public EntityInformationField(GroupedNameValueCollectionKey informationKey)
        {
            InformationKey = informationKey ?? throw new ArgumentNullException(nameof(informationKey));
        }

        /// <summary>
        /// The key the information is kept under.
        /// </summary>
        public GroupedNameValueCollectionKey InformationKey { get; }
    }
}
