namespace Elmerio.Product.IdentityBroker.ObjectClassDescriptions
{
    /// <summary>container (1.2.840.113556.1.3.23).</summary>
    public class ContainerObjectClass : ObjectClassDescription
    {
        /// <summary>Creates the class.</summary>
        public ContainerObjectClass()
            : base("1.2.840.113556.1.3.23", new Asn1UTF8String("container"), null, Asn1Boolean.False,
                new ObjectClassInformation(new[] { new TopObjectClass() }, ObjectClassKind.Structural, null, null))
        {
        }
    }
}
