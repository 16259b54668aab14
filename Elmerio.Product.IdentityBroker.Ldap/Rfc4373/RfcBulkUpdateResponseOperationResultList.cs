/*
 * Collects OperationResult elements into one ASN.1 sequence. The typed Add accepts only results
 * and appends each one after those already added.
 */
namespace Elmerio.Product.IdentityBroker
{
    /// <summary>OperationResults ::= SEQUENCE OF OperationResult.</summary>
    public class RfcBulkUpdateResponseOperationResultList : Asn1Sequence, IRfcBulkUpdateResponseOperationResultList
    {
        /// <summary>Adds a result.</summary>
        public void Add(RfcBulkUpdateResponseOperationResult result)
        {
            base.Add(result);
        }
    }
}
