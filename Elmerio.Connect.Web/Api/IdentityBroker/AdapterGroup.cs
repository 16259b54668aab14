namespace Elmerio.Product.IdentityBroker
{
    using System;

    /// <summary>
    /// A group of adapters (API data contract).
    /// </summary>
    public class AdapterGroup
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AdapterGroup"/> class (deserialization).
        /// </summary>
        public AdapterGroup()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AdapterGroup"/> class.
        /// </summary>
        public AdapterGroup(Guid key, string name, string comment)
        {
            Key = key;
            Name = name;
            Comment = comment;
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
    }
}
