namespace Elmerio.EventBroker.Web
{
    using System;

    using Core = ZenmeDor;
    using Product.EventBroker;

    /// <summary>
    /// Defines the IdentityBrokerConfigurationViewFactory class.
    /// <remarks>Use this factory for displaying the identity broker change plugin common settings for the operation.</remarks>
    /// </summary>
    public class
        IdentityBrokerChangesPluginConfigurationViewFactory
        : IdentityBrokerChangesAttributeBase,
          Core.IPlugInFactory<
              IdentityBrokerChangesPlugInConfigurationViewInformation, ICheckOperationConfigurationInformation>
    {
        /// <summary>
        /// IdentityBrokerConfigurationFactory.
        /// </summary>
        readonly IdentityBrokerChangesConfigurationFactory
            _IdentityBrokerChangesConfigurationFactory;

        /// <summary>
        /// Initializes a new instance of the IdentityBrokerChangesPluginConfigurationViewFactory class.
        /// </summary>
        public IdentityBrokerChangesPluginConfigurationViewFactory()
        {
            _IdentityBrokerChangesConfigurationFactory =
                new IdentityBrokerChangesConfigurationFactory();
        }

        /// <summary>
        /// Implementation of the IPlug-in factory interface.
        /// This method uses a Elmerio supplied configuration factory
        /// to convert the staged XML configuration into a Elmerio
        /// configuration class. It then matches the Configuration class
        /// to a view information class which is based upon the ECMA standard
        /// configuration pages.
        /// </summary>
        /// <param name="factoryInformation">Configuration information.</param>
        /// <returns>Configuration view information.</returns>
        public IdentityBrokerChangesPlugInConfigurationViewInformation CreateComponent(
            ICheckOperationConfigurationInformation factoryInformation)
        {
            // Parses the stored XML back into the settings the adapter wrote; only AdapterId is
            // taken from it.
            var identityBrokerChangesConfiguration =
                _IdentityBrokerChangesConfigurationFactory.CreateComponent(factoryInformation.XmlConfiguration);

            Guid identityBrokerAgentId;
            // The result is ignored, so an operation without an "Agent" entry still loads and
            // AgentId gets whatever the out value holds. The agent comes from this map, not from
            // the XML copy.
            factoryInformation.Agents.TryGetValue("Agent", out identityBrokerAgentId);

            // Only retry settings are mapped, matching the check-operation overload that stores no
            // success or failure action; ApplicableAgents stays null here.
            return new IdentityBrokerChangesPlugInConfigurationViewInformation
                {
                    OperationId = factoryInformation.OperationId,
                    AdapterId = identityBrokerChangesConfiguration.AdapterId,
                    AgentId = identityBrokerAgentId,
                    PlugInName = factoryInformation.PlugInName,
                    Retries = factoryInformation.Retries,
                    RetryWait = factoryInformation.RetryWait
                };
        }
    }
}
