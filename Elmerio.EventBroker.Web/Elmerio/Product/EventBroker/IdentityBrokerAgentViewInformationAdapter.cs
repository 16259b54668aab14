namespace Elmerio.Product.EventBroker
{
    using ZenmeDor;

    /// <summary>
    /// Adapts <see cref="IdentityBrokerAgentViewInformation"/> to/from <see cref="AgentInformation"/>. 
    /// </summary>
    public class IdentityBrokerAgentViewInformationAdapter : IdentityBrokerAgentAttributeBase, IValueAdapter<AgentInformation, IdentityBrokerAgentViewInformation>
    {
        readonly IdentityBrokerConfigurationToXmlAdapter _IdentityBrokerConfigurationToXmlAdapter;

        /// <summary>
        /// Initializes a new instance of the <see cref="IdentityBrokerAgentViewInformationAdapter"/> class.
        /// </summary>
        public IdentityBrokerAgentViewInformationAdapter()
        {
            _IdentityBrokerConfigurationToXmlAdapter = new IdentityBrokerConfigurationToXmlAdapter();
        }

        /// <summary>
        /// Converts a value view of type <see cref="IdentityBrokerAgentViewInformation"/> to an agent of type <see cref="AgentInformation"/>.
        /// </summary>
        /// <param name="sourceValue"><see cref="IdentityBrokerAgentViewInformation" /> value to be converted.</param>
        /// <returns>
        /// A converted value.
        /// </returns>
        public AgentInformation Transform(IdentityBrokerAgentViewInformation sourceValue)
        {
            // Id and Name are copied into the configuration as well as into the AgentInformation
            // wrapper.
            var agent = new IdentityBrokerAgentConfiguration
            {
                EndPointAddress = sourceValue.EndPointAddress,
                ManagementStudioEndPointConfigurationName = sourceValue.ManagementStudioEndPointConfigurationName,
                ChangesEndPointConfigurationName = sourceValue.ChangesEndPointConfigurationName,
                Id = sourceValue.Id,
                Name = sourceValue.Name
            };

            var configuration = _IdentityBrokerConfigurationToXmlAdapter.Transform(agent);
            // The plug-in name has to stay the same as the one the view model sets in its
            // constructor.
            var agentInformation = new AgentInformation(sourceValue.Id, "Elmerio.EventBroker.Agent.IdentityBroker", sourceValue.Name, configuration);
            return agentInformation;
        }
    }
}
