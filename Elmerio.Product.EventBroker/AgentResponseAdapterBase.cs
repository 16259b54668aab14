/*
 * Base for response adapters that sets the root element name to AgentResponse, so Transform wraps
 * each response's child elements in it.
 */
namespace Elmerio.Product.EventBroker
{
    public abstract class AgentResponseAdapterBase<TResponse> : AgentRequestAndResponseAdapterBase<TResponse>
        {
        #region constructors

        protected AgentResponseAdapterBase () : base(AgentRequestResponseAttributeBase.AgentResponseElementName)
            {
            }

        #endregion constructors
        }
    }
