/*
 * Builds a regular operation definition from an "Operation" element, using the id, plug-in,
 * extended configuration, retry values and agents that the base factory has already parsed.
 * Besides those values, it reads success and failure actions, which OperationInformationAdapter
 * writes back as attributes of the same Failure element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// The factory to create an <see cref="IOperationConfigurationInformation"/> from the XML. </summary>
    public class OperationConfigurationInformationFactory
        : OperationConfigurationInformationFactoryBase<IOperationConfigurationInformation>, IOperationConfigurationInformationFactory
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public OperationConfigurationInformationFactory()
            : base(OperationElementName)
        {
        }

        /// <see cref="OperationConfigurationInformationFactoryBase{TFactory}.CreateFactory"/>
        protected override IOperationConfigurationInformation CreateFactory(XElement factoryInformation, Guid operationListId, Guid operationId, string plugInName, XElement extendedConfiguration, XElement agentsElement, XElement failureElement, int retryCount, TimeSpan retryWait, IEnumerable<KeyValuePair<string, Guid>> agents)
        {
            var operationInformation = new OperationConfigurationInformation(operationListId, operationId, plugInName, extendedConfiguration);
            // Duplicate agent keys make the dictionary Add throw.
            agents.Visit(agent => operationInformation.Agents.Add(agent));

            // With no Failure element, Retries and RetryWait stay at 0 and 10 seconds from the
            // configuration base class, and both actions keep the enum's default value.
            if (failureElement != null)
            {
                operationInformation.Retries = retryCount;
                operationInformation.RetryWait = retryWait;
                operationInformation.SuccessAction = failureElement.ParseAttributeValueAsEnum<OperationAction>(SuccessActionAttributeName);
                operationInformation.FailureAction = failureElement.ParseAttributeValueAsEnum<OperationAction>(FailureActionAttributeName);
            }

            return operationInformation;
        }
    }
}
