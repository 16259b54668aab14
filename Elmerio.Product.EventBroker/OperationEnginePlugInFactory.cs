/*
 * Registers the operation engine as a plug-in and builds it on request. CreateComponent wires the
 * engine to the other engines through accessors over the shared plug-in collection, then wraps it
 * in the logging decorator, so every component this factory creates logs its calls.
 */
using System.Collections.Generic;

using ZenmeDor;

namespace Elmerio.Product.EventBroker {
	public class OperationEnginePlugInFactory : IElmerioEnginePlugInFactory {
		#region IDependencyPlugInFactory<IElmerioEnginePlugIn,IElmerioEnginePlugInFactoryInformation,IElmerioEnginePlugInKey> Members
		/// <summary>
		/// Names the five plug-ins this engine depends on; a new array is built on each read.
		/// </summary>
		public IEnumerable<IElmerioEnginePlugInKey> Dependencies { get { return new IElmerioEnginePlugInKey[] { AgentEnginePlugInKey.Instance, ConfigurationEnginePlugInKey.Instance, StoredValuesEnginePlugInKey.Instance, GroupEnginePlugInKey.Instance, LicensingEnginePlugInKey.Instance }; } }
		#endregion

		#region IPlugInFactory<IElmerioEnginePlugIn,IElmerioEnginePlugInFactoryInformation> Members
		public IElmerioEnginePlugInKey PlugInKey { get { return OperationEnginePlugInKey.Instance; } }
		public IElmerioEnginePlugIn CreateComponent(IElmerioEnginePlugInFactoryInformation factoryInformation) {
			var messageService = factoryInformation.MessageService;
			var plugins = factoryInformation.PlugIns;
			// Each accessor is built over the same plug-in collection and is cast to the engine
			// interface that OperationEngine takes.
			var configurationEngine = (IConfigurationEngine)new ConfigurationEngineAccessor(plugins);
			var storedValuesEngine = (IStoredValuesEngine)new StoredValuesEngineAccessor(plugins);
			var agentEngine = (IAgentEngine)new AgentEngineAccessor(plugins);
			var groupEngine = (IGroupEngine)new GroupEngineAccessor(plugins);
			var licensingEngine = (ILicensingEngine)new LicensingEngineAccessor(plugins);

			var operationEngine = new OperationEngine(agentEngine, groupEngine, configurationEngine, licensingEngine, messageService, storedValuesEngine);
			// The decorator gets the same message service as the engine, so both publish through
			// one channel.
			return new OperationEngineLoggingDecorator(operationEngine, messageService);
		}
		#endregion
	}
}
