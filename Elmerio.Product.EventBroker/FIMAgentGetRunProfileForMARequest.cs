/*
 * Request naming the management agent whose run profiles are wanted. The engine's run-profile
 * handler matches this id against the keys of the cached map.
 */
using System;

namespace Elmerio.Product.EventBroker
{
    public class FIMAgentGetRunProfileForMARequest : IFIMAgentGetRunProfileForMARequest
    {
        #region fields

        private readonly Guid _ManagementAgentGuid;

        #endregion fields

        #region constructors

        public FIMAgentGetRunProfileForMARequest (Guid managementAgentGuid)
            {
            // Any Guid is accepted here; an id with no cached entry fails later, in the engine's
            // lookup.
            _ManagementAgentGuid = managementAgentGuid;
            }

        #endregion constructors

        #region public properties

        public Guid ManagementAgentGuid
            {
            get
                {
                return _ManagementAgentGuid;
                }
            }

        #endregion public properties
        }
    }
