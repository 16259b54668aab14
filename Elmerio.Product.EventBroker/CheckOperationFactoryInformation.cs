using System;
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
	/// <summary>Represents information, which is passed to check operation factories, for creation of check operation components.</summary>
	public class CheckOperationFactoryInformation : CheckOperationConfigurationInformation, ICheckOperationFactoryInformation
	{
		/// <summary>Initializes a new instance of the <see cref="CheckOperationFactoryInformation"/> class.</summary>
		/// <param name="operationListId">The operation list identifier.</param>
		/// <param name="operationId">The operation identifier.</param>
		/// <param name="plugInName">The name of the plug in.</param>
		/// <param name="xmlConfiguration">The XML configuration.</param>
		/// <param name="logWriter">The log writer.</param>
		/// <param name="agentRepository">The agent repository.</param>
		/// <param name="storedValueCollection">The stored value collection.</param>
		/// <exception cref="ArgumentNullException">
		/// <para><paramref name="logWriter"/> is <see langword="null" />.</para>
		/// <para>- or -</para>
		/// <para><paramref name="agentRepository"/> is <see langword="null" />.</para>
		/// </exception>
		public CheckOperationFactoryInformation(Guid operationListId, Guid operationId, string plugInName, XElement xmlConfiguration, ILogWriter logWriter, IAgentRepository agentRepository, IStoredValueCollection storedValueCollection) : base(operationListId, operationId, plugInName, xmlConfiguration)
		{
			// These checks run after the base constructor, so the list and operation identifiers
			// and the XML are already stored when a null writer or repository throws.
			if (logWriter == null) throw new ArgumentNullException("logWriter");
			if (agentRepository == null) throw new ArgumentNullException("agentRepository");

			LogWriter = logWriter;
			AgentRepository = agentRepository;
			// A null stored value collection is not rejected here and is exposed as null through
			// the property.
			StoredValueCollection = storedValueCollection;
		}

		#region ICheckOperationFactoryInformation Members

		/// <summary>Gets the log writer.</summary>
		/// <value>The log writer.</value>
		public ILogWriter LogWriter { get; private set; }

		/// <summary>Gets the agent repository.</summary>
		/// <value>The agent repository.</value>
		public IAgentRepository AgentRepository { get; private set; }

		/// <summary>Gets the stored value collection.</summary>
		/// <value>The stored value collection.</value>
		public IStoredValueCollection StoredValueCollection { get; private set; }

		#endregion

		#region IOperationStatus Members

		/// <summary>Sets the state of the operation.</summary>
		/// <param name="operationState">State of the operation.</param>
		public void SetOperationState(OperationState operationState)
		{
			// State and ChangeId have public setters too, so these methods are not the only way to
			// change them; they exist to satisfy the status interface.
			State = operationState;
		}

		/// <summary>Sets the identifier of the state change broadcast for the operation.</summary>
		/// <param name="changeId">The identifier of the state change broadcast.</param>
		public void SetOperationChangeId(Guid changeId)
		{
			// ChangeId stays Guid.Empty until this is first called, which the documentation treats
			// as "no state change since the broker started".
			ChangeId = changeId;
		}

		/// <summary>Gets the state of the operation.</summary>
		/// <value>The state of the operation.</value>
		public OperationState State { get; set; }

		/// <summary>Gets the identifier of the last state change broadcast for the operation.</summary>
		/// <value>The identifier of the last state change broadcast or <see cref="Guid.Empty"/> if the operation state has not been changed since the broker has been running.</value>
		public Guid ChangeId { get; set; }

		#endregion
	}
}
