/*
 * Builds a check operation definition from a "CheckOperation" element after the base factory has
 * checked the element name and parsed the id, plug-in, extended configuration, failure settings
 * and agents. The override copies the agent pairs into the new object and reads the retry values
 * straight from the Failure element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
	/// <summary>
	/// The factory for an <see cref="ICheckOperationConfigurationInformation"/>.
	/// </summary>
    public class CheckOperationConfigurationInformationFactory
        : OperationConfigurationInformationFactoryBase<ICheckOperationConfigurationInformation>, ICheckOperationConfigurationInformationFactory
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public CheckOperationConfigurationInformationFactory()
            : base(CheckOperationElementName)
        {
        }

        /// <see cref="OperationConfigurationInformationFactoryBase{TFactory}.CreateFactory"/>
        protected override ICheckOperationConfigurationInformation CreateFactory(XElement factoryInformation, Guid operationListId, Guid operationId, string plugInName, XElement extendedConfiguration, XElement agentsElement, XElement failureElement, int retryCount, TimeSpan retryWait, IEnumerable<KeyValuePair<string, Guid>> agents)
        {
            var operationInformation = new CheckOperationConfigurationInformation(operationListId, operationId, plugInName, extendedConfiguration);
            // Agents is a Dictionary, so two agents with the same key make Add throw; the agent
            // sequence is lazy, so its attributes are read only now.
            agents.Visit(agent => operationInformation.Agents.Add(agent));

            if (failureElement != null)
            {
                operationInformation.Retries = failureElement.AttributeIntegerValue(RetryCountAttributeName, 0);
                // With no Failure element these lines are skipped and the object keeps its own
                // defaults of 0 retries and a 10-second wait, not the 5 seconds used here.
                operationInformation.RetryWait = failureElement.AttributeTimeSpanValue(RetryWaitPeriodAttributeName, new TimeSpan(0, 0, 0, 5));
            }

            return operationInformation;
        }
    }
}
