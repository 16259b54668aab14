/*
 * Identity Broker agent settings: an endpoint Uri plus two endpoint configuration names, read from
 * and written to XML by the factory and adapter.
 */
using System;

namespace Elmerio.Product.EventBroker
{
    public class IdentityBrokerAgentConfiguration
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public Uri EndPointAddress { get; set; }
        public string ManagementStudioEndPointConfigurationName { get; set; }
        public string ChangesEndPointConfigurationName { get; set; }
    }
}
