
/*
 * Wraps an engine status and exposes its change identifier through the agent-engine status
 * interface, reading it from the wrapped object on every access.
 */
namespace Elmerio.Product.EventBroker
{
    public class AgentEngineClientStatus : IAgentEngineStatus
    {
        #region fields

        private readonly IEngineStatus _EngineStatus;

        #endregion fields

        #region constructors

        public AgentEngineClientStatus (IEngineStatus engineStatus)
            {
            // A null status is accepted here and fails only when ChangeId is first read.
            _EngineStatus = engineStatus;
            }

        #endregion constructors

        #region public properties

        public System.Guid ChangeId
            {
            get
                {
                return _EngineStatus.ChangeId;
                }
            }

        #endregion public properties
        }
    }
