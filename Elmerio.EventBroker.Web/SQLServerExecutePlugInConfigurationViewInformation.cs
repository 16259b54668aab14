using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Elmerio.Product.EventBroker;

namespace Elmerio.EventBroker.Web
{
    /// <summary>
    /// The form of the SQL Server execute operation: the statement, its timeout and the agent it
    /// runs against.
    /// </summary>
    public class SQLServerExecutePlugInConfigurationViewInformation : StandardPlugInConfigurationInformationViewBase, IPlugInUsingAgentConfigurationInformationView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SQLServerExecutePlugInConfigurationViewInformation"/> class.
        /// </summary>
        public SQLServerExecutePlugInConfigurationViewInformation()
        {
            PlugInName = "Elmerio.EventBroker.PlugIn.SQLServerExecute";
        }

        /// <summary>
        /// Gets or sets the SQL run by the operation.
        /// </summary>
        [Required(ErrorMessageResourceType = typeof(OperationResources), ErrorMessageResourceName = "SQLQueryMissingErrorMessage")]
        public string SQLQuery { get; set; }

        /// <summary>
        /// Gets or sets the command timeout in seconds.
        /// </summary>
        [ValidPositiveInteger(
            ErrorMessageResourceName = "SqlServerAgentTimeoutNotANumberErrorMessage",
            ErrorMessageResourceType = typeof(AgentsControllerResources))]
        public int SQLTimeout { get; set; }

        /// <summary>
        /// Gets or sets the agents the form offers.
        /// </summary>
        public IEnumerable<IAgentInformation> ApplicableAgents { get; set; }

        /// <summary>
        /// Gets or sets the SQL Server agent the operation runs against.
        /// </summary>
        public Guid AgentId { get; set; }
    }
}
