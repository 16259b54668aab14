/*
 * Turns an AgentConfigurations XML element into a list of agent descriptions. The root name is
 * checked first. Each direct Agent child is then handed to the injected IAgentInformationFactory,
 * and the result is collected. Any other child elements are ignored, and a root with no Agent
 * children yields an empty list rather than an error.
 */
namespace Elmerio.Product.EventBroker
{
    #region Using Directives.

    using System;
    using System.Collections.Generic;
    using System.Linq;

    using ZenmeDor;

    using XElement = System.Xml.Linq.XElement;
    using XName = System.Xml.Linq.XName;

    #endregion Using Directives.

    public class AgentConfigurationGenerator 
        : IAgentConfigurationGenerator
    {
        #region Constructors

        /// <summary>
        /// The factory is required because every Agent element is converted through it.
        /// </summary>
        public AgentConfigurationGenerator(IAgentInformationFactory agentInformationFactory)
        {
            if (agentInformationFactory == null)
            {
                throw new ArgumentNullException("agentInformationFactory");
            }
            
            _AgentInformationFactory = agentInformationFactory;
        }

        #endregion Constructors

        #region Private Fields

        private readonly IAgentInformationFactory _AgentInformationFactory;
        
        #endregion Private Fields

        #region Private Static Fields

        /// <summary>
        /// These names have no XML namespace, so elements in a namespace will not match them.
        /// </summary>
        private static readonly XName AgentConfigurationElementName = "Agent";

        private static readonly XName AgentConfigurationsElementName = "AgentConfigurations";

        #endregion Private Static Fields

        #region Public Methods

        public ICollection<AgentInformation> CreateComponent(XElement factoryInformation)
        {
            if (factoryInformation == null)
            {
                throw new ArgumentNullException("factoryInformation");
            }

            // XName equality also compares the namespace, so a namespaced AgentConfigurations root
            // is rejected here too.
            if (factoryInformation.Name != AgentConfigurationsElementName)
            {
                // The message reports both the expected root name and the name that was actually
                // found.
                var format = AgentResources.MissingElementTemplate;
                var message = String.Format(format, AgentConfigurationsElementName, factoryInformation.Name);
                throw new ArgumentException(message);
            }

            IList<AgentInformation> agentInformations = new List<AgentInformation>();
            // Elements() returns only direct children, so Agent elements nested deeper are
            // skipped.
            var agentConfigurationElements = from agentElement
                                                 in factoryInformation.Elements(AgentConfigurationElementName)
                                             select agentElement;

            agentConfigurationElements.Visit(agentElement => 
            {
                // Any exception thrown by the injected factory for one element propagates and
                // stops the whole build.
                agentInformations.Add(_AgentInformationFactory.CreateComponent(agentElement));
            });
            
            return agentInformations;
        }

        #endregion Public Methods
    }
}
