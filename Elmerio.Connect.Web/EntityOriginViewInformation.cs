namespace Elmerio.Connect.Web
{
    using System;

    using Elmerio.Product.IdentityBroker;

    /// <summary>
    /// Represents a view model for displaying the origin of entity values.
    /// </summary>
    public class EntityOriginViewInformation
    {
        /// <summary>
        /// Gets or sets the entity record.
        /// </summary>
        public EntityValueOriginRemotingRecord Record
        {
            // The record whose value origins are shown.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the exploration depth.
        /// </summary>
        public Int32 ExploreDepth
        {
            // How deep the origin chain is explored.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the parent partition identifier.
        /// </summary>
        public Guid ParentPartitionId
        {
            // Partition of the parent entity.
            get;
            set;
        }
    }
}
