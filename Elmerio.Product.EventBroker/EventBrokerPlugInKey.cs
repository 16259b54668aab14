/*
 * Gives the event broker plug-in its key, whose Name is the fixed text "Event Broker".
 */
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// EventBrokerPlugInKey
    /// </summary>
    public class EventBrokerPlugInKey : ElmerioEnginePlugInKeyBase<EventBrokerPlugInKey>
    {
        /// <summary>
        /// Name
        /// </summary>
        public override string Name
        {
            get { return "Event Broker"; }
        }
    }
}
