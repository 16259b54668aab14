/*
 * Turns an XML element into an IFIMAgentGetRunProfileForMAResponse. Each descendant with the
 * run-profile element name adds one entry, keyed by its name attribute and valued by its GUID id
 * attribute. The finished dictionary is passed to the response constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public class FIMAgentGetRunProfileForMAResponseFactory : IPlugInFactory<IFIMAgentGetRunProfileForMAResponse, XElement>
    {
        public IFIMAgentGetRunProfileForMAResponse CreateComponent(XElement factoryInformation)
        {
            // ToDictionary runs the whole chain before the constructor is called. The first two
            // Select steps only carry the element along while reading the name and then the id. No
            // matching descendants give an empty dictionary. Two elements with the same name make
            // ToDictionary throw ArgumentException. For example, elements named Import and Export
            // yield a two-entry dictionary.
            return new FIMAgentGetRunProfileForMAResponse(factoryInformation.Descendants(FIMAgentGetRunProfileForMAResponseAttributes.RunProfileName)
                                                                            .Select(element => new
                                                                                               {
                                                                                                   element,
                                                                                                   runProfileName = element.AttributeValue(FIMAgentGetRunProfileForMAResponseAttributes.RunProfileNameAttributeName)
                                                                                               })
                                                                            .Select(a => new
                                                                                         {
                                                                                             a.element,
                                                                                             a.runProfileName,
                                                                                             runProfileId = a.element.AttributeGuidValue(FIMAgentGetRunProfileForMAResponseAttributes.RunProfileIdAttributeName)
                                                                                         })
                                                                            .Select(a =>
                                                                                    new KeyValuePair<string, Guid>(a.runProfileName, a.runProfileId))
                                                                            .ToDictionary(key => key.Key, value => value.Value));
        }
    }
}
