namespace Elmerio.Product.EventBroker
{
    using System;
    using System.Xml.Linq;
    using ZenmeDor;

    /// <summary>
    /// FIM agent operation factory
    /// </summary>
    [EventBrokerPlugInOperation("Elmerio.EventBroker.PlugIn.RunProfile")]
    public class RunProfilePlugInFactory :
        OperationFactory<RunProfilePlugInFactory>
    {
        /// <summary>
        /// The run profile configuration factory
        /// </summary>
        private readonly IPlugInFactory<IRunProfileConfiguration, XElement> _RunProfileConfigurationFactory;

        /// <summary>
        /// Initialises a new instance of the RunProfilePlugInFactory class.
        /// </summary>
        /// <remarks>Default constructor</remarks>
        public RunProfilePlugInFactory()
        {
            this._RunProfileConfigurationFactory = new RunProfileConfigurationFactory();
        }

        /// <summary>
        /// Create the component.
        /// </summary>
        /// <param name="factoryInformation">The factory information.</param>
        /// <returns>Returns the component build by the factory.</returns>
        public override IOperation CreateComponent(IOperationFactoryInformation factoryInformation)
        {
            // The connector and run profile ids come from the XML configuration, so a bad id
            // surfaces as an exception in the plug-in constructor, not here.
            IRunProfileConfiguration configuration = this._RunProfileConfigurationFactory.CreateComponent(factoryInformation.XmlConfiguration);
            // The agent is looked up under the fixed key "Agent", so the scheduler configuration
            // must register an agent under that exact name.
            Guid agentId = factoryInformation.Agents["Agent"];
            // The repository must return an IFIMAgent for this id; a null result is rejected by
            // the plug-in constructor.
            IFIMAgent agent = factoryInformation.AgentRepository.GetAgent<IFIMAgent>(agentId);

            // Each call builds a new plug-in, so each operation holds its own agent, ids and
            // stored value collection.
            return new RunProfilePlugIn(
                agent,
                agentId,
                configuration.ManagementAgentId,
                configuration.RunProfileId,
                factoryInformation.StoredValueCollection);
        }

        /// <summary>
        /// Name of the factory.
        /// </summary>
        public override string FullName
        {
            get { return RunProfilePlugInResources.RunProfilePlugInName; }
        }

        /// <summary>
        /// Description of the factory.
        /// </summary>
        public override string Description
        {
            get { return RunProfilePlugInResources.RunProfilePlugInDescription; }
        }
    }
}
