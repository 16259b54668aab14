/*
 * Holds what the home view shows: the event client status and the alerts. Both are set once by the
 * constructor and are read-only from outside afterwards.
 */
using System.Collections.Generic;
using Elmerio.Product.EventBroker;

namespace Elmerio.EventBroker.Web
{
    public class HomeModel
    {
        public HomeModel(IEventClientStatus eventClientStatus,
                         IEnumerable<AlertInformation> alerts)
        {
            EventClientStatus = eventClientStatus;
            Alerts = alerts;
        }

        public IEventClientStatus EventClientStatus { get; private set; }
        public IEnumerable<AlertInformation> Alerts { get; private set; }  
    }
}
