namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Identity Broker API data contract EntityValueOriginRemotingRecord, as the web clients send and receive it:
    /// where a value of an entity came from (its ancestors) and where it went (its descendants).
    /// </summary>
    public class EntityValueOriginRemotingRecord
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EntityValueOriginRemotingRecord"/> class without ancestors or descendants
        /// (the record the pages show when the service cannot be asked).
        /// </summary>
        public EntityValueOriginRemotingRecord()
        {
            Ancestors = new EntityValueOriginRemotingRecord[0];
            Descendants = new EntityValueOriginRemotingRecord[0];
        }

        /// <summary>
        /// Gets or sets the value the record is about.
        /// </summary>
        public OriginRemotingKey ValueKey { get; set; }

        /// <summary>
        /// Gets or sets where the record was made.
        /// </summary>
        public OriginRecordType RecordType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the value entered the service here.
        /// </summary>
        public bool Initial { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the value left the service here.
        /// </summary>
        public bool Terminal { get; set; }

        /// <summary>
        /// Gets or sets the records of the values this value came from.
        /// </summary>
        public EntityValueOriginRemotingRecord[] Ancestors { get; set; }

        /// <summary>
        /// Gets or sets the records of the values that came from this value.
        /// </summary>
        public EntityValueOriginRemotingRecord[] Descendants { get; set; }
    }
}
