using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Writes management agents as ManagementAgentNames containing one ManagementAgent element per
    /// entry.
    /// </summary>
    public class FIMAgentGetManagementAgentsResponseAdapter : AgentResponseAdapterBase<IFIMAgentGetManagementAgentsResponse>
        {
        #region methods

        /// <summary>
        /// Return an enumerable list of XElements containing the information from the response.
        /// </summary>
        /// <param name="sourceValue">The management agents response.</param>
        /// <returns>An Enumerable list of XElements representing the information in the response.</returns>
        protected override IEnumerable<XElement> CreateChildElements (IFIMAgentGetManagementAgentsResponse sourceValue)
            {
            // Example: {"HR": g} becomes ManagementAgentNames holding ManagementAgent
            // managementAgentName="HR" managementAgentId=g.
            var managementAgentList = new XElement(FIMAgentGetManagementAgentsResponseAttributes.ManagementAgentNames,
                from item in sourceValue.ManagementAgentNames
                select
                    new XElement(FIMAgentGetManagementAgentsResponseAttributes.ManagementAgentElementName,
                        new XAttribute(FIMAgentGetManagementAgentsResponseAttributes.ManagementAgentNameAttributeName, item.Key),
                        new XAttribute(FIMAgentGetManagementAgentsResponseAttributes.ManagementAgentIdAttributeName, item.Value)));

            return new[] { managementAgentList };
            }

        #endregion methods
        }
    }
