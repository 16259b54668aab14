namespace Elmerio.EventBroker.Web
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    using Product.EventBroker;

    /// <summary>
    /// SQLServerPluginConfigurationViewInformation.
    /// </summary>
    public class SQLServerChangesPlugInConfigurationViewInformation : PlugInConfigurationInformationViewBase, IPlugInUsingAgentConfigurationInformationView
    {
        /// <summary>
        /// Initializes a new instance of the SQLServerChangesPlugInConfigurationViewInformation class.
        /// </summary>
        public SQLServerChangesPlugInConfigurationViewInformation()
        {
            // Must equal the adapter's fallback and the KnownPlugInOperationViewNamesDictionary
            // key. SQLTimeout is a non-nullable int, so an unbound value is 0 and reaches
            // ValidPositiveInteger as 0.
            PlugInName = "Elmerio.EventBroker.PlugIn.SQLServerChanges";
        }

        /// <summary>
        /// Gets or sets the SQLQuery.
        /// </summary>
        [Required(ErrorMessageResourceType = typeof(OperationResources), ErrorMessageResourceName = "SQLQueryMissingErrorMessage")]
        public string SQLQuery { get; set; }

        /// <summary>
        /// Gets or sets the SQLTimeout.
        /// </summary>
        [ValidPositiveInteger(
            ErrorMessageResourceName = "SqlServerAgentTimeoutNotANumberErrorMessage",
            ErrorMessageResourceType = typeof(AgentsControllerResources))]
        public int SQLTimeout { get; set; }

        /// <summary>
        /// Gets or sets the ApplicableAgents.
        /// </summary>
        public IEnumerable<IAgentInformation> ApplicableAgents { get; set; }

        /// <summary>
        /// Gets or sets the Sql Server Changes agent.
        /// </summary> 
        public Guid AgentId { get; set; }
    }
}
