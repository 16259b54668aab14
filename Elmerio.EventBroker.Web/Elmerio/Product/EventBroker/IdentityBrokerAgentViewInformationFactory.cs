namespace Elmerio.Product.EventBroker
{
    using ZenmeDor;

    /// <summary>
    /// Factory for <see cref="IdentityBrokerAgentViewInformation"/>
    /// </summary>
    public class IdentityBrokerAgentViewInformationFactory : IdentityBrokerAgentAttributeBase, IPlugInFactory<IdentityBrokerAgentViewInformation, IAgentInformation>
    {
        readonly IdentityBrokerAgentConfigurationFactory _IdentityBrokerAgentConfigurationFactory;

        /// <summary>
        /// Initializes a new instance of the <see cref="IdentityBrokerAgentViewInformationFactory"/> class.
        /// </summary>
        public IdentityBrokerAgentViewInformationFactory()
        {
            _IdentityBrokerAgentConfigurationFactory = new IdentityBrokerAgentConfigurationFactory();
        }

        /// <summary>
        /// Creates a component of type <see cref="IdentityBrokerAgentViewInformation" /> from factory information of type <see cref="IAgentInformation" />.
        /// </summary>
        /// <param name="factoryInformation">Information that is to be converted to a component of type <see cref="IdentityBrokerAgentViewInformation" /></param>
        /// <returns>
        /// A component.
        /// </returns>
        public IdentityBrokerAgentViewInformation CreateComponent(IAgentInformation factoryInformation)
        {
            var extendedthisConfiguration = factoryInformation.ExtendedXmlConfiguration;

            var config = _IdentityBrokerAgentConfigurationFactory.CreateComponent(extendedthisConfiguration);

            // The view is rebuilt from the stored XML configuration, while Id and Name come from
            // the agent record itself.
            var viewInformation = new IdentityBrokerAgentViewInformation
            {
                Id = factoryInformation.Id,
                Name = factoryInformation.Name,
                EndPointAddress = config.EndPointAddress,
                ManagementStudioEndPointConfigurationName = config.ManagementStudioEndPointConfigurationName,
                ChangesEndPointConfigurationName = config.ChangesEndPointConfigurationName
            };

            return viewInformation;
        }
    }
}
