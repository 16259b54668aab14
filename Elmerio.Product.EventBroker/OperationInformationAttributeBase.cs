using System;
using System.Xml.Linq;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
	/// Base class for the operation factory interfaces and adapters that include defintions for the element and attribute names.
	/// </summary>
	public partial class OperationInformationAttributeBase
	{
		#region Constants
        
        /// <summary>
        /// Element name of a check operation.
        /// </summary>
        protected static readonly XName CheckOperationElementName = "CheckOperation";

        /// <summary>
        /// Element name of an operation.
        /// </summary>
		protected static readonly XName OperationElementName = "Operation";

        /// <summary>
        /// Attribute name of an id.
        /// </summary>
        protected static readonly XName IdAttributeName = "id";
		
		/// <summary>
		/// Attribute name of a plug-in.
		/// </summary>
		protected static readonly XName PlugInAttributeName = "plugIn";

        /// <summary>
        /// Element name of the extened configuration.
        /// </summary>
        protected static readonly XName ExtendedConfigurationElementName = "Extended";

        /// <summary>
        /// Element name of the agents for the operation.
        /// </summary>
        protected static readonly XName AgentsElementName = "Agents";

        /// <summary>
        /// Element name of an agent element for the operation.
        /// </summary>
        protected static readonly XName AgentElementName = "Agent";

        /// <summary>
        /// Attribute name of an key.
        /// </summary>
		protected static readonly XName AgentKeyAttributeName = "key";

        /// <summary>
        /// Element name of the failure for the operation.
        /// </summary>
        protected static readonly XName FailureElementName = "Failure";

        /// <summary>
        /// Attribute name of an retry count.
        /// </summary>
		protected static readonly XName RetryCountAttributeName = "retryCount";

        /// <summary>
        /// Attribute name of an retry wait time period.
        /// </summary>
        protected static readonly XName RetryWaitPeriodAttributeName = "retryWaitPeriod";
        
        /// <summary>
        /// Attribute name of an success action.
        /// </summary>
        protected static readonly XName SuccessActionAttributeName = "successAction";

        /// <summary>
        /// Attribute name of an failure action.
        /// </summary>
        protected static readonly XName FailureActionAttributeName = "failureAction";

		#endregion
	}
}
