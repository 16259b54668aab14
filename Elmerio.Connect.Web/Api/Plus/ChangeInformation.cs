namespace Elmerio.Product.Plus
{
    using System;
    using System.Collections.Generic;
    using Elmerio.Product.IdentityBroker;

    /// <summary>
    /// A pending synchronisation change of a link (API data contract).
    /// </summary>
    public class ChangeInformation
    {
        /// <summary>
        /// Gets or sets the LinkId.
        /// </summary>
        public Guid LinkId { get; set; }

        /// <summary>
        /// Gets or sets the EntityId.
        /// </summary>
        public Guid EntityId { get; set; }

        /// <summary>
        /// Gets or sets the ChangeNumber.
        /// </summary>
        public long ChangeNumber { get; set; }

        /// <summary>
        /// Gets or sets the ChangeTime.
        /// </summary>
        public DateTime ChangeTime { get; set; }

        /// <summary>
        /// Gets or sets the Delayed.
        /// </summary>
        public int Delayed { get; set; }

        /// <summary>
        /// Gets or sets the ChangeFields.
        /// </summary>
        public string[] ChangeFields { get; set; }
    }
}
