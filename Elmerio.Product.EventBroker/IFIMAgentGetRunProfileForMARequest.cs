/*
 * Names this request through RequestName and carries one management agent GUID.
 */
using System;

namespace Elmerio.Product.EventBroker
{
    [RequestName("FIMAgentGetRunProfileForMARequest")]
    public interface IFIMAgentGetRunProfileForMARequest
    {

        Guid ManagementAgentGuid { get; }
    }
}
