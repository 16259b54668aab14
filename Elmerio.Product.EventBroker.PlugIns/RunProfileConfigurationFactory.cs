namespace Elmerio.Product.EventBroker
{
    using System;
    using System.Xml.Linq;
    using ZenmeDor;

    /// <summary>
    /// Acts as the class that creates an instance of the IRunProfileConfiguration based on the XML configuration information.
    /// </summary>
    public class RunProfileConfigurationFactory : RunProfileAttributeBase, IPlugInFactory<IRunProfileConfiguration, XElement>
    {
        /// <summary>
        /// Creates the component.
        /// </summary>
        /// <param name="factoryInformation">The factory information.</param>
        /// <returns>An instance of the IRunProfileConfiguration interface.</returns>
        public IRunProfileConfiguration CreateComponent(XElement factoryInformation)
        {
            // The run profile settings sit in a child element of the given element, so the passed
            // element is the wrapper, not the RunProfile element itself.
            XElement rootElement = factoryInformation.Element(this.RootElementName);
            if (rootElement == null)
            {
                throw new ElmerioConfigurationException(string.Format(RunProfilePlugInResources.MissingElementTemplate, this.RootElementName));
            }

            // AgentId is never read here, so the returned configuration always keeps its default
            // empty Guid for it.
            Guid managementAgentId = rootElement.AttributeGuidValue(this.ManagementAgentIdAttributeName);
            Guid runProfileId = rootElement.AttributeGuidValue(this.RunProfileIdAttributeName);

            return new RunProfileConfiguration() { ManagementAgentId = managementAgentId, RunProfileId = runProfileId };
        }
    }
}
