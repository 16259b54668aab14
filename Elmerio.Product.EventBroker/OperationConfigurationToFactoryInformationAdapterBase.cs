using System;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
	/// <summary>A value adapter used to perform operation configuration to factory information adaptations.</summary>
	/// <typeparam name="TFactory">The type of the factory.</typeparam>
	/// <typeparam name="TFactoryConfiguration">The type of the factory configuration.</typeparam>
	public abstract class OperationConfigurationToFactoryInformationAdapterBase<TFactory, TFactoryConfiguration> : IValueAdapter<TFactory, TFactoryConfiguration>
	{
		/// <summary>The log writer.</summary>
		protected readonly ILogWriter LogWriter;

		/// <summary>The agent repository.</summary>
		protected readonly IAgentRepository AgentRepository;

		/// <summary>The stored value collection.</summary>
		protected readonly IStoredValueCollection StoredValueCollection;

		/// <summary>Transforms the source value.</summary>
		/// <param name="sourceValue">The source value.</param>
		/// <returns>The transformed value.</returns>
		public abstract TFactory Transform(TFactoryConfiguration sourceValue);

		/// <summary>Initializes a new instance of the <see cref="OperationConfigurationToFactoryInformationAdapterBase{TFactory, TFactoryConfiguration}"/> class.</summary>
		/// <param name="logWriter">The log writer.</param>
		/// <param name="agentRepository">The agent repository.</param>
		/// <param name="storedValueCollection">The stored value collection.</param>
		/// <exception cref="ArgumentNullException">
		/// <para><paramref name="logWriter"/> is <see langword="null" />.</para>
		/// <para>- or -</para>
		/// <para><paramref name="agentRepository"/> is <see langword="null" />.</para>
		/// </exception>
		protected OperationConfigurationToFactoryInformationAdapterBase(ILogWriter logWriter, IAgentRepository agentRepository, IStoredValueCollection storedValueCollection)
		{
			// Only the log writer and agent repository are checked; a null stored value collection
			// is accepted and kept as given, so derived adapters must allow for it.
			if (logWriter == null) throw new ArgumentNullException("logWriter");
			if (agentRepository == null) throw new ArgumentNullException("agentRepository");

			// The fields are readonly and set once here, so every Transform call on one adapter
			// shares the same writer, repository and collection.
			LogWriter = logWriter;
			AgentRepository = agentRepository;
			StoredValueCollection = storedValueCollection;
		}
	}
}
