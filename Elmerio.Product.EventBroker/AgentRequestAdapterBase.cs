namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Provides a base classes for resolving an IAgentRequest from an XML Source
    /// </summary>
    /// <typeparam name="TRequest">The type expected of the output of the data contained in the resource</typeparam>
    public abstract class AgentRequestAdapterBase<TRequest> : AgentRequestAndResponseAdapterBase<TRequest>
        {
        #region constructors

        /// <summary>
        /// Requests are wrapped in the AgentRequest root element.
        /// </summary>
        protected AgentRequestAdapterBase () : base(AgentRequestResponseAttributeBase.AgentRequestElementName)
            {
            }

        #endregion constructors
        }
    }
