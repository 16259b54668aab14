namespace Elmerio.Product.Plus
{
    using System;
    using System.Collections.Generic;
    using Elmerio.Product.IdentityBroker;

    /// <summary>
    /// The priorities of one field (API data contract).
    /// </summary>
    public class PriorityFieldRemotingInformation : IPriorityFieldInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PriorityFieldRemotingInformation"/> class.
        /// </summary>
        public PriorityFieldRemotingInformation()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PriorityFieldRemotingInformation"/> class from field priorities.
        /// </summary>
        public PriorityFieldRemotingInformation(PriorityFieldInformation information)
        {
            if (information == null)
            {
                throw new ArgumentNullException("information");
            }

            Field = information.Field;
            Priorities = new List<Guid>(information.Priorities);
            UnsetPriorities = new List<Guid>();
        }

        /// <summary>
        /// Gets or sets the Field.
        /// </summary>
        public AdapterEntityValueCollectionKey Field { get; set; }

        /// <summary>
        /// Gets or sets the partitions in priority order.
        /// </summary>
        public List<Guid> Priorities { get; set; }

        /// <summary>
        /// Gets or sets the partitions without priority.
        /// </summary>
        public List<Guid> UnsetPriorities { get; set; }
    }
}
