/*
 * Reads list connector settings from a communicator element. The list name must be present and not
 * empty, while the polling offset is optional.
 */
namespace Elmerio.Communicators
{
    using System;
    using System.Xml.Linq;
    using ZenmeDor;

    /// <summary>Reads the settings of a MOSS 2007 list connector; the list name is required.</summary>
    public class Moss2007ListConnectorInformationFactory : IPlugInFactory<IMoss2007ListConnectorInformation, XElement>
    {
        /// <inheritdoc />
        public IMoss2007ListConnectorInformation CreateComponent(XElement factoryInformation)
        {
            if (factoryInformation == null) throw new ArgumentNullException("factoryInformation");
            // A missing attribute yields null, and IsNullOrEmpty then rejects it the same way as
            // an empty one.
            var listName = factoryInformation.AttributeValue(SharePointConnectorConstants.ListNameAttributeName, null);
            if (string.IsNullOrEmpty(listName))
            {
                throw new ArgumentException(string.Format("The <{0}> element has no {1} attribute.", factoryInformation.Name, SharePointConnectorConstants.ListNameAttributeName), "factoryInformation");
            }

            // A missing offset attribute means no offset, TimeSpan.Zero.
            return new Moss2007ListConnectorInformation(listName, factoryInformation.AttributeTimeSpanValue(SharePointConnectorConstants.PollingChangeTokenOffsetAttributeName, TimeSpan.Zero));
        }
    }
}
