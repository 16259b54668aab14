namespace Elmerio.Product.Plus
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The configuration of a link (API data contract).
    /// </summary>
    public class LinkRemotingInformation : ILinkCoreInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LinkRemotingInformation"/> class.
        /// </summary>
        public LinkRemotingInformation()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LinkRemotingInformation"/> class.
        /// </summary>
        public LinkRemotingInformation(Guid key, string displayName, Guid adapterId, Guid lockerId, int baselineRepeatLimit, bool enabled, bool queueMissed, string joinExecutorName)
        {
            Key = key;
            DisplayName = displayName;
            AdapterId = adapterId;
            LockerId = lockerId;
            BaselineRepeatLimit = baselineRepeatLimit;
            Enabled = enabled;
            QueueMissed = queueMissed;
            JoinExecutorName = joinExecutorName;
        }

        /// <summary>
        /// Gets or sets the link identifier.
        /// </summary>
        public Guid Key { get; set; }

        /// <summary>
        /// Gets the link identifier (the <see cref="Key"/>; the name the web's site map values use).
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public Guid LinkId
        {
            get { return Key; }
        }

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
