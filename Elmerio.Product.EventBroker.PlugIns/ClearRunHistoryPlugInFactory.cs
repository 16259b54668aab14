/*
 * Builds a ClearRunHistoryPlugIn for the event broker. Settings come from the operation's XML
 * configuration, and the agent is taken from the repository under the "Agent" key.
 */
namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// The event broker uses this identifier to select this factory.
    /// </summary>
    [EventBrokerPlugInOperation("Elmerio.EventBroker.PlugIn.ClearRunHistory")]
    public class ClearRunHistoryPlugInFactory : OperationFactory<ClearRunHistoryPlugInFactory>
    {
        private readonly ClearRunHistoryPlugInConfigurationFactory _ClearRunHistoryConfigurationFactory;

        public ClearRunHistoryPlugInFactory()
        {
            _ClearRunHistoryConfigurationFactory = new ClearRunHistoryPlugInConfigurationFactory();
        }

        public override string FullName
        {
            get { return ClearRunHistoryPlugInResources.ClearRunHistoryPlugInFullName; }
        }

        public override IOperation CreateComponent(IOperationFactoryInformation factoryInformation)
        {
            var parameters = _ClearRunHistoryConfigurationFactory.CreateComponent(factoryInformation.XmlConfiguration);

            // The agent id mapped to the "Agent" entry is resolved to an IFIMAgent from the shared
            // repository.
            IFIMAgent fimAgent =
                factoryInformation.AgentRepository.GetAgent<IFIMAgent>(factoryInformation.Agents["Agent"]);

            return new ClearRunHistoryPlugIn(parameters.DeleteRunsAfterDays, parameters.ArchiveFileLocation, parameters.CustomXslFilePath, fimAgent);
        }
    }
}
