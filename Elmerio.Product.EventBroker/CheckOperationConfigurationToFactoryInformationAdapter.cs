namespace Elmerio.Product.EventBroker
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using ZenmeDor;

	/// <summary>
	/// Class to adapt the <see cref="ICheckOperationFactoryInformation"/> from the <see cref="ICheckOperationConfigurationInformation"/>.
	/// </summary>
	public class CheckOperationConfigurationToFactoryInformationAdapter
		: OperationConfigurationToFactoryInformationAdapterBase<ICheckOperationFactoryInformation, ICheckOperationConfigurationInformation>
	{
		#region Construction

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="logWriter">An <see cref="ILogWriter"/> instance.</param>
		/// <param name="agentRepository">An <see cref="IAgentRepository"/> instance.</param>
		/// <param name="storedValueCollection">An <see cref="IStoredValueCollection"/> instance.</param>
		public CheckOperationConfigurationToFactoryInformationAdapter(ILogWriter logWriter, IAgentRepository agentRepository, IStoredValueCollection storedValueCollection)
			: base(logWriter, agentRepository, storedValueCollection)
		{
		}

		#endregion

		#region Methods

		/// <summary>
		/// Converts the <paramref name="sourceValue"/> to a <see cref="ICheckOperationFactoryInformation"/> instance.
		/// </summary>
		/// <param name="sourceValue">An <see cref="ICheckOperationConfigurationInformation"/> instance to convert.</param>
		/// <returns>An converted <see cref="ICheckOperationFactoryInformation"/> instance.</returns>
		public override ICheckOperationFactoryInformation Transform(ICheckOperationConfigurationInformation sourceValue)
		{
			#region Preconditions

			// A null source throws before any field is read, so a missing configuration fails here
			// rather than as a null reference deeper in construction. The check operation carries
			// only retries and the retry wait; no success or failure action is copied, unlike the
			// general operation adapter. Agents are appended to the new result's list after
			// construction, so the source list is not shared with the result.
			if (sourceValue == null)
				throw new ArgumentNullException("sourceValue");
			#endregion

			// Adapt from the source value.
			CheckOperationFactoryInformation result = new CheckOperationFactoryInformation(sourceValue.OperationListId, sourceValue.OperationId, sourceValue.PlugInName, sourceValue.XmlConfiguration, this.LogWriter, this.AgentRepository, this.StoredValueCollection)
			{
				Retries = sourceValue.Retries,
				RetryWait = sourceValue.RetryWait
			};

			// Copy some properties.
			result.Agents.AddRange(sourceValue.Agents);

			// Return the result.
			return result;
		}
		#endregion
	}
}
