using System;
using System.Collections.Generic;
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
	// <summary>
	//   Provides access to the Agent Engine Plug-In.
	// </summary>
	public class AgentEngineAccessor : ElmerioEngineAccessor<AgentEnginePlugInKey, IAgentEngine>, IAgentEngine, IDisposable
	{
		/// <summary>
		/// The dictionary is handed to the base class, which resolves the plug-in through the Key
		/// below.
		/// </summary>
		public AgentEngineAccessor(IDictionary<IElmerioEnginePlugInKey, IElmerioEnginePlugIn> plugInsDictionary)
			: base(plugInsDictionary)
	{
	}

		protected override AgentEnginePlugInKey Key
		{
			get
			{
				// The shared key instance selects the agent plug-in from the dictionary passed to
				// the constructor.
				return AgentEnginePlugInKey.Instance;
			}
		}

		public EngineState State
		{
			get
			{
				// The plug-in is exposed as IAgentEngine, so the state comes from a cast; this
				// throws InvalidCastException if the registered plug-in does not also implement
				// IEngineState.
				return ((IEngineState)PlugIn).State;
			}
		}

		// <summary>
		//   Gets all the Agents.
		// </summary>
		// <returns>All the Agents.</returns>
		public IEnumerable<AgentInformation> GetAgents()
		{
			return PlugIn.GetAgents();
		}

		// <summary>
		//   Gets all the Agents of a given type.
		// </summary>
		// <returns>All the Agents for the given type.</returns>
		public IEnumerable<AgentInformation> GetAgents(string type)
		{
			return PlugIn.GetAgents(type);
		}

		// <summary>
		//   Gets details for all the Agents.
		// </summary>
		// <returns>Details for all the Agents.</returns>
		public IEnumerable<IAgentInformationDetails> GetAgentDetails()
		{
			return PlugIn.GetAgentDetails();
		}

		// <summary>
		//   Push execution of a function to an Agent.
		// </summary>
		public XElement ExecuteAgainstAgent(Guid agentId, XElement details)
		{
			// The request and the reply are passed through unchanged; their XML shape is set by
			// the plug-in.
			return PlugIn.ExecuteAgainstAgent(agentId, details);
		}

		// <summary>
		//   Adds an Agent.
		// 
		//   If this Agent already exists it will be overwritten.
		// </summary>
		public void AddAgent(AgentInformation agentInformation)
		{
			PlugIn.AddAgent(agentInformation);
		}

		// <summary>
		//   Updates an Agent.
		// </summary>
		public void UpdateAgent(AgentInformation agentInformation)
		{
			PlugIn.UpdateAgent(agentInformation);
		}

		// <summary>
		//   Removes the Agent.
		// </summary>
		public void RemoveAgent(Guid agentId)
		{
			PlugIn.RemoveAgent(agentId);
		}

		// <summary>
		//   Gets the repository for this <see cref="T:Agent">Agents</see>.
		// </summary>
		public IAgentRepository AgentRepository
		{
			get
			{
				return PlugIn.AgentRepository;
			}
		}

		// <summary>
		//   Gets an identifier that changes when the internal state of the Agent Engine changes. Used to detect changes 
		//   occurring through other workspaces.
		// </summary>
		public Guid ChangeId
		{
			get
			{
				// Like State, this depends on the plug-in also implementing IEngineStatus, or the
				// cast throws. Compare the value with one read earlier to tell whether another
				// workspace changed the engine.
				return ((IEngineStatus)PlugIn).ChangeId;
			}
		}

		// <summary>
		//   Sends a notification of the Test Agent connection.
		//
		//   This will be consumed by any Agent with Agent Id that matches <see cref="ITestAgentConnectionMessage.AgentId" />.
		// </summary>
		public void Notify(ITestAgentConnectionMessage message)
		{
			((ZenmeDor.INotificationSink<ITestAgentConnectionMessage>)PlugIn).Notify(message);
		}
	}
}
