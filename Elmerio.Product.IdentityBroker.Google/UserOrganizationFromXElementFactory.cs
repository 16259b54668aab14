/*
 * Rebuilds a Google UserOrganization from the attributes of an XML element, the reverse of
 * UserOrganizationToXElementAdapter, and then settles the Primary flag. With removal turned on, a
 * primary organization yields null instead of an object. MultiValueTypedFactory in this document
 * filters out null results, so when used through it that entry is left out of the list. Any other
 * organization comes back with Primary set to true or false, never null.
 */
using System;
using Google.Apis.Admin.Directory.directory_v1.Data;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// <see cref="IPlugInFactory{TComponent,TFactoryInformation}"/> that converts a serialized <see cref="System.Xml.Linq.XElement"/> value to a <see cref="UserOrganization"/> value.
    /// </summary>
    public class UserOrganizationFromXElementFactory : IPlugInFactory<UserOrganization, System.Xml.Linq.XElement>
    {
        #region Fields

        /// <summary>
        /// When true, CreateComponent returns null for an organization whose Primary attribute sets
        /// it to true.
        /// </summary>
        private readonly bool _RemovePrimaryOrganization;

        #endregion

        #region Constructors

        public UserOrganizationFromXElementFactory(bool removePrimaryOrganization)
        {
            _RemovePrimaryOrganization = removePrimaryOrganization;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Creates a component based on the specified factory information.
        /// </summary>
        /// <returns>
        /// The instance of the component.
        /// </returns>
        /// <param name="factoryInformation">The factory information.</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="factoryInformation"/> is a null reference.
        /// </exception>
        public UserOrganization CreateComponent(System.Xml.Linq.XElement factoryInformation)
        {
            if (factoryInformation == null)
                throw new ArgumentNullException("factoryInformation");


            // Properties never set by the extension calls keep the defaults of a new
            // UserOrganization.
            var organization = new UserOrganization();
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.CostCenterAttributeName, value => organization.CostCenter = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.CustomTypeAttributeName, value => organization.CustomType = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.DepartmentAttributeName, value => organization.Department = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.DescriptionAttributeName, value => organization.Description = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.DomainAttributeName, value => organization.Domain = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.ETagAttributeName, value => organization.ETag = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.LocationAttributeName, value => organization.Location = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.NameAttributeName, value => organization.Name = value);
            // Primary is read as a boolean; the remaining attributes are read as strings.
            factoryInformation.SetBusinessBooleanValue(CommunicatorConstants.PrimaryAttributeName, value => organization.Primary = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.SymbolAttributeName, value => organization.Symbol = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.TitleAttributeName, value => organization.Title = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.TypeAttributeName, value => organization.Type = value);

            // Only an explicit true counts as primary; with removal off, that organization is
            // returned with Primary still true.
            if (organization.Primary.HasValue && organization.Primary.Value)
            {
                if (_RemovePrimaryOrganization)
                    return null;
            }
            else
            {
                // Whether Primary is null or false after the reads, it leaves here as false, so
                // the result never carries a null Primary.
                organization.Primary = false;
            }

            return organization;
        }

        #endregion
    }
}
