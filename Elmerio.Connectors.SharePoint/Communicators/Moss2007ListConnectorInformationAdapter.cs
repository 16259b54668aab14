/*
 * Turns list connector settings back into a communicator element holding the list name and the
 * polling change-token offset.
 */
namespace Elmerio.Communicators
{
    using System;
    using System.Globalization;
    using System.Xml.Linq;
    using ZenmeDor;

    /// <summary>Writes the settings of a MOSS 2007 list connector as a communicator element.</summary>
    public class Moss2007ListConnectorInformationAdapter : IValueAdapter<XElement, IMoss2007ListConnectorInformation>
    {
        /// <inheritdoc />
        public XElement Transform(IMoss2007ListConnectorInformation sourceValue)
        {
            // A null list name is not checked here; the XAttribute constructor throws
            // ArgumentNullException for a null value.
            if (sourceValue == null) throw new ArgumentNullException("sourceValue");
            // The offset is written in the invariant constant format, so 90 seconds becomes
            // 00:01:30.
            return new XElement(
                "communicator",
                new XAttribute(SharePointConnectorConstants.ListNameAttributeName, sourceValue.ListName),
                new XAttribute(SharePointConnectorConstants.PollingChangeTokenOffsetAttributeName, sourceValue.PollingChangeTokenOffset.ToString("c", CultureInfo.InvariantCulture)));
        }
    }
}
