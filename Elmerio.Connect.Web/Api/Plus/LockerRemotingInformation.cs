namespace Elmerio.Product.Plus
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The configuration of a locker (API data contract).
    /// </summary>
    public class LockerRemotingInformation
    {
        /// <summary>
        /// Gets or sets the locker identifier.
        /// </summary>
        public Guid Key { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="LockerRemotingInformation"/> class.
        /// </summary>
        public LockerRemotingInformation()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LockerRemotingInformation"/> class.
        /// </summary>
        public LockerRemotingInformation(Guid key, string displayName, string className, Elmerio.Product.IdentityBroker.RemotingEntitySchemaConfiguration schemaConfiguration, List<Guid> lockerGroups)
        {
            Key = key;
            DisplayName = displayName;
            ClassName = className;
            SchemaConfiguration = schemaConfiguration;
            LockerGroups = lockerGroups;
        }

        /// <summary>
        /// Gets or sets the display name.
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets the class name of the entities.
        /// </summary>
        public string ClassName { get; set; }

        /// <summary>
        /// Gets or sets the groups of the locker.
        /// </summary>
        public List<Guid> LockerGroups { get; set; }

        /// <summary>
        /// Gets or sets the schema of the locker.
        /// </summary>
        public Elmerio.Product.IdentityBroker.RemotingEntitySchemaConfiguration SchemaConfiguration { get; set; }
    }
}
