/*
 * Labels an agent factory with the plug-in name it answers to, passing that name to the shared
 * base attribute.
 */
namespace Elmerio.Product.EventBroker
{
    #region Using Directives.

    using System;

    using ZenmeDor;

    #endregion Using Directives.

    public class EventBrokerAgentAttribute
        : ElmerioPlugInFactoryAttributeBase
    {
        #region Constructors

        public EventBrokerAgentAttribute(String plugInName)
            : base(plugInName)
        {
        }

        #endregion Constructors
    }
}
