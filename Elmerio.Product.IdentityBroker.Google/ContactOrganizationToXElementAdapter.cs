/*
 * Writes a contacts Organization out as an organization XElement, one attribute per property, for
 * ContactOrganizationFromXElementFactory to read. A constructor switch decides how primary
 * organizations are treated. When it is on, a primary organization yields null and no element, and
 * a non-primary one is written without a primary attribute.
 */
using System;
using System.Xml.Linq;

using Google.GData.Extensions;

using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    public class ContactOrganizationToXElementAdapter : IValueAdapter<XElement, Organization>
    {
        private readonly bool _RemovePrimaryOrganization;

        public ContactOrganizationToXElementAdapter
            (
            bool removePrimaryOrganization
            )
        {
            _RemovePrimaryOrganization = removePrimaryOrganization;
        }

        public XElement Transform(Organization sourceValue)
        {
            if (sourceValue == null) throw new ArgumentNullException("sourceValue");

            // The null return happens before any element is built, so with the switch on a caller
            // receives null for a primary organization.
            if (_RemovePrimaryOrganization)
            {
                if (sourceValue.Primary)
                {
                    return null;
                }
            }

            XElement result = new XElement(CommunicatorConstants.OrganizationElementName);

            result.AddCheckAttribute(CommunicatorConstants.LabelAttributeName, sourceValue.Label);
            result.AddCheckAttribute(CommunicatorConstants.DepartmentAttributeName, sourceValue.Department);
            // Home and Other are written here, but the factory does not read them back.
            result.AddCheckAttribute(CommunicatorConstants.HomeAttributeName, sourceValue.Home);
            result.AddCheckAttribute(CommunicatorConstants.JobDescriptionAttributeName, sourceValue.JobDescription);
            result.AddCheckAttribute(CommunicatorConstants.LocationAttributeName, sourceValue.Location);
            result.AddCheckAttribute(CommunicatorConstants.NameAttributeName, sourceValue.Name);
            result.AddCheckAttribute(CommunicatorConstants.OtherAttributeName, sourceValue.Other);
            result.AddCheckAttribute(CommunicatorConstants.RelAttributeName, sourceValue.Rel);
            result.AddCheckAttribute(CommunicatorConstants.SymbolAttributeName, sourceValue.Symbol);
            result.AddCheckAttribute(CommunicatorConstants.TitleAttributeName, sourceValue.Title);

            // The primary attribute is written only with the switch off, so with it on the output
            // never states primariness; e.g. Primary false with the switch on gives an element
            // with no primary attribute.
            if (!_RemovePrimaryOrganization)
            {
                result.AddCheckAttribute(CommunicatorConstants.PrimaryAttributeName, sourceValue.Primary);
            }

            return result;
        }
    }
}
