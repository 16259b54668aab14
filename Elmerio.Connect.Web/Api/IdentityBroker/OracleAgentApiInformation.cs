namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Identity Broker API data contract OracleAgentApiInformation, as the web clients send and receive it.
    /// </summary>
    public class OracleAgentApiInformation
    {
        /// <summary>Gets or sets the agent identifier (none for a new agent).</summary>
        public Guid? Id { get; set; }

        /// <summary>Gets or sets the display name.</summary>
        public string DisplayName { get; set; }

        /// <summary>Gets or sets the description.</summary>
        public string Description { get; set; }

        /// <summary>Gets or sets the database settings.</summary>
        public OracleAgentExtendedInformation Extended { get; set; }
    }

    /// <summary>
    /// The settings of an Oracle database agent.
    /// </summary>
    public class OracleAgentExtendedInformation
    {
        /// <summary>Gets or sets the connection string.</summary>
        public string ConnectionString { get; set; }

        /// <summary>Gets or sets a value indicating whether operations run in transactions.</summary>
        public bool EnableTransactions { get; set; }
    }
}
