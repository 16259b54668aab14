namespace Elmerio.Product.IdentityBroker
{
    using System;

    /// <summary>
    /// A group of connectors (API data contract).
    /// </summary>
    public class ConnectorGroup
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectorGroup"/> class (deserialization).
        /// </summary>
        public ConnectorGroup()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectorGroup"/> class.
        /// </summary>
        public ConnectorGroup(Guid key, string name, string comment, bool exclusion)
        {
            Key = key;
            Name = name;
            Comment = comment;
            Exclusion = exclusion;
        }

        /// <summary>
        /// Gets or sets the group identifier.
        /// </summary>
        public Guid Key { get; set; }

        /// <summary>
        /// Gets or sets the group name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the comment.
        /// </summary>
        public string Comment { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the group is an exclusion group.
        /// </summary>
        public bool Exclusion { get; set; }
    }
}
