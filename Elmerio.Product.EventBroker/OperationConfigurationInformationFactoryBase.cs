using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
	/// <summary>
    /// Base class for a factory of an <see cref="IOperationConfigurationInformationBase"/>.
	/// </summary>
    public abstract class OperationConfigurationInformationFactoryBase<TFactory>
		: OperationInformationAttributeBase, IOperationConfigurationInformationFactoryBase<TFactory>
        where TFactory : IOperationConfigurationInformationBase
	{
		#region Fields

        /// <summary>
        /// Five seconds is used when the Failure element is absent or has no retryWaitPeriod
        /// attribute.
        /// </summary>
        private readonly TimeSpan _DefaultRetryWait;
		private readonly XName _OperationElementName;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
        /// <param name="operationElementName">The name of the operation element.</param>
        protected OperationConfigurationInformationFactoryBase(XName operationElementName)
		{
            _DefaultRetryWait = new TimeSpan(0, 0, 0, 5);
            _OperationElementName = operationElementName;
		}

		#endregion
        
		#region Methods

        /// <see cref="ZenmeDor.IPlugInFactory{TComponent, TFactoryInformation}.CreateComponent"/>
        public TFactory CreateComponent(IOperationInformation factoryInformation)
        {
            if (factoryInformation == null)
            {
                throw new ArgumentNullException("factoryInformation");
            }

            var operationElement = factoryInformation.Configuration;
            // Only the element name given to the constructor is accepted, so an operation factory
            // rejects a CheckOperation element and the reverse.
            if (operationElement.Name != _OperationElementName)
            {
                throw new ArgumentException(string.Format(OperationResources.UnexpectedElementNameErrorTemplate, _OperationElementName, operationElement.Name), "factoryInformation");
            }

            var operationId = operationElement.AttributeGuidValue(IdAttributeName);
            var plugInName = operationElement.AttributeValue(PlugInAttributeName);
            
			// Copying the Extended element detaches the result from the source document, so later
			// edits to either do not reach the other; a missing Extended element becomes an empty
			// one.
			var extendedConfigurationElement = operationElement.Element(ExtendedConfigurationElementName);
			var extendedConfiguration = extendedConfigurationElement != null ? new XElement(extendedConfigurationElement) : new XElement(ExtendedConfigurationElementName);

			var failureElement = operationElement.Element(FailureElementName);
			// Without a Failure element the defaults are zero retries and the five-second wait.
			var retryCount = 0;
			var retryWait = _DefaultRetryWait;
			if (failureElement != null)
			{
				retryCount = failureElement.AttributeIntegerValue(RetryCountAttributeName, 0);
				retryWait = failureElement.AttributeTimeSpanValue(RetryWaitPeriodAttributeName, _DefaultRetryWait);
			}

            // The agent sequence is lazy: attributes are read only when CreateFactory enumerates
            // it, so a bad key or id throws there, not here.
            var agents = Enumerable.Empty<KeyValuePair<string, Guid>>();
            var agentsElement = operationElement.Element(AgentsElementName);
            if (agentsElement != null)
            {
                var agentElements = agentsElement.Elements(AgentElementName);
                agents = agentElements.Select(agent => new KeyValuePair<string, Guid>(agent.AttributeValue(AgentKeyAttributeName), agent.AttributeGuidValue(IdAttributeName)));
            }

            // Both the raw Failure element and the parsed retry values are passed so a subclass
            // can read attributes the base does not parse.
            return CreateFactory(operationElement, factoryInformation.OperationListId, operationId, plugInName, extendedConfiguration, agentsElement, failureElement, retryCount, retryWait, agents);
        }

		/// <summary>
		/// Create a new instance of the TFactory
		/// </summary>
		/// <param name="factoryInformation">Operation XML configuration.</param>
        /// <param name="operationListId">The id of the operation list that this operation is associated with.</param>
        /// <param name="operationId">Id of the operation.</param>
		/// <param name="plugInName">Fully qualified type name of the plug-in of the operation to create.</param>
		/// <param name="extendedConfiguration">Extended configuration XML for the operation.</param>
		/// <param name="agentsElement">Agents element node.</param>
		/// <param name="failureElement">Failure element node.</param>
		/// <param name="retryCount">The amount of times the plug-in should be retried if it fails.</param>
		/// <param name="retryWait">The amount of time between each failure.</param>
		/// <param name="agents">Collection of agent key value pairs.</param>
		/// <returns>The new instance.</returns>
        protected abstract TFactory CreateFactory(XElement factoryInformation, Guid operationListId, Guid operationId, string plugInName, XElement extendedConfiguration, XElement agentsElement, XElement failureElement, int retryCount, TimeSpan retryWait, IEnumerable<KeyValuePair<string, Guid>> agents);
		
		#endregion
	}
}
