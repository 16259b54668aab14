/*
 * Maps names to GUIDs; ResponseName takes its name from the RequestName on
 * IFIMAgentGetManagementAgentsRequest.
 */
using System;
using System.Collections.Generic;

namespace Elmerio.Product.EventBroker
{
    [ResponseName(typeof (IFIMAgentGetManagementAgentsRequest))]
    public interface IFIMAgentGetManagementAgentsResponse
    {
        Dictionary<string, Guid> ManagementAgentNames { get; }
    }
}
