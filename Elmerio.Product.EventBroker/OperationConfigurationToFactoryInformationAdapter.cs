namespace Elmerio.Product.EventBroker
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using ZenmeDor;

	/// <summary>
	/// Class to adapt the <see cref="IOperationFactoryInformation"/> from the <see cref="IOperationConfigurationInformation"/>.
	/// </summary>
	public class OperationConfigurationToFactoryInformationAdapter
		: OperationConfigurationToFactoryInformationAdapterBase<IOperationFactoryInformation, IOperationConfigurationInformation>
	{
		#region Construction

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="logWriter">An <see cref="ILogWriter"/> instance.</param>
		/// <param name="agentRepository">An <see cref="IAgentRepository"/> instance.</param>
		/// <param name="storedValueCollection">An <see cref="IStoredValueCollection"/> instance.</param>
		public OperationConfigurationToFactoryInformationAdapter(ILogWriter logWriter, IAgentRepository agentRepository, IStoredValueCollection storedValueCollection)
			: base(logWriter, agentRepository, storedValueCollection)
		{
		}

		#endregion

		#region Methods

		/// <summary>
		/// Converts the <paramref name="sourceValue"/> to a <see cref="IOperationFactoryInformation"/> instance.
		/// </summary>
		/// <param name="sourceValue">An <see cref="IOperationConfigurationInformation"/> instance to convert.</param>
		/// <returns>An converted <see cref="IOperationFactoryInformation"/> instance.</returns>
		public override IOperationFactoryInformation Transform(IOperationConfigurationInformation sourceValue)
		{
			#region Preconditions

			// A null source throws before any field is read, so a missing configuration fails here
			// rather than inside the constructor call. Retries, retry wait, failure action and
			// success action are copied as they stand, with no range or default applied, so a zero
			// or negative value reaches the factory information unchanged. Agents are appended
			// after construction, so the result's list is filled from the source rather than being
			// the same list object.
			if (sourceValue == null)
				throw new ArgumentNullException("sourceValue");
			#endregion

			// Adapt from the source value.
			OperationFactoryInformation result = new OperationFactoryInformation(sourceValue.OperationListId, sourceValue.OperationId, sourceValue.PlugInName, sourceValue.XmlConfiguration, this.LogWriter, this.AgentRepository, this.StoredValueCollection)
			{
				Retries = sourceValue.Retries,
				RetryWait = sourceValue.RetryWait,
				FailureAction = sourceValue.FailureAction,
				SuccessAction = sourceValue.SuccessAction
			};

			// Copy some properties.
			result.Agents.AddRange(sourceValue.Agents);

			// Return the result.
			return result;
		}
		#endregion
	}
}
