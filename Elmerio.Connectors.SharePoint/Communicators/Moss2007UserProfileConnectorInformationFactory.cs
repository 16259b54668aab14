/*
 * Builds the settings of a MOSS 2007 user profile connector from a configuration element. Only the
 * communicator type attribute is read, and Moss2007CommunicatorType.Default is used when the
 * attribute is absent.
 */
namespace Elmerio.Communicators
{
    using System;
    using System.Xml.Linq;
    using ZenmeDor;

    /// <summary>Reads the settings of a MOSS 2007 user profile connector.</summary>
    public class Moss2007UserProfileConnectorInformationFactory : IPlugInFactory<IMoss2007UserProfileConnectorInformation, XElement>
    {
        /// <inheritdoc />
        public IMoss2007UserProfileConnectorInformation CreateComponent(XElement factoryInformation)
        {
            if (factoryInformation == null) throw new ArgumentNullException("factoryInformation");
            // The returned settings object carries nothing but this one enum value.
            return new Moss2007UserProfileConnectorInformation(factoryInformation.ParseAttributeValueAsEnum(SharePointConnectorConstants.CommunicatorTypeAttributeName, Moss2007CommunicatorType.Default));
        }
    }
}
