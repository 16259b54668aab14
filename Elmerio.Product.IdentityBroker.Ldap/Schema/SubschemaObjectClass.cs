namespace Elmerio.Product.IdentityBroker.ObjectClassDescriptions
{
    /// <summary>subschema (RFC 4512 4.2).</summary>
    public class SubschemaObjectClass : ObjectClassDescription
    {
        /// <summary>Creates the class.</summary>
        public SubschemaObjectClass()
            : base("2.5.20.1", new Asn1UTF8String("subschema"), null, Asn1Boolean.False,
                new ObjectClassInformation(null, ObjectClassKind.Auxiliary, null, null))
        {
        }
    }
}
