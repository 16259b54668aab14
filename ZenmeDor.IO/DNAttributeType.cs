namespace ZenmeDor.IO
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// The attribute types a distinguished name component can have. The member name (for an alias, the name of the
    /// member it is the same as: <see cref="DNAttributeTypeNames"/>) is the text written before the '=' of a
    /// component, and component strings are parsed back to members ignoring case.
    /// </summary>
    public enum DNAttributeType
    {
        /// <summary>commonName (RFC 4514).</summary>
        cn,

        /// <summary>localityName (RFC 4514).</summary>
        l,

        /// <summary>stateOrProvinceName (RFC 4514).</summary>
        st,

        /// <summary>organizationName (RFC 4514).</summary>
        o,

        /// <summary>organizationalUnitName (RFC 4514).</summary>
        ou,

        /// <summary>countryName (RFC 4514).</summary>
        c,

        /// <summary>streetAddress (RFC 4514).</summary>
        street,

        /// <summary>domainComponent (RFC 4514).</summary>
        dc,

        /// <summary>userId (RFC 4514).</summary>
        uid,

        /// <summary>surname (RFC 4519), an attribute of the gateway's person entries.</summary>
        sn,

        /// <summary>mail (RFC 4524), an attribute of the gateway's person entries.</summary>
        mail,

        /// <summary>employeeNumber (RFC 2798), an attribute of the gateway's person entries.</summary>
        employeeNumber,

        /// <summary>description (RFC 4519), an attribute of the gateway's entries.</summary>
        description,

        /// <summary>member (RFC 4519), an attribute of the gateway's groupOfNames entries.</summary>
        member,

        /// <summary>changeNumber (draft-good-ldap-changelog), the naming attribute of the gateway's change log entries.</summary>
        changeNumber,

        /// <summary>A common name, written out in full.</summary>
        CommonName,

        /// <summary>A domain component, written out in full.</summary>
        DomainComponent,

        /// <summary>An organizational unit, written out in full.</summary>
        OrganizationalUnit,

        /// <summary>An organization unit.</summary>
        OrganizationUnit,

        /// <summary>A given name.</summary>
        GivenName,

        /// <summary>A surname.</summary>
        Surname,

        /// <summary>A user name: the same type as <see cref="CommonName"/>.</summary>
        Username = CommonName,

        /// <summary>A DNS domain name: the same type as <see cref="GivenName"/>.</summary>
        DomainDnsName = GivenName,

        /// <summary>A schema type: the same type as <see cref="Surname"/>.</summary>
        SchemaType = Surname,

        /// <summary>A template placeholder.</summary>
        IsTemplate,
    }

    /// <summary>
    /// The text written before the '=' of a component: the name of the first member declared with the type's
    /// value, so an alias (<see cref="DNAttributeType.Username"/>, <see cref="DNAttributeType.DomainDnsName"/>,
    /// <see cref="DNAttributeType.SchemaType"/>) is written as the type it is the same as, not as whichever of the
    /// equal names the enum's ToString picks.
    /// </summary>
    public static class DNAttributeTypeNames
    {
        private static readonly Dictionary<DNAttributeType, string> Names = typeof(DNAttributeType).GetFields(BindingFlags.Public | BindingFlags.Static)
            .OrderBy(field => field.MetadataToken)
            .GroupBy(field => (DNAttributeType)field.GetValue(null))
            .ToDictionary(group => group.Key, group => group.First().Name);

        /// <summary>Gets the text written for the attribute type.</summary>
        public static string GetName(DNAttributeType attributeType)
        {
            string name;
            return Names.TryGetValue(attributeType, out name) ? name : attributeType.ToString();
        }
    }
}
