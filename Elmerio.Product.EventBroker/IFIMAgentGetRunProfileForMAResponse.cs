/*
 * Maps run profile names to GUIDs; ResponseName takes its name from
 * IFIMAgentGetRunProfileForMARequest's RequestName.
 */
using System;
using System.Collections.Generic;

namespace Elmerio.Product.EventBroker
{
    [ResponseName(typeof (IFIMAgentGetRunProfileForMARequest))]
    public interface IFIMAgentGetRunProfileForMAResponse
    {
        Dictionary<string, Guid> RunProfileNames{ get; }
    }
}
