namespace ZenmeDor.IO
{
    /// <summary>
    /// The attribute types a distinguished name component can have. The member name is the text written before
    /// the '=' of a component, and component strings are parsed back to members ignoring case.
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

        /// <summary>A user name.</summary>
        Username,

        /// <summary>A DNS domain name.</summary>
        DomainDnsName,

        /// <summary>A schema type.</summary>
        SchemaType,

        /// <summary>A template placeholder.</summary>
        IsTemplate,
    }
}
