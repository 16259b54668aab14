namespace Elmerio.Product.IdentityBroker
{
    using System;

    /// <summary>
    /// Names the adapter whose partition is opened.
    /// </summary>
    public class AdapterEntityPartitionContextFactoryInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AdapterEntityPartitionContextFactoryInformation"/> class.
        /// </summary>
        public AdapterEntityPartitionContextFactoryInformation(Guid adapterId)
        {
            AdapterId = adapterId;
        }

        /// <summary>The id of the adapter.</summary>
        public Guid AdapterId { get; }
    }
}
