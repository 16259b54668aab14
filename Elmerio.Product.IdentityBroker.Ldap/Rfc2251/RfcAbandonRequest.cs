namespace Elmerio.Product.IdentityBroker.Rfc2251
{
    /// <summary>AbandonRequest [APPLICATION 16].</summary>
    public class RfcAbandonRequest : RfcRequestBase
    {
        /// <summary>Creates the request.</summary>
        public RfcAbandonRequest(int messageId)
            : base(LogicalRequestType.Abandon, null)
        {
            MessageId = messageId;
        }

        /// <summary>The id of the message to abandon.</summary>
        public int MessageId { get; private set; }
    }
}
