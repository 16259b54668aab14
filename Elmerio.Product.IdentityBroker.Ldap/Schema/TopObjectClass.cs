namespace Elmerio.Product.IdentityBroker.ObjectClassDescriptions
{
    using AttributeTypeDescriptions;

    /// <summary>top (RFC 4512 2.4.1).</summary>
    public class TopObjectClass : ObjectClassDescription
    {
        /// <summary>Creates the class.</summary>
        public TopObjectClass()
            : base("2.5.6.0", new Asn1UTF8String("top"), null, Asn1Boolean.False,
                new ObjectClassInformation(null, ObjectClassKind.Abstract, new AttributeTypeDescription[] { new ObjectClassAttributeTypeDescription() }, null))
        {
        }
    }
}
