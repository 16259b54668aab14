namespace Elmerio.Product.IdentityBroker.Rfc2251
{
    /// <summary>Wraps typed responses in LDAPMessages.</summary>
    public static class RfcResponseExtensions
    {
        /// <summary>Wraps the response, typed as <typeparamref name="T"/>, in an LDAPMessage.</summary>
        public static RfcLdapMessage WrapResult<T>(this IRfcResponse response, int messageId)
            where T : Asn1Sequence
        {
            return ((T)response).WrapResult(messageId);
        }
    }
}
