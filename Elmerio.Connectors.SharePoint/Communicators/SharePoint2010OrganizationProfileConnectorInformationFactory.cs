/*
 * Turns a configuration element into organization profile connector settings. Each attribute is
 * read with its own default, and the two reference field names come through
 * SharePointConfigurationReader.RequiredValue.
 */
namespace Elmerio.Communicators
{
    using System;
    using System.Xml.Linq;
    using ZenmeDor;

    /// <summary>Reads the settings of a SharePoint 2010 organization profile connector; both reference fields are required.</summary>
    public class SharePoint2010OrganizationProfileConnectorInformationFactory : IPlugInFactory<ISharePoint2010OrganizationProfileConnectorInformation, XElement>
    {
        /// <inheritdoc />
        public ISharePoint2010OrganizationProfileConnectorInformation CreateComponent(XElement factoryInformation)
        {
            if (factoryInformation == null) throw new ArgumentNullException("factoryInformation");
            // The defaults are CaseChange.None, the shared MaxItemsInObjectGraph and PageSize
            // constants, and false for ReplaceWideAmpersands. If RequiredValue ever returned null,
            // the constructor would throw ArgumentNullException, so a null reference field never
            // reaches the settings object. The arguments are evaluated in order, so the first
            // missing or malformed attribute decides which error is raised.
            return new SharePoint2010OrganizationProfileConnectorInformation(
                factoryInformation.ParseAttributeValueAsEnum(SharePointConnectorConstants.DomainNameCaseChangeAttributeName, CaseChange.None),
                SharePointConfigurationReader.IntegerValue(factoryInformation, SharePointConnectorConstants.MaxItemsInObjectGraphAttributeName, SharePointConnectorConstants.MaxItemsInObjectGraphDefault),
                SharePointConfigurationReader.IntegerValue(factoryInformation, SharePointConnectorConstants.PageSizeAttributeName, SharePointConnectorConstants.PageSizeDefault),
                factoryInformation.AttributeBooleanValue(SharePointConnectorConstants.ReplaceWideAmpersandsAttributeName, false),
                SharePointConfigurationReader.RequiredValue(factoryInformation, SharePointConnectorConstants.IdMReferenceFieldAttributeName),
                SharePointConfigurationReader.RequiredValue(factoryInformation, SharePointConnectorConstants.IdMParentProfileReferenceFieldAttributeName));
        }
    }
}
