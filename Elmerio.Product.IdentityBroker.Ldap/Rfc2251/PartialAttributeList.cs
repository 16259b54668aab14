namespace Elmerio.Product.IdentityBroker.Rfc4511
{
    /// <summary>PartialAttributeList ::= SEQUENCE OF PartialAttribute.</summary>
    public class PartialAttributeList : Asn1Sequence
    {
        /// <summary>Adds an attribute.</summary>
        public void Add(PartialAttribute attribute)
        {
            base.Add(attribute);
        }
    }
}
