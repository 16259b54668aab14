using System.Text;

namespace Elmerio.Product.IdentityBroker.Rfc2251
{
    /// <summary>AttributeValueAssertion ::= SEQUENCE { attributeDesc, assertionValue }.</summary>
    public class RfcAttributeValueAssertion
    {
        /// <summary>Creates the assertion.</summary>
        public RfcAttributeValueAssertion(string attributeDescription, byte[] assertionValue)
        {
            AttributeDescription = attributeDescription;
            AssertionValue = assertionValue ?? new byte[0];
        }

        /// <summary>The attribute.</summary>
        public string AttributeDescription { get; private set; }

        /// <summary>The value octets.</summary>
        public byte[] AssertionValue { get; private set; }

        /// <summary>The value as UTF-8 text.</summary>
        public string AssertionValueString
        {
            get { return Encoding.UTF8.GetString(AssertionValue); }
        }
    }
}
