namespace Elmerio.Product.Plus
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The configuration of a link (API data contract).
    /// </summary>
    public class LinkRemotingInformation
    {
        /// <summary>
        /// Gets or sets the link identifier.
        /// </summary>
        public Guid Key { get; set; }

        /// <summary>
        /// Gets or sets the display name.
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets the adapter the link synchronises.
        /// </summary>
        public Guid AdapterId { get; set; }

        /// <summary>
        /// Gets or sets the locker the link synchronises.
        /// </summary>
        public Guid LockerId { get; set; }

        /// <summary>
        /// Gets or sets the baseline repeat limit.
        /// </summary>
        public int BaselineRepeatLimit { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the link is enabled.
        /// </summary>
        public bool Enabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether missed runs are queued.
        /// </summary>
        public bool QueueMissed { get; set; }

        /// <summary>
        /// Gets or sets the name of the join executor.
        /// </summary>
        public string JoinExecutorName { get; set; }
    }
}
