namespace Elmerio.Connect.Web
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The view information of a type-specific connector editor: the details every connector has.
    /// </summary>
    public interface IConnectorViewInformation
    {
        /// <summary>
        /// Gets or sets the details every connector has.
        /// </summary>
        ConnectorDetailsViewInformation ConnectorDetails { get; set; }
    }

    /// <summary>
    /// The view information of a type-specific agent editor: the details every agent has.
    /// </summary>
    public interface IAgentViewInformation
    {
        /// <summary>
        /// Gets or sets the details every agent has.
        /// </summary>
        AgentDetailsViewInformation AgentDetails { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether an existing agent is edited.
        /// </summary>
        bool EditMode { get; set; }
    }

    /// <summary>
    /// The view information of a type-specific gateway editor: the details every gateway has.
    /// </summary>
    public interface IGatewayViewInformation
    {
        /// <summary>
        /// Gets or sets the details every gateway has.
        /// </summary>
        GatewayDetailsViewInformation GatewayDetails { get; set; }
    }

    /// <summary>
    /// The details every connector has, as its editor shows them.
    /// </summary>
    public class ConnectorDetailsViewInformation
    {
        /// <summary>Gets or sets the connector id.</summary>
        public Guid ConnectorId { get; set; }

        /// <summary>Gets or sets the connector type (factory name).</summary>
        public string Type { get; set; }

        /// <summary>Gets or sets the display name.</summary>
        public string DisplayName { get; set; }

        /// <summary>Gets or sets the comment.</summary>
        public string Comment { get; set; }

        /// <summary>Gets or sets the deletion threshold in percent.</summary>
        public int DeletionThreshold { get; set; }

        /// <summary>Gets or sets a value indicating whether runs missed while blocked are queued.</summary>
        public bool QueueOnBlocked { get; set; }
    }

    /// <summary>
    /// The details every agent has, as its editor shows them.
    /// </summary>
    public class AgentDetailsViewInformation
    {
        /// <summary>Gets or sets the agent id.</summary>
        public Guid Id { get; set; }

        /// <summary>Gets or sets the agent type (factory name).</summary>
        public string Type { get; set; }

        /// <summary>Gets or sets the display name.</summary>
        public string DisplayName { get; set; }

        /// <summary>Gets or sets the description.</summary>
        public string Description { get; set; }
    }

    /// <summary>
    /// The details every gateway has, as its editor shows them.
    /// </summary>
    public class GatewayDetailsViewInformation
    {
        /// <summary>Gets or sets the gateway id.</summary>
        public Guid Id { get; set; }

        /// <summary>Gets or sets the gateway type (factory name).</summary>
        public string Type { get; set; }

        /// <summary>Gets or sets the display name.</summary>
        public string DisplayName { get; set; }

        /// <summary>Gets or sets the comment.</summary>
        public string Comment { get; set; }

        /// <summary>Gets or sets a value indicating whether an existing gateway is edited.</summary>
        public bool EditMode { get; set; }
    }
}
