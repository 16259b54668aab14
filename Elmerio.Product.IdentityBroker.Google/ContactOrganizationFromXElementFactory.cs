/*
 * Reads an organization XElement back into a contacts Organization, the reverse of
 * ContactOrganizationToXElementAdapter. CreateComponent fills eight string properties and the
 * Primary flag from attributes, then applies two constructor switches. Forcing marks every result
 * as primary, and removing drops primary organizations by returning null. Forcing is checked
 * first, so when both switches are on, nothing is dropped.
 */
using System.Xml.Linq;

using Google.GData.Extensions;

using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    public class ContactOrganizationFromXElementFactory : IPlugInFactory<Organization, XElement>
    {
        /// <summary>
        /// Set once in the constructor; when true and forcing is off, an organization read as
        /// primary yields null instead of an object.
        /// </summary>
        private readonly bool _RemovePrimaryOrganization;
        private readonly bool _ForcePrimaryOrganization;

        public ContactOrganizationFromXElementFactory
            (
            bool removePrimaryOrganization,
            bool forcePrimaryOrganization
            )
        {
            _RemovePrimaryOrganization = removePrimaryOrganization;
            _ForcePrimaryOrganization = forcePrimaryOrganization;
        }

        public Organization CreateComponent(XElement factoryInformation)
        {
            Organization organization = new Organization();

            factoryInformation.SetBusinessStringValue(CommunicatorConstants.LabelAttributeName, (value) => organization.Label = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.DepartmentAttributeName, (value) => organization.Department = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.JobDescriptionAttributeName, (value) => organization.JobDescription = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.LocationAttributeName, (value) => organization.Location = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.NameAttributeName, (value) => organization.Name = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.RelAttributeName, (value) => organization.Rel = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.SymbolAttributeName, (value) => organization.Symbol = value);
            factoryInformation.SetBusinessStringValue(CommunicatorConstants.TitleAttributeName, (value) => organization.Title = value);

            factoryInformation.SetBusinessBooleanValue(CommunicatorConstants.PrimaryAttributeName, (value) => organization.Primary = value);

            // Runs after the primary attribute is read, so it overrides that value; e.g. force
            // true with primary="false" still returns an organization with Primary true, and the
            // remove switch is never consulted.
            if (_ForcePrimaryOrganization)
            {
                organization.Primary = true;
            }
            else if (_RemovePrimaryOrganization)
            {
                if (organization.Primary)
                {
                    return null;
                }
            }

            return organization;
        }
    }
}
