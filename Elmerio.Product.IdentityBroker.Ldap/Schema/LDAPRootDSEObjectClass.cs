namespace Elmerio.Product.IdentityBroker.ObjectClassDescriptions
{
    using AttributeTypeDescriptions;

    /// <summary>The root DSE class (OpenLDAP's arc, 1.3.6.1.4.1.4203.1.4.1).</summary>
    public class LDAPRootDSEObjectClass : ObjectClassDescription
    {
        /// <summary>Creates the class.</summary>
        public LDAPRootDSEObjectClass()
            : base("1.3.6.1.4.1.4203.1.4.1", new Asn1UTF8String("ldapRootDSE"), null, Asn1Boolean.False,
                new ObjectClassInformation(new[] { new TopObjectClass() }, ObjectClassKind.Structural, null,
                    new AttributeTypeDescription[] { new NamingContextsAttributeTypeDescription(), new SubschemaSubentryAttributeTypeDescription(), new SupportedControlAttributeTypeDescription(), new SupportedLDAPVersionAttributeTypeDescription(), new VendorNameAttributeTypeDescription(), new VendorVersionAttributeTypeDescription() }))
        {
        }
    }
}
