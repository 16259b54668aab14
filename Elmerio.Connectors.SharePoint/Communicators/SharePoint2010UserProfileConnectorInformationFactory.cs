/*
 * Turns a configuration element into SharePoint 2010 user profile connector settings. Every
 * attribute is optional and falls back to a default.
 */
namespace Elmerio.Communicators
{
    using System;
    using System.Xml.Linq;
    using ZenmeDor;

    /// <summary>Reads the settings of a SharePoint 2010 user profile connector.</summary>
    public class SharePoint2010UserProfileConnectorInformationFactory : IPlugInFactory<ISharePoint2010UserProfileConnectorInformation, XElement>
    {
        /// <inheritdoc />
        public ISharePoint2010UserProfileConnectorInformation CreateComponent(XElement factoryInformation)
        {
            if (factoryInformation == null) throw new ArgumentNullException("factoryInformation");
            // The defaults are CaseChange.None, the shared MaxItemsInObjectGraph and PageSize
            // constants, and false for both switches. As a result, an element with no attributes
            // at all still produces valid settings.
            return new SharePoint2010UserProfileConnectorInformation(
                factoryInformation.ParseAttributeValueAsEnum(SharePointConnectorConstants.DomainNameCaseChangeAttributeName, CaseChange.None),
                SharePointConfigurationReader.IntegerValue(factoryInformation, SharePointConnectorConstants.MaxItemsInObjectGraphAttributeName, SharePointConnectorConstants.MaxItemsInObjectGraphDefault),
                SharePointConfigurationReader.IntegerValue(factoryInformation, SharePointConnectorConstants.PageSizeAttributeName, SharePointConnectorConstants.PageSizeDefault),
                factoryInformation.AttributeBooleanValue(SharePointConnectorConstants.EnforceSIDHistoryAttributeName, false),
                factoryInformation.AttributeBooleanValue(SharePointConnectorConstants.ReplaceWideAmpersandsAttributeName, false));
        }
    }
}
