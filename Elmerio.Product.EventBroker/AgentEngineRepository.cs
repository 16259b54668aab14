using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// The agent engine repository encapsulates the thread safe storage mechanism for the collection of
    /// agents maintained by the agent engine.
    /// </summary>
    public class AgentEngineRepository
        : IAgentEngineRepository
    {
        private readonly IThreadsafeDictionary<Guid, AgentInformation> _AgentDictionary;

        private readonly AgentPlugInGenerator _AgentPlugInGenerator;
        private readonly IAgentRequestResponseEngine _AgentRequestResponseEngine;
        private readonly INotificationMessageService _MessageService;
        private readonly Mutex _Mutex;

        /// <summary>
        /// Constructor. Constructs the instance of the agent engine repository using the
        /// supplied instance of the notification message service.
        /// </summary>
        /// <param name="storedvaluesEngine">The stored values engine to populate agents with.</param>
        /// <param name="messageService">The message service to use to dispatch notifications from the repository.</param>
        /// <param name="logWriter">The log writer to use to log messages when errors occur while instantiating agent plugins.</param>
        /// <see cref="INotificationMessageService"/>
        public AgentEngineRepository(IStoredValuesEngine storedvaluesEngine, INotificationMessageService messageService, ILogWriter logWriter)
        {
            if (messageService == null)
            {
                throw new ArgumentNullException("messageService");
            }
            if (logWriter == null)
            {
                throw new ArgumentNullException("logWriter");
            }
            _MessageService = messageService;
            
            _AgentDictionary = new ThreadsafeDictionary<Guid,AgentInformation>();
            _AgentPlugInGenerator = new AgentPlugInGenerator();
            _AgentRequestResponseEngine = new AgentRequestResponseEngine(storedvaluesEngine);
            
            _Mutex = new Mutex();
        }

        /// <summary>
        /// The agent's own id is excluded, so an update may keep its current name while no two
        /// different agents can share one.
        /// </summary>
        private bool AgentNameExists(string name, Guid id)
        {
            return _AgentDictionary.Any(agent => (agent.Value.Name == name) && agent.Key != id);
        }

        private bool AgentNameExists(IAgentInformation agentInformation, Guid id)
        {
            return AgentNameExists(agentInformation.Name, id);
        }

        #region IAgentEngineReadOnlyRepository Implementations
        /// <summary>
        /// Adds an agent to the repository.
        /// </summary>
        /// <param name="agentInformation">The information about the agent to add.</param>
        public void AddAgent(AgentInformation agentInformation)
        {
            if (agentInformation == null)
            {
                throw new ArgumentNullException("agentInformation");
            }

            _Mutex.WaitOnMutex(() =>
                                 {
                                     Guid agentId = agentInformation.Id ;
                                     // Adding an id that is already present does nothing, yet a
                                     // test-connection message is still sent below.
                                     if (!_AgentDictionary.ContainsKey(agentId))
                                     {
                                         if (AgentNameExists(agentInformation, agentId))
                                         {
                                             throw new ElmerioEngineException(string.Format(AgentEngineResources.AgentNameExistsMessageTemplate, agentInformation.Name));
                                         }
                                         _AgentDictionary.Add(agentId, agentInformation);
                                     }
                                 });

            // Sent after the mutex is released, so a synchronous handler that calls back into this
            // repository does not wait on the lock.
            _MessageService.NotifyRegisteredSinksOfMessage<ITestAgentConnectionMessage>(new TestAgentConnectionMessage(agentInformation.Id));
        }

        /// <summary>
        /// Updates a given agent in the repository. This will result in a new agent instance
        /// being created using the new agent information and the previous agent being discarded.
        /// </summary>
        /// <param name="agentInformation">The information about the agent to update.</param>
        public void UpdateAgent(AgentInformation agentInformation)
        {
            if (agentInformation == null)
            {
                throw new ArgumentNullException("agentInformation");
            }

            _Mutex.WaitOnMutex(() =>
                                 {
                                     Guid agentId = agentInformation.Id;
                                     // Updating an id that is not registered does nothing, but the
                                     // test message is still sent.
                                     if (_AgentDictionary.ContainsKey(agentId))
                                     {
                                         if (AgentNameExists(agentInformation, agentId))
                                         {
                                             throw new ElmerioEngineException(string.Format(AgentEngineResources.AgentNameExistsMessageTemplate, agentInformation.Name));
                                         }
                                         // Remove and then Add inside the mutex, so no reader ever
                                         // sees the id missing.
                                         _AgentDictionary.Remove(agentId);
                                         _AgentDictionary.Add(agentId, agentInformation);
                                     }
                                 });
            _MessageService.NotifyRegisteredSinksOfMessage<ITestAgentConnectionMessage>(new TestAgentConnectionMessage(agentInformation.Id));
        }

        public void RemoveAgent(Guid agentId)
        {
            _Mutex.WaitOnMutex(() =>
                                 {
                                     _AgentDictionary.Remove(agentId);
                                     // This notification is sent while the mutex is held, unlike
                                     // the ones in AddAgent and UpdateAgent.
                                     _MessageService.NotifyRegisteredSinksOfMessage(new AgentEmptyRemoveTestConnectionAlert(agentId));
                                 });
        }

        /// <summary>
        /// A read only collection of the agents currently registered with the repository.
        /// </summary>
        public IDictionary<string, AgentInformation> ReadOnlyAgents
        {
            get
            {
                IDictionary<string, AgentInformation> agentInformations = null;

                _Mutex.WaitOnMutex(() =>
                                   {
                                       // Returns a copy keyed by string and sorted by agent name,
                                       // so later repository changes never affect a snapshot
                                       // already handed out.
                                       var sortedDictionaryComparer = StringComparer.CurrentCulture;
                                       var copiedAgentsDictionary = _AgentDictionary.Values.ToDictionary(item => item.Name);
                                       agentInformations = new SortedDictionary<string, AgentInformation>(copiedAgentsDictionary, sortedDictionaryComparer);
                                   });
                return new ReadOnlyDictionaryDecorator<string, AgentInformation>(agentInformations);
            }
        }

        /// <summary>
        /// Clears the repository of agent information instances.
        /// </summary>
        public void ClearRepository()
        {
            _Mutex.WaitOnMutex(() => _AgentDictionary.Clear());
        }

        public XElement ExecuteAgainstAgent(Guid agentId, XElement details)
        {
            if (details == null)
            {
                throw new ArgumentNullException("details");
            }
            IAgent agent = GetAgent(agentId);
            return _AgentRequestResponseEngine.ExecuteRequest(agent, details, agentId);
        }

        public IEnumerable<IAgentInformationDetails> GetAgents()
        {
            // Returns the live values with no lock and no copy.
            return _AgentDictionary.Values;
        }

        private IAgent GetAgent(Guid agentId)
        {
            IAgent agent = null;
            _Mutex.WaitOnMutex(() =>
                                 {
                                     AgentInformation agentInformation;
                                     if (_AgentDictionary.TryGetValue(agentId, out agentInformation))
                                     {
                                        // A new plug-in instance is created on every call. The
                                        // caller owns it, as Notify shows by disposing it.
                                        agent = _AgentPlugInGenerator.CreateComponent(agentInformation);
                                     }
                                     else
                                     {
                                         throw new ElmerioConfigurationException(string.Format(AgentEngineResources.AgentNotFoundLogMessageTemplate, agentId));
                                     }
                                 });
            return agent;
        }

        public TAgent GetAgent<TAgent>(Guid agentId) where TAgent : class, IAgent
        {
            IAgent agent = GetAgent(agentId);
            // GetAgent throws if the id is unknown, so the agent is never null here.
            return agent.GetTypedAgent<TAgent>();
        }
        #endregion
    }
}
