/*
 * Serializes a run-profile request as an AgentRequest element with one RunProfile child whose id
 * attribute holds the management agent Guid.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public class FIMAgentGetRunProfileForMARequestAdapter : AgentRequestAdapterBase<IFIMAgentGetRunProfileForMARequest>
        {
        /// <summary>
        /// The names are reused from the response, and the request factory reads these same names
        /// back, so the two must change together.
        /// </summary>
        protected override IEnumerable<XElement> CreateChildElements (IFIMAgentGetRunProfileForMARequest sourceValue)
            {
            var runProfileList = new XElement(FIMAgentGetRunProfileForMAResponseAttributes.RunProfileName,
                    new XAttribute(FIMAgentGetRunProfileForMAResponseAttributes.RunProfileIdAttributeName, sourceValue.ManagementAgentGuid));

            return new[] { runProfileList };
            }
        }
    }
