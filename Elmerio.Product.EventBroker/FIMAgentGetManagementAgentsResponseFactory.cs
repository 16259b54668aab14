/*
 * Rebuilds a management-agents response from the XML the response adapter writes, reversing that
 * adapter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public class FIMAgentGetManagementAgentsResponseFactory : IPlugInFactory<IFIMAgentGetManagementAgentsResponse, XElement>
    {
        #region methods

        /// <summary>
        /// Creates a new management agents response using the input data.
        /// </summary>
        /// <param name="factoryInformation">The data to create the component with.</param>
        /// <returns>A new IFIMAgentGetManagementAgentsResponse component.</returns>
        public IFIMAgentGetManagementAgentsResponse CreateComponent (XElement factoryInformation)
            {
            // Descendants searches at any depth, so the ManagementAgent elements are found whether
            // this is given the AgentResponse root or the inner list element.
            var managementAgentItems = factoryInformation.Descendants(FIMAgentGetManagementAgentsResponseAttributes.ManagementAgentElementName);

            // When no elements match, the response holds an empty map instead of failing.
            if (managementAgentItems.Count() == 0)
                {
                return new FIMAgentGetManagementAgentsResponse(new Dictionary<string, Guid>());
                }

            // Each element's name attribute becomes the dictionary key and its id attribute, read
            // as a Guid, becomes the value.
            var managementAgentNames = from item in managementAgentItems
                                       select new KeyValuePair<string, Guid>(
                                           item.AttributeValue(FIMAgentGetManagementAgentsResponseAttributes.ManagementAgentNameAttributeName),
                                           item.AttributeGuidValue(FIMAgentGetManagementAgentsResponseAttributes.ManagementAgentIdAttributeName));

            // ToDictionary throws ArgumentException on duplicate keys, so two ManagementAgent
            // elements with the same name fail the whole parse.
            return new FIMAgentGetManagementAgentsResponse(managementAgentNames.ToDictionary(key => key.Key, value => value.Value));
            }

        #endregion methods
        }
    }
