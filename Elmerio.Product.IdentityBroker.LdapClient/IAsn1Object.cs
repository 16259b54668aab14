/*
 * Common shape of ASN.1 objects: a settable tag, two byte arrays and a readable type name.
 */
namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    ///  Asn1 base interface.
    /// </summary>
    public interface IAsn1Object
    {
        Asn1Tag Tag { get; set; }

        byte[] EncodedBytes { get; }

        byte[] ContentBytes { get; }

        string ObjectTypeName { get; }
    }
}
