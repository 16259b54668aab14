/*
 * Dispatches agent requests that arrive as XML to a handler chosen by the element's requestName
 * attribute, and returns the XML that handler builds. The FIM handlers keep management agents and
 * run profiles in a shared stored-value collection keyed by agent id. On a cache miss they start a
 * background thread to fetch and store the data, and the current call answers with an empty list.
 * The refresh request reloads both entries synchronously.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public class AgentRequestResponseEngine : AgentRequestResponseAttributeBase, IAgentRequestResponseEngine
    {
        #region constructors

        /// <summary>
        /// The fields set here are static, so constructing a second engine replaces the
        /// stored-values engine and adapters used by every instance and by any pending background
        /// thread.
        /// </summary>
        public AgentRequestResponseEngine (IStoredValuesEngine storedValuesEngine)
            {
            // The dictionary is built from request interface types, but ExecuteRequest looks
            // handlers up by the request name string taken from the XML.
            _RequestDictionary = new RequestDictionary
                {
                {typeof(IFIMAgentGetManagementAgentsRequest), FIMAgentGetManagementAgentsRequestAction},
                {typeof(IFIMAgentGetRunProfileForMARequest), FIMAgentGetRunProfileForMARequestAction},
                {typeof(IFIMAgentRefreshRequest), FIMAgentRefreshRequestAction},
                {typeof(IIdentityBrokerAgentGetAdaptersRequest), IdBAgentGetAdapterNamesRequestAction}
                };

            _FIMAgentGetManagementAgentsResponseAdapter = new FIMAgentGetManagementAgentsResponseAdapter();
            _FIMAgentGetRunProfileForMARequestFactory = new FIMAgentGetRunProfileForMARequestFactory();
            _FIMAgentGetRunProfileForMAResponseAdapter = new FIMAgentGetRunProfileForMAResponseAdapter();
            _FIMAgentRefreshResponseAdapter = new FIMAgentRefreshResponseAdapter();
            _IdentityBrokerAgentGetAdaptersResponseAdapter = new IdentityBrokerAgentGetAdaptersResponseAdapter();
            _StoredValuesEngine = storedValuesEngine;
            }

        #endregion constructors

        #region fields

        private readonly RequestDictionary _RequestDictionary;

        private static FIMAgentGetManagementAgentsResponseAdapter _FIMAgentGetManagementAgentsResponseAdapter;
        private static FIMAgentGetRunProfileForMARequestFactory _FIMAgentGetRunProfileForMARequestFactory;
        private static FIMAgentGetRunProfileForMAResponseAdapter _FIMAgentGetRunProfileForMAResponseAdapter;
        private static IdentityBrokerAgentGetAdaptersResponseAdapter _IdentityBrokerAgentGetAdaptersResponseAdapter;
        private static IStoredValuesEngine _StoredValuesEngine;
        private static FIMAgentRefreshResponseAdapter _FIMAgentRefreshResponseAdapter;

        #endregion fields

        #region methods

        /// <summary>
        /// Only the requestName attribute picks the handler, and the whole element is forwarded so
        /// the handler can read its own children. A missing or empty name, or a name with no
        /// handler, raises ElmerioConfigurationException.
        /// </summary>
        public XElement ExecuteRequest (IAgent agent, XElement details, Guid agentId)
            {
            var requestName = details.AttributeValue(RequestNameAttributeName);
            if (string.IsNullOrEmpty(requestName))
                {
                throw new ElmerioConfigurationException(AgentEngineResources.MissingRequestName);
                }

            Func<IAgent, XElement, Guid, XElement> requestAction;
            if (!_RequestDictionary.TryGetValue(requestName, out requestAction))
                {
                throw new ElmerioConfigurationException(string.Format(AgentEngineResources.MissingRequestFunctionTemplate, requestName));
                }

            return requestAction(agent, details, agentId);
            }

        private static XElement FIMAgentGetManagementAgentsRequestAction (IAgent agent, XElement details, Guid agentId)
            {
            // The key is derived from agentId, so each agent's management agents are cached
            // separately.
            var managementAgentKey = AgentStoredValueKeys.GetManagementAgentKeyForFIMAgent(agentId);
            var managementAgentDictionary = _StoredValuesEngine.StoredValueCollection.GetValueOrDefault<Dictionary<string, Guid>>(managementAgentKey);

            // Null means nothing is stored yet. An empty stored dictionary counts as a hit and is
            // returned as is.
            if (managementAgentDictionary == null)
                {
                // The thread runs unawaited, so this call builds its response from an empty
                // collection.
                var asyncUpdateParameter = new AgentKeyThreadParameter(managementAgentKey, agent);
                var asyncUpdateMethod = new ParameterizedThreadStart(UpdateManagementAgents);
                var asyncEntityFetcher = new Thread(asyncUpdateMethod);
                // Every miss starts another thread, so repeated requests made before the first
                // fetch stores its result each start a fetch for the same key.
                asyncEntityFetcher.Start(asyncUpdateParameter);
                managementAgentDictionary = new Dictionary<string, Guid>();
                }

            var createRequest = new FIMAgentGetManagementAgentsResponse(managementAgentDictionary);

            return _FIMAgentGetManagementAgentsResponseAdapter.Transform(createRequest);
            }

        /// <summary>
        /// Runs on the worker thread. A failed cast or an error from the agent is raised on that
        /// thread and does not reach the caller of the request handler.
        /// </summary>
        private static void UpdateManagementAgents (object updateManagementAgentObject)
            {
            var agentKeyThreadParameter = updateManagementAgentObject as IAgentKeyThreadParameter;
            if (agentKeyThreadParameter == null)
                {
                throw new InvalidCastException(AgentEngineResources.ThreadParameterTypeException);
                }

            // If the agent is not an IFIMAgent this throws, nothing is stored, and the next
            // request misses again.
            var agent = agentKeyThreadParameter.Agent.GetTypedAgent<IFIMAgent>();

            agent.UpdateManagementAgents();

            // Storing under the parameter's key is what makes the next request for this agent a
            // cache hit.
            _StoredValuesEngine.StoredValueCollection.SetValue(agentKeyThreadParameter.StoredValuesKey, agent.ManagementAgents);
            }

        /// <summary>
        /// On a miss this returns an empty response at once without parsing details, so a malformed
        /// request is rejected only after the cache is filled.
        /// </summary>
        private static XElement FIMAgentGetRunProfileForMARequestAction (IAgent agent, XElement details, Guid agentId)
            {
            var runProfileKey = AgentStoredValueKeys.GetRunProfileKeyForFIMAgent(agentId);
            var runProfileDictionary = _StoredValuesEngine.StoredValueCollection.GetValueOrDefault<Dictionary<Guid, Dictionary<string, Guid>>>(runProfileKey);

            if (runProfileDictionary == null)
                {
                var asyncUpdateParameter = new AgentKeyThreadParameter(runProfileKey, agent);
                var asyncUpdateMethod = new ParameterizedThreadStart(UpdateAgent);
                var asyncEntityFetcher = new Thread(asyncUpdateMethod);
                asyncEntityFetcher.Start(asyncUpdateParameter);
                return _FIMAgentGetRunProfileForMAResponseAdapter.Transform(new FIMAgentGetRunProfileForMAResponse(new Dictionary<string, Guid>()));
                }

            // Throws ElmerioConfigurationException when the RunProfile element or its id attribute
            // is absent.
            var request = _FIMAgentGetRunProfileForMARequestFactory.CreateComponent(details);

            // Selects the cached entry whose key equals the requested management agent Guid. If
            // there is no such key, First throws InvalidOperationException; for example, cached
            // keys A and B with a request for C fails instead of returning an empty list.
            var runProfileNames = runProfileDictionary
                .Where(runProfile => (runProfile.Key == request.ManagementAgentGuid))
                .Select(runProfile => runProfile.Value)
                .ToArray()
                .First();

            var createRequest = new FIMAgentGetRunProfileForMAResponse(runProfileNames);

            return _FIMAgentGetRunProfileForMAResponseAdapter.Transform(createRequest);
            }

        /// <summary>
        /// This worker calls RefreshAgent and then stores only RunProfiles. Management agents are
        /// stored only by their own fetch or by the refresh request.
        /// </summary>
        private static void UpdateAgent (object updateAgentObject)
            {
            var agentKeyThreadParameter = updateAgentObject as IAgentKeyThreadParameter;
            if (agentKeyThreadParameter == null)
                {
                throw new InvalidCastException(AgentEngineResources.ThreadParameterTypeException);
                }

            var agent = agentKeyThreadParameter.Agent.GetTypedAgent<IFIMAgent>();

            agent.RefreshAgent();

            _StoredValuesEngine.StoredValueCollection.SetValue(agentKeyThreadParameter.StoredValuesKey, agent.RunProfiles);
            }

        /// <summary>
        /// Runs synchronously on the calling thread and overwrites both cache entries, so later get
        /// requests see the new data at once. The response carries no data.
        /// </summary>
        private static XElement FIMAgentRefreshRequestAction (IAgent agent, XElement details, Guid agentId)
            {
            var fimAgent = agent.GetTypedAgent<IFIMAgent>();
            var runProfileKey = AgentStoredValueKeys.GetRunProfileKeyForFIMAgent(agentId);
            var managementAgentKey = AgentStoredValueKeys.GetManagementAgentKeyForFIMAgent(agentId);

            fimAgent.RefreshAgent();

            _StoredValuesEngine.StoredValueCollection.SetValue(runProfileKey, fimAgent.RunProfiles);
            _StoredValuesEngine.StoredValueCollection.SetValue(managementAgentKey, fimAgent.ManagementAgents);

            var refreshRequest = new FIMAgentRefreshResponse();

            return _FIMAgentRefreshResponseAdapter.Transform(refreshRequest);
            }

        /// <summary>
        /// Not cached: every call asks the agent directly. Adapters become Guid-to-name pairs, and
        /// because Select is lazy the projection runs only when those pairs are enumerated.
        /// </summary>
        private static XElement IdBAgentGetAdapterNamesRequestAction (IAgent agent, XElement details, Guid agentId)
            {
            var idBAgent = agent.GetTypedAgent<IIdentityBrokerAgent>();

            var adapters = idBAgent.GetAdapters();

            var adapterCollection = adapters.Select(adapter => new KeyValuePair<Guid, string>(adapter.AdapterId, adapter.AdapterName));
            var createRequest = new IdentityBrokerAgentGetAdaptersResponse(adapterCollection);

            return _IdentityBrokerAgentGetAdaptersResponseAdapter.Transform(createRequest);
            }

        #endregion methods
        }
    }
