using System;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
	/// <summary>A factory for creating operation information.</summary>
	/// <remarks><para>This factory implements both <see cref="IOperationInformationFactory"/> and <see cref="IOperationConfigurationInformationFactory"/>.</para></remarks>
	public class OperationInformationFactory : OperationInformationFactoryBase<IOperationFactoryInformation, IOperationConfigurationInformation>, IOperationInformationFactory
	{
		private readonly IAgentRepository _AgentRepository;
		private readonly ILogWriter _LogWriter;
		private readonly IStoredValueCollection _StoredValueCollection;

		private readonly IValueAdapter<IOperationFactoryInformation, IOperationConfigurationInformation> _OperationConfigurationToFactoryInformationAdapter;

		/// <summary>Initializes a new instance of the <see cref="OperationInformationFactory"/> class.</summary>
		/// <param name="logWriter">The log writer.</param>
		/// <param name="agentRepository">The agent repository.</param>
		/// <param name="storedValueCollection">The stored value collection.</param>
		/// <param name="configurationInformationFactory">The configuration information factory.</param>
		/// <exception cref="ArgumentNullException">
		/// <para><paramref name="logWriter"/> is <see langword="null" />.</para>
		/// <para>- or -</para>
		/// <para><paramref name="agentRepository"/> is <see langword="null" />.</para>
		/// <para>- or -</para>
		/// <para><paramref name="storedValueCollection"/> is <see langword="null" />.</para>
		/// </exception>
		public OperationInformationFactory(ILogWriter logWriter, IAgentRepository agentRepository, IStoredValueCollection storedValueCollection, IOperationConfigurationInformationFactory configurationInformationFactory) : base(configurationInformationFactory, OperationElementName)
		{
			// This factory requires a stored value collection even though the adapter and
			// information classes accept null.
			if (logWriter == null) throw new ArgumentNullException("logWriter");
			if (agentRepository == null) throw new ArgumentNullException("agentRepository");
			if (storedValueCollection == null) throw new ArgumentNullException("storedValueCollection");

			_LogWriter = logWriter;
			_AgentRepository = agentRepository;
			_StoredValueCollection = storedValueCollection;
			// The adapter is created once, so every operation this factory produces shares these
			// three dependencies.
			_OperationConfigurationToFactoryInformationAdapter = new OperationConfigurationToFactoryInformationAdapter(_LogWriter, _AgentRepository, _StoredValueCollection);
		}

		/// <summary>Creates a component factory component.</summary>
		/// <param name="factoryInformation">The factory information.</param>
		/// <returns>The component factory component.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="factoryInformation"/> is <see langword="null" />.</exception>
		/// <exception cref="ArgumentException"><paramref name="factoryInformation"/> <see cref="IOperationInformation.Configuration"/> property contains an invalid name.</exception>
		/// <remarks>This method is threadsafe.</remarks>
		IOperationConfigurationInformation IPlugInFactory<IOperationConfigurationInformation, IOperationInformation>.CreateComponent(IOperationInformation factoryInformation)
		{
			// This explicit implementation returns the base result through the configuration
			// interface, which works because the factory information type is also a configuration
			// information type.
			return CreateComponent(factoryInformation);
		}

		/// <summary>Creates the factory information.</summary>
		/// <param name="configurationInformation">The configuration information.</param>
		/// <returns>The factory information.</returns>
		protected override IOperationFactoryInformation CreateFactoryInformation(IOperationConfigurationInformation configurationInformation)
		{
			// The element name check and configuration parsing have already been done by the base
			// class before this runs.
			return _OperationConfigurationToFactoryInformationAdapter.Transform(configurationInformation);
		}
	}
}
