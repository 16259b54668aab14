/*
 * Immutable pairing of a stored-value key with an agent, so that both can travel as the single
 * object a ParameterizedThreadStart accepts. The request engine creates one for each background
 * fetch, and the worker reads both back to know which agent to refresh and where to store the
 * result.
 */
using System;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public class AgentKeyThreadParameter : IAgentKeyThreadParameter
    {
        #region fields

        private readonly GroupedNameValueCollectionKey _StoredValuesKey;
        private readonly IAgent _Agent;

        #endregion fields

        #region constructors

        public AgentKeyThreadParameter (GroupedNameValueCollectionKey storedValuesKey, IAgent agent)
            {
            // Both arguments are required, so the worker thread can use them without further
            // checks.
            if (storedValuesKey == null)
                {
                throw new ArgumentNullException("storedValuesKey");
                }

            if (agent == null)
                {
                throw new ArgumentNullException("agent");
                }

            _StoredValuesKey = storedValuesKey;
            _Agent = agent;
            }

        #endregion constructors

        #region public properties

        public GroupedNameValueCollectionKey StoredValuesKey
            {
            get
                {
                return _StoredValuesKey;
                }
            }

        public IAgent Agent
            {
            get
                {
                return _Agent;
                }
            }

        #endregion public properties
        }
    }
