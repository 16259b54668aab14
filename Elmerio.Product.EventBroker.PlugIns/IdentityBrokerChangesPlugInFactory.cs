
/*
 * Builds IdentityBrokerChangesPlugIn check operations for the event broker, registered under the
 * key given in the attribute. CreateComponent parses the XML configuration and looks up the agent
 * bound to the name "Agent". It then passes that agent's changes endpoint address and
 * configuration name to the new plug-in.
 */
namespace Elmerio.Product.EventBroker {
	[EventBrokerPlugInCheckOperationAttribute("Elmerio.EventBroker.PlugIn.IdentityBroker")]
	public class IdentityBrokerChangesPlugInFactory : CheckOperationFactory<IdentityBrokerChangesPlugInFactory> {

		private const string IdentityBrokerChangesPlugInFullName = "Identity Broker Changes";

		private readonly IdentityBrokerChangesConfigurationFactory _IdentityBrokerChangesConfigurationFactory;

		public IdentityBrokerChangesPlugInFactory() {
			_IdentityBrokerChangesConfigurationFactory = new IdentityBrokerChangesConfigurationFactory();
		}

		#region CheckOperationFactory<IdentityBrokerChangesPlugInFactory> Members

		public override string FullName {
			get { return IdentityBrokerChangesPlugInFullName; }
		}

		/// <summary>
		/// The description returns the same text as FullName.
		/// </summary>
		public override string Description {
			get { return IdentityBrokerChangesPlugInFullName; }
		}

		public override ICheckOperation CreateComponent(ICheckOperationFactoryInformation factoryInformation) {

			IdentityBrokerChangesConfiguration identityBrokerChangesConfiguration = _IdentityBrokerChangesConfigurationFactory.CreateComponent(factoryInformation.XmlConfiguration);

			// The agent is disposed when the using block exits, after its ChangesAddress and
			// ChangesConfigurationName have been read. The plug-in keeps only those two values,
			// not the agent.
			using (var agent = factoryInformation.AgentRepository.GetAgent<IIdentityBrokerAgent>(factoryInformation.Agents["Agent"])) {
				return new IdentityBrokerChangesPlugIn(identityBrokerChangesConfiguration, agent.ChangesAddress, agent.ChangesConfigurationName);
			}
		}

		#endregion CheckOperationFactory<IdentityBrokerChangesPlugInFactory> Members

	}
}
