/*
 * Serializes a Google UserOrganization into an XML element of attributes named by
 * CommunicatorConstants, the form UserOrganizationFromXElementFactory reads back. An organization
 * whose Name and CustomType are both empty strings yields null, and so does a primary organization
 * when removal is on. MultiValueTypedAdapter in this document drops null results, so through it
 * such organizations are left out of the serialized list.
 */
using System;
using System.Xml.Linq;
using Google.Apis.Admin.Directory.directory_v1.Data;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// <see cref="IValueAdapter{TSourceValue, TTransformedValue}"/> that transform a <see cref="UserOrganization"/> value to serialized <see cref="XElement"/>.
    /// </summary>
    public class UserOrganizationToXElementAdapter : IValueAdapter<XElement, UserOrganization>
    {
        #region Fields

        /// <summary>
        /// Decides both whether the Primary attribute is written and whether a primary organization
        /// is skipped.
        /// </summary>
        private readonly bool _RemovePrimaryOrganization;

        #endregion

        #region Constructors

        public UserOrganizationToXElementAdapter(bool removePrimaryOrganization)
        {
            _RemovePrimaryOrganization = removePrimaryOrganization;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Transforms the specified source value to the destination value.
        /// </summary>
        /// <returns>
        /// The destination value.
        /// </returns>
        /// <param name="sourceValue">The source value.</param>
        /// <exception cref="ArgumentNullException"><paramref name="sourceValue"/> is a null reference.</exception>
        public XElement Transform(UserOrganization sourceValue)
        {
            if (sourceValue == null)
                throw new ArgumentNullException("sourceValue");

            // The entry is skipped only when both are exactly empty strings. A null Name with an
            // empty CustomType, for example, fails the == string.Empty test and is serialized.
            if (sourceValue.Name == string.Empty && sourceValue.CustomType == string.Empty)
                return null;

            var organization = new XElement(CommunicatorConstants.OrganizationElementName);
            organization.AddCheckAttribute(CommunicatorConstants.CostCenterAttributeName, sourceValue.CostCenter);
            organization.AddCheckAttribute(CommunicatorConstants.CustomTypeAttributeName, sourceValue.CustomType);
            organization.AddCheckAttribute(CommunicatorConstants.DepartmentAttributeName, sourceValue.Department);
            organization.AddCheckAttribute(CommunicatorConstants.DescriptionAttributeName, sourceValue.Description);
            organization.AddCheckAttribute(CommunicatorConstants.DomainAttributeName, sourceValue.Domain);
            organization.AddCheckAttribute(CommunicatorConstants.ETagAttributeName, sourceValue.ETag);
            organization.AddCheckAttribute(CommunicatorConstants.LocationAttributeName, sourceValue.Location);
            organization.AddCheckAttribute(CommunicatorConstants.NameAttributeName, sourceValue.Name);
            organization.AddCheckAttribute(CommunicatorConstants.SymbolAttributeName, sourceValue.Symbol);
            organization.AddCheckAttribute(CommunicatorConstants.TitleAttributeName, sourceValue.Title);
            organization.AddCheckAttribute(CommunicatorConstants.TypeAttributeName, sourceValue.Type);
            // With removal off, Primary is written like the other attributes. With removal on, it
            // is never written: a true Primary returns null, while a false or missing Primary
            // returns the element without the attribute.
            if (!_RemovePrimaryOrganization)
            {
                organization.AddCheckAttribute(CommunicatorConstants.PrimaryAttributeName, sourceValue.Primary);
            }
            else if (sourceValue.Primary.HasValue && sourceValue.Primary.Value)
            {
                return null;
            }
            return organization;
        }

        #endregion
    }
}
