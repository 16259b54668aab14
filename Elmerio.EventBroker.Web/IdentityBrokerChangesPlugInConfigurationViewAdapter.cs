/*
 * Turns the identity broker changes form back into a stored check operation, the reverse of
 * IdentityBrokerChangesPluginConfigurationViewFactory. Transform writes the adapter and agent ids
 * to XML using one reused XML adapter. It wraps that XML in a
 * CheckOperationConfigurationInformation together with the list, operation and plug-in name. It
 * then copies the retry settings and records the agent.
 */
namespace Elmerio.EventBroker.Web
{
    using ZenmeDor;
    using Product.EventBroker;

    /// <summary>
    /// Adapter to convert an IdentityBrokerConfigurationView to an IdentityBrokerConfigurationInformation object.
    /// </summary>
    public class IdentityBrokerChangesPlugInConfigurationViewAdapter
        : IdentityBrokerChangesAttributeBase,
          IValueAdapter<ICheckOperationConfigurationInformation, IdentityBrokerChangesPlugInConfigurationViewInformation>
    {
        /// <summary>
        /// IdentityBrokerConfigurationToXmlAdapter.
        /// </summary>
        readonly IdentityBrokerChangesConfigurationToXmlAdapter
            _IdentityBrokerChangesConfigurationToXmlAdapter;

        /// <summary>
        /// Initializes a new instance of the IdentityBrokerChangesPlugInConfigurationViewAdapter class.
        /// </summary>
        public IdentityBrokerChangesPlugInConfigurationViewAdapter()
        {
            _IdentityBrokerChangesConfigurationToXmlAdapter =
                new IdentityBrokerChangesConfigurationToXmlAdapter();
        }

        /// <summary>
        /// Transform view to configuration informtation.
        /// </summary>
        /// <param name="sourceValue">IdentityBrokerConfigurationView.</param>
        /// <returns>IdentityBrokerConfigurationInformation.</returns>
        public ICheckOperationConfigurationInformation Transform(
            IdentityBrokerChangesPlugInConfigurationViewInformation sourceValue)
        {
            // AgentId is written here and is added to Agents again below; the view factory reads
            // it back only from Agents.
            var identityBrokerChangesConfigurationInformation = new IdentityBrokerChangesConfiguration
                {
                    AdapterId = sourceValue.AdapterId,
                    AgentId = sourceValue.AgentId
                };

            var xmlElement = _IdentityBrokerChangesConfigurationToXmlAdapter.Transform(
                identityBrokerChangesConfigurationInformation);

            // A null PlugInName falls back to the key that KnownPlugInOperationViewNamesDictionary
            // maps to this plug-in's GET method.
            var checkOperationConfigurationInformation = new CheckOperationConfigurationInformation(
                sourceValue.OperationListId,
                sourceValue.OperationId,
                sourceValue.PlugInName ?? "Elmerio.EventBroker.PlugIn.IdentityBroker",
                xmlElement);

            // This picks the check-operation overload, which copies only Retries and RetryWait.
            checkOperationConfigurationInformation.AddPlugInBaseAttributesToConfiguration(sourceValue);

            // The "Agent" key must match the key the view factory passes to TryGetValue.
            checkOperationConfigurationInformation.Agents.Add("Agent", sourceValue.AgentId);

            return checkOperationConfigurationInformation;
        }
    }
}
