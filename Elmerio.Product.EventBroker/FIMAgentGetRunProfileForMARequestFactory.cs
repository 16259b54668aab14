/*
 * Parses the run-profile request XML written by the request adapter back into a request object
 * holding the management agent Guid.
 */
using System;
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public class FIMAgentGetRunProfileForMARequestFactory : IPlugInFactory<IFIMAgentGetRunProfileForMARequest, XElement>
    {
        #region methods

        /// <summary>
        /// Creates a new run profile request using the input data.
        /// </summary>
        /// <param name="factoryInformation">The data to create the component with.</param>
        /// <returns>A new IFIMAgentGetRunProfileForMARequest component.</returns>
        public IFIMAgentGetRunProfileForMARequest CreateComponent (XElement factoryInformation)
            {
            // Element searches only direct children, so this must be given the AgentRequest root,
            // not the RunProfile element or an outer ancestor.
            var runProfileItem = factoryInformation.Element(FIMAgentGetRunProfileForMAResponseAttributes.RunProfileName);
            // A missing RunProfile element is reported as a configuration error that names the
            // element.
            if (runProfileItem == null)
                {
                throw new ElmerioConfigurationException(string.Format(AgentEngineResources.MissingElementTemplate, FIMAgentGetRunProfileForMAResponseAttributes.RunProfileName));
                }

            var runProfileAttribute = runProfileItem.Attribute(FIMAgentGetRunProfileForMAResponseAttributes.RunProfileIdAttributeName);
            // A RunProfile element without an id attribute is also a configuration error; the
            // message names both the attribute and the element.
            if (runProfileAttribute == null)
                {
                throw new ElmerioConfigurationException(string.Format(AgentEngineResources.MissingAttributeTemplate, FIMAgentGetRunProfileForMAResponseAttributes.RunProfileIdAttributeName, FIMAgentGetRunProfileForMAResponseAttributes.RunProfileName));
                }

            // The id attribute is read as a Guid and becomes the request's management agent id.
            return new FIMAgentGetRunProfileForMARequest(runProfileItem.AttributeGuidValue(FIMAgentGetRunProfileForMAResponseAttributes.RunProfileIdAttributeName));
            }

        #endregion methods
        }
    }
