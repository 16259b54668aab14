using System;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
	/// <summary>A factory for creating check operation information.</summary>
	/// <remarks><para>This factory implements both <see cref="ICheckOperationInformationFactory"/> and <see cref="ICheckOperationConfigurationInformationFactory"/>.</para></remarks>
	public class CheckOperationInformationFactory : OperationInformationFactoryBase<ICheckOperationFactoryInformation, ICheckOperationConfigurationInformation>, ICheckOperationInformationFactory
	{
		private readonly IAgentRepository _AgentRepository;
		private readonly ILogWriter _LogWriter;
		private readonly IStoredValueCollection _StoredValueCollection;

		private readonly IValueAdapter<ICheckOperationFactoryInformation, ICheckOperationConfigurationInformation> _CheckOperationConfigurationToFactoryInformationAdapter;

		/// <summary>Initializes a new instance of the <see cref="CheckOperationInformationFactory"/> class.</summary>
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
		public CheckOperationInformationFactory(ILogWriter logWriter, IAgentRepository agentRepository, IStoredValueCollection storedValueCollection, IOperationConfigurationInformationFactoryBase<ICheckOperationConfigurationInformation> configurationInformationFactory) : base(configurationInformationFactory, CheckOperationElementName)
		{
			// Unlike the information classes, this factory rejects a null stored value collection,
			// so the check information it builds always has one.
			if (logWriter == null) throw new ArgumentNullException("logWriter");
			if (agentRepository == null) throw new ArgumentNullException("agentRepository");
			if (storedValueCollection == null) throw new ArgumentNullException("storedValueCollection");

			_LogWriter = logWriter;
			_StoredValueCollection = storedValueCollection;
			// The dependencies are checked before the adapter is built, so the adapter never
			// receives a null writer or repository from here.
			_AgentRepository = agentRepository;

			// One adapter is created per factory and reused for every call, so all check
			// information from this factory shares the same writer, repository and collection.
			_CheckOperationConfigurationToFactoryInformationAdapter = new CheckOperationConfigurationToFactoryInformationAdapter(_LogWriter, _AgentRepository, _StoredValueCollection);
		}

		/// <summary>Creates a component factory component.</summary>
		/// <param name="factoryInformation">The factory information.</param>
		/// <returns>The component factory component.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="factoryInformation"/> is <see langword="null" />.</exception>
		/// <exception cref="ArgumentException"><paramref name="factoryInformation"/> <see cref="IOperationInformation.Configuration"/> property contains an invalid name.</exception>
		/// <remarks>This method is threadsafe.</remarks>
		ICheckOperationConfigurationInformation IPlugInFactory<ICheckOperationConfigurationInformation, IOperationInformation>.CreateComponent(IOperationInformation factoryInformation)
		{
			// This explicit implementation returns the base result through the configuration
			// interface. That only compiles because the factory information type also serves as
			// the configuration information type.
			return CreateComponent(factoryInformation);
		}

		/// <summary>Creates the factory information.</summary>
		/// <param name="configurationInformation">The configuration information.</param>
		/// <returns>The factory information.</returns>
		protected override ICheckOperationFactoryInformation CreateFactoryInformation(ICheckOperationConfigurationInformation configurationInformation)
		{
			// The base class has already checked the element name and parsed the configuration
			// before this runs.
			return _CheckOperationConfigurationToFactoryInformationAdapter.Transform(configurationInformation);
		}
	}
}
