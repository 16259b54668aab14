using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Writes the profiles as RunProfiles with one RunProfile element per entry.
    /// </summary>
    public class FIMAgentGetRunProfileForMAResponseAdapter : AgentResponseAdapterBase<IFIMAgentGetRunProfileForMAResponse>
        {
        #region methods

        /// <summary>
        /// Return an enumerable list of XElements containing the information from the response.
        /// </summary>
        /// <param name="sourceValue">The run profiles response.</param>
        /// <returns>An Enumerable list of XElements representing the information in the response.</returns>
        protected override IEnumerable<XElement> CreateChildElements (IFIMAgentGetRunProfileForMAResponse sourceValue)
            {
            // Example: {"Full": g} becomes RunProfiles holding RunProfile name="Full" id=g.
            var runProfileList = new XElement(FIMAgentGetRunProfileForMAResponseAttributes.RunProfileNames,
            from item in sourceValue.RunProfileNames
            select
                new XElement(FIMAgentGetRunProfileForMAResponseAttributes.RunProfileName,
                    new XAttribute(FIMAgentGetRunProfileForMAResponseAttributes.RunProfileNameAttributeName, item.Key),
                    new XAttribute(FIMAgentGetRunProfileForMAResponseAttributes.RunProfileIdAttributeName, item.Value)));

            return new[] { runProfileList };
            }

        #endregion methods
        }
    }
